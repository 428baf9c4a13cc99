// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), as far as
// this program uses it: the palette enumerations its designer and code set.
using System;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Which edges of a border are drawn; the designer code ORs them together.</summary>
    [Flags]
    public enum PaletteDrawBorders
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        TopBottomRight = Top | Bottom | Right,
        All = Top | Bottom | Left | Right,
        Inherit = 16
    }

    /// <summary>Placement of text or image along one axis.</summary>
    public enum PaletteRelativeAlign
    {
        Inherit = -1,
        Near = 0,
        Center = 1,
        Far = 2
    }

    /// <summary>How a back or border is filled. Only Solid (and Inherit) paint one plain color;
    /// every other style paints a gradient from Color1 to Color2 along ColorAngle.</summary>
    public enum PaletteColorStyle
    {
        Inherit = -1,
        Solid = 0,
        Linear,
        Linear40,
        Linear45Degrees,
        Dashed,
        GlassCheckedTrackingFull,
        RoundedTopLight
    }

    /// <summary>Where a back image is drawn.</summary>
    public enum PaletteImageStyle
    {
        Inherit = -1,
        TopLeft = 0,
        TopMiddle
    }

    public enum InheritBool
    {
        Inherit = -1,
        False = 0,
        True = 1
    }

    public enum ButtonEnabled
    {
        False = 0,
        True = 1
    }

    public enum ButtonStyle
    {
        Standalone = 0
    }
}
