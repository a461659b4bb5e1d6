using System;
using System.Drawing;
using System.Windows.Forms;

namespace TreNotes
{
	/// <summary>
	/// Adds or edits a URL, e-mail or phone link. A link given in ALink is edited in place;
	/// otherwise OK makes a new one. The address is shown without the "mailto:" or "ph:" prefix
	/// that LinkItem.Link tells the types apart by.
	/// </summary>
	internal class LinkForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox NameBox;
		private System.Windows.Forms.Label AddrLabel;
		private System.Windows.Forms.TextBox AddrBox;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;

		private LinkItem.LinkTypes mType;
		private LinkItem mLink;
		private string mPrefix;

		public LinkForm(LinkItem.LinkTypes Type)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mType = Type;
			switch (Type)
			{
				case LinkItem.LinkTypes.Email:
					mPrefix = "mailto:";
					this.AddrLabel.Text = "&E-mail address:";
					this.Text = "E-mail Link...";
					break;
				case LinkItem.LinkTypes.Phone:
					mPrefix = "ph:";
					this.AddrLabel.Text = "&Phone number:";
					this.Text = "Phone Link...";
					break;
				default:
					// A URL keeps what is typed; only an address without a scheme gets "http://".
					mPrefix = "";
					this.AddrLabel.Text = "&Address (URL):";
					this.Text = "URL Link...";
					break;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.NameBox = new System.Windows.Forms.TextBox();
			this.AddrLabel = new System.Windows.Forms.Label();
			this.AddrBox = new System.Windows.Forms.TextBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "&Name:";
			this.NameBox.Location = new System.Drawing.Point(112, 12);
			this.NameBox.MaxLength = LinkItem.MaxNameLength;
			this.NameBox.Name = "NameBox";
			this.NameBox.Size = new System.Drawing.Size(260, 21);
			this.NameBox.TabIndex = 1;
			this.AddrLabel.AutoSize = true;
			this.AddrLabel.Location = new System.Drawing.Point(12, 46);
			this.AddrLabel.Name = "AddrLabel";
			this.AddrLabel.TabIndex = 2;
			this.AddrBox.Location = new System.Drawing.Point(112, 42);
			this.AddrBox.Name = "AddrBox";
			this.AddrBox.Size = new System.Drawing.Size(260, 21);
			this.AddrBox.TabIndex = 3;
			this.AddrBox.TextChanged += new System.EventHandler(this.AddrBox_TextChanged);
			this.OKBtn.Enabled = false;
			this.OKBtn.Location = new System.Drawing.Point(384, 12);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 4;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(384, 41);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(484, 78);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.AddrBox);
			this.Controls.Add(this.AddrLabel);
			this.Controls.Add(this.NameBox);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LinkForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Set before the dialog is shown to edit that link; after OK it is the link edited or made.
		/// </summary>
		public LinkItem ALink
		{
			get { return mLink; }
			set
			{
				mLink = value;
				this.NameBox.Text = mLink.Name;
				this.AddrBox.Text = mLink.Link.StartsWith(mPrefix) ? mLink.Link.Substring(mPrefix.Length) : mLink.Link;
			}
		}

		private void AddrBox_TextChanged(object sender, System.EventArgs e)
		{
			this.OKBtn.Enabled = this.AddrBox.Text.Trim().Length > 0;
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			string Addr = this.AddrBox.Text.Trim();

			if (mType == LinkItem.LinkTypes.URL && Addr.IndexOf("://") == -1)
				Addr = "http://" + Addr;
			else if (!Addr.StartsWith(mPrefix))
				Addr = mPrefix + Addr;
			if (mLink == null)
				mLink = new LinkItem();
			// Without a name the link is shown by its address as typed.
			mLink.Name = this.NameBox.Text.Trim().Length > 0 ? this.NameBox.Text.Trim() : this.AddrBox.Text.Trim();
			if (mLink.Name.Length > LinkItem.MaxNameLength)
				mLink.Name = mLink.Name.Substring(0, LinkItem.MaxNameLength);
			mLink.Link = Addr;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
