namespace TreNotes
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	internal partial class MainForm : Form, IMessageFilter
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Menu and toolbar tools get their captions and shortcuts from the same-key BarMgr tool.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override linkOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override historyOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTree.Override altTreeOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinTree.Override mainTreeOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("5e0a7cde-fc7a-4c58-af2f-0e7bfdf4ce06"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("fa5ca8b8-b600-4a6b-a392-0b429ada534e"), new System.Guid("28008c9f-68b3-4740-b485-af85464015e7"), -1, new System.Guid("5e0a7cde-fc7a-4c58-af2f-0e7bfdf4ce06"), 0);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("9d010c8f-a19a-4c74-9e96-be4b9a65131c"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ebe1d625-c01e-423e-9ad0-e6eac7f7439c"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("9d010c8f-a19a-4c74-9e96-be4b9a65131c"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("1bedc0b8-a975-4c5f-b652-a57ca7f8027e"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("9d010c8f-a19a-4c74-9e96-be4b9a65131c"), 1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("941f0234-908c-495a-a5d1-8e21229b431c"), new System.Guid("49095080-9032-4623-9caa-ebab8d4b4727"), 1, new System.Guid("9d010c8f-a19a-4c74-9e96-be4b9a65131c"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("d55f3e40-de2e-433e-8638-3a68eca0b291"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("491ef7c9-72af-40b0-a539-810c62478b4d"), new System.Guid("00000000-0000-0000-0000-000000000000"), 1, new System.Guid("d55f3e40-de2e-433e-8638-3a68eca0b291"), 1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("49095080-9032-4623-9caa-ebab8d4b4727"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("28008c9f-68b3-4740-b485-af85464015e7"));
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("ViewOption");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet2 = new Infragistics.Win.UltraWinToolbars.OptionSet("SortOption");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet3 = new Infragistics.Win.UltraWinToolbars.OptionSet("PriorityOption");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet4 = new Infragistics.Win.UltraWinToolbars.OptionSet("AscOption");
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet5 = new Infragistics.Win.UltraWinToolbars.OptionSet("StatOption");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main Menu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Item");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Standard");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Sibling");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Child");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemDelete");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ReadOnlyNotes", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyAttr");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindFiles");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpLevel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DownLevel");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AltView", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewNote", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewLinks", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewHistory", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("NavBar", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Format");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CutText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bullet", "");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Link");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BackLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UrlLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EmailLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PhoneLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LinkUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LinkDown");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reload");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CloseFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Password");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PageSetup");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RecentFiles");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewFile");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("OpenFile");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CloseFile");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveFile");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveAs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Progress");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg10");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg25");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg50");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg75");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg90");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg100");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg0");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg10");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg25");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg50");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg75");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg90");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Prg100");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Item");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Sibling");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Child");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MakeCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpLevel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DownLevel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChgIcon");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyAttr");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportNote");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportNote");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Sibling");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Child");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MakeCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpLevel");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DownLevel");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChgIcon");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyAttr");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewDefault", "ViewOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewCategory", "ViewOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewDue", "ViewOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewPriority", "ViewOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideDone", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HideStatus");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowStatistics", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowDue", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowPriority", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AltView", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewNote", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewLinks", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewHistory", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("NavBar", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ReadOnlyNotes", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Expand");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool92 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewNote", "");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool28 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewLinks", "");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool93 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContent");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool94 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Website");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool95 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SupInfo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool96 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool97 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Links");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool98 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BackLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool99 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool100 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UrlLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool101 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EmailLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool102 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool103 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PhoneLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool104 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool105 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LinkUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool106 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LinkDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool107 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool108 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelAllLinks");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool109 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FileLink");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool110 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UrlLink");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool111 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemLink");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool112 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool113 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool114 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DelAllLinks");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Edit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool115 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool116 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool117 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CutText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool118 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool119 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool120 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteTextOnly");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool121 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool122 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool123 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool124 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool29 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool31 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bullet", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool125 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool126 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool127 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool128 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CutText");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool129 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyText");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool130 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteText");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool131 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool132 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool133 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool134 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Format");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bold", "");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool36 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Italic", "");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool37 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Underline", "");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool38 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Bullet", "");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool39 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Highlight", "");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool135 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindText");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool40 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Strikethrough", "");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ItemContext");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool136 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Sibling");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool137 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Child");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool138 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rename");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool139 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Priority");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool140 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ChgIcon");
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Colour");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ItemSet");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool141 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyAttr");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("OrderBy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool142 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MakeCopy");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool20 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ChgPos");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool143 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemCut");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool144 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemCopy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool145 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemPaste");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool146 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemDelete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool147 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearNote");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool148 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Rename");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("Priority");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool21 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ItemSet");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool41 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetShowIcon", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool42 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetItalic", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool43 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetBold", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool44 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatNone", "StatOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool45 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatCheckbox", "StatOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool46 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatProgress", "StatOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool47 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetShowIcon", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool48 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetItalic", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("OrderBy");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool49 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderName", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool50 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderPriority", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool51 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderCategory", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool52 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderPercent", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool53 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderDue", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool54 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderCreation", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool55 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderManual", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool56 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ascending", "AscOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool57 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Descending", "AscOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool58 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderName", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool59 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderPriority", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool60 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderCategory", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool61 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderPercent", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool62 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderDue", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool63 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderCreation", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool64 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderManual", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool65 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ascending", "AscOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool66 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Descending", "AscOption");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool23 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ChgPos");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool149 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveUp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool150 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MoveDown");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool151 = new Infragistics.Win.UltraWinToolbars.ButtonTool("UpLevel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool152 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DownLevel");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool153 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemCut");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool154 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemCopy");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool155 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemPaste");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool156 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemDelete");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool157 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearNote");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool158 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ImportNote");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool159 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportNote");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool160 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Password");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool161 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool24 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool162 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool163 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportXml");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool164 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportLinks");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool165 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportNotes");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool166 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportItems");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool167 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool168 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportXml");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool169 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportLinks");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool170 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportItems");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool171 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool172 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportNotes");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool173 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintPreview");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool174 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PageSetup");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool25 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("RecentFiles");
            Infragistics.Win.UltraWinToolbars.ListTool listTool1 = new Infragistics.Win.UltraWinToolbars.ListTool("RecentList");
            Infragistics.Win.UltraWinToolbars.ListTool listTool2 = new Infragistics.Win.UltraWinToolbars.ListTool("RecentList");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool67 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewDefault", "ViewOption");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool68 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewCategory", "ViewOption");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool69 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewDue", "ViewOption");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool70 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewPriority", "ViewOption");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool71 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideDone", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool26 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("HideStatus");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool72 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideNoStat", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool73 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideCheck", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool74 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideProgress", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool75 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideNoStat", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool76 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideCheck", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool77 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("HideProgress", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool78 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowStatistics", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool79 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowDue", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool27 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool175 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindItem");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool176 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindFiles");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool177 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyAttrEx");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool178 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemTemplates");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool28 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ToolsWindow");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool179 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool180 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool181 = new Infragistics.Win.UltraWinToolbars.ButtonTool("HelpContent");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool182 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Website");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool183 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SupInfo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool184 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExpandAll");
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool185 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CollapseAll");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool29 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("PlainEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool186 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool187 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool188 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CutText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool189 = new Infragistics.Win.UltraWinToolbars.ButtonTool("CopyText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool190 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool191 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeleteText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool192 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool193 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool194 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool195 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ItemTemplates");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool80 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("AltView", "");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool30 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("AltTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool196 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltExpand");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool197 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltCollapse");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool31 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("OrderAltView");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool198 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltExpandAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool199 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltCollapseAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool200 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltExpand");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool201 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltCollapse");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool202 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltExpandAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool203 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AltCollapseAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool204 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reload");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool205 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindItem");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool206 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResetDock");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool207 = new Infragistics.Win.UltraWinToolbars.ButtonTool("BackLink");
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool81 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatNone", "StatOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool82 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatCheckbox", "StatOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool83 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("StatProgress", "StatOption");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool208 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PasteTextOnly");
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool32 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("OrderAltView");
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool84 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderName", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool85 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderPriority", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool86 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderCategory", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool87 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderPercent", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool88 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderDue", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool89 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("OrderCreation", "SortOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool90 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Ascending", "AscOption");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool91 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Descending", "AscOption");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool209 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GoTree");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool210 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GoNote");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool211 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GoLink");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool212 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GoBranch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool213 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ApplyAttrEx");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool92 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewHistory", "");
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool214 = new Infragistics.Win.UltraWinToolbars.ButtonTool("GoHistory");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool33 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("History");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool215 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearHistory");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool216 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearHistory");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool217 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PhoneLink");
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool218 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LinkUp");
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool219 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LinkDown");
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool220 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EmailLink");
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool221 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand1");
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool34 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Expand");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool222 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool223 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand2");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool224 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand3");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool225 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand4");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool226 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand2");
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool227 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand3");
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool228 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Expand4");
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("NavBarContainer");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool93 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("NavBar", "");
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool35 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("ToolsWindow");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool94 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TopMost", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool95 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Transparent", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool96 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("TopMost", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool97 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Transparent", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool98 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ReadOnlyNotes", "");
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool99 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ShowPriority", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool100 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("SetBold", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool229 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FindFiles");
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupColorPickerTool popupColorPickerTool2 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("Colour");
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            this.NavBar = new Infragistics.Win.Misc.UltraNavigationBar();
            this.NoteBox = new System.Windows.Forms.RichTextBox();
            this.LinkView = new Infragistics.Win.UltraWinTree.UltraTree();
            this.HistoryView = new Infragistics.Win.UltraWinTree.UltraTree();
            this.AltViewTab = new Infragistics.Win.UltraWinTabControl.UltraTabStripControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.AltTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.MainForm_Fill_Panel = new System.Windows.Forms.Panel();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.MainTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.DockMgr = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.MainStat = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.NoteImages = new System.Windows.Forms.ImageList(this.components);
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.NoteTrackTimer = new System.Windows.Forms.Timer(this.components);
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.BackupAlert = new Infragistics.Win.Misc.UltraDesktopAlert(this.components);
            this._MainForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.BarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._MainForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.NavBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinkView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AltViewTab)).BeginInit();
            this.AltViewTab.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AltTree)).BeginInit();
            this.MainForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockMgr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainStat)).BeginInit();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BackupAlert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarMgr)).BeginInit();
            this.SuspendLayout();
            // 
            // NavBar
            // 
            this.NavBar.ImageSize = new System.Drawing.Size(24, 24);
            this.NavBar.Location = new System.Drawing.Point(0, 18);
            this.NavBar.Name = "NavBar";
            this.NavBar.NonAutoSizeHeight = 24;
            this.NavBar.PreviousLocationsSettings.DropDownButtonVisible = Infragistics.Win.DefaultableBoolean.False;
            this.NavBar.Size = new System.Drawing.Size(1272, 30);
            this.NavBar.TabIndex = 3;
            this.NavBar.SelectedLocationChanged += new Infragistics.Win.Misc.UltraWinNavigationBar.SelectedLocationChangedHandler(this.NavBar_SelectedLocationChanged);
            this.NavBar.EnteringEditMode += new Infragistics.Win.Misc.UltraWinNavigationBar.EnteringEditModeHandler(this.NavBar_EnteringEditMode);
            this.NavBar.InitializeLocations += new Infragistics.Win.Misc.UltraWinNavigationBar.InitializeLocationsHandler(this.NavBar_InitializeLocations);
            // 
            // NoteBox
            // 
            this.NoteBox.AcceptsTab = true;
            this.NoteBox.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoteBox.HideSelection = false;
            this.NoteBox.Location = new System.Drawing.Point(0, 18);
            this.NoteBox.Name = "NoteBox";
            this.NoteBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.NoteBox.ShowSelectionMargin = true;
            this.NoteBox.Size = new System.Drawing.Size(301, 175);
            this.NoteBox.TabIndex = 0;
            this.NoteBox.Text = "";
            this.NoteBox.SelectionChanged += new System.EventHandler(this.NoteBox_SelectionChanged);
            this.NoteBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.NoteBox_LinkClicked);
            this.NoteBox.Enter += new System.EventHandler(this.NoteBox_Enter);
            this.NoteBox.Leave += new System.EventHandler(this.NoteBox_Leave);
            this.NoteBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.NoteBox_MouseDown);
            this.NoteBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NoteBox_KeyUp);
            // 
            // LinkView
            // 
            this.LinkView.FullRowSelect = true;
            this.LinkView.LeftImagesSize = new System.Drawing.Size(24, 24);
            this.LinkView.Location = new System.Drawing.Point(0, 18);
            this.LinkView.Name = "LinkView";
            linkOverride.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            linkOverride.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
            linkOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.LinkView.Override = linkOverride;
            this.LinkView.ShowLines = false;
            this.LinkView.ShowRootLines = false;
            this.LinkView.Size = new System.Drawing.Size(301, 119);
            this.LinkView.TabIndex = 14;
            this.LinkView.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.LinkView_AfterSelect);
            this.LinkView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LinkView_MouseClick);
            this.LinkView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LinkView_MouseDown);
            this.LinkView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LinkView_KeyUp);
            // 
            // HistoryView
            // 
            this.HistoryView.FullRowSelect = true;
            this.HistoryView.LeftImagesSize = new System.Drawing.Size(24, 24);
            this.HistoryView.Location = new System.Drawing.Point(0, 18);
            this.HistoryView.Name = "HistoryView";
            historyOverride.HotTracking = Infragistics.Win.DefaultableBoolean.True;
            historyOverride.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
            historyOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.HistoryView.Override = historyOverride;
            this.HistoryView.ShowLines = false;
            this.HistoryView.ShowRootLines = false;
            this.HistoryView.Size = new System.Drawing.Size(301, 82);
            this.HistoryView.TabIndex = 24;
            this.HistoryView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HistoryView_MouseDown);
            this.HistoryView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HistoryView_KeyUp);
            this.HistoryView.Click += new System.EventHandler(this.HistoryView_Click);
            // 
            // AltViewTab
            // 
            this.AltViewTab.Controls.Add(this.ultraTabSharedControlsPage1);
            this.AltViewTab.Location = new System.Drawing.Point(0, 18);
            this.AltViewTab.Name = "AltViewTab";
            this.AltViewTab.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.AltTree});
            this.AltViewTab.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.AltViewTab.Size = new System.Drawing.Size(966, 137);
            this.AltViewTab.TabIndex = 13;
            this.AltViewTab.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft;
            ultraTab1.Key = "Category";
            ultraTab1.Text = "Category";
            ultraTab2.Key = "DueDate";
            ultraTab2.Text = "Task/Due Date";
            ultraTab3.Key = "Priority";
            ultraTab3.Text = "Priority";
            ultraTab4.Key = "Progress";
            ultraTab4.Text = "% Complete";
            this.AltViewTab.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.AltViewTab.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.AltViewTab_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.AltTree);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(1, 1);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(962, 111);
            // 
            // AltTree
            // 
            this.AltTree.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.AltTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AltTree.FullRowSelect = true;
            this.AltTree.HideSelection = false;
            this.AltTree.LeftImagesSize = new System.Drawing.Size(24, 24);
            this.AltTree.Location = new System.Drawing.Point(0, 0);
            this.AltTree.Name = "AltTree";
            altTreeOverride.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            altTreeOverride.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            altTreeOverride.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            altTreeOverride.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            altTreeOverride.LabelEdit = Infragistics.Win.DefaultableBoolean.False;
            altTreeOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.AltTree.Override = altTreeOverride;
            this.AltTree.ShowLines = false;
            this.AltTree.ShowRootLines = false;
            this.AltTree.Size = new System.Drawing.Size(962, 111);
            this.AltTree.TabIndex = 0;
            this.AltTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AltTree_MouseDown);
            this.AltTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AltTree_KeyUp);
            this.AltTree.SizeChanged += new System.EventHandler(this.AltTree_SizeChanged);
            this.AltTree.DoubleClick += new System.EventHandler(this.AltTree_DoubleClick);
            this.AltTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.AltTree_AfterCheck);
            // 
            // MainForm_Fill_Panel
            // 
            this.MainForm_Fill_Panel.Controls.Add(this.NameBox);
            this.MainForm_Fill_Panel.Controls.Add(this.MainTree);
            this.MainForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.MainForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainForm_Fill_Panel.Location = new System.Drawing.Point(0, 103);
            this.MainForm_Fill_Panel.Name = "MainForm_Fill_Panel";
            this.MainForm_Fill_Panel.Size = new System.Drawing.Size(966, 280);
            this.MainForm_Fill_Panel.TabIndex = 0;
            // 
            // NameBox
            // 
            this.NameBox.Location = new System.Drawing.Point(50, 106);
            this.NameBox.Name = "NameBox";
            this.NameBox.Size = new System.Drawing.Size(275, 20);
            this.NameBox.TabIndex = 2;
            this.NameBox.Visible = false;
            this.NameBox.Leave += new System.EventHandler(this.NameBox_Leave);
            this.NameBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NameBox_KeyUp);
            this.NameBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NameBox_KeyPress);
            // 
            // MainTree
            // 
            this.MainTree.AllowDrop = true;
            this.MainTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTree.FullRowSelect = true;
            this.MainTree.HideSelection = false;
            this.MainTree.LeftImagesSize = new System.Drawing.Size(24, 24);
            this.MainTree.Location = new System.Drawing.Point(0, 0);
            this.MainTree.Name = "MainTree";
            mainTreeOverride.AllowCopy = Infragistics.Win.DefaultableBoolean.False;
            mainTreeOverride.AllowCut = Infragistics.Win.DefaultableBoolean.False;
            mainTreeOverride.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            mainTreeOverride.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
            mainTreeOverride.LabelEdit = Infragistics.Win.DefaultableBoolean.True;
            mainTreeOverride.NodeDoubleClickAction = Infragistics.Win.UltraWinTree.NodeDoubleClickAction.ToggleExpansion;
            mainTreeOverride.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
            this.MainTree.Override = mainTreeOverride;
            this.MainTree.ShowLines = false;
            this.MainTree.ShowRootLines = false;
            this.MainTree.Size = new System.Drawing.Size(966, 280);
            this.MainTree.TabIndex = 0;
            this.MainTree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.MainTree_AfterSelect);
            this.MainTree.SelectionDragStart += new System.EventHandler(this.MainTree_SelectionDragStart);
            this.MainTree.DragLeave += new System.EventHandler(this.MainTree_DragLeave);
            this.MainTree.BeforeLabelEdit += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.MainTree_BeforeLabelEdit);
            this.MainTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainTree_MouseDown);
            this.MainTree.BeforeCollapse += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.MainTree_BeforeCollapse);
            this.MainTree.Resize += new System.EventHandler(this.MainTree_Resize);
            this.MainTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainTree_KeyDown);
            this.MainTree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainTree_KeyUp);
            this.MainTree.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.MainTree_QueryContinueDrag);
            this.MainTree.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.MainTree_BeforeExpand);
            this.MainTree.DragOver += new System.Windows.Forms.DragEventHandler(this.MainTree_DragOver);
            this.MainTree.AfterCollapse += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.MainTree_AfterCollapse);
            this.MainTree.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.MainTree_AfterExpand);
            this.MainTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainTree_DragDrop);
            this.MainTree.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.MainTree_BeforeSelect);
            this.MainTree.DoubleClick += new System.EventHandler(this.MainTree_DoubleClick);
            this.MainTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.MainTree_AfterCheck);
            // 
            // DockMgr
            // 
            dockAreaPane1.DockedBefore = new System.Guid("9d010c8f-a19a-4c74-9e96-be4b9a65131c");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(312, 232);
            dockableControlPane1.Control = this.NavBar;
            dockableControlPane1.Key = "NavBar";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(264, 196, 500, 24);
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "Current Location";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane1.Size = new System.Drawing.Size(1272, 48);
            dockAreaPane2.DockedBefore = new System.Guid("d55f3e40-de2e-433e-8638-3a68eca0b291");
            dockAreaPane2.Key = "Right";
            dockableControlPane2.Control = this.NoteBox;
            dockableControlPane2.Key = "ViewNote";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(65, 92, 100, 96);
            dockableControlPane2.Size = new System.Drawing.Size(100, 134);
            dockableControlPane2.Text = "Note";
            dockableControlPane3.Control = this.LinkView;
            dockableControlPane3.Key = "ViewLinks";
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(312, 22, 121, 97);
            dockableControlPane3.Size = new System.Drawing.Size(100, 96);
            dockableControlPane3.Text = "Links";
            dockableControlPane4.Control = this.HistoryView;
            dockableControlPane4.Key = "ViewHistory";
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(246, 226, 301, 115);
            dockableControlPane4.Size = new System.Drawing.Size(100, 70);
            dockableControlPane4.Text = "Navigation History";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2,
            dockableControlPane3,
            dockableControlPane4});
            dockAreaPane2.SelectedTabIndex = 1;
            dockAreaPane2.Size = new System.Drawing.Size(301, 440);
            dockAreaPane3.DockedBefore = new System.Guid("49095080-9032-4623-9caa-ebab8d4b4727");
            dockAreaPane3.Key = "Bottom";
            dockableControlPane5.Control = this.AltViewTab;
            dockableControlPane5.Key = "AltView";
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            dockableControlPane5.Size = new System.Drawing.Size(100, 100);
            dockableControlPane5.Text = "Branch View";
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane5});
            dockAreaPane3.Size = new System.Drawing.Size(966, 155);
            dockAreaPane4.DockedBefore = new System.Guid("28008c9f-68b3-4740-b485-af85464015e7");
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(615, 593);
            dockAreaPane4.Size = new System.Drawing.Size(95, 333);
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(312, 232);
            dockAreaPane5.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
            dockAreaPane5.Size = new System.Drawing.Size(966, 43);
            this.DockMgr.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4,
            dockAreaPane5});
            this.DockMgr.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindowWithIndicators;
            this.DockMgr.HostControl = this;
            this.DockMgr.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2007;
            this.DockMgr.AfterSplitterDrag += new Infragistics.Win.UltraWinDock.PanesEventHandler(this.DockMgr_AfterSplitterDrag);
            this.DockMgr.AfterPaneButtonClick += new Infragistics.Win.UltraWinDock.PaneButtonEventHandler(this.DockMgr_AfterPaneButtonClick);
            // 
            // _MainFormUnpinnedTabAreaLeft
            // 
            this._MainFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._MainFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 50);
            this._MainFormUnpinnedTabAreaLeft.Name = "_MainFormUnpinnedTabAreaLeft";
            this._MainFormUnpinnedTabAreaLeft.Owner = this.DockMgr;
            this._MainFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 493);
            this._MainFormUnpinnedTabAreaLeft.TabIndex = 5;
            // 
            // _MainFormUnpinnedTabAreaRight
            // 
            this._MainFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._MainFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1272, 50);
            this._MainFormUnpinnedTabAreaRight.Name = "_MainFormUnpinnedTabAreaRight";
            this._MainFormUnpinnedTabAreaRight.Owner = this.DockMgr;
            this._MainFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 493);
            this._MainFormUnpinnedTabAreaRight.TabIndex = 6;
            // 
            // _MainFormUnpinnedTabAreaTop
            // 
            this._MainFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._MainFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 50);
            this._MainFormUnpinnedTabAreaTop.Name = "_MainFormUnpinnedTabAreaTop";
            this._MainFormUnpinnedTabAreaTop.Owner = this.DockMgr;
            this._MainFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1272, 0);
            this._MainFormUnpinnedTabAreaTop.TabIndex = 7;
            // 
            // _MainFormUnpinnedTabAreaBottom
            // 
            this._MainFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._MainFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 543);
            this._MainFormUnpinnedTabAreaBottom.Name = "_MainFormUnpinnedTabAreaBottom";
            this._MainFormUnpinnedTabAreaBottom.Owner = this.DockMgr;
            this._MainFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1272, 0);
            this._MainFormUnpinnedTabAreaBottom.TabIndex = 8;
            // 
            // _MainFormAutoHideControl
            // 
            this._MainFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainFormAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._MainFormAutoHideControl.Name = "_MainFormAutoHideControl";
            this._MainFormAutoHideControl.Owner = this.DockMgr;
            this._MainFormAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._MainFormAutoHideControl.TabIndex = 9;
            // 
            // MainStat
            // 
            this.MainStat.ImageList = this.NoteImages;
            this.MainStat.Location = new System.Drawing.Point(0, 543);
            this.MainStat.Name = "MainStat";
            ultraStatusPanel1.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            ultraStatusPanel1.Text = "Ready";
            ultraStatusPanel2.Key = "DueDate";
            ultraStatusPanel2.MinWidth = 50;
            ultraStatusPanel2.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel2.ToolTipText = "Item\'s Task/Due Date";
            ultraStatusPanel3.Key = "Created";
            ultraStatusPanel3.MinWidth = 150;
            ultraStatusPanel3.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Automatic;
            ultraStatusPanel3.ToolTipText = "Item\'s Creation Date";
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Left;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Middle;
            ultraStatusPanel4.Appearance = appearance1;
            ultraStatusPanel4.Key = "NoteType";
            ultraStatusPanel4.MinWidth = 16;
            ultraStatusPanel4.Width = 20;
            ultraStatusPanel5.KeyStateInfo.Key = Infragistics.Win.UltraWinStatusBar.KeyState.CapsLock;
            ultraStatusPanel5.Padding = new System.Drawing.Size(2, 0);
            ultraStatusPanel5.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            ultraStatusPanel5.Width = 40;
            ultraStatusPanel6.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.KeyState;
            ultraStatusPanel6.Width = 40;
            ultraStatusPanel7.Control = this.NoteBox;
            ultraStatusPanel7.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ControlContainer;
            this.MainStat.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6,
            ultraStatusPanel7});
            this.MainStat.Size = new System.Drawing.Size(1272, 23);
            this.MainStat.TabIndex = 11;
            this.MainStat.Text = "Ready";
            this.MainStat.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Office2007;
            // 
            // NoteImages
            // 
            this.NoteImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("NoteImages.ImageStream")));
            this.NoteImages.TransparentColor = System.Drawing.Color.Transparent;
            this.NoteImages.Images.SetKeyName(0, "File1.ico");
            this.NoteImages.Images.SetKeyName(1, "RichInk.ico");
            this.NoteImages.Images.SetKeyName(2, "RichText.ico");
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow3);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(0, 50);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.DockMgr;
            this.windowDockingArea2.Size = new System.Drawing.Size(1272, 53);
            this.windowDockingArea2.TabIndex = 12;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.NavBar);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.DockMgr;
            this.dockableWindow3.Size = new System.Drawing.Size(1272, 48);
            this.dockableWindow3.TabIndex = 19;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.NoteBox);
            this.dockableWindow2.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.DockMgr;
            this.dockableWindow2.Size = new System.Drawing.Size(301, 193);
            this.dockableWindow2.TabIndex = 20;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.LinkView);
            this.dockableWindow5.Location = new System.Drawing.Point(5, 198);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.DockMgr;
            this.dockableWindow5.Size = new System.Drawing.Size(301, 137);
            this.dockableWindow5.TabIndex = 21;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.HistoryView);
            this.dockableWindow1.Location = new System.Drawing.Point(5, 340);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.DockMgr;
            this.dockableWindow1.Size = new System.Drawing.Size(301, 100);
            this.dockableWindow1.TabIndex = 22;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.AltViewTab);
            this.dockableWindow4.Location = new System.Drawing.Point(0, 5);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.DockMgr;
            this.dockableWindow4.Size = new System.Drawing.Size(966, 155);
            this.dockableWindow4.TabIndex = 23;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Controls.Add(this.dockableWindow5);
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(966, 103);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.DockMgr;
            this.windowDockingArea1.Size = new System.Drawing.Size(306, 440);
            this.windowDockingArea1.TabIndex = 14;
            // 
            // NoteTrackTimer
            // 
            this.NoteTrackTimer.Enabled = true;
            this.NoteTrackTimer.Interval = 1000;
            this.NoteTrackTimer.Tick += new System.EventHandler(this.NoteTrackTimer_Tick);
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow4);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 383);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.DockMgr;
            this.windowDockingArea3.Size = new System.Drawing.Size(966, 160);
            this.windowDockingArea3.TabIndex = 0;
            // 
            // windowDockingArea5
            // 
            this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea5.Location = new System.Drawing.Point(8, 8);
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.DockMgr;
            this.windowDockingArea5.Size = new System.Drawing.Size(95, 333);
            this.windowDockingArea5.TabIndex = 0;
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea6.Location = new System.Drawing.Point(0, 50);
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.DockMgr;
            this.windowDockingArea6.Size = new System.Drawing.Size(966, 43);
            this.windowDockingArea6.TabIndex = 29;
            // 
            // BackupAlert
            // 
            this.BackupAlert.AutoClose = Infragistics.Win.DefaultableBoolean.False;
            this.BackupAlert.DropDownButtonVisible = Infragistics.Win.DefaultableBoolean.False;
            this.BackupAlert.Style = Infragistics.Win.Misc.DesktopAlertStyle.Office2007;
            this.BackupAlert.TreatCaptionAsLink = Infragistics.Win.DefaultableBoolean.False;
            this.BackupAlert.TreatFooterTextAsLink = Infragistics.Win.DefaultableBoolean.True;
            this.BackupAlert.TreatTextAsLink = Infragistics.Win.DefaultableBoolean.False;
            this.BackupAlert.DesktopAlertLinkClicked += new Infragistics.Win.Misc.DesktopAlertLinkClickedHandler(this.BackupAlert_DesktopAlertLinkClicked);
            this.BackupAlert.DesktopAlertClosed += new Infragistics.Win.Misc.DesktopAlertClosedHandler(this.BackupAlert_DesktopAlertClosed);
            // 
            // _MainForm_Toolbars_Dock_Area_Left
            // 
            this._MainForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MainForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 50);
            this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
            this._MainForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 493);
            this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
            // 
            // BarMgr
            // 
            this.BarMgr.DesignerFlags = 1;
            this.BarMgr.DockWithinContainer = this;
            this.BarMgr.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            optionSet1.AllowAllUp = false;
            optionSet2.AllowAllUp = false;
            optionSet3.AllowAllUp = false;
            optionSet4.AllowAllUp = false;
            optionSet5.AllowAllUp = false;
            this.BarMgr.OptionSets.Add(optionSet1);
            this.BarMgr.OptionSets.Add(optionSet2);
            this.BarMgr.OptionSets.Add(optionSet3);
            this.BarMgr.OptionSets.Add(optionSet4);
            this.BarMgr.OptionSets.Add(optionSet5);
            this.BarMgr.ShowFullMenusDelay = 500;
            this.BarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4,
            popupMenuTool5});
            ultraToolbar1.Text = "Main Menu";
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.FloatingSize = new System.Drawing.Size(560, 24);
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            buttonTool6.InstanceProps.IsFirstInGroup = true;
            stateButtonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool15.InstanceProps.IsFirstInGroup = true;
            stateButtonTool2.InstanceProps.IsFirstInGroup = true;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            stateButtonTool1,
            buttonTool10,
            buttonTool11,
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6});
            ultraToolbar2.Text = "Standard";
            ultraToolbar3.DockedColumn = 2;
            ultraToolbar3.DockedRow = 1;
            ultraToolbar3.FloatingSize = new System.Drawing.Size(382, 24);
            buttonTool24.InstanceProps.IsFirstInGroup = true;
            ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            stateButtonTool7,
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11,
            stateButtonTool12});
            ultraToolbar3.Text = "Format";
            ultraToolbar3.Visible = false;
            ultraToolbar4.DockedColumn = 1;
            ultraToolbar4.DockedRow = 1;
            buttonTool26.InstanceProps.IsFirstInGroup = true;
            buttonTool31.InstanceProps.IsFirstInGroup = true;
            ultraToolbar4.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            buttonTool32});
            ultraToolbar4.Text = "Link";
            this.BarMgr.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3,
            ultraToolbar4});
            popupMenuTool6.SharedPropsInternal.Caption = "&File";
            popupMenuTool6.SharedPropsInternal.Category = "File";
            buttonTool37.InstanceProps.IsFirstInGroup = true;
            buttonTool40.InstanceProps.IsFirstInGroup = true;
            buttonTool41.InstanceProps.IsFirstInGroup = true;
            popupMenuTool8.InstanceProps.IsFirstInGroup = true;
            buttonTool44.InstanceProps.IsFirstInGroup = true;
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36,
            buttonTool37,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            popupMenuTool7,
            buttonTool41,
            buttonTool42,
            buttonTool43,
            popupMenuTool8,
            buttonTool44});
            appearance2.Image = resources.GetObject("appearance2.Image");
            buttonTool45.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            buttonTool45.SharedPropsInternal.Caption = "&New...";
            buttonTool45.SharedPropsInternal.Category = "File";
            buttonTool45.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            buttonTool45.SharedPropsInternal.ToolTipText = "New";
            appearance3.Image = resources.GetObject("appearance3.Image");
            buttonTool46.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            buttonTool46.SharedPropsInternal.Caption = "&Open...";
            buttonTool46.SharedPropsInternal.Category = "File";
            buttonTool46.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            buttonTool46.SharedPropsInternal.ToolTipText = "Open";
            buttonTool47.SharedPropsInternal.Caption = "&Close";
            buttonTool47.SharedPropsInternal.Category = "File";
            buttonTool47.SharedPropsInternal.ToolTipText = "Close";
            appearance4.Image = resources.GetObject("appearance4.Image");
            buttonTool48.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            buttonTool48.SharedPropsInternal.Caption = "&Save";
            buttonTool48.SharedPropsInternal.Category = "File";
            buttonTool48.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            buttonTool49.SharedPropsInternal.Caption = "Save &As...";
            buttonTool49.SharedPropsInternal.Category = "File";
            buttonTool49.SharedPropsInternal.ToolTipText = "Save As";
            buttonTool50.SharedPropsInternal.Caption = "E&xit";
            buttonTool50.SharedPropsInternal.Category = "File";
            popupMenuTool9.SharedPropsInternal.Caption = "Progress";
            popupMenuTool9.SharedPropsInternal.Category = "Progress";
            popupMenuTool9.SharedPropsInternal.Visible = false;
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool51,
            buttonTool52,
            buttonTool53,
            buttonTool54,
            buttonTool55,
            buttonTool56,
            buttonTool57});
            buttonTool58.SharedPropsInternal.Caption = "0%";
            buttonTool58.SharedPropsInternal.Category = "Progress";
            buttonTool59.SharedPropsInternal.Caption = "10%";
            buttonTool59.SharedPropsInternal.Category = "Progress";
            buttonTool60.SharedPropsInternal.Caption = "25%";
            buttonTool60.SharedPropsInternal.Category = "Progress";
            buttonTool61.SharedPropsInternal.Caption = "50%";
            buttonTool61.SharedPropsInternal.Category = "Progress";
            buttonTool62.SharedPropsInternal.Caption = "75%";
            buttonTool62.SharedPropsInternal.Category = "Progress";
            buttonTool63.SharedPropsInternal.Caption = "90%";
            buttonTool63.SharedPropsInternal.Category = "Progress";
            buttonTool64.SharedPropsInternal.Caption = "100%";
            buttonTool64.SharedPropsInternal.Category = "Progress";
            popupMenuTool10.SharedPropsInternal.Caption = "&Item";
            popupMenuTool10.SharedPropsInternal.Category = "Item";
            buttonTool69.InstanceProps.IsFirstInGroup = true;
            buttonTool71.InstanceProps.IsFirstInGroup = true;
            buttonTool73.InstanceProps.IsFirstInGroup = true;
            buttonTool75.InstanceProps.IsFirstInGroup = true;
            buttonTool78.InstanceProps.IsFirstInGroup = true;
            buttonTool79.InstanceProps.IsFirstInGroup = true;
            popupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool65,
            buttonTool66,
            buttonTool67,
            buttonTool68,
            buttonTool69,
            buttonTool70,
            buttonTool71,
            buttonTool72,
            buttonTool73,
            buttonTool74,
            buttonTool75,
            buttonTool76,
            buttonTool77,
            buttonTool78,
            buttonTool79,
            buttonTool80});
            appearance5.Image = resources.GetObject("appearance5.Image");
            buttonTool81.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            buttonTool81.SharedPropsInternal.Caption = "Add &Sibling...";
            buttonTool81.SharedPropsInternal.Category = "Item";
            buttonTool81.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F6;
            buttonTool81.SharedPropsInternal.ToolTipText = "Add Sibling";
            appearance6.Image = resources.GetObject("appearance6.Image");
            buttonTool82.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            buttonTool82.SharedPropsInternal.Caption = "Add C&hild...";
            buttonTool82.SharedPropsInternal.Category = "Item";
            buttonTool82.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF6;
            buttonTool82.SharedPropsInternal.ToolTipText = "Add Child";
            appearance7.Image = resources.GetObject("appearance7.Image");
            buttonTool83.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            buttonTool83.SharedPropsInternal.Caption = "&Modify...";
            buttonTool83.SharedPropsInternal.Category = "Item";
            buttonTool83.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F7;
            buttonTool83.SharedPropsInternal.ToolTipText = "Modify";
            buttonTool84.SharedPropsInternal.Caption = "Cr&eate Copy";
            buttonTool84.SharedPropsInternal.Category = "Item";
            buttonTool84.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            buttonTool84.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.AltF2;
            appearance8.Image = resources.GetObject("appearance8.Image");
            buttonTool85.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            buttonTool85.SharedPropsInternal.Caption = "Move &Up";
            buttonTool85.SharedPropsInternal.Category = "Item";
            appearance9.Image = resources.GetObject("appearance9.Image");
            buttonTool86.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            buttonTool86.SharedPropsInternal.Caption = "Move Do&wn";
            buttonTool86.SharedPropsInternal.Category = "Item";
            appearance10.Image = resources.GetObject("appearance10.Image");
            buttonTool87.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            buttonTool87.SharedPropsInternal.Caption = "Up a &Level";
            buttonTool87.SharedPropsInternal.Category = "Item";
            appearance11.Image = resources.GetObject("appearance11.Image");
            buttonTool88.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            buttonTool88.SharedPropsInternal.Caption = "Dow&n a Level";
            buttonTool88.SharedPropsInternal.Category = "Item";
            buttonTool89.SharedPropsInternal.Caption = "Change &Icon...";
            buttonTool89.SharedPropsInternal.Category = "Item";
            buttonTool89.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            buttonTool89.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF7;
            appearance12.Image = resources.GetObject("appearance12.Image");
            buttonTool90.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            buttonTool90.SharedPropsInternal.Caption = "&Apply Attributes...";
            buttonTool90.SharedPropsInternal.Category = "Item";
            buttonTool90.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF11;
            buttonTool90.SharedPropsInternal.ToolTipText = "Apply Attributes";
            popupMenuTool11.SharedPropsInternal.Caption = "&View";
            popupMenuTool11.SharedPropsInternal.Category = "View";
            stateButtonTool17.InstanceProps.IsFirstInGroup = true;
            stateButtonTool17.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool18.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool19.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool20.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool21.InstanceProps.IsFirstInGroup = true;
            stateButtonTool26.InstanceProps.IsFirstInGroup = true;
            popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool13,
            stateButtonTool14,
            stateButtonTool15,
            stateButtonTool16,
            stateButtonTool17,
            popupMenuTool12,
            stateButtonTool18,
            stateButtonTool19,
            stateButtonTool20,
            stateButtonTool21,
            stateButtonTool22,
            stateButtonTool23,
            stateButtonTool24,
            stateButtonTool25,
            stateButtonTool26,
            buttonTool91,
            popupMenuTool13,
            buttonTool92});
            appearance13.Image = resources.GetObject("appearance13.Image");
            stateButtonTool27.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            stateButtonTool27.SharedPropsInternal.Caption = "Item &Note";
            stateButtonTool27.SharedPropsInternal.Category = "View";
            appearance14.Image = resources.GetObject("appearance14.Image");
            stateButtonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            stateButtonTool28.SharedPropsInternal.Caption = "Item &Links";
            stateButtonTool28.SharedPropsInternal.Category = "View";
            popupMenuTool14.SharedPropsInternal.Caption = "&Help";
            popupMenuTool14.SharedPropsInternal.Category = "Help";
            buttonTool96.InstanceProps.IsFirstInGroup = true;
            popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool93,
            buttonTool94,
            buttonTool95,
            buttonTool96});
            buttonTool97.SharedPropsInternal.Caption = "&About...";
            buttonTool97.SharedPropsInternal.Category = "Help";
            popupMenuTool15.SharedPropsInternal.Caption = "Links";
            popupMenuTool15.SharedPropsInternal.Category = "Links";
            popupMenuTool15.SharedPropsInternal.Visible = false;
            buttonTool99.InstanceProps.IsFirstInGroup = true;
            buttonTool107.InstanceProps.IsFirstInGroup = true;
            popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool98,
            buttonTool99,
            buttonTool100,
            buttonTool101,
            buttonTool102,
            buttonTool103,
            buttonTool104,
            buttonTool105,
            buttonTool106,
            buttonTool107,
            buttonTool108});
            appearance15.Image = resources.GetObject("appearance15.Image");
            buttonTool109.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            buttonTool109.SharedPropsInternal.Caption = "Add &File Link...";
            buttonTool109.SharedPropsInternal.Category = "Links";
            buttonTool109.SharedPropsInternal.ToolTipText = "Add File Link";
            appearance16.Image = resources.GetObject("appearance16.Image");
            buttonTool110.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            buttonTool110.SharedPropsInternal.Caption = "Add &URL...";
            buttonTool110.SharedPropsInternal.Category = "Links";
            buttonTool110.SharedPropsInternal.ToolTipText = "Add URL";
            appearance17.Image = resources.GetObject("appearance17.Image");
            buttonTool111.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            buttonTool111.SharedPropsInternal.Caption = "Add Item &Link...";
            buttonTool111.SharedPropsInternal.Category = "Links";
            buttonTool111.SharedPropsInternal.ToolTipText = "Add Item Link";
            buttonTool112.SharedPropsInternal.Caption = "&Modify Link...";
            buttonTool112.SharedPropsInternal.Category = "Links";
            buttonTool113.SharedPropsInternal.Caption = "&Delete";
            buttonTool113.SharedPropsInternal.Category = "Links";
            buttonTool114.SharedPropsInternal.Caption = "Delete &All";
            buttonTool114.SharedPropsInternal.Category = "Links";
            popupMenuTool16.SharedPropsInternal.Caption = "Edit";
            popupMenuTool16.SharedPropsInternal.Category = "Edit";
            popupMenuTool16.SharedPropsInternal.Visible = false;
            buttonTool117.InstanceProps.IsFirstInGroup = true;
            buttonTool122.InstanceProps.IsFirstInGroup = true;
            buttonTool124.InstanceProps.IsFirstInGroup = true;
            buttonTool125.InstanceProps.IsFirstInGroup = true;
            popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool115,
            buttonTool116,
            buttonTool117,
            buttonTool118,
            buttonTool119,
            buttonTool120,
            buttonTool121,
            buttonTool122,
            buttonTool123,
            buttonTool124,
            stateButtonTool29,
            stateButtonTool30,
            stateButtonTool31,
            stateButtonTool32,
            stateButtonTool33,
            stateButtonTool34,
            buttonTool125});
            appearance18.Image = resources.GetObject("appearance18.Image");
            buttonTool126.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool126.SharedPropsInternal.Caption = "&Undo";
            buttonTool126.SharedPropsInternal.Category = "Edit";
            buttonTool126.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            appearance19.Image = resources.GetObject("appearance19.Image");
            buttonTool127.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            buttonTool127.SharedPropsInternal.Caption = "&Redo";
            buttonTool127.SharedPropsInternal.Category = "Edit";
            buttonTool127.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            appearance20.Image = resources.GetObject("appearance20.Image");
            buttonTool128.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            buttonTool128.SharedPropsInternal.Caption = "Cu&t";
            buttonTool128.SharedPropsInternal.Category = "Edit";
            buttonTool128.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            appearance21.Image = resources.GetObject("appearance21.Image");
            buttonTool129.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            buttonTool129.SharedPropsInternal.Caption = "&Copy";
            buttonTool129.SharedPropsInternal.Category = "Edit";
            buttonTool129.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            appearance22.Image = resources.GetObject("appearance22.Image");
            buttonTool130.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            buttonTool130.SharedPropsInternal.Caption = "&Paste";
            buttonTool130.SharedPropsInternal.Category = "Edit";
            buttonTool130.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            buttonTool131.SharedPropsInternal.Caption = "&Delete";
            buttonTool131.SharedPropsInternal.Category = "Edit";
            buttonTool131.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.Del;
            buttonTool132.SharedPropsInternal.Caption = "Select &All";
            buttonTool132.SharedPropsInternal.Category = "Edit";
            buttonTool132.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            buttonTool133.SharedPropsInternal.Caption = "C&lear All";
            buttonTool133.SharedPropsInternal.Category = "Edit";
            appearance23.Image = resources.GetObject("appearance23.Image");
            buttonTool134.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            buttonTool134.SharedPropsInternal.Caption = "&Format...";
            buttonTool134.SharedPropsInternal.Category = "Edit";
            buttonTool134.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F12;
            appearance24.Image = resources.GetObject("appearance24.Image");
            stateButtonTool35.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            stateButtonTool35.SharedPropsInternal.Caption = "&Bold";
            stateButtonTool35.SharedPropsInternal.Category = "Edit";
            stateButtonTool35.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
            appearance25.Image = resources.GetObject("appearance25.Image");
            stateButtonTool36.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            stateButtonTool36.SharedPropsInternal.Caption = "&Italic";
            stateButtonTool36.SharedPropsInternal.Category = "Edit";
            stateButtonTool36.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlI;
            appearance26.Image = resources.GetObject("appearance26.Image");
            stateButtonTool37.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            stateButtonTool37.SharedPropsInternal.Caption = "&Underline";
            stateButtonTool37.SharedPropsInternal.Category = "Edit";
            stateButtonTool37.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
            appearance27.Image = resources.GetObject("appearance27.Image");
            stateButtonTool38.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            stateButtonTool38.SharedPropsInternal.Caption = "B&ullet";
            stateButtonTool38.SharedPropsInternal.Category = "Edit";
            stateButtonTool38.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftB;
            appearance28.Image = resources.GetObject("appearance28.Image");
            stateButtonTool39.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            stateButtonTool39.SharedPropsInternal.Caption = "&Highlight";
            stateButtonTool39.SharedPropsInternal.Category = "Edit";
            appearance29.Image = resources.GetObject("appearance29.Image");
            buttonTool135.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
            buttonTool135.SharedPropsInternal.Caption = "Find Te&xt...";
            buttonTool135.SharedPropsInternal.Category = "Edit";
            appearance30.Image = resources.GetObject("appearance30.Image");
            stateButtonTool40.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
            stateButtonTool40.SharedPropsInternal.Caption = "&Strikethrough";
            stateButtonTool40.SharedPropsInternal.Category = "Edit";
            popupMenuTool17.AllowTearaway = true;
            popupMenuTool17.SharedPropsInternal.Caption = "Item Properties";
            popupMenuTool17.SharedPropsInternal.Category = "ItemContext";
            popupMenuTool17.SharedPropsInternal.Visible = false;
            buttonTool138.InstanceProps.IsFirstInGroup = true;
            buttonTool141.InstanceProps.IsFirstInGroup = true;
            popupMenuTool20.InstanceProps.IsFirstInGroup = true;
            buttonTool146.InstanceProps.IsFirstInGroup = true;
            popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool136,
            buttonTool137,
            buttonTool138,
            buttonTool139,
            comboBoxTool1,
            buttonTool140,
            popupColorPickerTool1,
            popupMenuTool18,
            buttonTool141,
            popupMenuTool19,
            buttonTool142,
            popupMenuTool20,
            buttonTool143,
            buttonTool144,
            buttonTool145,
            buttonTool146,
            buttonTool147});
            appearance31.Image = resources.GetObject("appearance31.Image");
            buttonTool148.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            buttonTool148.SharedPropsInternal.Caption = "&Rename";
            buttonTool148.SharedPropsInternal.Category = "ItemContext";
            buttonTool148.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F2;
            comboBoxTool2.SharedPropsInternal.Caption = "Priority";
            comboBoxTool2.SharedPropsInternal.Category = "ItemContext";
            valueList1.PreferredDropDownSize = new System.Drawing.Size(0, 0);
            comboBoxTool2.ValueList = valueList1;
            popupMenuTool21.SharedPropsInternal.Caption = "Set";
            popupMenuTool21.SharedPropsInternal.Category = "ItemContext";
            stateButtonTool41.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool42.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool43.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool44.InstanceProps.IsFirstInGroup = true;
            stateButtonTool44.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool45.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool46.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            popupMenuTool21.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool41,
            stateButtonTool42,
            stateButtonTool43,
            stateButtonTool44,
            stateButtonTool45,
            stateButtonTool46});
            stateButtonTool47.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool47.SharedPropsInternal.Caption = "Show I&con";
            stateButtonTool47.SharedPropsInternal.Category = "ItemContext";
            stateButtonTool48.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool48.SharedPropsInternal.Caption = "&Italic Style";
            stateButtonTool48.SharedPropsInternal.Category = "ItemContext";
            popupMenuTool22.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance33.Image = resources.GetObject("appearance33.Image");
            popupMenuTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
            popupMenuTool22.SharedPropsInternal.Caption = "&Order Children By";
            popupMenuTool22.SharedPropsInternal.Category = "ItemContext";
            popupMenuTool22.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool49.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool50.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool51.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool52.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool53.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool54.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool55.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool56.InstanceProps.IsFirstInGroup = true;
            stateButtonTool56.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool57.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            popupMenuTool22.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool49,
            stateButtonTool50,
            stateButtonTool51,
            stateButtonTool52,
            stateButtonTool53,
            stateButtonTool54,
            stateButtonTool55,
            stateButtonTool56,
            stateButtonTool57});
            stateButtonTool58.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool58.OptionSetKey = "SortOption";
            stateButtonTool58.SharedPropsInternal.Caption = "&Name";
            stateButtonTool58.SharedPropsInternal.Category = "Order";
            stateButtonTool59.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool59.OptionSetKey = "SortOption";
            stateButtonTool59.SharedPropsInternal.Caption = "&Priority";
            stateButtonTool59.SharedPropsInternal.Category = "Order";
            stateButtonTool60.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool60.OptionSetKey = "SortOption";
            stateButtonTool60.SharedPropsInternal.Caption = "&Category";
            stateButtonTool60.SharedPropsInternal.Category = "Order";
            stateButtonTool61.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool61.OptionSetKey = "SortOption";
            stateButtonTool61.SharedPropsInternal.Caption = "P&ercent Complete";
            stateButtonTool61.SharedPropsInternal.Category = "Order";
            stateButtonTool62.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool62.OptionSetKey = "SortOption";
            stateButtonTool62.SharedPropsInternal.Caption = "&Task/Due Date";
            stateButtonTool62.SharedPropsInternal.Category = "Order";
            stateButtonTool63.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool63.OptionSetKey = "SortOption";
            stateButtonTool63.SharedPropsInternal.Caption = "Creat&ion Date";
            stateButtonTool63.SharedPropsInternal.Category = "Order";
            stateButtonTool64.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool64.OptionSetKey = "SortOption";
            stateButtonTool64.SharedPropsInternal.Caption = "[&Manual Order]";
            stateButtonTool64.SharedPropsInternal.Category = "Order";
            stateButtonTool65.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool65.OptionSetKey = "AscOption";
            stateButtonTool65.SharedPropsInternal.Caption = "&Ascending";
            stateButtonTool65.SharedPropsInternal.Category = "Order";
            stateButtonTool66.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool66.OptionSetKey = "AscOption";
            stateButtonTool66.SharedPropsInternal.Caption = "&Descending";
            stateButtonTool66.SharedPropsInternal.Category = "Order";
            popupMenuTool23.InstanceProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance34.Image = resources.GetObject("appearance34.Image");
            popupMenuTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance34;
            popupMenuTool23.SharedPropsInternal.Caption = "Chan&ge Position";
            popupMenuTool23.SharedPropsInternal.Category = "Item";
            popupMenuTool23.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool151.InstanceProps.IsFirstInGroup = true;
            popupMenuTool23.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool149,
            buttonTool150,
            buttonTool151,
            buttonTool152});
            appearance35.Image = resources.GetObject("appearance35.Image");
            buttonTool153.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
            buttonTool153.SharedPropsInternal.Caption = "Cu&t";
            buttonTool153.SharedPropsInternal.Category = "Item";
            buttonTool153.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftX;
            appearance36.Image = resources.GetObject("appearance36.Image");
            buttonTool154.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            buttonTool154.SharedPropsInternal.Caption = "&Copy";
            buttonTool154.SharedPropsInternal.Category = "Item";
            buttonTool154.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftC;
            appearance37.Image = resources.GetObject("appearance37.Image");
            buttonTool155.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
            buttonTool155.SharedPropsInternal.Caption = "Pas&te";
            buttonTool155.SharedPropsInternal.Category = "Item";
            buttonTool155.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftV;
            appearance38.Image = resources.GetObject("appearance38.Image");
            buttonTool156.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            buttonTool156.SharedPropsInternal.Caption = "&Delete";
            buttonTool156.SharedPropsInternal.Category = "Item";
            buttonTool156.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
            appearance39.Image = resources.GetObject("appearance39.Image");
            buttonTool157.SharedPropsInternal.AppearancesSmall.Appearance = appearance39;
            buttonTool157.SharedPropsInternal.Caption = "Clear &Note";
            buttonTool157.SharedPropsInternal.Category = "ItemContext";
            buttonTool158.SharedPropsInternal.Caption = "Im&port Note...";
            buttonTool158.SharedPropsInternal.Category = "Item";
            buttonTool159.SharedPropsInternal.Caption = "E&xport Note...";
            buttonTool159.SharedPropsInternal.Category = "Item";
            appearance40.Image = resources.GetObject("appearance40.Image");
            buttonTool160.SharedPropsInternal.AppearancesSmall.Appearance = appearance40;
            buttonTool160.SharedPropsInternal.Caption = "Set Pass&word...";
            buttonTool160.SharedPropsInternal.Category = "File";
            buttonTool161.SharedPropsInternal.Caption = "I&mport...";
            buttonTool161.SharedPropsInternal.Category = "File";
            popupMenuTool24.SharedPropsInternal.Caption = "&Export";
            popupMenuTool24.SharedPropsInternal.Category = "File";
            buttonTool166.InstanceProps.IsFirstInGroup = true;
            popupMenuTool24.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool162,
            buttonTool163,
            buttonTool164,
            buttonTool165,
            buttonTool166});
            buttonTool167.SharedPropsInternal.Caption = "&View...";
            buttonTool167.SharedPropsInternal.Category = "File";
            buttonTool168.SharedPropsInternal.Caption = "&XML...";
            buttonTool168.SharedPropsInternal.Category = "File";
            buttonTool169.SharedPropsInternal.Caption = "&Links...";
            buttonTool169.SharedPropsInternal.Category = "File";
            buttonTool170.SharedPropsInternal.Caption = "&Items...";
            buttonTool170.SharedPropsInternal.Category = "File";
            appearance41.Image = resources.GetObject("appearance41.Image");
            buttonTool171.SharedPropsInternal.AppearancesSmall.Appearance = appearance41;
            buttonTool171.SharedPropsInternal.Caption = "&Print...";
            buttonTool171.SharedPropsInternal.Category = "File";
            buttonTool171.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            buttonTool171.SharedPropsInternal.ToolTipText = "Print";
            buttonTool172.SharedPropsInternal.Caption = "&All Notes...";
            buttonTool172.SharedPropsInternal.Category = "File";
            appearance42.Image = resources.GetObject("appearance42.Image");
            buttonTool173.SharedPropsInternal.AppearancesSmall.Appearance = appearance42;
            buttonTool173.SharedPropsInternal.Caption = "Print Pre&view";
            buttonTool173.SharedPropsInternal.Category = "File";
            buttonTool174.SharedPropsInternal.Caption = "Pa&ge Setup...";
            buttonTool174.SharedPropsInternal.Category = "File";
            popupMenuTool25.SharedPropsInternal.Caption = "Recent &Files";
            popupMenuTool25.SharedPropsInternal.Category = "File";
            popupMenuTool25.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            listTool1});
            listTool2.DisplayCheckmark = false;
            listTool2.MaxItemsToDisplay = 5;
            listTool2.MoreItemsText = "More Files...";
            listTool2.SharedPropsInternal.Caption = "Empty";
            listTool2.SharedPropsInternal.Category = "File";
            stateButtonTool67.OptionSetKey = "ViewOption";
            appearance43.Image = resources.GetObject("appearance43.Image");
            stateButtonTool67.SharedPropsInternal.AppearancesSmall.Appearance = appearance43;
            stateButtonTool67.SharedPropsInternal.Caption = "&Default View";
            stateButtonTool67.SharedPropsInternal.Category = "View";
            stateButtonTool68.OptionSetKey = "ViewOption";
            appearance44.Image = resources.GetObject("appearance44.Image");
            stateButtonTool68.SharedPropsInternal.AppearancesSmall.Appearance = appearance44;
            stateButtonTool68.SharedPropsInternal.Caption = "By &Category";
            stateButtonTool68.SharedPropsInternal.Category = "View";
            stateButtonTool69.OptionSetKey = "ViewOption";
            appearance45.Image = resources.GetObject("appearance45.Image");
            stateButtonTool69.SharedPropsInternal.AppearancesSmall.Appearance = appearance45;
            stateButtonTool69.SharedPropsInternal.Caption = "By Task/Due Da&te";
            stateButtonTool69.SharedPropsInternal.Category = "View";
            stateButtonTool70.OptionSetKey = "ViewOption";
            appearance46.Image = resources.GetObject("appearance46.Image");
            stateButtonTool70.SharedPropsInternal.AppearancesSmall.Appearance = appearance46;
            stateButtonTool70.SharedPropsInternal.Caption = "By &Priority";
            stateButtonTool70.SharedPropsInternal.Category = "View";
            stateButtonTool71.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool71.SharedPropsInternal.Caption = "&Hide Completed Items";
            stateButtonTool71.SharedPropsInternal.Category = "View";
            stateButtonTool71.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
            popupMenuTool26.SharedPropsInternal.Caption = "Hide By Stat&us";
            popupMenuTool26.SharedPropsInternal.Category = "View";
            stateButtonTool72.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool73.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool74.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            popupMenuTool26.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool72,
            stateButtonTool73,
            stateButtonTool74});
            stateButtonTool75.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool75.SharedPropsInternal.Caption = "&No Status";
            stateButtonTool75.SharedPropsInternal.Category = "View";
            stateButtonTool76.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool76.SharedPropsInternal.Caption = "&Check Box";
            stateButtonTool76.SharedPropsInternal.Category = "View";
            stateButtonTool77.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool77.SharedPropsInternal.Caption = "&Progress Bar";
            stateButtonTool77.SharedPropsInternal.Category = "View";
            stateButtonTool78.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool78.SharedPropsInternal.Caption = "&Show Statistics";
            stateButtonTool78.SharedPropsInternal.Category = "View";
            stateButtonTool78.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.ShiftF4;
            stateButtonTool79.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool79.SharedPropsInternal.Caption = "Sho&w Due Date";
            stateButtonTool79.SharedPropsInternal.Category = "View";
            stateButtonTool79.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            popupMenuTool27.SharedPropsInternal.Caption = "&Tools";
            popupMenuTool27.SharedPropsInternal.Category = "Tools";
            buttonTool178.InstanceProps.IsFirstInGroup = true;
            popupMenuTool28.InstanceProps.IsFirstInGroup = true;
            popupMenuTool27.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool175,
            buttonTool176,
            buttonTool177,
            buttonTool178,
            popupMenuTool28,
            buttonTool179});
            buttonTool180.SharedPropsInternal.Caption = "&Options...";
            buttonTool180.SharedPropsInternal.Category = "Tools";
            appearance47.Image = resources.GetObject("appearance47.Image");
            buttonTool181.SharedPropsInternal.AppearancesSmall.Appearance = appearance47;
            buttonTool181.SharedPropsInternal.Caption = "&Content";
            buttonTool181.SharedPropsInternal.Category = "Help";
            buttonTool181.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F1;
            buttonTool182.SharedPropsInternal.Caption = "Evlavik Software &Website";
            buttonTool182.SharedPropsInternal.Category = "Help";
            buttonTool183.SharedPropsInternal.Caption = "&Support Information";
            buttonTool183.SharedPropsInternal.Category = "Help";
            appearance48.Image = resources.GetObject("appearance48.Image");
            buttonTool184.SharedPropsInternal.AppearancesSmall.Appearance = appearance48;
            buttonTool184.SharedPropsInternal.Caption = "&Expand All";
            buttonTool184.SharedPropsInternal.Category = "View";
            buttonTool184.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF9;
            appearance49.Image = resources.GetObject("appearance49.Image");
            buttonTool185.SharedPropsInternal.AppearancesSmall.Appearance = appearance49;
            buttonTool185.SharedPropsInternal.Caption = "C&ollapse All";
            buttonTool185.SharedPropsInternal.Category = "View";
            buttonTool185.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.ShiftF9;
            popupMenuTool29.SharedPropsInternal.Caption = "PlainEdit";
            popupMenuTool29.SharedPropsInternal.Category = "Edit";
            popupMenuTool29.SharedPropsInternal.Visible = false;
            buttonTool188.InstanceProps.IsFirstInGroup = true;
            buttonTool192.InstanceProps.IsFirstInGroup = true;
            buttonTool194.InstanceProps.IsFirstInGroup = true;
            popupMenuTool29.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool186,
            buttonTool187,
            buttonTool188,
            buttonTool189,
            buttonTool190,
            buttonTool191,
            buttonTool192,
            buttonTool193,
            buttonTool194});
            buttonTool195.SharedPropsInternal.Caption = "Item &Templates...";
            buttonTool195.SharedPropsInternal.Category = "Tools";
            appearance50.Image = resources.GetObject("appearance50.Image");
            stateButtonTool80.SharedPropsInternal.AppearancesSmall.Appearance = appearance50;
            stateButtonTool80.SharedPropsInternal.Caption = "&Branch View";
            stateButtonTool80.SharedPropsInternal.Category = "View";
            popupMenuTool30.SharedPropsInternal.Caption = "AltTree";
            popupMenuTool30.SharedPropsInternal.Category = "AltTree";
            popupMenuTool30.SharedPropsInternal.Visible = false;
            popupMenuTool31.InstanceProps.IsFirstInGroup = true;
            popupMenuTool30.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool196,
            buttonTool197,
            popupMenuTool31,
            buttonTool198,
            buttonTool199});
            buttonTool200.SharedPropsInternal.Caption = "&Expand";
            buttonTool200.SharedPropsInternal.Category = "AltTree";
            buttonTool201.SharedPropsInternal.Caption = "&Collapse";
            buttonTool201.SharedPropsInternal.Category = "AltTree";
            buttonTool202.SharedPropsInternal.Caption = "E&xpand All";
            buttonTool202.SharedPropsInternal.Category = "AltTree";
            buttonTool203.SharedPropsInternal.Caption = "C&ollapse All";
            buttonTool203.SharedPropsInternal.Category = "AltTree";
            buttonTool204.SharedPropsInternal.Caption = "&Reload";
            buttonTool204.SharedPropsInternal.Category = "File";
            appearance51.Image = resources.GetObject("appearance51.Image");
            buttonTool205.SharedPropsInternal.AppearancesSmall.Appearance = appearance51;
            buttonTool205.SharedPropsInternal.Caption = "&Find Item...";
            buttonTool205.SharedPropsInternal.Category = "Tools";
            buttonTool205.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
            buttonTool205.SharedPropsInternal.ToolTipText = "Find Item";
            buttonTool206.SharedPropsInternal.Caption = "Reset &Dock Layout";
            buttonTool206.SharedPropsInternal.Category = "Tools";
            appearance52.Image = resources.GetObject("appearance52.Image");
            buttonTool207.SharedPropsInternal.AppearancesSmall.Appearance = appearance52;
            buttonTool207.SharedPropsInternal.Caption = "&Back";
            buttonTool207.SharedPropsInternal.Category = "Links";
            buttonTool207.SharedPropsInternal.Enabled = false;
            buttonTool207.SharedPropsInternal.ToolTipText = "Back";
            stateButtonTool81.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool81.OptionSetKey = "StatOption";
            stateButtonTool81.SharedPropsInternal.Caption = "&No Status";
            stateButtonTool81.SharedPropsInternal.Category = "ItemContext";
            stateButtonTool82.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool82.OptionSetKey = "StatOption";
            stateButtonTool82.SharedPropsInternal.Caption = "Check Bo&x";
            stateButtonTool82.SharedPropsInternal.Category = "ItemContext";
            stateButtonTool83.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool83.OptionSetKey = "StatOption";
            stateButtonTool83.SharedPropsInternal.Caption = "&Progress Bar";
            stateButtonTool83.SharedPropsInternal.Category = "ItemContext";
            appearance53.Image = resources.GetObject("appearance53.Image");
            buttonTool208.SharedPropsInternal.AppearancesSmall.Appearance = appearance53;
            buttonTool208.SharedPropsInternal.Caption = "Paste (Unformatted T&ext)";
            buttonTool208.SharedPropsInternal.Category = "Edit";
            appearance54.Image = resources.GetObject("appearance54.Image");
            popupMenuTool32.SharedPropsInternal.AppearancesSmall.Appearance = appearance54;
            popupMenuTool32.SharedPropsInternal.Caption = "&Order View By";
            popupMenuTool32.SharedPropsInternal.Category = "AltTree";
            stateButtonTool84.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool85.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool86.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool87.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool88.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool89.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool90.InstanceProps.IsFirstInGroup = true;
            stateButtonTool90.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool91.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            popupMenuTool32.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool84,
            stateButtonTool85,
            stateButtonTool86,
            stateButtonTool87,
            stateButtonTool88,
            stateButtonTool89,
            stateButtonTool90,
            stateButtonTool91});
            buttonTool209.SharedPropsInternal.Caption = "Tree Pane";
            buttonTool209.SharedPropsInternal.Category = "Shortcut";
            buttonTool209.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            buttonTool210.SharedPropsInternal.Caption = "Note Pane";
            buttonTool210.SharedPropsInternal.Category = "Shortcut";
            buttonTool210.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            buttonTool211.SharedPropsInternal.Caption = "Link Pane";
            buttonTool211.SharedPropsInternal.Category = "Shortcut";
            buttonTool211.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            buttonTool212.SharedPropsInternal.Caption = "Branch View Pane";
            buttonTool212.SharedPropsInternal.Category = "Shortcut";
            buttonTool212.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
            buttonTool213.SharedPropsInternal.Caption = "&Update Attributes...";
            buttonTool213.SharedPropsInternal.Category = "Tools";
            buttonTool213.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlF8;
            appearance55.Image = resources.GetObject("appearance55.Image");
            stateButtonTool92.SharedPropsInternal.AppearancesSmall.Appearance = appearance55;
            stateButtonTool92.SharedPropsInternal.Caption = "Navigation &History";
            stateButtonTool92.SharedPropsInternal.Category = "View";
            buttonTool214.SharedPropsInternal.Caption = "History Pane";
            buttonTool214.SharedPropsInternal.Category = "Shortcut";
            buttonTool214.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftH;
            popupMenuTool33.SharedPropsInternal.Caption = "History";
            popupMenuTool33.SharedPropsInternal.Category = "History";
            popupMenuTool33.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool215});
            buttonTool216.SharedPropsInternal.Caption = "&Clear";
            buttonTool216.SharedPropsInternal.Category = "History";
            appearance56.Image = resources.GetObject("appearance56.Image");
            buttonTool217.SharedPropsInternal.AppearancesSmall.Appearance = appearance56;
            buttonTool217.SharedPropsInternal.Caption = "Add &Phone Link...";
            buttonTool217.SharedPropsInternal.Category = "Links";
            buttonTool217.SharedPropsInternal.ToolTipText = "Add Phone Link";
            appearance57.Image = resources.GetObject("appearance57.Image");
            buttonTool218.SharedPropsInternal.AppearancesSmall.Appearance = appearance57;
            buttonTool218.SharedPropsInternal.Caption = "Move U&p";
            buttonTool218.SharedPropsInternal.Category = "Links";
            appearance58.Image = resources.GetObject("appearance58.Image");
            buttonTool219.SharedPropsInternal.AppearancesSmall.Appearance = appearance58;
            buttonTool219.SharedPropsInternal.Caption = "Move &Down";
            buttonTool219.SharedPropsInternal.Category = "Links";
            appearance59.Image = resources.GetObject("appearance59.Image");
            buttonTool220.SharedPropsInternal.AppearancesSmall.Appearance = appearance59;
            buttonTool220.SharedPropsInternal.Caption = "Add &Email Link...";
            buttonTool220.SharedPropsInternal.Category = "Links";
            buttonTool220.SharedPropsInternal.ToolTipText = "Add Email Link";
            appearance60.Image = resources.GetObject("appearance60.Image");
            buttonTool221.SharedPropsInternal.AppearancesSmall.Appearance = appearance60;
            buttonTool221.SharedPropsInternal.Caption = "Expand &1 Level";
            buttonTool221.SharedPropsInternal.Category = "View";
            popupMenuTool34.SharedPropsInternal.Caption = "E&xpand";
            popupMenuTool34.SharedPropsInternal.Category = "View";
            popupMenuTool34.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool222,
            buttonTool223,
            buttonTool224,
            buttonTool225});
            appearance61.Image = resources.GetObject("appearance61.Image");
            buttonTool226.SharedPropsInternal.AppearancesSmall.Appearance = appearance61;
            buttonTool226.SharedPropsInternal.Caption = "Expand &2 Level";
            buttonTool226.SharedPropsInternal.Category = "View";
            appearance62.Image = resources.GetObject("appearance62.Image");
            buttonTool227.SharedPropsInternal.AppearancesSmall.Appearance = appearance62;
            buttonTool227.SharedPropsInternal.Caption = "Expand &3 Level";
            buttonTool227.SharedPropsInternal.Category = "View";
            appearance63.Image = resources.GetObject("appearance63.Image");
            buttonTool228.SharedPropsInternal.AppearancesSmall.Appearance = appearance63;
            buttonTool228.SharedPropsInternal.Caption = "Expand &4 Level";
            buttonTool228.SharedPropsInternal.Category = "View";
            controlContainerTool1.SharedPropsInternal.Caption = "NavBarContainer";
            controlContainerTool1.SharedPropsInternal.Width = 500;
            appearance74.Image = resources.GetObject("appearance74.Image");
            stateButtonTool93.SharedPropsInternal.AppearancesSmall.Appearance = appearance74;
            stateButtonTool93.SharedPropsInternal.Caption = "Current Loc&ation";
            stateButtonTool93.SharedPropsInternal.Category = "View";
            popupMenuTool35.SharedPropsInternal.Caption = "&Window";
            popupMenuTool35.SharedPropsInternal.Category = "Tools";
            stateButtonTool94.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool95.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            popupMenuTool35.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool94,
            stateButtonTool95});
            stateButtonTool96.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool96.SharedPropsInternal.Caption = "Always on To&p";
            stateButtonTool96.SharedPropsInternal.Category = "Tools";
            stateButtonTool97.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool97.SharedPropsInternal.Caption = "&Transparent";
            stateButtonTool97.SharedPropsInternal.Category = "Tools";
            appearance75.Image = resources.GetObject("appearance75.Image");
            stateButtonTool98.SharedPropsInternal.AppearancesSmall.Appearance = appearance75;
            stateButtonTool98.SharedPropsInternal.Caption = "Read Onl&y Notes";
            stateButtonTool98.SharedPropsInternal.Category = "View";
            stateButtonTool98.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            stateButtonTool99.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool99.SharedPropsInternal.Caption = "Show Prio&rity";
            stateButtonTool99.SharedPropsInternal.Category = "View";
            stateButtonTool99.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            stateButtonTool100.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
            stateButtonTool100.SharedPropsInternal.Caption = "&Bold Style";
            stateButtonTool100.SharedPropsInternal.Category = "ItemContext";
            appearance76.Image = resources.GetObject("appearance76.Image");
            buttonTool229.SharedPropsInternal.AppearancesSmall.Appearance = appearance76;
            buttonTool229.SharedPropsInternal.Caption = "Find in Fil&es...";
            buttonTool229.SharedPropsInternal.Category = "Tools";
            popupColorPickerTool2.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            appearance77.Image = resources.GetObject("appearance77.Image");
            popupColorPickerTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance77;
            popupColorPickerTool2.SharedPropsInternal.Caption = "Colo&ur";
            popupColorPickerTool2.SharedPropsInternal.Category = "ItemContext";
            this.BarMgr.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool6,
            buttonTool45,
            buttonTool46,
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50,
            popupMenuTool9,
            buttonTool58,
            buttonTool59,
            buttonTool60,
            buttonTool61,
            buttonTool62,
            buttonTool63,
            buttonTool64,
            popupMenuTool10,
            buttonTool81,
            buttonTool82,
            buttonTool83,
            buttonTool84,
            buttonTool85,
            buttonTool86,
            buttonTool87,
            buttonTool88,
            buttonTool89,
            buttonTool90,
            popupMenuTool11,
            stateButtonTool27,
            stateButtonTool28,
            popupMenuTool14,
            buttonTool97,
            popupMenuTool15,
            buttonTool109,
            buttonTool110,
            buttonTool111,
            buttonTool112,
            buttonTool113,
            buttonTool114,
            popupMenuTool16,
            buttonTool126,
            buttonTool127,
            buttonTool128,
            buttonTool129,
            buttonTool130,
            buttonTool131,
            buttonTool132,
            buttonTool133,
            buttonTool134,
            stateButtonTool35,
            stateButtonTool36,
            stateButtonTool37,
            stateButtonTool38,
            stateButtonTool39,
            buttonTool135,
            stateButtonTool40,
            popupMenuTool17,
            buttonTool148,
            comboBoxTool2,
            popupMenuTool21,
            stateButtonTool47,
            stateButtonTool48,
            popupMenuTool22,
            stateButtonTool58,
            stateButtonTool59,
            stateButtonTool60,
            stateButtonTool61,
            stateButtonTool62,
            stateButtonTool63,
            stateButtonTool64,
            stateButtonTool65,
            stateButtonTool66,
            popupMenuTool23,
            buttonTool153,
            buttonTool154,
            buttonTool155,
            buttonTool156,
            buttonTool157,
            buttonTool158,
            buttonTool159,
            buttonTool160,
            buttonTool161,
            popupMenuTool24,
            buttonTool167,
            buttonTool168,
            buttonTool169,
            buttonTool170,
            buttonTool171,
            buttonTool172,
            buttonTool173,
            buttonTool174,
            popupMenuTool25,
            listTool2,
            stateButtonTool67,
            stateButtonTool68,
            stateButtonTool69,
            stateButtonTool70,
            stateButtonTool71,
            popupMenuTool26,
            stateButtonTool75,
            stateButtonTool76,
            stateButtonTool77,
            stateButtonTool78,
            stateButtonTool79,
            popupMenuTool27,
            buttonTool180,
            buttonTool181,
            buttonTool182,
            buttonTool183,
            buttonTool184,
            buttonTool185,
            popupMenuTool29,
            buttonTool195,
            stateButtonTool80,
            popupMenuTool30,
            buttonTool200,
            buttonTool201,
            buttonTool202,
            buttonTool203,
            buttonTool204,
            buttonTool205,
            buttonTool206,
            buttonTool207,
            stateButtonTool81,
            stateButtonTool82,
            stateButtonTool83,
            buttonTool208,
            popupMenuTool32,
            buttonTool209,
            buttonTool210,
            buttonTool211,
            buttonTool212,
            buttonTool213,
            stateButtonTool92,
            buttonTool214,
            popupMenuTool33,
            buttonTool216,
            buttonTool217,
            buttonTool218,
            buttonTool219,
            buttonTool220,
            buttonTool221,
            popupMenuTool34,
            buttonTool226,
            buttonTool227,
            buttonTool228,
            controlContainerTool1,
            stateButtonTool93,
            popupMenuTool35,
            stateButtonTool96,
            stateButtonTool97,
            stateButtonTool98,
            stateButtonTool99,
            stateButtonTool100,
            buttonTool229,
            popupColorPickerTool2});
            this.BarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.BarMgr_ToolClick);
            this.BarMgr.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.BarMgr_ToolValueChanged);
            this.BarMgr.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.BarMgr_AfterToolCloseup);
            this.BarMgr.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.BarMgr_BeforeToolDropdown);
            // 
            // _MainForm_Toolbars_Dock_Area_Right
            // 
            this._MainForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MainForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1272, 50);
            this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
            this._MainForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 493);
            this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
            // 
            // _MainForm_Toolbars_Dock_Area_Top
            // 
            this._MainForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._MainForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MainForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._MainForm_Toolbars_Dock_Area_Top.Name = "_MainForm_Toolbars_Dock_Area_Top";
            this._MainForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1272, 50);
            this._MainForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
            // 
            // _MainForm_Toolbars_Dock_Area_Bottom
            // 
            this._MainForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MainForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._MainForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 543);
            this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
            this._MainForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1272, 0);
            this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1272, 566);
            this.Controls.Add(this._MainFormAutoHideControl);
            this.Controls.Add(this.MainForm_Fill_Panel);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this._MainFormUnpinnedTabAreaTop);
            this.Controls.Add(this._MainFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._MainFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._MainFormUnpinnedTabAreaRight);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.MainStat);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "Desktop TreNotes";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.MainForm_DragOver);
            ((System.ComponentModel.ISupportInitialize)(this.NavBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LinkView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AltViewTab)).EndInit();
            this.AltViewTab.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AltTree)).EndInit();
            this.MainForm_Fill_Panel.ResumeLayout(false);
            this.MainForm_Fill_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockMgr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainStat)).EndInit();
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow3.PerformLayout();
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BackupAlert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarMgr)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
