/*
 * Edits the note of one template in a RichTextBox whose plain or rich mode follows the template's
 * NoteType. Load shows the matching toolbar and context menu, then fills the box from the stored
 * note. UpdateUI keeps tool enablement and style checks in step with the box. It runs on load, on
 * activation, on every selection change and after every tool. OK writes the box back through
 * DataFile, and Clear empties the note. Both read the Template passed to the constructor.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinToolbars;

#endregion Using Directives

namespace TreNotes
{
	/// <summary>
	/// Dialog for editing the note of a template.
	/// </summary>
	partial class TplNoteForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the three toolbars, the two popup menus and the root tools. Every toolbar or menu
		/// entry shares its root tool's key, so setting Enabled or Checked through BarMgr.Tools
		/// reaches every place that tool appears.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager BarMgr;
		private System.Windows.Forms.Panel TplNoteForm_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TplNoteForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TplNoteForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TplNoteForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TplNoteForm_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RichTextBox NoteBox;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set only in the constructor; Load, OK and Clear dereference it, so it must not be null.
		/// </summary>
		TplItem Template;
		private System.Windows.Forms.Button ClearBtn;
		/// <summary>
		/// True only while UpdateUI sets the style checks.
		/// </summary>
		bool bNoToolClick;

		public TplNoteForm(TplItem Tpl)
		{
			//
			// Required for Windows Form Designer support
			//
			Template = Tpl;
			// Assigned before InitializeComponent, which wires the Load handler that reads
			// Template.
			bNoToolClick = false;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// BarMgr is created with the components container, so disposing components also
			// disposes the toolbars manager.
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
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinToolbars.UltraToolbar RichToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("RichToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool Undo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.UltraWinToolbars.ButtonTool Redo = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.UltraWinToolbars.ButtonTool toolCut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool Copy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool Paste = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool Format = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bold = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Italic = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Underline = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Strikethrough = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Highlight = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bullet = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bullet", "");
			Infragistics.Win.UltraWinToolbars.UltraToolbar PopupTool = new Infragistics.Win.UltraWinToolbars.UltraToolbar("PopupTool");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool RichEdit = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RichEdit");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PlainEdit = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PlainEdit");
			Infragistics.Win.UltraWinToolbars.UltraToolbar PlainToolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("PlainToolbar");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool Undo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TplNoteForm));
			Infragistics.Win.UltraWinToolbars.ButtonTool Redo1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool toolCut1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Copy1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool Paste1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearAll = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool Delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool Format1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bold1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Italic1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Underline1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Strikethrough1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Highlight1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", "");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bullet1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bullet", "");
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupMenuTool RichEdit1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RichEdit");
			Infragistics.Win.UltraWinToolbars.ButtonTool Undo2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.UltraWinToolbars.ButtonTool Redo2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.UltraWinToolbars.ButtonTool Cut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool Paste2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool Delete1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearAll1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool Format2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bold2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Italic2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Underline2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Strikethrough2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Bullet2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bullet", "");
			Infragistics.Win.UltraWinToolbars.StateButtonTool Highlight2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", "");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool PlainEdit1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PlainEdit");
			Infragistics.Win.UltraWinToolbars.ButtonTool Undo3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
			Infragistics.Win.UltraWinToolbars.ButtonTool Redo3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
			Infragistics.Win.UltraWinToolbars.ButtonTool Cut2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
			Infragistics.Win.UltraWinToolbars.ButtonTool Copy2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			Infragistics.Win.UltraWinToolbars.ButtonTool Paste3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
			Infragistics.Win.UltraWinToolbars.ButtonTool Delete2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectAll2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
			Infragistics.Win.UltraWinToolbars.ButtonTool ClearAll2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
			this.BarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.TplNoteForm_Fill_Panel = new System.Windows.Forms.Panel();
			this.NoteBox = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ClearBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this._TplNoteForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TplNoteForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TplNoteForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._TplNoteForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			((System.ComponentModel.ISupportInitialize)(this.BarMgr)).BeginInit();
			this.TplNoteForm_Fill_Panel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BarMgr
			// 
			this.BarMgr.DesignerFlags = 1;
			this.BarMgr.DockWithinContainer = this;
			this.BarMgr.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			this.BarMgr.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
			this.BarMgr.ShowFullMenusDelay = 500;
			this.BarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			// 
			// RichToolbar
			// 
			RichToolbar.DockedColumn = 0;
			RichToolbar.DockedRow = 0;
			toolCut.InstanceProps.IsFirstInGroup = true;
			Format.InstanceProps.IsFirstInGroup = true;
			RichToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Undo,
            Redo,
            toolCut,
            Copy,
            Paste,
            Format,
            Bold,
            Italic,
            Underline,
            Strikethrough,
            Highlight,
            Bullet});
			RichToolbar.Text = "Edit Toolbar";
			RichToolbar.Visible = false;
			// 
			// PopupTool
			// 
			PopupTool.DockedColumn = 0;
			PopupTool.DockedRow = 0;
			PopupTool.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            RichEdit,
            PlainEdit});
			PopupTool.Text = "PopupTool";
			PopupTool.Visible = false;
			// 
			// PlainToolbar
			// 
			PlainToolbar.DockedColumn = 0;
			PlainToolbar.DockedRow = 0;
			ButtonTool1.InstanceProps.IsFirstInGroup = true;
			PlainToolbar.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool7,
            ButtonTool8,
            ButtonTool1,
            ButtonTool9,
            ButtonTool2});
			PlainToolbar.Text = "Edit Toolbar";
			PlainToolbar.Visible = false;
			this.BarMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            RichToolbar,
            PopupTool,
            PlainToolbar});
			// 
			// Undo1
			// 
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			Undo1.SharedProps.AppearancesSmall.Appearance = appearance1;
			Undo1.SharedProps.Caption = "&Undo";
			Undo1.SharedProps.Category = "Edit";
			Undo1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
			// 
			// Redo1
			// 
			appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
			Redo1.SharedProps.AppearancesSmall.Appearance = appearance2;
			Redo1.SharedProps.Caption = "&Redo";
			Redo1.SharedProps.Category = "Edit";
			Redo1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
			// 
			// toolCut1
			// 
			appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
			toolCut1.SharedProps.AppearancesSmall.Appearance = appearance3;
			toolCut1.SharedProps.Caption = "Cu&t";
			toolCut1.SharedProps.Category = "Edit";
			toolCut1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			// 
			// Copy1
			// 
			appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
			Copy1.SharedProps.AppearancesSmall.Appearance = appearance4;
			Copy1.SharedProps.Caption = "&Copy";
			Copy1.SharedProps.Category = "Edit";
			Copy1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			// 
			// Paste1
			// 
			appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
			Paste1.SharedProps.AppearancesSmall.Appearance = appearance5;
			Paste1.SharedProps.Caption = "&Paste";
			Paste1.SharedProps.Category = "Edit";
			Paste1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			// 
			// SelectAll
			// 
			SelectAll.SharedProps.Caption = "Select &All";
			SelectAll.SharedProps.Category = "Edit";
			SelectAll.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			// 
			// ClearAll
			// 
			ClearAll.SharedProps.Caption = "C&lear All";
			ClearAll.SharedProps.Category = "Edit";
			// 
			// Delete
			// 
			Delete.SharedProps.Caption = "&Delete";
			Delete.SharedProps.Category = "Edit";
			// 
			// Format1
			// 
			appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
			Format1.SharedProps.AppearancesSmall.Appearance = appearance6;
			Format1.SharedProps.Caption = "&Format...";
			Format1.SharedProps.Category = "Format";
			Format1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.F12;
			// 
			// Bold1
			// 
			appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
			Bold1.SharedProps.AppearancesSmall.Appearance = appearance7;
			Bold1.SharedProps.Caption = "&Bold";
			Bold1.SharedProps.Category = "Format";
			Bold1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			// 
			// Italic1
			// 
			appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
			Italic1.SharedProps.AppearancesSmall.Appearance = appearance8;
			Italic1.SharedProps.Caption = "&Italic";
			Italic1.SharedProps.Category = "Format";
			Italic1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
			// 
			// Underline1
			// 
			appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
			Underline1.SharedProps.AppearancesSmall.Appearance = appearance9;
			Underline1.SharedProps.Caption = "&Underline";
			Underline1.SharedProps.Category = "Format";
			Underline1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
			// 
			// Strikethrough1
			// 
			appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
			Strikethrough1.SharedProps.AppearancesSmall.Appearance = appearance10;
			Strikethrough1.SharedProps.Caption = "&Strikethrough";
			Strikethrough1.SharedProps.Category = "Format";
			// 
			// Highlight1
			// 
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			Highlight1.SharedProps.AppearancesSmall.Appearance = appearance11;
			Highlight1.SharedProps.Caption = "&Highlight";
			Highlight1.SharedProps.Category = "Format";
			// 
			// Bullet1
			// 
			appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
			Bullet1.SharedProps.AppearancesSmall.Appearance = appearance12;
			Bullet1.SharedProps.Caption = "B&ullet";
			Bullet1.SharedProps.Category = "Format";
			Bullet1.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
			// 
			// RichEdit1
			// 
			RichEdit1.SharedProps.Caption = "RichEdit";
			RichEdit1.SharedProps.Category = "Edit";
			RichEdit1.SharedProps.Visible = false;
			// 
			// Cut
			// 
			Cut.InstanceProps.IsFirstInGroup = true;
			// 
			// Delete1
			// 
			Delete1.InstanceProps.IsFirstInGroup = true;
			// 
			// Format2
			// 
			Format2.InstanceProps.IsFirstInGroup = true;
			RichEdit1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Undo2,
            Redo2,
            Cut,
            ButtonTool10,
            Paste2,
            Delete1,
            SelectAll1,
            ClearAll1,
            Format2,
            Bold2,
            Italic2,
            Underline2,
            Strikethrough2,
            Bullet2,
            Highlight2});
			// 
			// PlainEdit1
			// 
			PlainEdit1.SharedProps.Caption = "PlainEdit";
			PlainEdit1.SharedProps.Category = "Edit";
			PlainEdit1.SharedProps.Visible = false;
			// 
			// Cut2
			// 
			Cut2.InstanceProps.IsFirstInGroup = true;
			// 
			// SelectAll2
			// 
			SelectAll2.InstanceProps.IsFirstInGroup = true;
			PlainEdit1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Undo3,
            Redo3,
            Cut2,
            Copy2,
            Paste3,
            Delete2,
            SelectAll2,
            ClearAll2});
			this.BarMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Undo1,
            Redo1,
            toolCut1,
            Copy1,
            Paste1,
            SelectAll,
            ClearAll,
            Delete,
            Format1,
            Bold1,
            Italic1,
            Underline1,
            Strikethrough1,
            Highlight1,
            Bullet1,
            RichEdit1,
            PlainEdit1});
            this.BarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.BarMgr_ToolClick);
            // 
            // TplNoteForm_Fill_Panel
            // 
            this.TplNoteForm_Fill_Panel.Controls.Add(this.NoteBox);
            this.TplNoteForm_Fill_Panel.Controls.Add(this.panel1);
            this.TplNoteForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.TplNoteForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TplNoteForm_Fill_Panel.Location = new System.Drawing.Point(0, 25);
            this.TplNoteForm_Fill_Panel.Name = "TplNoteForm_Fill_Panel";
            this.TplNoteForm_Fill_Panel.Size = new System.Drawing.Size(492, 341);
            this.TplNoteForm_Fill_Panel.TabIndex = 0;
            // 
            // NoteBox
            // 
            this.NoteBox.AcceptsTab = true;
            this.NoteBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NoteBox.Location = new System.Drawing.Point(0, 0);
            this.NoteBox.Name = "NoteBox";
            this.NoteBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.NoteBox.ShowSelectionMargin = true;
            this.NoteBox.Size = new System.Drawing.Size(492, 295);
            this.NoteBox.TabIndex = 0;
            this.NoteBox.Text = "";
            this.NoteBox.SelectionChanged += new System.EventHandler(this.NoteBox_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ClearBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OKBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 295);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 46);
            this.panel1.TabIndex = 1;
            // 
            // ClearBtn
            // 
            this.ClearBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ClearBtn.Location = new System.Drawing.Point(190, 11);
            this.ClearBtn.Name = "ClearBtn";
            this.ClearBtn.Size = new System.Drawing.Size(88, 24);
            this.ClearBtn.TabIndex = 2;
            this.ClearBtn.Text = "Clear Note";
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(392, 11);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(88, 24);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(298, 11);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(88, 24);
            this.OKBtn.TabIndex = 0;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // _TplNoteForm_Toolbars_Dock_Area_Left
            // 
            this._TplNoteForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TplNoteForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TplNoteForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TplNoteForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TplNoteForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 25);
            this._TplNoteForm_Toolbars_Dock_Area_Left.Name = "_TplNoteForm_Toolbars_Dock_Area_Left";
            this._TplNoteForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 341);
            this._TplNoteForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
            // 
            // _TplNoteForm_Toolbars_Dock_Area_Right
            // 
            this._TplNoteForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TplNoteForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TplNoteForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TplNoteForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TplNoteForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(492, 25);
            this._TplNoteForm_Toolbars_Dock_Area_Right.Name = "_TplNoteForm_Toolbars_Dock_Area_Right";
            this._TplNoteForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 341);
            this._TplNoteForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
            // 
            // _TplNoteForm_Toolbars_Dock_Area_Top
            // 
            this._TplNoteForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TplNoteForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TplNoteForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TplNoteForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TplNoteForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._TplNoteForm_Toolbars_Dock_Area_Top.Name = "_TplNoteForm_Toolbars_Dock_Area_Top";
            this._TplNoteForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(492, 25);
            this._TplNoteForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
            // 
            // _TplNoteForm_Toolbars_Dock_Area_Bottom
            // 
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 366);
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.Name = "_TplNoteForm_Toolbars_Dock_Area_Bottom";
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(492, 0);
            this._TplNoteForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
            // 
            // TplNoteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(492, 366);
            this.Controls.Add(this.TplNoteForm_Fill_Panel);
            this.Controls.Add(this._TplNoteForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TplNoteForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TplNoteForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TplNoteForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TplNoteForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Template Note...";
            this.Activated += new System.EventHandler(this.TplNoteForm_Activated);
            this.Load += new System.EventHandler(this.TplNoteForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BarMgr)).EndInit();
            this.TplNoteForm_Fill_Panel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Picks the toolbar, context menu and text mode from the note kind, then loads the stored
        /// note.
        /// </summary>
        private void TplNoteForm_Load(object sender, System.EventArgs e)
        {
            // Stays null when the note is empty, and the box is then left untouched.
            MemoryStream mem = null;

            // Both toolbars start hidden, so only the one for this note kind is ever shown.
            if (Template.NoteType == NoteTypes.PlainText)
            {
                BarMgr.Toolbars["PlainToolbar"].Visible = true;
                BarMgr.SetContextMenuUltra(NoteBox, "PlainEdit");
            }
            else
            {
                // Taken for every NoteType other than PlainText, not only for rich text.
                BarMgr.Toolbars["RichToolbar"].Visible = true;
                BarMgr.SetContextMenuUltra(NoteBox, "RichEdit");
            }

            tagTextMode TxtMode;
            if (Template.NoteType == NoteTypes.PlainText)
                TxtMode = tagTextMode.TM_PLAINTEXT;
            else
                TxtMode = tagTextMode.TM_RICHTEXT;
            // Sends the text mode chosen above to the box's window before any content is loaded
            // into it.
            Module1.SendMessage(NoteBox.Handle, 1113u, (uint)TxtMode, 0);

            // An empty note, or a failed conversion below, leaves the box empty.
            if (Template.GetNoteSize() > 0)
            {
                // The bytes are converted by the same NoteType that later picks the stream type,
                // so the two must agree.
                mem = DataFile.ConvertNoteForEdit(Template.NoteType, Template.GetNote());

                if (mem != null)
                {
                    RichTextBoxStreamType StreamType;
                    if (Template.NoteType == NoteTypes.PlainText)
                        StreamType = RichTextBoxStreamType.UnicodePlainText;
                    else
                        StreamType = RichTextBoxStreamType.RichText;

                    // LoadFile replaces everything in the box with the stream's content.
                    NoteBox.LoadFile(mem, StreamType);
                }
            }

            // Runs after loading so Undo, SelectAll and ClearAll reflect the loaded text.
            UpdateUI();
        }

        /// <summary>
        /// Writes the box content back to the template. Only the OK button runs this, so Cancel
        /// leaves the note unchanged.
        /// </summary>
        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            // mem is closed before ConvertNoteForSave receives it. A closed MemoryStream still
            // returns its bytes through ToArray or GetBuffer, but Read and Seek fail on it.
            MemoryStream mem = new MemoryStream();
            Byte[] Txt = null;

            RichTextBoxStreamType StreamType;
            // Uses the same stream type as the load, so a plain note stays plain text and a rich
            // note stays RTF.
            if (Template.NoteType == NoteTypes.PlainText)
                StreamType = RichTextBoxStreamType.UnicodePlainText;
            else
                StreamType = RichTextBoxStreamType.RichText;
            NoteBox.SaveFile(mem, StreamType);
            mem.Close();

            Txt = DataFile.ConvertNoteForSave(Template.NoteType, mem);

            // The length passed is the byte count of the converted array, not the character count
            // of the text.
            Template.SetNote(Txt.Length, Txt);
        }

        /// <summary>
        /// Fires on caret moves as well as edits, so Cut, Copy, Delete and the style checks track
        /// the current selection.
        /// </summary>
        private void NoteBox_SelectionChanged(object sender, System.EventArgs e)
        {
            UpdateUI();
        }

        private void BarMgr_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // While bNoToolClick is set, tool clicks never reach OnToolClick.
            if (bNoToolClick)
                return;

            // A toolbar button and its context-menu entry share one key, so both reach the same
            // case in OnToolClick.
            OnToolClick(e.Tool.Key);
        }

        /// <summary>
        /// The clipboard may change while another window has focus, so Paste is checked again when
        /// the dialog regains focus.
        /// </summary>
        private void TplNoteForm_Activated(object sender, System.EventArgs e)
        {
            UpdateUI();
        }

        private void ClearBtn_Click(object sender, System.EventArgs e)
        {
            // ClearBtn also carries DialogResult.OK, so the dialog closes as accepted with an
            // empty note. OKBtn_Click does not run, so text typed in the box is discarded.
            Template.SetNote(0, null);
        }

        /// <summary>
        /// Enables the tools from the state of the box and checks the styles of the selection.
        /// </summary>
        private void UpdateUI()
        {
            Font SelFont = NoteBox.SelectionFont;
            bool bSel = (NoteBox.SelectionLength > 0);
            bool bText = (NoteBox.TextLength > 0);

            BarMgr.Tools["Undo"].SharedProps.Enabled = NoteBox.CanUndo;
            BarMgr.Tools["Redo"].SharedProps.Enabled = NoteBox.CanRedo;
            BarMgr.Tools["Cut"].SharedProps.Enabled = bSel;
            BarMgr.Tools["Copy"].SharedProps.Enabled = bSel;
            // Delete appears only in the context menus, yet it is set through its root tool like
            // the others.
            BarMgr.Tools["Delete"].SharedProps.Enabled = bSel;
            // Paste is enabled only for ANSI or Unicode text. A clipboard holding only a bitmap
            // disables it.
            BarMgr.Tools["Paste"].SharedProps.Enabled = NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.Text)) ||
                NoteBox.CanPaste(DataFormats.GetFormat(DataFormats.UnicodeText));
            BarMgr.Tools["SelectAll"].SharedProps.Enabled = bText;
            BarMgr.Tools["ClearAll"].SharedProps.Enabled = bText;

            // Setting Checked raises ToolClick, which the flag keeps from acting. A selection of
            // several fonts has no SelectionFont and shows no style.
            bNoToolClick = true;
            ((StateButtonTool)BarMgr.Tools["Bold"]).Checked = (SelFont != null && SelFont.Bold);
            ((StateButtonTool)BarMgr.Tools["Italic"]).Checked = (SelFont != null && SelFont.Italic);
            ((StateButtonTool)BarMgr.Tools["Underline"]).Checked = (SelFont != null && SelFont.Underline);
            ((StateButtonTool)BarMgr.Tools["Strikethrough"]).Checked = (SelFont != null && SelFont.Strikeout);
            // Highlight and Bullet are not set here, so their checked state changes only when they
            // are clicked.
            bNoToolClick = false;
        }

        /// <summary>
        /// Runs the tool named by Key on the box; the formatting tools are on the rich toolbar only.
        /// </summary>
        private void OnToolClick(string Key)
        {
            // Wraps the box's window handle and is built on every call, even for keys that never
            // use it.
            RichTextSupport.RichTextControl Ctrl = new RichTextSupport.RichTextControl(NoteBox.Handle);

            switch (Key)
            {
                case "Undo": NoteBox.Undo(); break;
                case "Redo": NoteBox.Redo(); break;
                case "Cut": NoteBox.Cut(); break;
                case "Copy": NoteBox.Copy(); break;
                case "Paste": NoteBox.Paste(); break;
                // Replaces only the selection. With no selection, nothing changes.
                case "Delete": NoteBox.SelectedText = string.Empty; break;
                case "SelectAll": NoteBox.SelectAll(); break;
                // Clear removes all the text whether or not anything is selected; the caret is
                // moved to the start first.
                case "ClearAll": NoteBox.Select(0, 0); NoteBox.Clear(); break;
                // The form's handle is passed as the owner of the font dialog.
                case "Format": Ctrl.ChooseFontDialog(Handle); break;
                case "Bold": Ctrl.ToggleBold(); break;
                case "Italic": Ctrl.ToggleItalic(); break;
                case "Underline": Ctrl.ToggleUnderline(); break;
                case "Strikethrough": Ctrl.ToggleStrikeout(); break;
                case "Highlight": Ctrl.ToggleHighlight(); break;
                case "Bullet": Ctrl.ToggleBullet(); break;
            }
            // Refreshes the tools after each command. After Cut, for example, the selection is
            // empty, so Cut, Copy and Delete become disabled.
            UpdateUI();
        }
    }  
}
