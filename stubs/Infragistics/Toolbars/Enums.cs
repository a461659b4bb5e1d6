// Stand-in for the Infragistics controls: the Infragistics.Win.UltraWinToolbars enumerations, event
// arguments and delegates that the program uses.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum ToolbarStyle { Default = 0, Office2003, OfficeXP, WindowsXPCommand, Office2007 }

    /// <summary>Where a toolbar or a dock area sits; a dock area docks on the matching side of its form.</summary>
    public enum DockedPosition { Top = 0, Bottom, Left, Right, Floating }

    public enum ToolDisplayStyle { Default = 0, ImageAndText, TextOnlyAlways }

    public enum StateButtonMenuDisplayStyle { Default = 0, DisplayCheckmark }

    public enum DropDownArrowStyle { Default = 0, Segmented }

    public enum RuntimeCustomizationOptions { Default = 0, None }

    public class ToolEventArgs : EventArgs
    {
        public ToolEventArgs(ToolBase tool)
        {
            Tool = tool;
        }

        /// <summary>The root tool, the one in UltraToolbarsManager.Tools.</summary>
        public ToolBase Tool { get; private set; }
    }

    public class ToolClickEventArgs : ToolEventArgs
    {
        public ToolClickEventArgs(ToolBase tool)
            : base(tool)
        {
        }
    }

    public class ToolDropdownEventArgs : ToolEventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool)
            : base(tool)
        {
        }
    }

    public class BeforeToolDropdownEventArgs : ToolEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool)
            : base(tool)
        {
        }
    }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public delegate void ToolEventHandler(object sender, ToolEventArgs e);

    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);

    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
}
