using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;

namespace TreNotes
{
	partial class ApplyAttrExForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl MainTab;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.FormHeader.FormHeader HeaderCtrl;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager BarMgr;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinTree.UltraTree ItemTree;
        private System.Windows.Forms.Button BackBtn;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ApplyAttrExForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ApplyAttrExForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ApplyAttrExForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ApplyAttrExForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button NextBtn;
        private Evlavik.Windows.IconControls.FavIconList FavIconList;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet AutoOptions;
        private System.Windows.Forms.CheckBox AttrAuto;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet ItalicOptions;
        private System.Windows.Forms.CheckBox AttrItalic;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet ShowOptions;
        private System.Windows.Forms.CheckBox AttrShowIcon;
        private System.Windows.Forms.ComboBox StatusCombo;
        private System.Windows.Forms.CheckBox AttrStatus;
        private System.Windows.Forms.Label ProgressDisp;
        private System.Windows.Forms.TrackBar ProgressBar;
        private System.Windows.Forms.CheckBox AttrProgress;
        private Infragistics.Win.Misc.UltraButton IconDownBox;
        private Infragistics.Win.Misc.UltraButton IconUpBox;
        private System.Windows.Forms.CheckBox AttrColour;
        private Infragistics.Win.Misc.UltraDropDownButton IconBox;
        private Infragistics.Win.Misc.UltraPopupControlContainer IconContainer;
        private System.Windows.Forms.CheckBox AttrIcon;
        private System.Windows.Forms.ComboBox CategoryCombo;
        private System.Windows.Forms.CheckBox AttrCategory;
        private System.Windows.Forms.ComboBox PriorityCombo;
        private System.Windows.Forms.CheckBox AttrPriority;
        private System.Windows.Forms.Button FinishBtn;
        private System.Windows.Forms.DateTimePicker DueDate;
        private System.Windows.Forms.CheckBox AttrDueDate;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet BoldOptions;
        private System.Windows.Forms.CheckBox AttrBold;
        private Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox ColourBox;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.ButtonTool _PopupTool_DeselectBranch;
            Infragistics.Win.UltraWinToolbars.ButtonTool _PopupTool_DeselectBranchRecursive;
            Infragistics.Win.UltraWinToolbars.ButtonTool _PopupTool_SelectBranch;
            Infragistics.Win.UltraWinToolbars.ButtonTool _PopupTool_SelectBranchRecursive;
            Infragistics.Win.UltraWinToolbars.ButtonTool _Button_DeselectBranch;
            Infragistics.Win.UltraWinToolbars.ButtonTool _Button_DeselectRecursive;
            Infragistics.Win.UltraWinToolbars.ButtonTool _Button_SelectBranch;
            Infragistics.Win.UltraWinToolbars.ButtonTool _Button_SelectRecursive;
            Infragistics.Win.UltraWinToolbars.PopupMenuTool _PopupTool;
            Infragistics.Win.UltraWinTree.Override _ItemTree_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.ValueListItem _BoldOptions_Item2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _BoldOptions_Item1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _AutoOptions_Item2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _AutoOptions_Item1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _ItalicOptions_Item2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _ItalicOptions_Item1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _ShowOptions_Item2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem _ShowOptions_Item1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplyAttrExForm));
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._ExpItemsForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.BarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ExpItemsForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ExpItemsForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ItemTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.BoldOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.AttrBold = new System.Windows.Forms.CheckBox();
            this.DueDate = new System.Windows.Forms.DateTimePicker();
            this.AttrDueDate = new System.Windows.Forms.CheckBox();
            this.FavIconList = new Evlavik.Windows.IconControls.FavIconList();
            this.AutoOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.AttrAuto = new System.Windows.Forms.CheckBox();
            this.ItalicOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.AttrItalic = new System.Windows.Forms.CheckBox();
            this.ShowOptions = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.AttrShowIcon = new System.Windows.Forms.CheckBox();
            this.StatusCombo = new System.Windows.Forms.ComboBox();
            this.AttrStatus = new System.Windows.Forms.CheckBox();
            this.ProgressDisp = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.TrackBar();
            this.AttrProgress = new System.Windows.Forms.CheckBox();
            this.IconDownBox = new Infragistics.Win.Misc.UltraButton();
            this.IconUpBox = new Infragistics.Win.Misc.UltraButton();
            this.AttrColour = new System.Windows.Forms.CheckBox();
            this.IconBox = new Infragistics.Win.Misc.UltraDropDownButton();
            this.IconContainer = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.AttrIcon = new System.Windows.Forms.CheckBox();
            this.CategoryCombo = new System.Windows.Forms.ComboBox();
            this.AttrCategory = new System.Windows.Forms.CheckBox();
            this.PriorityCombo = new System.Windows.Forms.ComboBox();
            this.AttrPriority = new System.Windows.Forms.CheckBox();
            this.MainTab = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.HeaderCtrl = new System.Windows.Forms.FormHeader.FormHeader();
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.BackBtn = new System.Windows.Forms.Button();
            this.NextBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.FinishBtn = new System.Windows.Forms.Button();
            this.ColourBox = new Evlavik.Windows.IconControls.Colour_Controls.ColourComboBox();
            _PopupTool_DeselectBranch = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectBranch");
            _PopupTool_DeselectBranchRecursive = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectRecursive");
            _PopupTool_SelectBranch = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectBranch");
            _PopupTool_SelectBranchRecursive = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectRecursive");
            _Button_DeselectBranch = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectBranch");
            _Button_DeselectRecursive = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectRecursive");
            _Button_SelectBranch = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectBranch");
            _Button_SelectRecursive = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectRecursive");
            _PopupTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TreePopup");
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTree)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BoldOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItalicOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTab)).BeginInit();
            this.MainTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Top);
            this.ultraTabPageControl1.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Bottom);
            this.ultraTabPageControl1.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Left);
            this.ultraTabPageControl1.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Right);
            this.ultraTabPageControl1.Controls.Add(this.ItemTree);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(420, 326);
            // 
            // _ExpItemsForm_Toolbars_Dock_Area_Top
            // 
            this._ExpItemsForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpItemsForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ExpItemsForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ExpItemsForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpItemsForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ExpItemsForm_Toolbars_Dock_Area_Top.Name = "_ExpItemsForm_Toolbars_Dock_Area_Top";
            this._ExpItemsForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(420, 0);
            this._ExpItemsForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
            // 
            // BarMgr
            // 
            this.BarMgr.DesignerFlags = 0;
            this.BarMgr.DockWithinContainer = this;
            this.BarMgr.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.BarMgr.ShowFullMenusDelay = 500;
            this.BarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.WindowsXPCommand;
            _PopupTool.SharedPropsInternal.Caption = "TreePopup";
            _PopupTool_DeselectBranch.InstanceProps.IsFirstInGroup = true;
            _PopupTool.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _PopupTool_SelectBranch,
            _PopupTool_SelectBranchRecursive,
            _PopupTool_DeselectBranch,
            _PopupTool_DeselectBranchRecursive});
            _Button_SelectBranch.SharedPropsInternal.Caption = "Select &Branch";
            _Button_SelectRecursive.SharedPropsInternal.Caption = "Select Branch With All &Children";
            _Button_DeselectBranch.SharedPropsInternal.Caption = "Deselect Branch";
            _Button_DeselectRecursive.SharedPropsInternal.Caption = "Deselect Branch And All Children";
            this.BarMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _PopupTool,
            _Button_SelectBranch,
            _Button_SelectRecursive,
            _Button_DeselectBranch,
            _Button_DeselectRecursive});
            this.BarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.BarMgr_ToolClick);
            // 
            // _ExpItemsForm_Toolbars_Dock_Area_Bottom
            // 
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 326);
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.Name = "_ExpItemsForm_Toolbars_Dock_Area_Bottom";
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(420, 0);
            this._ExpItemsForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
            // 
            // _ExpItemsForm_Toolbars_Dock_Area_Left
            // 
            this._ExpItemsForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpItemsForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ExpItemsForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ExpItemsForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpItemsForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._ExpItemsForm_Toolbars_Dock_Area_Left.Name = "_ExpItemsForm_Toolbars_Dock_Area_Left";
            this._ExpItemsForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 326);
            this._ExpItemsForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
            // 
            // _ExpItemsForm_Toolbars_Dock_Area_Right
            // 
            this._ExpItemsForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ExpItemsForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ExpItemsForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ExpItemsForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ExpItemsForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(420, 0);
            this._ExpItemsForm_Toolbars_Dock_Area_Right.Name = "_ExpItemsForm_Toolbars_Dock_Area_Right";
            this._ExpItemsForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 326);
            this._ExpItemsForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
            // 
            // ItemTree
            // 
            this.ItemTree.FullRowSelect = true;
            this.ItemTree.HideSelection = false;
            this.ItemTree.Location = new System.Drawing.Point(0, 3);
            this.ItemTree.Name = "ItemTree";
            _ItemTree_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.ExtendedAutoDrag;
            this.ItemTree.Override = _ItemTree_Override;
            this.ItemTree.ShowLines = false;
            this.ItemTree.ShowRootLines = false;
            this.ItemTree.Size = new System.Drawing.Size(420, 323);
            this.ItemTree.TabIndex = 10;
            this.ItemTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemTree_MouseDown);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ColourBox);
            this.ultraTabPageControl2.Controls.Add(this.BoldOptions);
            this.ultraTabPageControl2.Controls.Add(this.AttrBold);
            this.ultraTabPageControl2.Controls.Add(this.DueDate);
            this.ultraTabPageControl2.Controls.Add(this.AttrDueDate);
            this.ultraTabPageControl2.Controls.Add(this.FavIconList);
            this.ultraTabPageControl2.Controls.Add(this.AutoOptions);
            this.ultraTabPageControl2.Controls.Add(this.AttrAuto);
            this.ultraTabPageControl2.Controls.Add(this.ItalicOptions);
            this.ultraTabPageControl2.Controls.Add(this.AttrItalic);
            this.ultraTabPageControl2.Controls.Add(this.ShowOptions);
            this.ultraTabPageControl2.Controls.Add(this.AttrShowIcon);
            this.ultraTabPageControl2.Controls.Add(this.StatusCombo);
            this.ultraTabPageControl2.Controls.Add(this.AttrStatus);
            this.ultraTabPageControl2.Controls.Add(this.ProgressDisp);
            this.ultraTabPageControl2.Controls.Add(this.ProgressBar);
            this.ultraTabPageControl2.Controls.Add(this.AttrProgress);
            this.ultraTabPageControl2.Controls.Add(this.IconDownBox);
            this.ultraTabPageControl2.Controls.Add(this.IconUpBox);
            this.ultraTabPageControl2.Controls.Add(this.AttrColour);
            this.ultraTabPageControl2.Controls.Add(this.IconBox);
            this.ultraTabPageControl2.Controls.Add(this.AttrIcon);
            this.ultraTabPageControl2.Controls.Add(this.CategoryCombo);
            this.ultraTabPageControl2.Controls.Add(this.AttrCategory);
            this.ultraTabPageControl2.Controls.Add(this.PriorityCombo);
            this.ultraTabPageControl2.Controls.Add(this.AttrPriority);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(420, 326);
            // 
            // BoldOptions
            // 
            this.BoldOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            _BoldOptions_Item2.DataValue = "";
            _BoldOptions_Item2.DisplayText = "Normal";
            _BoldOptions_Item1.DataValue = "";
            _BoldOptions_Item1.DisplayText = "Bold";
            this.BoldOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            _BoldOptions_Item2,
            _BoldOptions_Item1});
            this.BoldOptions.ItemSpacingHorizontal = 6;
            this.BoldOptions.Location = new System.Drawing.Point(135, 249);
            this.BoldOptions.Name = "BoldOptions";
            this.BoldOptions.Size = new System.Drawing.Size(140, 17);
            this.BoldOptions.TabIndex = 20;
            this.BoldOptions.ValueChanged += new System.EventHandler(this.BoldOptions_ValueChanged);
            // 
            // AttrBold
            // 
            this.AttrBold.AutoSize = true;
            this.AttrBold.Location = new System.Drawing.Point(12, 248);
            this.AttrBold.Name = "AttrBold";
            this.AttrBold.Size = new System.Drawing.Size(95, 17);
            this.AttrBold.TabIndex = 19;
            this.AttrBold.Text = "Set &bold style:";
            this.AttrBold.UseVisualStyleBackColor = true;
            // 
            // DueDate
            // 
            this.DueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DueDate.Location = new System.Drawing.Point(135, 293);
            this.DueDate.Name = "DueDate";
            this.DueDate.ShowCheckBox = true;
            this.DueDate.Size = new System.Drawing.Size(162, 21);
            this.DueDate.TabIndex = 24;
            this.DueDate.ValueChanged += new System.EventHandler(this.DueDate_ValueChanged);
            // 
            // AttrDueDate
            // 
            this.AttrDueDate.AutoSize = true;
            this.AttrDueDate.Location = new System.Drawing.Point(12, 296);
            this.AttrDueDate.Name = "AttrDueDate";
            this.AttrDueDate.Size = new System.Drawing.Size(92, 17);
            this.AttrDueDate.TabIndex = 23;
            this.AttrDueDate.Text = "Set &due date:";
            this.AttrDueDate.UseVisualStyleBackColor = true;
            // 
            // FavIconList
            // 
            this.FavIconList.AutoScroll = true;
            this.FavIconList.ImageSize = new System.Drawing.Size(24, 24);
            this.FavIconList.Location = new System.Drawing.Point(368, 38);
            this.FavIconList.Name = "FavIconList";
            this.FavIconList.Size = new System.Drawing.Size(273, 240);
            this.FavIconList.TabIndex = 26;
            this.FavIconList.Visible = false;
            this.FavIconList.IconSelected += new System.EventHandler(this.FavIconList_IconSelected);
            // 
            // AutoOptions
            // 
            this.AutoOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            _AutoOptions_Item2.DataValue = "";
            _AutoOptions_Item2.DisplayText = "Manual";
            _AutoOptions_Item1.DataValue = "";
            _AutoOptions_Item1.DisplayText = "Automatic";
            this.AutoOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            _AutoOptions_Item2,
            _AutoOptions_Item1});
            this.AutoOptions.ItemSpacingHorizontal = 6;
            this.AutoOptions.Location = new System.Drawing.Point(135, 271);
            this.AutoOptions.Name = "AutoOptions";
            this.AutoOptions.Size = new System.Drawing.Size(140, 17);
            this.AutoOptions.TabIndex = 22;
            this.AutoOptions.ValueChanged += new System.EventHandler(this.AutoOptions_ValueChanged);
            // 
            // AttrAuto
            // 
            this.AttrAuto.AutoSize = true;
            this.AttrAuto.Location = new System.Drawing.Point(12, 271);
            this.AttrAuto.Name = "AttrAuto";
            this.AttrAuto.Size = new System.Drawing.Size(104, 17);
            this.AttrAuto.TabIndex = 21;
            this.AttrAuto.Text = "Set &auto status:";
            this.AttrAuto.UseVisualStyleBackColor = true;
            // 
            // ItalicOptions
            // 
            this.ItalicOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            _ItalicOptions_Item2.DataValue = "";
            _ItalicOptions_Item2.DisplayText = "Normal";
            _ItalicOptions_Item1.DataValue = "";
            _ItalicOptions_Item1.DisplayText = "Italic";
            this.ItalicOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            _ItalicOptions_Item2,
            _ItalicOptions_Item1});
            this.ItalicOptions.ItemSpacingHorizontal = 6;
            this.ItalicOptions.Location = new System.Drawing.Point(135, 225);
            this.ItalicOptions.Name = "ItalicOptions";
            this.ItalicOptions.Size = new System.Drawing.Size(140, 17);
            this.ItalicOptions.TabIndex = 18;
            this.ItalicOptions.ValueChanged += new System.EventHandler(this.ItalicOptions_ValueChanged);
            // 
            // AttrItalic
            // 
            this.AttrItalic.AutoSize = true;
            this.AttrItalic.Location = new System.Drawing.Point(12, 225);
            this.AttrItalic.Name = "AttrItalic";
            this.AttrItalic.Size = new System.Drawing.Size(96, 17);
            this.AttrItalic.TabIndex = 17;
            this.AttrItalic.Text = "Set &italic style:";
            this.AttrItalic.UseVisualStyleBackColor = true;
            // 
            // ShowOptions
            // 
            this.ShowOptions.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            _ShowOptions_Item2.DataValue = "";
            _ShowOptions_Item2.DisplayText = "Show";
            _ShowOptions_Item1.DataValue = "";
            _ShowOptions_Item1.DisplayText = "Hide";
            this.ShowOptions.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            _ShowOptions_Item2,
            _ShowOptions_Item1});
            this.ShowOptions.ItemSpacingHorizontal = 6;
            this.ShowOptions.Location = new System.Drawing.Point(135, 200);
            this.ShowOptions.Name = "ShowOptions";
            this.ShowOptions.Size = new System.Drawing.Size(140, 17);
            this.ShowOptions.TabIndex = 16;
            this.ShowOptions.ValueChanged += new System.EventHandler(this.ShowOptions_ValueChanged);
            // 
            // AttrShowIcon
            // 
            this.AttrShowIcon.AutoSize = true;
            this.AttrShowIcon.Location = new System.Drawing.Point(12, 200);
            this.AttrShowIcon.Name = "AttrShowIcon";
            this.AttrShowIcon.Size = new System.Drawing.Size(96, 17);
            this.AttrShowIcon.TabIndex = 15;
            this.AttrShowIcon.Text = "Set sho&w icon:";
            this.AttrShowIcon.UseVisualStyleBackColor = true;
            // 
            // StatusCombo
            // 
            this.StatusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusCombo.FormattingEnabled = true;
            this.StatusCombo.Items.AddRange(new object[] {
            "None",
            "Check Box",
            "Progress Bar"});
            this.StatusCombo.Location = new System.Drawing.Point(135, 171);
            this.StatusCombo.MaxDropDownItems = 10;
            this.StatusCombo.Name = "StatusCombo";
            this.StatusCombo.Size = new System.Drawing.Size(130, 21);
            this.StatusCombo.TabIndex = 14;
            this.StatusCombo.SelectedIndexChanged += new System.EventHandler(this.StatusCombo_SelectedIndexChanged);
            // 
            // AttrStatus
            // 
            this.AttrStatus.AutoSize = true;
            this.AttrStatus.Location = new System.Drawing.Point(12, 173);
            this.AttrStatus.Name = "AttrStatus";
            this.AttrStatus.Size = new System.Drawing.Size(104, 17);
            this.AttrStatus.TabIndex = 13;
            this.AttrStatus.Text = "Set &status type:";
            this.AttrStatus.UseVisualStyleBackColor = true;
            // 
            // ProgressDisp
            // 
            this.ProgressDisp.Location = new System.Drawing.Point(272, 132);
            this.ProgressDisp.Name = "ProgressDisp";
            this.ProgressDisp.Size = new System.Drawing.Size(41, 23);
            this.ProgressDisp.TabIndex = 12;
            this.ProgressDisp.Text = "0%";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Location = new System.Drawing.Point(127, 133);
            this.ProgressBar.Maximum = 100;
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(148, 45);
            this.ProgressBar.TabIndex = 11;
            this.ProgressBar.TickFrequency = 10;
            this.ProgressBar.Scroll += new System.EventHandler(this.ProgressBar_Scroll);
            // 
            // AttrProgress
            // 
            this.AttrProgress.AutoSize = true;
            this.AttrProgress.Location = new System.Drawing.Point(12, 138);
            this.AttrProgress.Name = "AttrProgress";
            this.AttrProgress.Size = new System.Drawing.Size(91, 17);
            this.AttrProgress.TabIndex = 10;
            this.AttrProgress.Text = "Set &progress:";
            this.AttrProgress.UseVisualStyleBackColor = true;
            // 
            // IconDownBox
            // 
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.IconDownBox.Appearance = appearance4;
            this.IconDownBox.Location = new System.Drawing.Point(239, 64);
            this.IconDownBox.Name = "IconDownBox";
            this.IconDownBox.Size = new System.Drawing.Size(26, 26);
            this.IconDownBox.TabIndex = 7;
            this.IconDownBox.Click += new System.EventHandler(this.IconDownBox_Click);
            // 
            // IconUpBox
            // 
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.IconUpBox.Appearance = appearance5;
            this.IconUpBox.Location = new System.Drawing.Point(210, 64);
            this.IconUpBox.Name = "IconUpBox";
            this.IconUpBox.Size = new System.Drawing.Size(26, 26);
            this.IconUpBox.TabIndex = 6;
            this.IconUpBox.Click += new System.EventHandler(this.IconUpBox_Click);
            // 
            // AttrColour
            // 
            this.AttrColour.AutoSize = true;
            this.AttrColour.Location = new System.Drawing.Point(12, 106);
            this.AttrColour.Name = "AttrColour";
            this.AttrColour.Size = new System.Drawing.Size(78, 17);
            this.AttrColour.TabIndex = 8;
            this.AttrColour.Text = "Set colou&r:";
            this.AttrColour.UseVisualStyleBackColor = true;
            // 
            // IconBox
            // 
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.IconBox.Appearance = appearance7;
            this.IconBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            this.IconBox.ImageSize = new System.Drawing.Size(24, 24);
            this.IconBox.Location = new System.Drawing.Point(135, 62);
            this.IconBox.Name = "IconBox";
            this.IconBox.PopupItemKey = "FavIconList";
            this.IconBox.PopupItemProvider = this.IconContainer;
            this.IconBox.Size = new System.Drawing.Size(68, 34);
            this.IconBox.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnRight;
            this.IconBox.TabIndex = 5;
            this.IconBox.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // IconContainer
            // 
            this.IconContainer.PopupControl = this.FavIconList;
            this.IconContainer.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            this.IconContainer.Opened += new System.EventHandler(this.IconContainer_Opened);
            // 
            // AttrIcon
            // 
            this.AttrIcon.AutoSize = true;
            this.AttrIcon.Location = new System.Drawing.Point(12, 71);
            this.AttrIcon.Name = "AttrIcon";
            this.AttrIcon.Size = new System.Drawing.Size(68, 17);
            this.AttrIcon.TabIndex = 4;
            this.AttrIcon.Text = "Set ic&on:";
            this.AttrIcon.UseVisualStyleBackColor = true;
            // 
            // CategoryCombo
            // 
            this.CategoryCombo.FormattingEnabled = true;
            this.CategoryCombo.Location = new System.Drawing.Point(135, 36);
            this.CategoryCombo.MaxDropDownItems = 10;
            this.CategoryCombo.Name = "CategoryCombo";
            this.CategoryCombo.Size = new System.Drawing.Size(162, 21);
            this.CategoryCombo.TabIndex = 3;
            this.CategoryCombo.TextChanged += new System.EventHandler(this.CategoryCombo_TextChanged);
            // 
            // AttrCategory
            // 
            this.AttrCategory.AutoSize = true;
            this.AttrCategory.Location = new System.Drawing.Point(12, 38);
            this.AttrCategory.Name = "AttrCategory";
            this.AttrCategory.Size = new System.Drawing.Size(92, 17);
            this.AttrCategory.TabIndex = 2;
            this.AttrCategory.Text = "Set category:";
            this.AttrCategory.UseVisualStyleBackColor = true;
            // 
            // PriorityCombo
            // 
            this.PriorityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PriorityCombo.FormattingEnabled = true;
            this.PriorityCombo.Location = new System.Drawing.Point(135, 10);
            this.PriorityCombo.MaxDropDownItems = 10;
            this.PriorityCombo.Name = "PriorityCombo";
            this.PriorityCombo.Size = new System.Drawing.Size(68, 21);
            this.PriorityCombo.TabIndex = 1;
            this.PriorityCombo.SelectedIndexChanged += new System.EventHandler(this.PriorityCombo_SelectedIndexChanged);
            // 
            // AttrPriority
            // 
            this.AttrPriority.AutoSize = true;
            this.AttrPriority.Location = new System.Drawing.Point(12, 12);
            this.AttrPriority.Name = "AttrPriority";
            this.AttrPriority.Size = new System.Drawing.Size(83, 17);
            this.AttrPriority.TabIndex = 0;
            this.AttrPriority.Text = "Set priority:";
            this.AttrPriority.UseVisualStyleBackColor = true;
            // 
            // MainTab
            // 
            this.MainTab.Controls.Add(this.ultraTabSharedControlsPage1);
            this.MainTab.Controls.Add(this.ultraTabPageControl1);
            this.MainTab.Controls.Add(this.ultraTabPageControl2);
            this.MainTab.Location = new System.Drawing.Point(12, 76);
            this.MainTab.Name = "MainTab";
            this.MainTab.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.MainTab.Size = new System.Drawing.Size(420, 326);
            this.MainTab.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.VisualStudio2005Toolbox;
            this.MainTab.TabIndex = 0;
            ultraTab1.Key = "Items";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "1";
            ultraTab2.Key = "Attributes";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "2";
            this.MainTab.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.MainTab.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.MainTab_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(420, 326);
            // 
            // HeaderCtrl
            // 
            this.HeaderCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.HeaderCtrl.BoundrySize = 15;
            this.HeaderCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderCtrl.Icon = null;
            this.HeaderCtrl.Image = null;
            this.HeaderCtrl.Location = new System.Drawing.Point(0, 0);
            this.HeaderCtrl.Message = "Select items to apply attributes.";
            this.HeaderCtrl.MessageFontStyle = System.Drawing.FontStyle.Regular;
            this.HeaderCtrl.Name = "HeaderCtrl";
            this.HeaderCtrl.Size = new System.Drawing.Size(444, 70);
            this.HeaderCtrl.TabIndex = 1;
            this.HeaderCtrl.TextStartPosition = new System.Drawing.Point(15, 15);
            this.HeaderCtrl.Title = "Select Items";
            this.HeaderCtrl.TitleFontStyle = System.Drawing.FontStyle.Bold;
            // 
            // _ApplyAttrExForm_Toolbars_Dock_Area_Left
            // 
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.Name = "_ApplyAttrExForm_Toolbars_Dock_Area_Left";
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 450);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
            // 
            // _ApplyAttrExForm_Toolbars_Dock_Area_Right
            // 
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(444, 0);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.Name = "_ApplyAttrExForm_Toolbars_Dock_Area_Right";
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 450);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
            // 
            // _ApplyAttrExForm_Toolbars_Dock_Area_Top
            // 
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.Name = "_ApplyAttrExForm_Toolbars_Dock_Area_Top";
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(444, 0);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
            // 
            // _ApplyAttrExForm_Toolbars_Dock_Area_Bottom
            // 
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 450);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.Name = "_ApplyAttrExForm_Toolbars_Dock_Area_Bottom";
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(444, 0);
            this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
            // 
            // BackBtn
            // 
            this.BackBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackBtn.Enabled = false;
            this.BackBtn.Location = new System.Drawing.Point(147, 413);
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.Size = new System.Drawing.Size(88, 24);
            this.BackBtn.TabIndex = 6;
            this.BackBtn.Text = "< &Back";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
            // 
            // NextBtn
            // 
            this.NextBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NextBtn.Location = new System.Drawing.Point(241, 413);
            this.NextBtn.Name = "NextBtn";
            this.NextBtn.Size = new System.Drawing.Size(88, 24);
            this.NextBtn.TabIndex = 7;
            this.NextBtn.Text = "&Next >";
            this.NextBtn.UseVisualStyleBackColor = true;
            this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(344, 413);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 8;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // FinishBtn
            // 
            this.FinishBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FinishBtn.Enabled = false;
            this.FinishBtn.Location = new System.Drawing.Point(241, 413);
            this.FinishBtn.Name = "FinishBtn";
            this.FinishBtn.Size = new System.Drawing.Size(88, 24);
            this.FinishBtn.TabIndex = 13;
            this.FinishBtn.Text = "&Finish";
            this.FinishBtn.UseVisualStyleBackColor = true;
            this.FinishBtn.Visible = false;
            this.FinishBtn.Click += new System.EventHandler(this.FinishBtn_Click);
            // 
            // ColourBox
            // 
            this.ColourBox.Colour = System.Drawing.Color.Empty;
            this.ColourBox.Location = new System.Drawing.Point(135, 99);
            this.ColourBox.Name = "ColourBox";
            this.ColourBox.Size = new System.Drawing.Size(68, 28);
            this.ColourBox.TabIndex = 27;
            // 
            // ApplyAttrExForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(444, 450);
            this.Controls.Add(this.FinishBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.NextBtn);
            this.Controls.Add(this.BackBtn);
            this.Controls.Add(this.HeaderCtrl);
            this.Controls.Add(this.MainTab);
            this.Controls.Add(this._ApplyAttrExForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ApplyAttrExForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ApplyAttrExForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ApplyAttrExForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplyAttrExForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Update Attributes...";
            this.Load += new System.EventHandler(this.ApplyAttrExForm_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BarMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemTree)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BoldOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItalicOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShowOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTab)).EndInit();
            this.MainTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
