using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalbeFen.RSSTicker.Controller;
using GalbeFen.RSSTicker.Objects;

namespace GalbeFen.RSSTicker.UI
{
    /// <summary>
    /// The ticker window: a dark bar that scrolls the Controller's headline labels like a conveyor
    /// belt. Its right-click menu opens the dialogs and quits.
    /// </summary>
    public class MainBar : System.Windows.Forms.Form
    {
        /// <summary>
        /// True at each start; BookmarksForm adds its default feed on its first opening and clears it.
        /// </summary>
        public static bool firsttime_i = true;
        private System.Windows.Forms.Panel tickerPanel_i;
        private System.Windows.Forms.ContextMenu contextMenu_i;
        private System.Windows.Forms.MenuItem bookmarksMenuItem_i;
        private System.Windows.Forms.MenuItem settingsMenuItem_i;
        private System.Windows.Forms.MenuItem exitMenuItem_i;
        private System.Windows.Forms.Timer tickTimer_i;
        private GalbeFen.RSSTicker.Controller.Controller controller_i;
        private LinkLabel lastLabel_i;
        private System.ComponentModel.IContainer components;

        public MainBar()
        {
            InitializeComponent();

            controller_i = new GalbeFen.RSSTicker.Controller.Controller(tickerPanel_i, new RestartTickThreadDelegate(RestartTick));
            LabelLinkClick.newBrowser = controller_i.Settings.NewBrowser;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            RestartTick();
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new MainBar());
        }

        /// <summary>
        /// Starts the ticker; the Controller calls it when labels are ready again after it stopped.
        /// </summary>
        public void RestartTick()
        {
            tickTimer_i.Start();
        }

        /// <summary>
        /// One step of the belt: every label moves one pixel left, a label that has left the panel
        /// is taken off it, and the next one comes in once the last has fully entered. With no
        /// next label the labels on the panel move on and leave it, and once the panel is empty the
        /// ticker stops until RestartTick.
        /// </summary>
        public void tickTimer_Tick(object sender, EventArgs e)
        {
            tickTimer_i.Interval = controller_i.CurrentScrollSpeed;
            Control[] labels_l = new Control[tickerPanel_i.Controls.Count];
            tickerPanel_i.Controls.CopyTo(labels_l, 0);
            foreach (Control label_l in labels_l)
            {
                label_l.Left -= 1;
                if (label_l.Right < 0)
                {
                    tickerPanel_i.Controls.Remove(label_l);
                }
            }
            if (lastLabel_i == null || lastLabel_i.Right <= tickerPanel_i.Width)
            {
                try
                {
                    lastLabel_i = controller_i.GetNextLabel();
                }
                catch (ArgumentOutOfRangeException)
                {
                    if (tickerPanel_i.Controls.Count == 0)
                    {
                        tickTimer_i.Stop();
                    }
                    return;
                }
                lastLabel_i.Left = tickerPanel_i.Width;
                lastLabel_i.ContextMenu = contextMenu_i;
                tickerPanel_i.Controls.Add(lastLabel_i);
                controller_i.MoveToNextHeadlinePosition();
            }
        }

        public void bookmarksMenuItem_Click(object sender, EventArgs e)
        {
            new BookmarksForm(controller_i).ShowDialog();
        }

        public void settingsMenuItem_Click(object sender, EventArgs e)
        {
            new SettingsForm(controller_i).ShowDialog();
        }

        public void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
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
            this.components = new System.ComponentModel.Container();
            this.tickerPanel_i = new System.Windows.Forms.Panel();
            this.contextMenu_i = new System.Windows.Forms.ContextMenu();
            this.bookmarksMenuItem_i = new System.Windows.Forms.MenuItem();
            this.settingsMenuItem_i = new System.Windows.Forms.MenuItem();
            this.exitMenuItem_i = new System.Windows.Forms.MenuItem();
            this.tickTimer_i = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tickerPanel_i
            // 
            this.tickerPanel_i.BackColor = System.Drawing.Color.Black;
            this.tickerPanel_i.ContextMenu = this.contextMenu_i;
            this.tickerPanel_i.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tickerPanel_i.Location = new System.Drawing.Point(0, 0);
            this.tickerPanel_i.Name = "tickerPanel_i";
            this.tickerPanel_i.Size = new System.Drawing.Size(800, 21);
            this.tickerPanel_i.TabIndex = 0;
            // 
            // contextMenu_i
            // 
            this.contextMenu_i.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.bookmarksMenuItem_i,
                this.settingsMenuItem_i,
                this.exitMenuItem_i});
            // 
            // bookmarksMenuItem_i
            // 
            this.bookmarksMenuItem_i.Index = 0;
            this.bookmarksMenuItem_i.Text = "ブックマーク編集...";
            this.bookmarksMenuItem_i.Click += new System.EventHandler(this.bookmarksMenuItem_Click);
            // 
            // settingsMenuItem_i
            // 
            this.settingsMenuItem_i.Index = 1;
            this.settingsMenuItem_i.Text = "設定...";
            this.settingsMenuItem_i.Click += new System.EventHandler(this.settingsMenuItem_Click);
            // 
            // exitMenuItem_i
            // 
            this.exitMenuItem_i.Index = 2;
            this.exitMenuItem_i.Text = "終了";
            this.exitMenuItem_i.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // tickTimer_i
            // 
            this.tickTimer_i.Tick += new System.EventHandler(this.tickTimer_Tick);
            // 
            // MainBar
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(800, 21);
            this.Controls.Add(this.tickerPanel_i);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MainBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RSSティッカー";
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion
    }
}
