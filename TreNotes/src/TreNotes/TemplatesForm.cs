/*
 * Shows the item templates of a shared collection in a list, filtered by note type, and lets the
 * user add, modify and delete them. LoadTemplates rebuilds the list from the collection, with each
 * row's Tag holding its TplItem and its image index set to the note type. Filter index 0 means
 * all, and any other index is the note type plus one; on load the filter starts at the open file's
 * note type. Add and Modify go through TemplateForm, and Delete asks first. Every change lands
 * directly on the collection or on the item, and the Modify and Delete buttons follow the list
 * selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace TreNotes
{
	/// <summary>
	/// Summary description for TemplatesForm.
	/// </summary>
	internal class TemplatesForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView TplList;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.Button AddBtn;
		private System.Windows.Forms.Button EditBtn;
		private System.Windows.Forms.Button DelBtn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox FilterBox;
		private System.Windows.Forms.ImageList ListIm;
		private System.ComponentModel.IContainer components;
		private CommonData AppData;
		/// <summary>
		/// The caller's collection, which adding and deleting change directly with no copy to
		/// commit.
		/// </summary>
		ItemTemplates Templates;

		/// <summary>
		/// constructors
		/// </summary>
		public TemplatesForm(ItemTemplates Tpls, CommonData AppDataIn)
		{
			AppData = AppDataIn;
			Templates = Tpls;
			// If InitializeComponent throws, the form is disposed before the exception leaves the
			// constructor.
			bool bOK = false;
			try
			{
				InitializeComponent();
				bOK = true;
			}
			finally
			{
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplatesForm));
            this.TplList = new System.Windows.Forms.ListView();
            this.ListIm = new System.Windows.Forms.ImageList(this.components);
            this.CloseBtn = new System.Windows.Forms.Button();
            this.AddBtn = new System.Windows.Forms.Button();
            this.EditBtn = new System.Windows.Forms.Button();
            this.DelBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.FilterBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // TplList
            // 
            this.TplList.HideSelection = false;
            this.TplList.LargeImageList = this.ListIm;
            this.TplList.Location = new System.Drawing.Point(13, 13);
            this.TplList.MultiSelect = false;
            this.TplList.Name = "TplList";
            this.TplList.Size = new System.Drawing.Size(383, 344);
            this.TplList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.TplList.TabIndex = 0;
            this.TplList.UseCompatibleStateImageBehavior = false;
            this.TplList.DoubleClick += new System.EventHandler(this.TplList_DoubleClick);
            this.TplList.SelectedIndexChanged += new System.EventHandler(this.TplList_SelectedIndexChanged);
            // 
            // ListIm
            // 
            this.ListIm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ListIm.ImageStream")));
            this.ListIm.TransparentColor = System.Drawing.Color.Transparent;
            this.ListIm.Images.SetKeyName(0, "TemplatePlainText.ico");
            this.ListIm.Images.SetKeyName(1, "TemplateRichInk.ico");
            this.ListIm.Images.SetKeyName(2, "TemplateRichText.ico");
            // 
            // CloseBtn
            // 
            this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CloseBtn.Location = new System.Drawing.Point(402, 13);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(100, 24);
            this.CloseBtn.TabIndex = 1;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(402, 63);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(100, 24);
            this.AddBtn.TabIndex = 2;
            this.AddBtn.Text = "&Add...";
            this.AddBtn.UseVisualStyleBackColor = true;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // EditBtn
            // 
            this.EditBtn.Enabled = false;
            this.EditBtn.Location = new System.Drawing.Point(402, 93);
            this.EditBtn.Name = "EditBtn";
            this.EditBtn.Size = new System.Drawing.Size(100, 24);
            this.EditBtn.TabIndex = 3;
            this.EditBtn.Text = "&Modify...";
            this.EditBtn.UseVisualStyleBackColor = true;
            this.EditBtn.Click += new System.EventHandler(this.EditBtn_Click);
            // 
            // DelBtn
            // 
            this.DelBtn.Enabled = false;
            this.DelBtn.Location = new System.Drawing.Point(402, 123);
            this.DelBtn.Name = "DelBtn";
            this.DelBtn.Size = new System.Drawing.Size(100, 24);
            this.DelBtn.TabIndex = 4;
            this.DelBtn.Text = "&Delete";
            this.DelBtn.UseVisualStyleBackColor = true;
            this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(403, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Dis&play:";
            // 
            // FilterBox
            // 
            this.FilterBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterBox.FormattingEnabled = true;
            this.FilterBox.Items.AddRange(new object[] {
            "All",
            "Plain Text Only",
            "Rich Ink Only",
            "Rich Text Only"});
            this.FilterBox.Location = new System.Drawing.Point(403, 192);
            this.FilterBox.Name = "FilterBox";
            this.FilterBox.Size = new System.Drawing.Size(99, 21);
            this.FilterBox.TabIndex = 6;
            this.FilterBox.SelectionChangeCommitted += new System.EventHandler(this.FilterBox_SelectionChangeCommitted);
            // 
            // TemplatesForm
            // 
            this.AcceptButton = this.CloseBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(521, 369);
            this.Controls.Add(this.FilterBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DelBtn);
            this.Controls.Add(this.EditBtn);
            this.Controls.Add(this.AddBtn);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.TplList);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemplatesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Item Templates...";
            this.Load += new System.EventHandler(this.TemplatesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Clears and refills the list; iFilterType 0 keeps all templates, otherwise only those
		/// whose note type is iFilterType minus one.
		/// </summary>
		private void LoadTemplates(int iFilterType)
		{
			System.Collections.IEnumerator TplEnum = null;
			TplItem Item = null;
			System.Windows.Forms.ListViewItem LvItem = null;

			// The cursor is restored in the finally block even if reading the collection throws.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				TplList.Items.Clear();
				TplEnum = Templates.Templates.GetEnumerator();
				while (TplEnum.MoveNext())
				{
					Item = (TplItem)TplEnum.Current;
					// Example: filter index 2 keeps only templates with note type 1 and skips
					// types 0 and 2.
					if (iFilterType != 0 && iFilterType - 1 != (int)Item.NoteType)
						continue;
                    // The image index is the note type value, matching the three ListIm icons in
                    // NoteTypes order.
                    LvItem = TplList.Items.Add(Item.TemplateName, (int)Item.NoteType);
                    LvItem.Tag = Item;

                }
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// form event handlers
		/// </summary>
		private void TemplatesForm_Load(object sender, System.EventArgs e)
		{
			// the filter box selected based on the type of doc
			FilterBox.SelectedIndex = (int)AppData.CurFile.NoteType + 1;

            // load them
			LoadTemplates(FilterBox.SelectedIndex);

			if (TplList.Items.Count > 0)
            {
                // Selecting the first item raises SelectedIndexChanged, which enables Edit and
                // Delete.
                TplList.Items[0].Selected = true;
			}
			else
			{
				// An empty list raises no selection change, so both buttons are turned off here.
				EditBtn.Enabled = false;
				DelBtn.Enabled = false;
			}
		}

		/// <summary>
		/// control event handlers
		/// </summary>
		private void AddBtn_Click(object sender, System.EventArgs e)
		{
            //
            // to add, open a new form
            //
			TplItem Item = null;
			System.Windows.Forms.ListViewItem LvItem = null;

			TemplateForm EditForm = null;

			// Passing null makes TemplateForm build a fresh template with the open file's note
			// type.
			EditForm = new TemplateForm(null, AppData);
			if (EditForm.ShowDialog(this) == DialogResult.OK)
			{
				Item = EditForm.Template;
				Templates.Templates.Add(Item);
				// The new template always goes into the collection but is listed only when it
				// passes the current filter.
				if (FilterBox.SelectedIndex == 0 || (int)Item.NoteType == (FilterBox.SelectedIndex - 1))
				{
					LvItem = TplList.Items.Add(Item.TemplateName, (int)Item.NoteType);
					LvItem.Tag = Item;
					LvItem.Selected = true;
				}			
            }
			EditForm.Dispose();
		}

		private void EditBtn_Click(object sender, System.EventArgs e)
		{
			//
			// to edit, get the item currently selected
			//
			TplItem Item = null;
			System.Windows.Forms.ListViewItem LvItem = null;

			Item = null;
            // Only called with a selection, because the button is disabled otherwise; MultiSelect
            // is off, so index 0 is the only item.
            LvItem = TplList.SelectedItems[0];
			Item = (TplItem)LvItem.Tag;

			// then open a new form
			TemplateForm EditForm = new TemplateForm(Item, AppData);
			// TemplateForm edits this same object, so on OK only the row's text and icon need
			// refreshing; on Cancel the row is left as it was.
			if (EditForm.ShowDialog(this) == DialogResult.OK)
			{
				//if ok, save the changes
				LvItem.Text = Item.TemplateName;
				LvItem.ImageIndex = (int)Item.NoteType;
			}
			EditForm.Dispose();
		}

		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem LvItem = null;
			StringBuilder sMsg = null;
			TplItem Item = null;
			AppRes LocRes = null;

			sMsg = null;
			LvItem = null;
			Item = null;
			LocRes = new AppRes();

			// compose a message
			sMsg = new StringBuilder();
            // The selected template's name fills the placeholder in the AskDelTpl resource text.
            sMsg.AppendFormat(LocRes.GetString("AskDelTpl"), TplList.SelectedItems[0].Text);
            
			// display a message box
			if (MessageBox.Show(sMsg.ToString(), Application.SafeTopLevelCaptionFormat,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				// No is the default button, so pressing Enter keeps the template.
				return;
			}
			// delete selected template
			LvItem = TplList.SelectedItems[0];
			// The Tag holds the TplItem, which is needed to remove the template from the
			// collection as well as from the list.
			Item = (TplItem)LvItem.Tag;

			// remove it from the list box
			TplList.Items.Remove(LvItem);
			
			// remove it from the list
			Templates.Templates.Remove(Item);

			// The removed row was the selection and nothing else is selected, so both buttons are
			// turned off.
			EditBtn.Enabled = false;
			DelBtn.Enabled = false;
		}

		private void TplList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // With MultiSelect off, the count is 0 or 1.
            bool bEnabled = TplList.SelectedItems.Count > 0;
            EditBtn.Enabled = bEnabled;
            DelBtn.Enabled = bEnabled;		
		}

		private void FilterBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// load them
			LoadTemplates(FilterBox.SelectedIndex);
            // Reloading clears the list and leaves nothing selected, so the buttons are normally
            // disabled.
            bool bEnabled = TplList.SelectedItems.Count > 0;
            EditBtn.Enabled = bEnabled;
            DelBtn.Enabled = bEnabled;		
		}

        private void TplList_DoubleClick(object sender, System.EventArgs e)
        {
            // A double click on empty space leaves nothing selected, and Modify is then skipped.
            if (TplList.SelectedItems.Count > 0)
            {
                // A double click opens the same edit path as the Modify button.
                EditBtn.PerformClick();
            }
        }

		#region IDisposable Support
		/// <summary>
		/// Designer components are disposed first, and the base disposal runs in finally even if
		/// that throws.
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
