/*
 * A modal dialog collects item attributes to apply: priority, category, icon, colour, progress,
 * status type, icon visibility, italic, bold, auto status and due date, plus an "apply to all
 * sub-items" choice. Each attribute sits next to a "Set" checkbox. When OK is clicked, only the
 * ticked attributes are copied into an ApplyAttr, which the caller reads through Attributes.
 * ApplyAttrForm_Load fills the lists and presets the values from the item passed to
 * SetDefaultItem, or from built-in defaults when there is none. After Load, changing a value
 * through the matching change handler ticks its "Set" checkbox, so SetDefaultItem must be called
 * before the form is shown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Evlavik.Windows.IconControls;
using Evlavik.Windows.IconControls.Colour_Controls;

namespace TreNotes
{
	internal class ApplyAttrForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox AttrPriority;
		private System.Windows.Forms.ComboBox PriorityCombo;
		private System.Windows.Forms.CheckBox AttrCategory;
		private System.Windows.Forms.ComboBox CategoryCombo;
		private System.Windows.Forms.CheckBox AttrIcon;
		private Infragistics.Win.Misc.UltraDropDownButton IconBox;
		private Infragistics.Win.Misc.UltraPopupControlContainer IconContainer;
		private Evlavik.Windows.IconControls.FavIconList FavIconList;
		private System.Windows.Forms.CheckBox AttrColour;
		private Infragistics.Win.Misc.UltraButton IconUpBox;
		private Infragistics.Win.Misc.UltraButton IconDownBox;
		private System.Windows.Forms.CheckBox AttrProgress;
		private System.Windows.Forms.TrackBar ProgressBar;
		private System.Windows.Forms.Label ProgressDisp;
		private System.Windows.Forms.CheckBox AttrStatus;
		private System.Windows.Forms.ComboBox StatusCombo;
		private System.Windows.Forms.CheckBox AttrShowIcon;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet ShowOptions;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet ItalicOptions;
		private System.Windows.Forms.CheckBox AttrItalic;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet AutoOptions;
		private System.Windows.Forms.CheckBox AttrAuto;
		private System.Windows.Forms.GroupBox OptionGroup;
		private System.Windows.Forms.CheckBox OptRecursive;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.CheckBox AttrDueDate;
		private System.Windows.Forms.DateTimePicker DueDate;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet BoldOptions;
		private System.Windows.Forms.CheckBox AttrBold;
		private ColourComboBox ColourBox;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Shared application data. It supplies the icon store, the favourite-icon configuration
		/// and the current file's categories, and receives any new category on OK.
		/// </summary>
		private CommonData AppData;
		/// <summary>
		/// The item whose values preset the controls. When null, Load uses fixed defaults instead.
		/// </summary>
		private StdItem DefItem;
		private bool bIgnoreChange;
		/// <summary>
		/// The result built by OKBtn_Click and exposed through Attributes.
		/// </summary>
		private ApplyAttr AttrObj;

		public ApplyAttrForm(CommonData ComData, bool NoOptions) : base()
		{
			this.AppData = ComData;
			// Suppresses the auto-ticking in the change handlers until Load has filled in the
			// defaults. It is cleared only at the end of ApplyAttrForm_Load.
			this.bIgnoreChange = true;

			try
			{
			InitializeComponent();
			// NoOptions hides the recursive choice by disabling the whole group.
			if (NoOptions)
			{
				this.OptionGroup.Enabled = false;
				this.OptRecursive.Enabled = false;
				}
			}
			catch
			{
				// If InitializeComponent throws, the partly built form is disposed before the
				// exception reaches the caller.
				this.Dispose();
				throw;
				}
			}
		/// <summary>
		/// components owns IconContainer, because the container was created with it, so disposing
		/// components also releases the popup container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
					}
				}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires every change handler used below. The option sets are created here with empty
		/// DataValue entries, which Load later replaces with 0 and 1.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplyAttrForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.AttrPriority = new System.Windows.Forms.CheckBox();
			this.PriorityCombo = new System.Windows.Forms.ComboBox();
			this.AttrCategory = new System.Windows.Forms.CheckBox();
			this.CategoryCombo = new System.Windows.Forms.ComboBox();
			this.AttrIcon = new System.Windows.Forms.CheckBox();
			this.IconBox = new Infragistics.Win.Misc.UltraDropDownButton();
			this.IconContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
			this.FavIconList = new Evlavik.Windows.IconControls.FavIconList();
			this.AttrColour = new System.Windows.Forms.CheckBox();
			this.IconUpBox = new Infragistics.Win.Misc.UltraButton();
			this.IconDownBox = new Infragistics.Win.Misc.UltraButton();
			this.AttrProgress = new System.Windows.Forms.CheckBox();
			this.ProgressBar = new System.Windows.Forms.TrackBar();
			this.ProgressDisp = new System.Windows.Forms.Label();
			this.AttrStatus = new System.Windows.Forms.CheckBox();
			this.StatusCombo = new System.Windows.Forms.ComboBox();
			this.AttrShowIcon = new System.Windows.Forms.CheckBox();
			this.ShowOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.ItalicOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.AttrItalic = new System.Windows.Forms.CheckBox();
			this.AutoOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.AttrAuto = new System.Windows.Forms.CheckBox();
			this.OptionGroup = new System.Windows.Forms.GroupBox();
			this.OptRecursive = new System.Windows.Forms.CheckBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.AttrDueDate = new System.Windows.Forms.CheckBox();
			this.DueDate = new System.Windows.Forms.DateTimePicker();
			this.BoldOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.AttrBold = new System.Windows.Forms.CheckBox();
			this.ColourBox = new Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox();
			((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShowOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItalicOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AutoOptions)).BeginInit();
			this.OptionGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BoldOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// AttrPriority
			// 
			this.AttrPriority.AutoSize = true;
			this.AttrPriority.Location = new System.Drawing.Point(13, 13);
			this.AttrPriority.Name = "AttrPriority";
			this.AttrPriority.Size = new System.Drawing.Size(83, 17);
			this.AttrPriority.TabIndex = 0;
			this.AttrPriority.Text = "Set priori&ty:";
			this.AttrPriority.UseVisualStyleBackColor = true;
			// 
			// PriorityCombo
			// 
			this.PriorityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PriorityCombo.FormattingEnabled = true;
			this.PriorityCombo.Location = new System.Drawing.Point(136, 11);
			this.PriorityCombo.MaxDropDownItems = 10;
			this.PriorityCombo.Name = "PriorityCombo";
			this.PriorityCombo.Size = new System.Drawing.Size(68, 21);
			this.PriorityCombo.TabIndex = 1;
			this.PriorityCombo.SelectedIndexChanged += new System.EventHandler(this.PriorityCombo_SelectedIndexChanged);
			// 
			// AttrCategory
			// 
			this.AttrCategory.AutoSize = true;
			this.AttrCategory.Location = new System.Drawing.Point(13, 39);
			this.AttrCategory.Name = "AttrCategory";
			this.AttrCategory.Size = new System.Drawing.Size(92, 17);
			this.AttrCategory.TabIndex = 2;
			this.AttrCategory.Text = "Set &category:";
			this.AttrCategory.UseVisualStyleBackColor = true;
			// 
			// CategoryCombo
			// 
			this.CategoryCombo.FormattingEnabled = true;
			this.CategoryCombo.Location = new System.Drawing.Point(136, 37);
			this.CategoryCombo.MaxDropDownItems = 10;
			this.CategoryCombo.Name = "CategoryCombo";
			this.CategoryCombo.Size = new System.Drawing.Size(162, 21);
			this.CategoryCombo.TabIndex = 3;
			this.CategoryCombo.TextChanged += new System.EventHandler(this.CategoryCombo_TextChanged);
			// 
			// AttrIcon
			// 
			this.AttrIcon.AutoSize = true;
			this.AttrIcon.Location = new System.Drawing.Point(13, 72);
			this.AttrIcon.Name = "AttrIcon";
			this.AttrIcon.Size = new System.Drawing.Size(68, 17);
			this.AttrIcon.TabIndex = 4;
			this.AttrIcon.Text = "Set ic&on:";
			this.AttrIcon.UseVisualStyleBackColor = true;
			// 
			// IconBox
			// 
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.IconBox.Appearance = appearance1;
			this.IconBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
			this.IconBox.ImageSize = new System.Drawing.Size(24, 24);
			this.IconBox.Location = new System.Drawing.Point(136, 63);
			this.IconBox.Name = "IconBox";
			this.IconBox.PopupItemKey = "FavIconList";
			this.IconBox.PopupItemProvider = this.IconContainer;
			this.IconBox.Size = new System.Drawing.Size(68, 34);
			this.IconBox.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
			this.IconBox.TabIndex = 5;
			this.IconBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// IconContainer
			// 
			this.IconContainer.PopupControl = this.FavIconList;
			this.IconContainer.PreferredDropDownSize = new System.Drawing.Size(0, 0);
			this.IconContainer.Opened += new System.EventHandler(this.IconContainer_Opened);
			// 
			// FavIconList
			// 
			this.FavIconList.AutoScroll = true;
			this.FavIconList.ImageSize = new System.Drawing.Size(24, 24);
			this.FavIconList.Location = new System.Drawing.Point(367, 98);
			this.FavIconList.Name = "FavIconList";
			this.FavIconList.Size = new System.Drawing.Size(273, 240);
			this.FavIconList.TabIndex = 8;
			this.FavIconList.Visible = false;
			this.FavIconList.IconSelected += new System.EventHandler(this.FavIconList_IconSelected);
			// 
			// AttrColour
			// 
			this.AttrColour.AutoSize = true;
			this.AttrColour.Location = new System.Drawing.Point(13, 109);
			this.AttrColour.Name = "AttrColour";
			this.AttrColour.Size = new System.Drawing.Size(78, 17);
			this.AttrColour.TabIndex = 10;
			this.AttrColour.Text = "Set colou&r:";
			this.AttrColour.UseVisualStyleBackColor = true;
			// 
			// IconUpBox
			// 
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance3.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.IconUpBox.Appearance = appearance3;
			this.IconUpBox.Location = new System.Drawing.Point(211, 66);
			this.IconUpBox.Name = "IconUpBox";
			this.IconUpBox.Size = new System.Drawing.Size(26, 26);
			this.IconUpBox.TabIndex = 6;
			this.IconUpBox.Click += new System.EventHandler(this.IconUpBox_Click);
			// 
			// IconDownBox
			// 
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.IconDownBox.Appearance = appearance4;
			this.IconDownBox.Location = new System.Drawing.Point(240, 66);
			this.IconDownBox.Name = "IconDownBox";
			this.IconDownBox.Size = new System.Drawing.Size(26, 26);
			this.IconDownBox.TabIndex = 7;
			this.IconDownBox.Click += new System.EventHandler(this.IconDownBox_Click);
			// 
			// AttrProgress
			// 
			this.AttrProgress.AutoSize = true;
			this.AttrProgress.Location = new System.Drawing.Point(13, 141);
			this.AttrProgress.Name = "AttrProgress";
			this.AttrProgress.Size = new System.Drawing.Size(91, 17);
			this.AttrProgress.TabIndex = 12;
			this.AttrProgress.Text = "Set &progress:";
			this.AttrProgress.UseVisualStyleBackColor = true;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Location = new System.Drawing.Point(128, 136);
			this.ProgressBar.Maximum = 100;
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(148, 45);
			this.ProgressBar.TabIndex = 13;
			this.ProgressBar.TickFrequency = 10;
			this.ProgressBar.Scroll += new System.EventHandler(this.ProgressBar_Scroll);
			// 
			// ProgressDisp
			// 
			this.ProgressDisp.Location = new System.Drawing.Point(273, 142);
			this.ProgressDisp.Name = "ProgressDisp";
			this.ProgressDisp.Size = new System.Drawing.Size(41, 23);
			this.ProgressDisp.TabIndex = 14;
			this.ProgressDisp.Text = "0%";
			// 
			// AttrStatus
			// 
			this.AttrStatus.AutoSize = true;
			this.AttrStatus.Location = new System.Drawing.Point(13, 176);
			this.AttrStatus.Name = "AttrStatus";
			this.AttrStatus.Size = new System.Drawing.Size(104, 17);
			this.AttrStatus.TabIndex = 15;
			this.AttrStatus.Text = "Set &status type:";
			this.AttrStatus.UseVisualStyleBackColor = true;
			// 
			// StatusCombo
			// 
			this.StatusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusCombo.FormattingEnabled = true;
			this.StatusCombo.Items.AddRange(new object[] {
            "None",
            "Check Box",
            "Progress Bar"});
			this.StatusCombo.Location = new System.Drawing.Point(136, 174);
			this.StatusCombo.MaxDropDownItems = 10;
			this.StatusCombo.Name = "StatusCombo";
			this.StatusCombo.Size = new System.Drawing.Size(130, 21);
			this.StatusCombo.TabIndex = 16;
			this.StatusCombo.SelectedIndexChanged += new System.EventHandler(this.StatusCombo_SelectedIndexChanged);
			// 
			// AttrShowIcon
			// 
			this.AttrShowIcon.AutoSize = true;
			this.AttrShowIcon.Location = new System.Drawing.Point(13, 203);
			this.AttrShowIcon.Name = "AttrShowIcon";
			this.AttrShowIcon.Size = new System.Drawing.Size(96, 17);
			this.AttrShowIcon.TabIndex = 17;
			this.AttrShowIcon.Text = "Set sho&w icon:";
			this.AttrShowIcon.UseVisualStyleBackColor = true;
			// 
			// ShowOptions
			// 
			this.ShowOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
			valueListItem5.DataValue = "";
			valueListItem5.DisplayText = "Show";
			valueListItem6.DataValue = "";
			valueListItem6.DisplayText = "Hide";
			this.ShowOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6});
			this.ShowOptions.ItemSpacingHorizontal = 6;
			this.ShowOptions.Location = new System.Drawing.Point(136, 204);
			this.ShowOptions.Name = "ShowOptions";
			this.ShowOptions.Size = new System.Drawing.Size(140, 17);
			this.ShowOptions.TabIndex = 18;
			this.ShowOptions.ValueChanged += new System.EventHandler(this.ShowOptions_ValueChanged);
			// 
			// ItalicOptions
			// 
			this.ItalicOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
			valueListItem1.DataValue = "";
			valueListItem1.DisplayText = "Normal";
			valueListItem2.DataValue = "";
			valueListItem2.DisplayText = "Italic";
			this.ItalicOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
			this.ItalicOptions.ItemSpacingHorizontal = 6;
			this.ItalicOptions.Location = new System.Drawing.Point(136, 229);
			this.ItalicOptions.Name = "ItalicOptions";
			this.ItalicOptions.Size = new System.Drawing.Size(140, 17);
			this.ItalicOptions.TabIndex = 20;
			this.ItalicOptions.ValueChanged += new System.EventHandler(this.ItalicOptions_ValueChanged);
			// 
			// AttrItalic
			// 
			this.AttrItalic.AutoSize = true;
			this.AttrItalic.Location = new System.Drawing.Point(13, 228);
			this.AttrItalic.Name = "AttrItalic";
			this.AttrItalic.Size = new System.Drawing.Size(96, 17);
			this.AttrItalic.TabIndex = 19;
			this.AttrItalic.Text = "Set &italic style:";
			this.AttrItalic.UseVisualStyleBackColor = true;
			// 
			// AutoOptions
			// 
			this.AutoOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
			valueListItem3.DataValue = "";
			valueListItem3.DisplayText = "Manual";
			valueListItem4.DataValue = "";
			valueListItem4.DisplayText = "Automatic";
			this.AutoOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
			this.AutoOptions.ItemSpacingHorizontal = 6;
			this.AutoOptions.Location = new System.Drawing.Point(136, 276);
			this.AutoOptions.Name = "AutoOptions";
			this.AutoOptions.Size = new System.Drawing.Size(140, 17);
			this.AutoOptions.TabIndex = 24;
			this.AutoOptions.ValueChanged += new System.EventHandler(this.AutoOptions_ValueChanged);
			// 
			// AttrAuto
			// 
			this.AttrAuto.AutoSize = true;
			this.AttrAuto.Location = new System.Drawing.Point(13, 275);
			this.AttrAuto.Name = "AttrAuto";
			this.AttrAuto.Size = new System.Drawing.Size(104, 17);
			this.AttrAuto.TabIndex = 23;
			this.AttrAuto.Text = "Set &auto status:";
			this.AttrAuto.UseVisualStyleBackColor = true;
			// 
			// OptionGroup
			// 
			this.OptionGroup.Controls.Add(this.OptRecursive);
			this.OptionGroup.Location = new System.Drawing.Point(13, 329);
			this.OptionGroup.Name = "OptionGroup";
			this.OptionGroup.Size = new System.Drawing.Size(253, 52);
			this.OptionGroup.TabIndex = 27;
			this.OptionGroup.TabStop = false;
			this.OptionGroup.Text = "Options";
			// 
			// OptRecursive
			// 
			this.OptRecursive.AutoSize = true;
			this.OptRecursive.Location = new System.Drawing.Point(11, 21);
			this.OptRecursive.Name = "OptRecursive";
			this.OptRecursive.Size = new System.Drawing.Size(128, 17);
			this.OptRecursive.TabIndex = 0;
			this.OptRecursive.Text = "Appl&y to all sub-items";
			this.OptRecursive.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(313, 11);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(83, 24);
			this.OKBtn.TabIndex = 28;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(313, 41);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(83, 24);
			this.CancelBtn.TabIndex = 29;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// AttrDueDate
			// 
			this.AttrDueDate.AutoSize = true;
			this.AttrDueDate.Location = new System.Drawing.Point(13, 300);
			this.AttrDueDate.Name = "AttrDueDate";
			this.AttrDueDate.Size = new System.Drawing.Size(92, 17);
			this.AttrDueDate.TabIndex = 25;
			this.AttrDueDate.Text = "Set &due date:";
			this.AttrDueDate.UseVisualStyleBackColor = true;
			// 
			// DueDate
			// 
			this.DueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DueDate.Location = new System.Drawing.Point(136, 297);
			this.DueDate.Name = "DueDate";
			this.DueDate.ShowCheckBox = true;
			this.DueDate.Size = new System.Drawing.Size(162, 21);
			this.DueDate.TabIndex = 26;
			this.DueDate.ValueChanged += new System.EventHandler(this.DueDate_ValueChanged);
			// 
			// BoldOptions
			// 
			this.BoldOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.FixedSingle;
			valueListItem7.DataValue = "";
			valueListItem7.DisplayText = "Normal";
			valueListItem8.DataValue = "";
			valueListItem8.DisplayText = "Bold";
			this.BoldOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem7,
            valueListItem8});
			this.BoldOptions.ItemSpacingHorizontal = 6;
			this.BoldOptions.Location = new System.Drawing.Point(136, 253);
			this.BoldOptions.Name = "BoldOptions";
			this.BoldOptions.Size = new System.Drawing.Size(140, 17);
			this.BoldOptions.TabIndex = 22;
			this.BoldOptions.ValueChanged += new System.EventHandler(this.BoldOptions_ValueChanged);
			// 
			// AttrBold
			// 
			this.AttrBold.AutoSize = true;
			this.AttrBold.Location = new System.Drawing.Point(13, 252);
			this.AttrBold.Name = "AttrBold";
			this.AttrBold.Size = new System.Drawing.Size(95, 17);
			this.AttrBold.TabIndex = 21;
			this.AttrBold.Text = "Set &bold style:";
			this.AttrBold.UseVisualStyleBackColor = true;
			// 
			// ColourBox
			// 
			this.ColourBox.Colour = System.Drawing.Color.Empty;
			this.ColourBox.Location = new System.Drawing.Point(136, 102);
			this.ColourBox.Name = "ColourBox";
			this.ColourBox.Size = new System.Drawing.Size(68, 28);
			this.ColourBox.TabIndex = 11;
			// 
			// ApplyAttrForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(407, 397);
			this.Controls.Add(this.ColourBox);
			this.Controls.Add(this.BoldOptions);
			this.Controls.Add(this.AttrBold);
			this.Controls.Add(this.DueDate);
			this.Controls.Add(this.AttrDueDate);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.OptionGroup);
			this.Controls.Add(this.AutoOptions);
			this.Controls.Add(this.AttrAuto);
			this.Controls.Add(this.ItalicOptions);
			this.Controls.Add(this.AttrItalic);
			this.Controls.Add(this.ShowOptions);
			this.Controls.Add(this.AttrShowIcon);
			this.Controls.Add(this.StatusCombo);
			this.Controls.Add(this.AttrStatus);
			this.Controls.Add(this.ProgressDisp);
			this.Controls.Add(this.ProgressBar);
			this.Controls.Add(this.AttrProgress);
			this.Controls.Add(this.IconDownBox);
			this.Controls.Add(this.IconUpBox);
			this.Controls.Add(this.AttrColour);
			this.Controls.Add(this.FavIconList);
			this.Controls.Add(this.IconBox);
			this.Controls.Add(this.AttrIcon);
			this.Controls.Add(this.CategoryCombo);
			this.Controls.Add(this.AttrCategory);
			this.Controls.Add(this.PriorityCombo);
			this.Controls.Add(this.AttrPriority);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ApplyAttrForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Apply Attributes...";
			this.Load += new System.EventHandler(this.ApplyAttrForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShowOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItalicOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AutoOptions)).EndInit();
			this.OptionGroup.ResumeLayout(false);
			this.OptionGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.BoldOptions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

			}

		/// <summary>
		/// Only stores the item. It is read once, in ApplyAttrForm_Load, so calling this after the
		/// form has loaded changes nothing on screen.
		/// </summary>
		public void SetDefaultItem(StdItem DefItem)
		{
			this.DefItem = DefItem;
			}

		/// <summary>
		/// Null until OK is clicked. The setter is empty, so assigning to this property has no
		/// effect.
		/// </summary>
		public ApplyAttr Attributes
		{
			get { return AttrObj; }
			private set { }
			}

		/// <summary>
		/// Like the other change handlers, this only ever ticks its checkbox and never clears it.
		/// Unticking is left to the user.
		/// </summary>
		private void PriorityCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				AttrPriority.Checked = true;
				}
			}

		/// <summary>
		/// The label updates even while bIgnoreChange is set, which lets Load reuse this method.
		/// For example, a value of 45 shows "45%".
		/// </summary>
		private void ProgressBar_Scroll(object sender, System.EventArgs e)
		{
			this.ProgressDisp.Text = ProgressBar.Value.ToString() + "%";

			if (bIgnoreChange == false)
			{
				AttrProgress.Checked = true;
				}
			}

		/// <summary>
		/// TextChanged fires both for typed text and for a picked list entry, so either one ticks
		/// AttrCategory.
		/// </summary>
		private void CategoryCombo_TextChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				AttrCategory.Checked = true;
				}
			}

		private void FavIconList_IconSelected(object sender, System.EventArgs e)
		{
			// A selection of -1 means nothing was picked. The previous index saved in IconBox.Tag
			// is restored instead of leaving the list empty.
			if (FavIconList.SelectedIndex == -1)
			{
				// Return to selected index
				FavIconList.SelectedIndex = Convert.ToInt32(IconBox.Tag);
				}
			else
			{
				// The icon's ExtraData, converted to a string, is the key passed to the icon store
				// to fetch the small image shown on the drop-down button.
				IconBox.Appearance.Image = AppData.Icons.GetSmallIcon(Convert.ToString(FavIconList.Items[FavIconList.SelectedIndex].ExtraData), false);
				// The chosen index is kept so a later empty selection can fall back to it.
				IconBox.Tag = FavIconList.SelectedIndex;
				}

			// The popup closes after every pick, including the fallback case above.
			IconContainer.Close();
			if (bIgnoreChange == false)
			{
				AttrIcon.Checked = true;
				}
			}

		/// <summary>
		/// AttrIcon is ticked here without checking bIgnoreChange, since only user clicks reach
		/// this handler. With 20 icons and index 0 selected, the selection moves to 19.
		/// </summary>
		private void IconUpBox_Click(object sender, System.EventArgs e)
		{
			int iSel;

			iSel = FavIconList.SelectedIndex;
			// Stepping up from the first icon wraps to the last.
			if (iSel == 0)
			{
				iSel = FavIconList.Items.Count - 1;
				}
			else
			{
				iSel--;
				}

			FavIconList.SelectedIndex = iSel;
			AttrIcon.Checked = true;
			}

		/// <summary>
		/// With 20 icons and index 19 selected, the selection wraps to 0. Otherwise it advances by
		/// one.
		/// </summary>
		private void IconDownBox_Click(object sender, System.EventArgs e)
		{
			int iSel;

			iSel = FavIconList.SelectedIndex;
			// Stepping down from the last icon wraps to the first.
			if (iSel == FavIconList.Items.Count - 1)
			{
				iSel = 0;
				}
			else
			{
				iSel++;
				}

			FavIconList.SelectedIndex = iSel;
			AttrIcon.Checked = true;
			}

		private void IconContainer_Opened(object sender, System.EventArgs e)
		{
			// This scrolls the popup so the current icon is in view when it opens.
			FavIconList.EnsureVisible(FavIconList.SelectedIndex);
			}

		/// <summary>
		/// Ticks AttrAuto when the Manual/Automatic choice changes after Load.
		/// </summary>
		private void AutoOptions_ValueChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				this.AttrAuto.Checked = true;
				}
			}

		private void ItalicOptions_ValueChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				this.AttrItalic.Checked = true;
				}
			}


		private void ShowOptions_ValueChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				this.AttrShowIcon.Checked = true;
				}
			}

		private void StatusCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				this.AttrStatus.Checked = true;
				}
			}

		/// <summary>
		/// AttrObj is created only here, so Attributes stays null when the dialog is cancelled.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			// Save the attributes
			this.AttrObj = new ApplyAttr();

			// Priority
			if (AttrPriority.Checked == true)
			{
				// The combo holds "1" to MaxPriority in order, so the index plus one is the
				// priority. For example, index 9 gives priority 10.
				AttrObj.Priority = (short)(PriorityCombo.SelectedIndex + 1);
				}

			// Category
			if (AttrCategory.Checked == true)
			{
				AttrObj.Category = CategoryCombo.Text;
				// The typed category is also registered with the current file, so a new name
				// becomes available elsewhere.
				this.AppData.CurFile.AddCategory(CategoryCombo.Text);
				}

			// Colour
			if (AttrColour.Checked == true)
			{
				// This converts back from the display colour, undoing GetColourForDisplay used in
				// Load.
				AttrObj.TextColour = StdColours.GetColourFromDisplay(ColourBox.Colour);
				}

			// Icon
			if (AttrIcon.Checked == true)
			{
				// ExtraData is unboxed to short as the icon number, so the selected list entry
				// must hold a short.
				AttrObj.Icon = (short)(FavIconList.Items[FavIconList.SelectedIndex].ExtraData);
				}

			// Status type
			if (AttrStatus.Checked == true)
			{
				// The combo order None, Check Box, Progress Bar must match the switch below and
				// the (int)StatusType cast in Load.
				switch (StatusCombo.SelectedIndex)
				{
					case 0:
						AttrObj.StatusType = StatusDisplayType.None;
						break;
					case 1:
						AttrObj.StatusType = StatusDisplayType.CheckBox;
						break;
					case 2:
						AttrObj.StatusType = StatusDisplayType.ProgressBar;
						break;
					}
				}

			// Show icon
			if (AttrShowIcon.Checked == true)
			{
				bool bDisplay;

				// The Show option is the inverse of the others: item 0 ("Show") means true, while
				// for italic, bold and auto, item 0 means false.
				if (Convert.ToInt16(this.ShowOptions.Value) == 0)
				{
					bDisplay = true;
					}
				else
				{
					bDisplay = false;
					}

				AttrObj.ShowIcon = bDisplay;
				}

			// Italics
			if (AttrItalic.Checked == true)
			{
				bool bItal;

				// For italic, item 1 ("Italic") gives true.
				if (Convert.ToInt16(this.ItalicOptions.Value) == 0)
				{
					bItal = false;
					}
				else
				{
					bItal = true;
					}
					
				AttrObj.Italic = bItal;
				}

			// Bold
			if (AttrBold.Checked == true)
			{
				bool bBold;

				// Item 1 ("Bold") gives true.
				if (Convert.ToInt16(this.BoldOptions.Value) == 0)
				{
					bBold = false;
					}
				else
				{
					bBold = true;
					}
					
				AttrObj.Bold = bBold;
				}

			// Progress
			if (AttrProgress.Checked == true)
			{
				// The designer limits the track bar to 0 through 100, so the cast to short cannot
				// overflow.
				AttrObj.Progress = (short)ProgressBar.Value;
				}

			// Auto Status
			if (AttrAuto.Checked == true)
			{
				bool bAuto;

				// Item 1 ("Automatic") gives true.
				if (Convert.ToInt16(this.AutoOptions.Value) == 0)
				{
					bAuto = false;
					}
				else
				{
					bAuto = true;
					}
					
				AttrObj.AutoStatus = bAuto;
				}

			// Due Date
			if (AttrDueDate.Checked == true)
			{
				// The picker's own checkbox decides between setting a date and clearing it. When
				// unticked, DateTime.MinValue is applied, and Load reads that same value as "no
				// due date".
				if (DueDate.Checked == true)
				{
					AttrObj.DueDate = DueDate.Value;
					}
				else
				{
					AttrObj.DueDate = DateTime.MinValue;
					}
				}

			// Recursive
			AttrObj.Recursive = OptRecursive.Checked;
			}

		/// <summary>
		/// Every list is filled before any selection is set, so the SelectedIndex and Value
		/// assignments below find their items. All of these assignments happen while bIgnoreChange
		/// is still true, so none of them ticks a checkbox.
		/// </summary>
		private void ApplyAttrForm_Load(object sender, System.EventArgs e)
		{
			int i;
			IEnumerator loopEnumerator;

			// Populate Priority
			for (i = 1; i <= Globals.MaxPriority; i++)
			{
				this.PriorityCombo.Items.Add(i.ToString());
				}

			// Populate Icons
			FavIconList.Items.AddRange(AppData.Icons.GetFavIcons());
			// Tells the icon list how many entries at its start are the configured favourite
			// icons.
			FavIconList.FavouriteEndIndex = AppData.AppConf.FavouriteIcons.Count;

			// Populate categories
			loopEnumerator = AppData.CurFile.GetCategoryEnumerator();
			while (loopEnumerator.MoveNext())
			{
				this.CategoryCombo.Items.Add(loopEnumerator.Current);
				}

			// Populate other option types
			this.ShowOptions.Items[0].DataValue = 0;
			// With the line above, these 0 and 1 data values let Value be set here and read in
			// OKBtn_Click as item positions.
			this.ShowOptions.Items[1].DataValue = 1;
			this.ItalicOptions.Items[0].DataValue = 0;
			this.ItalicOptions.Items[1].DataValue = 1;
			this.BoldOptions.Items[0].DataValue = 0;
			this.BoldOptions.Items[1].DataValue = 1;
			this.AutoOptions.Items[0].DataValue = 0;
			this.AutoOptions.Items[1].DataValue = 1;

			// For the defaults, index 9 selects priority 10. The status type is Check Box, and the
			// option sets start at Show, Normal, Normal and Manual.
			if (DefItem == null)
			{
				// Set default values
				PriorityCombo.SelectedIndex = 9;

				// Set default colour
				this.ColourBox.Colour = StdColours.AutoColour;

				// Set default icon
				this.FavIconList.SelectedIndex = this.FavIconList.Items.FindIcon(BasicItem.DefaultIcon);

				// Defaults
				this.StatusCombo.SelectedIndex = (int)StatusDisplayType.CheckBox;
				// Value 0 selects the first item of each option set, which is "Show" here.
				this.ShowOptions.Value = 0;
				this.ItalicOptions.Value = 0;
				this.BoldOptions.Value = 0;
				this.ProgressBar.Value = 0;
				this.AutoOptions.Value = 0;
				}
			else
			{
				// This is the inverse of the OK mapping. Priority 1 selects index 0.
				PriorityCombo.SelectedIndex = (int)DefItem.Priority - 1;
				
				// Set Category
				if (DefItem.Category != null)
				{
					// FindStringExact returns -1 for a category not in the file's list, which
					// leaves nothing selected.
					this.CategoryCombo.SelectedIndex = this.CategoryCombo.FindStringExact(DefItem.Category);
					}

				// Colour
				this.ColourBox.Colour = StdColours.GetColourForDisplay(DefItem.TextColour);

				// Icon
				this.FavIconList.SelectedIndex = this.FavIconList.Items.FindIcon((int)DefItem.Icon);

				// This relies on StatusDisplayType values lining up with the combo item order
				// 0..2.
				this.StatusCombo.SelectedIndex = (int)DefItem.StatusType;

				if (DefItem.ShowIcon == true)
				{
					// Show is inverted here to match OKBtn_Click: ShowIcon true selects item 0.
					this.ShowOptions.Value = 0;
					}
				else
				{
					this.ShowOptions.Value = 1;
					}

				// Italics
				if (DefItem.Italic == true)
				{
					// Italic true selects item 1 ("Italic"), matching how OKBtn_Click reads it
					// back.
					this.ItalicOptions.Value = 1;
					}
				else
				{
					this.ItalicOptions.Value = 0;
					}

				// Bold
				if (DefItem.Bold == true)
				{
					// Bold true selects item 1 ("Bold").
					this.BoldOptions.Value = 1;
					}
				else
				{
					this.BoldOptions.Value = 0;
					}

				// Setting Value in code does not raise Scroll, so the handler is called directly
				// to refresh the percentage label. bIgnoreChange keeps it from ticking
				// AttrProgress.
				this.ProgressBar.Value = (int)DefItem.Progress;
				ProgressBar_Scroll(this, EventArgs.Empty);

				if (DefItem.AutoStatus == true)
				{
					// AutoStatus true selects item 1 ("Automatic").
					this.AutoOptions.Value = 1;
					}
				else
				{
					this.AutoOptions.Value = 0;
					}

				// DateTime.MinValue marks "no due date". In that case the picker's checkbox is
				// cleared instead of showing a date.
				if (DefItem.DueDate != DateTime.MinValue)
				{
					// Setting Value raises DueDate_ValueChanged, but bIgnoreChange is still true
					// here, so AttrDueDate stays unticked.
					this.DueDate.Value = DefItem.DueDate;
					}
				else
				{
					this.DueDate.Checked = false;
					}
				}

			// Start recording events
			this.bIgnoreChange = false;
			}

		/// <summary>
		/// After Load, a change to the picked date ticks AttrDueDate, so OKBtn_Click applies it.
		/// </summary>
		private void DueDate_ValueChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				this.AttrDueDate.Checked = true;
				}
			}

		/// <summary>
		/// Ticks AttrBold when the Normal/Bold choice changes after Load.
		/// </summary>
		private void BoldOptions_ValueChanged(object sender, System.EventArgs e)
		{
			if (bIgnoreChange == false)
			{
				this.AttrBold.Checked = true;
				}
			}
		}
	}
