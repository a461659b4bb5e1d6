/*
 * Dialog that edits an item template's name and note type, and opens further dialogs for the
 * template's details and note. The constructor keeps the template it is given. If given null, it
 * creates a new template with the current file's note type and marks it as new. Load copies the
 * template into the controls and decides which controls may be changed. The note and OK buttons
 * write the checked option back into the template. The note button does this before opening the
 * note editor, so the editor sees the chosen type.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace TreNotes
{
	/// <summary>
	/// Summary description for TemplateForm.
	/// </summary>
	internal class TemplateForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox NameBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet NoteTypeBox;
		private System.Windows.Forms.Button DetailBtn;
		private System.Windows.Forms.Button NoteBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.ErrorProvider EditErr;
		private System.Windows.Forms.ToolTip FormTip;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True only when the constructor created the template. After a details or note dialog
		/// returns OK, Cancel stays usable only in that case.
		/// </summary>
		private bool bNew;
		TplItem mTemplate;
		CommonData AppData;

		/// <summary>
		/// constructors
		/// </summary>
		public TemplateForm(TplItem Tpl, CommonData AppDataIn)
		{
			bNew = false;
			mTemplate = Tpl;
			AppData = AppDataIn;
			bool bOK = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// A given template is edited in place. bOK is set before returning so the finally
				// block keeps the form.
				if (mTemplate != null)
				{
					bOK = true;
					return;
				}
				bNew = true;
				mTemplate = new TplItem();
				mTemplate.NoteType = AppDataIn.CurFile.NoteType;
				bOK = true;
			}
			finally
			{
				// This is false only when InitializeComponent or the template creation threw, so
				// the half-built form is disposed before the exception leaves.
				if (!bOK)
				{
					base.Dispose(true);
				}
			}
		}

		#region Windows Form Designer generated code
		
		private void DisposeComponents() {
			if ((this.components != null)) {
				this.components.Dispose();
			}
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = null;
            this.components = new System.ComponentModel.Container();
            appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            this.label1 = new System.Windows.Forms.Label();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.NoteTypeBox = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.DetailBtn = new System.Windows.Forms.Button();
            this.NoteBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.EditErr = new System.Windows.Forms.ErrorProvider(this.components);
            this.FormTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoteTypeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditErr)).BeginInit();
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
            this.NameBox.Location = new System.Drawing.Point(57, 10);
            this.NameBox.MaxLength = 96;
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(260, 21);
            this.NameBox.TabIndex = 1;
            this.NameBox.Validating += new System.ComponentModel.CancelEventHandler(this.NameBox_Validating);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.NoteTypeBox);
            this.groupBox1.Location = new System.Drawing.Point(16, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(111, 97);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Note Type";
            // 
            // NoteTypeBox
            // 
            this.NoteTypeBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.NoteTypeBox.ItemAppearance = appearance1;
            valueListItem1.DataValue = "&Plain Text";
            valueListItem1.DisplayText = "";
            valueListItem2.DataValue = "Rich &Ink";
            valueListItem3.DataValue = "Rich &Text";
            this.NoteTypeBox.Items.Add(valueListItem1);
            this.NoteTypeBox.Items.Add(valueListItem2);
            this.NoteTypeBox.Items.Add(valueListItem3);
            this.NoteTypeBox.ItemSpacingVertical = 6;
            this.NoteTypeBox.Location = new System.Drawing.Point(15, 20);
            this.NoteTypeBox.Name = "NoteTypeBox";
            this.NoteTypeBox.Size = new System.Drawing.Size(85, 69);
            this.NoteTypeBox.TabIndex = 0;
            this.NoteTypeBox.UseMnemonics = true;
            this.NoteTypeBox.ValueChanged += new System.EventHandler(this.NoteTypeBox_ValueChanged);
            // 
            // DetailBtn
            // 
            this.DetailBtn.Location = new System.Drawing.Point(144, 42);
            this.DetailBtn.Name = "DetailBtn";
            this.DetailBtn.Size = new System.Drawing.Size(123, 24);
            this.DetailBtn.TabIndex = 3;
            this.DetailBtn.Text = "Item &Details...";
            this.DetailBtn.UseVisualStyleBackColor = true;
            this.DetailBtn.Click += new System.EventHandler(this.DetailBtn_Click);
            // 
            // NoteBtn
            // 
            this.NoteBtn.Location = new System.Drawing.Point(144, 72);
            this.NoteBtn.Name = "NoteBtn";
            this.NoteBtn.Size = new System.Drawing.Size(123, 24);
            this.NoteBtn.TabIndex = 4;
            this.NoteBtn.Text = "Item &Note...";
            this.NoteBtn.UseVisualStyleBackColor = true;
            this.NoteBtn.Click += new System.EventHandler(this.NoteBtn_Click);
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(340, 10);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 5;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(340, 38);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // EditErr
            // 
            this.EditErr.ContainerControl = this;
            // 
            // TemplateForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(441, 152);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.NoteBtn);
            this.Controls.Add(this.DetailBtn);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.NameBox);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Item Template...";
            this.Load += new System.EventHandler(this.TemplateForm_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoteTypeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditErr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// read/write properties
		/// </summary>
		public TplItem Template
		{
			get
			{
				return mTemplate;
			}
			private set
			{
			}
		}

		/// <summary>
		/// control event handlers
		/// </summary>
		private void TemplateForm_Load(object sender, System.EventArgs e)
		{
			NameBox.Text = mTemplate.TemplateName;
			// The enum value is used as the option index. It must match the order the switches
			// below map back: 0 plain text, 1 rich ink, 2 rich text.
			NoteTypeBox.CheckedIndex = (int)mTemplate.NoteType;

			// it is mandatory to note rich ink if there is ink note
			NoteTypeBox.Enabled = mTemplate.GetNoteSize() == 0 && AppData.AppConf.FeatureMode != FeatureModes.StandardOnly;

			// rich ink requires activesync pocket pc messenger component
			if (!AppData.InkCtrlLoaded && mTemplate.NoteType == NoteTypes.RichInk)
				NoteBtn.Enabled = false;
			else
				NoteBtn.Enabled = true;
		}

		private void DetailBtn_Click(object sender, System.EventArgs e)
		{
			TplItemForm TplForm = null;
			
            TplForm = new TplItemForm(mTemplate, AppData);
			if (TplForm.ShowDialog(this) == DialogResult.OK)
			{
				CancelBtn.Enabled = bNew;
			}
			TplForm.Dispose();
		}

		private void NoteBtn_Click(object sender, System.EventArgs e)
		{
			TplNoteForm NoteForm = null;

	        //temporarily set the note type
			switch (NoteTypeBox.CheckedIndex)
			{
				// Any other index leaves the template's type as it was.
				case 0:  mTemplate.NoteType = NoteTypes.PlainText;      break;
				case 1:  mTemplate.NoteType = NoteTypes.RichInk;        break;
				case 2:  mTemplate.NoteType = NoteTypes.RichTextFormat; break;
			}
			// edit the note
			NoteForm = new TplNoteForm(mTemplate);
			if (NoteForm.ShowDialog(this) == DialogResult.OK)
			{
				// After a note is written its type is locked, and the feature-mode rule applied
				// at load still holds.
				NoteTypeBox.Enabled = mTemplate.GetNoteSize() == 0 && AppData.AppConf.FeatureMode != FeatureModes.StandardOnly;
				CancelBtn.Enabled = bNew;
			}
			NoteForm.Dispose();
		}

		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			//check template name
			if (NameBox.TextLength == 0)
				return;

			// This is only reached with a name; an empty box returns above and leaves the dialog
			// open.
			mTemplate.TemplateName = NameBox.Text;

			// set the note type
			switch (NoteTypeBox.CheckedIndex)
			{
				case 0:  mTemplate.NoteType = NoteTypes.PlainText;      break;
				case 1:  mTemplate.NoteType = NoteTypes.RichInk;        break;
				case 2:  mTemplate.NoteType = NoteTypes.RichTextFormat; break;
			}
			// done
			this.DialogResult = DialogResult.OK;
			// DialogResult is set first so the caller's ShowDialog returns OK.
			this.Close();

		}

		private void NameBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			AppRes LocRes = null;
			
            // The error is cleared when the box is left holding a name, and validation is not cancelled.
            if (NameBox.TextLength == 0)
			{
                LocRes = new AppRes();
                EditErr.SetError(NameBox, LocRes.GetString("NoName"));
			}
            else
                EditErr.SetError(NameBox, string.Empty);
		}

		/// <summary>
		/// Keeps the note button in step with the checked option, using the same ink rule that Load
		/// applies.
		/// </summary>
		private void NoteTypeBox_ValueChanged(object sender, System.EventArgs e)
		{
			// rich ink requires activesync pocket pc messenger component
			if (!AppData.InkCtrlLoaded && NoteTypeBox.CheckedIndex == (int)NoteTypes.RichInk)
				NoteBtn.Enabled = false;
			else
				NoteBtn.Enabled = true;
			if (!AppData.InkCtrlLoaded && NoteTypeBox.CheckedIndex == (int)NoteTypes.RichInk)
				FormTip.SetToolTip(NoteTypeBox, "To edit Rich Ink note, please install ActiveSync.");
		}

			#region IDisposable Support
			/// <summary>
			/// With disposing true, the designer container is freed first, and the finally makes
			/// sure the base form is disposed even if that throws.
			/// </summary>
			protected override void Dispose(bool disposing) {
				if ((disposing == true)) {
					try {
						DisposeComponents();
					}
					finally {
						base.Dispose(disposing);
					}
				}
				else {
					base.Dispose(disposing);
				}
			}
			#endregion
	}
}
