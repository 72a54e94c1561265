/*
 * Tests the Controller in fresh temporary folders. It checks the default files the Controller
 * writes when none exist and how its headline position cycles through a bookmark's labels. It also
 * checks that the label set stays whole while the feeds timer replaces feeds on another thread.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

using GalbeFen.RSSTicker.Controller;
using GalbeFen.RSSTicker.Objects;

namespace UnitTests
{
	[TestFixture]
	public class Controller_UT
	{
		[Test]
		public void DefaultFilesTest() {
			TestFolder.Enter();
			Controller controller_l = new Controller(new Panel(), null);

			Assert.AreEqual(0, Bookmarks.Load("Bookmarks.xml").Items.Length);
			Settings settings_l = Settings.Load("Settings.xml");
			Assert.AreEqual(50, settings_l.Speed);
			Assert.AreEqual(2, settings_l.UpdatePeriod);
			Assert.IsTrue(settings_l.NewBrowser);
			// The default speed of 50 gives an interval of 65, and the ends of the range give 115
			// and 15. A higher setting therefore means a shorter interval and a faster ticker.
			Assert.AreEqual(65, controller_l.CurrentScrollSpeed);
			Assert.AreEqual(115, controller_l.GetScrollSpeedFromSetting(0));
			Assert.AreEqual(15, controller_l.GetScrollSpeedFromSetting(100));

			controller_l.LoadBookmarkIni();
			Assert.IsTrue(File.Exists("Bookmarkini.xml"));

			// Files that are there but can't be read are left as they are.
			TestFolder.Enter();
			File.WriteAllText("Bookmarks.xml", "<Bookmarks><Bookmark>");
			File.WriteAllText("Settings.xml", "<Settings>");
			// Both files exist but are malformed. The controller starts with no bookmarks and must
			// leave both files untouched.
			controller_l = new Controller(new Panel(), null);
			Assert.AreEqual(0, controller_l.Bookmarks.Items.Length);
			Assert.AreEqual("<Bookmarks><Bookmark>", File.ReadAllText("Bookmarks.xml"));
			Assert.AreEqual("<Settings>", File.ReadAllText("Settings.xml"));
		}

		[Test]
		public void MoveToNextHeadlinePositionTest() {
			TestFolder.Enter(new Bookmark("Shown", TestFolder.Feed, 3));
			Controller controller_l = new Controller(new Panel(), null);

			LinkLabel first_l = controller_l.GetNextLabel();
			Assert.AreEqual(" --- Shown --- ", first_l.Text);
			// Position 0 is the title label and 1 to 3 are the headlines. Three moves reach the
			// last headline, and a fourth wraps back to the title, which is built as a new label.
			for (int i = 0; i < 3; i++) controller_l.MoveToNextHeadlinePosition();
			Assert.AreEqual("新規上場、3社が公開価格を決定", controller_l.GetNextLabel().Text);
			controller_l.MoveToNextHeadlinePosition();
			LinkLabel wrapped_l = controller_l.GetNextLabel();
			Assert.AreEqual(first_l.Text, wrapped_l.Text);
			Assert.AreNotSame(first_l, wrapped_l);

			// A set left empty by a feed that could not be read wraps too, and takes the feed once
			// it can be read.
			TestFolder.Enter(new Bookmark("Later", "later.xml", 3));
			controller_l = new Controller(new Panel(), null);
			// The missing feed leaves the set empty. Moving on it must wrap without failing, and
			// the next timer update reads the copied feed.
			controller_l.MoveToNextHeadlinePosition();
			File.Copy(TestFolder.Feed, "later.xml");
			controller_l.feedsTimer_Elapsed(null, null);
			controller_l.MoveToNextHeadlinePosition();
			Assert.AreEqual(" --- Later --- ", controller_l.GetNextLabel().Text);
		}

		[Test]
		public void FeedsTimerElapsedTest() {
			TestFolder.Enter(new Bookmark("Shown", TestFolder.Feed, 3));
			Controller controller_l = new Controller(new Panel(), null);

			// The feeds timer swaps the feeds on its own thread while labels are built from them.
			Thread timer_l = new Thread(delegate() { for (int i = 0; i < 300; i++) controller_l.feedsTimer_Elapsed(null, null); });
			timer_l.Start();
			while (timer_l.IsAlive) Assert.AreEqual(4, controller_l.GetNewSetOfLabels().Count);
		}
	}
}
