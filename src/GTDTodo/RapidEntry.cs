/*
 * The small always-on-top window for jotting a thought into the inbox quickly: the thought, an
 * optional note and duration. OK adds it under the inbox of the main window; an empty thought adds
 * nothing.
 */
using System;
using System.Windows.Forms;

namespace GTDTodo
{
	/// <summary>
	/// A fixed-size, top-most dialog: OK, also fired by Enter through AcceptButton, hands the three
	/// box texts to the main window's NewNoteInbox and closes; Cancel, also fired by Escape, only
	/// closes.
	/// </summary>
	public class RapidEntry : Form
	{
		private global::Todo.Todo _todo;

		private System.Windows.Forms.Label labelThought;
		private System.Windows.Forms.TextBox textBoxThought;
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.TextBox textBoxNote;
		private System.Windows.Forms.Label labelDuration;
		private System.Windows.Forms.TextBox textBoxDuration;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public RapidEntry( global::Todo.Todo todo )
		{
			InitializeComponent();
			_todo = todo;
		}

		private void buttonOK_Click( object sender, EventArgs e )
		{
			// Only the thought is checked, and only after trimming: a blank thought with a note
			// still adds nothing, but a thought that passes is handed on untrimmed.
			if ( textBoxThought.Text.Trim().Length > 0 )
				_todo.NewNoteInbox( textBoxThought.Text, textBoxNote.Text, textBoxDuration.Text );
			Close();
		}

		private void buttonCancel_Click( object sender, EventArgs e )
		{
			Close();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelThought = new System.Windows.Forms.Label();
			this.textBoxThought = new System.Windows.Forms.TextBox();
			this.labelNote = new System.Windows.Forms.Label();
			this.textBoxNote = new System.Windows.Forms.TextBox();
			this.labelDuration = new System.Windows.Forms.Label();
			this.textBoxDuration = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelThought
			// 
			this.labelThought.AutoSize = true;
			this.labelThought.Location = new System.Drawing.Point(12, 15);
			this.labelThought.Name = "labelThought";
			this.labelThought.Size = new System.Drawing.Size(47, 13);
			this.labelThought.TabIndex = 0;
			this.labelThought.Text = "&Thought:";
			// 
			// textBoxThought
			// 
			this.textBoxThought.Location = new System.Drawing.Point(80, 12);
			this.textBoxThought.Name = "textBoxThought";
			this.textBoxThought.Size = new System.Drawing.Size(280, 20);
			this.textBoxThought.TabIndex = 1;
			// 
			// labelNote
			// 
			this.labelNote.AutoSize = true;
			this.labelNote.Location = new System.Drawing.Point(12, 41);
			this.labelNote.Name = "labelNote";
			this.labelNote.Size = new System.Drawing.Size(33, 13);
			this.labelNote.TabIndex = 2;
			this.labelNote.Text = "N&ote:";
			// 
			// textBoxNote
			// 
			this.textBoxNote.Location = new System.Drawing.Point(80, 38);
			this.textBoxNote.Multiline = true;
			this.textBoxNote.Name = "textBoxNote";
			this.textBoxNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxNote.Size = new System.Drawing.Size(280, 60);
			this.textBoxNote.TabIndex = 3;
			// 
			// labelDuration
			// 
			this.labelDuration.AutoSize = true;
			this.labelDuration.Location = new System.Drawing.Point(12, 107);
			this.labelDuration.Name = "labelDuration";
			this.labelDuration.Size = new System.Drawing.Size(50, 13);
			this.labelDuration.TabIndex = 4;
			this.labelDuration.Text = "&Duration:";
			// 
			// textBoxDuration
			// 
			this.textBoxDuration.Location = new System.Drawing.Point(80, 104);
			this.textBoxDuration.Name = "textBoxDuration";
			this.textBoxDuration.Size = new System.Drawing.Size(80, 20);
			this.textBoxDuration.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(204, 134);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(285, 134);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// RapidEntry
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(372, 169);
			this.Controls.Add(this.labelThought);
			this.Controls.Add(this.textBoxThought);
			this.Controls.Add(this.labelNote);
			this.Controls.Add(this.textBoxNote);
			this.Controls.Add(this.labelDuration);
			this.Controls.Add(this.textBoxDuration);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RapidEntry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Rapid Entry";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
