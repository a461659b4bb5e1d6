/*
 * Two modal dialogs and two small helpers for notes. ChgIconForm lists the favourite icons first
 * and then the rest of the icon set. The caller sets Selection to the current icon id before
 * showing it and reads back the chosen id, or HideIcon, after it closes with OK. ChgPwdForm checks
 * the typed current password against the stored hash in CurPwd when there is one, requires the two
 * new entries to match, and returns the new text in NewPwd. DueDateBmp draws a month-and-day date
 * on a gradient bitmap, and GetDueDateSize measures a sample string in the same font.
 */
namespace TreNotes
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Data;
	using System.Globalization;
	using System.Xml.Serialization;
	using System.Windows.Forms;
	using System.Security.Cryptography;
	/// <summary>
	/// Summary description for ChgIconForm.
	/// </summary>
	internal class ChgIconForm : System.Windows.Forms.Form
	{
		private Evlavik.Windows.IconControls.FavIconList IconList;
		private System.Windows.Forms.Button  OKBtn;
		private System.Windows.Forms.Button  CencelBtn;
		private System.Windows.Forms.Button  NoIconBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Icons supplies both the icon order and the small images, looked up by the string form of
		/// an icon id; AppConf supplies the favourite ids.
		/// </summary>
		private ItemIcons Icons;
		/// <summary>
		/// Holds an icon id (an item's ExtraData), not a list index, both when the caller sets it
		/// and when OK writes it back.
		/// </summary>
		int mSelection;
		bool mHideIcon = false;
		private Configs AppConf;

		public ChgIconForm(ItemIcons IconsIn, Configs Conf)
		{
			//
			// Required for Windows Form Designer support
			//
			this.Icons = IconsIn;
			this.AppConf = Conf;

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.IconList = new Evlavik.Windows.IconControls.FavIconList();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CencelBtn = new System.Windows.Forms.Button();
			this.NoIconBox = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.IconList.AutoScroll = true;
			this.IconList.ImageSize = new System.Drawing.Size(24, 24);
			this.IconList.Location = new System.Drawing.Point(12, 12);
			this.IconList.Name = "IconList";
			this.IconList.Size = new System.Drawing.Size(391, 335);
			this.IconList.TabIndex = 0;
			this.IconList.DoubleClick += new System.EventHandler(this.IconList_DoubleClick);
			this.IconList.IconSelected += new System.EventHandler(this.IconList_IconSelected);
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(410, 13);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 1;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			this.CencelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CencelBtn.Location = new System.Drawing.Point(410, 42);
			this.CencelBtn.Name = "CencelBtn";
			this.CencelBtn.Size = new System.Drawing.Size(88, 24);
			this.CencelBtn.TabIndex = 2;
			this.CencelBtn.Text = "Cancel";
			this.CencelBtn.UseVisualStyleBackColor = true;
			this.NoIconBox.Location = new System.Drawing.Point(410, 82);
			this.NoIconBox.Name = "NoIconBox";
			this.NoIconBox.Size = new System.Drawing.Size(88, 24);
			this.NoIconBox.TabIndex = 3;
			this.NoIconBox.Text = "&Hide Icon";
			this.NoIconBox.UseVisualStyleBackColor = true;
			this.NoIconBox.Click += new System.EventHandler(this.NoIconBox_Click);
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CencelBtn;
			this.ClientSize = new System.Drawing.Size(510, 359);
			this.Controls.Add(this.NoIconBox);
			this.Controls.Add(this.CencelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.IconList);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChgIconForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Icon...";
			this.Load += new System.EventHandler(this.ChgIconForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		public int Selection
		{
			get { return mSelection; }
			set { mSelection = value; }
		}

		public bool HideIcon
		{
			get { return mHideIcon; }
			private set { mHideIcon = value; }
		}

		private void ChgIconForm_Load(object sender, System.EventArgs e) {
            IEnumerator FavEnum = null;
            // Favourites are added first, so list indices 0 to FavouriteIcons.Count - 1 are the
            // favourites, which is what FavouriteEndIndex marks.
            for (FavEnum = AppConf.FavouriteIcons.GetEnumerator(); FavEnum.MoveNext(); ) {
                IconList.Items.Add(new Evlavik.Windows.IconControls.FavIconItem(Icons.GetSmallIcon(Convert.ToString(FavEnum.Current)), Convert.ToInt16(FavEnum.Current)));
            }
            IconList.FavouriteEndIndex = AppConf.FavouriteIcons.Count;
            short[] ToAdd;
            ToAdd = Icons.GetIconOrders();
			// FindPoint walks the favourites in step with ToAdd, and an id is skipped only when it
			// equals the next unmatched favourite. With favourites [3, 7] and orders [1, 3, 5, 7],
			// ids 3 and 7 are skipped and 1 and 5 are added. With favourites [7, 3], id 3 is added
			// again and only 7 is skipped.
			for (int FindPoint= 0, i = 0; i < ToAdd.Length; i++) {
				if (FindPoint < AppConf.FavouriteIcons.Count && Convert.ToInt16(AppConf.FavouriteIcons[FindPoint]) == ToAdd[i]) {
					FindPoint ++;
				} else {
					IconList.Items.Add(new Evlavik.Windows.IconControls.FavIconItem(Icons.GetSmallIcon(Convert.ToString(ToAdd[i])), ToAdd[i]));
				}
			}
			// The caller sets Selection before showing the dialog so the current icon is
			// highlighted; with an icon not in the list nothing is, and OK starts disabled.
			IconList.SelectedIndex = IconList.Items.FindIcon(mSelection);
			// Run once here so that OK's enabled state reflects the initial selection before the
			// user does anything.
			IconList_IconSelected(this, EventArgs.Empty);
		}

		private void OKBtn_Click(object sender, System.EventArgs e) {
			// OK is disabled while SelectedIndex is -1. The button's DialogResult.OK then closes
			// the dialog.
			mSelection = IconList.Items[IconList.SelectedIndex].ExtraData;
		}

		private void IconList_IconSelected(object sender, System.EventArgs e) {
			OKBtn.Enabled = (IconList.SelectedIndex != -1);
		}

		private void IconList_DoubleClick(object sender, System.EventArgs e) {
			// PerformClick runs OKBtn_Click and applies the button's DialogResult, so a double
			// click acts like OK.
			if (IconList.SelectedIndex != -1)
				OKBtn.PerformClick();
		}

		private void NoIconBox_Click(object sender, System.EventArgs e) {
			// The caller sees HideIcon true together with DialogResult.OK, with or without a
			// selected icon.
			this.mHideIcon = true;
			this.DialogResult = DialogResult.OK;
		}
    }


	/// <summary>
	/// Summary description for ChgPwdForm.
	/// </summary>
	internal class ChgPwdForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label PwdBoxp;
		private System.Windows.Forms.TextBox PwdBox;
		private System.Windows.Forms.TextBox NewPwdBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox NewPwdBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by the caller before showing the dialog: the stored hash of the current password. A
		/// null or empty value means there is no password yet.
		/// </summary>
		public byte[] CurPwd;
		/// <summary>
		/// The new password as plain text, assigned only when OK passes every check.
		/// </summary>
		public string NewPwd;

		public ChgPwdForm(Boolean bNew)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// For a first password there is nothing to verify, and the Cancel button is disabled.
			if (bNew) {
				this.PwdBoxp.Enabled = false;
				this.PwdBox.Enabled = false;
				this.CancelBtn.Enabled = false;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChgPwdForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.PwdBoxp = new System.Windows.Forms.Label();
			this.PwdBox = new System.Windows.Forms.TextBox();
			this.NewPwdBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.NewPwdBox1 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.label1.Location = new System.Drawing.Point(54, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(274, 32);
			this.label1.TabIndex = 1;
			this.label1.Text = "Enter a new password to protect this file. If this file already has a password, p" +
				"lease enter it to change.";
			this.PwdBoxp.AutoSize = true;
			this.PwdBoxp.Location = new System.Drawing.Point(54, 57);
			this.PwdBoxp.Name = "PwdBoxp";
			this.PwdBoxp.Size = new System.Drawing.Size(57, 13);
			this.PwdBoxp.TabIndex = 2;
			this.PwdBoxp.Text = "&Password:";
			this.PwdBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PwdBox.Location = new System.Drawing.Point(156, 53);
			this.PwdBox.MaxLength = 16;
			this.PwdBox.Name = "PwdBox";
			this.PwdBox.Size = new System.Drawing.Size(188, 22);
			this.PwdBox.TabIndex = 3;
			this.NewPwdBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NewPwdBox.Location = new System.Drawing.Point(156, 90);
			this.NewPwdBox.MaxLength = 16;
			this.NewPwdBox.Name = "NewPwdBox";
			this.NewPwdBox.Size = new System.Drawing.Size(188, 22);
			this.NewPwdBox.TabIndex = 5;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(54, 94);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(81, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "&New password:";
			this.NewPwdBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.NewPwdBox1.Location = new System.Drawing.Point(156, 118);
			this.NewPwdBox1.MaxLength = 16;
			this.NewPwdBox1.Name = "NewPwdBox1";
			this.NewPwdBox1.Size = new System.Drawing.Size(188, 22);
			this.NewPwdBox1.TabIndex = 7;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(54, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(97, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Con&firm password:";
			this.OKBtn.Location = new System.Drawing.Point(360, 13);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(82, 24);
			this.OKBtn.TabIndex = 8;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(360, 42);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(82, 24);
			this.CancelBtn.TabIndex = 9;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(454, 168);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.NewPwdBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.NewPwdBox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.PwdBox);
			this.Controls.Add(this.PwdBoxp);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChgPwdForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Password...";
			this.Load += new System.EventHandler(this.ChgPwdForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void ChgPwdForm_Load(object sender, System.EventArgs e)
		{
			this.PwdBox.PasswordChar = PwdChar;
			this.NewPwdBox.PasswordChar = PwdChar;
			this.NewPwdBox1.PasswordChar = PwdChar;
			// OKBtn_Click tests PwdBox.Enabled, so disabling the box here also skips the hash
			// check.
			if (this.CurPwd == null || this.CurPwd.Length == 0) {
				this.PwdBoxp.Enabled = false;
				this.PwdBox.Enabled = false;
			}
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			AppRes MR = null;

			MR = new AppRes();
			if (this.PwdBox.Enabled && !CheckPwd(this.CurPwd, this.PwdBox))
				return;
			// Two empty boxes compare equal, so NewPwd can come back as an empty string. MaxLength
			// caps each entry at 16 characters.
			if ((string.Compare(this.NewPwdBox.Text, this.NewPwdBox1.Text) != 0)) {
				MessageBox.Show(MR.GetString("BadNewPwd"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.NewPwdBox.Focus();
				return;
			}
			this.NewPwd = this.NewPwdBox.Text;
			// The boxes are cleared before closing so that the typed passwords do not stay in the
			// controls.
			this.PwdBox.Clear();
			this.NewPwdBox.Clear();
			this.NewPwdBox1.Clear();
			// OKBtn has no DialogResult of its own, so a failed check returns early and leaves the
			// dialog open.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The masking character of password boxes, here and in LoginForm: Win32Windows platforms
		/// get a different one from all other platforms.
		/// </summary>
		internal static char PwdChar
		{
			get { return Convert.ToChar(System.Environment.OSVersion.Platform == System.PlatformID.Win32Windows ? 149 : 9679); }
		}

		/// <summary>
		/// True when Box holds the password whose hash is Pwd; otherwise shows "BadPwd" and puts
		/// the focus back in Box.
		/// </summary>
		internal static bool CheckPwd(byte[] Pwd, TextBox Box)
		{
			// The typed text is hashed with DataFile.GetPasswordHash, and only the two hashes are
			// compared.
			if (DataFile.ComparePasswordHash(Pwd, DataFile.GetPasswordHash(Box.Text)))
				return true;
			MessageBox.Show(new AppRes().GetString("BadPwd"), Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK, MessageBoxIcon.Error);
			Box.Focus();
			return false;
		}
	}

	internal class ReminderOpenEventArgs : System.EventArgs
	{
		/// <summary>
		/// The item the reminder refers to, passed to the handler of the open event.
		/// </summary>
		public StdItem SelectedItem;

		public ReminderOpenEventArgs(StdItem AItem)
		{
			this.SelectedItem = AItem;
		}
	}


	internal class DueDateBmp
	{
		public DueDateBmp()
		{
		}
		/// <summary>
		/// 绘图用的方法
		/// </summary>
		public Bitmap  Generate(Size BmpSize, DateTime DueDate)
		{
			Bitmap retBitmap = null;
			Graphics gr = null;
			Font objFont = null;
			StringFormat sf = null;
			Rectangle rect;
			SolidBrush strBrush = null;
			LinearGradientBrush brush = null;
			Pen pen = null;
			string strDueDate = null;

			// The caller receives the bitmap and owns it. Only the Graphics object is disposed in
			// the finally block.
			retBitmap = new Bitmap(BmpSize.Width, BmpSize.Height);
			gr = Graphics.FromImage(retBitmap);

			try {
				pen = new Pen(Color.FromArgb(240, 170, 0));
				// DrawRectangle covers Width+1 by Height+1 pixels, so using Width-1 and Height-1
				// keeps the 1-pixel border inside the bitmap. For example, a 40x20 bitmap gets its
				// border on columns 0 and 39.
				gr.DrawRectangle(pen, 0, 0, retBitmap.Width-1, retBitmap.Height-1);

				rect = new Rectangle(0, 0, retBitmap.Width, retBitmap.Height);
				// Shrinks the rectangle by one pixel on each side, for example from 40x20 at (0,0)
				// to 38x18 at (1,1), so that the fill leaves the border visible.
				rect.Inflate(-1, -1);
				Color c1 = Color.FromArgb(255, 182, 36);
				Color c2 = Color.FromArgb(255, 230, 180);
				// Vertical mode starts with c2 at the top and ends with c1 at the bottom, so the
				// fill goes from lighter to darker.
				brush = new LinearGradientBrush(rect, c2, c1, LinearGradientMode.Vertical);
				gr.FillRectangle(brush, rect);

				objFont = new Font("Tahoma", 10);
				sf = new StringFormat();
				sf.LineAlignment = StringAlignment.Center;
				sf.Alignment = StringAlignment.Center;
				strBrush = new SolidBrush(Color.Black);

				// The year is dropped; only the month and day are drawn, in the order and
				// zero-padding chosen by GetDueDateFormat.
				strDueDate = DueDate.ToString(GetDueDateFormat());
				gr.DrawString(strDueDate, objFont, strBrush, rect, sf);

				strBrush.Dispose();
				objFont.Dispose();
				pen.Dispose();
				brush.Dispose();
			}  finally {
				if (gr != null) {
					gr.Dispose();
				}
			}
			return retBitmap;
		}
		/// <summary>
		/// 得到日期格式
		/// </summary>
		public static string  GetDueDateFormat()
		{
			DateTimeFormatInfo dti = null;
			string strRet = null;

			dti = DateTimeFormatInfo.CurrentInfo;
			// The order of month and day follows the first index of each letter in the culture's
			// short date pattern. For "M/d/yyyy", M=0 and d=2, which gives "M/d". For
			// "dd.MM.yyyy", M=3 and d=0, which gives "dd.MM".
			int M = dti.ShortDatePattern.IndexOf("M");
			int d = dti.ShortDatePattern.IndexOf("d");

			if (M < d) {
				string strM = null;
				string strD = null;
				// The two-letter form is used only when the culture's pattern has it, so leading
				// zeros match the culture.
				if (dti.ShortDatePattern.IndexOf("MM") == -1) {
					strM = "M";
				}
				else {
					strM = "MM";
				}
				if (dti.ShortDatePattern.IndexOf("dd") == -1) {
					strD = "d";
				}
				else {
					strD = "dd";
				}
				// The culture's DateSeparator is used rather than a fixed character.
				strRet = strM + dti.DateSeparator + strD;
			}
			else {
				string strM = null;
				string strD = null;
				if (dti.ShortDatePattern.IndexOf("MM") == -1) {
					strM = "M";
				}
				else {
					strM = "MM";
				}
				if (dti.ShortDatePattern.IndexOf("dd") == -1) {
					strD = "d";
				}
				else {
					strD = "dd";
				}
				strRet = strD + dti.DateSeparator + strM;
			}
			return strRet;
		}
		/// <summary>
		/// 得到日期字符串的大小
		/// </summary>
		public static Size  GetDueDateSize(IntPtr WinHandle)
		{
			Font objFont = null;

			Graphics g = Graphics.FromHwnd(WinHandle);
			objFont = new Font("Tahoma", 10);
			try {
				// The fixed sample is measured with the same Tahoma 10 font that Generate draws
				// with, which gives callers a size for Generate's bitmap.
				return g.MeasureString("00" + "/" + "000", objFont).ToSize();
			}finally {
				if (objFont != null)
					objFont.Dispose();
				if (g != null)
					g.Dispose();	
			}

		}
	} //DueDateBmp
}
