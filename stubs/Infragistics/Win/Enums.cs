// Stand-in for the Infragistics controls: the Infragistics.Win enumerations the program sets.
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default = 0, True = 1, False = 2 }

    public enum HAlign { Default = 0, Left = 1, Center = 2, Right = 3 }

    public enum VAlign { Default = 0, Top = 1, Middle = 2, Bottom = 3 }

    public enum UIElementBorderStyle { Default = 0, None = 1, Solid = 3, FixedSingle = 12, WindowsVista = 13 }

    public enum UIElementButtonStyle { Default = 0, Flat = 1, Borderless = 5, ButtonSoft = 6, Office2010Button = 19 }

    public enum ButtonDisplayStyle { Always = 0, Never = 1 }

    public enum DropDownResizeHandleStyle { Default = 0, None = 1 }

    public enum HeaderStyle { Default = 0, WindowsXPCommand = 3 }
}
