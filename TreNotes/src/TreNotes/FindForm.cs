/*
 * Runs a find dialog over the current file's item tree. FindBtn_Click turns the controls into an
 * ItemFind filter and starts FindWorker, which walks the tree depth-first on a background thread
 * and hands matches back through ReportProgress. FindWorker_ProgressChanged runs on the UI thread
 * and moves each match into the FindAns tree and into FinalResults. RunWorkerCompleted re-enables
 * the buttons and clears bFindInProgress, which decides whether Cancel stops a search or closes
 * the dialog. Apply Attributes applies the chosen attributes to FinalResults and closes the dialog
 * with DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evlavik.Windows.IconControls.Colour_Controls;
using Infragistics.Win.UltraWinTree;

namespace TreNotes
{
    // Summary:
    //     Allows users to find items within the current file
    internal class FindForm : Form
    {
        /// <summary>
        /// Matches gathered across all progress reports of one search; a new list is made for each
        /// Find, and ApplyAttrBtn_Click hands this list to ApplyItems.
        /// </summary>
        public List<StdItem> FinalResults;
        private Button ApplyAttrBtn;
        private Button ClearBtn;
        private Button FindBtn;
        /// <summary>
        /// Each result node is keyed by its item's hash code and tagged with the item itself.
        /// </summary>
        public UltraTree FindAns;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private TextBox NameBox;
        private TextBox NoteBox;
        private CheckBox Italic;
        private ComboBox CateBox;
        private ComboBox DueDateOp;
        private ComboBox PriorityBox;
        private DateTimePicker TaskDateBox;
        private CheckBox AnyColourBox;
        private ColourComboBox ColourBox;
        private CheckBox BoldBox;
        private CheckBox ShowIcon;
        private BackgroundWorker FindWorker;
        private CheckBox CaseBox;
        private ComboBox PrgTypeBox;
        /// <summary>
        /// Supplies the current file, the find settings and the icons; the constructor sets it
        /// before InitializeComponent, and FindForm_Load reads it.
        /// </summary>
        private CommonData AppData;
        private Button CancelBtn;

        private IContainer components = null;
        /// <summary>
        /// True from the Find click until RunWorkerCompleted, so Cancel stops the worker during
        /// that span and closes the form otherwise.
        /// </summary>
        private bool bFindInProgress;
        private RtfConverter NoteConv;

        public FindForm(CommonData ComData)
        {
            AppData = ComData;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Summary:
        //     Initialize form by initializing controls
        #region /// Windows Form Designer generated code ///

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.label1 = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.PriorityBox = new System.Windows.Forms.ComboBox();
            this.CateBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DueDateOp = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TaskDateBox = new System.Windows.Forms.DateTimePicker();
            this.NoteBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.AnyColourBox = new System.Windows.Forms.CheckBox();
            this.Italic = new System.Windows.Forms.CheckBox();
            this.ShowIcon = new System.Windows.Forms.CheckBox();
            this.CaseBox = new System.Windows.Forms.CheckBox();
            this.FindBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ClearBtn = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.FindAns = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ApplyAttrBtn = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.PrgTypeBox = new System.Windows.Forms.ComboBox();
            this.BoldBox = new System.Windows.Forms.CheckBox();
            this.FindWorker = new System.ComponentModel.BackgroundWorker();
            this.ColourBox = new Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.FindAns)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Name:";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(105, 10);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(266, 21);
            this.NameBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "&Priority:";
            // 
            // PriorityBox
            // 
            this.PriorityBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PriorityBox.FormattingEnabled = true;
            this.PriorityBox.Location = new System.Drawing.Point(105, 36);
            this.PriorityBox.MaxDropDownItems = 10;
            this.PriorityBox.Name = "PriorityBox";
            this.PriorityBox.Size = new System.Drawing.Size(81, 21);
            this.PriorityBox.TabIndex = 3;
            // 
            // CateBox
            // 
            this.CateBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CateBox.FormattingEnabled = true;
            this.CateBox.Location = new System.Drawing.Point(105, 62);
            this.CateBox.MaxDropDownItems = 10;
            this.CateBox.Name = "CateBox";
            this.CateBox.Size = new System.Drawing.Size(225, 21);
            this.CateBox.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Category:";
            // 
            // DueDateOp
            // 
            this.DueDateOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DueDateOp.FormattingEnabled = true;
            this.DueDateOp.Items.AddRange(new object[] {
            "Less Than",
            "Equal To",
            "Greater Than"});
            this.DueDateOp.Location = new System.Drawing.Point(105, 88);
            this.DueDateOp.MaxDropDownItems = 10;
            this.DueDateOp.Name = "DueDateOp";
            this.DueDateOp.Size = new System.Drawing.Size(122, 21);
            this.DueDateOp.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Task/&Due date:";
            // 
            // TaskDateBox
            // 
            this.TaskDateBox.Checked = false;
            this.TaskDateBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TaskDateBox.Location = new System.Drawing.Point(234, 88);
            this.TaskDateBox.Name = "TaskDateBox";
            this.TaskDateBox.ShowCheckBox = true;
            this.TaskDateBox.Size = new System.Drawing.Size(137, 21);
            this.TaskDateBox.TabIndex = 8;
            // 
            // NoteBox
            // 
            this.NoteBox.Location = new System.Drawing.Point(105, 114);
            this.NoteBox.Name = "NoteBox";
            this.NoteBox.Size = new System.Drawing.Size(266, 21);
            this.NoteBox.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Note p&hrase:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "C&olour:";
            // 
            // AnyColourBox
            // 
            this.AnyColourBox.AutoSize = true;
            this.AnyColourBox.Location = new System.Drawing.Point(105, 144);
            this.AnyColourBox.Name = "AnyColourBox";
            this.AnyColourBox.Size = new System.Drawing.Size(45, 17);
            this.AnyColourBox.TabIndex = 12;
            this.AnyColourBox.Text = "&Any";
            this.AnyColourBox.UseVisualStyleBackColor = true;
            this.AnyColourBox.CheckedChanged += new System.EventHandler(this.AnyColourBox_CheckedChanged);
            // 
            // Italic
            // 
            this.Italic.AutoSize = true;
            this.Italic.Checked = true;
            this.Italic.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.Italic.Location = new System.Drawing.Point(15, 203);
            this.Italic.Name = "Italic";
            this.Italic.Size = new System.Drawing.Size(49, 17);
            this.Italic.TabIndex = 16;
            this.Italic.Text = "&Italic";
            this.Italic.ThreeState = true;
            this.Italic.UseVisualStyleBackColor = true;
            // 
            // ShowIcon
            // 
            this.ShowIcon.AutoSize = true;
            this.ShowIcon.Checked = true;
            this.ShowIcon.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.ShowIcon.Location = new System.Drawing.Point(195, 204);
            this.ShowIcon.Name = "ShowIcon";
            this.ShowIcon.Size = new System.Drawing.Size(74, 17);
            this.ShowIcon.TabIndex = 18;
            this.ShowIcon.Text = "Sho&w icon";
            this.ShowIcon.ThreeState = true;
            this.ShowIcon.UseVisualStyleBackColor = true;
            // 
            // CaseBox
            // 
            this.CaseBox.AutoSize = true;
            this.CaseBox.Location = new System.Drawing.Point(15, 226);
            this.CaseBox.Name = "CaseBox";
            this.CaseBox.Size = new System.Drawing.Size(103, 17);
            this.CaseBox.TabIndex = 19;
            this.CaseBox.Text = "Cas&e insensitive";
            this.CaseBox.UseVisualStyleBackColor = true;
            // 
            // FindBtn
            // 
            this.FindBtn.Location = new System.Drawing.Point(400, 10);
            this.FindBtn.Name = "FindBtn";
            this.FindBtn.Size = new System.Drawing.Size(88, 24);
            this.FindBtn.TabIndex = 20;
            this.FindBtn.Text = "Find";
            this.FindBtn.UseVisualStyleBackColor = true;
            this.FindBtn.Click += new System.EventHandler(this.FindBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(400, 37);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 21;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // ClearBtn
            // 
            this.ClearBtn.Location = new System.Drawing.Point(400, 72);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new System.Drawing.Size(88, 24);
            this.ClearBtn.TabIndex = 22;
            this.ClearBtn.Text = "C&lear";
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 258);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Find Results:";
            // 
            // FindAns
            // 
            appearance2.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance2.FontData.UnderlineAsString = "True";
            this.FindAns.Appearance = appearance2;
            this.FindAns.Enabled = false;
            this.FindAns.FullRowSelect = true;
            this.FindAns.HideSelection = false;
            this.FindAns.Location = new System.Drawing.Point(12, 274);
            this.FindAns.Name = "FindAns";
            _override1.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            appearance4.ForeColor = System.Drawing.SystemColors.HotTrack;
            _override1.HotTrackingNodeAppearance = appearance4;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.FindAns.Override = _override1;
            this.FindAns.ShowLines = false;
            this.FindAns.ShowRootLines = false;
            this.FindAns.Size = new System.Drawing.Size(358, 276);
            this.FindAns.TabIndex = 23;
            // 
            // ApplyAttrBtn
            // 
            this.ApplyAttrBtn.Location = new System.Drawing.Point(379, 274);
            this.ApplyAttrBtn.Name = "ApplyAttrBtn";
            this.ApplyAttrBtn.Size = new System.Drawing.Size(108, 24);
            this.ApplyAttrBtn.TabIndex = 24;
            this.ApplyAttrBtn.Text = "Apply Attributes...";
            this.ApplyAttrBtn.UseVisualStyleBackColor = true;
            this.ApplyAttrBtn.Click += new System.EventHandler(this.ApplyAttrBtn_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 174);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Pro&gress:";
            // 
            // PrgTypeBox
            // 
            this.PrgTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrgTypeBox.FormattingEnabled = true;
            this.PrgTypeBox.Items.AddRange(new object[] {
            "[Any]",
            "Not Started",
            "In Progress",
            "Completed"});
            this.PrgTypeBox.Location = new System.Drawing.Point(105, 171);
            this.PrgTypeBox.Name = "PrgTypeBox";
            this.PrgTypeBox.Size = new System.Drawing.Size(123, 21);
            this.PrgTypeBox.TabIndex = 15;
            // 
            // BoldBox
            // 
            this.BoldBox.AutoSize = true;
            this.BoldBox.Checked = true;
            this.BoldBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.BoldBox.Location = new System.Drawing.Point(105, 203);
            this.BoldBox.Name = "BoldBox";
            this.BoldBox.Size = new System.Drawing.Size(46, 17);
            this.BoldBox.TabIndex = 17;
            this.BoldBox.Text = "&Bold";
            this.BoldBox.ThreeState = true;
            this.BoldBox.UseVisualStyleBackColor = true;
            // 
            // FindWorker
            // 
            this.FindWorker.WorkerReportsProgress = true;
            this.FindWorker.WorkerSupportsCancellation = true;
            this.FindWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FindWorker_DoWork);
            this.FindWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FindWorker_RunWorkerCompleted);
            this.FindWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.FindWorker_ProgressChanged);
            // 
            // ColourBox
            // 
            this.ColourBox.Colour = System.Drawing.Color.Empty;
            this.ColourBox.Location = new System.Drawing.Point(160, 137);
            this.ColourBox.Name = "ColourBox";
            this.ColourBox.Size = new System.Drawing.Size(68, 28);
            this.ColourBox.TabIndex = 13;
            // 
            // FindForm
            // 
            this.AcceptButton = this.FindBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(501, 254);
            this.Controls.Add(this.ColourBox);
            this.Controls.Add(this.BoldBox);
            this.Controls.Add(this.PrgTypeBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.ApplyAttrBtn);
            this.Controls.Add(this.FindAns);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.ClearBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.FindBtn);
            this.Controls.Add(this.CaseBox);
            this.Controls.Add(this.ShowIcon);
            this.Controls.Add(this.Italic);
            this.Controls.Add(this.AnyColourBox);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.NoteBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TaskDateBox);
            this.Controls.Add(this.DueDateOp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.CateBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PriorityBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find Item...";
            this.Load += new System.EventHandler(this.FindForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.FindAns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region /// Form events ///

        // Summary:
        //     Populated the category and priority comboboxes from task/category settings
        private void FindForm_Load(object sender, EventArgs e)
        {
            var lang = new AppRes();
            var anyText = lang.GetString("Any");

            // Index 0 is "Any", and 1..MaxPriority follow in order, so SelectedIndex equals the
            // priority number (with MaxPriority 5, picking "3" gives index 3); FindBtn_Click
            // relies on this.
            PriorityBox.Items.Add(anyText);
            for (int i = 1; i <= Globals.MaxPriority; i++)
                PriorityBox.Items.Add(Convert.ToString(i));

            // Index 0 means no category filter; each category from the current file follows it.
            CateBox.Items.Add(anyText);
            var categories = AppData.CurFile.GetCategoryEnumerator();

            while (categories.MoveNext())
                CateBox.Items.Add(categories.Current);

            PriorityBox.SelectedIndex = 0;
            AnyColourBox.Checked = true;
            ColourBox.Colour = StdColours.AutoColour;
            CateBox.SelectedIndex = 0;
            // Index 1 is "Equal To", the middle of Less/Equal/Greater.
            DueDateOp.SelectedIndex = 1;
            PrgTypeBox.SelectedIndex = 0;
            CaseBox.Checked = AppData.AppConf.FindCaseInsensitive;
        }

        // Summary:
        //     Initializes filter and perform a search through the root item in a background worker thread
        private void FindBtn_Click(object sender, EventArgs e)
        {
            ItemFind myfilter = null;
            // Stays disabled until RunWorkerCompleted, so a second RunWorkerAsync can't start
            // while the worker is busy, which BackgroundWorker would reject with an
            // InvalidOperationException.
            FindBtn.Enabled = false;

            if (FinalResults != null)
            {
                IDisposable Disposable = FinalResults as IDisposable;

                if (Disposable != null)
                    Disposable.Dispose();
            }

            // Starts each search with an empty result list and tree, so results from earlier
            // searches never mix in.
            FinalResults = new List<StdItem>();
            FindAns.Nodes.Clear();

            myfilter = new ItemFind(AppData);
            // Filter criteria applied
            if (NameBox.TextLength > 0)
                myfilter.Name = NameBox.Text;

            if (NoteBox.TextLength > 0)
            {
                myfilter.NotePhrase = NoteBox.Text;
            }

            if (PriorityBox.SelectedIndex != 0)
                myfilter.Priority = PriorityBox.SelectedIndex;

            if (!AnyColourBox.Checked)
            {
                // Get the color from ComboBox and translate it to StdColors type
                myfilter.TextColour = StdColours.GetColourFromDisplay(ColourBox.Colour);
            }

            if (CateBox.SelectedIndex != 0)
                myfilter.Category = CateBox.Text;

            if (TaskDateBox.Checked)
            {
                // The operator index is passed as it stands: 0 Less Than, 1 Equal To, 2 Greater
                // Than; the date is only used when the picker's checkbox is ticked.
                myfilter.DateCompare = DueDateOp.SelectedIndex;
                myfilter.DueDate = TaskDateBox.Value;
            }

            myfilter.CaseInsensitive = CaseBox.Checked;

            if (PrgTypeBox.SelectedIndex != 0)
                myfilter.ProgressType = PrgTypeBox.SelectedIndex;

            if (Italic.CheckState != CheckState.Indeterminate)
                myfilter.Italic = Italic.Checked;

            if (BoldBox.CheckState != CheckState.Indeterminate)
                myfilter.Bold = BoldBox.Checked;

            if (ShowIcon.CheckState != CheckState.Indeterminate)
                myfilter.ShowIcon = ShowIcon.Checked;

            // Set before the worker starts, so Cancel stops the search instead of closing the form.
            bFindInProgress = true;
            FindWorker.RunWorkerAsync(myfilter); // Call the background thread worker to publish the find results incrementally
            FindAns.Enabled = true;
            // Grows the dialog from its collapsed 286 to 595 so the result pane is shown; Clear
            // and Cancel shrink it back.
            Height = 595;
            // If find pane extends beyond the working area, bring up the window
            if (Top + Height > System.Windows.Forms.SystemInformation.WorkingArea.Bottom)
            {
                // Moves the window up by the amount it overhangs; with Top 600, Height 595 and a
                // working-area bottom of 1040, the overhang is 155 and the new Top is 445.
                Location = new Point(Left,
                       Top - (Top + Height -
                       System.Windows.Forms.SystemInformation.WorkingArea.Bottom));
            }
            FindAns.Focus();
        }

        // Summary:
        //     Clear all input
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            Height = 286;
            FindAns.Nodes.Clear();
            FindAns.Enabled = false;
            NameBox.Clear();
            NoteBox.Clear();
            PriorityBox.SelectedIndex = 0;
            AnyColourBox.Checked = true;
            ColourBox.Colour = StdColours.AutoColour;
            CateBox.SelectedIndex = 0;
            DueDateOp.SelectedIndex = 1;
            // Unticking the picker removes the date condition from the next search.
            TaskDateBox.Checked = false;
            CaseBox.Checked = AppData.AppConf.FindCaseInsensitive;
            PrgTypeBox.SelectedIndex = 0;
            Italic.CheckState = CheckState.Indeterminate;
            BoldBox.CheckState = CheckState.Indeterminate;
            ShowIcon.CheckState = CheckState.Indeterminate;
        }

        // Summary:
        //     Update all matched notes with the new attributes
        private void ApplyAttrBtn_Click(object sender, EventArgs e)
        {
            var myfrm = new ApplyAttrForm(AppData, true);
            if (myfrm.ShowDialog(this) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                // Uses every match collected so far; DialogResult.Yes tells the opener that items
                // were changed, which Cancel does not.
                myfrm.Attributes.ApplyItems(FinalResults);
                Cursor.Current = Cursors.Default;
                DialogResult = DialogResult.Yes;
                Close();
            }
        }

        // Summary:
        //     Enable or disable colour selection box according to the current selection of the
        //     "Any" checkbox
        private void AnyColourBox_CheckedChanged(object sender, EventArgs e)
        {
            ColourBox.Enabled = !AnyColourBox.Checked;
        }

        // Summary:
        //     Cancel finder or close
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // If the find is in progress
            if (bFindInProgress)
            {
                // CancelAsync only raises CancellationPending; DoWork's loops see it and end, and
                // RunWorkerCompleted still runs to reset bFindInProgress.
                FindWorker.CancelAsync(); // Cancel the backgound thread
                Height = 286;
                FindAns.Enabled = false;
                FindBtn.Enabled = true;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        // Summary:
        //     Actual finder code here. Running on a background thread
        private void FindWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread, so it touches no controls; results go back only through
            // ReportProgress.
            var worker = (BackgroundWorker)sender; // The background thread worker

            BasicItem ParentItem = null;
            StdItem citem = null;

            // Work through the current file
            var myfilt = (ItemFind)e.Argument;
            if (worker.CancellationPending)
                return;

            // An explicit stack avoids recursion on deep trees; each popped item's children are
            // checked, and any child that has children of its own is pushed.
            var mystack = new Stack<BasicItem>(); // For depth-first search in the current file
            myfilt.NoteType = AppData.CurFile.NoteType; // Load the note attributes from current file
            mystack.Push(myfilt.GetRoot()); // Starts from the root

            // Cancellation is checked in both loops, so a stop takes effect after at most one more
            // child.
            while (mystack.Count > 0 && !worker.CancellationPending)
            {
                ParentItem = mystack.Pop();
                // Parse through the tree backforwards so that the children items can be correctly sorted even in multiple-level find results
                for (int i = ParentItem.Count - 1; i >= 0 && !worker.CancellationPending; i--)
                {
                    // Children are checked from the last index down, so the first child is pushed
                    // last and popped first: with root children A and B, B is checked before A,
                    // but A's subtree is walked before B's.
                    citem = (StdItem)ParentItem[i];
                    // An item must pass both the criteria and the level check to be reported; its
                    // children are still searched either way.
                    if (myfilt.CheckItem(citem))
                        // Checks if the item matches the search condition
                        if (myfilt.ShouldItemShown(citem))
                        {
                            // Checks if the level of the item is allowed to be shown in the task list
                            myfilt.AddFoundItem(citem); // The current note is a match
                            // Passes the same filter object each time; ProgressChanged takes its
                            // found items and releases them.
                            worker.ReportProgress(0, myfilt);

                            // If the user chooses to stop the find, the RunWorkerCompleted event will be raised anyway.
                        }
                    if (citem.Count > 0) mystack.Push(citem); // Push the child nodes to the depth-first search stack
                }
            }
        }

        // Summary:
        //     Report the results after each find to update the result control
        private void FindWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is the filter shared with the worker thread.
            var result = (ItemFind)e.UserState; // Casts the result from backgroundworker
            var items = result.GetFoundItems();

            try
            {
                foreach (var item in items)
                {
                    // Fills the find results here
                    var anode = FindAns.Nodes.Add(Convert.ToString(item.GetHashCode()), item.Name);
                    anode.LeftImages.Add(AppData.Icons.GetSmallIcon(item.Icon.ToString(), item.HasLinks()));
                    anode.Tag = item;

                    // Kept in step with the tree, so FinalResults holds exactly the items shown.
                    FinalResults.Add(item);
                }

                items.Clear();
            }
            finally
            {
                // Runs even if adding a node throws, so the found items are always released.
                result.ReleaseFoundItems();
            }
        }

        // Summary:
        //     Job completed either by breaking from finding normally OR cancelling the thread
        private void FindWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var lang = new AppRes();

            FindBtn.Enabled = true;
            ClearBtn.Enabled = true;
            bFindInProgress = false;

            // Also runs after a cancelled search, so a search stopped before any match shows the
            // not-found message.
            if (FindAns.Nodes.Count == 0)
                MessageBox.Show(lang.GetString("FindNotFound"), Application.SafeTopLevelCaptionFormat,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion
    }
}
