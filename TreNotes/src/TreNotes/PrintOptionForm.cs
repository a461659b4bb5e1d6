/*
 * A modal dialog for print settings. It loads them from the shared CommonData into its controls,
 * and writes them back when OK is clicked. The constructor keeps the shared data before building
 * the controls. The Load handler fills the controls, and OKBtn_Click copies them back one for one.
 * OK and Cancel are set as the accept and cancel buttons, so Enter and Escape also close the
 * dialog, and Enter runs the same OK handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TreNotes
{
	/// <summary>
	/// Summary description for PrintOptionForm.
	/// </summary>
	internal class PrintOptionForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared application state; the dialog reads print settings from AppConf.PrintingOptions
		/// on load and writes them back only when OK is clicked.
		/// </summary>
		CommonData AppData;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// The position of the checked option is what gets stored as PrintRange.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraOptionSet RangeBox;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.CheckBox IncDue;
		private System.Windows.Forms.CheckBox IncNotes;
		private System.Windows.Forms.CheckBox IncLinks;
		private System.Windows.Forms.CheckBox ShowIcon;
		/// <summary>
		/// As a drop-down list, this control lets the user pick only one of the listed sizes and
		/// never type another.
		/// </summary>
		private System.Windows.Forms.ComboBox FontSize;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox PrintAllChild;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		
		public PrintOptionForm(CommonData ComData)
		{
			//
			// Required for Windows Form Designer support
			//
			AppData = ComData;
			// AppData is read only later, in the Load handler, so the CommonData passed in must
			// already hold its AppConf when the dialog is shown.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem1 = null;
			Infragistics.Win.ValueListItem valueListItem2 = null;
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.RangeBox = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.IncDue = new System.Windows.Forms.CheckBox();
			this.IncNotes = new System.Windows.Forms.CheckBox();
			this.IncLinks = new System.Windows.Forms.CheckBox();
			this.ShowIcon = new System.Windows.Forms.CheckBox();
			this.FontSize = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.PrintAllChild = new System.Windows.Forms.CheckBox();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RangeBox)).BeginInit();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.RangeBox);
			this.groupBox1.Location = new System.Drawing.Point(13, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(189, 70);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Print Range";
			// 
			// RangeBox
			// 
			this.RangeBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			valueListItem1 = new Infragistics.Win.ValueListItem();
			valueListItem1.DataValue = "&All items";
			valueListItem1.DisplayText = "";
			valueListItem2 = new Infragistics.Win.ValueListItem();
			valueListItem2.DataValue = "Selected i&tem with children";
			this.RangeBox.Items.AddRange(new Infragistics.Win.ValueListItem[] {
																				  valueListItem1,
																				  valueListItem2});
			this.RangeBox.ItemSpacingVertical = 6;
			this.RangeBox.Location = new System.Drawing.Point(17, 19);
			this.RangeBox.Name = "RangeBox";
			this.RangeBox.Size = new System.Drawing.Size(164, 43);
			this.RangeBox.TabIndex = 0;
			this.RangeBox.UseMnemonics = true;
			// 
			// groupBox9
			// 
			this.groupBox9.BackColor = System.Drawing.Color.Transparent;
			this.groupBox9.Controls.Add(this.IncDue);
			this.groupBox9.Controls.Add(this.IncNotes);
			this.groupBox9.Controls.Add(this.IncLinks);
			this.groupBox9.Controls.Add(this.ShowIcon);
			this.groupBox9.Controls.Add(this.FontSize);
			this.groupBox9.Controls.Add(this.label10);
			this.groupBox9.Location = new System.Drawing.Point(208, 13);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(266, 156);
			this.groupBox9.TabIndex = 3;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Display Options";
			// 
			// IncDue
			// 
			this.IncDue.AutoSize = true;
			this.IncDue.Location = new System.Drawing.Point(16, 125);
			this.IncDue.Name = "IncDue";
			this.IncDue.Size = new System.Drawing.Size(103, 17);
			this.IncDue.TabIndex = 7;
			this.IncDue.Text = "Show &due dates";
			this.IncDue.UseVisualStyleBackColor = true;
			// 
			// IncNotes
			// 
			this.IncNotes.AutoSize = true;
			this.IncNotes.Location = new System.Drawing.Point(16, 101);
			this.IncNotes.Name = "IncNotes";
			this.IncNotes.Size = new System.Drawing.Size(82, 17);
			this.IncNotes.TabIndex = 6;
			this.IncNotes.Text = "Show &notes";
			this.IncNotes.UseVisualStyleBackColor = true;
			// 
			// IncLinks
			// 
			this.IncLinks.AutoSize = true;
			this.IncLinks.Location = new System.Drawing.Point(16, 77);
			this.IncLinks.Name = "IncLinks";
			this.IncLinks.Size = new System.Drawing.Size(75, 17);
			this.IncLinks.TabIndex = 5;
			this.IncLinks.Text = "Show &links";
			this.IncLinks.UseVisualStyleBackColor = true;
			// 
			// ShowIcon
			// 
			this.ShowIcon.AutoSize = true;
			this.ShowIcon.Location = new System.Drawing.Point(16, 53);
			this.ShowIcon.Name = "ShowIcon";
			this.ShowIcon.Size = new System.Drawing.Size(79, 17);
			this.ShowIcon.TabIndex = 4;
			this.ShowIcon.Text = "Show i&cons";
			this.ShowIcon.UseVisualStyleBackColor = true;
			// 
			// FontSize
			// 
			this.FontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FontSize.FormattingEnabled = true;
			this.FontSize.Items.AddRange(new object[] {
														  "8",
														  "9",
														  "10",
														  "12",
														  "14",
														  "16"});
			this.FontSize.Location = new System.Drawing.Point(73, 23);
			this.FontSize.Name = "FontSize";
			this.FontSize.Size = new System.Drawing.Size(63, 21);
			this.FontSize.TabIndex = 3;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(13, 26);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(54, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "Font &size:";
			// 
			// groupBox8
			// 
			this.groupBox8.BackColor = System.Drawing.Color.Transparent;
			this.groupBox8.Controls.Add(this.PrintAllChild);
			this.groupBox8.Location = new System.Drawing.Point(13, 89);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(189, 57);
			this.groupBox8.TabIndex = 2;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "List Printing Options";
			// 
			// PrintAllChild
			// 
			this.PrintAllChild.AutoSize = true;
			this.PrintAllChild.Location = new System.Drawing.Point(16, 23);
			this.PrintAllChild.Name = "PrintAllChild";
			this.PrintAllChild.Size = new System.Drawing.Size(123, 17);
			this.PrintAllChild.TabIndex = 0;
			this.PrintAllChild.Text = "Print colla&psed items";
			this.PrintAllChild.UseVisualStyleBackColor = true;
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(480, 39);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(480, 12);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 4;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// PrintOptionForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(580, 182);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.groupBox9);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintOptionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print...";
			this.Load += new System.EventHandler(this.PrintOptionForm_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RangeBox)).EndInit();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void PrintOptionForm_Load(object sender, System.EventArgs e)
		{
			// CheckedIndex 0 is "All items" and 1 is "Selected item with children", following the
			// order the items were added.
			RangeBox.CheckedIndex = AppData.AppConf.PrintingOptions.PrintRange;
			PrintAllChild.Checked = AppData.AppConf.PrintingOptions.PrintAllChild;
			int size = AppData.AppConf.PrintingOptions.FontSize;
			// The combo only lists 8, 9, 10, 12, 14 and 16, so a stored size outside that list
			// gives -1 and leaves nothing selected.
			FontSize.SelectedIndex = FontSize.FindStringExact(size.ToString());
			// Each check box mirrors one boolean option, so a new option needs a line both here
			// and in OKBtn_Click.
			ShowIcon.Checked = AppData.AppConf.PrintingOptions.ShowIcon;
			IncLinks.Checked = AppData.AppConf.PrintingOptions.IncludeLinks;
			IncNotes.Checked = AppData.AppConf.PrintingOptions.IncludeNotes;
			IncDue.Checked = AppData.AppConf.PrintingOptions.ShowDueDate;
		}

		/// <summary>
		/// Runs before the dialog closes with OK; Cancel skips it, so the stored options stay
		/// untouched.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// CheckedIndex is stored as is, so the stored number depends on the order of
			// RangeBox's items.
			AppData.AppConf.PrintingOptions.PrintRange = RangeBox.CheckedIndex;
			AppData.AppConf.PrintingOptions.PrintAllChild = PrintAllChild.Checked;
			// With nothing selected, SelectedItem is null and Convert.ToInt32 returns 0, which is
			// then stored as the font size.
			AppData.AppConf.PrintingOptions.FontSize = Convert.ToInt32(FontSize.SelectedItem);
			AppData.AppConf.PrintingOptions.ShowIcon = ShowIcon.Checked;
			AppData.AppConf.PrintingOptions.IncludeLinks = IncLinks.Checked;
			AppData.AppConf.PrintingOptions.IncludeNotes = IncNotes.Checked;
			AppData.AppConf.PrintingOptions.ShowDueDate = IncDue.Checked;
		}
	}
}
