// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), as far as
// this program uses it: the palette objects (StateCommon, StateNormal, StatePressed,
// StateTracking: Back, Border, Content) and the Values objects. Each setter tells its control,
// which then paints with the values (plain fill or two-color gradient, border lines, image and
// text). A value left unset (Color.Empty, null, Inherit, -1) falls through to the next state.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Base of every palette object: a change makes the owning control update itself.</summary>
    public abstract class PaletteItem
    {
        internal Action Changed;
        protected void Set<T>(ref T field, T value)
        {
            field = value;
            if (Changed != null) Changed();
        }
        internal void Wire(Action changed, params PaletteItem[] children)
        {
            Changed = changed;
            foreach (PaletteItem c in children) c.Changed = changed;
        }
    }

    /// <summary>A fill: one color, or a gradient from Color1 to Color2, and an optional image.</summary>
    public class PaletteBack : PaletteItem
    {
        private Color color1 = Color.Empty, color2 = Color.Empty;
        private PaletteColorStyle colorStyle = PaletteColorStyle.Inherit;
        private float colorAngle = -1;
        private Image image;
        private PaletteImageStyle imageStyle = PaletteImageStyle.Inherit;
        private InheritBool draw = InheritBool.Inherit;

        public Color Color1 { get { return color1; } set { Set(ref color1, value); } }
        public Color Color2 { get { return color2; } set { Set(ref color2, value); } }
        public PaletteColorStyle ColorStyle { get { return colorStyle; } set { Set(ref colorStyle, value); } }
        public float ColorAngle { get { return colorAngle; } set { Set(ref colorAngle, value); } }
        public Image Image { get { return image; } set { Set(ref image, value); } }
        public PaletteImageStyle ImageStyle { get { return imageStyle; } set { Set(ref imageStyle, value); } }
        public InheritBool Draw { get { return draw; } set { Set(ref draw, value); } }
    }

    /// <summary>A border: its color, which edges are drawn, line width and corner rounding.</summary>
    public class PaletteBorder : PaletteItem
    {
        private Color color1 = Color.Empty, color2 = Color.Empty;
        private PaletteColorStyle colorStyle = PaletteColorStyle.Inherit;
        private PaletteDrawBorders drawBorders = PaletteDrawBorders.Inherit;
        private int rounding = -1, width = -1;

        public Color Color1 { get { return color1; } set { Set(ref color1, value); } }
        public Color Color2 { get { return color2; } set { Set(ref color2, value); } }
        public PaletteColorStyle ColorStyle { get { return colorStyle; } set { Set(ref colorStyle, value); } }
        public PaletteDrawBorders DrawBorders { get { return drawBorders; } set { Set(ref drawBorders, value); } }
        /// <summary>Kept; the stand-in draws square corners.</summary>
        public int Rounding { get { return rounding; } set { Set(ref rounding, value); } }
        public int Width { get { return width; } set { Set(ref width, value); } }
    }

    /// <summary>The look of one text (the short text or the extra, long text).</summary>
    public class PaletteContentText : PaletteItem
    {
        private readonly Control owner;
        private Color color1 = Color.Empty, color2 = Color.Empty;
        private PaletteColorStyle colorStyle = PaletteColorStyle.Inherit;
        private float colorAngle = -1;
        private Font font;
        private PaletteRelativeAlign textH = PaletteRelativeAlign.Inherit, textV = PaletteRelativeAlign.Inherit, multiLineH = PaletteRelativeAlign.Inherit;
        private InheritBool multiLine = InheritBool.Inherit;

        public PaletteContentText(Control owner) { this.owner = owner; }

        public Color Color1 { get { return color1; } set { Set(ref color1, value); } }
        public Color Color2 { get { return color2; } set { Set(ref color2, value); } }
        public PaletteColorStyle ColorStyle { get { return colorStyle; } set { Set(ref colorStyle, value); } }
        public float ColorAngle { get { return colorAngle; } set { Set(ref colorAngle, value); } }
        /// <summary>Unset, it reads as the control's font (callers derive new fonts from it).</summary>
        public Font Font { get { return font ?? (owner != null ? owner.Font : Control.DefaultFont); } set { Set(ref font, value); } }
        internal Font FontSet { get { return font; } }
        public PaletteRelativeAlign TextH { get { return textH; } set { Set(ref textH, value); } }
        public PaletteRelativeAlign TextV { get { return textV; } set { Set(ref textV, value); } }
        public PaletteRelativeAlign MultiLineH { get { return multiLineH; } set { Set(ref multiLineH, value); } }
        public InheritBool MultiLine { get { return multiLine; } set { Set(ref multiLine, value); } }
    }

    /// <summary>Placement of the content image.</summary>
    public class PaletteContentJustImage : PaletteItem
    {
        private PaletteRelativeAlign imageH = PaletteRelativeAlign.Inherit, imageV = PaletteRelativeAlign.Inherit;
        public PaletteRelativeAlign ImageH { get { return imageH; } set { Set(ref imageH, value); } }
        public PaletteRelativeAlign ImageV { get { return imageV; } set { Set(ref imageV, value); } }
    }

    /// <summary>The content of a control: short text, long (extra) text, image and padding. Input
    /// controls (text box) use Color1 and Font directly.</summary>
    public class PaletteContent : PaletteItem
    {
        private readonly Control owner;
        private Padding padding = new Padding(-1);
        private Color color1 = Color.Empty;
        private Font font;

        public PaletteContent(Control owner)
        {
            this.owner = owner;
            ShortText = new PaletteContentText(owner);
            LongText = new PaletteContentText(owner);
            Image = new PaletteContentJustImage();
        }
        internal void WireAll(Action changed) { Wire(changed, ShortText, LongText, Image); }

        public PaletteContentText ShortText { get; private set; }
        public PaletteContentText LongText { get; private set; }
        public PaletteContentJustImage Image { get; private set; }
        /// <summary>Padding(-1) means unset.</summary>
        public Padding Padding { get { return padding; } set { Set(ref padding, value); } }
        public Color Color1 { get { return color1; } set { Set(ref color1, value); } }
        public Font Font { get { return font ?? (owner != null ? owner.Font : Control.DefaultFont); } set { Set(ref font, value); } }
        internal Font FontSet { get { return font; } }
    }

    /// <summary>Back and border of a container (group, header group).</summary>
    public class PaletteDouble : PaletteItem
    {
        public PaletteDouble()
        {
            Back = new PaletteBack();
            Border = new PaletteBorder();
        }
        internal void WireAll(Action changed) { Wire(changed, Back, Border); }
        public PaletteBack Back { get; private set; }
        public PaletteBorder Border { get; private set; }
    }

    /// <summary>Back, border and content of a button, text box or list item.</summary>
    public class PaletteTriple : PaletteDouble
    {
        public PaletteTriple(Control owner) { Content = new PaletteContent(owner); }
        internal new void WireAll(Action changed)
        {
            base.WireAll(changed);
            Content.WireAll(changed);
        }
        public PaletteContent Content { get; private set; }
    }

    /// <summary>The state of a list box: its own back and border, and the look of its items.</summary>
    public class PaletteListState : PaletteDouble
    {
        public PaletteListState(Control owner) { Item = new PaletteTriple(owner); }
        internal new void WireAll(Action changed)
        {
            base.WireAll(changed);
            Item.WireAll(changed);
        }
        public PaletteTriple Item { get; private set; }
    }

    /// <summary>Images shown by a check button in its checked states.</summary>
    public class ButtonImageStates : PaletteItem
    {
        private Image imageCheckedNormal, imageCheckedPressed, imageCheckedTracking;
        public Image ImageCheckedNormal { get { return imageCheckedNormal; } set { Set(ref imageCheckedNormal, value); } }
        public Image ImageCheckedPressed { get { return imageCheckedPressed; } set { Set(ref imageCheckedPressed, value); } }
        public Image ImageCheckedTracking { get { return imageCheckedTracking; } set { Set(ref imageCheckedTracking, value); } }
    }

    /// <summary>What a button or label shows: text, extra text and image.</summary>
    public class ButtonValues : PaletteItem
    {
        private string text = "", extraText = "";
        private Image image;
        private Color imageTransparentColor = Color.Empty;
        internal Action TextChanged;

        public ButtonValues() { ImageStates = new ButtonImageStates(); }

        public string Text
        {
            get { return text; }
            set { Set(ref text, value ?? ""); if (TextChanged != null) TextChanged(); }
        }
        public string ExtraText { get { return extraText; } set { Set(ref extraText, value ?? ""); } }
        public Image Image { get { return image; } set { Set(ref image, value); } }
        /// <summary>Pixels of this color in the image are drawn transparent.</summary>
        public Color ImageTransparentColor { get { return imageTransparentColor; } set { Set(ref imageTransparentColor, value); } }
        public ButtonImageStates ImageStates { get; private set; }

        /// <summary>The image as drawn: with ImageTransparentColor made transparent.</summary>
        internal Image DrawnImage
        {
            get
            {
                if (image == null || imageTransparentColor.IsEmpty || !(image is Bitmap)) return image;
                if (drawnFrom != image || drawnKey != imageTransparentColor)
                {
                    Bitmap copy = new Bitmap(image);
                    copy.MakeTransparent(imageTransparentColor);
                    drawn = copy;
                    drawnFrom = image;
                    drawnKey = imageTransparentColor;
                }
                return drawn;
            }
        }
        private Image drawn, drawnFrom;
        private Color drawnKey;
    }
}
