/*
 * Shows a dialog that either creates a new bookmark or edits an existing one, and offers a grid of
 * preset buttons that add fixed feeds in one click. The constructor chooses add or edit mode from
 * whether a bookmark is passed, and in edit mode fills the fields through UpdateInfo. Save checks
 * the fields with ValidateFields, then either builds a new Bookmark and hands it to
 * controller_i.Bookmarks.AddBookmark or writes the fields back into the existing one. Preset
 * buttons go through addBookMarkAuto, which checks only the headline count. Every way of closing
 * runs the Closing handler, which invokes the delegate given to the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalbeFen.RSSTicker.Controller;
using GalbeFen.RSSTicker.Objects;

namespace GalbeFen.RSSTicker.UI {
	public class BookmarkForm : System.Windows.Forms.Form {
        private System.Windows.Forms.TextBox nameTextBox_i;
        private System.Windows.Forms.TextBox linkTextBox_i;
        private System.Windows.Forms.CheckBox displayCheckBox_i;
        private System.Windows.Forms.Label labelName_i;
        private System.Windows.Forms.Label labelLink_i;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button saveButton_i;
        private System.Windows.Forms.Button cancelButton_i;
        private System.Windows.Forms.TextBox noOfHeadlinesTextBox_i;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pbNameValid_i;
        private System.Windows.Forms.PictureBox pbValidatorExplanation_i;
        private System.Windows.Forms.Label lblValidatorExplanation_i;
        private System.Windows.Forms.PictureBox pbLinkValid_i;
        private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set once in the constructor and never changed afterwards; it alone picks the branch in
		/// saveButton_Click. addBookMarkAuto does not read it.
		/// </summary>
		private bool add_i;

        /// <summary>
        /// Starts false and is never reset. After addBookMarkAuto sets it, ValidateFields reports
        /// success for the rest of the form's life.
        /// </summary>
        private bool addBookMark = false;
        /// <summary>
        /// Null in add mode until a save or a preset replaces it with a new Bookmark. In edit mode
        /// it is the caller's own object, changed in place.
        /// </summary>
        private Bookmark bookmark_i;

        private Controller.Controller controller_i;
        /// <summary>
        /// Called from BookmarkForm_Closing on every close, whatever caused it.
        /// </summary>
        private EnableBookmarksFormDelegate enableBookmarksFormDelegate_i;
        #region newsダイジェスト
        private System.Windows.Forms.Button uwasaButton;
        private System.Windows.Forms.Button jitsurokuButton;
        private System.Windows.Forms.Button IPOButton;
        private System.Windows.Forms.Button foreignButton;
        private System.Windows.Forms.Button summary_kaigaiButton;
        private System.Windows.Forms.Button summary_kokunaiButton;
        private System.Windows.Forms.Button keizaiButton;
        private System.Windows.Forms.Button ratingButton;
        private System.Windows.Forms.Button kabuka_rankingButton;
        private System.Windows.Forms.Button kessan_scheduleButton;
        private System.Windows.Forms.Button kessan_explanatoryButton;
        private System.Windows.Forms.Button gyosekiButton;
        private System.Windows.Forms.Button bunkatsuButton;
        private System.Windows.Forms.Button hotnewsButton;
        private System.Windows.Forms.Button chumokuButton;
        private System.Windows.Forms.Button digestButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button exchangeButton;
        private System.Windows.Forms.Button stockButton;
        private System.Windows.Forms.Button exchangeButton2;
        private System.Windows.Forms.Timer timer1;
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because the handler wiring and UpdateInfo below use
        /// controls that it creates.
        /// </summary>
        public BookmarkForm(Controller.Controller controller_p, Bookmark bookmark_p, EnableBookmarksFormDelegate enableBookmarksFormDelegate_p) {
			InitializeComponent();

			controller_i = controller_p;
			bookmark_i = bookmark_p;
            enableBookmarksFormDelegate_i = enableBookmarksFormDelegate_p;

			// Save and Cancel are wired here rather than in InitializeComponent.
			cancelButton_i.Click += new EventHandler(cancelButton_Click);
			saveButton_i.Click += new EventHandler(saveButton_Click);

            // A null bookmark means add mode. UpdateInfo reads bookmark_i, so bookmark_i must be
            // assigned before this branch.
            if (bookmark_p == null) {
				add_i = true;
                // The title starts as the designer's "ブックマーク", so add mode shows "ブックマーク - New".
                this.Text += " - New";
			}
			else {
				add_i = false;
				UpdateInfo();
                this.Text += " - " + bookmark_p.Name;
			}
		}

        public void cancelButton_Click(Object source, EventArgs args) {
			// Close raises Closing, so cancelling still invokes the delegate.
			Close();
		}

		/// <summary>
		/// A failed validation returns before Close in either branch, so the form stays open with
		/// its markers showing.
		/// </summary>
		public void saveButton_Click(Object source, EventArgs args) {
			if (add_i) {
                // Validation runs before the Bookmark is created, so a failed save adds nothing
                // and keeps the form open.
                if (!ValidateFields()) return;

                bookmark_i = new Bookmark();
				bookmark_i.Name = nameTextBox_i.Text;
				bookmark_i.Url = linkTextBox_i.Text;
            Console.WriteLine("this.bookmark_i.Name_1:" + bookmark_i.Name);
            Console.WriteLine("this.bookmark_i.Url_1:" + bookmark_i.Url);

				// An empty box leaves NoOfHeadlines at the Bookmark's default; ValidateFields has
				// already turned down text that is not an integer.
				if (noOfHeadlinesTextBox_i.Text != "") {
					// ValidNoOfHeadlines already accepted this text through Int32.TryParse, so the
					// conversion succeeds; "12" becomes 12, and text with a leading sign converts
					// as well.
					bookmark_i.NoOfHeadlines = Convert.ToInt32(noOfHeadlinesTextBox_i.Text);
				}
				bookmark_i.Display = displayCheckBox_i.Checked;

				// bookmark_i keeps a reference to the object that was just added.
				controller_i.Bookmarks.AddBookmark(bookmark_i);
			}
			else {
                // In edit mode the bookmark passed to the constructor is changed in place and is
                // not added to the controller again.
                if (!ValidateFields()) return;
                // These print the values from before the overwrite below, not the new ones.
                Console.WriteLine("this.bookmark_i.Name_2:" + bookmark_i.Name);
                Console.WriteLine("this.bookmark_i.Url_2:" + bookmark_i.Url);
				// The caller holds this same object, so it sees the changes without any return
				// value.
				bookmark_i.Name = nameTextBox_i.Text;
				bookmark_i.Url = linkTextBox_i.Text;

				// Same rule as the add path: empty keeps the current count.
				if (noOfHeadlinesTextBox_i.Text != "") {
					bookmark_i.NoOfHeadlines = Convert.ToInt32(noOfHeadlinesTextBox_i.Text);
				}
				bookmark_i.Display = displayCheckBox_i.Checked;
			}
			// Reached only after validation has passed in whichever branch ran.
			Close();
		}

        /// <summary>
        /// Wired to Closing in InitializeComponent rather than in the constructor.
        /// </summary>
        private void BookmarkForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // Runs on every close (Cancel, Save and the preset buttons alike), so the delegate
            // must cope with any of them.
            enableBookmarksFormDelegate_i.Invoke();

        }

		/// <summary>
		/// Shows a marker beside each required field that is empty and the shared explanation if
		/// any is. The explanation is hidden first so it clears once both fields are filled.
		/// </summary>
		private bool ValidateFields() {

            pbValidatorExplanation_i.Visible = false;
            lblValidatorExplanation_i.Visible = false;
            bool isValid = true;

            // 名前
            if (nameTextBox_i.Text==""){
                isValid = false;
                pbNameValid_i.Visible = true;
            } else {
                pbNameValid_i.Visible = false;
            }
            // リンク
            if ((linkTextBox_i.Text=="")||(linkTextBox_i.Text == "http://")){
                isValid = false;
                pbLinkValid_i.Visible = true;
            } else {
                pbLinkValid_i.Visible = false;
            }
            // 表示される最大タイトル数
            if (!ValidNoOfHeadlines()) isValid = false;

            if (!isValid){
                pbValidatorExplanation_i.Visible = true;
                lblValidatorExplanation_i.Visible = true;
            }

            // Only addBookMarkAuto sets this flag, and only once its bookmark is sure to be added
            // and the form closed.
            if (addBookMark) isValid = true;
            return isValid;
		}

		/// <summary>
		/// The headline count box may be empty or hold an integer.
		/// </summary>
		private bool ValidNoOfHeadlines() {
            int noOfHeadlines_l;
            // TryParse fails on text such as "abc" or "99999999999" (beyond the int range), and
            // its parsed value is discarded here. The save paths convert the text again.
            return noOfHeadlinesTextBox_i.Text == "" || Int32.TryParse(noOfHeadlinesTextBox_i.Text, out noOfHeadlines_l);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// timer1 was created with the components container, so disposing the container
			// disposes the timer too.
			if( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Needs bookmark_i to be set. The constructor calls this method only when a bookmark was
		/// passed; in add mode, before any save, bookmark_i is null.
		/// </summary>
		public void UpdateInfo() {
			nameTextBox_i.Text = bookmark_i.Name;
			linkTextBox_i.Text = bookmark_i.Url;
			// The count goes back as text so that a later save parses it again; with the default
			// of 5 the box shows "5".
			noOfHeadlinesTextBox_i.Text = Convert.ToString(bookmark_i.NoOfHeadlines);
			displayCheckBox_i.Checked = bookmark_i.Display;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BookmarkForm));
            this.nameTextBox_i = new System.Windows.Forms.TextBox();
            this.linkTextBox_i = new System.Windows.Forms.TextBox();
            this.noOfHeadlinesTextBox_i = new System.Windows.Forms.TextBox();
            this.displayCheckBox_i = new System.Windows.Forms.CheckBox();
            this.labelName_i = new System.Windows.Forms.Label();
            this.labelLink_i = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.saveButton_i = new System.Windows.Forms.Button();
            this.cancelButton_i = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pbLinkValid_i = new System.Windows.Forms.PictureBox();
            this.pbNameValid_i = new System.Windows.Forms.PictureBox();
            this.pbValidatorExplanation_i = new System.Windows.Forms.PictureBox();
            this.lblValidatorExplanation_i = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.uwasaButton = new System.Windows.Forms.Button();
            this.jitsurokuButton = new System.Windows.Forms.Button();
            this.IPOButton = new System.Windows.Forms.Button();
            this.foreignButton = new System.Windows.Forms.Button();
            this.summary_kaigaiButton = new System.Windows.Forms.Button();
            this.summary_kokunaiButton = new System.Windows.Forms.Button();
            this.keizaiButton = new System.Windows.Forms.Button();
            this.ratingButton = new System.Windows.Forms.Button();
            this.kabuka_rankingButton = new System.Windows.Forms.Button();
            this.kessan_scheduleButton = new System.Windows.Forms.Button();
            this.kessan_explanatoryButton = new System.Windows.Forms.Button();
            this.gyosekiButton = new System.Windows.Forms.Button();
            this.bunkatsuButton = new System.Windows.Forms.Button();
            this.hotnewsButton = new System.Windows.Forms.Button();
            this.chumokuButton = new System.Windows.Forms.Button();
            this.digestButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.exchangeButton = new System.Windows.Forms.Button();
            this.stockButton = new System.Windows.Forms.Button();
            this.exchangeButton2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox_i
            // 
            this.nameTextBox_i.Location = new System.Drawing.Point(64, 22);
            this.nameTextBox_i.Name = "nameTextBox_i";
            this.nameTextBox_i.Size = new System.Drawing.Size(280, 19);
            this.nameTextBox_i.TabIndex = 0;
            this.nameTextBox_i.Text = "";
            // 
            // linkTextBox_i
            // 
            this.linkTextBox_i.Location = new System.Drawing.Point(64, 60);
            this.linkTextBox_i.Name = "linkTextBox_i";
            this.linkTextBox_i.Size = new System.Drawing.Size(280, 19);
            this.linkTextBox_i.TabIndex = 2;
            this.linkTextBox_i.Text = "http://";
            // 
            // noOfHeadlinesTextBox_i
            // 
            this.noOfHeadlinesTextBox_i.Location = new System.Drawing.Point(160, 99);
            this.noOfHeadlinesTextBox_i.Name = "noOfHeadlinesTextBox_i";
            this.noOfHeadlinesTextBox_i.Size = new System.Drawing.Size(24, 19);
            this.noOfHeadlinesTextBox_i.TabIndex = 3;
            this.noOfHeadlinesTextBox_i.Text = "5";
            this.noOfHeadlinesTextBox_i.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // displayCheckBox_i
            // 
            this.displayCheckBox_i.CheckAlign = System.Drawing.ContentAlignment.TopRight;
            this.displayCheckBox_i.Checked = true;
            this.displayCheckBox_i.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayCheckBox_i.Location = new System.Drawing.Point(208, 99);
            this.displayCheckBox_i.Name = "displayCheckBox_i";
            this.displayCheckBox_i.Size = new System.Drawing.Size(92, 18);
            this.displayCheckBox_i.TabIndex = 4;
            this.displayCheckBox_i.Text = "Display Feed:";
            this.displayCheckBox_i.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // labelName_i
            // 
            this.labelName_i.Location = new System.Drawing.Point(16, 26);
            this.labelName_i.Name = "labelName_i";
            this.labelName_i.Size = new System.Drawing.Size(40, 21);
            this.labelName_i.TabIndex = 7;
            this.labelName_i.Text = "名前：";
            // 
            // labelLink_i
            // 
            this.labelLink_i.Location = new System.Drawing.Point(16, 62);
            this.labelLink_i.Name = "labelLink_i";
            this.labelLink_i.Size = new System.Drawing.Size(40, 22);
            this.labelLink_i.TabIndex = 8;
            this.labelLink_i.Text = "リンク：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 18);
            this.label1.TabIndex = 6;
            this.label1.Text = "表示される最大タイトル数：";
            // 
            // saveButton_i
            // 
            this.saveButton_i.Location = new System.Drawing.Point(400, 24);
            this.saveButton_i.Name = "saveButton_i";
            this.saveButton_i.Size = new System.Drawing.Size(104, 24);
            this.saveButton_i.TabIndex = 5;
            this.saveButton_i.Text = "保存";
            // 
            // cancelButton_i
            // 
            this.cancelButton_i.Location = new System.Drawing.Point(400, 56);
            this.cancelButton_i.Name = "cancelButton_i";
            this.cancelButton_i.Size = new System.Drawing.Size(104, 26);
            this.cancelButton_i.TabIndex = 6;
            this.cancelButton_i.Text = "Cancel";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pbLinkValid_i);
            this.groupBox1.Controls.Add(this.pbNameValid_i);
            this.groupBox1.Controls.Add(this.noOfHeadlinesTextBox_i);
            this.groupBox1.Controls.Add(this.displayCheckBox_i);
            this.groupBox1.Controls.Add(this.nameTextBox_i);
            this.groupBox1.Controls.Add(this.linkTextBox_i);
            this.groupBox1.Controls.Add(this.labelLink_i);
            this.groupBox1.Controls.Add(this.labelName_i);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pbValidatorExplanation_i);
            this.groupBox1.Controls.Add(this.lblValidatorExplanation_i);
            this.groupBox1.Controls.Add(this.saveButton_i);
            this.groupBox1.Controls.Add(this.cancelButton_i);
            this.groupBox1.Location = new System.Drawing.Point(8, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(528, 129);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ブックマーク";
            // 
            // pbLinkValid_i
            // 
            this.pbLinkValid_i.Image = ((System.Drawing.Image)(resources.GetObject("pbLinkValid_i.Image")));
            this.pbLinkValid_i.Location = new System.Drawing.Point(352, 60);
            this.pbLinkValid_i.Name = "pbLinkValid_i";
            this.pbLinkValid_i.Size = new System.Drawing.Size(20, 18);
            this.pbLinkValid_i.TabIndex = 8;
            this.pbLinkValid_i.TabStop = false;
            this.pbLinkValid_i.Visible = false;
            // 
            // pbNameValid_i
            // 
            this.pbNameValid_i.Image = ((System.Drawing.Image)(resources.GetObject("pbNameValid_i.Image")));
            this.pbNameValid_i.Location = new System.Drawing.Point(352, 22);
            this.pbNameValid_i.Name = "pbNameValid_i";
            this.pbNameValid_i.Size = new System.Drawing.Size(20, 19);
            this.pbNameValid_i.TabIndex = 7;
            this.pbNameValid_i.TabStop = false;
            this.pbNameValid_i.Visible = false;
            // 
            // pbValidatorExplanation_i
            // 
            this.pbValidatorExplanation_i.Image = ((System.Drawing.Image)(resources.GetObject("pbValidatorExplanation_i.Image")));
            this.pbValidatorExplanation_i.Location = new System.Drawing.Point(352, 99);
            this.pbValidatorExplanation_i.Name = "pbValidatorExplanation_i";
            this.pbValidatorExplanation_i.Size = new System.Drawing.Size(20, 19);
            this.pbValidatorExplanation_i.TabIndex = 10;
            this.pbValidatorExplanation_i.TabStop = false;
            this.pbValidatorExplanation_i.Visible = false;
            // 
            // lblValidatorExplanation_i
            // 
            this.lblValidatorExplanation_i.Location = new System.Drawing.Point(376, 102);
            this.lblValidatorExplanation_i.Name = "lblValidatorExplanation_i";
            this.lblValidatorExplanation_i.Size = new System.Drawing.Size(96, 15);
            this.lblValidatorExplanation_i.TabIndex = 11;
            this.lblValidatorExplanation_i.Text = "- 記入してください";
            this.lblValidatorExplanation_i.Visible = false;
            // 
            // uwasaButton
            // 
            this.uwasaButton.Location = new System.Drawing.Point(144, 168);
            this.uwasaButton.Name = "uwasaButton";
            this.uwasaButton.Size = new System.Drawing.Size(120, 23);
            this.uwasaButton.TabIndex = 7;
            this.uwasaButton.Text = "兜町の噂";
            this.uwasaButton.Click += new System.EventHandler(this.uwasaButton_Click);
            // 
            // jitsurokuButton
            // 
            this.jitsurokuButton.Location = new System.Drawing.Point(280, 168);
            this.jitsurokuButton.Name = "jitsurokuButton";
            this.jitsurokuButton.Size = new System.Drawing.Size(120, 23);
            this.jitsurokuButton.TabIndex = 8;
            this.jitsurokuButton.Text = "実録兜町";
            this.jitsurokuButton.Click += new System.EventHandler(this.jitsurokuButton_Click);
            // 
            // IPOButton
            // 
            this.IPOButton.Location = new System.Drawing.Point(416, 168);
            this.IPOButton.Name = "IPOButton";
            this.IPOButton.Size = new System.Drawing.Size(120, 23);
            this.IPOButton.TabIndex = 9;
            this.IPOButton.Text = "IPO情報";
            this.IPOButton.Click += new System.EventHandler(this.IPOButton_Click);
            // 
            // foreignButton
            // 
            this.foreignButton.Location = new System.Drawing.Point(8, 208);
            this.foreignButton.Name = "foreignButton";
            this.foreignButton.Size = new System.Drawing.Size(120, 23);
            this.foreignButton.TabIndex = 10;
            this.foreignButton.Text = "外資系動向";
            this.foreignButton.Click += new System.EventHandler(this.foreignButton_Click);
            // 
            // summary_kaigaiButton
            // 
            this.summary_kaigaiButton.Location = new System.Drawing.Point(144, 208);
            this.summary_kaigaiButton.Name = "summary_kaigaiButton";
            this.summary_kaigaiButton.Size = new System.Drawing.Size(120, 23);
            this.summary_kaigaiButton.TabIndex = 11;
            this.summary_kaigaiButton.Text = "海外市場概況";
            this.summary_kaigaiButton.Click += new System.EventHandler(this.summary_kaigaiButton_Click);
            // 
            // summary_kokunaiButton
            // 
            this.summary_kokunaiButton.Location = new System.Drawing.Point(280, 208);
            this.summary_kokunaiButton.Name = "summary_kokunaiButton";
            this.summary_kokunaiButton.Size = new System.Drawing.Size(120, 23);
            this.summary_kokunaiButton.TabIndex = 12;
            this.summary_kokunaiButton.Text = "国内市場概況";
            this.summary_kokunaiButton.Click += new System.EventHandler(this.summary_kokunaiButton_Click);
            // 
            // keizaiButton
            // 
            this.keizaiButton.Location = new System.Drawing.Point(416, 208);
            this.keizaiButton.Name = "keizaiButton";
            this.keizaiButton.Size = new System.Drawing.Size(120, 23);
            this.keizaiButton.TabIndex = 13;
            this.keizaiButton.Text = "経済指標・統計情報";
            this.keizaiButton.Click += new System.EventHandler(this.keizaiButton_Click);
            // 
            // ratingButton
            // 
            this.ratingButton.Location = new System.Drawing.Point(8, 248);
            this.ratingButton.Name = "ratingButton";
            this.ratingButton.Size = new System.Drawing.Size(120, 23);
            this.ratingButton.TabIndex = 14;
            this.ratingButton.Text = "株価格付け";
            this.ratingButton.Click += new System.EventHandler(this.ratingButton_Click);
            // 
            // kabuka_rankingButton
            // 
            this.kabuka_rankingButton.Location = new System.Drawing.Point(144, 248);
            this.kabuka_rankingButton.Name = "kabuka_rankingButton";
            this.kabuka_rankingButton.Size = new System.Drawing.Size(120, 23);
            this.kabuka_rankingButton.TabIndex = 15;
            this.kabuka_rankingButton.Text = "株価ランキング";
            this.kabuka_rankingButton.Click += new System.EventHandler(this.kabuka_rankingButton_Click);
            // 
            // kessan_scheduleButton
            // 
            this.kessan_scheduleButton.Location = new System.Drawing.Point(280, 248);
            this.kessan_scheduleButton.Name = "kessan_scheduleButton";
            this.kessan_scheduleButton.Size = new System.Drawing.Size(120, 23);
            this.kessan_scheduleButton.TabIndex = 16;
            this.kessan_scheduleButton.Text = "決算発表予定";
            this.kessan_scheduleButton.Click += new System.EventHandler(this.kessan_scheduleButton_Click);
            // 
            // kessan_explanatoryButton
            // 
            this.kessan_explanatoryButton.Location = new System.Drawing.Point(416, 248);
            this.kessan_explanatoryButton.Name = "kessan_explanatoryButton";
            this.kessan_explanatoryButton.Size = new System.Drawing.Size(120, 23);
            this.kessan_explanatoryButton.TabIndex = 17;
            this.kessan_explanatoryButton.Text = "決算説明会予定";
            this.kessan_explanatoryButton.Click += new System.EventHandler(this.kessan_explanatoryButton_Click);

            // 
            // gyosekiButton
            // 
            this.gyosekiButton.Location = new System.Drawing.Point(8, 288);
            this.gyosekiButton.Name = "gyosekiButton";
            this.gyosekiButton.Size = new System.Drawing.Size(120, 23);
            this.gyosekiButton.TabIndex = 18;
            this.gyosekiButton.Text = "企業業績ニュース";
            this.gyosekiButton.Click += new System.EventHandler(this.gyosekiButton_Click);
            // 
            // bunkatsuButton
            // 
            this.bunkatsuButton.Location = new System.Drawing.Point(144, 288);
            this.bunkatsuButton.Name = "bunkatsuButton";
            this.bunkatsuButton.Size = new System.Drawing.Size(120, 23);
            this.bunkatsuButton.TabIndex = 19;
            this.bunkatsuButton.Text = "分割・配当・増減資";
            this.bunkatsuButton.Click += new System.EventHandler(this.bunkatsuButton_Click);
            // 
            // hotnewsButton
            // 
            this.hotnewsButton.Location = new System.Drawing.Point(280, 288);
            this.hotnewsButton.Name = "hotnewsButton";
            this.hotnewsButton.Size = new System.Drawing.Size(120, 23);
            this.hotnewsButton.TabIndex = 20;
            this.hotnewsButton.Text = "通信ホットニュース";
            this.hotnewsButton.Click += new System.EventHandler(this.hotnewsButton_Click);
            // 
            // chumokuButton
            // 
            this.chumokuButton.Location = new System.Drawing.Point(416, 288);
            this.chumokuButton.Name = "chumokuButton";
            this.chumokuButton.Size = new System.Drawing.Size(120, 23);
            this.chumokuButton.TabIndex = 21;
            this.chumokuButton.Text = "注目株の動き";
            this.chumokuButton.Click += new System.EventHandler(this.chumokuButton_Click);
            // 
            // digestButton
            // 
            this.digestButton.Location = new System.Drawing.Point(8, 168);
            this.digestButton.Name = "digestButton";
            this.digestButton.Size = new System.Drawing.Size(120, 23);
            this.digestButton.TabIndex = 22;
            this.digestButton.Text = "証券情報ダイジェスト";
            this.digestButton.Click += new System.EventHandler(this.digestButton_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 16);
            this.label2.TabIndex = 23;
            this.label2.Text = "- マーケット通信最新ニュース -";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 328);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 16);
            this.label3.TabIndex = 24;
            this.label3.Text = "- リアルタイム　為替/日経平均 情報 -";
            // 
            // exchangeButton
            // 
            this.exchangeButton.Location = new System.Drawing.Point(8, 352);
            this.exchangeButton.Name = "exchangeButton";
            this.exchangeButton.Size = new System.Drawing.Size(120, 23);
            this.exchangeButton.TabIndex = 25;
            this.exchangeButton.Text = "外国為替(JPY)";
            this.exchangeButton.Click += new System.EventHandler(this.exchangeButton_Click);
            
            // 
            // stockButton
            // 
            this.stockButton.Location = new System.Drawing.Point(280, 352);
            this.stockButton.Name = "stockButton";
            this.stockButton.Size = new System.Drawing.Size(120, 23);
            this.stockButton.TabIndex = 26;
            this.stockButton.Text = "日経平均";
            this.stockButton.Click += new System.EventHandler(this.stockButton_Click);
            // 
            // exchangeButton2
            // 
            this.exchangeButton2.Location = new System.Drawing.Point(144, 352);
            this.exchangeButton2.Name = "exchangeButton2";
            this.exchangeButton2.Size = new System.Drawing.Size(120, 23);
            this.exchangeButton2.TabIndex = 27;
            this.exchangeButton2.Text = "外国為替(USD)";
            this.exchangeButton2.Click += new System.EventHandler(this.exchangeButton2_Click);
            // 
            // BookmarkForm
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(548, 382);
            this.Controls.Add(this.exchangeButton2);
            this.Controls.Add(this.stockButton);
            this.Controls.Add(this.exchangeButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.digestButton);
            this.Controls.Add(this.chumokuButton);
            this.Controls.Add(this.hotnewsButton);
            this.Controls.Add(this.bunkatsuButton);
            this.Controls.Add(this.gyosekiButton);
            this.Controls.Add(this.kessan_explanatoryButton);
            this.Controls.Add(this.kessan_scheduleButton);
            this.Controls.Add(this.kabuka_rankingButton);
            this.Controls.Add(this.ratingButton);
            this.Controls.Add(this.keizaiButton);
            this.Controls.Add(this.summary_kokunaiButton);
            this.Controls.Add(this.summary_kaigaiButton);
            this.Controls.Add(this.foreignButton);
            this.Controls.Add(this.IPOButton);
            this.Controls.Add(this.jitsurokuButton);
            this.Controls.Add(this.uwasaButton);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(556, 756);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(456, 199);
            this.Name = "BookmarkForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ブックマーク";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BookmarkForm_Closing);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region newsダイジェスト

        /// <summary>
        /// Adds a ready-made feed without running ValidateFields. The headline count and Display
        /// still come from the form's current fields, so values the user typed apply to the preset
        /// too; a count that is not an integer shows the explanation and adds nothing. Otherwise
        /// it closes the form afterwards.
        /// </summary>
        public void addBookMarkAuto(string sname, string surl)
        {
            // The check comes first so that nothing is created on bad input. The name and link
            // markers keep whatever state a previous save left them in.
            if (!ValidNoOfHeadlines())
            {
                pbValidatorExplanation_i.Visible = true;
                lblValidatorExplanation_i.Visible = true;
                return;
            }
            // Set before the add, so any later ValidateFields call on this form returns true.
            addBookMark = true;

            bookmark_i = new Bookmark();
            bookmark_i.Name = sname;
            bookmark_i.Url = surl;

            // Same parsing rule as a manual save: an empty box keeps the default.
            if (noOfHeadlinesTextBox_i.Text != "")
            {
                // Same conversion as the save paths. It cannot fail here, because
                // ValidNoOfHeadlines has just passed.
                bookmark_i.NoOfHeadlines = Convert.ToInt32(noOfHeadlinesTextBox_i.Text);
            }
            bookmark_i.Display = displayCheckBox_i.Checked;

            // This adds a new bookmark even when the form was opened to edit one. In that case the
            // edited bookmark is left unchanged, and bookmark_i now refers to the new one.
            controller_i.Bookmarks.AddBookmark(bookmark_i);

            // As with Save, closing raises Closing, so the delegate runs after the add.
            Close();
        }

        /// <summary>
        /// Each preset button passes a fixed name and feed address to addBookMarkAuto; the button
        /// text and the stored name match except for the exchange-rate feeds.
        /// </summary>
        private void digestButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("証券情報ダイジェスト", "http://www.stocknews.example/rss/digest.rdf");
        }
        private void uwasaButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("兜町の噂", "http://www.stocknews.example/rss/uwasa.rdf");
        }
        private void jitsurokuButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("実録兜町", "http://www.stocknews.example/rss/jitsuroku.rdf");
        }
        private void IPOButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("IPO情報", "http://www.stocknews.example/rss/ipo.rdf");
        }
        private void foreignButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("外資系動向", "http://www.stocknews.example/rss/foreign.rdf");
        }
        private void summary_kaigaiButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("海外市場概況", "http://www.stocknews.example/rss/summary_kaigai.rdf");
        }
        private void summary_kokunaiButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("国内市場概況", "http://www.stocknews.example/rss/summary_kokunai.rdf");
        }
        private void keizaiButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("経済指標・統計情報", "http://www.stocknews.example/rss/keizai.rdf");
        }
        private void ratingButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("株価格付け", "http://www.stocknews.example/rss/rating.rdf");
        }
        private void kabuka_rankingButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("株価ランキング", "http://www.stocknews.example/rss/kabuka_ranking.rdf");
        }
        private void kessan_scheduleButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("決算発表予定", "http://www.stocknews.example/rss/kessan-schedule.rdf");
        }
        private void kessan_explanatoryButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("決算説明会予定", "http://www.stocknews.example/rss/kessan-explanatory.rdf");
        }
        private void gyosekiButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("企業業績ニュース", "http://www.stocknews.example/rss/gyoseki.rdf");
        }
        private void bunkatsuButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("分割・配当・増減資", "http://www.stocknews.example/rss/bunkatsu.rdf");
        }
        private void hotnewsButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("通信ホットニュース", "http://www.stocknews.example/rss/hotnews.rdf");
        }
        private void chumokuButton_Click(object sender, EventArgs e)
        {
            addBookMarkAuto("注目株の動き", "http://www.stocknews.example/rss/chumoku.rdf");
        }
        private void exchangeButton_Click(object sender, EventArgs e)
        {
            // The stored name drops the leading "外国" of the button text, so "外国為替(JPY)" on the
            // button becomes "為替(JPY)" in the bookmark.
            addBookMarkAuto("為替(JPY)", "http://rates.example/rate/raterss.cgi?USD=on&EUR=on&GBP=on&AUD=on&CAD=on&CHF=on&NZD=on&lang=en");
        }
        private void stockButton_Click(object sender, EventArgs e)
        {
            // The button text and the stored name here are both "日経平均".
            addBookMarkAuto("日経平均", "http://rates.example/stock/stockrss.cgi?code=&market=t&NIKKEI=on&TOPIX=on&JASDAQ=on");
        }
        private void exchangeButton2_Click(object sender, EventArgs e)
        {
            // Like the JPY preset, this one stores "為替(USD)" rather than the button's "外国為替(USD)".
            addBookMarkAuto("為替(USD)", "http://currencysource.com/RSS/USD.xml");
        }
        #endregion
	}
}
