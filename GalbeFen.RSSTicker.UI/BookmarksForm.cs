/*
 * Provides a dialog for editing the controller's bookmark list: adding, removing, editing,
 * reordering and choosing which bookmarks are shown. On construction it takes a deep copy of the
 * current bookmarks, so that closing without OK restores the controller's previous list. Add and
 * Edit open a BookmarkForm and disable this form until that form calls back through the
 * EnableBookmarksFormDelegate. The list box rows match Bookmarks.Items by index, and every handler
 * depends on that match. OK saves the list to a file and refreshes the feeds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalbeFen.RSSTicker.Controller;
using GalbeFen.RSSTicker.Objects;

namespace GalbeFen.RSSTicker.UI
{
    public class BookmarksForm : System.Windows.Forms.Form
    {
        private const string iniName_i = "証券情報ダイジェスト";
        private const string iniurl_i = "http://www.syokenshimpo.co.jp/rss/digest.rdf";
        private const int iniheadlines_i = 5;
        private System.Windows.Forms.Button addBookmarkButton_i;
        private System.Windows.Forms.Button removeBookmarkButton_i;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cancelButton_i;
        private System.Windows.Forms.Button okButton_i;
        private System.Windows.Forms.Button editButton_i;
        private System.Windows.Forms.CheckedListBox bookmarksListBox_i;
        private GalbeFen.RSSTicker.Controller.Controller controller_i;
        /// <summary>
        /// Snapshot built from Duplicate() copies, so edits made in child forms to the live
        /// bookmarks do not reach it; it is restored on Cancel or any close without OK.
        /// </summary>
        private Bookmarks oldBookmarks_i;
        /// <summary>
        /// Set only by OK; this_Closing reads it to decide whether to restore the snapshot.
        /// </summary>
        private bool save_i;
        private System.Windows.Forms.Button btnMoveUp_i;
        private System.Windows.Forms.Button btnMoveDown_i;
        private EnableBookmarksFormDelegate enableBookmarksFormDelegate_i;
        /// <summary>
        /// Preset bookmark built from the three constants above, created only on the first
        /// construction.
        /// </summary>
        private Bookmark iniBookmark_i;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public BookmarksForm(GalbeFen.RSSTicker.Controller.Controller controller_p)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Handed to each BookmarkForm so it can re-enable and refresh this form when it
            // finishes.
            this.enableBookmarksFormDelegate_i = new EnableBookmarksFormDelegate(EnableForm);

            this.addBookmarkButton_i.Click += new EventHandler(this.addBookmarkButton_Click);
            this.removeBookmarkButton_i.Click += new EventHandler(this.removeBookmarkButton_Click);
            this.editButton_i.Click += new EventHandler(this.editButton_Click);
            this.cancelButton_i.Click += new EventHandler(this.cancelButton_Click);
            this.okButton_i.Click += new EventHandler(this.okButton_Click);
            this.Load += new EventHandler(this.this_LoadMethod);
            this.Closing += new CancelEventHandler(this.this_Closing);
            this.bookmarksListBox_i.ItemCheck += new ItemCheckEventHandler(bookmarksListBox_ItemCheck);
            this.bookmarksListBox_i.SelectedIndexChanged += new EventHandler(this.bookmarksListBox_i_SelectedIndexChanged);


            controller_i = controller_p;
            // The snapshot must be taken before any handler runs, because remove, edit and check
            // all change the controller's list in place.
            oldBookmarks_i = new Bookmarks();
            foreach (Bookmark bookmark in controller_i.Bookmarks.Items)
            {
                oldBookmarks_i.AddBookmark(bookmark.Duplicate());
            }
            // MainBar.firsttime_i is cleared right after use, so the preset bookmark is added
            // automatically at most once per run.
            if (MainBar.firsttime_i)
            {
                iniBookmark_i = new Bookmark(iniName_i, iniurl_i, iniheadlines_i);
                BookmarkForm bf = new BookmarkForm(controller_i, iniBookmark_i, enableBookmarksFormDelegate_i);
                bf.addBookMarkAuto(iniName_i, iniurl_i);
                MainBar.firsttime_i = false;
            }
            save_i = false;
        }

        public void addBookmarkButton_Click(Object source, EventArgs args)
        {
            // A null bookmark tells BookmarkForm to create a new entry; this form stays disabled
            // until EnableForm is invoked.
            BookmarkForm bookmarkForm = new BookmarkForm(controller_i, null, enableBookmarksFormDelegate_i);
            bookmarkForm.Show();
            this.Enabled = false;
        }

        public void removeBookmarkButton_Click(Object source, EventArgs args)
        {
            if (bookmarksListBox_i.SelectedIndex != -1)
            {
                Bookmarks tempBookmarks = new Bookmarks();
                foreach (Bookmark bookmark in controller_i.Bookmarks.Items)
                {
                    // This compares references, not values, so only the selected instance is
                    // dropped, even if another bookmark has equal contents.
                    if (!System.Object.ReferenceEquals(bookmark, controller_i.Bookmarks.Items[bookmarksListBox_i.SelectedIndex]))
                    {
                        tempBookmarks.AddBookmark(bookmark);
                    }
                }
                // A new Bookmarks object replaces the list, leaving oldBookmarks_i untouched for
                // Cancel.
                controller_i.Bookmarks = tempBookmarks;
                DisplayBookmarks();
            }
        }

        public void editButton_Click(Object source, EventArgs args)
        {
            if (bookmarksListBox_i.SelectedItem != null)
            {
                // The live bookmark instance is passed, so edits apply immediately and are undone
                // only through the snapshot.
                BookmarkForm bookmarkForm = new BookmarkForm(controller_i, controller_i.Bookmarks.Items[bookmarksListBox_i.SelectedIndex], enableBookmarksFormDelegate_i);
                bookmarkForm.Show();
                this.Enabled = false;
            }
        }

        public void cancelButton_Click(Object source, EventArgs args)
        {
            controller_i.Bookmarks = oldBookmarks_i;
            this.Close();
        }

        public void okButton_Click(Object source, EventArgs args)
        {
            // This must be set before Close(), because Close raises Closing, and this_Closing
            // would otherwise restore the snapshot.
            save_i = true;
            this.Close();
            // The relative file name resolves against the process's current directory.
            controller_i.Bookmarks.Save("Bookmarks.xml");
            controller_i.ForceFeedsUpdate();
        }

        public void this_LoadMethod(Object source, EventArgs args)
        {
            DisplayBookmarks();
        }

        public void this_Closing(Object source, CancelEventArgs args)
        {
            // This covers the Cancel button and the window's close box alike.
            if (!save_i)
            {
                controller_i.Bookmarks = oldBookmarks_i;
            }
        }

        public void bookmarksListBox_ItemCheck(Object source, ItemCheckEventArgs args)
        {
            if (bookmarksListBox_i.SelectedIndex != -1)
            {
                int index = bookmarksListBox_i.SelectedIndex;
                // This flips the Display flag of the item at SelectedIndex instead of reading the
                // new value from args, so it relies on the clicked row being the selected one.
                controller_i.Bookmarks.Items[index].Display = !controller_i.Bookmarks.Items[index].Display;
            }
        }

        private void bookmarksListBox_i_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The four buttons are enabled only while a row is selected, which keeps the
            // index-based handlers from running with index -1.
            if (bookmarksListBox_i.SelectedItems.Count > 0)
            {
                removeBookmarkButton_i.Enabled = true;
                editButton_i.Enabled = true;
                btnMoveDown_i.Enabled = true;
                btnMoveUp_i.Enabled = true;
            }
            else
            {
                removeBookmarkButton_i.Enabled = false;
                editButton_i.Enabled = false;
                btnMoveDown_i.Enabled = false;
                btnMoveUp_i.Enabled = false;
            }
        }

        private void btnMoveUp_i_Click(object sender, System.EventArgs e)
        {
            int index = bookmarksListBox_i.SelectedIndex;
            controller_i.Bookmarks.MoveUp(controller_i.Bookmarks.Items[index]);
            // DisplayBookmarks rebuilds the list and drops the selection, so the moved item is
            // selected again. For example, index 3 moves to 2 and row 2 is selected, while index 0
            // stays at 0.
            DisplayBookmarks();
            if (index > 0)
                bookmarksListBox_i.SelectedIndex = index -1;
            else
                bookmarksListBox_i.SelectedIndex = index;

        }

        private void btnMoveDown_i_Click(object sender, System.EventArgs e)
        {
            int index = bookmarksListBox_i.SelectedIndex;
            controller_i.Bookmarks.MoveDown(controller_i.Bookmarks.Items[index]);
            DisplayBookmarks();

            // With 5 items, index 1 becomes 2, while the last index, 4, stays selected at 4.
            if (index < bookmarksListBox_i.Items.Count - 1)
                bookmarksListBox_i.SelectedIndex = index + 1;
            else
                bookmarksListBox_i.SelectedIndex = index;
        }

        public void EnableForm()
        {
            // Called through the delegate when a child BookmarkForm is done; the refresh shows any
            // added or edited bookmark.
            this.Enabled = true;
            this.BringToFront();
            DisplayBookmarks();
        }

        public void DisplayBookmarks()
        {
            // Rows are added in Items order with their Display state as the check mark, which
            // keeps row i aligned with Bookmarks.Items[i].
            bookmarksListBox_i.Items.Clear();
            foreach (Bookmark bookmark in controller_i.Bookmarks.Items)
            {
                bookmarksListBox_i.Items.Add(bookmark.Name, bookmark.Display);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The components container exists only when the designer adds components; it is
            // disposed only on explicit disposal.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BookmarksForm));
            this.addBookmarkButton_i = new System.Windows.Forms.Button();
            this.removeBookmarkButton_i = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnMoveDown_i = new System.Windows.Forms.Button();
            this.btnMoveUp_i = new System.Windows.Forms.Button();
            this.editButton_i = new System.Windows.Forms.Button();
            this.bookmarksListBox_i = new System.Windows.Forms.CheckedListBox();
            this.cancelButton_i = new System.Windows.Forms.Button();
            this.okButton_i = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addBookmarkButton_i
            // 
            this.addBookmarkButton_i.Location = new System.Drawing.Point(216, 22);
            this.addBookmarkButton_i.Name = "addBookmarkButton_i";
            this.addBookmarkButton_i.Size = new System.Drawing.Size(72, 22);
            this.addBookmarkButton_i.TabIndex = 1;
            this.addBookmarkButton_i.Text = "新規";
            //
            // removeBookmarkButton_i
            // 
            this.removeBookmarkButton_i.Enabled = false;
            this.removeBookmarkButton_i.Location = new System.Drawing.Point(216, 81);
            this.removeBookmarkButton_i.Name = "removeBookmarkButton_i";
            this.removeBookmarkButton_i.Size = new System.Drawing.Size(72, 22);
            this.removeBookmarkButton_i.TabIndex = 2;
            this.removeBookmarkButton_i.Text = "消去";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMoveDown_i);
            this.groupBox1.Controls.Add(this.btnMoveUp_i);
            this.groupBox1.Controls.Add(this.editButton_i);
            this.groupBox1.Controls.Add(this.removeBookmarkButton_i);
            this.groupBox1.Controls.Add(this.addBookmarkButton_i);
            this.groupBox1.Controls.Add(this.bookmarksListBox_i);
            this.groupBox1.Location = new System.Drawing.Point(8, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 192);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ブックマーク";
            // 
            // btnMoveDown_i
            // 
            this.btnMoveDown_i.Enabled = false;
            this.btnMoveDown_i.Location = new System.Drawing.Point(216, 140);
            this.btnMoveDown_i.Name = "btnMoveDown_i";
            this.btnMoveDown_i.Size = new System.Drawing.Size(72, 22);
            this.btnMoveDown_i.TabIndex = 10;
            this.btnMoveDown_i.Text = "下に移動";
            this.btnMoveDown_i.Click += new System.EventHandler(this.btnMoveDown_i_Click);
            // 
            // btnMoveUp_i
            // 
            this.btnMoveUp_i.Enabled = false;
            this.btnMoveUp_i.Location = new System.Drawing.Point(216, 111);
            this.btnMoveUp_i.Name = "btnMoveUp_i";
            this.btnMoveUp_i.Size = new System.Drawing.Size(72, 22);
            this.btnMoveUp_i.TabIndex = 9;
            this.btnMoveUp_i.Text = "上に移動";
            this.btnMoveUp_i.Click += new System.EventHandler(this.btnMoveUp_i_Click);
            // 
            // editButton_i
            // 
            this.editButton_i.Enabled = false;
            this.editButton_i.Location = new System.Drawing.Point(216, 52);
            this.editButton_i.Name = "editButton_i";
            this.editButton_i.Size = new System.Drawing.Size(72, 22);
            this.editButton_i.TabIndex = 5;
            this.editButton_i.Text = "編集";
            // 
            // bookmarksListBox_i
            // 
            this.bookmarksListBox_i.Location = new System.Drawing.Point(16, 22);
            this.bookmarksListBox_i.Name = "bookmarksListBox_i";
            this.bookmarksListBox_i.Size = new System.Drawing.Size(184, 144);
            this.bookmarksListBox_i.TabIndex = 8;
            // 
            // cancelButton_i
            // 
            this.cancelButton_i.Location = new System.Drawing.Point(248, 207);
            this.cancelButton_i.Name = "cancelButton_i";
            this.cancelButton_i.Size = new System.Drawing.Size(64, 21);
            this.cancelButton_i.TabIndex = 6;
            this.cancelButton_i.Text = "キャンセル";
            // 
            // okButton_i
            // 
            this.okButton_i.Location = new System.Drawing.Point(176, 207);
            this.okButton_i.Name = "okButton_i";
            this.okButton_i.Size = new System.Drawing.Size(64, 21);
            this.okButton_i.TabIndex = 7;
            this.okButton_i.Text = "OK";
            // 
            // BookmarksForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(320, 253);
            this.Controls.Add(this.okButton_i);
            this.Controls.Add(this.cancelButton_i);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(328, 287);
            this.MinimumSize = new System.Drawing.Size(328, 287);
            this.Name = "BookmarksForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ブックマーク編集";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}

    /// <summary>
    /// BookmarkForm calls back through this delegate to re-enable this form.
    /// </summary>
    public delegate void EnableBookmarksFormDelegate();
}
