/*
 * A modal dialog where the user picks one of four export options, decides whether to delete after
 * export and, for the fourth option, ticks the tree items to export. On load it fills the options
 * from resource strings, has ViewDisplay fill the tree in check-selection mode and selects the
 * first root node. Right-clicking a node selects it and opens a popup whose tool clicks reach
 * OnPopupMenu through BarMgr_ToolClick, which ticks or unticks that node and its children. On OK
 * the choices are copied into public fields for the caller to read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace TreNotes
{
	internal class ExpItemsForm : System.Windows.Forms.Form
	{
		private UltraOptionSet ExportOpts;
		/// <summary>
		/// Filled only when OK is pressed with option index 3; holds the Tag of each checked node
		/// in tree order.
		/// </summary>
		public System.Collections.ArrayList ItemsToSave;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager BarMgr;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ExpItemsForm_Toolbars_Dock_Area_Bottom;
		private UltraTree ItemTree;
		/// <summary>
		/// The option index checked when OK was pressed; Load starts it at 0, so four options give
		/// 0 to 3.
		/// </summary>
		public int iType;
		/// <summary>
		/// Copied from the DelAfter box when OK is pressed.
		/// </summary>
		public bool bDeleteAfter;
		private System.Windows.Forms.CheckBox DelAfter;
		private System.Windows.Forms.Button OKBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.ComponentModel.IContainer components;

		// local storage for public value:
		CommonData AppData;

		// for working of menu using Key on item
		private bool bNoToolClick;
		
		/// <summary>
		/// AppData must be stored before the form loads, because ExpItemsForm_Load passes it to
		/// ViewDisplay and reads its configuration.
		/// </summary>
		public ExpItemsForm(CommonData AppDataIn)
		{
			//
			// Required for Windows Form Designer support
			//
			AppData = AppDataIn;
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			Infragistics.Win.Appearance Appearance1 =null;
			Infragistics.Win.ValueListItem ValueListItem0 =null;
			UltraTreeColumnSet UltraTreeColumnSet1 =null;

			Infragistics.Win.UltraWinToolbars.ButtonTool SelectBranch_Tool =null;
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectRecursive_Tool =null;
			Infragistics.Win.UltraWinToolbars.ButtonTool DeselectBranch_Tool =null;
			Infragistics.Win.UltraWinToolbars.ButtonTool DeselectRecursive_Tool =null;
			Infragistics.Win.UltraWinToolbars.PopupMenuTool TreePopup =null;
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectBranch_Tool1 =null;
			Infragistics.Win.UltraWinToolbars.ButtonTool SelectRecursive_Tool1 =null;
			Infragistics.Win.UltraWinToolbars.ButtonTool DeselectBranch_Tool1 =null;
			Infragistics.Win.UltraWinToolbars.ButtonTool DeselectRecursive_Tool1 =null;
			Infragistics.Win.UltraWinTree.Override Override1 =null;

			Infragistics.Win.UltraWinToolbars.ToolBase[] popupTools=null;
			Infragistics.Win.UltraWinToolbars.ToolBase[] rootTools=null;

			this.components = new System.ComponentModel.Container();
			Appearance1 = new Infragistics.Win.Appearance();
			ValueListItem0 = new Infragistics.Win.ValueListItem();
			SelectBranch_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectBranch");
			SelectRecursive_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectRecursive");
			DeselectBranch_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectBranch");
			DeselectRecursive_Tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectRecursive");
			TreePopup = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("TreePopup");
			SelectBranch_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectBranch");
			SelectRecursive_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SelectRecursive");
			DeselectBranch_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectBranch");
			DeselectRecursive_Tool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DeselectRecursive");
			UltraTreeColumnSet1 = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
			Override1 = new Infragistics.Win.UltraWinTree.Override();
			this.ExportOpts = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.BarMgr = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._ExpItemsForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ExpItemsForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ExpItemsForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ItemTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.DelAfter = new System.Windows.Forms.CheckBox();
			this.OKBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ExportOpts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BarMgr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemTree)).BeginInit();
			this.SuspendLayout();
			// 
			// ExportOpts
			// 
			this.ExportOpts.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.ExportOpts.ItemAppearance = Appearance1;
			ValueListItem0.DataValue = "ValueListItem0";
			this.ExportOpts.Items.AddRange(new Infragistics.Win.ValueListItem[] {
																					ValueListItem0});
			this.ExportOpts.ItemSpacingVertical = 6;
			this.ExportOpts.Location = new System.Drawing.Point(13, 13);
			this.ExportOpts.Name = "ExportOpts";
			this.ExportOpts.Size = new System.Drawing.Size(381, 84);
			this.ExportOpts.TabIndex = 0;
			this.ExportOpts.UseMnemonics = true;
			this.ExportOpts.ValueChanged += new System.EventHandler(this.ExportOpts_ValueChanged);
			// 
			// BarMgr
			// 
			this.BarMgr.DesignerFlags = 0;
			this.BarMgr.DockWithinContainer = this;
			this.BarMgr.ShowFullMenusDelay = 500;
			this.BarMgr.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
			TreePopup.SharedProps.Caption = "TreePopup";
			DeselectBranch_Tool.InstanceProps.IsFirstInGroup = true;
			popupTools = new Infragistics.Win.UltraWinToolbars.ToolBase[] {
														   SelectBranch_Tool,
														   SelectRecursive_Tool,
														   DeselectBranch_Tool,
														   DeselectRecursive_Tool};
			TreePopup.Tools.AddRange(popupTools);
			SelectBranch_Tool1.SharedProps.Caption = "Select &Branch";
			SelectRecursive_Tool1.SharedProps.Caption = "Select Branch With All &Children";
			DeselectBranch_Tool1.SharedProps.Caption = "Deselect Branch";
			DeselectRecursive_Tool1.SharedProps.Caption = "Deselect Branch And All Children";
			rootTools = new Infragistics.Win.UltraWinToolbars.ToolBase[] {
														   TreePopup,
														   SelectBranch_Tool1,
														   SelectRecursive_Tool1,
														   DeselectBranch_Tool1,
														   DeselectRecursive_Tool1};
			this.BarMgr.Tools.AddRange(rootTools);
			this.BarMgr.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.BarMgr_ToolClick);
			// 
			// _ExpItemsForm_Toolbars_Dock_Area_Left
			// 
			this._ExpItemsForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ExpItemsForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ExpItemsForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ExpItemsForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ExpItemsForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
			this._ExpItemsForm_Toolbars_Dock_Area_Left.Name = "_ExpItemsForm_Toolbars_Dock_Area_Left";
			this._ExpItemsForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 364);
			this._ExpItemsForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.BarMgr;
			// 
			// _ExpItemsForm_Toolbars_Dock_Area_Right
			// 
			this._ExpItemsForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ExpItemsForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ExpItemsForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ExpItemsForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ExpItemsForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(500, 0);
			this._ExpItemsForm_Toolbars_Dock_Area_Right.Name = "_ExpItemsForm_Toolbars_Dock_Area_Right";
			this._ExpItemsForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 364);
			this._ExpItemsForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.BarMgr;
			// 
			// _ExpItemsForm_Toolbars_Dock_Area_Top
			// 
			this._ExpItemsForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ExpItemsForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ExpItemsForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ExpItemsForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ExpItemsForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ExpItemsForm_Toolbars_Dock_Area_Top.Name = "_ExpItemsForm_Toolbars_Dock_Area_Top";
			this._ExpItemsForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(500, 0);
			this._ExpItemsForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.BarMgr;
			// 
			// _ExpItemsForm_Toolbars_Dock_Area_Bottom
			// 
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 364);
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.Name = "_ExpItemsForm_Toolbars_Dock_Area_Bottom";
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(500, 0);
			this._ExpItemsForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.BarMgr;
			// 
			// ItemTree
			// 
			this.ItemTree.ColumnSettings.RootColumnSet = UltraTreeColumnSet1;
			this.ItemTree.FullRowSelect = true;
			this.ItemTree.HideSelection = false;
			this.ItemTree.Location = new System.Drawing.Point(13, 103);
			this.ItemTree.Name = "ItemTree";
			Override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
			this.ItemTree.Override = Override1;
			this.ItemTree.ShowLines = false;
			this.ItemTree.ShowRootLines = false;
			this.ItemTree.Size = new System.Drawing.Size(376, 224);
			this.ItemTree.TabIndex = 5;
			this.ItemTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemTree_MouseDown);
			// 
			// DelAfter
			// 
			this.DelAfter.AutoSize = true;
			this.DelAfter.Location = new System.Drawing.Point(13, 333);
			this.DelAfter.Name = "DelAfter";
			this.DelAfter.Size = new System.Drawing.Size(120, 17);
			this.DelAfter.TabIndex = 6;
			this.DelAfter.Text = "&Delete After Export";
			this.DelAfter.UseVisualStyleBackColor = true;
			// 
			// OKBtn
			// 
			this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKBtn.Location = new System.Drawing.Point(400, 13);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(88, 24);
			this.OKBtn.TabIndex = 11;
			this.OKBtn.Text = "OK";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(401, 42);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(88, 24);
			this.CancelBtn.TabIndex = 12;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// ExpItemsForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(500, 364);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.DelAfter);
			this.Controls.Add(this.ItemTree);
			this.Controls.Add(this.ExportOpts);
			this.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ExpItemsForm_Toolbars_Dock_Area_Bottom);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExpItemsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Items...";
			this.Load += new System.EventHandler(this.ExpItemsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ExportOpts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BarMgr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemTree)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// called from popup
		private void OnPopupMenu(string Key)
		{
			UltraTreeNode Node =null;
			UltraTreeNode NodeBranchRec = null;
			UltraTreeNode NodeBranch =null;
			UltraTreeNode NodeDeRec =null;

			// The keys match the ButtonTool keys created in InitializeComponent; an unknown key
			// does nothing. Each branch sets the node's own state first, because CheckNodes only
			// changes the node's children.
			if (string.Compare(Key, "SelectBranch")==0) 
			{
				// Acts on the first selected node, which ItemTree_MouseDown selects before showing
				// the popup; with no selected node this index fails.
				Node = ItemTree.SelectedNodes[0];
				Node.CheckedState = CheckState.Checked;
				CheckNodes(Node, CheckState.Checked, false);
			}
			else if (string.Compare(Key, "SelectRecursive")==0) 
			{
				NodeBranchRec = ItemTree.SelectedNodes[0];
				NodeBranchRec.CheckedState = CheckState.Checked;
				CheckNodes(NodeBranchRec, CheckState.Checked, true);
			}
			else if (string.Compare(Key, "DeselectBranch")==0) 
			{
				NodeBranch = ItemTree.SelectedNodes[0];
				NodeBranch.CheckedState = CheckState.Unchecked;
				CheckNodes(NodeBranch, CheckState.Unchecked, false);
			}
			else if (string.Compare(Key, "DeselectRecursive")==0) 
			{
				NodeDeRec = ItemTree.SelectedNodes[0];
				NodeDeRec.CheckedState = CheckState.Unchecked;
				CheckNodes(NodeDeRec, CheckState.Unchecked, true);
			}
		}

		/// <summary>
		/// Sets every direct child of Parent to NodeState and, when bRecursive is true, repeats
		/// this depth-first for every descendant. For a node with child A and grandchild A1, a
		/// non-recursive call changes A only, while a recursive call changes A and A1.
		/// </summary>
		private void CheckNodes(UltraTreeNode Parent, 
			CheckState NodeState, bool bRecursive)
		{
			NodeEnumerator nenum=null;

			nenum = Parent.Nodes.GetEnumerator();
			while (nenum.MoveNext())
			{
				// The state is set on the children only; without bRecursive, grandchildren keep
				// their own state.
				nenum.Current.CheckedState = NodeState;
				if (bRecursive) 
					CheckNodes(nenum.Current, NodeState, bRecursive);
			}
		}

		/// <summary>
		/// Walks depth-first, adding a node's Tag before visiting its children, so parents come
		/// before their descendants in ItemsToSave.
		/// </summary>
		private void SaveExportItems(UltraTreeNode Parent)
		{
			NodeEnumerator nenum=null;

			nenum = Parent.Nodes.GetEnumerator();
			while (nenum.MoveNext())
			{
				// A checked node is added even when its parent is unchecked, and the walk always
				// descends, so ticked items deep in an unticked branch are still exported.
				if (nenum.Current.CheckedState == CheckState.Checked) 
				{
					ItemsToSave.Add(nenum.Current.Tag);
				}
				if (nenum.Current.HasNodes)
					SaveExportItems(nenum.Current);
			}
		}


		/// <summary>
		/// The four options come from resource keys ExpItemOption1 to ExpItemOption4, so their
		/// order fixes the meaning of iType.
		/// </summary>
		private void ExpItemsForm_Load(object sender, System.EventArgs e)
		{
			AppRes R =null;
			UltraTreeNode Node =null;
			ViewDisplay Viewer =null;

			R = new AppRes();
			ExportOpts.Items.Clear();
			ExportOpts.Items.Add(R.GetString("ExpItemOption1"));
			ExportOpts.Items.Add(R.GetString("ExpItemOption2"));
			ExportOpts.Items.Add(R.GetString("ExpItemOption3"));
			ExportOpts.Items.Add(R.GetString("ExpItemOption4"));
			// Setting index 0 raises ValueChanged, which disables the tree until option 3 is
			// chosen.
			ExportOpts.CheckedIndex = 0;

			Viewer = new ViewDisplay(AppData);
			Viewer.ForSelection = ViewDisplay.DisplayModes.CheckSelection;
			Viewer.DisplayDefaultView(ItemTree);
			// Assumes DisplayDefaultView filled at least one root node; an empty tree makes this
			// index fail.
			Node = ItemTree.Nodes[0];
			Node.Selected = true;
			ItemTree.ActiveNode = Node;
			Node.BringIntoView();

			// The box starts ticked unless the configuration asks for no deletion.
			DelAfter.Checked = !AppData.AppConf.NoDeleteAfterExport;

		}

		/// <summary>
		/// OKBtn has DialogResult.OK, so the dialog closes after this handler; Cancel skips it and
		/// leaves the public fields unchanged.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			iType = this.ExportOpts.CheckedIndex;
			bDeleteAfter = this.DelAfter.Checked;
			// Index 3 is the fourth export option, the "chosen items" one; only then is
			// ItemsToSave rebuilt, so for other options it keeps whatever it held before, possibly
			// null.
			if (iType == 3) 
			{
				ItemsToSave = new System.Collections.ArrayList();
				// Collection starts at the children of the first root node; that node's own check
				// state is never read, so it is never exported itself.
				SaveExportItems(ItemTree.Nodes[0]);
			}
		}

		private void ExportOpts_ValueChanged(object sender, System.EventArgs e)
		{
			// The tree is usable only for the fourth option; choosing index 1, for example,
			// disables it.
			ItemTree.Enabled = ExportOpts.CheckedIndex == 3;
		}

		/// <summary>
		/// A right click selects the node before the popup opens, so OnPopupMenu finds it at
		/// SelectedNodes[0]. A click on empty space is ignored.
		/// </summary>
		private void ItemTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			UltraTreeNode Node=null;
			Point pt;
			PopupMenuTool Popup =null;

			Node = ItemTree.GetNodeFromPoint(e.X, e.Y);
			
			if (Node != null)
			{
				// dont select separator nodes:
				if (e.Button == MouseButtons.Left && 
					Node.Override.NodeStyle == NodeStyle.Standard)
				{
					return;
				}
				Node.Selected = true;
				ItemTree.ActiveNode = Node;
				
				if (e.Button == MouseButtons.Right) 
				{
					pt = new System.Drawing.Point();
					pt.X = Node.Bounds.Left;
					pt.Y = Node.Bounds.Bottom;
					// The menu opens at the node's lower left corner, converted from tree to
					// screen coordinates because ShowPopup takes a screen point.
					pt = ItemTree.PointToScreen(pt);

					// The popup is found by the "TreePopup" key registered with BarMgr in
					// InitializeComponent.
					Popup = (PopupMenuTool)BarMgr.Tools["TreePopup"];
					Popup.ShowPopup(pt);
				}
			}
		}

		// for working of menu using Key on item
		private void BarMgr_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// bNoToolClick is never set in this class, so clicks always pass through unless it is
			// set elsewhere.
			if (bNoToolClick) 
				return;
			OnPopupMenu(e.Tool.Key);
		}

	}
}
