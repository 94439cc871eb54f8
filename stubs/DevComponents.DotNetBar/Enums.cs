// Stand-in for the DevComponents DotNetBar UI suite (commercial, not served by NuGet).
// Written only from this project's callers: the enums and the values its forms name.
// They pick looks in the real suite; here they are stored and mostly ignored.

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { StyleManagerControlled, Office2007, Office2010, Office2013 }

    public enum eCornerType { Square, Rounded }

    public enum eStyleBorderType { None, Solid }

    public enum eStyleTextAlignment { Near, Center, Far }

    public enum eShortcut { None, AltDown }

    public enum eButtonColor { OrangeWithBackground }

    public enum eButtonTextAlignment { Center, Left, Right }

    public enum eColorSchemePart
    {
        None,
        BarBackground,
        BarBackground2,
        BarDockedBorder,
        ButtonPressedBackground,
        ItemBackground,
        ItemBackground2,
        ItemBackgroundChecked,
        ItemSeparator,
        MonthCalendarTitleBackColor,
        MonthCalendarTitleBackground,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }
}

namespace DevComponents.DotNetBar.Charts
{
    // The forms only import this namespace; a namespace needs one type to exist in an assembly.
    internal static class NamespaceMarker { }
}

namespace DevComponents.Editors
{
    public enum eDateTimePickerFormat { Short, Long, Custom }
}
