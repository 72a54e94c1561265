using NUnit.Framework;

using GalbeFen.RSSTicker.Objects;
using GalbeFen.Useful;

namespace UnitTests
{
	/// <summary>
	/// Each test opens the shared log before it runs and closes it after, so every test writes its
	/// results to the same log.txt file.
	/// </summary>
	[TestFixture]
	public class Bookmark_UT
	{
		Bookmark bookmark1;
		Bookmark bookmark2;

		public Bookmark_UT()
		{
		}

		[SetUp]
		public void Setup() {
			GalbeFen.Useful.Logger.Open("log.txt", true);
		}

		[TearDown]
		public void Teardown() {
			GalbeFen.Useful.Logger.Close();
		}

		[Test]
		public void BookmarkTest() {
			bookmark1 = new Bookmark("Bookmark1", "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/front_page/rss.xml");
			bookmark2 = new Bookmark("Bookmark2", "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/technology/rss.xml", 10);

			Logger.Log(bookmark1.ToString());
			Logger.Log(bookmark2.ToString());
		}

		[Test]
		public void SerializationTest() {
			Bookmarks roBookmarks = new Bookmarks();
			bookmark1 = new Bookmark("Bookmark1", "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/front_page/rss.xml");
			// Two bookmarks go in, one built without the trailing number, so a round trip shows
			// both forms.
			roBookmarks.AddBookmark(bookmark1);
			bookmark2 = new Bookmark("Bookmark2", "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/technology/rss.xml", 10);
			roBookmarks.AddBookmark(bookmark2);

			roBookmarks.Save("Bookmarks.xml");
			// Reloading replaces the instance, so the logged text comes from the file rather than
			// memory.
			roBookmarks = Bookmarks.Load("Bookmarks.xml");

			Logger.Log(roBookmarks.ToString());
		}
	}
}
