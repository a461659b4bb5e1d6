/*
 * Imports an XML outline into a new .tnx data file written beside the source file. ImportXml loads
 * the schema ItemImport.xsd from the startup folder and validates the input while loading it, with
 * OnValidationError collecting each problem into ValidateErr. It then checks the ROOT element and
 * its Version attribute, builds a root FolderItem and a DataFile, and calls ProcessBranch to turn
 * each ITEM element into a StdItem. ProcessBranch fills ItemNames and LinkOwners, and ImportXml
 * uses both to resolve Item links before saving. Each failure shows a message box and makes
 * ImportXml return null.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace TreNotes
  {
  /// <summary>
  /// Disposable because it owns the RtfConverter that the constructor creates.
  /// </summary>
  internal class XmlImport : IDisposable
    {
    /// <summary>
    /// Thrown when an element is not ITEM or ROOT, or when Version is missing; both methods catch
    /// it and show the BadXmlFormat resource string.
    /// </summary>
    public class InvalidFormatException : Exception
      {
      }

    protected RtfConverter Conv;
    protected short DefaultIcon;
    protected Hashtable WriteTimes;
    /// <summary>
    /// Holds one line per validation event; ImportXml aborts after Doc.Load if anything was
    /// appended.
    /// </summary>
    protected StringBuilder ValidateErr;
    protected CommonData AppData;
    // The first item of each name, which an Item link of that name leads to.
    protected Hashtable ItemNames;
    /// <summary>
    /// Items that have links are kept here so that links are resolved only after the whole tree
    /// exists, since a link may name an item that appears later in the file.
    /// </summary>
    protected ArrayList LinkOwners;

    /// <summary>
    /// This is recursive, and each level catches its own errors. It returns false after the
    /// warning, which stops the import.
    /// </summary>
    protected bool ProcessBranch(XmlNodeList Children, int iVersion, BasicItem Parent, NoteTypes NoteType)
      {
      byte[] Buffer;
      UnicodeEncoding Encoding;

      AppRes Res = new AppRes();
      Encoding = new UnicodeEncoding();

      try
        {
        foreach (XmlNode Child in Children)
          {
          StdItem NewItem;

          // Any child node not named ITEM stops the import, including an XML comment, whose Name
          // is "#comment".
          if (String.CompareOrdinal(Child.Name, "ITEM") != 0)
            {
            throw (new InvalidFormatException());
            }

          NewItem = new StdItem(Child, iVersion, DefaultIcon,
            ItemIcons.GetCount());

          switch (NoteType)
            {
            case NoteTypes.PlainText:
              // UnicodeEncoding.GetBytes writes UTF-16 little-endian bytes without a byte-order
              // mark, so "Hi" becomes 4 bytes.
              Buffer = Encoding.GetBytes(Child["NOTE"].InnerText);

              NewItem.SetNote(Buffer.Length, Buffer);
              break;

            case NoteTypes.RichTextFormat:
              {

              // The converter's output bytes are stored as they are, while the RichInk case below
              // passes the same stream through DataFile.ConvertNoteForSave.
              MemoryStream Stream = Conv.TextToRtfStream
                (Child["NOTE"].InnerText);

              Buffer = Stream.ToArray();

              NewItem.SetNote(Buffer.Length, Buffer);
              break;
              }

            case NoteTypes.RichInk:
              {
              MemoryStream Stream = Conv.TextToRtfStream
                (Child["NOTE"].InnerText);

              Buffer = DataFile.ConvertNoteForSave(NoteTypes.RichInk, Stream);

              NewItem.SetNote(Buffer.Length, Buffer);
              break;
              }
            }

          Parent.Add(NewItem);
          // The first item with a given name is the one kept; later items with the same name stay
          // in the tree, but Item links resolve only to the first.
          if (!ItemNames.ContainsKey(NewItem.Name))
            ItemNames.Add(NewItem.Name, NewItem);
          if (NewItem.HasLinks())
            LinkOwners.Add(NewItem);

          // A missing NOTE or SUBITEMS element raises NullReferenceException, which the handler
          // below reports. A level that failed has warned already, and every level above it fails
          // too.
          if (Child["SUBITEMS"].HasChildNodes)
            {
            // NewItem becomes the parent, so the SUBITEMS children nest under it, and a false
            // result from any depth unwinds every level.
            if (!this.ProcessBranch(Child["SUBITEMS"].ChildNodes, iVersion,
              NewItem, NoteType))
              return (false);
            }
          }
        }
      catch (XmlException Except)
        {
        MessageBox.Show(Except.Message, Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return (false);
        }
      catch (XmlImport.InvalidFormatException)
        {
        MessageBox.Show(Res.GetString("BadXmlFormat"), Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return (false);
        }
      catch (NullReferenceException ExceptNull)
        {
        // The stack trace is appended because the message alone does not show which element was
        // missing.
        MessageBox.Show((ExceptNull.Message + ExceptNull.StackTrace), Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return (false);
        }

      return (true);
      }

    public XmlImport(CommonData AppDataIn)
      {
      DefaultIcon = AppDataIn.AppConf.ImportDefaultIcon;
      AppData = AppDataIn;

      Conv = new RtfConverter();
      }

    private void DisposeManaged()
      {
      if (Conv != null)
        Conv.Dispose();
      }

    public string ImportXml(string Filename, NoteTypes NoteType)
      {
      XmlDocument Doc = null;
      string FullName;
      StringBuilder FilenameBuffer;
      XmlReaderSettings ReadSettings = null;
      XmlReader Reader = null;
      XmlElement Root;
      string RootTitle;
      FolderItem RootItem;
      DataFile NewFile;
      int iVersion;
      XmlSchemaSet XmlSet = null;

      // The tables are recreated on each call, so a second import on the same instance cannot
      // resolve links into items from an earlier file.
      WriteTimes = new Hashtable();
      ItemNames = new Hashtable();
      LinkOwners = new ArrayList();
      AppRes Res = new AppRes();

      ValidateErr = new StringBuilder();

      XmlSet = new XmlSchemaSet();
      FilenameBuffer = new StringBuilder(Application.StartupPath);

      try
        {
        // Only XmlSchemaException is caught here, so the schema must load before any input is
        // read.
        FilenameBuffer.Append("\\ItemImport.xsd");

        XmlTextReader SchemaReader = new XmlTextReader(FilenameBuffer.ToString());
        XmlSet.Add("item-schema", SchemaReader);
        SchemaReader.Close();

        }
      catch (XmlSchemaException XmlExceptSchem)
        {
        MessageBox.Show(XmlExceptSchem.Message, Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return (null);
        }

      ReadSettings = new XmlReaderSettings();
      ReadSettings.ValidationType = ValidationType.Schema;
      ReadSettings.Schemas = XmlSet;
      ReadSettings.ValidationEventHandler += new ValidationEventHandler(OnValidationError);

      Doc = new XmlDocument();

      // The output keeps the input's folder and name with the extension replaced, so notes.xml
      // becomes notes.tnx.
      FullName = Path.ChangeExtension(Filename, ".tnx");

      if (File.Exists(FullName))
        {
        StringBuilder Bldr = new StringBuilder();

        Bldr.AppendFormat(Res.GetString("AskOverwrite"), FullName);

        // No is the default button, so pressing Enter leaves the existing file alone.
        if (MessageBox.Show(Bldr.ToString(), Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.YesNo, MessageBoxIcon.Question,
          MessageBoxDefaultButton.Button2) == DialogResult.No)
          {       
          return (null);
          }
        }
      
      try
        {
        Reader = XmlReader.Create(Filename, ReadSettings);

        Doc.PreserveWhitespace = false;
        Doc.Load(Reader);

        // Validation errors do not throw while a handler is attached; loading finishes first, and
        // the collected text is shown here.
        if (ValidateErr.Length > 0)
          {
          MessageBox.Show(ValidateErr.ToString(), Application.SafeTopLevelCaptionFormat,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return (null);
          }

        Root = Doc.DocumentElement;

        if (String.CompareOrdinal(Root.Name, "ROOT") != 0)
          {
          throw (new InvalidFormatException());
          }

        if (Doc.DocumentElement.Attributes["Version"] == null)
          {
          throw (new InvalidFormatException());
          }
        else
          {
          iVersion = Convert.ToInt32(Doc.DocumentElement.Attributes["Version"].Value);

          // Files with a Version below 800 are rejected before any item is built.
          if (iVersion < 800)
            {
            MessageBox.Show(Res.GetString("XmlVerNotValid"), 
              Application.SafeTopLevelCaptionFormat, MessageBoxButtons.OK,
              MessageBoxIcon.Warning);
            return (null);
            }
          }

        // A missing Name attribute raises NullReferenceException, which is caught below; longer
        // titles are cut to their first 128 characters.
        RootTitle = Doc.DocumentElement.Attributes["Name"].Value;

        if (RootTitle.Length > 128)
          {
          RootTitle = RootTitle.Substring(0, 128);
          }

        RootItem = new FolderItem(RootTitle);

        // The DataFile is only created in memory here; nothing is written until Save, so a failure
        // in ProcessBranch leaves no output file.
        NewFile = new DataFile(FullName, RootItem, NoteType);

        if (!ProcessBranch(Root.ChildNodes, iVersion, RootItem, NoteType))
          return (null);

        // An Item link without an item of its name is dropped when the file is saved.
        foreach (StdItem Owner in LinkOwners)
          {
          IEnumerator Links = Owner.GetLinkEnumerator();
          while (Links.MoveNext())
            {
            LinkItem Link = (LinkItem)Links.Current;
            // The first character of the link text is skipped, and the rest must match an item
            // name exactly, since Hashtable string keys are compared case-sensitively.
            if (Link.Type == LinkItem.LinkTypes.Item && ItemNames.ContainsKey(Link.Link.Substring(1)))
              Link.ItemLink = (BasicItem)ItemNames[Link.Link.Substring(1)];
            }
          }

        // Saving happens only after the whole tree is built and the links are resolved.
        NewFile.Save();
        }
      catch (XmlException Except)
        {
        MessageBox.Show(Except.Message, Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return (null);
        }
      catch (XmlImport.InvalidFormatException)
        {
        MessageBox.Show(Res.GetString("BadXmlFormat"), Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return (null);
        }
      catch (NullReferenceException ExceptNull)
        {
        MessageBox.Show((ExceptNull.Message + ExceptNull.StackTrace), Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return (null);
        }
      catch (IOException ExceptIO)
        {
        MessageBox.Show(ExceptIO.Message, Application.SafeTopLevelCaptionFormat,
          MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return (null);
        }
      finally
        {
        // Runs on every path, including the early returns inside the try block, so the input file
        // is released.
        if (Reader != null)
          Reader.Close();
        }

      // Reached only on success, and returns the full .tnx path.
      return (NewFile.FileName);
      }

    public void OnValidationError(object sender, System.Xml.Schema.ValidationEventArgs args)
      {
      // Each entry looks like "Line: 3, Position: 5: message" followed by CRLF, so several errors
      // fit in one message box.
      ValidateErr.AppendFormat("Line: {0}, Position: {1}: {2}\r\n",
        args.Exception.LineNumber, args.Exception.LinePosition,
        args.Message);
      }

    /// <summary>
    /// With disposing false nothing is released, because the converter is a managed object.
    /// </summary>
    protected virtual void Dispose(bool disposing)
      {
      if (disposing)
        {
        // Free managed resources.
        DisposeManaged();
        }
      }

    public void Dispose()
      {
      Dispose(true);
      GC.SuppressFinalize(this);
      }
    }
  }
