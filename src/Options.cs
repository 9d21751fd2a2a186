using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Todo
{
	public class Options : System.Windows.Forms.Form
	{
		private Todo _todo;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabPage _behaviorTab;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox _confirmOnDelete;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown deleteActionsNumeric;
		private System.Windows.Forms.CheckBox deleteActionsCheck;
		internal System.Windows.Forms.CheckBox _hideActionsCheckBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox _alertTodayActions;
		private System.Windows.Forms.CheckBox _createExtraAlerts;
		private System.Windows.Forms.CheckBox checkAlerts;
		private System.Windows.Forms.TabControl _tabLayout;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox minimizeCheckBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownAutosave;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxKeys;

		public Options(Todo todo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
	
			Icon = Utility.Settings.TodoIcon;
			_hideActionsCheckBox.Checked = Utility.Settings.HideActionsUntilStartDate;
			checkAlerts.Checked = Utility.Settings.ShowAlertsOnStartup;
			_confirmOnDelete.Checked = Utility.Settings.ConfirmOnDelete;
			_alertTodayActions.Checked = Utility.Settings.AlertTodaysActions;
			_createExtraAlerts.Checked = Utility.Settings.CreateExtraAlerts;
			minimizeCheckBox.Checked = Utility.Settings.MinimizeToSystemTray;
			// A positive DeleteDoneActions is the day count, and -1 (written by
			// deleteActionsCheck_CheckedChanged) means the cleanup is off.
			if(Utility.Settings.DeleteDoneActions > 0)
			{
				// The stored count must fall inside the control's range, which the designer leaves
				// at the default of 0 to 100.
				deleteActionsNumeric.Value = Utility.Settings.DeleteDoneActions;
				deleteActionsCheck.Checked = true;
			}
			else
			{
				// Setting Checked to false on a box that is already unchecked raises no event, so
				// the numeric box is disabled here directly.
				deleteActionsCheck.Checked = false;
				deleteActionsNumeric.Enabled = false;
			}
			// This must come before the autosave and hotkey values are set below, because their
			// handlers use _todo.
			_todo = todo;
			numericUpDownAutosave.Value = Utility.Settings.AutosaveInterval;

			//restore previously stored hotkey to combo box
			char cHotKey = Utility.Settings.RapidEntryHotKey[0];
			// The letter's offset from 'A' picks the matching entry in the A to Z list, for
			// example "Q" gives index 16. Setting the index runs
			// comboBoxKeys_SelectedIndexChanged, which registers the hotkey.
			comboBoxKeys.SelectedIndex = cHotKey - 'A';
		}

		private void _hideActionsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			Utility.Settings.HideActionsUntilStartDate = _hideActionsCheckBox.Checked;
		}

		private void checkAlerts_CheckedChanged(object sender, System.EventArgs e)
		{
			Utility.Settings.ShowAlertsOnStartup = checkAlerts.Checked;
		}

		private void deleteActionsNumeric_ValueChanged(object sender, System.EventArgs e)
		{
			// Assigning Value here raises ValueChanged again; the second pass sees 1 and stores
			// it.
			if(deleteActionsNumeric.Value == 0)
				deleteActionsNumeric.Value = 1;
			Utility.Settings.DeleteDoneActions = (int)deleteActionsNumeric.Value;
		}

		private void deleteActionsCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			deleteActionsNumeric.Enabled = deleteActionsCheck.Checked;
			// Turning the option on stores the count the box shows, which is 7 unless a saved
			// value was loaded.
			if(deleteActionsCheck.Checked)
				Utility.Settings.DeleteDoneActions = (int)deleteActionsNumeric.Value;
			else
				Utility.Settings.DeleteDoneActions = -1;
		}

		private void _confirmOnDelete_CheckedChanged(object sender, System.EventArgs e)
		{
			Utility.Settings.ConfirmOnDelete = _confirmOnDelete.Checked;		
		}

		private void _alertTodayActions_CheckedChanged(object sender, System.EventArgs e)
		{
			Utility.Settings.AlertTodaysActions = _alertTodayActions.Checked;		
		}

		private void _createExtraAlerts_CheckedChanged(object sender, System.EventArgs e)
		{
			Utility.Settings.CreateExtraAlerts = _createExtraAlerts.Checked;
		}

		private void minimizeCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			Utility.Settings.MinimizeToSystemTray = minimizeCheckBox.Checked;		
		}

		private void numericUpDownAutosave_ValueChanged(object sender, System.EventArgs e)
		{
			if(numericUpDownAutosave.Value == 0)
				numericUpDownAutosave.Value = 1;
			Utility.Settings.AutosaveInterval = (int)numericUpDownAutosave.Value;
			// The timer is turned off and on again so that it starts a fresh countdown with the
			// new interval.
			_todo.timerAutoSave.Enabled = false;
			_todo.timerAutoSave.Interval = Utility.Settings.AutosaveInterval * 60 * 1000;
			_todo.timerAutoSave.Enabled = true;
		}

		private void listBoxKey_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void comboBoxKeys_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The item is a one-letter string, which the constructor reads back through its first
			// character.
			Utility.Settings.RapidEntryHotKey = comboBoxKeys.SelectedItem.ToString();
			_todo.SetupHotKey();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
			this._behaviorTab = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownAutosave = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.minimizeCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.comboBoxKeys = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this._confirmOnDelete = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.deleteActionsNumeric = new System.Windows.Forms.NumericUpDown();
			this.deleteActionsCheck = new System.Windows.Forms.CheckBox();
			this._hideActionsCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._alertTodayActions = new System.Windows.Forms.CheckBox();
			this._createExtraAlerts = new System.Windows.Forms.CheckBox();
			this.checkAlerts = new System.Windows.Forms.CheckBox();
			this._tabLayout = new System.Windows.Forms.TabControl();
			this._behaviorTab.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutosave)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.deleteActionsNumeric)).BeginInit();
			this.groupBox1.SuspendLayout();
			this._tabLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// _behaviorTab
			// 
			this._behaviorTab.Controls.Add(this.groupBox3);
			this._behaviorTab.Controls.Add(this.groupBox2);
			this._behaviorTab.Controls.Add(this.groupBox1);
			this._behaviorTab.Location = new System.Drawing.Point(4, 21);
			this._behaviorTab.Name = "_behaviorTab";
			this._behaviorTab.Padding = new System.Windows.Forms.Padding(3);
			this._behaviorTab.Size = new System.Drawing.Size(333, 344);
			this._behaviorTab.TabIndex = 0;
			this._behaviorTab.Text = "Behavior";
			this._behaviorTab.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.numericUpDownAutosave);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.minimizeCheckBox);
			this.groupBox3.Location = new System.Drawing.Point(8, 260);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(318, 73);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Others";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(155, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 12);
			this.label3.TabIndex = 7;
			this.label3.Text = "Minutes";
			// 
			// numericUpDownAutosave
			// 
			this.numericUpDownAutosave.Location = new System.Drawing.Point(108, 45);
			this.numericUpDownAutosave.Name = "numericUpDownAutosave";
			this.numericUpDownAutosave.Size = new System.Drawing.Size(40, 21);
			this.numericUpDownAutosave.TabIndex = 6;
			this.numericUpDownAutosave.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownAutosave.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownAutosave.ValueChanged += new System.EventHandler(this.numericUpDownAutosave_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "AutoSave Every:";
			// 
			// minimizeCheckBox
			// 
			this.minimizeCheckBox.AutoSize = true;
			this.minimizeCheckBox.Location = new System.Drawing.Point(16, 19);
			this.minimizeCheckBox.Name = "minimizeCheckBox";
			this.minimizeCheckBox.Size = new System.Drawing.Size(162, 16);
			this.minimizeCheckBox.TabIndex = 0;
			this.minimizeCheckBox.Text = "Minimize to system tray";
			this.minimizeCheckBox.UseVisualStyleBackColor = true;
			this.minimizeCheckBox.CheckedChanged += new System.EventHandler(this.minimizeCheckBox_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.comboBoxKeys);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this._confirmOnDelete);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.deleteActionsNumeric);
			this.groupBox2.Controls.Add(this.deleteActionsCheck);
			this.groupBox2.Controls.Add(this._hideActionsCheckBox);
			this.groupBox2.Location = new System.Drawing.Point(8, 111);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(318, 143);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Actions";
			// 
			// _confirmOnDelete
			// 
			this._confirmOnDelete.AutoSize = true;
			this._confirmOnDelete.Location = new System.Drawing.Point(16, 44);
			this._confirmOnDelete.Name = "_confirmOnDelete";
			this._confirmOnDelete.Size = new System.Drawing.Size(126, 16);
			this._confirmOnDelete.TabIndex = 4;
			this._confirmOnDelete.Text = "Confirm on delete";
			this._confirmOnDelete.UseVisualStyleBackColor = true;
			this._confirmOnDelete.CheckedChanged += new System.EventHandler(this._confirmOnDelete_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(112, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "days.";
			// 
			// deleteActionsNumeric
			// 
			this.deleteActionsNumeric.Location = new System.Drawing.Point(64, 89);
			this.deleteActionsNumeric.Name = "deleteActionsNumeric";
			this.deleteActionsNumeric.Size = new System.Drawing.Size(40, 21);
			this.deleteActionsNumeric.TabIndex = 2;
			this.deleteActionsNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.deleteActionsNumeric.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
			this.deleteActionsNumeric.ValueChanged += new System.EventHandler(this.deleteActionsNumeric_ValueChanged);
			// 
			// deleteActionsCheck
			// 
			this.deleteActionsCheck.AutoSize = true;
			this.deleteActionsCheck.Location = new System.Drawing.Point(16, 66);
			this.deleteActionsCheck.Name = "deleteActionsCheck";
			this.deleteActionsCheck.Size = new System.Drawing.Size(282, 16);
			this.deleteActionsCheck.TabIndex = 1;
			this.deleteActionsCheck.Text = "On startup, delete completed actions after:";
			this.deleteActionsCheck.UseVisualStyleBackColor = true;
			this.deleteActionsCheck.CheckedChanged += new System.EventHandler(this.deleteActionsCheck_CheckedChanged);
			// 
			// _hideActionsCheckBox
			// 
			this._hideActionsCheckBox.AutoSize = true;
			this._hideActionsCheckBox.Location = new System.Drawing.Point(16, 22);
			this._hideActionsCheckBox.Name = "_hideActionsCheckBox";
			this._hideActionsCheckBox.Size = new System.Drawing.Size(204, 16);
			this._hideActionsCheckBox.TabIndex = 0;
			this._hideActionsCheckBox.Text = "Hide actions until start date.";
			this._hideActionsCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this._hideActionsCheckBox.UseVisualStyleBackColor = true;
			this._hideActionsCheckBox.CheckedChanged += new System.EventHandler(this._hideActionsCheckBox_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._alertTodayActions);
			this.groupBox1.Controls.Add(this._createExtraAlerts);
			this.groupBox1.Controls.Add(this.checkAlerts);
			this.groupBox1.Location = new System.Drawing.Point(8, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(318, 92);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Alerts";
			// 
			// _alertTodayActions
			// 
			this._alertTodayActions.AutoSize = true;
			this._alertTodayActions.Location = new System.Drawing.Point(16, 66);
			this._alertTodayActions.Name = "_alertTodayActions";
			this._alertTodayActions.Size = new System.Drawing.Size(282, 16);
			this._alertTodayActions.TabIndex = 5;
			this._alertTodayActions.Text = "Create alerts for actions that start today.";
			this._alertTodayActions.UseVisualStyleBackColor = true;
			this._alertTodayActions.CheckedChanged += new System.EventHandler(this._alertTodayActions_CheckedChanged);
			// 
			// _createExtraAlerts
			// 
			this._createExtraAlerts.AutoSize = true;
			this._createExtraAlerts.Location = new System.Drawing.Point(16, 44);
			this._createExtraAlerts.Name = "_createExtraAlerts";
			this._createExtraAlerts.Size = new System.Drawing.Size(300, 16);
			this._createExtraAlerts.TabIndex = 4;
			this._createExtraAlerts.Text = "Create alerts for Someday and On Hold actions.";
			this._createExtraAlerts.UseVisualStyleBackColor = true;
			this._createExtraAlerts.CheckedChanged += new System.EventHandler(this._createExtraAlerts_CheckedChanged);
			// 
			// checkAlerts
			// 
			this.checkAlerts.AutoSize = true;
			this.checkAlerts.Location = new System.Drawing.Point(16, 22);
			this.checkAlerts.Name = "checkAlerts";
			this.checkAlerts.Size = new System.Drawing.Size(162, 16);
			this.checkAlerts.TabIndex = 0;
			this.checkAlerts.Text = "Show alerts on startup.";
			this.checkAlerts.UseVisualStyleBackColor = true;
			this.checkAlerts.CheckedChanged += new System.EventHandler(this.checkAlerts_CheckedChanged);
			// 
			// _tabLayout
			// 
			this._tabLayout.Controls.Add(this._behaviorTab);
			this._tabLayout.Location = new System.Drawing.Point(5, 5);
			this._tabLayout.Name = "_tabLayout";
			this._tabLayout.SelectedIndex = 0;
			this._tabLayout.Size = new System.Drawing.Size(341, 369);
			this._tabLayout.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 117);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 5;
			this.label4.Text = "WIN+SHIFT+";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(128, 119);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(137, 12);
			this.label5.TabIndex = 7;
			this.label5.Text = "for rapid action entry";
			// 
			// comboBoxKeys
			// 
			this.comboBoxKeys.FormattingEnabled = true;
			this.comboBoxKeys.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
			this.comboBoxKeys.Location = new System.Drawing.Point(84, 114);
			this.comboBoxKeys.Name = "comboBoxKeys";
			this.comboBoxKeys.Size = new System.Drawing.Size(39, 20);
			this.comboBoxKeys.TabIndex = 8;
			this.comboBoxKeys.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeys_SelectedIndexChanged);
			// 
			// Options
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(347, 374);
			this.Controls.Add(this._tabLayout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Options";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Todo  - Preferences";
			this._behaviorTab.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownAutosave)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.deleteActionsNumeric)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this._tabLayout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
