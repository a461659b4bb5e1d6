/*
 * Asks how to resolve an on-disk change to the open file. Overwrite, Save As and Reload each hold
 * their FileChangeActions value in Tag, close the dialog with OK, and share one click handler that
 * copies that value into BtnAction. The caller reads BtnAction after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TreNotes
{
	/// <summary>
	/// Asks what to do when the open file has been changed on disk by someone else.
	/// </summary>
	internal class FileChangedForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label MsgLabel;
		private System.Windows.Forms.Button OverwriteBtn;
		private System.Windows.Forms.Button SaveAsBtn;
		private System.Windows.Forms.Button ReloadBtn;
		/// <summary>
		/// This is also the form's CancelButton, so Esc closes with Cancel and leaves BtnAction at
		/// its default.
		/// </summary>
		private System.Windows.Forms.Button CancelBtn;

		/// <summary>
		/// The action of the button pressed; closing the window any other way leaves Cancel.
		/// </summary>
		public FileChangeActions BtnAction = FileChangeActions.Cancel;

		public FileChangedForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MsgLabel = new System.Windows.Forms.Label();
			this.OverwriteBtn = new System.Windows.Forms.Button();
			this.SaveAsBtn = new System.Windows.Forms.Button();
			this.ReloadBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.MsgLabel.Location = new System.Drawing.Point(12, 12);
			this.MsgLabel.Name = "MsgLabel";
			this.MsgLabel.Size = new System.Drawing.Size(376, 46);
			this.MsgLabel.TabIndex = 0;
			this.MsgLabel.Text = "The file has been changed outside TreNotes since it was opened. Overwrite it with y" +
				"our version, save your version under another name, or reload the file and lose y" +
				"our changes?";
			this.OverwriteBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OverwriteBtn.Location = new System.Drawing.Point(12, 66);
			this.OverwriteBtn.Name = "OverwriteBtn";
			this.OverwriteBtn.Size = new System.Drawing.Size(88, 24);
			this.OverwriteBtn.TabIndex = 1;
			this.OverwriteBtn.Tag = FileChangeActions.Overwrite;
			this.OverwriteBtn.Text = "&Overwrite";
			this.OverwriteBtn.UseVisualStyleBackColor = true;
			this.OverwriteBtn.Click += new System.EventHandler(this.ActionBtn_Click);
			this.SaveAsBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.SaveAsBtn.Location = new System.Drawing.Point(108, 66);
			this.SaveAsBtn.Name = "SaveAsBtn";
			this.SaveAsBtn.Size = new System.Drawing.Size(88, 24);
			this.SaveAsBtn.TabIndex = 2;
			this.SaveAsBtn.Tag = FileChangeActions.SaveAs;
			this.SaveAsBtn.Text = "Save &As...";
			this.SaveAsBtn.UseVisualStyleBackColor = true;
			this.SaveAsBtn.Click += new System.EventHandler(this.ActionBtn_Click);
			this.ReloadBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ReloadBtn.Location = new System.Drawing.Point(204, 66);
			this.ReloadBtn.Name = "ReloadBtn";
			this.ReloadBtn.Size = new System.Drawing.Size(88, 24);
			this.ReloadBtn.TabIndex = 3;
			this.ReloadBtn.Tag = FileChangeActions.Reload;
			this.ReloadBtn.Text = "&Reload";
			this.ReloadBtn.UseVisualStyleBackColor = true;
			this.ReloadBtn.Click += new System.EventHandler(this.ActionBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(300, 66);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(400, 102);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.ReloadBtn);
			this.Controls.Add(this.SaveAsBtn);
			this.Controls.Add(this.OverwriteBtn);
			this.Controls.Add(this.MsgLabel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileChangedForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Changed";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each button carries its action in Tag; its DialogResult then closes the dialog.
		/// </summary>
		private void ActionBtn_Click(object sender, System.EventArgs e)
		{
			// Unboxing needs every button wired to this handler to carry a FileChangeActions in
			// Tag.
			this.BtnAction = (FileChangeActions)((Button)sender).Tag;
		}
	}
}
