/*
 * Builds a four-page options dialog in code: small static helpers create check boxes, number boxes
 * and fixed lists and lay them on a 28-pixel row grid, with labels at x 12 and controls at x 170.
 * On Load each setting's control is filled from AppData.AppConf, while the note font, import icon
 * and favourite list are held in fields as working copies. OKBtn_Click copies every value back,
 * most lists by their index into a fixed item order. The favourites page rebuilds its icon list
 * after each add or remove so that favourites stay first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Evlavik.Windows.IconControls;

namespace TreNotes
{
	/// <summary>
	/// Tools ▸ Options: the settings that Configs keeps and no other dialog sets. They are read
	/// from AppConf on load and written back only when OK is clicked; the caller then saves and
	/// applies them.
	/// </summary>
	internal class OptionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Source of AppConf and the Icons set; it is read from Load onward, not while the controls
		/// are built.
		/// </summary>
		CommonData AppData;
		private System.Windows.Forms.TabControl Tabs;
		private System.Windows.Forms.TabPage GeneralPage;
		private System.Windows.Forms.TabPage DisplayPage;
		private System.Windows.Forms.TabPage FilesPage;
		private System.Windows.Forms.TabPage IconsPage;
		private System.Windows.Forms.CheckBox AutoSaveBox;
		private System.Windows.Forms.NumericUpDown TimedSaveBox;
		private System.Windows.Forms.CheckBox SingleInstBox;
		private System.Windows.Forms.CheckBox BackupBox;
		private System.Windows.Forms.NumericUpDown HistoryBox;
		private System.Windows.Forms.CheckBox TopMostBox;
		private System.Windows.Forms.NumericUpDown TransBox;
		private System.Windows.Forms.ComboBox KeyBox;
		/// <summary>
		/// Alt, Ctrl, Shift and Win boxes; each Tag holds its bit, 1, 2, 4 and 8, so HotkeyModifier
		/// 6 checks Ctrl and Shift.
		/// </summary>
		private System.Windows.Forms.CheckBox[] ModBoxes;
		private System.Windows.Forms.ComboBox TreeSizeBox;
		private System.Windows.Forms.CheckBox BoldBox;
		private System.Windows.Forms.CheckBox TreeLinesBox;
		private System.Windows.Forms.ComboBox ListStyleBox;
		private System.Windows.Forms.CheckBox GrayBox;
		private System.Windows.Forms.CheckBox NormFontBox;
		private Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox ProgressBox;
		private System.Windows.Forms.Button NoteFontBtn;
		private System.Windows.Forms.ComboBox ZoomBox;
		private System.Windows.Forms.TextBox TemplateBox;
		private System.Windows.Forms.ComboBox SoundBox;
		private System.Windows.Forms.TextBox FindPathBox;
		private System.Windows.Forms.CheckBox FindCaseBox;
		private System.Windows.Forms.CheckBox KeepExpBox;
		private System.Windows.Forms.ComboBox XmlEncBox;
		private System.Windows.Forms.ComboBox ImpNoteBox;
		private System.Windows.Forms.Button ImpIconBtn;
		private Evlavik.Windows.IconControls.FavIconList FavList;
		private System.Windows.Forms.Button FavBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		/// <summary>
		/// The note font chosen so far; the font dialog edits these fields, and they reach Configs
		/// only on OK.
		/// </summary>
		private string mNoteFontName;
		private int mNoteFontSize;
		/// <summary>
		/// Icon id for imported items, held until OK like the note font.
		/// </summary>
		private short mImpIcon;
		/// <summary>
		/// Working copy of the favourite icon ids; Cancel discards it along with the form.
		/// </summary>
		private ArrayList mFavs;

		public OptionForm(CommonData ComData)
		{
			//
			// Required for Windows Form Designer support
			//
			AppData = ComData;
			InitializeComponent();
		}

		/// <summary>
		/// Puts Ctrl on Page in row Row, after a label with Text, or at the left edge without one.
		/// </summary>
		private static void Place(Control Page, int Row, string Text, Control Ctrl)
		{
			// The label sits 4 pixels below its control so the texts line up: row 3 puts the label
			// at y 99 and the control at y 95.
			if (Text != null)
			{
				Label Lbl = new Label();
				Lbl.AutoSize = true;
				Lbl.Location = new Point(12, 15 + Row * 28);
				Lbl.Text = Text;
				Page.Controls.Add(Lbl);
			}
			// Without a label the control starts in the label column at x 12; with one it goes to
			// the control column at x 170.
			Ctrl.Location = new Point(Text == null ? 12 : 170, 11 + Row * 28);
			Page.Controls.Add(Ctrl);
		}

		private static CheckBox NewCheck(string Text)
		{
			CheckBox Box = new CheckBox();
			Box.AutoSize = true;
			Box.Text = Text;
			return Box;
		}

		/// <summary>
		/// The minimum stays at the control's default of 0, so each box runs from 0 to Max.
		/// </summary>
		private static NumericUpDown NewNumber(int Max)
		{
			NumericUpDown Box = new NumericUpDown();
			Box.Maximum = Max;
			Box.Size = new Size(60, 21);
			return Box;
		}

		/// <summary>
		/// DropDownList allows only the listed items, so a box holds one of them or nothing, with
		/// SelectedIndex -1.
		/// </summary>
		private static ComboBox NewList(params object[] Items)
		{
			ComboBox Box = new ComboBox();
			Box.DropDownStyle = ComboBoxStyle.DropDownList;
			Box.Items.AddRange(Items);
			return Box;
		}

		/// <summary>
		/// A "..." button at the right of row Row.
		/// </summary>
		private static void PlaceBrowse(Control Page, int Row, EventHandler Handler)
		{
			// x 400 puts the button just right of a 224-wide text box in the control column (170 +
			// 224 = 394).
			Button Btn = new Button();
			Btn.Location = new Point(400, 10 + Row * 28);
			Btn.Size = new Size(30, 23);
			Btn.Text = "...";
			Btn.Click += Handler;
			Page.Controls.Add(Btn);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Tabs = new System.Windows.Forms.TabControl();
			this.GeneralPage = new System.Windows.Forms.TabPage("General");
			this.DisplayPage = new System.Windows.Forms.TabPage("Display");
			this.FilesPage = new System.Windows.Forms.TabPage("Files");
			this.IconsPage = new System.Windows.Forms.TabPage("Favourite Icons");
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// GeneralPage
			// 
			this.AutoSaveBox = NewCheck("Save changes &without asking");
			Place(this.GeneralPage, 0, null, this.AutoSaveBox);
			this.TimedSaveBox = NewNumber(999);
			Place(this.GeneralPage, 1, "&Timed save (minutes, 0 = off):", this.TimedSaveBox);
			this.SingleInstBox = NewCheck("Run a &single copy of TreNotes");
			Place(this.GeneralPage, 2, null, this.SingleInstBox);
			this.BackupBox = NewCheck("Monthly &backup reminder");
			Place(this.GeneralPage, 3, null, this.BackupBox);
			this.HistoryBox = NewNumber(999);
			Place(this.GeneralPage, 4, "&History size:", this.HistoryBox);
			this.TopMostBox = NewCheck("Window always on t&op");
			Place(this.GeneralPage, 5, null, this.TopMostBox);
			this.TransBox = NewNumber(100);
			Place(this.GeneralPage, 6, "Trans&parency (%):", this.TransBox);
			// The key names are those GlobalHotKey.Register understands.
			this.KeyBox = NewList("Space", "Return", "Home", "End", "Insert", "Delete");
			for (char c = 'A'; c <= 'Z'; c++)
				this.KeyBox.Items.Add(c.ToString());
			for (char c = '0'; c <= '9'; c++)
				this.KeyBox.Items.Add(c.ToString());
			for (int i = 1; i <= 12; i++)
				this.KeyBox.Items.Add("F" + i);
			Place(this.GeneralPage, 7, "Hot &key:", this.KeyBox);
			// Tag holds each modifier's bit of HotkeyModifier.
			this.ModBoxes = new CheckBox[] {NewCheck("Alt"), NewCheck("Ctrl"), NewCheck("Shift"), NewCheck("Win")};
			for (int i = 0; i < this.ModBoxes.Length; i++)
			{
				this.ModBoxes[i].Tag = 1 << i;
				Place(this.GeneralPage, 8, null, this.ModBoxes[i]);
				this.ModBoxes[i].Left = 170 + i * 60;
			}
			// 
			// DisplayPage
			// 
			this.TreeSizeBox = NewList("8", "9", "10", "11", "12", "13", "14", "15", "16");
			Place(this.DisplayPage, 0, "&Tree font size:", this.TreeSizeBox);
			this.BoldBox = NewCheck("&Bold tree font");
			Place(this.DisplayPage, 1, null, this.BoldBox);
			this.TreeLinesBox = NewCheck("Show tree &lines");
			Place(this.DisplayPage, 2, null, this.TreeLinesBox);
			this.ListStyleBox = NewList("Classic", "Windows 7", "Compact");
			Place(this.DisplayPage, 3, "List st&yle:", this.ListStyleBox);
			this.GrayBox = NewCheck("&Grey text for completed items");
			Place(this.DisplayPage, 4, null, this.GrayBox);
			this.NormFontBox = NewCheck("&No strike-out for completed items");
			Place(this.DisplayPage, 5, null, this.NormFontBox);
			this.ProgressBox = new Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox();
			this.ProgressBox.ShowAutomaticColour = false;
			this.ProgressBox.Size = new System.Drawing.Size(68, 24);
			Place(this.DisplayPage, 6, "&Progress bar colour:", this.ProgressBox);
			this.NoteFontBtn = new System.Windows.Forms.Button();
			this.NoteFontBtn.Size = new System.Drawing.Size(200, 24);
			this.NoteFontBtn.Click += new System.EventHandler(this.NoteFontBtn_Click);
			Place(this.DisplayPage, 7, "N&ote font:", this.NoteFontBtn);
			this.ZoomBox = NewList();
			foreach (int Zoom in Configs.ZoomFactors)
				this.ZoomBox.Items.Add(Zoom + "%");
			Place(this.DisplayPage, 8, "Note &zoom:", this.ZoomBox);
			// 
			// FilesPage
			// 
			this.TemplateBox = new System.Windows.Forms.TextBox();
			this.TemplateBox.Size = new System.Drawing.Size(224, 21);
			Place(this.FilesPage, 0, "Te&mplates file:", this.TemplateBox);
			PlaceBrowse(this.FilesPage, 0, new System.EventHandler(this.TemplateBtn_Click));
			this.SoundBox = new System.Windows.Forms.ComboBox();
			this.SoundBox.Size = new System.Drawing.Size(224, 21);
			// "(Name)" stands for Name.wav beside the program, as EventScheduler plays it.
			foreach (string Wav in Directory.GetFiles(Application.StartupPath, "*.wav"))
				this.SoundBox.Items.Add("(" + Path.GetFileNameWithoutExtension(Wav) + ")");
			Place(this.FilesPage, 1, "Reminder &sound:", this.SoundBox);
			PlaceBrowse(this.FilesPage, 1, new System.EventHandler(this.SoundBtn_Click));
			this.FindPathBox = new System.Windows.Forms.TextBox();
			this.FindPathBox.Size = new System.Drawing.Size(224, 21);
			Place(this.FilesPage, 2, "&Find in files folder:", this.FindPathBox);
			PlaceBrowse(this.FilesPage, 2, new System.EventHandler(this.FindPathBtn_Click));
			this.FindCaseBox = NewCheck("Find &ignores case");
			Place(this.FilesPage, 3, null, this.FindCaseBox);
			this.KeepExpBox = NewCheck("&Keep items after exporting them");
			Place(this.FilesPage, 4, null, this.KeepExpBox);
			this.XmlEncBox = NewList(XmlEncoding.Types);
			Place(this.FilesPage, 5, "&XML encoding:", this.XmlEncBox);
			// The order is that of NoteTypes.
			this.ImpNoteBox = NewList("Plain Text", "Rich Ink", "Rich Text");
			Place(this.FilesPage, 6, "Import note t&ype:", this.ImpNoteBox);
			this.ImpIconBtn = new System.Windows.Forms.Button();
			this.ImpIconBtn.Size = new System.Drawing.Size(36, 32);
			this.ImpIconBtn.Click += new System.EventHandler(this.ImpIconBtn_Click);
			Place(this.FilesPage, 7, "Import &icon:", this.ImpIconBtn);
			// 
			// IconsPage
			// 
			this.FavList = new Evlavik.Windows.IconControls.FavIconList();
			this.FavList.AutoScroll = true;
			this.FavList.ImageSize = new System.Drawing.Size(24, 24);
			this.FavList.Size = new System.Drawing.Size(420, 226);
			this.FavList.IconSelected += new System.EventHandler(this.FavList_IconSelected);
			Place(this.IconsPage, 0, null, this.FavList);
			this.FavBtn = new System.Windows.Forms.Button();
			this.FavBtn.Enabled = false;
			this.FavBtn.Size = new System.Drawing.Size(160, 24);
			this.FavBtn.Text = "&Add to Favourites";
			this.FavBtn.Click += new System.EventHandler(this.FavBtn_Click);
			Place(this.IconsPage, 9, null, this.FavBtn);
			// 
			// Tabs
			// 
			this.Tabs.Controls.Add(this.GeneralPage);
			this.Tabs.Controls.Add(this.DisplayPage);
			this.Tabs.Controls.Add(this.FilesPage);
			this.Tabs.Controls.Add(this.IconsPage);
			this.Tabs.Location = new System.Drawing.Point(12, 12);
			this.Tabs.Name = "Tabs";
			this.Tabs.SelectedIndex = 0;
			this.Tabs.Size = new System.Drawing.Size(452, 320);
			this.Tabs.TabIndex = 0;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(282, 342);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 1;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(376, 342);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OptionForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(476, 378);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.Tabs);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.OptionForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void OptionForm_Load(object sender, System.EventArgs e)
		{
			Configs Conf = AppData.AppConf;

			AutoSaveBox.Checked = Conf.AutoSave;
			// A NumericUpDown Value must lie between 0 and the box's Maximum, so a stored value
			// above 999, or above 100 for transparency, throws here.
			TimedSaveBox.Value = Conf.TimedSaveTime;
			SingleInstBox.Checked = Conf.SingleInstance;
			BackupBox.Checked = Conf.BackupReminder;
			HistoryBox.Value = Conf.NavHistorySize;
			TopMostBox.Checked = Conf.AppTopMost;
			TransBox.Value = Conf.Transparency;
			// FindStringExact gives -1 for a code not in the list, which leaves no key selected;
			// OK then stores the empty text.
			KeyBox.SelectedIndex = KeyBox.FindStringExact(Conf.HotkeyCode);
			foreach (CheckBox Box in ModBoxes)
				Box.Checked = (Conf.HotkeyModifier & (int)Box.Tag) != 0;
			// The tree font is FontSize points above 8, so the index into 8 to 16 is FontSize.
			TreeSizeBox.SelectedIndex = Conf.FontSize;
			BoldBox.Checked = Conf.Bold;
			TreeLinesBox.Checked = Conf.ShowTreeLines;
			// The enum's numeric value is the list index both here and in OKBtn_Click, so the item
			// order must follow ListStyles.
			ListStyleBox.SelectedIndex = (int)Conf.ListStyle;
			GrayBox.Checked = Conf.UseGrayColour;
			NormFontBox.Checked = Conf.UseNormFont;
			ProgressBox.Colour = Conf.ProgressColour;
			mNoteFontName = Conf.NoteDefFontName;
			mNoteFontSize = Conf.NoteDefFontSize;
			NoteFontBtn.Text = mNoteFontName + ", " + mNoteFontSize + " pt";
			// NoteZoom is a position in Configs.ZoomFactors, since ZoomBox lists those factors in
			// that order.
			ZoomBox.SelectedIndex = Conf.NoteZoom;
			TemplateBox.Text = Conf.TemplateFilename;
			// SoundBox accepts typed text, so the stored sound may be a "(Name)" entry or a full
			// path, and text matching no item is still shown.
			SoundBox.Text = Conf.ReminderSound;
			FindPathBox.Text = Conf.FindFilePath;
			FindCaseBox.Checked = Conf.FindCaseInsensitive;
			KeepExpBox.Checked = Conf.NoDeleteAfterExport;
			// XmlEncoding is a position in XmlEncoding.Types, the list XmlEncBox was filled from.
			XmlEncBox.SelectedIndex = Conf.XmlEncoding;
			ImpNoteBox.SelectedIndex = Conf.ImportDefaultNoteType;
			// These modes import plain text notes only (Configs.Load).
			ImpNoteBox.Enabled = Conf.FeatureMode != FeatureModes.StandardOnly && Conf.FeatureMode != FeatureModes.AnTreNotesOnly;
			mImpIcon = Conf.ImportDefaultIcon;
			// Icons are looked up by the id written as a decimal string, so id 12 is the key "12".
			ImpIconBtn.Image = AppData.Icons.GetSmallIcon(Convert.ToString(mImpIcon));
			// The copy leaves Conf.FavouriteIcons unchanged until OK replaces its contents.
			mFavs = new ArrayList(Conf.FavouriteIcons);
			FillIcons();
		}

		/// <summary>
		/// Runs before the dialog closes with OK; Cancel skips it, so the settings stay untouched.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			Configs Conf = AppData.AppConf;

			Conf.AutoSave = AutoSaveBox.Checked;
			Conf.TimedSaveTime = (short)TimedSaveBox.Value;
			Conf.SingleInstance = SingleInstBox.Checked;
			Conf.BackupReminder = BackupBox.Checked;
			Conf.NavHistorySize = (int)HistoryBox.Value;
			Conf.AppTopMost = TopMostBox.Checked;
			Conf.Transparency = (int)TransBox.Value;
			Conf.HotkeyCode = KeyBox.Text;
			// Cleared first, then rebuilt from the checked boxes: Ctrl and Win give 2 | 8 = 10.
			Conf.HotkeyModifier = 0;
			foreach (CheckBox Box in ModBoxes)
				if (Box.Checked)
					Conf.HotkeyModifier |= (int)Box.Tag;
			// The inverse of the load step: choosing "12" stores index 4.
			Conf.FontSize = (short)TreeSizeBox.SelectedIndex;
			Conf.Bold = BoldBox.Checked;
			Conf.ShowTreeLines = TreeLinesBox.Checked;
			Conf.ListStyle = (ListStyles)ListStyleBox.SelectedIndex;
			Conf.UseGrayColour = GrayBox.Checked;
			Conf.UseNormFont = NormFontBox.Checked;
			Conf.ProgressColour = ProgressBox.Colour;
			Conf.NoteDefFontName = mNoteFontName;
			Conf.NoteDefFontSize = mNoteFontSize;
			Conf.NoteZoom = (short)ZoomBox.SelectedIndex;
			Conf.TemplateFilename = TemplateBox.Text;
			Conf.ReminderSound = SoundBox.Text;
			Conf.FindFilePath = FindPathBox.Text;
			Conf.FindCaseInsensitive = FindCaseBox.Checked;
			Conf.NoDeleteAfterExport = KeepExpBox.Checked;
			Conf.XmlEncoding = (short)XmlEncBox.SelectedIndex;
			Conf.ImportDefaultNoteType = (short)ImpNoteBox.SelectedIndex;
			Conf.ImportDefaultIcon = mImpIcon;
			// Clearing and refilling keeps Conf's own list object and replaces only its items.
			Conf.FavouriteIcons.Clear();
			Conf.FavouriteIcons.AddRange(mFavs);
		}

		private void NoteFontBtn_Click(object sender, System.EventArgs e)
		{
			using (FontDialog Dlg = new FontDialog())
			{
				// Seeds the dialog with the current choice; the whole-number size is taken as
				// points.
				Dlg.Font = new Font(mNoteFontName, mNoteFontSize);
				if (Dlg.ShowDialog(this) != DialogResult.OK)
					return;
				mNoteFontName = Dlg.Font.Name;
				// Convert.ToInt32 rounds to the nearest whole point, halves to even, so 9.75 gives
				// 10 and 10.5 gives 10.
				mNoteFontSize = Convert.ToInt32(Dlg.Font.SizeInPoints);
				NoteFontBtn.Text = mNoteFontName + ", " + mNoteFontSize + " pt";
			}
		}

		private void TemplateBtn_Click(object sender, System.EventArgs e)
		{
			using (OpenFileDialog Dlg = new OpenFileDialog())
			{
				// A new file name is allowed: the templates are saved there.
				Dlg.CheckFileExists = false;
				Dlg.FileName = TemplateBox.Text;
				Dlg.Filter = "Templates (*.ttp)|*.ttp";
				if (Dlg.ShowDialog(this) == DialogResult.OK)
					TemplateBox.Text = Dlg.FileName;
			}
		}

		private void SoundBtn_Click(object sender, System.EventArgs e)
		{
			using (OpenFileDialog Dlg = new OpenFileDialog())
			{
				Dlg.Filter = "Sounds (*.wav)|*.wav";
				// A picked file replaces any "(Name)" entry with its full path.
				if (Dlg.ShowDialog(this) == DialogResult.OK)
					SoundBox.Text = Dlg.FileName;
			}
		}

		private void FindPathBtn_Click(object sender, System.EventArgs e)
		{
			using (FolderBrowserDialog Dlg = new FolderBrowserDialog())
			{
				// The browser opens at the folder already entered.
				Dlg.SelectedPath = FindPathBox.Text;
				if (Dlg.ShowDialog(this) == DialogResult.OK)
					FindPathBox.Text = Dlg.SelectedPath;
			}
		}

		private void ImpIconBtn_Click(object sender, System.EventArgs e)
		{
			using (ChgIconForm Dlg = new ChgIconForm(AppData.Icons, AppData.AppConf))
			{
				// Preselects the current import icon so the dialog opens on it.
				Dlg.Selection = mImpIcon;
				// Hide Icon means nothing for imported items, so it keeps the icon.
				if (Dlg.ShowDialog(this) != DialogResult.OK || Dlg.HideIcon)
					return;
				// Selection is narrowed to the short that Configs stores.
				mImpIcon = (short)Dlg.Selection;
				ImpIconBtn.Image = AppData.Icons.GetSmallIcon(Convert.ToString(mImpIcon));
			}
		}

		/// <summary>
		/// Shows the favourites first, then every other icon, as ChgIconForm does.
		/// </summary>
		private void FillIcons()
		{
			// Favourites come first in their stored order, then the rest in icon order: favourites
			// {5, 2} with icons 1 to 5 give 5, 2, 1, 3, 4.
			ArrayList Order = new ArrayList(mFavs);

			foreach (short Id in AppData.Icons.GetIconOrders())
				if (!mFavs.Contains(Id))
					Order.Add(Id);
			FavList.Items.Clear();
			foreach (short Id in Order)
				FavList.Items.Add(new FavIconItem(AppData.Icons.GetSmallIcon(Convert.ToString(Id)), Id));
			// Items below this index are the favourites; the button text in FavList_IconSelected
			// depends on it.
			FavList.FavouriteEndIndex = mFavs.Count;
		}

		private void FavList_IconSelected(object sender, System.EventArgs e)
		{
			// With nothing selected the index is -1, which is also below the end index, so the
			// text reads Remove, but the button is disabled.
			FavBtn.Enabled = FavList.SelectedIndex != -1;
			FavBtn.Text = FavList.SelectedIndex < FavList.FavouriteEndIndex ? "&Remove from Favourites" : "&Add to Favourites";
		}

		private void FavBtn_Click(object sender, System.EventArgs e)
		{
			// ExtraData holds the id FillIcons stored; the button is enabled only after
			// IconSelected reports a selection, so the index is valid.
			short Picked = (short)FavList.Items[FavList.SelectedIndex].ExtraData;
			ArrayList Favs = new ArrayList();

			// Favourites are kept in the icon order, which ChgIconForm and
			// ItemIcons.PreloadFavIcons rely on; the picked icon moves to the other side.
			foreach (short Id in AppData.Icons.GetIconOrders())
				if (mFavs.Contains(Id) != (Id == Picked))
					Favs.Add(Id);
			mFavs = Favs;
			FillIcons();
			// Reselects the picked icon at its new place and refreshes the button's text and state
			// for it.
			FavList.SelectedIndex = FavList.Items.FindIcon(Picked);
			FavList_IconSelected(sender, e);
		}
	}
}
