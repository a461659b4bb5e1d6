/*
 * Prints a rich text box page by page, offers a dialog for choosing a new note type, and exports a
 * tree of items to a text file. RichTextPrintDoc keeps the index of the next character to print
 * between page callbacks. It resets that index when printing begins and has RichTextHelpers end
 * its formatting when printing ends. TextExport writes one of three things: an indented outline of
 * item names, each item's links, or each item's note text. Before writing, GenerateView can
 * regroup the outline into folders by category, due date, priority or progress. Separators come
 * from the configuration reached through CommonData, which TextExportForm edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TreNotes
{
    /// <summary>
    /// Prints the whole text of one RichTextBox through the Infragistics print document, starting
    /// each page where the previous page stopped.
    /// </summary>
    class RichTextPrintDoc : Infragistics.Win.Printing.UltraPrintDocument
    {
        //Stores the first character to print during each page.
        int CharBegin ;
        private RichTextBox Ctrl;

        public RichTextPrintDoc(RichTextBox RtfBox)
            : base()
        {
            // The box is kept so that every page and the end of printing work on the same control.
            Ctrl = RtfBox;
            //Set Ultra printdoc header/footer.
            Header.TextRight = "[Date Printed] [Time Printed]";
            Footer.TextRight = "[Page #]";

        }


        #region Overrides
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // Resetting here makes each print job, including a repeat print of the same document,
            // start at the first character.
            CharBegin = 0 ;
            base.OnBeginPrint(e);

        }

        protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // Runs after the last page, so that RichTextHelpers can end the range formatting that
            // FormatRange used on the control.
            RichTextHelpers.EndFormatRange(Ctrl );
            base.OnEndPrint(e);
        }


        protected override void OnPrintPageBody(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // FormatRange lays out text from CharBegin toward TextLength on this page and returns
            // the index of the first character that did not fit, which is where the next page
            // starts. For example, with 5000 characters, if the first page holds 1800 it returns
            // 1800 and a second page follows.
            CharBegin = RichTextHelpers.FormatRange(Ctrl, false, e,CharBegin,Ctrl.TextLength); 
            // Pages continue until the returned index reaches the end of the text; an empty box
            // gives a single page.
            e.HasMorePages = (CharBegin < Ctrl.TextLength);
            base.OnPrintPageBody(e);
        }

        #endregion
    }


    /// <summary>
    /// Modal dialog for choosing the note type of a new file; the choice is read from NoteType
    /// after OK.
    /// </summary>
    class NewFileForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton RichText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton RichInk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton PlainText;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only by the OK handler; after Cancel it keeps whatever value it had before.
        /// </summary>
        public NoteTypes NoteType;

        public NewFileForm(CommonData AppData, short AType)
            : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Rich Ink can be chosen only when the ink control has loaded and the app runs in
            // Full mode. A preselected Rich Ink stays checked even when disabled.
            RichInk.Enabled = AppData.InkCtrlLoaded && AppData.AppConf.FeatureMode == FeatureModes.Full;
            // An AType that matches none of the cases leaves the designer default, Plain Text,
            // checked.
            switch (AType)
            {
                case (short)NoteTypes.PlainText:
                    PlainText.Checked = true;
                    break;
                case (short)NoteTypes.RichInk:
                    RichInk.Checked = true;
                    break;
                case (short)NoteTypes.RichTextFormat:
                    RichText.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// components stays null unless the designer adds to it, so the check avoids calling
        /// Dispose on null.
        /// </summary>
        private void DisposeComponents() {
            if( (components != null) ) {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.RichText = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.RichInk = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.PlainText = new System.Windows.Forms.RadioButton();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.RichText);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.RichInk);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.PlainText);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(284, 235);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Note Type";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(32, 190);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 33);
            this.label3.TabIndex = 5;
            this.label3.Text = "Supports formatting but NOT voice recordings, or drawings.";
            // 
            // RichText
            // 
            this.RichText.AutoSize = true;
            this.RichText.Location = new System.Drawing.Point(15, 170);
            this.RichText.Name = "RichText";
            this.RichText.Size = new System.Drawing.Size(70, 17);
            this.RichText.TabIndex = 4;
            this.RichText.TabStop = true;
            this.RichText.Text = "&Rich Text";
            this.RichText.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(32, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(235, 58);
            this.label2.TabIndex = 3;
            this.label2.Text = "Supports formatting, voice recordings, and drawings.  Desktop TreNotes does not s" +
                "upport editing notes with voice recordings, or drawings.";
            // 
            // RichInk
            // 
            this.RichInk.AutoSize = true;
            this.RichInk.Location = new System.Drawing.Point(15, 89);
            this.RichInk.Name = "RichInk";
            this.RichInk.Size = new System.Drawing.Size(63, 17);
            this.RichInk.TabIndex = 2;
            this.RichInk.TabStop = true;
            this.RichInk.Text = "Rich &Ink";
            this.RichInk.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 47);
            this.label1.TabIndex = 1;
            this.label1.Text = "Does not support formatting, voice recordings, or drawings. Use the least amount" +
                " of storage spaces.";
            // 
            // PlainText
            // 
            this.PlainText.AutoSize = true;
            this.PlainText.Checked = true;
            this.PlainText.Location = new System.Drawing.Point(15, 20);
            this.PlainText.Name = "PlainText";
            this.PlainText.Size = new System.Drawing.Size(72, 17);
            this.PlainText.TabIndex = 0;
            this.PlainText.TabStop = true;
            this.PlainText.Text = "Plain &Text";
            this.PlainText.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(304, 13);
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
            this.CancelBtn.Location = new System.Drawing.Point(304, 41);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // NewFileForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(406, 263);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewFileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New File...";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The three radio buttons share one group box, so only one is checked and exactly one of
        /// these assignments takes effect. OKBtn has DialogResult.OK, so the form closes after this
        /// handler runs.
        /// </summary>
        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            if (PlainText.Checked)
                NoteType = NoteTypes.PlainText;

            if (RichInk.Checked)
                NoteType = NoteTypes.RichInk;
            
            if (RichText.Checked)
                NoteType = NoteTypes.RichTextFormat;
        }

        #region Overrides
        /// <summary>
        /// When disposing, the designer components are freed first and base.Dispose still runs if
        /// that throws.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
                base.Dispose( disposing );
        }
        #endregion
    }

    /// <summary>
    /// Writes a tree of items to Filename as text, in outline, link or note form, using the
    /// separators from AppData.AppConf.
    /// </summary>
    class TextExport
    {
        /// <summary>
        /// The index into this array is the ExportOtherSeparator setting. TextExportForm fills its
        /// combo with these same strings in this order, so a selected index maps straight to a
        /// separator.
        /// </summary>
        public static string[] OtherSeps = { ":", "\\", "/", ",", "|" , "-"};

        private string Filename;
        private bool mUnicode;
        private bool mDefaultView;
        private CommonData AppData;
        private RtfConverter NoteConv;

       /// <summary>
       /// Writes each child of Parent on its own line, prefixed by the view separator repeated
       /// iLevel times, and recurses so that children follow their parent. For example, with a tab
       /// separator, "A" at level 1 gives "\tA" and its child "B" gives "\t\tB". The only false
       /// result passed up comes from a deeper call.
       /// </summary>
       private bool DoBranchText(StreamWriter Writer , BasicItem Parent, int iLevel)
        {
            System.Collections.IEnumerator myEnumerator;
            BasicItem Item;
            StringBuilder LocalStr  ;
            string Sep;

            Item  = null;
            Sep   = null;
 
            myEnumerator = Parent.GetEnumerator ();
            Sep = GetViewSeparator();

            while ( myEnumerator.MoveNext () !=  false ) 
            {
                Item  = (BasicItem)myEnumerator.Current;
                //insert the separators, and display item, level counts for the number of separators
                LocalStr  = new StringBuilder ();
                for (int i = 0; i < iLevel; i++)
                    if ( Sep.Length != 0 )
                        LocalStr.Append (Sep);

                LocalStr.Append ( Item.Name );
                Writer.WriteLine (LocalStr.ToString ());
                //if there are items, recurse
                if (  Item.Count >  0 )
                    if (  DoBranchText ( Writer , Item , iLevel + 1 )   == false ){
                        return false  ;
                    }
            }
            return true   ;
        }

        /// <summary>
        /// For each item, writes its path, then its links one per line (or the "None" string), then
        /// a blank line. The path is ParentName plus the other separator plus the item name.
        /// Passing TmpStr to the recursive call makes paths build up: with ":" and root "Notes", an
        /// item gives "Notes:Work" and its child gives "Notes:Work:Call". Every child is cast to
        /// StdItem.
        /// </summary>
        private bool DoBranchLink (StreamWriter Writer , BasicItem Parent, string ParentName)
        {
            LinkItem tmpLink;
            StdItem Item;
            string TmpStr;
            StdItem tmpLinkedItem ;
            System.Collections.IEnumerator myEnumerator;
            System.Collections.IEnumerator myLinkEnumerator;
            string sTemp;
            string NoneStr=null;
            AppRes appres =null;

            Item  = null;
            myLinkEnumerator  = null;
            TmpStr   = null;
            tmpLink   = null;
            tmpLinkedItem   = null;

            myEnumerator = Parent.GetEnumerator ();
            appres = new AppRes() ;
            NoneStr = appres.GetString("None");

            while ( myEnumerator.MoveNext () !=  false ) 
            {
                Item  = (StdItem)myEnumerator.Current;

                TmpStr = GetOtherSeparatorStr ( ParentName );
                TmpStr = TmpStr +  Item.Name  ;
                Writer.WriteLine (TmpStr);
                    
                //write out all the links associated with this item
                if ( Item.HasLinks () )
                {
                    myLinkEnumerator = Item.GetLinkEnumerator ();
                    while ( myLinkEnumerator.MoveNext () !=  false ) 
                    {
                        tmpLink  = (LinkItem)myLinkEnumerator.Current;

                        // A link to another item prints that item's name, and prints nothing when
                        // the linked item is deleted. Any other link prints its name with its
                        // target in parentheses.
                        if ( tmpLink.ItemLink != null )
                        {
                            tmpLinkedItem  = (StdItem)tmpLink.ItemLink;

                            //but a check that is not deleted
                            if ( tmpLinkedItem.IsDeleted () == false )
                                Writer.WriteLine (tmpLinkedItem.Name);
                        }
                        else
                        {
                            // For phone links the first three characters of Link are dropped
                            // before printing.
                            if (tmpLink.Type == LinkItem.LinkTypes.Phone)
                                sTemp = tmpLink.Link.Substring (3);
                            else
                                sTemp = tmpLink.Link;
                            
                            Writer.WriteLine (string.Format("{0} ({1})",tmpLink.Name,sTemp));
                        }
                    }

                    // The blank line follows the links of each item.
                    Writer.WriteLine (); //separate link names with space
                }
                else
                {
                    Writer.WriteLine (NoneStr);
                    Writer.WriteLine ();
                }

                //if there are items, recurse
                if (  Item.Count >  0 )
                    if (  DoBranchLink ( Writer , Item , TmpStr )   == false ){
                        return false  ;
                    }
            }
            return true   ;
        }

        /// <summary>
        /// Writes each item's path as DoBranchLink does, followed by its note as plain text, or the
        /// "None" string when the note size is zero, then a blank line.
        /// </summary>
        private bool  DoBranchNote (StreamWriter Writer , BasicItem Parent, string ParentName)
        {
            StdItem Item  ;
            string TmpStr;
            System.Collections.IEnumerator myEnumerator;
            MemoryStream TmpStrm;
            string sTemp;
            string NoneStr = null;
            AppRes res =null;

            myEnumerator = Parent.GetEnumerator ();
            res = new AppRes () ;
            NoneStr = res.GetString("None");

            while ( myEnumerator.MoveNext () !=  false ) 
            {
                Item  = (StdItem)myEnumerator.Current;
                TmpStr = GetOtherSeparatorStr ( ParentName );
                TmpStr = TmpStr + Item.Name   ;
                Writer.WriteLine (TmpStr);

                //write out the decoded note associated with this item
                if (  Item.GetNoteSize () > 0 )
                {
                    //convert a note from disk to a note used for editing
                    TmpStrm = AppData.CurFile.ConvertNoteForEdit  (Item.GetNote ());
                    // If the conversion returns null, only the path and the blank line are
                    // written, without "None".
                    if ( TmpStrm != null )
                    {
                        RichTextBoxStreamType NoteFormat;

                        // The stream format depends on the current file's note type, not on the
                        // item: plain-text files give Unicode plain text, and every other type is
                        // read as RTF.
                        if (AppData.CurFile.NoteType == NoteTypes.PlainText )
                            NoteFormat = RichTextBoxStreamType.UnicodePlainText;
                        else
                            NoteFormat = RichTextBoxStreamType.RichText;

                        //convert rich text to viewable text
                        sTemp = NoteConv.StreamToText(TmpStrm, NoteFormat );
                        
                        // Converted text breaks lines with "\n"; replacing it with the writer's
                        // NewLine makes note lines end the same way as the lines the writer adds.
                        sTemp = sTemp.Replace ("\n", Writer.NewLine );
                        
                        Writer.WriteLine (sTemp);
                    }
                }
                else
                {
                    Writer.WriteLine (NoneStr );
                }
                Writer.WriteLine ();

                //if there are items, recurse
                if (  Item.Count >  0 )
                    if (  DoBranchNote ( Writer , Item , TmpStr )   == false)
                        return false  ;
            }
            return true   ;
        }

        /// <summary>
        /// Maps ExportViewSeparator to a string: 0 gives empty, 1 gives a tab, and n of 2 or more
        /// gives n-1 spaces from padding an empty string. For example, 3 gives two spaces, matching
        /// the "2 spaces" entry at index 3 in TextExportForm.
        /// </summary>
        private string GetViewSeparator ()
        {
            string s=null ;

            s = String.Empty ;
            
            switch ( AppData.AppConf.ExportViewSeparator){
                    
                case 0: //padding - none
                    break;
                    
                case 1://1 Tab 
                    s = "\t" ;
                    break;
                    
                default:
                    s = s.PadRight (AppData.AppConf.ExportViewSeparator-1);
                    break;
            }

            return s;
        }

        //as we move down and reach an item with an attribute that we dont have, create that new tree item in the newer tree.
        static void ProcessViewBranch (BasicItem Root, ViewType GrpType, BasicItem Parent, bool bRecursive)
        {
            // Places a clone of each child of Parent into the folder under Root that
            // GetAltParentFolder picks for it. When bRecursive is set, descendants are visited
            // too, and each descendant goes to its own folder, chosen by its own attributes rather
            // than its parent's.
            StdItem AItem;
            StdItem CloneItem;
            System.Collections.IEnumerator myEnumerator;
             
            AItem  = null;
            
            myEnumerator = Parent.GetEnumerator ();
            while ( myEnumerator.MoveNext () !=  false ) 
            {
                AItem  = (StdItem)myEnumerator.Current;
                
                // Only the clone is added under Root; AItem itself is not handed to Add.
                CloneItem = (StdItem)AItem.Clone();
                GetAltParentFolder (Root , AItem , GrpType).Add(CloneItem);
            
                //if there are items, recurse
                if (  AItem.Count >  0 && bRecursive )
                    ProcessViewBranch ( Root , GrpType , AItem, bRecursive)   ;
            }
                        
        }

        //it returns the top level folder which should be a decendant of the 'root' visual treeview
        //the top level values of those nodes depend on the initial view that is been selected.
        static BasicItem GetAltParentFolder ( BasicItem Root , StdItem AItem , ViewType GrpType )
        {
            // Builds a folder name from the attribute chosen by GrpType, searches Root's direct
            // children for a folder with exactly that name, and creates one if none matches. For
            // example, PriorityView with priority 2 gives the "Priority" resource string followed
            // by " 2", and ProgressView with 50 gives "50%".
            StdItem FItem  ; //user folder item, to be created
            string ItemName;
            AppRes  ApRes =null;
            string NoCate=null;
            string NoDue=null;
            string sPriority=null;
            System.Collections.IEnumerator myEnumerator;

            ItemName = null;
            FItem  = null; 
            ApRes = new AppRes ()  ;
            NoCate = ApRes.GetString ("NoCate") ;
            NoDue = ApRes.GetString ("NoDue") ;
            sPriority = ApRes.GetString ("Priority") ;
            myEnumerator  = null;

            // Any other view, such as DefaultView, leaves ItemName null.
            switch ( GrpType ){
                    
                case ViewType.CategoryView:
                    ItemName = AItem.Category;
                    
                    if (ItemName == null || ItemName.Length == 0 )
                        ItemName = NoCate;
                    
                    break;
                    
                case ViewType.DueDateView:
                    
                    // DueDate equal to DateTime.MinValue counts as having no due date.
                    if ( AItem.DueDate == DateTime.MinValue )
                        ItemName = NoDue ;
                    else
                        ItemName = AItem.DueDate.ToLongDateString ();
                    break;
                    
                case ViewType.PriorityView:
                    
                    ItemName = sPriority +" "+ AItem.Priority .ToString () ;
                    break;
                    
                case ViewType.ProgressView:
                    
                    ItemName = AItem.Progress  + "%";
                    break;
            }
            
            // This is a linear scan of Root's direct children, which are cast to StdItem. FItem is
            // cleared after each miss, so it is null after the loop when no folder matched.
            myEnumerator = Root.GetEnumerator () ;
            while ( myEnumerator.MoveNext () !=  false ) 
            {
                FItem  = (StdItem)myEnumerator.Current ;
                
                //this folder matches
                if ( string.Compare ( FItem.Name , ItemName ) == 0 )
                    break ; //found
                
                //go to the next user folder
                FItem  = null ;
            }
            
            //item was not found so create new one
            if ( FItem  == null )
            {
                // A new folder takes the attributes of the first item placed in it.
                FItem  = new StdItem (0 , ItemName );
                Root.Add ( FItem   ) ;
                
                FItem.Category =  AItem.Category ;
                FItem.DueDate =  AItem.DueDate;
                FItem.Priority =  AItem.Priority;
                FItem.Progress =  AItem.Progress;
            }

            return FItem;
        }

        /// <summary>
        /// Appends the configured other separator to Name; for example, "Work" with index 0 gives
        /// "Work:".
        /// </summary>
        public string GetOtherSeparatorStr( string Name ) {
            return Name + TextExport.OtherSeps[ (int)AppData.AppConf.ExportOtherSeparator];
        }
        public TextExport(CommonData ComData, string AFile, bool  bUnicode, bool  bDefaultView)
        {
            Filename = AFile;  
            mUnicode = bUnicode;
            mDefaultView = bDefaultView;
            AppData = ComData;
        }

        //this routine will check the type of view and delegates imp to respective routine
        public bool  ExportView(BasicItem  Root ,  ViewType GrpType   )
        {
                // Regroups Root by GrpType into a new tree and writes that tree's outline.
                return ExportView (GenerateView ( Root , GrpType) );
        }
        /// <summary>
        /// Creates or overwrites Filename, writes the root name, then the outline starting at level
        /// 1. With mUnicode the text is written as UTF-16 through UnicodeEncoding; otherwise
        /// StreamWriter uses its default UTF-8 encoding.
        /// </summary>
        public bool  ExportView(BasicItem  Root)
        {
            StreamWriter Writer = null;
            FileStream TxtFile = null;


            try 
            {
                TxtFile = new FileStream (Filename, FileMode.Create, FileAccess.Write, FileShare.None);
                if(  mUnicode ) {
                    Writer = new StreamWriter(TxtFile, new UnicodeEncoding());
                } else {
                    Writer = new StreamWriter(TxtFile);
                }
                Writer.WriteLine (Root.Name );
                
                if ( DoBranchText (  Writer   ,  Root   ,  1  )  ==  false   )
                         return false  ;
                    
            }
            catch ( IOException ex )
            {
                // An IOException is shown to the user and reported as false; other exception types
                // propagate to the caller.
                MessageBox.Show (ex.Message , Application.SafeTopLevelCaptionFormat , MessageBoxButtons.OK  ,MessageBoxIcon.Error ) ;
                return false  ;
            }
            finally
            {
                // Closing the writer flushes buffered text and also closes TxtFile.
                if (Writer != null)
                    Writer.Close ();
            }
            return true  ;
        }
        
        
        /// <summary>
        /// Unlike ExportView, no separate root line is written; the root name appears only as the
        /// first part of every path.
        /// </summary>
        public bool  ExportViewLinks(BasicItem  Root)
        {
            StreamWriter Writer = null;
            FileStream TxtFile = null;


          try
            {
              TxtFile = new FileStream (Filename, FileMode.Create, FileAccess.Write, FileShare.None);
              if (mUnicode) {
                  Writer = new StreamWriter(TxtFile, new UnicodeEncoding());
              } else {
                  Writer = new StreamWriter(TxtFile);
              }
                if ( DoBranchLink (  Writer   ,  Root, Root.Name )  ==  false   )
                  return false  ;
            }
            catch ( IOException ex )
            {
                MessageBox.Show (ex.Message , Application.SafeTopLevelCaptionFormat , MessageBoxButtons.OK  ,MessageBoxIcon.Error ) ;
                return false  ;
            }
            finally
            {
                if (Writer != null)
                    Writer.Close ();
            }

            return true  ;
        }
        
        public bool  ExportViewNotes(BasicItem Root)
        {
                StreamWriter Writer = null;
                FileStream TxtFile = null;
    

                try
                {        
                    TxtFile = new FileStream (Filename, FileMode.Create, FileAccess.Write, FileShare.None);
                    if (mUnicode) {
                        Writer = new StreamWriter(TxtFile, new UnicodeEncoding());
                    } else {
                        Writer = new StreamWriter(TxtFile);
                    }
                    //we use this routine to convert rich text to string
                    NoteConv = new RtfConverter() ;
                    
                    if ( DoBranchNote (  Writer   ,  Root, Root.Name  )  ==  false   )
                        return false  ;
                    
                }
                catch ( IOException ex )
                {
                    MessageBox.Show (ex.Message , Application.SafeTopLevelCaptionFormat , MessageBoxButtons.OK  ,MessageBoxIcon.Error ) ;
                    return false  ;
                }
                finally
                {
                      if (Writer != null)
                          Writer.Close ();
                      if (NoteConv != null)
                          NoteConv.Dispose ();
                }
                return true  ;
        }
        
        /// <summary>
        /// Builds a new FolderItem root with DefRoot's name and fills it with grouping folders that
        /// hold clones of every descendant. DefRoot itself is not cloned.
        /// </summary>
        public static BasicItem GenerateView (BasicItem DefRoot , ViewType GrpType)
        {
            BasicItem NewRoot=null;
            
            NewRoot = new FolderItem ( DefRoot.Name );
            
            ProcessViewBranch (NewRoot , GrpType , DefRoot , true );
            
            return NewRoot ;
        }

    }
}
