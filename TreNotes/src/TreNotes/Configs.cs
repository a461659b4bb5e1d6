/*
 * Loads and saves the application's user settings under the current user's Software\TreNotes
 * registry key. Load reads each value with a fallback default. Save writes every value back, and
 * four boolean options share one Flags integer through bit masks. The constructor must run before
 * Load, since Load fills the favourite-icon list, print options and page settings it creates. The
 * static GetSyncDir separately looks up a briefcase folder path in the Windows CE Services
 * registry key.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Resources;
using Microsoft.Win32;
using System.Globalization;
using System.Media;

namespace TreNotes
	{
	/// <summary>
	/// Print choices that Configs reads and writes as the PrintSize, PrintLinks, PrintNotes,
	/// PrintAllChild, PrintIcon and PrintDue registry values.
	/// </summary>
	internal class PrintOptions
		{
		public bool ShowIcon = true;
		public bool PrintAllChild;
		public bool IncludeLinks;
		public bool IncludeNotes;
		public bool ShowDueDate;
		public int PrintRange;
		public int FontSize = 10;
		}

	internal class Configs
		{
		/// <summary>
		/// Window position and size; Load uses the current field values as fallbacks, so on a new
		/// Configs a missing value leaves zero.
		/// </summary>
		public Rectangle WinBound;

		/// <summary>
		/// Single-bit masks inside the Flags value; each mask is a different bit, so they can be
		/// tested and set independently.
		/// </summary>
		private static int BoldFont = 0x00000100;
		private static int UseNormalFont = 0x00002000;
		private static int FindIgnoreCase = 0x00080000;
		private static int ExportNoDelete = 0x00100000;

		private short mFontSize;
		private bool mBold;
		/// <summary>
		/// Raw Flags value from Load, kept so Save can write back bits that none of the four masks
		/// cover.
		/// </summary>
		private int iFlags;
		private int mBranchViewTab;
		private bool mUseNormFont;
		private Color mProgressColour;
		private bool mAutoSave;
		private ArrayList mFavIcons;
		private PrintOptions mPrintingOptions;
		private int mHotkeyModifier;
		private string mHotkeyCode;
		private System.Drawing.Printing.PageSettings mPageInfo;
		private short mExportViewSeparator;
		private short mExportOtherSeparator;
		private short mXmlEncoding;
		private string mLastFile;
		private bool mFindCaseInsensitive;
		private bool mSingleInstance;
		private short mImportDefaultIcon;
		private short mImportDefaultNoteType;
		private bool mUseGrayColour;
		private bool mNoDeleteAfterExport;
		private string mReminderSound;
		private short mNoteZoom;
		private int mNavHistorySize;
		private short mTimedSaveTime;
		private bool mShowTreeLines;
		private string mNoteDefFontName;
		private int mNoteDefFontSize;
		private int mTransparency;
		private bool mAppTopMost;
		private bool mAppTransparent;
		private string mTemplateFilename;
		private bool mBackupReminder;
		private string mFindFilePath;
		private DateTime mLastBackupClose;
		private FeatureModes mFeatureMode;
		private ListStyles mListStyle;

        /// <summary>
        /// Nine zoom percentages in ascending order, from 75 to 350.
        /// </summary>
        public static int[] ZoomFactors = { 75, 100, 125, 150, 175, 200, 250, 300, 350};
        /// <summary>
        /// Sixteen entries: names at indexes 0 to 5, null at 6 to 14, and "OrderManual" at 15, so
        /// lookups must expect null in the gap.
        /// </summary>
        public static string[] Orders = {
			"OrderName", 
			"OrderPriority", 
			"OrderCategory", 
			"OrderPercent", 
			"OrderDue", 
			"OrderCreation", 
			null, null, null, null, null, null, null, null, null, 
			"OrderManual"
			};

		/// <summary>
		/// Puts a space after every entry, so [3, 17] becomes "3 17 " and an empty list becomes "";
		/// LoadFavIconStr skips the empty piece the trailing space leaves.
		/// </summary>
		private string GetFavIconStr()
			{
			// convert the array contents to a string
			IEnumerator items;
			StringBuilder sb;

			items = mFavIcons.GetEnumerator();
			sb = new System.Text.StringBuilder();
			while (items.MoveNext())
				{
				sb.Append(Convert.ToString(items.Current));
				sb.Append(" ");
				}
			return sb.ToString();
			}

		/// <summary>
		/// Appends to mFavIcons without clearing it, so each call adds to whatever the list already
		/// holds. A null string adds nothing, and empty pieces from doubled or trailing spaces are
		/// skipped. Convert.ToInt16 throws on a piece that is not a number or lies outside the
		/// short range, and nothing here catches it.
		/// </summary>
		private void LoadFavIconStr(string Str)
			{
			// converts a string to the array
			IEnumerator items;
			string cur;
			string[] elems;

			elems = null;
			items = null;
			cur = null;

			if (Str == null)
				return;

			elems = Str.Split(' ');
			items = elems.GetEnumerator();

			while (items.MoveNext())
				{
				cur = (string) items.Current;
				if (cur.Length > 0)
					mFavIcons.Add(Convert.ToInt16(cur));
				}
			}

		/// <summary>
		/// Creates the three objects that Load and Save write into; the fresh PageSettings supplies
		/// the landscape and margin fallbacks Load uses.
		/// </summary>
		public Configs()
			{
			mFavIcons = new ArrayList();
			mPrintingOptions = new PrintOptions();
			mPageInfo = new System.Drawing.Printing.PageSettings();
			}

		public void Load()
			{
			RegistryKey hTreeNotes = null;
			int iListStyle, iFeature;

			// CreateSubKey opens the key or creates it, so Load also works on a first run when
			// nothing is stored yet.
			hTreeNotes = Registry.CurrentUser.CreateSubKey("Software\\TreNotes");

			// With no Flags value, find ignores case and export keeps items, while the normal-font
			// and bold bits are off. Any value that is present replaces all four defaults.
			iFlags = Convert.ToInt32(hTreeNotes.GetValue("Flags", FindIgnoreCase | ExportNoDelete));
			mUseNormFont = (iFlags & UseNormalFont) == UseNormalFont;
			mFindCaseInsensitive = (iFlags & FindIgnoreCase) == FindIgnoreCase;
			mNoDeleteAfterExport = (iFlags & ExportNoDelete) == ExportNoDelete;
			mBold = (iFlags & BoldFont) == BoldFont;
			mFontSize = Convert.ToInt16(hTreeNotes.GetValue("FontSize", 1));

			// Passing false makes the delete a no-op when PrgColour is absent instead of throwing.
			hTreeNotes.DeleteValue("PrgColour", false);
			// The colour is stored as a packed ARGB integer, the same form Save writes with
			// ToArgb, so it round-trips.
			mProgressColour = Color.FromArgb(Convert.ToInt32(hTreeNotes.GetValue("ProgressColour", StdColours.StdColourValues[1])));
			mAutoSave = Convert.ToBoolean(hTreeNotes.GetValue("AutoSave", 1));

			mHotkeyModifier = Convert.ToInt32(hTreeNotes.GetValue("HotKeyMod", 8));
			mHotkeyCode = Convert.ToString(hTreeNotes.GetValue("HotKeyCode", "F12"));
			mExportViewSeparator = Convert.ToInt16(hTreeNotes.GetValue("ExpViewSep", 2));
			mExportOtherSeparator = Convert.ToInt16(hTreeNotes.GetValue("ExpOtherSep", 0));
			mXmlEncoding = Convert.ToInt16(hTreeNotes.GetValue("XmlEncode", 0));

			// MRU
			string str;
			// Convert.ToString turns a missing value into an empty string, so mLastFile stays null
			// when DefFile is absent or empty.
			str = Convert.ToString(hTreeNotes.GetValue("DefFile"));
			if (str.Length > 0)
				mLastFile = str;

			// A missing value gives null, which LoadFavIconStr ignores.
			LoadFavIconStr((string) hTreeNotes.GetValue("FavIconList"));
			mSingleInstance = Convert.ToBoolean(hTreeNotes.GetValue("Inst1", 1));
			mImportDefaultIcon = Convert.ToInt16(hTreeNotes.GetValue("ImportDefIcon", 826));
			mImportDefaultNoteType = Convert.ToInt16(hTreeNotes.GetValue("ImportDefNoteType", 2));
			mUseGrayColour = Convert.ToBoolean(hTreeNotes.GetValue("GrayDone", 0));
			mBranchViewTab = Convert.ToInt32(hTreeNotes.GetValue("BranchTab", 0));
			mReminderSound = Convert.ToString(hTreeNotes.GetValue("Sound", "(Alarm)"));
			mNoteZoom = Convert.ToInt16(hTreeNotes.GetValue("NoteZoom", 1));
			mNavHistorySize = Convert.ToInt32(hTreeNotes.GetValue("NavHistory", 10));
			mTimedSaveTime = Convert.ToInt16(hTreeNotes.GetValue("TimedSave", 0));
			mShowTreeLines = Convert.ToBoolean(hTreeNotes.GetValue("TreeLines", 0));
			mNoteDefFontName = Convert.ToString(hTreeNotes.GetValue("DefFontName", "Tahoma"));
			mNoteDefFontSize = Convert.ToInt32(hTreeNotes.GetValue("DefFontSize", 10));
			mAppTopMost = Convert.ToBoolean(hTreeNotes.GetValue("TopMost", 0));
			mAppTransparent = Convert.ToBoolean(hTreeNotes.GetValue("IsTransparent", 0));
			mTransparency = Convert.ToInt32(hTreeNotes.GetValue("Transparency", 70));
			// The fallback argument is evaluated first, so GetTemplateFile runs on every Load even
			// when TemplateFile is stored.
			mTemplateFilename = Convert.ToString(hTreeNotes.GetValue("TemplateFile", ItemTemplates.GetTemplateFile()));
			mBackupReminder = Convert.ToBoolean(hTreeNotes.GetValue("BackupRemind", 1));
			try
				{
				// A missing value converts to DateTime.MinValue, and invariant parsing matches the
				// text Save writes; unparseable text also ends as MinValue through the catch
				// below.
				mLastBackupClose = Convert.ToDateTime(hTreeNotes.GetValue("LastBackupClose"), DateTimeFormatInfo.InvariantInfo);
				}
			catch (FormatException)
				{
				mLastBackupClose = DateTime.MinValue;
				}
			mFindFilePath = Convert.ToString(hTreeNotes.GetValue("FindFilePath"));

			// Only 0 to 3 are accepted; a stored 5 or -1 becomes 0 before the cast.
			iFeature = Convert.ToInt32(hTreeNotes.GetValue("FeatureMode", 0));
			if (iFeature < 0 || iFeature > 3)
				iFeature = 0;
			mFeatureMode = (FeatureModes) iFeature;

			// If mode is Standard or Only AnTreNotes, prevent import default note type of Task
			if (mFeatureMode == FeatureModes.StandardOnly || mFeatureMode == FeatureModes.AnTreNotesOnly)
				mImportDefaultNoteType = (short)NoteTypes.PlainText;

			// Only 0 to 2 are accepted; any other stored number becomes 0.
			iListStyle = Convert.ToInt32(hTreeNotes.GetValue("ListStyle", 0));
			if (iListStyle < 0 || iListStyle > 2)
				iListStyle = 0;
			mListStyle = (ListStyles) iListStyle;

			// UI Part
			WinBound.X = Convert.ToInt32(hTreeNotes.GetValue("WinX", WinBound.X));
			// Like X above, a missing coordinate keeps the field's current value.
			WinBound.Y = Convert.ToInt32(hTreeNotes.GetValue("WinY", WinBound.Y));
			WinBound.Width = Convert.ToInt32(hTreeNotes.GetValue("WinWidth", WinBound.Width));
			WinBound.Height = Convert.ToInt32(hTreeNotes.GetValue("WinHeight", WinBound.Height));
	
			// printing
			mPrintingOptions.FontSize = Convert.ToInt32(hTreeNotes.GetValue("PrintSize", 10));
			mPrintingOptions.IncludeLinks = Convert.ToBoolean(hTreeNotes.GetValue("PrintLinks", 0));
			mPrintingOptions.IncludeNotes = Convert.ToBoolean(hTreeNotes.GetValue("PrintNotes", 0));
			mPrintingOptions.PrintAllChild = Convert.ToBoolean(hTreeNotes.GetValue("PrintAllChild", 0));
			// The icon option alone falls back to 1, which matches PrintOptions' own initial true;
			// the other print flags fall back to 0.
			mPrintingOptions.ShowIcon = Convert.ToBoolean(hTreeNotes.GetValue("PrintIcon", 1));
			mPrintingOptions.ShowDueDate = Convert.ToBoolean(hTreeNotes.GetValue("PrintDue", 0));

            // page info
            mPageInfo.Landscape = Convert.ToBoolean(hTreeNotes.GetValue("PageLandscape", (mPageInfo.Landscape == true) ? 1 : 0));

			// Missing margins keep the PageSettings values, which are in hundredths of an inch.
			mPageInfo.Margins.Left = Convert.ToInt32(hTreeNotes.GetValue("PageMarginLeft", mPageInfo.Margins.Left));
			mPageInfo.Margins.Top = Convert.ToInt32(hTreeNotes.GetValue("PageMarginTop", mPageInfo.Margins.Top));
			mPageInfo.Margins.Right = Convert.ToInt32(hTreeNotes.GetValue("PageMarginRight", mPageInfo.Margins.Right));
			mPageInfo.Margins.Bottom = Convert.ToInt32(hTreeNotes.GetValue("PageMarginBottom", mPageInfo.Margins.Bottom));

			hTreeNotes.Close();
			}

		/// <summary>
		/// Writes booleans as 1 or 0 so Load's Convert.ToBoolean reads them back, and widens shorts
		/// to int so SetValue stores numbers rather than text.
		/// </summary>
		public void Save()
			{
			RegistryKey hTreeNotes = null;

			hTreeNotes = Registry.CurrentUser.CreateSubKey("Software\\TreNotes");
			// Convert.ToInt32 makes SetValue store a DWORD; a short would be stored as a string.
			hTreeNotes.SetValue("FontSize", Convert.ToInt32(mFontSize));
			// Bits that Load read into iFlags and no setting holds are written back unchanged.
			if (mBold)
				iFlags |= BoldFont;
			else
				iFlags &= ~BoldFont;

			if (mUseNormFont)
				iFlags |= UseNormalFont;
			else
				iFlags &= ~UseNormalFont;

			if (mFindCaseInsensitive)
				iFlags |= FindIgnoreCase;
			else
				iFlags &= ~FindIgnoreCase;

			if (mNoDeleteAfterExport)
				iFlags |= ExportNoDelete;
			else
				iFlags &= ~ExportNoDelete;

			// For example, if Load read 0x00180001 and Bold is now true with the other three
			// settings unchanged, this writes 0x00180101, keeping the unmasked low bit.
			hTreeNotes.SetValue("Flags", iFlags);
			hTreeNotes.SetValue("ProgressColour", mProgressColour.ToArgb());
			hTreeNotes.SetValue("AutoSave", (mAutoSave) ? 1 : 0);
			hTreeNotes.SetValue("HotKeyMod", mHotkeyModifier);
			// SetValue rejects null, so this and the other string settings must be non-null here;
			// Load always gives them a string.
			hTreeNotes.SetValue("HotKeyCode", mHotkeyCode);
			hTreeNotes.SetValue("FavIconList", GetFavIconStr());
			hTreeNotes.SetValue("ExpViewSep", Convert.ToInt32(mExportViewSeparator));
			hTreeNotes.SetValue("ExpOtherSep", Convert.ToInt32(mExportOtherSeparator));
			hTreeNotes.SetValue("XmlEncode", Convert.ToInt32(mXmlEncoding));
			// A null LastFile deletes DefFile, so the next Load leaves LastFile null.
			if (mLastFile != null)
				hTreeNotes.SetValue("DefFile", mLastFile);
			else
				hTreeNotes.DeleteValue("DefFile", false);
			hTreeNotes.SetValue("Inst1", (mSingleInstance) ? 1 : 0);
			hTreeNotes.SetValue("ImportDefIcon", Convert.ToInt32(mImportDefaultIcon));
			hTreeNotes.SetValue("ImportDefNoteType", Convert.ToInt32(mImportDefaultNoteType));
			hTreeNotes.SetValue("GrayDone", (mUseGrayColour) ? 1 : 0);
			hTreeNotes.SetValue("BranchTab", mBranchViewTab);
			hTreeNotes.SetValue("Sound", mReminderSound);
			hTreeNotes.SetValue("NoteZoom", Convert.ToInt32(mNoteZoom));
			hTreeNotes.SetValue("NavHistory", mNavHistorySize);
			hTreeNotes.SetValue("TimedSave", Convert.ToInt32(mTimedSaveTime));
			hTreeNotes.SetValue("TreeLines", (mShowTreeLines) ? 1 : 0);
			hTreeNotes.SetValue("DefFontName", mNoteDefFontName);
			hTreeNotes.SetValue("DefFontSize", mNoteDefFontSize);
			hTreeNotes.SetValue("TopMost", (mAppTopMost) ? 1 : 0);
			hTreeNotes.SetValue("IsTransparent", (mAppTransparent) ? 1 : 0);
			hTreeNotes.SetValue("Transparency", mTransparency);
			hTreeNotes.SetValue("TemplateFile", mTemplateFilename);
			hTreeNotes.SetValue("BackupRemind", (mBackupReminder) ? 1 : 0);
			// Written as invariant-culture text, the format Load parses back.
			hTreeNotes.SetValue("LastBackupClose", mLastBackupClose.ToString(DateTimeFormatInfo.InvariantInfo));
			hTreeNotes.SetValue("FindFilePath", mFindFilePath);
			hTreeNotes.SetValue("FeatureMode", (int) mFeatureMode);
			hTreeNotes.SetValue("ListStyle", (int) mListStyle);

			//UI Part
			hTreeNotes.SetValue("WinX", WinBound.X);
			hTreeNotes.SetValue("WinY", WinBound.Y);
			hTreeNotes.SetValue("WinWidth", WinBound.Width);
			hTreeNotes.SetValue("WinHeight", WinBound.Height);

			hTreeNotes.SetValue("PrintSize", mPrintingOptions.FontSize);
			hTreeNotes.SetValue("PrintLinks", (mPrintingOptions.IncludeLinks) ? 1 : 0);
			hTreeNotes.SetValue("PrintNotes", (mPrintingOptions.IncludeNotes) ? 1 : 0);
			hTreeNotes.SetValue("PrintAllChild", (mPrintingOptions.PrintAllChild) ? 1 : 0);
			hTreeNotes.SetValue("PrintIcon", (mPrintingOptions.ShowIcon) ? 1 : 0);
			hTreeNotes.SetValue("PrintDue", (mPrintingOptions.ShowDueDate) ? 1 : 0);

			// Stored as 1 or 0 to match the Convert.ToBoolean read in Load.
			hTreeNotes.SetValue("PageLandscape", (mPageInfo.Landscape) ? 1 : 0);

			hTreeNotes.SetValue("PageMarginLeft", mPageInfo.Margins.Left);
			hTreeNotes.SetValue("PageMarginTop", mPageInfo.Margins.Top);
			hTreeNotes.SetValue("PageMarginRight", mPageInfo.Margins.Right);
			hTreeNotes.SetValue("PageMarginBottom", mPageInfo.Margins.Bottom);

			hTreeNotes.Close();
			}

		/// <summary>
		/// Returns the Briefcase Path for a synced device, or an empty string when the base key is
		/// missing, no value is found, or any step throws, since every exception is swallowed. For
		/// example, a missing Partners key makes GetSubKeyNames run on null, and the resulting
		/// exception ends in the empty string.
		/// </summary>
		public static string GetSyncDir()
			{
			RegistryKey hWinCE = null;
			string str = String.Empty;

			try
				{
				// The builder starts at the base key and is later extended in place to the
				// partner's Synchronization subkey, e.g. partner "P1" gives "...Windows CE
				// Services\Partners\P1\Services\Synchronization".
				StringBuilder sb = new StringBuilder("Software\\Microsoft\\Windows CE Services");
				hWinCE = Registry.CurrentUser.OpenSubKey(sb.ToString());
				if (hWinCE == null)
					return str;

				// Below major version 6 the partner comes from "Last Device"; otherwise every
				// partner is scanned.
				if (System.Environment.OSVersion.Version.Major < 6)
					{
					string partnerID;
					partnerID = Convert.ToString(hWinCE.GetValue("Last Device"));
					hWinCE.Close();

					// A missing "Last Device" converts to "", so the first partner subkey is used;
					// if there are no partners, keys[0] throws and the catch returns the empty
					// string.
					if (partnerID.Length == 0)
						{
						hWinCE = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows CE Services\\Partners");
						string[] keys = hWinCE.GetSubKeyNames();
						partnerID = keys[0];
						hWinCE.Close();
						}
					sb.AppendFormat("\\Partners\\{0}\\Services\\Synchronization", partnerID);
					hWinCE = Registry.CurrentUser.OpenSubKey(sb.ToString());
					// A missing Briefcase Path converts to an empty string.
					str = Convert.ToString(hWinCE.GetValue("Briefcase Path"));
					hWinCE.Close();
					}
				else
					{
					// NOTE: nead to check OS version explicitly for Vista/WM6.1 since Last Device subkey may not exist.
					hWinCE = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows CE Services\\Partners");
					string[] keys = hWinCE.GetSubKeyNames();
					hWinCE.Close();

					// Partners are checked in the order GetSubKeyNames returns them; those without
					// a Synchronization key or a Briefcase Path are skipped, and the first path
					// found wins.
					foreach (string strKey in keys)
						{
						hWinCE = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows CE Services\\Partners\\" + strKey + "\\Services\\Synchronization");
						if (hWinCE != null)
							{
							object oValue = hWinCE.GetValue("Briefcase Path");
							hWinCE.Close();
							if (oValue != null)
								{
								str = Convert.ToString(oValue);
								break;
								}
							else
								continue;
							}
						else
							continue;
						}
					}
				}
			catch (Exception)
				{
				}
			return str;
			}

		/// <summary>
		/// Load accepts only 0 to 2 from the registry; this setter stores any value it is given.
		/// </summary>
		public ListStyles ListStyle
			{
			set
				{
				mListStyle = value;
				}
			get
				{
				return mListStyle;
				}
			}

		/// <summary>
		/// The setter neither range-checks nor applies the import note-type rule; both happen only
		/// in Load.
		/// </summary>
		public FeatureModes FeatureMode
			{
			set
				{
				mFeatureMode = value;
				}
			get
				{
				return mFeatureMode;
				}
			}
		/// <summary>
		/// Holds DateTime.MinValue when nothing was stored or the stored text could not be parsed.
		/// </summary>
		public DateTime LastBackupClose
			{
			set
				{
				mLastBackupClose = value;
				}
			get
				{
				return mLastBackupClose;
				}
			}
		public string FindFilePath
			{
			set
				{
				mFindFilePath = value;
				}
			get
				{
				return mFindFilePath;
				}
			}
		public bool BackupReminder
			{
			set
				{
				mBackupReminder = value;
				}
			get
				{
				return mBackupReminder;
				}
			}
		public string TemplateFilename
			{
			set
				{
				mTemplateFilename = value;
				}
			get
				{
				return mTemplateFilename;
				}
			}
		public bool AppTransparent
			{
			set
				{
				mAppTransparent = value;
				}
			get
				{
				return mAppTransparent;
				}
			}
		public int Transparency
			{
			set
				{
				mTransparency = value;
				}
			get
				{
				return mTransparency;
				}
			}
		public bool AppTopMost
			{
			set
				{
				mAppTopMost = value;
				}
			get
				{
				return mAppTopMost;
				}
			}
		public string NoteDefFontName
			{
			set
				{
				mNoteDefFontName = value;
				}
			get
				{
				return mNoteDefFontName;
				}
			}
		public int NoteDefFontSize
			{
			set
				{
				mNoteDefFontSize = value;
				} 
			get
				{
				return mNoteDefFontSize;
				}
			}
		public bool ShowTreeLines
			{
			set
				{
				mShowTreeLines = value;
				}
			get
				{
				return mShowTreeLines;
				}
			}
		public short TimedSaveTime
			{
			set
				{
				mTimedSaveTime = value;
				}
			get
				{
				return mTimedSaveTime;
				}
			}
		public int NavHistorySize
			{
			set
				{
				mNavHistorySize = value;
				}
			get
				{
				return mNavHistorySize;
				}
			}
		public short NoteZoom
			{
			set
				{
				mNoteZoom = value;
				}
			get
				{
				return mNoteZoom;
				}
			}
		public string ReminderSound
			{
			set
				{
				mReminderSound = value;
				}
			get
				{
				return mReminderSound;
				}
			}
		public int BranchViewTab
			{
			set
				{
				mBranchViewTab = value;
				}
			get
				{
				return mBranchViewTab;
				}
			}
		public bool NoDeleteAfterExport
			{
			set
				{
				mNoDeleteAfterExport = value;
				}
			get
				{
				return mNoDeleteAfterExport;
				}
			}
		public bool UseGrayColour
			{
			set
				{
				mUseGrayColour = value;
				}
			get
				{
				return mUseGrayColour;
				}
			}
		/// <summary>
		/// Load forces PlainText in the StandardOnly and AnTreNotesOnly modes; values set through
		/// here are saved as given.
		/// </summary>
		public short ImportDefaultNoteType
			{
			set
				{
				mImportDefaultNoteType = value;
				}
			get
				{
				return mImportDefaultNoteType;
				}
			}
		public short ImportDefaultIcon
			{
			set
				{
				mImportDefaultIcon = value;
				}
			get
				{
				return mImportDefaultIcon;
				}
			}
		public bool SingleInstance
			{
			set
				{
				mSingleInstance = value;
				}
			get
				{
				return mSingleInstance;
				}
			}
		public bool FindCaseInsensitive
			{
			set
				{
				mFindCaseInsensitive = value;
				}
			get
				{
				return mFindCaseInsensitive;
				}
			}
		/// <summary>
		/// Setting null makes the next Save delete the DefFile value.
		/// </summary>
		public string LastFile
			{
			set
				{
				mLastFile = value;
				}
			get
				{
				return mLastFile;
				}
			}
		public short XmlEncoding
			{
			set
				{
				mXmlEncoding = value;
				}
			get
				{
				return mXmlEncoding;
				}
			}
		public short ExportViewSeparator
			{
			set
				{
				mExportViewSeparator = value;
				}
			get
				{
				return mExportViewSeparator;
				}
			}
		public short ExportOtherSeparator
			{
			set
				{
				mExportOtherSeparator = value;
				}
			get
				{
				return mExportOtherSeparator;
				}
			}
		/// <summary>
		/// Save reads Landscape and Margins from whatever object is assigned here.
		/// </summary>
		public System.Drawing.Printing.PageSettings PageInfo
			{
			set
				{
				mPageInfo = value;
				}
			get
				{
				return mPageInfo;
				}
			}
		public int HotkeyModifier
			{
			set
				{
				mHotkeyModifier = value;
				}
			get
				{
				return mHotkeyModifier;
				}
			}
		public string HotkeyCode
			{
			set
				{
				mHotkeyCode = value;
				}
			get
				{
				return mHotkeyCode;
				}
			}
		/// <summary>
		/// Save reads every persisted field from the object assigned here.
		/// </summary>
		public PrintOptions PrintingOptions
			{
			set
				{
				mPrintingOptions = value;
				}
			get
				{
				return mPrintingOptions;
						}
			}
		/// <summary>
		/// Returns the same list Load fills and Save serializes, so entries added or removed by
		/// callers are saved.
		/// </summary>
		public ArrayList FavouriteIcons
			{
			get
				{
				return mFavIcons;
				}
			private set
				{
				}
			}
		public short FontSize
			{
			set
				{
				mFontSize = value;
				}
			get
				{
				return mFontSize;
				}
			}
		/// <summary>
		/// Persisted as the BoldFont bit of Flags rather than as its own value.
		/// </summary>
		public bool Bold
			{
			set
				{
				mBold = value;
				}
			get
				{
				return mBold;
				}
			}
		public bool UseNormFont
			{
			set
				{
				mUseNormFont = value;
				}
			get
				{
				return mUseNormFont;
				}
			}
		/// <summary>
		/// Persisted as a packed ARGB integer under ProgressColour.
		/// </summary>
		public Color ProgressColour
			{
			set
				{
				mProgressColour = value;
				}
			get
				{
				return mProgressColour;
				}
			}
		public bool AutoSave
			{
			set
				{
				mAutoSave = value;
				}
			get
				{
				return mAutoSave;
				}
			}
		}
	}
