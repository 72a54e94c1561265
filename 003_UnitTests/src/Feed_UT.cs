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
			bookmark1 = new Bookmark("Bookmark1", "http://newsrss.bbc.co.uk/rss/newsonline_uk_edition/front_page/rss.xml");

			// UpdateFeed fetches the live feed over the network, so this test needs a connection
			// and its logged output changes with the news.
			feed1 = new Feed(bookmark1);
			
			feed1.UpdateFeed();

			Logger.Log(feed1.ToString());
		}
	}
}
