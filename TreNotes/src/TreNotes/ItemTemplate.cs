/*
 * Holds named item presets and reads and writes them in binary form. TplItem extends StdItem with
 * a template name and a note type, reads itself from a stream in a layout that depends on the file
 * version, and copies its settings onto another item through ApplyTemplate. ItemTemplates keeps
 * the presets in an ArrayList and loads or saves the whole set from one file: an int32 version, an
 * int32 count, then each template in turn. Save always writes version 610, so a saved file is read
 * back through the layout that puts the name first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UltraWinTree;
using System.Collections.Generic;
using Infragistics.Win;
using System.Security.Permissions;
using System.Text;
using System.Security;

namespace TreNotes
{
    class TplItem : StdItem
    {
        private string mTemplateName;
        private NoteTypes mNoteType;

        public TplItem(BinaryReader Reader, int iVersion)
        {
            // Restore the template itself first for backword compatiability
            if (iVersion <= 553)
            {
                Restore(Reader, iVersion);
            }

            // Now restore the template name
            mTemplateName = BinaryHelper.RestoreString(Reader);

            // Now get the note type
            switch (Reader.ReadInt16())
            {
                case (int)NoteTypes.PlainText:
                    mNoteType = NoteTypes.PlainText;
                    break;
                case (int)NoteTypes.RichInk:
                    mNoteType = NoteTypes.RichInk;
                    break;
                case (int)NoteTypes.RichTextFormat:
                    mNoteType = NoteTypes.RichTextFormat;
                    break;
            }

            // Restore the template itself again after !!!
            if (iVersion > 553)
            {
                Restore(Reader, iVersion);
            }
        }

        public TplItem()
        {
            mNoteType = NoteTypes.PlainText;
        }

        public string TemplateName
        {
            get
            {
                return mTemplateName;
            }
            set
            {
                mTemplateName = value;
            }
        }

        public NoteTypes NoteType
        {
            get
            {
                return mNoteType;
            }
            set
            {
                mNoteType = value;
            }
        }

        public override int CompareTo(object obj)
        {
            TplItem rhs = null;
            rhs = obj as TplItem;
            // Compares template names with the culture-sensitive String.CompareTo. obj must be a
            // TplItem; otherwise rhs is null and the dereference throws.
            return mTemplateName.CompareTo(rhs.mTemplateName);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Store(BinaryWriter Writer, int iVersion)
        {
            // Save the separate parts first
            BinaryHelper.StoreString(Writer, mTemplateName);
            // Written as an Int16 to match the ReadInt16 in the reading constructor.
            Writer.Write((Int16)mNoteType);

            // The base item data goes last, matching the read path for versions above 553.
            if (!base.Store(Writer, iVersion))
                return false;

            return true;
        }

        public override string ToString()
        {
            return mTemplateName;
        }

        // Helper function to apply a template onto a content
        public void ApplyTemplate(StdItem Target)
        {
            // Copies the item's display and scheduling fields; the template name and note type are
            // not copied.
            Target.Name = mName;
            Target.Icon = mIcon;
            Target.Category = mCategory;
            Target.TaskTime = mTaskTime;
            Target.TimeType = mTimeType;
            Target.TextColour = mColour;
            Target.DueDate = mDueDate;
            Target.Progress = mProgress;
            Target.StatusType = mStatusType;
            Target.Priority = mPriority;
            Target.ShowIcon = mShowIcon;
            Target.AutoStatus = mAutoStatus;
            Target.Italic = mItalic;
            Target.Bold = mBold;

            // Apply the note if any
            if (mNoteSize > 0)
            {
                // A template with no note (size 0) leaves the target's existing note as it was.
                Target.SetNote(mNoteSize, mInkNote);
            }
        }
    }

    class ItemTemplates
    {
        private ArrayList mTemplates;

        public ItemTemplates()
        {
            mTemplates = new ArrayList();
        }

        public ArrayList Templates
        {
            get
            {
                // Returns the live list, so callers add and remove templates through it; the
                // private setter does nothing.
                return mTemplates;
            }
            private set // To stop exposing mTemplates
            {
            }
        }

        public void DeleteAll()
        {
            mTemplates.Clear();
        }

        public TplItem GetTemplate( int iIndex)
        {
            // Throws on an index out of range or on an entry that is not a TplItem.
            return (TplItem)mTemplates[iIndex];
        }

        /// <summary>
        /// CreateDirectory returns the folder's DirectoryInfo whether or not the folder already
        /// existed, so the path can always be built.
        /// </summary>
        public static string GetTemplateFile()
        {
            // The folder is always there on Windows; elsewhere it may have to be made.
            return Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Templates)).FullName + "\\TreNotes.ttp";
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Load(string Filename)
        {
            BinaryReader Reader = null;
            TplItem Temp = null;

            try
            {

                // FileShare.None makes the open fail with an IOException while another handle
                // holds the file, and that error goes to the IOException handler below.
                FileStream TheFile = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.None);
                // The Unicode encoding must match the one Save uses, or the strings will not read
                // back.
                Reader = new BinaryReader(TheFile, new UnicodeEncoding());

                // Fill the template tree order
                int iVersion = Reader.ReadInt32();

                int iTotal = Reader.ReadInt32();
                // The list is replaced before any item is read, so a failure partway through
                // leaves only the templates read so far.
                mTemplates = new ArrayList(iTotal);

                for (int i = 0; i < iTotal; i++)
                {
                    Temp = new TplItem(Reader, iVersion);
                    Templates.Add(Temp);
                }

                // Everything went OK
                return true;
            }
            // Catch file not found a special case, as it will happen in normal circumstances
            catch (FileNotFoundException)
            {
                // New file we're happy
                return true;
            }
            catch (IOException ex)
            {
                // A truncated file raises EndOfStreamException, which is an IOException, so it is
                // reported here and Load returns false.
                MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Save(string Filename)
        {
            BinaryWriter Writer = null;
            System.Collections.IEnumerator enumTemplate = null;
            TplItem Temp = null;
            try
            {

                // FileMode.Create replaces any existing file with an empty one.
                FileStream TheFile = new System.IO.FileStream(Filename, FileMode.Create, FileAccess.Write, FileShare.None);
                Writer = new BinaryWriter(TheFile, new UnicodeEncoding());

                // Fill the template tree order
                int iVersion = 610;
                Writer.Write(iVersion);

                // Write the templates count
                int iTotal = Templates.Count;
                Writer.Write(iTotal);

                // Now for each child item add the item and any of its children
                enumTemplate = mTemplates.GetEnumerator();
                while (enumTemplate.MoveNext())
                {
                    Temp = (TplItem)enumTemplate.Current;

                    // The result of Store is ignored, so Save returns true once the loop finishes
                    // without an exception.
                    Temp.Store(Writer, iVersion);
                }

                // Everything went OK
                return true;
            }

            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return false;
            }
            finally
            {
                if (Writer != null) Writer.Close();
            }
        }
    }
}
