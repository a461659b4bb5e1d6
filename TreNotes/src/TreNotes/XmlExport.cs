/*
 * Serialises a note tree to XML. A ROOT element carries the format version and the root's name,
 * sort and expansion state. DoBranchXml nests one ITEM per child, holding the item's own stored
 * fields, its note text as CDATA in NOTE, and its children inside SUBITEMS. NOTE and SUBITEMS are
 * written empty when there is nothing to hold, so every ITEM has both. The file overload opens the
 * target and hands it to the stream overload, which picks the encoding from the settings and owns
 * the writer.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
	internal class XmlExport
	{
		private CommonData AppData;
		private RtfConverter NoteConv;
		private bool DoBranchXml(XmlTextWriter Doc,BasicItem Parent)
		{
			StdItem AItem = null;
			MemoryStream NoteStream;
			RichTextBoxStreamType StreamType;
			IEnumerator ChildEnum;
			NoteStream = null;
			ChildEnum = Parent.GetEnumerator();
			while(ChildEnum.MoveNext())
			{
				AItem = (StdItem)ChildEnum.Current;
				Doc.WriteStartElement("ITEM");
				AItem.Store(Doc,XmlVersion);
				if(AItem.GetNoteSize()>0)
				{
					NoteStream = AppData.CurFile.ConvertNoteForEdit(AItem.GetNote());
					if(NoteStream!=null)
					{
						Doc.WriteStartElement("NOTE");
						if(AppData.CurFile.NoteType == NoteTypes.PlainText)
						{
							StreamType = RichTextBoxStreamType.UnicodePlainText;
						}
						else
						{
							StreamType = RichTextBoxStreamType.RichText;
						}
						// The note is converted to text according to the file's note type and
						// written as CDATA.
						Doc.WriteCData(NoteConv.StreamToText(NoteStream,StreamType));
						Doc.WriteEndElement();
					}
					else
					{
						Doc.WriteElementString("NOTE",null);
					}
				}
				else
				{
					Doc.WriteElementString("NOTE",null);
				}
				if(AItem.Count > 0)
				{
					Doc.WriteStartElement("SUBITEMS");
					DoBranchXml(Doc,AItem);
					Doc.WriteEndElement();
				}
				else
				{
					Doc.WriteElementString("SUBITEMS",null);
				}
				Doc.WriteEndElement();
			}
			return true;
		}


		/// <summary>
		/// Written as the Version attribute and passed to each item's Store.
		/// </summary>
		public static int XmlVersion = 800;

		public XmlExport(CommonData ComData)
		{
			AppData = ComData;
		}

		public bool ToXml(string FileName,BasicItem Root)
		{
			bool Result;
			FileStream AFile = null;
			// FileMode.Create truncates any existing file. The file is closed here even when the
			// writer has already closed it.
			AFile = new FileStream(FileName,FileMode.Create,FileAccess.ReadWrite,FileShare.None);
            try
			{
				Result = ToXml(AFile, Root, true);
			}
			finally
			{
				AFile.Close();
			}
			return Result;
		}

		public bool ToXml(Stream AStream, BasicItem Root, bool bCloseStream)
		{
			XmlTextWriter Doc = null;
			Encoding AEncoding = null;
			try
			{
				// Setting 0 leaves the encoding null, in which case XmlTextWriter writes UTF-8;
				// other values index XmlEncoding.Types. An unusable encoding returns false before
				// anything is written.
				if (AppData.AppConf.XmlEncoding == 0)
				{
					AEncoding = null;
				}
				else
				{
					AEncoding = Encoding.GetEncoding(XmlEncoding.Types[AppData.AppConf.XmlEncoding]);
				}
			}
			catch(NotSupportedException EncErr)
			{
				MessageBox.Show(EncErr.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			catch(ArgumentException EncErr)
			{
				// An encoding name the platform does not know
				MessageBox.Show(EncErr.Message,Application.SafeTopLevelCaptionFormat,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}

			NoteConv = new RtfConverter();
			
			Doc = new XmlTextWriter(AStream,AEncoding);
			try
			{
				Doc.Formatting = Formatting.Indented;
				Doc.WriteStartDocument();
				Doc.WriteStartElement("ROOT");
				Doc.WriteAttributeString("Version",XmlVersion.ToString());
				Doc.WriteAttributeString("Name",Root.Name);
				Doc.WriteAttributeString("Sort",Root.SortKey.ToString());
				// Booleans are lower-cased so the attributes read "true" or "false".
				Doc.WriteAttributeString("SortAsc",Root.Ascending.ToString().ToLower());
				Doc.WriteAttributeString("Expanded",Root.Expanded.ToString().ToLower());
				DoBranchXml(Doc,Root);
				Doc.WriteEndElement();
				Doc.WriteEndDocument();
			}
			finally
			{
				// The writer is always flushed but closed only when asked, so a caller can keep
				// using a stream it passed in.
				Doc.Flush();
				if(bCloseStream)
				{
					Doc.Close();
				}
				if(NoteConv!=null)
				{
					NoteConv.Dispose();
				}
			}
			return true;
		}
	}
}
