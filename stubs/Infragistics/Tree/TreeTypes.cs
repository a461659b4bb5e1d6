// Stand-in for the Infragistics controls: the settings, enumerations, event arguments and
// delegates of Infragistics.Win.UltraWinTree.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeStyle { Default = 0, Standard = 1, CheckBox = 2 }

    public enum NodePosition { Previous = 0, Next = 1 }

    /// <summary>Every tree here selects one node at a time, whatever the type.</summary>
    public enum SelectType { Default = 0, None = 1, Extended = 3, ExtendedAutoDrag = 4 }

    public enum UltraTreeDisplayStyle { Standard = 0, WindowsVista = 1 }

    /// <summary>The base tree toggles a node's expansion on a double click; the setting is only kept.</summary>
    public enum NodeDoubleClickAction { Default = 0, ToggleExpansion = 2 }

    /// <summary>Settings of a whole tree (UltraTree.Override) or of one node (UltraTreeNode.Override).</summary>
    public class Override
    {
        readonly Appearance mNodeAppearance = new Appearance();
        readonly Appearance mSelectedNodeAppearance = new Appearance();
        NodeStyle mNodeStyle;

        public Override()
        {
            mNodeAppearance.Changed += OnChanged;
            mSelectedNodeAppearance.Changed += OnChanged;
        }

        /// <summary>Raised when a setting that changes the display is set.</summary>
        internal event EventHandler Changed;

        void OnChanged(object sender, EventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        public SelectType SelectionType { get; set; }

        /// <summary>True lets UltraTreeNode.BeginEdit edit the label.</summary>
        public DefaultableBoolean LabelEdit { get; set; }

        public DefaultableBoolean HotTracking { get; set; }
        public Appearance HotTrackingNodeAppearance { get; set; }
        public DefaultableBoolean AllowCopy { get; set; }
        public DefaultableBoolean AllowCut { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowPaste { get; set; }
        public NodeDoubleClickAction NodeDoubleClickAction { get; set; }

        /// <summary>Image, font styles and colours of the node.</summary>
        public Appearance NodeAppearance
        {
            get { return mNodeAppearance; }
        }

        /// <summary>Colours of the node while it is selected.</summary>
        public Appearance SelectedNodeAppearance
        {
            get { return mSelectedNodeAppearance; }
        }

        /// <summary>CheckBox gives the node a check box before its images.</summary>
        public NodeStyle NodeStyle
        {
            get { return mNodeStyle; }
            set { mNodeStyle = value; OnChanged(this, EventArgs.Empty); }
        }

        /// <summary>Labels are drawn on one line; the setting is only kept.</summary>
        public DefaultableBoolean Multiline { get; set; }

        public int MaxLabelWidth { get; set; }

        /// <summary>Clears the node's image, font styles and colours, the selected ones too.</summary>
        public void ResetNodeAppearance()
        {
            mNodeAppearance.Reset();
            mSelectedNodeAppearance.Reset();
        }
    }

    public class UltraTreeEventManager
    {
        /// <summary>False holds back every event of the tree.</summary>
        public bool AllEventsEnabled { get; set; } = true;
    }

    public class UltraTreeColumnSet
    {
    }

    public class UltraTreeColumnSettings
    {
        public UltraTreeColumnSet RootColumnSet { get; set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; }
    }

    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node)
        {
            TreeNode = node;
        }

        public UltraTreeNode TreeNode { get; }
    }

    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(SelectedNodesCollection newSelections)
        {
            NewSelections = newSelections;
        }

        public SelectedNodesCollection NewSelections { get; }
    }

    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections)
        {
            NewSelections = newSelections;
        }

        public SelectedNodesCollection NewSelections { get; }
    }

    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);

    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);

    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
}
