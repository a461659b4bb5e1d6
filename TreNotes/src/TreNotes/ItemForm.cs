/*
 * A modal dialog that edits one StdItem. Setup must run before the form is shown, because the Load
 * handler reads ItemEdit. Setup either takes an existing item or builds a new one seeded from the
 * current selection. Load fills the name suggestions, categories and template menu, then DlgInit
 * copies the item's fields into the controls. OK copies the control values back into the item and
 * closes with DialogResult.OK. Applying a template rewrites ItemEdit and reruns DlgInit, and
 * Cancel restores fields from a clone. Several handlers keep the Completed box, the percent editor
 * and the reminder pickers in step with each other.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

namespace TreNotes
{
	class ItemForm : System.Windows.Forms.Form
		{

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox NameBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox LevelBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox CateBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox PriorityBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private Infragistics.Win.Misc.UltraButton IconDownBox;
		private Infragistics.Win.Misc.UltraButton IconUpBox;
		private Infragistics.Win.Misc.UltraDropDownButton IconBox;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.Misc.UltraPopupControlContainer IconContainer;
		private Evlavik.Windows.IconControls.FavIconList FavIconList;
		private System.Windows.Forms.CheckBox ShowIconBox;
		private System.Windows.Forms.CheckBox ItalicBox;

		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox TaskTimeBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker TaskDateBox;
		private System.Windows.Forms.CheckBox ReminderBox;
		private System.Windows.Forms.ComboBox TimeTypeBox;
		private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor RemindTimeBox;
		private System.Windows.Forms.DateTimePicker RemindDateBox;
		private System.Windows.Forms.ListBox TimeList;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox DoneBox;
		private System.Windows.Forms.CheckBox AutoBox;
		private System.Windows.Forms.ComboBox TypeBox;
		private System.Windows.Forms.Label label9;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor PercentBox;
		private Infragistics.Win.Misc.UltraButton ApplyTplBtn;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.ErrorProvider ErrSvc;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ItemForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager BarMgr;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ItemForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ItemForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ItemForm_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.ListView TplList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.CheckBox BoldBox;
		private Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox ColourBox;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True when Setup created a fresh item and false when it was given one; it controls
		/// whether the Level box is offered and whether Cancel restores fields.
		/// </summary>
		private bool bNew;
		/// <summary>
		/// The item the controls are read from and written to; for an existing item this is the
		/// caller's own object, so template changes land on it at once.
		/// </summary>
		private StdItem ItemEdit;
		/// <summary>
		/// Clone of the existing item taken in Setup, read only by CancelBtn_Click to undo template
		/// changes.
		/// </summary>
		private StdItem OriginalItem;
		/// <summary>
		/// Set by ApplyTemplate so Cancel knows the caller's item may have been altered.
		/// </summary>
		private bool TemplateApplied;
		/// <summary>
		/// Index into LevelBox (0 Same, 1 Child, 2 Top); Setup forces 2 when the selection has no
		/// parent, and OK replaces it with the box's selection.
		/// </summary>
		private int iLevel;
		private CommonData AppData;

		/// <summary>
		/// If InitializeComponent or InitCtrls throws, setupDone stays false and the finally block
		/// disposes the half-built form before the exception leaves the constructor.
		/// </summary>
		public ItemForm(CommonData AppDataIn)
		{
			this.bNew = true;
			this.AppData = AppDataIn;
			bool setupDone = false;
			try
			{
				this.InitializeComponent();
				this.InitCtrls();
				setupDone = true;
				return;
			}
			finally
			{
				if (!setupDone)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The container owns the components created with it in InitializeComponent: IconContainer,
		/// ErrSvc and BarMgr.
		/// </summary>
		private void DisposeComponents()
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		/// <summary>
		/// Builds and lays out the controls. TimeList is hidden and serves as the drop-down of
		/// RemindTimeBox's editor button, while FavIconList is the popup of IconBox through
		/// IconContainer. TplList is hosted by the More tool through its ControlName. The toolbar
		/// itself is invisible, so the Template menu only appears through ApplyTplBtn. LevelBox
		/// item order matches iLevel, and TypeBox item order matches the indexes OK maps to
		/// StatusDisplayType.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar;
			object[] array;
			object[] array3;
			object[] array7;
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool;
			Infragistics.Win.UltraWinToolbars.PopupMenuTool templateMenuTool;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool;
			Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool;
			Infragistics.Win.UltraWinToolbars.ButtonTool noTemplateTool;
			Infragistics.Win.UltraWinToolbars.PopupControlContainerTool moreTool;
			Infragistics.Win.Appearance appearance;
			Infragistics.Win.Appearance appearance2;
			Infragistics.Win.Appearance appearance3;
			Infragistics.Win.Appearance appearance4;
			Infragistics.Win.UltraWinEditors.DropDownEditorButton dropDownEditorButton;
			System.ComponentModel.ComponentResourceManager resources;
			System.Windows.Forms.ColumnHeader[] array5;
			Infragistics.Win.UltraWinToolbars.UltraToolbar[] ultraToolbars;
			Infragistics.Win.UltraWinToolbars.ToolBase[] array2;
			Infragistics.Win.UltraWinToolbars.ToolBase[] array4;
			Infragistics.Win.UltraWinToolbars.ToolBase[] array6;
			this.components = new System.ComponentModel.Container();
			appearance2 = new Infragistics.Win.Appearance();
			resources = new System.ComponentModel.ComponentResourceManager(typeof(TreNotes.ItemForm));
			appearance = new Infragistics.Win.Appearance();
			appearance4 = new Infragistics.Win.Appearance();
			dropDownEditorButton = new Infragistics.Win.UltraWinEditors.DropDownEditorButton();
			appearance3 = new Infragistics.Win.Appearance();
			ultraToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Toolbar");
			popupMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Template");
			templateMenuTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Template");
			buttonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("NoTemplate");
			popupControlContainerTool = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("More");
			noTemplateTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("NoTemplate");
			moreTool = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("More");
			this.TimeList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.NameBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.LevelBox = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ColourBox = new Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox();
			this.BoldBox = new System.Windows.Forms.CheckBox();
			this.ItalicBox = new System.Windows.Forms.CheckBox();
			this.ShowIconBox = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.IconDownBox = new Infragistics.Win.Misc.UltraButton();
			this.IconUpBox = new Infragistics.Win.Misc.UltraButton();
			this.IconBox = new Infragistics.Win.Misc.UltraDropDownButton();
			this.IconContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
			this.FavIconList = new Evlavik.Windows.IconControls.FavIconList();
			this.label5 = new System.Windows.Forms.Label();
			this.CateBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.PriorityBox = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.RemindTimeBox = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.RemindDateBox = new System.Windows.Forms.DateTimePicker();
			this.ReminderBox = new System.Windows.Forms.CheckBox();
			this.TimeTypeBox = new System.Windows.Forms.ComboBox();
			this.TaskTimeBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.TaskDateBox = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.PercentBox = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label10 = new System.Windows.Forms.Label();
			this.DoneBox = new System.Windows.Forms.CheckBox();
			this.AutoBox = new System.Windows.Forms.CheckBox();
			this.TypeBox = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.ApplyTplBtn = new Infragistics.Win.Misc.UltraButton();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.ErrSvc = new System.Windows.Forms.ErrorProvider(this.components);
			this.BarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ItemForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ItemForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ItemForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ItemForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TplList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RemindTimeBox)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PercentBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrSvc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BarMgr)).BeginInit();
			base.SuspendLayout();
			this.TimeList.FormattingEnabled = true;
			this.TimeList.Location = new System.Drawing.Point(601, 286);
			this.TimeList.Name = "TimeList";
			this.TimeList.Size = new System.Drawing.Size(120, 121);
			this.TimeList.TabIndex = 15;
			this.TimeList.Visible = false;
			this.TimeList.SelectedIndexChanged += new System.EventHandler(this.TimeList_SelectedIndexChanged);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Name:";
			this.NameBox.FormattingEnabled = true;
			this.NameBox.Location = new System.Drawing.Point(57, 10);
			this.NameBox.Name = "NameBox";
			this.NameBox.Size = new System.Drawing.Size(482, 21);
			this.NameBox.TabIndex = 1;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(36, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Level:";
			this.LevelBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LevelBox.FormattingEnabled = true;
			array3 = new object[3];
			array3[0] = "Same";
			array3[1] = "Child";
			array3[2] = "Top";
			this.LevelBox.Items.AddRange(array3);
			this.LevelBox.Location = new System.Drawing.Point(57, 35);
			this.LevelBox.Name = "LevelBox";
			this.LevelBox.Size = new System.Drawing.Size(91, 21);
			this.LevelBox.TabIndex = 3;
			this.groupBox1.Controls.Add(this.ColourBox);
			this.groupBox1.Controls.Add(this.BoldBox);
			this.groupBox1.Controls.Add(this.ItalicBox);
			this.groupBox1.Controls.Add(this.ShowIconBox);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.IconDownBox);
			this.groupBox1.Controls.Add(this.IconUpBox);
			this.groupBox1.Controls.Add(this.IconBox);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.CateBox);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.PriorityBox);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(16, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(314, 195);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Attributes";
			this.ColourBox.Colour = System.Drawing.Color.Empty;
			this.ColourBox.Location = new System.Drawing.Point(77, 118);
			this.ColourBox.Name = "ColourBox";
			this.ColourBox.Size = new System.Drawing.Size(68, 28);
			this.ColourBox.TabIndex = 9;
			this.BoldBox.AutoSize = true;
			this.BoldBox.Location = new System.Drawing.Point(18, 160);
			this.BoldBox.Name = "BoldBox";
			this.BoldBox.Size = new System.Drawing.Size(46, 17);
			this.BoldBox.TabIndex = 10;
			this.BoldBox.Text = "&Bold";
			this.BoldBox.UseVisualStyleBackColor = true;
			this.ItalicBox.AutoSize = true;
			this.ItalicBox.Location = new System.Drawing.Point(93, 160);
			this.ItalicBox.Name = "ItalicBox";
			this.ItalicBox.Size = new System.Drawing.Size(49, 17);
			this.ItalicBox.TabIndex = 11;
			this.ItalicBox.Text = "It&alic";
			this.ItalicBox.UseVisualStyleBackColor = true;
			this.ShowIconBox.AutoSize = true;
			this.ShowIconBox.Location = new System.Drawing.Point(178, 160);
			this.ShowIconBox.Name = "ShowIconBox";
			this.ShowIconBox.Size = new System.Drawing.Size(74, 17);
			this.ShowIconBox.TabIndex = 12;
			this.ShowIconBox.Text = "Sho&w icon";
			this.ShowIconBox.UseVisualStyleBackColor = true;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(15, 124);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(42, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "C&olour:";
			appearance2.Image = resources.GetObject("appearance2.Image");
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.IconDownBox.Appearance = appearance2;
			this.IconDownBox.Location = new System.Drawing.Point(181, 82);
			this.IconDownBox.Name = "IconDownBox";
			this.IconDownBox.Size = new System.Drawing.Size(26, 26);
			this.IconDownBox.TabIndex = 7;
			this.IconDownBox.Click += new System.EventHandler(this.IconDownBox_Click);
			appearance.Image = resources.GetObject("appearance3.Image");
			appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.IconUpBox.Appearance = appearance;
			this.IconUpBox.Location = new System.Drawing.Point(152, 82);
			this.IconUpBox.Name = "IconUpBox";
			this.IconUpBox.Size = new System.Drawing.Size(26, 26);
			this.IconUpBox.TabIndex = 6;
			this.IconUpBox.Click += new System.EventHandler(this.IconUpBox_Click);
			appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.IconBox.Appearance = appearance4;
			this.IconBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.IconBox.ImageSize = new System.Drawing.Size(24, 24);
			this.IconBox.Location = new System.Drawing.Point(77, 78);
			this.IconBox.Name = "IconBox";
			this.IconBox.PopupItemKey = "FavIconList";
			this.IconBox.PopupItemProvider = this.IconContainer;
			this.IconBox.Size = new System.Drawing.Size(68, 34);
			this.IconBox.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
			this.IconBox.TabIndex = 5;
			this.IconBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.IconContainer.PopupControl = this.FavIconList;
			this.IconContainer.PreferredDropDownSize = new System.Drawing.Size(0, 0);
			this.IconContainer.Opened += new System.EventHandler(this.IconContainer_Opened);
			this.FavIconList.AutoScroll = true;
			this.FavIconList.ImageSize = new System.Drawing.Size(24, 24);
			this.FavIconList.Location = new System.Drawing.Point(601, 38);
			this.FavIconList.Name = "FavIconList";
			this.FavIconList.Size = new System.Drawing.Size(273, 240);
			this.FavIconList.TabIndex = 12;
			this.FavIconList.Visible = false;
			this.FavIconList.IconSelected += new System.EventHandler(this.FavIconList_IconSelected);
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 89);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "&Icon:";
			this.CateBox.FormattingEnabled = true;
			this.CateBox.Location = new System.Drawing.Point(77, 51);
			this.CateBox.MaxDropDownItems = 10;
			this.CateBox.Name = "CateBox";
			this.CateBox.Size = new System.Drawing.Size(215, 21);
			this.CateBox.Sorted = true;
			this.CateBox.TabIndex = 3;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(15, 54);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "&Category:";
			this.PriorityBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PriorityBox.FormattingEnabled = true;
			this.PriorityBox.Location = new System.Drawing.Point(77, 24);
			this.PriorityBox.MaxDropDownItems = 10;
			this.PriorityBox.Name = "PriorityBox";
			this.PriorityBox.Size = new System.Drawing.Size(81, 21);
			this.PriorityBox.TabIndex = 1;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 27);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(45, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "&Priority:";
			this.groupBox2.Controls.Add(this.RemindTimeBox);
			this.groupBox2.Controls.Add(this.RemindDateBox);
			this.groupBox2.Controls.Add(this.ReminderBox);
			this.groupBox2.Controls.Add(this.TimeTypeBox);
			this.groupBox2.Controls.Add(this.TaskTimeBox);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.TaskDateBox);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Location = new System.Drawing.Point(339, 62);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(266, 195);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Task Details";
			dropDownEditorButton.Control = this.TimeList;
			dropDownEditorButton.PreferredDropDownSize = new System.Drawing.Size(0, 0);
			this.RemindTimeBox.ButtonsRight.Add(dropDownEditorButton);
			this.RemindTimeBox.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
			this.RemindTimeBox.Enabled = false;
			this.RemindTimeBox.FormatString = "";
			this.RemindTimeBox.Location = new System.Drawing.Point(130, 141);
			this.RemindTimeBox.MaskInput = "hh:mm tt";
			this.RemindTimeBox.Name = "RemindTimeBox";
			this.RemindTimeBox.Nullable = false;
			this.RemindTimeBox.Size = new System.Drawing.Size(114, 22);
			this.RemindTimeBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.RemindTimeBox.TabIndex = 7;
			this.RemindTimeBox.BeforeEditorButtonDropDown += new Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventHandler(this.RemindTimeBox_BeforeEditorButtonDropDown);
			this.RemindDateBox.Enabled = false;
			this.RemindDateBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.RemindDateBox.Location = new System.Drawing.Point(18, 141);
			this.RemindDateBox.Name = "RemindDateBox";
			this.RemindDateBox.Size = new System.Drawing.Size(105, 21);
			this.RemindDateBox.TabIndex = 6;
			this.ReminderBox.AutoSize = true;
			this.ReminderBox.Location = new System.Drawing.Point(18, 118);
			this.ReminderBox.Name = "ReminderBox";
			this.ReminderBox.Size = new System.Drawing.Size(75, 17);
			this.ReminderBox.TabIndex = 5;
			this.ReminderBox.Text = "&Reminder:";
			this.ReminderBox.UseVisualStyleBackColor = true;
			this.ReminderBox.CheckedChanged += new System.EventHandler(this.ReminderBox_CheckedChanged);
			this.TimeTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TimeTypeBox.FormattingEnabled = true;
			array = new object[5];
			array[0] = "Minute(s)";
			array[1] = "Hour(s)";
			array[2] = "Day(s)";
			array[3] = "Week(s)";
			array[4] = "Month(s)";
			this.TimeTypeBox.Items.AddRange(array);
			this.TimeTypeBox.Location = new System.Drawing.Point(109, 87);
			this.TimeTypeBox.Name = "TimeTypeBox";
			this.TimeTypeBox.Size = new System.Drawing.Size(110, 21);
			this.TimeTypeBox.TabIndex = 4;
			this.TaskTimeBox.Location = new System.Drawing.Point(18, 87);
			this.TaskTimeBox.MaxLength = 7;
			this.TaskTimeBox.Name = "TaskTimeBox";
			this.TaskTimeBox.Size = new System.Drawing.Size(85, 21);
			this.TaskTimeBox.TabIndex = 3;
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(15, 71);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(76, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "Tas&k duration:";
			this.TaskDateBox.Checked = false;
			this.TaskDateBox.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.TaskDateBox.Location = new System.Drawing.Point(18, 41);
			this.TaskDateBox.Name = "TaskDateBox";
			this.TaskDateBox.ShowCheckBox = true;
			this.TaskDateBox.Size = new System.Drawing.Size(151, 21);
			this.TaskDateBox.TabIndex = 1;
			this.TaskDateBox.ValueChanged += new System.EventHandler(this.TaskDateBox_ValueChanged);
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(15, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(81, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Task/&Due date:";
			this.groupBox3.Controls.Add(this.PercentBox);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.DoneBox);
			this.groupBox3.Controls.Add(this.AutoBox);
			this.groupBox3.Controls.Add(this.TypeBox);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Location = new System.Drawing.Point(16, 263);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(589, 95);
			this.groupBox3.TabIndex = 16;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Status";
			this.PercentBox.Location = new System.Drawing.Point(288, 51);
			this.PercentBox.MaskInput = "nnn";
			this.PercentBox.Name = "PercentBox";
			this.PercentBox.Size = new System.Drawing.Size(68, 22);
			this.PercentBox.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			this.PercentBox.TabIndex = 5;
			this.PercentBox.ValueChanged += new System.EventHandler(this.PercentBox_ValueChanged);
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(215, 54);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(70, 13);
			this.label10.TabIndex = 4;
			this.label10.Text = "% Co&mplete:";
			this.DoneBox.AutoSize = true;
			this.DoneBox.Location = new System.Drawing.Point(15, 54);
			this.DoneBox.Name = "DoneBox";
			this.DoneBox.Size = new System.Drawing.Size(77, 17);
			this.DoneBox.TabIndex = 3;
			this.DoneBox.Text = "Compl&eted";
			this.DoneBox.UseVisualStyleBackColor = true;
			this.DoneBox.CheckedChanged += new System.EventHandler(this.DoneBox_CheckedChanged);
			this.AutoBox.AutoSize = true;
			this.AutoBox.Location = new System.Drawing.Point(215, 21);
			this.AutoBox.Name = "AutoBox";
			this.AutoBox.Size = new System.Drawing.Size(111, 17);
			this.AutoBox.TabIndex = 2;
			this.AutoBox.Text = "&Automatic update";
			this.AutoBox.UseVisualStyleBackColor = true;
			this.AutoBox.CheckedChanged += new System.EventHandler(this.AutoBox_CheckedChanged);
			this.TypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeBox.FormattingEnabled = true;
			array7 = new object[3];
			array7[0] = "None";
			array7[1] = "Check Box";
			array7[2] = "Progress Bar";
			this.TypeBox.Items.AddRange(array7);
			this.TypeBox.Location = new System.Drawing.Point(56, 18);
			this.TypeBox.Name = "TypeBox";
			this.TypeBox.Size = new System.Drawing.Size(121, 21);
			this.TypeBox.TabIndex = 1;
			this.TypeBox.SelectedIndexChanged += new System.EventHandler(this.TypeBox_SelectedIndexChanged);
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(15, 21);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(35, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "&Type:";
			appearance3.Image = resources.GetObject("appearance5.Image");
			appearance3.ImageHAlign = Infragistics.Win.HAlign.Right;
			this.ApplyTplBtn.Appearance = appearance3;
			this.ApplyTplBtn.Location = new System.Drawing.Point(16, 365);
			this.ApplyTplBtn.Name = "ApplyTplBtn";
			this.ApplyTplBtn.Size = new System.Drawing.Size(145, 24);
			this.ApplyTplBtn.TabIndex = 17;
			this.ApplyTplBtn.Text = "Appl&y Template";
			this.ApplyTplBtn.Click += new System.EventHandler(this.ApplyTplBtn_Click);
			this.OKBtn.Location = new System.Drawing.Point(420, 365);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 18;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(517, 365);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 19;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			this.ErrSvc.ContainerControl = this;
			this.BarMgr.DesignerFlags = 0;
			this.BarMgr.DockWithinContainer = this;
			this.BarMgr.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.BarMgr.ShowFullMenusDelay = 500;
			this.BarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			ultraToolbar.DockedColumn = 0;
			ultraToolbar.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Floating;
			ultraToolbar.DockedRow = 0;
			ultraToolbar.FloatingLocation = new System.Drawing.Point(716, 349);
			ultraToolbar.FloatingSize = new System.Drawing.Size(73, 24);
			array6 = new Infragistics.Win.UltraWinToolbars.ToolBase[1];
			array6[0] = popupMenuTool;
			ultraToolbar.NonInheritedTools.AddRange(array6);
			ultraToolbar.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			ultraToolbar.Text = "Toolbar";
			ultraToolbar.Visible = false;
			ultraToolbars = new Infragistics.Win.UltraWinToolbars.UltraToolbar[1];
			ultraToolbars[0] = ultraToolbar;
			this.BarMgr.Toolbars.AddRange(ultraToolbars);
			this.BarMgr.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
			templateMenuTool.SharedPropsInternal.Caption = "Template";
			templateMenuTool.SharedPropsInternal.Category = "Template";
			popupControlContainerTool.InstanceProps.IsFirstInGroup = true;
			array4 = new Infragistics.Win.UltraWinToolbars.ToolBase[2];
			array4[0] = buttonTool;
			array4[1] = popupControlContainerTool;
			templateMenuTool.Tools.AddRange(array4);
			noTemplateTool.SharedPropsInternal.Caption = "<No Template>";
			noTemplateTool.SharedPropsInternal.Category = "Template";
			noTemplateTool.SharedPropsInternal.Enabled = false;
			noTemplateTool.SharedPropsInternal.Visible = false;
			moreTool.ControlName = "TplList";
			moreTool.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
			moreTool.SharedPropsInternal.Caption = "&More";
			moreTool.SharedPropsInternal.Category = "Template";
			array2 = new Infragistics.Win.UltraWinToolbars.ToolBase[3];
			array2[0] = templateMenuTool;
			array2[1] = noTemplateTool;
			array2[2] = moreTool;
			this.BarMgr.Tools.AddRange(array2);
			this.BarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.BarMgr_ToolClick);
			this._ItemForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ItemForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._ItemForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ItemForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ItemForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
			this._ItemForm_Toolbars_Dock_Area_Left.Name = "_ItemForm_Toolbars_Dock_Area_Left";
			this._ItemForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 403);
			this._ItemForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
			this._ItemForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ItemForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._ItemForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ItemForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ItemForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(617, 0);
			this._ItemForm_Toolbars_Dock_Area_Right.Name = "_ItemForm_Toolbars_Dock_Area_Right";
			this._ItemForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 403);
			this._ItemForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
			this._ItemForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ItemForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._ItemForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ItemForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ItemForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ItemForm_Toolbars_Dock_Area_Top.Name = "_ItemForm_Toolbars_Dock_Area_Top";
			this._ItemForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(617, 0);
			this._ItemForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
			this._ItemForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ItemForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this._ItemForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ItemForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ItemForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 403);
			this._ItemForm_Toolbars_Dock_Area_Bottom.Name = "_ItemForm_Toolbars_Dock_Area_Bottom";
			this._ItemForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(617, 0);
			this._ItemForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
			array5 = new System.Windows.Forms.ColumnHeader[1];
			array5[0] = this.columnHeader1;
			this.TplList.Columns.AddRange(array5);
			this.TplList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.TplList.Location = new System.Drawing.Point(167, 385);
			this.TplList.MultiSelect = false;
			this.TplList.Name = "TplList";
			this.TplList.Size = new System.Drawing.Size(184, 97);
			this.TplList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.TplList.TabIndex = 29;
			this.TplList.UseCompatibleStateImageBehavior = false;
			this.TplList.View = System.Windows.Forms.View.Details;
			this.TplList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TplList_MouseClick);
			this.TplList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TplList_MouseUp);
			this.TplList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TplList_KeyUp);
			this.columnHeader1.Width = 120;
			base.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(617, 403);
			base.Controls.Add(this.TplList);
			base.Controls.Add(this.CancelBtn);
			base.Controls.Add(this.OKBtn);
			base.Controls.Add(this.ApplyTplBtn);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.TimeList);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.FavIconList);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.LevelBox);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.NameBox);
			base.Controls.Add(this.label1);
			base.Controls.Add(this._ItemForm_Toolbars_Dock_Area_Left);
			base.Controls.Add(this._ItemForm_Toolbars_Dock_Area_Right);
			base.Controls.Add(this._ItemForm_Toolbars_Dock_Area_Top);
			base.Controls.Add(this._ItemForm_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ItemForm";
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Item...";
			base.Load += new System.EventHandler(this.ItemForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RemindTimeBox)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PercentBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrSvc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BarMgr)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// The flag is set before the template writes into ItemEdit; DlgInit then reloads every
		/// control from the changed item.
		/// </summary>
		private void ApplyTemplate(TplItem ATpl)
		{
			this.TemplateApplied = true;
			ATpl.ApplyTemplate(this.ItemEdit);
			this.DlgInit();
			this.NameBox.Focus();
		}

		/// <summary>
		/// Copies every editable field of ItemEdit into its control. It runs on Load and again
		/// after each template is applied.
		/// </summary>
		private void DlgInit()
		{
			this.NameBox.Text = this.ItemEdit.Name;
			// The item's own name joins the date and time suggestions that ItemForm_Load put in
			// the list.
			if (this.ItemEdit.Name != null && this.ItemEdit.Name.Length > 0)
			{
				this.NameBox.Items.Add(this.ItemEdit.Name);
			}
			// Choosing a level is only offered for a new item whose level was not forced to Top
			// (2) by Setup.
			if (this.bNew && this.iLevel < 2)
			{
				this.LevelBox.Enabled = true;
			}
			else
			{
				this.LevelBox.Enabled = false;
			}
			// An existing item gets no selection (-1), which OKBtn_Click then copies into iLevel.
			this.LevelBox.SelectedIndex = this.bNew ? this.iLevel : -1;
			// Priorities are stored 1-based and listed from index 0, so priority 3 selects index
			// 2.
			this.PriorityBox.SelectedIndex = this.ItemEdit.Priority - 1;
			this.CateBox.Text = this.ItemEdit.Category;
			// This cast relies on the enum's numeric values following the list order None, Check
			// Box, Progress Bar, the same order OKBtn_Click maps back.
			this.TypeBox.SelectedIndex = (int)this.ItemEdit.StatusType;
			this.AutoBox.Checked = this.ItemEdit.AutoStatus;
			// Setting DoneBox fires DoneBox_CheckedChanged, and the PercentBox assignment below
			// fires PercentBox_ValueChanged, which leaves the box checked exactly when progress is
			// 100.
			if (this.ItemEdit.Progress == 100)
			{
				this.DoneBox.Checked = true;
			}
			else
			{
				this.DoneBox.Checked = false;
			}
			this.PercentBox.Value = this.ItemEdit.Progress;
			// FindIcon turns the stored icon into a list position; IconBox.Tag keeps that position
			// so FavIconList_IconSelected can fall back to it.
			this.FavIconList.SelectedIndex = this.FavIconList.Items.FindIcon(this.ItemEdit.Icon);
			this.IconBox.Tag = this.FavIconList.SelectedIndex;
			this.ColourBox.Colour = StdColours.GetColourForDisplay(this.ItemEdit.TextColour);
			// DateTime.MinValue stands for "no due date" and shows as an unticked picker.
			if (this.ItemEdit.DueDate != DateTime.MinValue)
			{
				this.TaskDateBox.Checked = true;
			}
			else
			{
				this.TaskDateBox.Checked = false;
			}
			if (this.TaskDateBox.Checked)
			{
				// The picker value changes only when a due date exists; this also fires
				// TaskDateBox_ValueChanged, which can copy the date into RemindDateBox.
				this.TaskDateBox.Value = this.ItemEdit.DueDate;
			}
			this.TaskTimeBox.Text = this.ItemEdit.TaskTime;
			this.TimeTypeBox.SelectedIndex = this.ItemEdit.TimeType;
			this.ItalicBox.Checked = this.ItemEdit.Italic;
			this.BoldBox.Checked = this.ItemEdit.Bold;
			this.ShowIconBox.Checked = this.ItemEdit.ShowIcon;
			this.ReminderBox.Checked = this.ItemEdit.ReminderSet;
			DateTime reminderTime = this.ItemEdit.ReminderTime;
			// A reminder time of MinValue means none was stored, so the pickers start at today and
			// the current time.
			if (reminderTime > DateTime.MinValue)
			{
				this.RemindDateBox.Value = reminderTime;
				this.RemindTimeBox.Value = reminderTime;
			}
			else
			{
				this.RemindDateBox.Value = DateTime.Today;
				this.RemindTimeBox.Value = DateTime.Now;
			}
			base.ActiveControl = this.NameBox;
		}

		/// <summary>
		/// One-time control setup run from the constructor, before any item is known.
		/// </summary>
		private void InitCtrls()
		{
			this.PercentBox.MinValue = 0;
			this.PercentBox.MaxValue = 100;
			this.PercentBox.Value = 0;
			// Entries "1" to Globals.MaxPriority, so entry i sits at index i - 1.
			for (int i = 1; i <= Globals.MaxPriority; i++)
			{
				this.PriorityBox.Items.Add(Convert.ToString(i));
			}
			this.FavIconList.Items.AddRange(this.AppData.Icons.GetFavIcons());
			// Marks how many leading entries of the icon list are the user's favourite icons.
			this.FavIconList.FavouriteEndIndex = this.AppData.AppConf.FavouriteIcons.Count;
			this.TimeList.BeginUpdate();
			// The fixed date only supplies a midnight start. There are 48 half-hour steps from
			// 12:00 AM to 11:30 PM, so an entry's index equals minutes since midnight divided by
			// 30.
			DateTime dateTime = new DateTime(2005, 1, 1, 0, 0, 0);
			for (int i = 0; i < 48; i++)
			{
				this.TimeList.Items.Add(dateTime.ToShortTimeString());
				dateTime = dateTime.AddMinutes(30.0);
			}
			this.TimeList.EndUpdate();
			// Replaces the designer's mask with the culture's short time pattern in lower case;
			// for example "HH:mm" becomes "hh:mm".
			this.RemindTimeBox.MaskInput = DateTimeFormatInfo.CurrentInfo.ShortTimePattern.ToLower();
		}

		/// <summary>
		/// Returns the item the dialog will edit. An existing item is edited in place and cloned
		/// for Cancel. A new item is seeded either from a view folder's grouping value or from the
		/// selected item's display attributes. CurSel is read only when ItemToEdit is null.
		/// </summary>
		public StdItem Setup(BasicItem CurSel, int iAddLevel, StdItem ItemToEdit)
		{
			ViewFolderItem viewFolderItem = null;
			StdItem stdItem = null;
			this.iLevel = iAddLevel;
			if (ItemToEdit != null)
			{
				this.ItemEdit = ItemToEdit;
				this.bNew = false;
				this.OriginalItem = (StdItem)this.ItemEdit.Clone();
				this.TemplateApplied = false;
			}
			else
			{
				this.ItemEdit = new StdItem();
				this.bNew = true;
				// A selection without a parent is a root entry, so the new item goes to the top
				// level and inherits only the value the current view groups by.
				if (CurSel.Parent == null)
				{
					this.iLevel = 2;
					if (CurSel.Type == ItemType.ViewFolder)
					{
						viewFolderItem = (ViewFolderItem)CurSel;
						switch (this.AppData.CurFile.View)
						{
						case ViewType.DueDateView:
							this.ItemEdit.DueDate = viewFolderItem.DueDate;
							break;
						case ViewType.PriorityView:
							this.ItemEdit.Priority = viewFolderItem.Priority;
							break;
						case ViewType.CategoryView:
							this.ItemEdit.Category = viewFolderItem.Category;
							break;
						}
					}
				}
				else
				{
					// Any selection with a parent is treated as a StdItem; its icon, priority,
					// colour, category, status type, icon visibility and italics are copied.
					stdItem = (StdItem)CurSel;
					this.ItemEdit.Icon = stdItem.Icon;
					this.ItemEdit.Priority = stdItem.Priority;
					this.ItemEdit.TextColour = stdItem.TextColour;
					this.ItemEdit.Category = stdItem.Category;
					this.ItemEdit.StatusType = stdItem.StatusType;
					this.ItemEdit.ShowIcon = stdItem.ShowIcon;
					this.ItemEdit.Italic = stdItem.Italic;
				}
			}
			return this.ItemEdit;
		}

		/// <summary>
		/// Rebuilds the icon list in the same way InitCtrls first fills it.
		/// </summary>
		public void UpdateIcons()
		{
			this.FavIconList.Items.Clear();
			this.FavIconList.Items.AddRange(this.AppData.Icons.GetFavIcons());
			this.FavIconList.FavouriteEndIndex = this.AppData.AppConf.FavouriteIcons.Count;
		}

		/// <summary>
		/// Lists the templates whose NoteType matches the current file, sorted with ArrayList.Sort.
		/// TplList gets all of them and the Template menu gets the first 20 as buttons. For
		/// example, 25 matches give buttons Tpl0 to Tpl19, a More entry, and all 25 rows in
		/// TplList. ApplyTplBtn is enabled only when something matches.
		/// </summary>
		public void UpdateTemplates()
		{
			ArrayList matchingTemplates = null;
			PopupMenuTool popupMenuTool = null;
			IEnumerator enumerator = null;
			TplItem tplItem = null;
			int maxMenuTemplates = 20;
			int menuCount = 0;
			matchingTemplates = new ArrayList(maxMenuTemplates);
			popupMenuTool = (PopupMenuTool)this.BarMgr.Tools["Template"];
			popupMenuTool.ResetTools();
			this.TplList.Items.Clear();
			if (this.AppData.Templates.Templates.Count > 0)
			{
				enumerator = this.AppData.Templates.Templates.GetEnumerator();
				while (enumerator.MoveNext())
				{
					tplItem = (TplItem)enumerator.Current;
					if (tplItem.NoteType == this.AppData.CurFile.NoteType)
					{
						matchingTemplates.Add(tplItem);
					}
				}
				matchingTemplates.Sort();
				if (matchingTemplates.Count > 0)
				{
					this.TplList.BeginUpdate();
					IEnumerator enumerator2 = matchingTemplates.GetEnumerator();
					try
					{
						while (enumerator2.MoveNext())
						{
							TplItem tplItem2 = (TplItem)enumerator2.Current;
							ListViewItem listViewItem = this.TplList.Items.Add(tplItem2.TemplateName);
							listViewItem.Tag = tplItem2;
						}
					}
					finally
					{
						IDisposable disposable = enumerator2 as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
					this.TplList.EndUpdate();
				}
				else
				{
					// Templates exist but none match this file's note type.
					popupMenuTool.Tools.AddTool("NoTemplate");
				}
				int tplIndex = 0;
				enumerator = matchingTemplates.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						tplItem = (TplItem)enumerator.Current;
						// menuCount and tplIndex rise together until the cap of 20, so the keys
						// stay Tpl0 to Tpl19.
						if (menuCount < maxMenuTemplates)
						{
							string key = "Tpl" + tplIndex;
							ButtonTool tool;
							// Button tools are kept in BarMgr.Tools between calls and reused by
							// key, with only their caption and Tag refreshed.
							if (this.BarMgr.Tools.Exists(key))
							{
								tool = (ButtonTool)this.BarMgr.Tools[key];
							}
							else
							{
								tool = new ButtonTool(key);
								this.BarMgr.Tools.Add(tool);
							}
							tool.SharedProps.Caption = tplItem.TemplateName;
							// BarMgr_ToolClick reads the TplItem back from this Tag.
							tool.SharedProps.Tag = tplItem;
							popupMenuTool.Tools.AddTool(key);
							menuCount++;
						}
						tplIndex++;
					}
				}
				finally
				{
					IDisposable disposable2 = enumerator as IDisposable;
					if (disposable2 != null)
					{
						disposable2.Dispose();
					}
				}
				// Once the menu holds 20 buttons, the More entry opens TplList, and the row at
				// index 20 is preselected.
				if (matchingTemplates.Count > maxMenuTemplates)
				{
					popupMenuTool.Tools.AddTool("More");
					this.BarMgr.Tools["More"].SharedProps.Enabled = true;
					popupMenuTool.Tools["More"].InstanceProps.IsFirstInGroup = true;
					this.TplList.Items[maxMenuTemplates].Selected = true;
				}
			}
			else
			{
				popupMenuTool.Tools.AddTool("NoTemplate");
			}
			if (matchingTemplates.Count > 0)
			{
				this.ApplyTplBtn.Enabled = true;
			}
			else
			{
				this.ApplyTplBtn.Enabled = false;
			}
		}

		/// <summary>
		/// After OK this is LevelBox's selected index, which is -1 for an existing item.
		/// </summary>
		public int Level
		{
			get
			{
				return this.iLevel;
			}
			private set
			{
			}
		}

		/// <summary>
		/// The same object Setup returned, filled in by OKBtn_Click.
		/// </summary>
		public StdItem ItemEdited
		{
			get
			{
				return this.ItemEdit;
			}
			private set
			{
			}
		}

		/// <summary>
		/// An empty name puts an error icon on NameBox and keeps the dialog open. Otherwise every
		/// control is copied into ItemEdit and the form closes with OK.
		/// </summary>
		private void OKBtn_Click(object sender, EventArgs e)
		{
			if (this.NameBox.Text.Length == 0)
			{
				AppRes appRes = new AppRes();
				this.ErrSvc.SetError(this.NameBox, appRes.GetString("NoName"));
				this.NameBox.Focus();
				return;
			}
			this.ItemEdit.Name = this.NameBox.Text;
			this.iLevel = this.LevelBox.SelectedIndex;
			// Converts back to the 1-based priority that DlgInit subtracted one from.
			this.ItemEdit.Priority = (short)(this.PriorityBox.SelectedIndex + 1);
			this.ItemEdit.Category = this.CateBox.Text;
			// New category names are registered with the file, so the next Load lists them.
			if (this.CateBox.Text.Length > 0)
			{
				this.AppData.CurFile.AddCategory(this.ItemEdit.Category);
			}
			switch (this.TypeBox.SelectedIndex)
			{
			case 0:
				this.ItemEdit.StatusType = StatusDisplayType.None;
				break;
			case 1:
				this.ItemEdit.StatusType = StatusDisplayType.CheckBox;
				break;
			case 2:
				this.ItemEdit.StatusType = StatusDisplayType.ProgressBar;
				break;
			}
			this.ItemEdit.AutoStatus = this.AutoBox.Checked;
			this.ItemEdit.Progress = Convert.ToInt16(this.PercentBox.Value);
			// The icon id comes from the selected entry's ExtraData, the same value
			// FavIconList_IconSelected passes to GetSmallIcon.
			this.ItemEdit.Icon = (short)this.FavIconList.Items[this.FavIconList.SelectedIndex].ExtraData;
			this.ItemEdit.TextColour = StdColours.GetColourFromDisplay(this.ColourBox.Colour);
			if (this.TaskDateBox.Checked)
			{
				this.ItemEdit.DueDate = this.TaskDateBox.Value;
			}
			else
			{
				this.ItemEdit.DueDate = DateTime.MinValue;
			}
			this.ItemEdit.TaskTime = this.TaskTimeBox.Text;
			this.ItemEdit.TimeType = (short)this.TimeTypeBox.SelectedIndex;
			this.ItemEdit.Italic = this.ItalicBox.Checked;
			this.ItemEdit.Bold = this.BoldBox.Checked;
			this.ItemEdit.ShowIcon = this.ShowIconBox.Checked;
			this.ItemEdit.ReminderSet = this.ReminderBox.Checked;
			// The reminder time is only written when the reminder is on; otherwise the item keeps
			// its previous reminder time.
			if (this.ItemEdit.ReminderSet)
			{
				// The date comes from one picker and the time of day from the other.
				this.ItemEdit.SetReminderTime(this.RemindDateBox.Value, Convert.ToDateTime(this.RemindTimeBox.Value));
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Runs each time the dialog is shown. It clears the old error, offers the current date and
		/// time in four formats as name suggestions, loads the file's categories and templates, and
		/// then calls DlgInit, which adds the item's name after the suggestions.
		/// </summary>
		private void ItemForm_Load(object sender, EventArgs e)
		{
			string shortDate = null;
			string shortTime = null;
			IEnumerator enumerator = null;
			this.ErrSvc.SetError(this.NameBox, string.Empty);
			this.NameBox.Items.Clear();
			shortDate = DateTime.Now.ToShortDateString();
			this.NameBox.Items.Add(shortDate);
			shortTime = DateTime.Now.ToShortTimeString();
			this.NameBox.Items.Add(shortTime);
			this.NameBox.Items.Add(DateTime.Now.ToLongDateString());
			this.NameBox.Items.Add(shortDate + " " + shortTime);
			this.NameBox.MaxLength = BasicItem.MaxNameLen;
			this.CateBox.BeginUpdate();
			this.CateBox.Items.Clear();
			enumerator = this.AppData.CurFile.GetCategoryEnumerator();
			while (enumerator.MoveNext())
			{
				this.CateBox.Items.Add(enumerator.Current);
			}
			this.CateBox.EndUpdate();
			this.TplList.Columns[0].Width = 160;
			this.UpdateTemplates();
			this.DlgInit();
		}

		/// <summary>
		/// A pick with no selection restores the position saved in IconBox.Tag. Either way the
		/// popup closes.
		/// </summary>
		private void FavIconList_IconSelected(object sender, EventArgs e)
		{
			if (this.FavIconList.SelectedIndex != -1)
			{
				this.IconBox.Appearance.Image = this.AppData.Icons.GetSmallIcon(Convert.ToString(this.FavIconList.Items[this.FavIconList.SelectedIndex].ExtraData), false);
				this.IconBox.Tag = this.FavIconList.SelectedIndex;
			}
			else
			{
				this.FavIconList.SelectedIndex = Convert.ToInt32(this.IconBox.Tag);
			}
			this.IconContainer.Close();
		}

		/// <summary>
		/// Steps back through the icons and wraps from the first to the last; with 10 icons, index
		/// 0 becomes 9.
		/// </summary>
		private void IconUpBox_Click(object sender, EventArgs e)
		{
			int index = this.FavIconList.SelectedIndex;
			if (index == 0)
			{
				index = this.FavIconList.Items.Count - 1;
			}
			else
			{
				index--;
			}
			this.FavIconList.SelectedIndex = index;
		}

		/// <summary>
		/// Steps forward and wraps from the last icon to index 0.
		/// </summary>
		private void IconDownBox_Click(object sender, EventArgs e)
		{
			int index = this.FavIconList.SelectedIndex;
			if (index == this.FavIconList.Items.Count - 1)
			{
				index = 0;
			}
			else
			{
				index++;
			}
			this.FavIconList.SelectedIndex = index;
		}

		/// <summary>
		/// The percentage can be edited only when the status is not a check box and automatic
		/// update is off, the same rule AutoBox_CheckedChanged applies.
		/// </summary>
		private void TypeBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.PercentBox.Enabled = this.TypeBox.SelectedIndex != (int)StatusDisplayType.CheckBox && !this.AutoBox.Checked;
		}

		/// <summary>
		/// Automatic update locks the Completed box, and the percentage follows the rule in
		/// TypeBox_SelectedIndexChanged.
		/// </summary>
		private void AutoBox_CheckedChanged(object sender, EventArgs e)
		{
			if (this.AutoBox.Checked)
			{
				this.DoneBox.Enabled = false;
			}
			else
			{
				this.DoneBox.Enabled = true;
			}
			if (!this.AutoBox.Checked && this.TypeBox.SelectedIndex != (int)StatusDisplayType.CheckBox)
			{
				this.PercentBox.Enabled = true;
			}
			else
			{
				this.PercentBox.Enabled = false;
			}
		}

		/// <summary>
		/// Pairs with PercentBox_ValueChanged. Typing 50 while Completed is ticked unchecks the
		/// box. That fires this handler, which sees box and value agree and writes nothing, so the
		/// two handlers do not loop.
		/// </summary>
		private void DoneBox_CheckedChanged(object sender, EventArgs e)
		{
			int percent;
			if (this.DoneBox.Checked)
			{
				percent = 100;
			}
			else
			{
				percent = 0;
			}
			// A percentage that already agrees with the box, such as 50 typed over 100, is kept.
			if (this.DoneBox.Checked != (Convert.ToInt32(this.PercentBox.Value) == 100))
				this.PercentBox.Value = percent;
		}

		/// <summary>
		/// Opens the Template menu just below the button, converting the form point to screen
		/// coordinates first.
		/// </summary>
		private void ApplyTplBtn_Click(object sender, EventArgs e)
		{
			Point screen = new Point(this.ApplyTplBtn.Left, this.ApplyTplBtn.Bottom - 1);
			screen = base.PointToScreen(screen);
			((PopupMenuTool)this.BarMgr.Tools["Template"]).ShowPopup(screen, this.ApplyTplBtn);
		}

		/// <summary>
		/// Enter applies the selected row; TplList allows one selection, and the focus move and
		/// popup close come first.
		/// </summary>
		private void TplList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.NameBox.Focus();
				((PopupMenuTool)this.BarMgr.Tools["Template"]).ClosePopup();
				this.ApplyTemplate((TplItem)this.TplList.SelectedItems[0].Tag);
			}
		}

		/// <summary>
		/// Template buttons carry their TplItem in SharedProps.Tag, set in UpdateTemplates.
		/// </summary>
		private void BarMgr_ToolClick(object sender, ToolClickEventArgs e)
		{
			this.ApplyTemplate((TplItem)e.Tool.SharedProps.Tag);
		}

		/// <summary>
		/// The reminder pickers are usable only while the reminder box is ticked.
		/// </summary>
		private void ReminderBox_CheckedChanged(object sender, EventArgs e)
		{
			this.RemindDateBox.Enabled = this.ReminderBox.Checked;
			this.RemindTimeBox.Enabled = this.ReminderBox.Checked;
		}

		/// <summary>
		/// Preselects the half-hour slot at or before the current value; 14:47 gives 887 minutes,
		/// and 887 / 30 = 29, the 2:30 PM entry.
		/// </summary>
		private void RemindTimeBox_BeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
		{
			DateTime dateTime = Convert.ToDateTime(this.RemindTimeBox.Value);
			int minutes = dateTime.Hour * 60 + dateTime.Minute;
			this.TimeList.SelectedIndex = minutes / 30;
		}

		/// <summary>
		/// Scrolls the current icon into view when the popup opens.
		/// </summary>
		private void IconContainer_Opened(object sender, EventArgs e)
		{
			this.FavIconList.EnsureVisible(this.FavIconList.SelectedIndex);
		}

		/// <summary>
		/// Parses the entry back with the current culture, which ToShortTimeString also used,
		/// giving today's date at that time. The list is then hidden and focus returns to the
		/// editor.
		/// </summary>
		private void TimeList_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.RemindTimeBox.Value = DateTime.Parse(Convert.ToString(this.TimeList.Items[this.TimeList.SelectedIndex]));
			this.TimeList.Visible = false;
			this.RemindTimeBox.Focus();
		}

		/// <summary>
		/// Closes the popup when a mouse button is released over the list; TplList_MouseClick
		/// applies the template.
		/// </summary>
		private void TplList_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				this.NameBox.Focus();
				((PopupMenuTool)this.BarMgr.Tools["Template"]).ClosePopup();
			}
		}

		/// <summary>
		/// The box is ticked exactly when the value is 100.
		/// </summary>
		private void PercentBox_ValueChanged(object sender, EventArgs e)
		{
			if (Convert.ToInt32(this.PercentBox.Value) == 100)
			{
				this.DoneBox.Checked = true;
			}
			else
			{
				this.DoneBox.Checked = false;
			}
		}

		/// <summary>
		/// While no reminder is set, the reminder date follows the due date, so turning a reminder
		/// on starts from the due date.
		/// </summary>
		private void TaskDateBox_ValueChanged(object sender, EventArgs e)
		{
			if (!this.ReminderBox.Checked)
			{
				this.RemindDateBox.Value = this.TaskDateBox.Value;
			}
		}

		private void TplList_MouseClick(object sender, MouseEventArgs e)
		{
			this.ApplyTemplate((TplItem)this.TplList.SelectedItems[0].Tag);
		}

		/// <summary>
		/// When a template was applied to an existing item, the fields the template may have
		/// changed are copied back from the clone, because ApplyTemplate wrote into the caller's
		/// object. New items are left as they are.
		/// </summary>
		private void CancelBtn_Click(object sender, EventArgs e)
		{
			if (this.TemplateApplied && !this.bNew)
			{
				this.ItemEdit.Name = this.OriginalItem.Name;
				this.ItemEdit.Icon = this.OriginalItem.Icon;
				this.ItemEdit.Category = this.OriginalItem.Category;
				this.ItemEdit.TaskTime = this.OriginalItem.TaskTime;
				this.ItemEdit.TimeType = this.OriginalItem.TimeType;
				this.ItemEdit.TextColour = this.OriginalItem.TextColour;
				this.ItemEdit.DueDate = this.OriginalItem.DueDate;
				this.ItemEdit.Progress = this.OriginalItem.Progress;
				this.ItemEdit.StatusType = this.OriginalItem.StatusType;
				this.ItemEdit.Priority = this.OriginalItem.Priority;
				this.ItemEdit.ShowIcon = this.OriginalItem.ShowIcon;
				this.ItemEdit.AutoStatus = this.OriginalItem.AutoStatus;
				this.ItemEdit.Italic = this.OriginalItem.Italic;
				this.ItemEdit.Bold = this.OriginalItem.Bold;
				// The original note is copied back, and a note added by a template to an item
				// whose original note was empty is cleared.
				if (this.OriginalItem.GetNoteSize() > 0)
				{
					this.ItemEdit.SetNote(this.OriginalItem.GetNoteSize(), this.OriginalItem.GetNote());
				}
				else
				{
					this.ItemEdit.SetNote(0, null);
				}
			}
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// The finally block makes the base class dispose even if disposing the components throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeComponents();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

		public static int TplUpdateKeyMsg = 1324;
	}
}
