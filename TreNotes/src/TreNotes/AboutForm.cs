/*
 * Shows the program name and version in a fixed-size dialog; its single button closes it with OK,
 * on a click, Enter or Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TreNotes
{
	/// <summary>
	/// Help ▸ About: the program's name and version.
	/// </summary>
	internal class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Button OKBtn;

		public AboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set after InitializeComponent, which is what creates the label.
			this.VersionLabel.Text = "Version " + AppExcept.GetAppVersion();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.NameLabel = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.OKBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.NameLabel.AutoSize = true;
			this.NameLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NameLabel.Location = new System.Drawing.Point(12, 12);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.TabIndex = 0;
			this.NameLabel.Text = "TreNotes";
			this.VersionLabel.AutoSize = true;
			this.VersionLabel.Location = new System.Drawing.Point(14, 42);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.TabIndex = 1;
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(202, 12);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.OKBtn;
			this.ClientSize = new System.Drawing.Size(302, 72);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.NameLabel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About TreNotes";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
