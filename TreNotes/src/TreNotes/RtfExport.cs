/*
 * Exports a note tree into an RTF file in two layouts by inserting formatted text into an
 * off-screen RichTextBox and saving it. ToRtf writes an indented outline: WriteItem prints one
 * item, and ProcessBranch walks the children depth-first, one indent level deeper per depth. Items
 * can also carry their links and notes, depending on IncludeLinks and IncludeNotes.
 * ExportViewNotes instead lists each descendant of the root under its full path name, followed by
 * its note, through the recursive DoBranchNote. Both entry points create the shared Doc and
 * NoteConv fields first and dispose them after saving, so the helpers only work during such a
 * call.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace TreNotes
{
	internal class RtfExport
	{
		/// <summary>
		/// Separators that join a parent's path and a child's name in ExportViewNotes. The setting
		/// ExportOtherSeparator picks one of the six by index.
		/// </summary>
		public static string[] OtherSeps = new string[]{":","\\","/",",","|","-"};

		/// <summary>
		/// Builds one indentation unit from ExportViewSeparator. 0 gives an empty string, so
		/// WriteItem adds no indent at all; 1 gives a tab; any larger n gives n-1 spaces, so 4
		/// yields three spaces.
		/// </summary>
		private string GetViewSeparator()
		{
			string Result = null;
			int SepCount;
			SepCount = AppData.AppConf.ExportViewSeparator;
			Result = string.Empty;
			switch(SepCount)
			{
				case 0:
					break;
				case 1:
					Result = "\t";
					break;
				default:
					Result = Result.PadRight(SepCount-1);
					break;
			}
			return Result;
		}

		/// <summary>
		/// Appends the configured separator to a path. With index 2 and "Work" this gives "Work/",
		/// to which DoBranchNote then adds the child's name.
		/// </summary>
		public string GetOtherSeparatorStr(string Name)
		{
			return Name+OtherSeps[AppData.AppConf.ExportOtherSeparator];
		}
		/// <summary>
		/// For each child in depth-first order, writes a line with its full path, then its note as
		/// RTF or the localised "None" text, then a blank line, and recurses with that path as the
		/// new prefix. Under "Work" with "/", a child "Plan" is titled "Work/Plan" and its child
		/// "Step" is titled "Work/Plan/Step". Every child is cast to StdItem.
		/// </summary>
		private bool DoBranchNote(BasicItem Parent,string ParentName)
		{
			StdItem AItem = null;
			string NoteName = null;
			MemoryStream ANote;
			string strNoNote;
			RichTextBoxStreamType Stype;
			IEnumerator ChildEnum;
			AppRes Loader = null;

			ANote = null;
			ChildEnum = Parent.GetEnumerator();
			Loader = new AppRes();
			strNoNote = Loader.GetString("None");
			while(ChildEnum.MoveNext())
			{
				AItem = (StdItem)ChildEnum.Current;
				// Formatting is reset before each insert because text set through SelectedText
				// takes the current selection font and colour, which an earlier note may have
				// changed.
				Doc.SelectionFont = Doc.Font;
				Doc.SelectionColor = Color.Black;
				NoteName = this.GetOtherSeparatorStr(ParentName);
				NoteName = NoteName+AItem.Name;
				Doc.SelectedText = NoteName;
				Doc.SelectedText = "\n";
				if(AItem.GetNoteSize()>0)
				{
					ANote = AppData.CurFile.ConvertNoteForEdit(AItem.GetNote());
					if(ANote!=null)
					{
						if(AppData.CurFile.NoteType == NoteTypes.PlainText)
						{
							Stype = RichTextBoxStreamType.UnicodePlainText;
						}
						else
						{
							Stype = RichTextBoxStreamType.RichText;
						}
						// The note's RTF is spliced in at the caret and keeps its own formatting.
						Doc.SelectedRtf = NoteConv.StreamToRtfText(ANote,Stype);
					}
				}
				else
				{
					Doc.SelectedText = strNoNote;
					Doc.SelectedText = "\n";
				}
				Doc.SelectedText="\n";
				if(AItem.Count>0)
				{
					if(!this.DoBranchNote(AItem,NoteName))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Doc and NoteConv are set by ToRtf or ExportViewNotes before any helper writes, and they
		/// are disposed at the end of those calls.
		/// </summary>
		private CommonData AppData;
		private RtfConverter NoteConv;
		RichTextBox Doc;
		

		/// <summary>
		/// Keeps the shared data and builds the base font for ExportViewNotes from the configured
		/// note font name and size.
		/// </summary>
		public RtfExport(CommonData ComData)
		{
			AppData = ComData;
			mDefFont = new Font(AppData.AppConf.NoteDefFontName, AppData.AppConf.NoteDefFontSize);
		}

		/// <summary>
		/// Writes every descendant of Parent in pre-order, each child at iLevel and its own
		/// children one level deeper. The root's children are at level 1 and theirs at level 2.
		/// </summary>
		private void ProcessBranch(BasicItem Parent,int iLevel)
		{
			BasicItem AItem = null;
			IEnumerator ChildEnum;
			ChildEnum = Parent.GetEnumerator();
			while(ChildEnum.MoveNext())
			{
				AItem = (BasicItem)ChildEnum.Current;
				WriteItem(AItem,iLevel);
				if(AItem.Count>0)
				{
					ProcessBranch(AItem,iLevel+1);
				}
			}
		}
		/// <summary>
		/// Writes one item line prefixed by iLevel copies of the view separator; with separator
		/// setting 1 and level 2, the prefix is two tabs. Folders get just their name in the
		/// default style. Standard items get their name styled from their state, then their links
		/// and their note when those are switched on. Items of other types write nothing.
		/// </summary>
		private void WriteItem(BasicItem AItem,int iLevel)
		{
			StdItem TreItem = null;
			Font MetaFont = null;
			FontStyle CurStyle;
			IEnumerator LinkEnum = null;
			StringBuilder sbOut;
			int i;
			string LinkText = null;
			string sLevel = null;
			sLevel = GetViewSeparator();
			sbOut = new StringBuilder();
			i = 0;
			while(i<iLevel && sLevel.Length>0)
			{
				sbOut.Append(sLevel);
				i = i+1;
			}
			StdItem LinkedItem = null;
			MemoryStream MemNote;
			RichTextBoxStreamType Stype;
			switch(AItem.Type)
			{
				case ItemType.ItemFolder: 
					Doc.SelectionFont = Doc.Font;
					Doc.SelectionColor = Color.Black;
					sbOut.Append(AItem.Name);
					Doc.SelectedText = sbOut.ToString();
					Doc.SelectedText = "\n";
					break;
				case ItemType.Standard: 
					Doc.SelectionFont = Doc.Font;
					Doc.SelectionColor = Color.Black;
					Doc.SelectedText = sbOut.ToString();
					TreItem = (StdItem)AItem;
					// Completed items are drawn gray when UseGrayColour is set, overriding the
					// item's own colour; otherwise a non-default colour is kept.
					if(TreItem.TextColour!=BasicItem.DefaultColour)
					{
						Doc.SelectionColor = TreItem.TextColour;
					}
					if(TreItem.Progress==100 && AppData.AppConf.UseGrayColour)
					{
                        Doc.SelectionColor = System.Drawing.SystemColors.GrayText;
					}
					CurStyle = FontStyle.Regular;
					if(TreItem.Italic)
					{
						CurStyle = CurStyle | FontStyle.Italic;
					}
					// A completed item is struck through unless the setting asks for the normal
					// font.
					if(TreItem.Progress == 100 && !AppData.AppConf.UseNormFont)
					{
						CurStyle = CurStyle | FontStyle.Strikeout;
					}
					try
					{
						// The styled font is disposed once the name is inserted, and the default
						// font is restored for the line break.
						MetaFont = new Font(Doc.Font,CurStyle);
						Doc.SelectionFont = MetaFont;
						Doc.SelectedText = TreItem.Name;
						Doc.SelectionFont = Doc.Font;
						Doc.SelectedText = "\n";
					}
					finally
					{
						if(MetaFont!=null)
						{
							MetaFont.Dispose();
						}
					}
					if(this.mIncludeLinks)
					{
						try
						{
							MetaFont = new Font(Doc.Font,FontStyle.Underline);
							Doc.SelectionFont = MetaFont;
							if(TreItem.HasLinks())
							{
								LinkEnum = TreItem.GetLinkEnumerator();
								while(LinkEnum.MoveNext())
								{
									// Links hold either items or strings. Items are listed by name
									// only while they are not deleted, and anything else is
									// treated as link text; both are shown blue and underlined.
									if(LinkEnum.Current.GetType()==typeof(StdItem))
									{
										LinkedItem = (StdItem)LinkEnum.Current;
										if(!LinkedItem.IsDeleted())
										{
											Doc.SelectionFont = MetaFont;
                                            Doc.SelectionColor = System.Drawing.Color.Blue;
                                            
											
											Doc.SelectedText = LinkedItem.Name;
											Doc.SelectedText = "\n";
										}
									}
									else
									{
										LinkText = (string)LinkEnum.Current;
										Doc.SelectionFont = MetaFont;
										Doc.SelectionColor = System.Drawing.Color.Blue;
										Doc.SelectedText = LinkText;
										Doc.SelectedText = "\n";
									}
								}
							}
						}
						finally
						{
							if(MetaFont!=null)
							{
								MetaFont.Dispose();
							}
						}
					}
					if(mIncludeNotes && TreItem.GetNoteSize()>0)
					{
						MemNote = AppData.CurFile.ConvertNoteForEdit(TreItem.GetNote());
						if(MemNote!=null)
						{
							if(AppData.CurFile.NoteType == NoteTypes.PlainText)
							{
								Stype = RichTextBoxStreamType.UnicodePlainText;
							}
							else
							{
								Stype = RichTextBoxStreamType.RichText;
							}
							Doc.SelectedRtf = NoteConv.StreamToRtfText(MemNote,Stype);
							Doc.SelectedText = "\n";
						}
					}
					break;
			}
		}
		private bool mIncludeLinks;

		public bool IncludeLinks
		{
			get
			{ 
				return mIncludeLinks;
			}
			set
			{ 
				mIncludeLinks = value;
			}
		}
		

		private bool mIncludeNotes;

		
		public bool IncludeNotes
		{
			get
			{ 
				return mIncludeNotes;
			}
			set
			{ 
				mIncludeNotes = value;
			}
		}
		

		/// <summary>
		/// Exports a view of the tree built by TextExport.GenerateView for the given grouping,
		/// instead of the tree itself.
		/// </summary>
		public bool ToRtf(string Filename,BasicItem Root,ViewType GrpType)
		{
			return this.ToRtf(Filename,TextExport.GenerateView(Root,GrpType));
		}
		public bool ToRtf(string Filename,BasicItem Root)
		{
			RichTextSupport.RichTextControl Controller = null;
            
			Doc = new RichTextBox();
            // Reading Handle makes the control create its window, so the native font can be set
            // before any text is added.
            Controller = new RichTextSupport.RichTextControl(this.Doc.Handle);
            
            Controller.SetControlFont(AppData.AppConf.NoteDefFontName,AppData.AppConf.NoteDefFontSize);

			NoteConv = new RtfConverter();
			// The root is written at level 0 with no indent, and its subtree from level 1.
			WriteItem(Root,0);
			ProcessBranch(Root,1);

			try
			{
				try
				{
					// Only IOException is caught here; it is shown and answered with false. Other
					// errors reach the caller after the finally block has disposed the converter
					// and the box.
					Doc.SaveFile(Filename,RichTextBoxStreamType.RichText);
				}
				catch(IOException FileErr)
				{
					MessageBox.Show(FileErr.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
			}
			finally
			{
				if(NoteConv!=null)
				{
					NoteConv.Dispose();
				}
				if(Doc!=null)
				{
					Doc.Dispose();
				}
			}
			return true;
		}

		private Font mDefFont;

		/// <summary>
		/// Uses mDefFont, the default note font of the settings, as the base font.
		/// </summary>
		public bool ExportViewNotes(string Filename,BasicItem Root)
		{
			
			Doc = new RichTextBox();
			Doc.Font = mDefFont;
			NoteConv = new RtfConverter();
			
			// The root's own name serves only as the path prefix; its note is not written, only
			// those of its descendants.
			DoBranchNote(Root,Root.Name);

			try
			{
				try
				{
					Doc.SaveFile(Filename,RichTextBoxStreamType.RichText);
				}
				catch(IOException FileErr)
				{
					MessageBox.Show(FileErr.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
			}
			finally
			{
				if(NoteConv!=null)
				{
					NoteConv.Dispose();
				}
				if(Doc!=null)
				{
					Doc.Dispose();
				}
			}
			return true;
		}
	}
}
