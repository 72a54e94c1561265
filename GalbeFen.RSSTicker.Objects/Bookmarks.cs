using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml.Serialization;
using GalbeFen.Useful;

namespace GalbeFen.RSSTicker.Objects
{
	/// <summary>
	/// This class will be serialized/deserialized to access the RSS feed data
	/// </summary>
	[XmlRoot("Bookmarks")]
	public class Bookmarks
	{
		private ArrayList listBookmarks_i;

		/// <summary>
		/// DEFAULT CONSTRUCTER
		/// </summary>
		public Bookmarks()
		{
			listBookmarks_i = new ArrayList();
		}

		/// <summary>
		/// TOP LEVEL CONTAINER - LIST OF BOOKMARKS
		/// </summary>
		[XmlElement("Bookmark")]
		public Bookmark[] Items
		{
			// Returns a fresh array copy, so changes to the array do not reach the stored list;
			// use AddBookmark, MoveUp or MoveDown instead.
			get
			{
				Bookmark[] abookmarks = new Bookmark[listBookmarks_i.Count];
				listBookmarks_i.CopyTo(abookmarks);
				return abookmarks;
			}
			set
			{
				// A null assignment leaves the current list untouched rather than emptying it.
				if (value == null) return;
				// Replaces the whole list; the serializer sets Items in one go from all Bookmark
				// elements found.
				listBookmarks_i.Clear();
				foreach (Bookmark bookmark in value)
				{
					listBookmarks_i.Add(bookmark);
				}
			}
		}

		/// <summary>
		/// ADD BOOKMARK
		/// </summary>
		/// <param name="bookmark"></param>
		public void AddBookmark(Bookmark bookmark)
		{
			listBookmarks_i.Add(bookmark);
		}

		/// <summary>
		/// LOAD OBJECT FROM XML FILE
		/// </summary>
		/// <param name="filename_p"></param>
		/// <returns></returns>
		public static Bookmarks Load(string filename_p)
		{
			Bookmarks bookmarks;
	
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(Bookmarks));
				using (TextReader reader = new StreamReader(filename_p))
				{
					bookmarks = (Bookmarks)serializer.Deserialize(reader);
				}
			}
			catch (Exception e)
			{
				Logger.Log("Error loading bookmarks file... " + e.Message);
				// Logs and rethrows, so callers must handle a missing or malformed file; Save by
				// contrast reports failure only as false.
				throw;
			}
		
			return bookmarks;
		}

		/// <summary>
		/// SAVE OBJECT TO XML FILE
		/// </summary>
		/// <param name="filename_p"></param>
		/// <returns></returns>
		public bool Save(string filename_p)
		{
			try 
			{
				XmlSerializer serializer = new XmlSerializer(typeof(Bookmarks));
				using (TextWriter writer = new StreamWriter(filename_p))
				{
					serializer.Serialize(writer, this);
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Move bookmark up in the bookmark listing
		/// </summary>
		/// <param name="bookmark_p"></param>
		public void MoveUp(Bookmark bookmark_p)
		{	// Get the index in the current arraylist
			int nIndex = listBookmarks_i.IndexOf(bookmark_p);
			// Index 0 (already first) and -1 (not in the list) both leave the list unchanged.
			if (nIndex > 0)
			{	// Remove the bookmark
				listBookmarks_i.Remove(bookmark_p);
				// Add it to previous place
				listBookmarks_i.Insert((nIndex - 1), bookmark_p);
			}
		}

		/// <summary>
		/// Move bookmark down in the bookmark listing
		/// </summary>
		/// <param name="bookmark_p"></param>
		public void MoveDown(Bookmark bookmark_p)
		{	// Get the index in the current arraylist
			int nIndex = listBookmarks_i.IndexOf(bookmark_p);
			// Not found gives -1, which passes this check whenever the list is non-empty; Remove
			// then does nothing and the bookmark is inserted at index 0.
			if (nIndex <  (listBookmarks_i.Count -1))
			{	// Remove the bookmark
				listBookmarks_i.Remove(bookmark_p);
				// Add it to next place
				listBookmarks_i.Insert((nIndex + 1), bookmark_p);
			}
		}

		/// <summary>
		/// DISPLAY
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder toBeReturned = new StringBuilder();
			
			toBeReturned.Append("Bookmarks: \n");
			foreach (Bookmark bookmark_l in listBookmarks_i)
			{
				toBeReturned.Append(bookmark_l.ToString() + "\n");
			}
			return toBeReturned.ToString();
		}	
	}
}
