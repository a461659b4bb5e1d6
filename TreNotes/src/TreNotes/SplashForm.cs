using System;
using System.Drawing;
using System.Windows.Forms;

namespace TreNotes
{
	/// <summary>
	/// The borderless window AppSplash shows in the middle of the screen while MainForm is built.
	/// </summary>
	internal class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Label VersionLabel;

		public SplashForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.SuspendLayout();
			this.NameLabel.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NameLabel.ForeColor = System.Drawing.Color.FromArgb(0, 70, 140);
			this.NameLabel.Location = new System.Drawing.Point(12, 30);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(336, 46);
			this.NameLabel.Text = "TreNotes";
			this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.VersionLabel.Location = new System.Drawing.Point(12, 90);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(336, 20);
			this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(360, 150);
			this.Controls.Add(this.VersionLabel);
			this.Controls.Add(this.NameLabel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TreNotes";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Without a border the window needs its own frame line.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
		}
	}
}
