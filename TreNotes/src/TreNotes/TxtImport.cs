/*
 * Imports an indented plain-text outline as a new note file saved beside the source with the .tnx
 * extension. It returns the new file's path, or null when the user declines to overwrite or the
 * import fails. The first line names the root folder. Every further line must start with
 * whitespace, and its count of leading whitespace characters gives its depth, with one character
 * meaning a child of the root. Failures while reading or saving are shown in a message box rather
 * than thrown to the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TreNotes
{
	internal class TxtImport
	{
		

		public TxtImport()
		{
		}
		public string ImportTextList(string Filename,NoteTypes NoteType,short DefIcon)
		{
			AppRes Loader = new AppRes();
			string TextLine;
			StreamReader inFile = null;
			int CurLevel = 1;
			int LineNum = 1;
			int IndentEnd;
			int LineLevel = 0;
			StdItem NewItem = null;
			BasicItem Root;
			BasicItem CurItem;
			BasicItem CurParent;
			BasicItem HoldItem = null;
			DataFile AFile = null;
            StringBuilder AMsg = null;

            // Created times count on from the import time, a second an item.
            DateTime HoldTime = DateTime.Now;
            
			// The user is asked before an existing .tnx file is replaced, with No as the default
			// button.
			string NewName = Path.ChangeExtension(Filename,".tnx");
			if(File.Exists(NewName))
			{
				AMsg = new StringBuilder();
				AMsg.AppendFormat(Loader.GetString("AskOverwrite"),NewName);
				if(MessageBox.Show(AMsg.ToString(),Application.SafeTopLevelCaptionFormat,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.No)
				{
					return null;
				}
            }

			FileStream AStream = null;
			try
			{
				// The source is opened read-only with no sharing; closing the reader in finally
				// also releases this stream.
				AStream = new FileStream(Filename,FileMode.Open,FileAccess.Read,FileShare.None);
				inFile = new StreamReader(AStream);
				//Create a new folder as the root
                TextLine = inFile.ReadLine();
				Root = new FolderItem(TextLine);
				HoldItem = Root;
				CurItem = Root;
				CurParent = Root;
				//Process the text lines

				while(true)
				{
					TextLine = inFile.ReadLine();
					if(TextLine == null)
					{
						break;
					}
					// HoldItem keeps the previous line's item, which becomes the parent when the
					// next line is one level deeper.
					HoldItem = CurItem;
					++LineNum;
					//see how many whitespace characters there are
					IndentEnd = 0;
					LineLevel = 0;
					// Every whitespace character, tab or space, counts as one level.
					while(IndentEnd < TextLine.Length)
					{
						if(char.IsWhiteSpace(TextLine,IndentEnd))
						{
							++IndentEnd;
							++LineLevel;
						}
						else
						{
							break;
						}
					}
					if(LineLevel == 0)
					{
						// A line without indentation, including an empty line, is rejected with
						// its line number.
						throw new BadFormatException(string.Format(Loader.GetString("TextImpBadLine"),LineNum,TextLine));
					}
					//Remove the leading whitespace
					TextLine = TextLine.Substring(LineLevel);
					if(TextLine.Length==0)
					{
						// A line made only of whitespace is rejected as well.
						throw new BadFormatException(string.Format(Loader.GetString("TextImpBadLine"),LineNum,TextLine));
					}

					//Create a New item
					NewItem = new StdItem(DefIcon,TextLine);
                    CurItem = NewItem;
					//Force an ordering of the created times to make 
					//precise sorting possible
					HoldTime = HoldTime.AddSeconds(1);
					NewItem.CreatedTime = HoldTime;
					HoldTime = NewItem.CreatedTime;
					// Example: the lines " A", "  B", "   C", " D" put A under the root, B under A
					// and C under B, then pop twice so that D goes under the root again. A jump of
					// two or more levels deeper is rejected.
					if(CurLevel==LineLevel)
					{
						//Add at the current level
						CurParent.Add(NewItem);
					}
					else if(CurLevel+1==LineLevel)
					{
						//push a level
						CurParent = HoldItem;
						CurParent.Add(NewItem);
						++CurLevel;
					}
					else if(CurLevel>LineLevel)
					{
						//Pop a level
						while(CurLevel>LineLevel)
						{
							CurParent = CurParent.Parent;
							--CurLevel;
						}
						CurParent.Add(NewItem);
					}
					else
					{
						throw new BadFormatException(string.Format(Loader.GetString("TextImpBadLine"),LineNum,TextLine));
					}
				}

				AFile = new DataFile(Path.ChangeExtension(Filename,".tnx"),Root,NoteType);
				AFile.Save();
			}
			catch(IOException IOErr)
			{
				MessageBox.Show(IOErr.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
			catch(BadFormatException FmtEx)
			{
				MessageBox.Show(FmtEx.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
			}
			catch(Exception)
			{
                // Any other failure, such as an error while saving, gets a generic bad-format
                // message.
                MessageBox.Show(Loader.GetString("TextImpBadFmt"),Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return null;
            }
			finally
			{
				if(inFile!=null)
				{
					inFile.Close();
				}
			}

			return AFile.FileName;
		}
		#region Exception Class
		/// <summary>
		/// Carries the localised message with the line number that is shown to the user; it is
		/// caught within ImportTextList.
		/// </summary>
		protected class BadFormatException:Exception
		{
			public BadFormatException(string Msg):base(Msg)
			{
			}
		}
		#endregion
	}
}
