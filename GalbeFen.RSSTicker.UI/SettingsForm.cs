/*
 * Edits the controller's shared Settings through a modal dialog. The constructor copies the
 * current values into the track bar, number box and check box. OK copies them back, saves them and
 * pushes them to the parts of the running ticker that keep their own copies. Cancel only closes,
 * so any edits on the controls are dropped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalbeFen.RSSTicker.Controller;
using GalbeFen.RSSTicker.Objects;

namespace GalbeFen.RSSTicker.UI
{
    /// <summary>
    /// Changes the scroll speed, the update period and the browser choice while the ticker runs.
    /// Only OK writes anything; Cancel and the close box leave the settings as they were.
    /// </summary>
    public class SettingsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelSpeed_i;
        private System.Windows.Forms.TrackBar speedTrackBar_i;
        private System.Windows.Forms.Label labelUpdatePeriod_i;
        private System.Windows.Forms.NumericUpDown updatePeriodUpDown_i;
        private System.Windows.Forms.CheckBox newBrowserCheckBox_i;
        private System.Windows.Forms.Button okButton_i;
        private System.Windows.Forms.Button cancelButton_i;
        private GalbeFen.RSSTicker.Controller.Controller controller_i;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SettingsForm(GalbeFen.RSSTicker.Controller.Controller controller_p)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // InitializeComponent adds no Click handlers for the two buttons, so they are wired
            // here; without these lines neither button does anything.
            this.okButton_i.Click += new EventHandler(this.okButton_Click);
            this.cancelButton_i.Click += new EventHandler(this.cancelButton_Click);

            controller_i = controller_p;
            // The track bar takes 0 to 100 and the number box 1 to 86400. A stored value outside
            // those ranges makes these assignments throw ArgumentOutOfRangeException.
            speedTrackBar_i.Value = controller_i.Settings.Speed;
            updatePeriodUpDown_i.Value = controller_i.Settings.UpdatePeriod;
            newBrowserCheckBox_i.Checked = controller_i.Settings.NewBrowser;
        }

        public void okButton_Click(Object source, EventArgs args)
        {
            controller_i.Settings.Speed = speedTrackBar_i.Value;
            controller_i.Settings.UpdatePeriod = (int) updatePeriodUpDown_i.Value;
            controller_i.Settings.NewBrowser = newBrowserCheckBox_i.Checked;
            controller_i.Settings.Save("Settings.xml");

            // The interval is derived from Settings.Speed, so this must come after Speed is
            // written. MainBar reads CurrentScrollSpeed into its timer on every tick, so the new
            // speed shows on the next step. As the tests show, 100 gives 15 and 0 gives 115.
            controller_i.CurrentScrollSpeed = controller_i.GetScrollSpeedFromSetting(controller_i.Settings.Speed);
            controller_i.UpdateFeedsTimer();
            // MainBar copied this flag once at start, so it is set again here; otherwise link
            // clicks would keep the old browser choice.
            LabelLinkClick.newBrowser = controller_i.Settings.NewBrowser;
            this.Close();
        }

        public void cancelButton_Click(Object source, EventArgs args)
        {
            this.Close();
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelSpeed_i = new System.Windows.Forms.Label();
            this.speedTrackBar_i = new System.Windows.Forms.TrackBar();
            this.labelUpdatePeriod_i = new System.Windows.Forms.Label();
            this.updatePeriodUpDown_i = new System.Windows.Forms.NumericUpDown();
            this.newBrowserCheckBox_i = new System.Windows.Forms.CheckBox();
            this.okButton_i = new System.Windows.Forms.Button();
            this.cancelButton_i = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar_i)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updatePeriodUpDown_i)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelSpeed_i);
            this.groupBox1.Controls.Add(this.speedTrackBar_i);
            this.groupBox1.Controls.Add(this.labelUpdatePeriod_i);
            this.groupBox1.Controls.Add(this.updatePeriodUpDown_i);
            this.groupBox1.Controls.Add(this.newBrowserCheckBox_i);
            this.groupBox1.Location = new System.Drawing.Point(8, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 144);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "設定";
            // 
            // labelSpeed_i
            // 
            this.labelSpeed_i.Location = new System.Drawing.Point(16, 26);
            this.labelSpeed_i.Name = "labelSpeed_i";
            this.labelSpeed_i.Size = new System.Drawing.Size(104, 18);
            this.labelSpeed_i.TabIndex = 5;
            this.labelSpeed_i.Text = "スクロール速度：";
            // 
            // speedTrackBar_i
            // 
            this.speedTrackBar_i.Location = new System.Drawing.Point(120, 20);
            this.speedTrackBar_i.Maximum = 100;
            this.speedTrackBar_i.Name = "speedTrackBar_i";
            this.speedTrackBar_i.Size = new System.Drawing.Size(168, 45);
            this.speedTrackBar_i.TabIndex = 1;
            this.speedTrackBar_i.TickFrequency = 10;
            // 
            // labelUpdatePeriod_i
            // 
            this.labelUpdatePeriod_i.Location = new System.Drawing.Point(16, 78);
            this.labelUpdatePeriod_i.Name = "labelUpdatePeriod_i";
            this.labelUpdatePeriod_i.Size = new System.Drawing.Size(104, 18);
            this.labelUpdatePeriod_i.TabIndex = 6;
            this.labelUpdatePeriod_i.Text = "更新間隔（秒）：";
            // 
            // updatePeriodUpDown_i
            // 
            this.updatePeriodUpDown_i.Location = new System.Drawing.Point(128, 76);
            this.updatePeriodUpDown_i.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.updatePeriodUpDown_i.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updatePeriodUpDown_i.Name = "updatePeriodUpDown_i";
            this.updatePeriodUpDown_i.Size = new System.Drawing.Size(72, 19);
            this.updatePeriodUpDown_i.TabIndex = 2;
            this.updatePeriodUpDown_i.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // newBrowserCheckBox_i
            // 
            this.newBrowserCheckBox_i.Location = new System.Drawing.Point(16, 110);
            this.newBrowserCheckBox_i.Name = "newBrowserCheckBox_i";
            this.newBrowserCheckBox_i.Size = new System.Drawing.Size(272, 18);
            this.newBrowserCheckBox_i.TabIndex = 3;
            this.newBrowserCheckBox_i.Text = "新しいブラウザで開く";
            // 
            // okButton_i
            // 
            this.okButton_i.Location = new System.Drawing.Point(176, 159);
            this.okButton_i.Name = "okButton_i";
            this.okButton_i.Size = new System.Drawing.Size(64, 21);
            this.okButton_i.TabIndex = 4;
            this.okButton_i.Text = "OK";
            // 
            // cancelButton_i
            // 
            this.cancelButton_i.Location = new System.Drawing.Point(248, 159);
            this.cancelButton_i.Name = "cancelButton_i";
            this.cancelButton_i.Size = new System.Drawing.Size(64, 21);
            this.cancelButton_i.TabIndex = 5;
            this.cancelButton_i.Text = "キャンセル";
            // 
            // SettingsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(320, 190);
            this.Controls.Add(this.okButton_i);
            this.Controls.Add(this.cancelButton_i);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar_i)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updatePeriodUpDown_i)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
