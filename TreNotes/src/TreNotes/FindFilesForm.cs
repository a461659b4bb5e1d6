/*
 * Gives the user a fixed dialog for building a search over items in the *.tnx files of one folder,
 * and runs that search on a background worker so the form stays responsive. Load fills the lists
 * and sets the defaults. FindBtn_Click turns the controls into an ItemFind inside a FileFind and
 * starts FindWorker. DoWork walks each loaded file's item tree and hands hits back through that
 * same FileFind, and ProgressChanged drains them into FindAns on the UI thread. RunWorkerCompleted
 * restores the buttons and clears bFindInProgress, the flag that Cancel reads, while the form
 * height switches between 310 and 565 to hide or show the results.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Shared;
using Evlavik.Windows.IconControls.Colour_Controls;


namespace TreNotes
{
    /// <summary>
    /// Works from the shared application data passed to the constructor, which supplies the current
    /// file's categories, the remembered find settings and the icons used for result rows.
    /// </summary>
    class FindFilesForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read for CurFile, AppConf and Icons, and written once per search when FindFilePath
        /// stores the folder just used.
        /// </summary>
        private CommonData AppData;

        private bool bFindInProgress; //Is the find a running? Allows the cancel button to terminate the find.

        /* --Auto-generated code-- */
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox FolderBox;
        private System.Windows.Forms.Button BrowseBtn;
        private System.Windows.Forms.CheckBox BoldBox;
        private System.Windows.Forms.ComboBox PrgTypeBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button ClearBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button FindBtn;
        private System.Windows.Forms.CheckBox CaseBox;
        private System.Windows.Forms.CheckBox ShowIcon;
        private System.Windows.Forms.CheckBox Italic;

        private System.Windows.Forms.CheckBox AnyColourBox;
        private Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox ColourBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox NoteBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker TaskDateBox;
        private System.Windows.Forms.ComboBox DueDateOp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CateBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox PriorityBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox NameBox;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Each row shows the item name with its icon and has the filename in the "File" sub-item
        /// column, and its Tag carries the file ID.
        /// </summary>
        public Infragistics.Win.UltraWinListView.UltraListView FindAns;
        /// <summary>
        /// DoWork runs off the UI thread, while ProgressChanged and RunWorkerCompleted are raised
        /// back on the thread that started it, so only those two handlers touch controls.
        /// </summary>
        private System.ComponentModel.BackgroundWorker FindWorker;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// AppDataIn.CurFile must be set before the form is shown, because Load enumerates its
        /// categories.
        /// </summary>
        public FindFilesForm(CommonData AppDataIn)
        {
            AppData = AppDataIn;
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        override protected void Dispose( bool disposing )
		{
            // The container is disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if( disposing )
			{
                if( components != null )
				{
                    components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary> 
        ///Required method for Designer support - do not modify 
        ///the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn fileColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("File");
            this.label2 = new System.Windows.Forms.Label();
            this.FolderBox = new System.Windows.Forms.TextBox();
            this.BrowseBtn = new System.Windows.Forms.Button();
            this.BoldBox = new System.Windows.Forms.CheckBox();
            this.PrgTypeBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ClearBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.FindBtn = new System.Windows.Forms.Button();
            this.CaseBox = new System.Windows.Forms.CheckBox();
            this.ShowIcon = new System.Windows.Forms.CheckBox();
            this.Italic = new System.Windows.Forms.CheckBox();
            this.AnyColourBox = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.NoteBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TaskDateBox = new System.Windows.Forms.DateTimePicker();
            this.DueDateOp = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CateBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PriorityBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.FindAns = new Infragistics.Win.UltraWinListView.UltraListView();
            this.FindWorker = new System.ComponentModel.BackgroundWorker();
            this.ColourBox = new Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.FindAns)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 252);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Fo&lder:";
            // 
            // FolderBox
            // 
            this.FolderBox.Location = new System.Drawing.Point(104, 249);
            this.FolderBox.Name = "FolderBox";
            this.FolderBox.Size = new System.Drawing.Size(257, 21);
            this.FolderBox.TabIndex = 21;
            // 
            // BrowseBtn
            // 
            this.BrowseBtn.Location = new System.Drawing.Point(367, 247);
            this.BrowseBtn.Name = "BrowseBtn";
            this.BrowseBtn.Size = new System.Drawing.Size(27, 23);
            this.BrowseBtn.TabIndex = 22;
            this.BrowseBtn.Text = "...";
            this.BrowseBtn.UseVisualStyleBackColor = true;
            this.BrowseBtn.Click += new System.EventHandler(this.BrowseBtn_Click);
            // 
            // BoldBox
            // 
            this.BoldBox.AutoSize = true;
            this.BoldBox.Checked = true;
            this.BoldBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.BoldBox.Location = new System.Drawing.Point(104, 200);
            this.BoldBox.Name = "BoldBox";
            this.BoldBox.Size = new System.Drawing.Size(46, 17);
            this.BoldBox.TabIndex = 17;
            this.BoldBox.Text = "&Bold";
            this.BoldBox.ThreeState = true;
            this.BoldBox.UseVisualStyleBackColor = true;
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
            this.PrgTypeBox.Location = new System.Drawing.Point(104, 168);
            this.PrgTypeBox.Name = "PrgTypeBox";
            this.PrgTypeBox.Size = new System.Drawing.Size(123, 21);
            this.PrgTypeBox.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 171);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Pro&gress:";
            // 
            // ClearBtn
            // 
            this.ClearBtn.Location = new System.Drawing.Point(399, 68);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new System.Drawing.Size(88, 24);
            this.ClearBtn.TabIndex = 25;
            this.ClearBtn.Text = "C&lear";
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(399, 33);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 24;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // FindBtn
            // 
            this.FindBtn.Location = new System.Drawing.Point(399, 6);
            this.FindBtn.Name = "FindBtn";
            this.FindBtn.Size = new System.Drawing.Size(88, 24);
            this.FindBtn.TabIndex = 23;
            this.FindBtn.Text = "Find";
            this.FindBtn.UseVisualStyleBackColor = true;
            this.FindBtn.Click += new System.EventHandler(this.FindBtn_Click);
            // 
            // CaseBox
            // 
            this.CaseBox.AutoSize = true;
            this.CaseBox.Location = new System.Drawing.Point(14, 223);
            this.CaseBox.Name = "CaseBox";
            this.CaseBox.Size = new System.Drawing.Size(103, 17);
            this.CaseBox.TabIndex = 19;
            this.CaseBox.Text = "Cas&e insensitive";
            this.CaseBox.UseVisualStyleBackColor = true;
            // 
            // ShowIcon
            // 
            this.ShowIcon.AutoSize = true;
            this.ShowIcon.Checked = true;
            this.ShowIcon.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.ShowIcon.Location = new System.Drawing.Point(194, 201);
            this.ShowIcon.Name = "ShowIcon";
            this.ShowIcon.Size = new System.Drawing.Size(74, 17);
            this.ShowIcon.TabIndex = 18;
            this.ShowIcon.Text = "Sho&w icon";
            this.ShowIcon.ThreeState = true;
            this.ShowIcon.UseVisualStyleBackColor = true;
            // 
            // Italic
            // 
            this.Italic.AutoSize = true;
            this.Italic.Checked = true;
            this.Italic.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.Italic.Location = new System.Drawing.Point(14, 200);
            this.Italic.Name = "Italic";
            this.Italic.Size = new System.Drawing.Size(49, 17);
            this.Italic.TabIndex = 16;
            this.Italic.Text = "&Italic";
            this.Italic.ThreeState = true;
            this.Italic.UseVisualStyleBackColor = true;
            // 
            // AnyColourBox
            // 
            this.AnyColourBox.AutoSize = true;
            this.AnyColourBox.Location = new System.Drawing.Point(104, 141);
            this.AnyColourBox.Name = "AnyColourBox";
            this.AnyColourBox.Size = new System.Drawing.Size(45, 17);
            this.AnyColourBox.TabIndex = 12;
            this.AnyColourBox.Text = "&Any";
            this.AnyColourBox.UseVisualStyleBackColor = true;
            this.AnyColourBox.CheckedChanged += new System.EventHandler(this.AnyColourBox_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "C&olour:";
            // 
            // NoteBox
            // 
            this.NoteBox.Location = new System.Drawing.Point(104, 110);
            this.NoteBox.Name = "NoteBox";
            this.NoteBox.Size = new System.Drawing.Size(266, 21);
            this.NoteBox.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 113);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Note p&hrase:";
            // 
            // TaskDateBox
            // 
            this.TaskDateBox.Checked = false;
            this.TaskDateBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.TaskDateBox.Location = new System.Drawing.Point(233, 84);
            this.TaskDateBox.Name = "TaskDateBox";
            this.TaskDateBox.ShowCheckBox = true;
            this.TaskDateBox.Size = new System.Drawing.Size(137, 21);
            this.TaskDateBox.TabIndex = 8;
            // 
            // DueDateOp
            // 
            this.DueDateOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DueDateOp.FormattingEnabled = true;
            this.DueDateOp.Items.AddRange(new object[] {
            "Less Than",
            "Equal To",
            "Greater Than"});
            this.DueDateOp.Location = new System.Drawing.Point(104, 84);
            this.DueDateOp.MaxDropDownItems = 10;
            this.DueDateOp.Name = "DueDateOp";
            this.DueDateOp.Size = new System.Drawing.Size(122, 21);
            this.DueDateOp.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Task/&Due date:";
            // 
            // CateBox
            // 
            this.CateBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CateBox.FormattingEnabled = true;
            this.CateBox.Location = new System.Drawing.Point(104, 58);
            this.CateBox.MaxDropDownItems = 10;
            this.CateBox.Name = "CateBox";
            this.CateBox.Size = new System.Drawing.Size(225, 21);
            this.CateBox.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Category:";
            // 
            // PriorityBox
            // 
            this.PriorityBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PriorityBox.FormattingEnabled = true;
            this.PriorityBox.Location = new System.Drawing.Point(104, 32);
            this.PriorityBox.MaxDropDownItems = 10;
            this.PriorityBox.Name = "PriorityBox";
            this.PriorityBox.Size = new System.Drawing.Size(81, 21);
            this.PriorityBox.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "&Priority:";
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(104, 6);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(266, 21);
            this.NameBox.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(38, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "&Name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 284);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Find &Results: (Double click to view item.)";
            // 
            // FindAns
            // 
            this.FindAns.Enabled = false;
            this.FindAns.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.FindAns.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
            this.FindAns.Location = new System.Drawing.Point(14, 300);
            this.FindAns.MainColumn.Text = "Item";
            this.FindAns.MainColumn.Width = 250;
            this.FindAns.Name = "FindAns";
            this.FindAns.Size = new System.Drawing.Size(473, 227);
            fileColumn1.Key = "File";
            fileColumn1.Text = "Filename";
            fileColumn1.Width = 200;
            this.FindAns.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            fileColumn1});
            this.FindAns.TabIndex = 27;
            this.FindAns.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.FindAns.ViewSettingsDetails.ColumnHeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            this.FindAns.ViewSettingsDetails.FullRowSelect = true;
            // 
            // BackgroundWorker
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
            this.ColourBox.Location = new System.Drawing.Point(155, 134);
            this.ColourBox.Name = "ColourBox";
            this.ColourBox.Size = new System.Drawing.Size(68, 28);
            this.ColourBox.TabIndex = 13;
            // 
            // FindFilesForm
            // 
            this.AcceptButton = this.FindBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(499, 539);
            this.Controls.Add(this.ColourBox);
            this.Controls.Add(this.FindAns);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BoldBox);
            this.Controls.Add(this.PrgTypeBox);
            this.Controls.Add(this.label8);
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
            this.Controls.Add(this.label7);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.BrowseBtn);
            this.Controls.Add(this.FolderBox);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindFilesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find in Files...";
            this.Load += new System.EventHandler(this.FindFilesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.FindAns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void FindFilesForm_Load(object sender, EventArgs e)
        {
            AppRes appRes = new AppRes();
            // This one resource string supplies the [Any] entry at index 0 of both the priority
            // and category lists, which the index checks in FindBtn_Click rely on.
            string anyString = appRes.GetString("Any");

            // A height of 310 hides the results list. At 565 it is shown.
            this.Height = 310;

            //Fill combo boxes with data.

            PriorityBox.Items.Add(anyString);
            // Priorities run from 1 to MaxPriority inclusive, which keeps the index equal to the
            // value.
            for (int i = 1; i <= Globals.MaxPriority; i += 1)
	            PriorityBox.Items.Add(Convert.ToString(i));

            CateBox.Items.Add(anyString);
            // Categories come from the file currently open, even though the search covers other
            // files.
            System.Collections.IEnumerator categories = AppData.CurFile.GetCategoryEnumerator();
            // Categories follow the enumerator's order after [Any], so the first category lands at
            // index 1.
            while (categories.MoveNext())
                CateBox.Items.Add(categories.Current);

            //Set various defaults.

            PriorityBox.SelectedIndex = 0; //[Any]
            // The box starts unchecked, so this change raises CheckedChanged and disables
            // ColourBox until Any is cleared.
            AnyColourBox.Checked = true;
            // Presetting the picker means that unchecking Any starts from the automatic colour
            // rather than an empty one.
            ColourBox.Colour = StdColours.AutoColour;
            CateBox.SelectedIndex = 0; //[Any]
            DueDateOp.SelectedIndex = 1; //"Equal To"
            PrgTypeBox.SelectedIndex = 0; //[Any]
            // Both defaults come from the saved configuration, and FindBtn_Click rewrites
            // FindFilePath, so the last folder searched reappears next time.
            CaseBox.Checked = AppData.AppConf.FindCaseInsensitive;
            FolderBox.Text = AppData.AppConf.FindFilePath;
        }

        /// <summary>
        /// Resets every criterion and hides the results, but leaves the folder box as it is.
        /// </summary>
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            // The reset values must match those set in FindFilesForm_Load.
            this.Height = 310;
            FindAns.Items.Clear();
            // A disabled list with the short height matches the state before any search.
            FindAns.Enabled = false;

            NameBox.Clear();
            NoteBox.Clear();
            PriorityBox.SelectedIndex = 0; //[Any]
            AnyColourBox.Checked = true;
            ColourBox.Colour = StdColours.AutoColour;
            CateBox.SelectedIndex = 0; //[Any]
            DueDateOp.SelectedIndex = 1; //"Equal To"
            // Unchecking the picker's own checkbox removes the date filter, because FindBtn_Click
            // reads the date only when it is checked.
            TaskDateBox.Checked = false;
            CaseBox.Checked = AppData.AppConf.FindCaseInsensitive;
            PrgTypeBox.SelectedIndex = 0; //[Any]
            // Indeterminate is the "don't care" state for these three-state boxes.
            Italic.CheckState = CheckState.Indeterminate;
            BoldBox.CheckState = CheckState.Indeterminate;
            ShowIcon.CheckState = CheckState.Indeterminate;
        }

        private void AnyColourBox_CheckedChanged(object sender, EventArgs e)
        {
            // The picker is only editable when a specific colour is wanted, and FindBtn_Click
            // reads it only in that case.
            ColourBox.Enabled = !AnyColourBox.Checked;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // During a find, Cancel only asks the worker to stop and hides the results, and the
            // dialog stays open. bFindInProgress is cleared only when the worker completes.
            if (bFindInProgress)
            {
                // CancelAsync only sets CancellationPending, and the worker stops at its next
                // check of that flag.
                FindWorker.CancelAsync();
                this.Height = 310;
                FindAns.Enabled = false;
            }
            else
            {
                // This path closes the dialog only when no search is running.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }

        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();

            dlg.ShowNewFolderButton = false;
            // The browser opens on the typed folder when it exists, and otherwise on the user's
            // Personal folder.
            if (FolderBox.TextLength > 0 && Directory.Exists(FolderBox.Text))
                dlg.SelectedPath = FolderBox.Text;
            else
                dlg.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                FolderBox.Text = dlg.SelectedPath;
            // The dialog is disposed whether or not the user picked a folder, and on Cancel the
            // text box keeps its old value.
            dlg.Dispose();
        }

        private void FindBtn_Click(object sender, EventArgs e)
        {
            AppRes appRes = new AppRes();

            // An empty folder shows a warning and changes nothing else, so no search state is
            // entered.
            if (FolderBox.TextLength == 0)
            {
                MessageBox.Show(appRes.GetString("FindFolderEmpty"), Application.SafeTopLevelCaptionFormat,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The folder is saved as the next default before the search, even if it does not
                // exist.
                AppData.AppConf.FindFilePath = FolderBox.Text;

                // The AppStarting cursor marks background work while the form stays usable.
                this.Cursor = Cursors.AppStarting;
                // Find and Clear stay disabled until RunWorkerCompleted, which keeps
                // RunWorkerAsync from being called while the worker is still busy and stops Clear
                // from resetting a running search.
                FindBtn.Enabled = false;
                ClearBtn.Enabled = false;

                // This must be set before the worker starts so Cancel stops the search instead of
                // closing the dialog.
                bFindInProgress = true;
                this.Height = 565;
                FindAns.Enabled = true;
                FindAns.Items.Clear();

                // Only criteria whose control is off its [Any], empty or indeterminate state are
                // assigned below.
                ItemFind criteria = new ItemFind(AppData);

                if (NameBox.TextLength > 0)
                    criteria.Name = NameBox.Text;

                if (NoteBox.TextLength > 0)
                    criteria.NotePhrase = NoteBox.Text;

                // Index 0 is [Any] and item i holds the text "i", so the index equals the
                // priority. For example, index 3 searches priority 3.
                if (PriorityBox.SelectedIndex != 0)
                    criteria.Priority = PriorityBox.SelectedIndex;

                if (!AnyColourBox.Checked)
                {
                    // The colour shown in the picker is turned into the stored item colour before
                    // comparing.
                    criteria.TextColour = StdColours.GetColourFromDisplay(ColourBox.Colour);
                }

                // The category is matched by its text, not by its index.
                if (CateBox.SelectedIndex != 0)
                    criteria.Category = CateBox.Text;

                if (TaskDateBox.Checked)
                {
                    // The index follows the list order: 0 is Less Than, 1 is Equal To and 2 is
                    // Greater Than.
                    criteria.DateCompare = DueDateOp.SelectedIndex;
                    // With Equal To and a chosen date, DateCompare is 1 and DueDate holds the
                    // picker's date and time value.
                    criteria.DueDate = TaskDateBox.Value;
                }

                // Unlike the other criteria, case sensitivity is always assigned.
                criteria.CaseInsensitive = CaseBox.Checked;

                // Index 1 to 3 means Not Started, In Progress or Completed. Index 0 ([Any]) leaves
                // progress unfiltered.
                if (PrgTypeBox.SelectedIndex != 0)
                    criteria.ProgressType = PrgTypeBox.SelectedIndex;

                // Indeterminate means the attribute is not filtered. Checked or unchecked requires
                // that value.
                if (Italic.CheckState != CheckState.Indeterminate)
                    criteria.Italic = Italic.Checked;

                if (BoldBox.CheckState != CheckState.Indeterminate)
                    criteria.Bold = BoldBox.Checked;

                if (ShowIcon.CheckState != CheckState.Indeterminate)
                    criteria.ShowIcon = ShowIcon.Checked;

                // The folder and criteria travel together as the worker's only argument.
                FileFind settings = new FileFind();
                settings.Folder = FolderBox.Text;
                settings.Criteria = criteria;

                // The worker reads only the FileFind object built here and never touches the
                // form's controls.
                FindWorker.RunWorkerAsync(settings);
            }
        }

        private void FindWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sender is FindWorker itself, and it is used for cancellation checks and progress
            // reports.
            BackgroundWorker worker = (BackgroundWorker)sender;
            FileFind settings = (FileFind)e.Argument;

            DirectoryInfo diRoot = new DirectoryInfo(settings.Folder);
            // If the folder is missing, the search ends with no results and no message.
            // RunWorkerCompleted still runs and re-enables the buttons.
            if (!diRoot.Exists)
                return;

            // Only *.tnx files directly in this folder are searched. Subfolders are not.
            foreach (FileInfo fileInfo in diRoot.GetFiles("*.tnx"))
            {
                // Cancellation is checked between files and inside the tree walk, so the current
                // item finishes before the search stops.
                if (worker.CancellationPending)
                    break;

                DataFile df = new DataFile(fileInfo.FullName);
                // Each file is loaded from disk on the worker thread, one at a time.
                DataFile.LoadResult result = df.Load();
                // A file with a password is always skipped as an authentication failure, even when
                // Load returned OK, because the search has no password to give.
                if (df.Password != null)
                    result = DataFile.LoadResult.AuthenticationFailed;

                // Files that fail to load or are password protected are skipped silently, and the
                // search moves on.
                if (result == DataFile.LoadResult.Success)
                {
                    // An explicit stack gives a depth-first walk without recursion, so deep trees
                    // don't grow the call stack.
                    Stack<BasicItem> stack = new Stack<BasicItem>();
                    // One criteria object is shared by every file, so the note type must be reset
                    // for each file before any of its items are checked.
                    settings.Criteria.NoteType = df.NoteType;
                    // Starting from Root means only its descendants are candidates.
                    stack.Push(df.Root);

                    while (stack.Count > 0 && !worker.CancellationPending)
                    {
                        BasicItem item = stack.Pop();

                        // Children are tested from last to first, so hits under one parent are
                        // reported in reverse order. Each child with its own children is pushed,
                        // so the first child's subtree is searched next. The root passed in at the
                        // start is never tested itself.
                        for (int i = item.Count - 1; i >= 0 && !worker.CancellationPending; i -= 1)
                        {
                            // Every child is treated as a StdItem so CheckItem can test its
                            // fields.
                            StdItem si = (StdItem)item[i];
                            if (settings.Criteria.CheckItem(si))
                            {
                                // The same FileFind object goes to ProgressChanged on the UI
                                // thread. AddFoundItem here and GetFoundItems/ReleaseFoundItems
                                // there must stay paired so both threads can use the found list.
                                settings.CurrentFile = fileInfo.FullName;
                                settings.AddFoundItem(si);
                                // The percentage is always 0 and is ignored. The hits travel in
                                // the user state.
                                worker.ReportProgress(0, settings);
                            }

                            // Leaves are never pushed, so the stack only holds items whose
                            // children are still untested.
                            if (si.Count > 0)  //si is not a leaf node.
                                stack.Push(si);
                        }
                    }

                    // The file is disposed only when the type supports it. Files that fail to load
                    // are not disposed here.
                    if (df is IDisposable)
                        ((IDisposable)df).Dispose();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once for each ReportProgress call.
        /// </summary>
        private void FindWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FileFind settings = (FileFind)e.UserState;

            // The list is shared with the worker, which keeps adding to it until ReleaseFoundItems
            // is called.
            List<FoundItem> found = settings.GetFoundItems();
            try
            {
                // Reports are posted asynchronously, so one call may find several hits. For
                // example, if three hits are reported in quick succession, the first call may add
                // all three and clear the list, and the next two then loop over an empty list and
                // add nothing.
                foreach (FoundItem fi in found)
                {
                    UltraListViewItem uitem = new UltraListViewItem();
                    uitem.Value = fi.Name;

                    // The icon key is the item's icon index as text, fetched in its small size.
                    uitem.Appearance.Image = AppData.Icons.GetSmallIcon(fi.IconIndex.ToString(), false);
                    FindAns.Items.Add(uitem);

                    uitem.SubItems[0].Value = fi.Filename;
                    // The tag holds the file ID for the row, and the row is added before its
                    // sub-item is set.
                    uitem.Tag = fi.FileID;

                    // This keeps the newest hit active and scrolled into view while results stream
                    // in.
                    uitem.Activate();
                    // Moving to the last item scrolls it into view.
                    uitem.Control.PerformAction(UltraListViewAction.LastItem, false, false);
                }
                // The list is emptied here so the next report does not add these hits again.
                found.Clear();
            }
            finally
            {
                // Release runs even if adding a row throws, so the worker is not blocked from
                // adding more hits.
                settings.ReleaseFoundItems();
            }
        }

        /// <summary>
        /// Runs after the worker ends for any reason, whether it finished, was cancelled or threw
        /// an exception.
        /// </summary>
        private void FindWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
            FindBtn.Enabled = true;
            ClearBtn.Enabled = true;
            // Clearing the flag here is what lets Cancel close the dialog again.
            bFindInProgress = false;

            // A search that failed, such as on a folder or file it may not read, says why.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, Application.SafeTopLevelCaptionFormat,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
