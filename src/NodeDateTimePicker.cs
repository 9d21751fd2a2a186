/*
 * The small borderless pop-up for choosing an action's start or due date: a title, a month
 * calendar (one day), a time of day, and a "No Date" button to clear the date. The caller wires
 * up the calendar and the button and closes the pop-up.
 */
using System;
using System.Windows.Forms;

namespace Todo
{
	/// <summary>
	/// A borderless, top-most, auto-sizing form laid out by a table panel; the calendar, time
	/// picker and No Date button are public so the caller can read and handle them.
	/// </summary>
	public class NodeDateTimePicker : Form
	{
		private System.Windows.Forms.TableLayoutPanel _layout;
		private System.Windows.Forms.Label _title;
		public System.Windows.Forms.MonthCalendar Calendar;
		public System.Windows.Forms.DateTimePicker TimePicker;
		public System.Windows.Forms.Button NoDate;

		public NodeDateTimePicker( string title, bool isDueDate )
		{
			// InitializeComponent has to run first, since it creates _title and TimePicker, which
			// the next lines set.
			InitializeComponent();

			_title.Text = title;
			// Due dates default to the end of the working day, start dates to its beginning.
			TimePicker.Value = DateTime.Today.AddHours( isDueDate ? 17 : 9 );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this._title = new System.Windows.Forms.Label();
			this.Calendar = new System.Windows.Forms.MonthCalendar();
			this.TimePicker = new System.Windows.Forms.DateTimePicker();
			this.NoDate = new System.Windows.Forms.Button();
			this._layout.SuspendLayout();
			this.SuspendLayout();
			// 
			// _layout
			// 
			this._layout.AutoSize = true;
			this._layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._layout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._layout.ColumnCount = 2;
			this._layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._layout.Controls.Add(this._title, 0, 0);
			this._layout.Controls.Add(this.Calendar, 0, 1);
			this._layout.Controls.Add(this.TimePicker, 0, 2);
			this._layout.Controls.Add(this.NoDate, 1, 2);
			this._layout.Location = new System.Drawing.Point(0, 0);
			this._layout.Name = "_layout";
			this._layout.Padding = new System.Windows.Forms.Padding(3);
			this._layout.RowCount = 3;
			this._layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._layout.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._layout.TabIndex = 0;
			// 
			// _title
			// 
			this._title.AutoSize = true;
			this._layout.SetColumnSpan(this._title, 2);
			this._title.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.25F, System.Drawing.FontStyle.Bold);
			this._title.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this._title.Name = "_title";
			this._title.TabIndex = 3;
			// 
			// Calendar
			// 
			this.Calendar.Anchor = System.Windows.Forms.AnchorStyles.None;
			this._layout.SetColumnSpan(this.Calendar, 2);
			this.Calendar.MaxSelectionCount = 1;
			this.Calendar.Name = "Calendar";
			this.Calendar.TabIndex = 0;
			// 
			// TimePicker
			// 
			this.TimePicker.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.TimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.TimePicker.Name = "TimePicker";
			this.TimePicker.ShowUpDown = true;
			this.TimePicker.Size = new System.Drawing.Size(100, 20);
			this.TimePicker.TabIndex = 1;
			// 
			// NoDate
			// 
			this.NoDate.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.NoDate.Name = "NoDate";
			this.NoDate.Size = new System.Drawing.Size(75, 23);
			this.NoDate.TabIndex = 2;
			this.NoDate.Text = "No Date";
			this.NoDate.UseVisualStyleBackColor = true;
			// 
			// NodeDateTimePicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(10, 10);
			this.Controls.Add(this._layout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "NodeDateTimePicker";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
