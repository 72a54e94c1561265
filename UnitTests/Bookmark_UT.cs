/*
 * NUnit tests for the bookmark objects: one checks a bookmark's text form, one saves two bookmarks
 * to XML and loads them back, one checks reordering, and one checks how load and save handle bad
 * paths. Each test runs between opening and closing a shared log file.
 */
using NUnit.Framework;

using GalbeFen.RSSTicker.Objects;
using GalbeFen.Useful;

namespace UnitTests
{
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
			// Opened before every test and closed after it, so each test's Logger.Log calls have a
			// file to write to.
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
			// Only bookmark2 is checked, since it sets the headline count of 10 that appears at
			// the end of the text.
			Assert.AreEqual("Bookmark: Bookmark2, http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/technology/rss.xml, 10", bookmark2.ToString());
		}

		[Test]
		public void SerializationTest() {
			Bookmarks roBookmarks = new Bookmarks();
			bookmark1 = new Bookmark("Bookmark1", "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/front_page/rss.xml");
			roBookmarks.AddBookmark(bookmark1);
			bookmark2 = new Bookmark("Bookmark2", "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/technology/rss.xml", 10);
			roBookmarks.AddBookmark(bookmark2);

			// The file written here is read back at once, so the assertions check values that went
			// through saving and loading.
			roBookmarks.Save("Bookmarks.xml");
			roBookmarks = Bookmarks.Load("Bookmarks.xml");

			Logger.Log(roBookmarks.ToString());
			Bookmark[] items_l = roBookmarks.Items;
			Assert.AreEqual(2, items_l.Length);
			Assert.AreEqual("Bookmark1", items_l[0].Name);
			Assert.AreEqual("http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/technology/rss.xml", items_l[1].Url);
			// The test expects bookmark1, built without a count, to come back with 10 headlines.
			Assert.AreEqual(10, items_l[0].NoOfHeadlines);
			Assert.IsTrue(items_l[0].Display);
			Assert.IsTrue(items_l[1].Display);
		}

		[Test]
		public void MoveTest() {
			Bookmarks bookmarks_l = new Bookmarks();
			bookmarks_l.Items = new Bookmark[] { new Bookmark("A", "a", 1), new Bookmark("B", "b", 1), new Bookmark("C", "c", 1) };
			Bookmark[] items_l = bookmarks_l.Items;
			// With items_l still holding A, B, C: B moves up to give B A C, and the second move up
			// leaves B at the top. A then moves down to give B C A and stays at the bottom.
			bookmarks_l.MoveUp(items_l[1]);
			bookmarks_l.MoveUp(items_l[1]);
			bookmarks_l.MoveDown(items_l[0]);
			bookmarks_l.MoveDown(items_l[0]);
			Assert.AreEqual("B C A ", Names(bookmarks_l));
		}

		[Test]
		public void LoadAndSaveErrorTest() {
			// Loading a missing file is expected to throw, while a failed save is expected to
			// return false.
			Assert.That(() => Bookmarks.Load("Missing.xml"), Throws.Exception);
			Assert.IsFalse(new Bookmarks().Save("/missing/folder/Bookmarks.xml"));
		}

		/// <summary>
		/// Adds a space after each name, so A, B gives "A B " and an empty list gives "".
		/// </summary>
		public static string Names(Bookmarks bookmarks_p) {
			string names_l = "";
			foreach (Bookmark bookmark_l in bookmarks_p.Items) names_l += bookmark_l.Name + " ";
			return names_l;
		}
	}
}
