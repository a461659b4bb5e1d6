using System;
using System.Drawing;
using System.Windows.Forms;

namespace TreNotes
{
	/// <summary>
	/// Asks for a file's password. With Pwd set (opening a protected file) OK closes only for the
	/// right password; after DispSaveMsg it asks for the password the file is to be saved with.
	/// </summary>
	internal class LoginForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label MsgLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox PwdBox;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;

		/// <summary>
		/// The stored hash the typed password is checked against; null checks nothing.
		/// </summary>
		public byte[] Pwd;
		/// <summary>
		/// The typed password, set when the dialog closes with OK.
		/// </summary>
		public string PwdStr;

		public LoginForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.PwdBox.PasswordChar = ChgPwdForm.PwdChar;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.MsgLabel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.PwdBox = new System.Windows.Forms.TextBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.MsgLabel.Location = new System.Drawing.Point(12, 12);
			this.MsgLabel.Name = "MsgLabel";
			this.MsgLabel.Size = new System.Drawing.Size(290, 32);
			this.MsgLabel.TabIndex = 0;
			this.MsgLabel.Text = "This file is protected by a password. Please enter it to open the file.";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Password:";
			this.PwdBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PwdBox.Location = new System.Drawing.Point(114, 53);
			this.PwdBox.MaxLength = 16;
			this.PwdBox.Name = "PwdBox";
			this.PwdBox.Size = new System.Drawing.Size(188, 22);
			this.PwdBox.TabIndex = 2;
			this.OKBtn.Location = new System.Drawing.Point(318, 13);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(82, 24);
			this.OKBtn.TabIndex = 3;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(318, 42);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(82, 24);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(412, 90);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.PwdBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.MsgLabel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void DispSaveMsg()
		{
			this.MsgLabel.Text = "A password is needed to save this file. Please enter it.";
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// OK has no DialogResult of its own, so a wrong password keeps the dialog open.
			if (this.Pwd != null && !ChgPwdForm.CheckPwd(this.Pwd, this.PwdBox))
				return;
			this.PwdStr = this.PwdBox.Text;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
