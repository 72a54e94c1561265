/*
 * Drives the Windows Forms classes by calling their handlers and timer ticks directly, with no
 * message loop. Start gives each dialog test a fresh folder and a Controller whose restart
 * delegate only records that it ran. The tests check the ticker's scrolling and stopping, and the
 * bookmark dialogs' adding, editing, ordering and validation. They also check that settings reach
 * the controller only through OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

using GalbeFen.RSSTicker.Controller;
using GalbeFen.RSSTicker.Objects;
using GalbeFen.RSSTicker.UI;

namespace UnitTests
{
	[TestFixture]
	public class UI_UT
	{
		Controller controller_i;
		bool restarted_i;

		/// <summary>
		/// Searches nested controls by Name and returns the first match. If nothing matches,
		/// indexing the empty array throws IndexOutOfRangeException.
		/// </summary>
		public static Control Find(Form form_p, string name_p) {
			return form_p.Controls.Find(name_p, true)[0];
		}

		public void Start(params Bookmark[] bookmarks_p) {
			TestFolder.Enter(bookmarks_p);
			// Cleared so that opening a BookmarksForm adds no default feed unless a test sets the
			// flag again.
			MainBar.firsttime_i = false;
			restarted_i = false;
			controller_i = new Controller(new Panel(), delegate { restarted_i = true; });
		}

		[Test]
		public void MainBarTest() {
			TestFolder.Enter(new Bookmark("Shown", TestFolder.Feed, 3));
			MainBar bar_l = new MainBar();
			Control panel_l = Find(bar_l, "tickerPanel_i");

			bar_l.tickTimer_Tick(null, EventArgs.Empty);
			Control first_l = panel_l.Controls[0];
			// Existing labels move before the new one is placed, so after its first tick the first
			// label sits exactly at the right edge.
			Assert.AreEqual(panel_l.Width, first_l.Left);
			Assert.AreEqual(" --- Shown --- ", first_l.Text);
			// The second label comes in on the tick that brings the first one's Right down to the
			// panel width, so the loop ends with the first label exactly at the edge.
			for (int i = 0; i < 1000 && panel_l.Controls.Count < 2; i++) bar_l.tickTimer_Tick(null, EventArgs.Empty);
			Assert.AreEqual(2, panel_l.Controls.Count);
			Assert.AreEqual(panel_l.Width, first_l.Right);

			// Hiding the only feed lets the labels on the panel scroll off; showing it again brings one back.
			BindingFlags flags_l = BindingFlags.NonPublic | BindingFlags.Instance;
			// The controller and timer are private fields, so they are read by reflection.
			Controller controller_l = (Controller) typeof(MainBar).GetField("controller_i", flags_l).GetValue(bar_l);
			Timer timer_l = (Timer) typeof(MainBar).GetField("tickTimer_i", flags_l).GetValue(bar_l);
			controller_l.Bookmarks.Items[0].Display = false;
			controller_l.ForceFeedsUpdate();
			// With the only feed hidden, GetNextLabel has nothing to give and the labels scroll
			// off. The tick that finds the panel empty stops the timer.
			for (int i = 0; i < 20000 && timer_l.Enabled; i++) bar_l.tickTimer_Tick(null, EventArgs.Empty);
			Assert.IsFalse(timer_l.Enabled);
			Assert.AreEqual(0, panel_l.Controls.Count);
			controller_l.Bookmarks.Items[0].Display = true;
			controller_l.ForceFeedsUpdate();
			// Showing the feed again re-enables the timer through the restart delegate that
			// MainBar passed to its controller.
			Assert.IsTrue(timer_l.Enabled);
			bar_l.tickTimer_Tick(null, EventArgs.Empty);
			Assert.AreEqual(" --- Shown --- ", panel_l.Controls[0].Text);
			bar_l.Dispose();

			// With no bookmark there is no label to show, and the ticker stops instead of failing.
			TestFolder.Enter();
			bar_l = new MainBar();
			bar_l.tickTimer_Tick(null, EventArgs.Empty);
			Assert.AreEqual(0, Find(bar_l, "tickerPanel_i").Controls.Count);
			bar_l.Dispose();
		}

		[Test]
		public void BookmarksFormFirstOpeningAndCancelTest() {
			Start(new Bookmark("Shown", TestFolder.Feed, 3));
			// Set after Start so this form counts as the first opening. It adds the default digest
			// feed with five headlines, and the second form below adds nothing.
			MainBar.firsttime_i = true;
			BookmarksForm form_l = new BookmarksForm(controller_i);
			Bookmark added_l = controller_i.Bookmarks.Items[1];
			Assert.AreEqual("証券情報ダイジェスト", added_l.Name);
			Assert.AreEqual(5, added_l.NoOfHeadlines);
			new BookmarksForm(controller_i).Dispose();
			Assert.AreEqual(2, controller_i.Bookmarks.Items.Length);

			// Cancel restores the bookmarks as they were before the first form added its feed.
			form_l.cancelButton_Click(null, null);
			Assert.AreEqual("Shown ", Bookmark_UT.Names(controller_i.Bookmarks));
		}

		[Test]
		public void BookmarksFormOkTest() {
			Start();
			BookmarksForm form_l = new BookmarksForm(controller_i);
			controller_i.Bookmarks.AddBookmark(new Bookmark("Shown", TestFolder.Feed, 3));
			form_l.okButton_Click(null, null);

			Assert.AreEqual("Shown ", Bookmark_UT.Names(Bookmarks.Load("Bookmarks.xml")));
			// OK writes Bookmarks.xml and calls the restart delegate.
			Assert.IsTrue(restarted_i);
			Assert.AreEqual(" --- Shown --- ", controller_i.GetNextLabel().Text);
		}

		[Test]
		public void BookmarksFormListTest() {
			Start(new Bookmark("A", "a", 1), new Bookmark("B", "b", 1), new Bookmark("C", "c", 1));
			BookmarksForm form_l = new BookmarksForm(controller_i);
			// PerformClick only raises Click on a button that can be selected, so the form is
			// shown first.
			form_l.Show();
			CheckedListBox list_l = (CheckedListBox) Find(form_l, "bookmarksListBox_i");

			list_l.SelectedIndex = 1;
			((Button) Find(form_l, "btnMoveUp_i")).PerformClick();
			Assert.AreEqual("B A C ", Bookmark_UT.Names(controller_i.Bookmarks));
			list_l.SelectedIndex = 1;
			((Button) Find(form_l, "btnMoveDown_i")).PerformClick();
			Assert.AreEqual("B C A ", Bookmark_UT.Names(controller_i.Bookmarks));

			list_l.SelectedIndex = 1;
			// After the two moves, index 1 holds C. Unchecking it hides C, and the remove below
			// takes C out, leaving B A.
			list_l.SetItemChecked(1, false);
			Assert.IsFalse(controller_i.Bookmarks.Items[1].Display);
			Assert.IsTrue(controller_i.Bookmarks.Items[2].Display);

			form_l.removeBookmarkButton_Click(null, null);
			Assert.AreEqual("B A ", Bookmark_UT.Names(controller_i.Bookmarks));
			form_l.Dispose();
		}

		[Test]
		public void BookmarkFormTest() {
			Start(new Bookmark("A", "a", 1));
			int closed_l = 0;
			BookmarkForm form_l = new BookmarkForm(controller_i, null, delegate { closed_l++; });
			form_l.Show();

			// An empty name, then a link left at "http://", adds nothing and keeps the form open.
			form_l.saveButton_Click(null, null);
			Find(form_l, "nameTextBox_i").Text = "Shown";
			form_l.saveButton_Click(null, null);
			Assert.AreEqual(1, controller_i.Bookmarks.Items.Length);
			Assert.IsTrue(form_l.Visible);

			// So does a headline count that is not an integer.
			Find(form_l, "linkTextBox_i").Text = TestFolder.Feed;
			Find(form_l, "noOfHeadlinesTextBox_i").Text = "3つ";
			form_l.saveButton_Click(null, null);
			Assert.AreEqual(1, controller_i.Bookmarks.Items.Length);
			Assert.IsTrue(Find(form_l, "lblValidatorExplanation_i").Visible);
			Find(form_l, "noOfHeadlinesTextBox_i").Text = "3";
			form_l.saveButton_Click(null, null);
			Bookmark added_l = controller_i.Bookmarks.Items[1];
			Assert.AreEqual("Shown " + TestFolder.Feed + " 3", added_l.Name + " " + added_l.Url + " " + added_l.NoOfHeadlines);
			// The close callback runs once for each successful save.
			Assert.AreEqual(1, closed_l);

			form_l = new BookmarkForm(controller_i, added_l, delegate { closed_l++; });
			form_l.Show();
			Find(form_l, "nameTextBox_i").Text = "Edited";
			Find(form_l, "noOfHeadlinesTextBox_i").Text = "3つ";
			form_l.saveButton_Click(null, null);
			// A failed edit leaves the name as it was; the valid one renames the bookmark in place
			// without moving it.
			Assert.AreEqual("A Shown ", Bookmark_UT.Names(controller_i.Bookmarks));
			Find(form_l, "noOfHeadlinesTextBox_i").Text = "3";
			form_l.saveButton_Click(null, null);
			Assert.AreEqual("A Edited ", Bookmark_UT.Names(controller_i.Bookmarks));

			form_l = new BookmarkForm(controller_i, null, delegate { closed_l++; });
			form_l.Show();
			Find(form_l, "noOfHeadlinesTextBox_i").Text = "3つ";
			((Button) Find(form_l, "digestButton")).PerformClick();
			// The digest button checks the headline count like the save button and keeps the form
			// open on a bad value.
			Assert.IsTrue(form_l.Visible);
			Find(form_l, "noOfHeadlinesTextBox_i").Text = "3";
			((Button) Find(form_l, "digestButton")).PerformClick();
			Assert.AreEqual("A Edited 証券情報ダイジェスト ", Bookmark_UT.Names(controller_i.Bookmarks));
			Assert.AreEqual(3, closed_l);
		}

		[Test]
		public void SettingsFormTest() {
			Start();
			SettingsForm form_l = new SettingsForm(controller_i);
			((TrackBar) Find(form_l, "speedTrackBar_i")).Value = 100;
			((NumericUpDown) Find(form_l, "updatePeriodUpDown_i")).Value = 30;
			((CheckBox) Find(form_l, "newBrowserCheckBox_i")).Checked = false;
			form_l.okButton_Click(null, null);
			Assert.AreEqual(15, controller_i.CurrentScrollSpeed);
			Assert.IsFalse(LabelLinkClick.newBrowser);

			form_l = new SettingsForm(controller_i);
			((TrackBar) Find(form_l, "speedTrackBar_i")).Value = 0;
			form_l.cancelButton_Click(null, null);
			// Cancel leaves both the interval and the saved file at the values OK wrote.
			Assert.AreEqual(15, controller_i.CurrentScrollSpeed);
			Settings settings_l = Settings.Load("Settings.xml");
			Assert.AreEqual(100, settings_l.Speed);
			Assert.AreEqual(30, settings_l.UpdatePeriod);
			Assert.IsFalse(settings_l.NewBrowser);
		}
	}
}
