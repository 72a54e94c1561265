/*
 * Each test turns bookmarks into feeds and checks what comes back: the headlines one feed reads,
 * which bookmarks yield feeds at all, and how comparing with an older feed list marks headlines as
 * new and colours their labels. Every test opens the shared log in setup and closes it in
 * teardown, as the bookmark tests do.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

using GalbeFen.RSSTicker.Objects;
using GalbeFen.Useful;

namespace UnitTests
{
	[TestFixture]
	public class Feed_UT
	{
		Bookmark bookmark1;
		Feed feed1;

		public Feed_UT()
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
		public void FeedTest() {
			bookmark1 = new Bookmark("Bookmark1", TestFolder.Feed, 3);

			feed1 = new Feed(bookmark1);
			
			Assert.IsTrue(feed1.UpdateFeed());

			Logger.Log(feed1.ToString());
			Assert.AreEqual(3, feed1.Headlines.Count);
			Headline headline_l = (Headline) feed1.Headlines[1];
			Assert.AreEqual("円相場、1ドル=150円台で推移", headline_l.Title);
			Assert.AreEqual("http://127.0.0.1:8000/news/2.html", headline_l.Link);
			// A bookmark pointing at a file that does not exist makes UpdateFeed return false
			// rather than throw.
			Assert.IsFalse(new Feed(new Bookmark("Missing", "Missing.xml", 3)).UpdateFeed());
		}

		[Test]
		public void UpdateFeedsTest() {
			Bookmarks bookmarks_l = new Bookmarks();
			Bookmark hidden_l = new Bookmark("Hidden", TestFolder.Feed);
			hidden_l.Display = false;
			// Of these three bookmarks, the test expects only the last to give a feed: the first
			// is hidden and the second's file is missing.
			bookmarks_l.Items = new Bookmark[] { hidden_l, new Bookmark("Missing", "Missing.xml", 3), new Bookmark("Shown", TestFolder.Feed, 3) };
			Feeds feeds_l = new Feeds(bookmarks_l);
			feeds_l.UpdateFeeds();
			Assert.AreEqual(1, feeds_l.FeedList.Count);
			Assert.AreEqual("Shown", ((Feed) feeds_l.FeedList[0]).Name);
		}

		[Test]
		public void CompareAndGetLabelsTest() {
			Bookmarks bookmarks_l = new Bookmarks();
			bookmarks_l.AddBookmark(new Bookmark("Shown", TestFolder.Feed, 3));
			Feeds feeds_l = new Feeds(bookmarks_l);
			feeds_l.UpdateFeeds();
			Feed feed_l = (Feed) feeds_l.FeedList[0];
			Headline first_l = (Headline) feed_l.Headlines[0];
			Headline second_l = (Headline) feed_l.Headlines[1];
			// The old feed holds the first headline under another link, and the second with
			// another description.
			Feed oldFeed_l = new Feed(new Bookmark("Old", "old.xml", 3));
			oldFeed_l.Headlines.Add(new Headline(first_l.Title, "http://other/", first_l.Description, ""));
			oldFeed_l.Headlines.Add(new Headline(second_l.Title, second_l.Link, "other", ""));
			Feeds oldFeeds_l = new Feeds(new Bookmarks());
			oldFeeds_l.FeedList.Add(oldFeed_l);

			// The test expects the headline whose description matches to count as old despite its
			// other link, while the one whose description differs counts as new.
			feeds_l.Compare(oldFeeds_l);
			Assert.IsFalse(first_l.IsNew);
			Assert.IsTrue(second_l.IsNew);

			ArrayList labels_l = feeds_l.GetLabels();
			// Four labels means one feed header followed by one label per headline, the three read
			// from the feed.
			Assert.AreEqual(4, labels_l.Count);
			Assert.AreEqual(" --- Shown --- ", ((LinkLabel) labels_l[0]).Text);
			LinkLabel old_l = (LinkLabel) labels_l[1];
			LinkLabel new_l = (LinkLabel) labels_l[2];
			Assert.AreEqual(first_l.Title, old_l.Text);
			Assert.AreEqual(first_l.Link, old_l.Links[0].LinkData);
			// Old headlines get white links and new ones pale goldenrod, so the colour is the only
			// sign of newness here.
			Assert.AreEqual(Color.White, old_l.LinkColor);
			Assert.AreEqual(Color.PaleGoldenrod, new_l.LinkColor);
		}
	}
}
