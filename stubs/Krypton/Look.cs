// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), written from
// the calls this program makes: the plain painting shared by the stand-in controls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    internal static class Look
    {
        /// <summary>The first color that is set.</summary>
        public static Color Pick(params Color[] colors)
        {
            foreach (Color c in colors) if (!c.IsEmpty) return c;
            return Color.Empty;
        }

        public static T Pick<T>(T inherit, params T[] values)
        {
            foreach (T v in values) if (!v.Equals(inherit)) return v;
            return inherit;
        }

        public static int PickInt(params int[] values)
        {
            foreach (int v in values) if (v >= 0) return v;
            return -1;
        }

        public static float PickAngle(params float[] values)
        {
            foreach (float v in values) if (v >= 0 || v < -1) return v;
            return 90;
        }

        public static Padding PickPadding(params Padding[] values)
        {
            foreach (Padding p in values) if (p != new Padding(-1)) return p;
            return new Padding(-1);
        }

        public static Padding NoNegative(Padding p)
        {
            return new Padding(Math.Max(0, p.Left), Math.Max(0, p.Top), Math.Max(0, p.Right), Math.Max(0, p.Bottom));
        }

        /// <summary>Fills with Color1, or with a gradient to Color2 when a non-solid style and Color2 are set.</summary>
        public static void FillBack(Graphics g, Rectangle r, Color c1, Color c2, PaletteColorStyle style, float angle)
        {
            if (r.Width <= 0 || r.Height <= 0 || c1.IsEmpty) return;
            if (c2.IsEmpty || style == PaletteColorStyle.Solid || style == PaletteColorStyle.Inherit || c1 == c2)
            {
                using (SolidBrush b = new SolidBrush(c1)) g.FillRectangle(b, r);
                return;
            }
            using (LinearGradientBrush b = new LinearGradientBrush(r, c1, c2, angle))
                g.FillRectangle(b, r);
        }

        /// <summary>Draws a back image at the place its style names.</summary>
        public static void DrawBackImage(Graphics g, Rectangle r, Image img, PaletteImageStyle style)
        {
            if (img == null) return;
            if (style == PaletteImageStyle.TopMiddle) g.DrawImage(img, r.X + (r.Width - img.Width) / 2, r.Y, img.Width, img.Height);
            else g.DrawImage(img, r.X, r.Y, img.Width, img.Height);
        }

        /// <summary>Draws the chosen edges of a rectangle as lines of the given width.</summary>
        public static void DrawBorder(Graphics g, Rectangle r, Color c, int width, PaletteDrawBorders sides, PaletteColorStyle style)
        {
            if (c.IsEmpty || width <= 0 || sides == PaletteDrawBorders.None) return;
            if (sides == PaletteDrawBorders.Inherit) sides = PaletteDrawBorders.All;
            using (Pen p = new Pen(c, width))
            {
                if (style == PaletteColorStyle.Dashed) p.DashStyle = DashStyle.Dash;
                float h = width / 2f;
                float left = r.Left + h, top = r.Top + h, right = r.Right - width + h, bottom = r.Bottom - width + h;
                if ((sides & PaletteDrawBorders.Top) != 0) g.DrawLine(p, left, top, right, top);
                if ((sides & PaletteDrawBorders.Bottom) != 0) g.DrawLine(p, left, bottom, right, bottom);
                if ((sides & PaletteDrawBorders.Left) != 0) g.DrawLine(p, left, top, left, bottom);
                if ((sides & PaletteDrawBorders.Right) != 0) g.DrawLine(p, right, top, right, bottom);
            }
        }

        /// <summary>Room the border takes on each side.</summary>
        public static Padding BorderRoom(int width, PaletteDrawBorders sides)
        {
            if (width <= 0 || sides == PaletteDrawBorders.None) return Padding.Empty;
            if (sides == PaletteDrawBorders.Inherit) sides = PaletteDrawBorders.All;
            return new Padding((sides & PaletteDrawBorders.Left) != 0 ? width : 0, (sides & PaletteDrawBorders.Top) != 0 ? width : 0,
                (sides & PaletteDrawBorders.Right) != 0 ? width : 0, (sides & PaletteDrawBorders.Bottom) != 0 ? width : 0);
        }

        public static TextFormatFlags Flags(PaletteRelativeAlign h, PaletteRelativeAlign v, bool multiLine)
        {
            TextFormatFlags f = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
            f |= h == PaletteRelativeAlign.Center ? TextFormatFlags.HorizontalCenter : h == PaletteRelativeAlign.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            f |= v == PaletteRelativeAlign.Near ? TextFormatFlags.Top : v == PaletteRelativeAlign.Far ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            if (multiLine) f |= TextFormatFlags.WordBreak;
            return f;
        }

        /// <summary>Sets a back color; a control that can't take a see-through color keeps its own.</summary>
        public static void SetBackColor(Control c, Color color)
        {
            if (color.IsEmpty) return;
            try { c.BackColor = color; }
            catch (ArgumentException) { c.BackColor = Color.FromArgb(255, color); }
        }

        /// <summary>Draws the content of a button or label: image, then short text, then extra text
        /// below it, inside the padded rectangle.</summary>
        public static void DrawContent(Graphics g, Rectangle r, ContentLook c)
        {
            Size textSize = Size.Empty, extraSize = Size.Empty;
            bool hasText = !string.IsNullOrEmpty(c.Text), hasExtra = !string.IsNullOrEmpty(c.ExtraText);
            if (c.Image != null)
            {
                Size s = c.Image.Size;
                int x = c.ImageH == PaletteRelativeAlign.Far ? r.Right - s.Width
                    : (c.ImageH == PaletteRelativeAlign.Center || (!hasText && !hasExtra && c.ImageH == PaletteRelativeAlign.Inherit)) ? r.X + (r.Width - s.Width) / 2 : r.X;
                int y = c.ImageV == PaletteRelativeAlign.Near ? r.Y : c.ImageV == PaletteRelativeAlign.Far ? r.Bottom - s.Height : r.Y + (r.Height - s.Height) / 2;
                if (c.Enabled) g.DrawImage(c.Image, x, y, s.Width, s.Height);
                else ControlPaint.DrawImageDisabled(g, c.Image, x, y, Color.Transparent);
                if (hasText || hasExtra)
                {
                    if (c.ImageH == PaletteRelativeAlign.Far) r.Width -= s.Width + 3;
                    else if (c.ImageH == PaletteRelativeAlign.Center) { r.Y = Math.Max(r.Y, y + s.Height); r.Height = Math.Max(0, r.Bottom - (y + s.Height)); }
                    else { r.X += s.Width + 3; r.Width -= s.Width + 3; }
                }
            }
            Color fore = c.Enabled ? c.TextColor : SystemColors.GrayText;
            if (hasText && hasExtra)
            {
                // both texts: the short text on top, the extra text in the room left below it
                TextFormatFlags tf = Flags(c.TextH, PaletteRelativeAlign.Near, c.MultiLine);
                textSize = TextRenderer.MeasureText(g, c.Text, c.Font, new Size(r.Width, int.MaxValue), tf);
                Rectangle tr = new Rectangle(r.X, r.Y, r.Width, Math.Min(r.Height, textSize.Height));
                TextRenderer.DrawText(g, c.Text, c.Font, tr, fore, tf);
                Rectangle er = new Rectangle(r.X, tr.Bottom, r.Width, Math.Max(0, r.Bottom - tr.Bottom));
                TextRenderer.DrawText(g, c.ExtraText, c.ExtraFont, er, c.Enabled ? c.ExtraColor : SystemColors.GrayText, Flags(c.ExtraH, c.ExtraV, c.ExtraMultiLine));
            }
            else if (hasText || hasExtra)
            {
                TextRenderer.DrawText(g, hasText ? c.Text : c.ExtraText, hasText ? c.Font : c.ExtraFont, r,
                    hasText ? fore : (c.Enabled ? c.ExtraColor : SystemColors.GrayText), Flags(c.TextH, c.TextV, c.MultiLine || hasText && c.Text.Contains("\n")));
            }
        }

        /// <summary>Size the content needs (image beside the texts, extra text below the text).</summary>
        public static Size Measure(ContentLook c)
        {
            Size t = string.IsNullOrEmpty(c.Text) ? Size.Empty : TextRenderer.MeasureText(c.Text, c.Font, Size.Empty, TextFormatFlags.NoPrefix);
            Size e = string.IsNullOrEmpty(c.ExtraText) ? Size.Empty : TextRenderer.MeasureText(c.ExtraText, c.ExtraFont, Size.Empty, TextFormatFlags.NoPrefix);
            int w = Math.Max(t.Width, e.Width), h = t.Height + e.Height;
            if (c.Image != null)
            {
                if (c.ImageH == PaletteRelativeAlign.Center && w > 0) { w = Math.Max(w, c.Image.Width); h += c.Image.Height; }
                else { w += c.Image.Width + (w > 0 ? 3 : 0); h = Math.Max(h, c.Image.Height); }
            }
            return new Size(w, h);
        }
    }

    /// <summary>The resolved values a content is drawn with.</summary>
    internal class ContentLook
    {
        public string Text, ExtraText;
        public Image Image;
        public Font Font, ExtraFont;
        public Color TextColor, ExtraColor;
        public PaletteRelativeAlign TextH, TextV, ExtraH, ExtraV, ImageH, ImageV;
        public bool MultiLine, ExtraMultiLine, Enabled = true;

        /// <summary>Resolves the content values through the given states, first set wins.</summary>
        public static ContentLook From(Control owner, string text, string extra, Image image, params PaletteContent[] states)
        {
            ContentLook c = new ContentLook { Text = text, ExtraText = extra, Image = image, Enabled = owner.Enabled };
            c.Font = owner.Font;
            c.ExtraFont = owner.Font;
            c.TextColor = owner.ForeColor;
            c.ExtraColor = owner.ForeColor;
            c.TextH = c.TextV = c.ExtraH = c.ExtraV = c.ImageH = c.ImageV = PaletteRelativeAlign.Inherit;
            PaletteRelativeAlign inh = PaletteRelativeAlign.Inherit;
            bool fontSet = false, extraFontSet = false, colorSet = false, extraColorSet = false;
            InheritBool ml = InheritBool.Inherit, eml = InheritBool.Inherit;
            foreach (PaletteContent s in states)
            {
                if (s == null) continue;
                if (!fontSet && s.ShortText.FontSet != null) { c.Font = s.ShortText.FontSet; fontSet = true; }
                if (!extraFontSet && s.LongText.FontSet != null) { c.ExtraFont = s.LongText.FontSet; extraFontSet = true; }
                if (!colorSet && !s.ShortText.Color1.IsEmpty) { c.TextColor = s.ShortText.Color1; colorSet = true; }
                if (!extraColorSet && !s.LongText.Color1.IsEmpty) { c.ExtraColor = s.LongText.Color1; extraColorSet = true; }
                if (c.TextH == inh) c.TextH = s.ShortText.TextH;
                if (c.TextV == inh) c.TextV = s.ShortText.TextV;
                if (c.ExtraH == inh) c.ExtraH = s.LongText.TextH;
                if (c.ExtraV == inh) c.ExtraV = s.LongText.TextV;
                if (c.ImageH == inh) c.ImageH = s.Image.ImageH;
                if (c.ImageV == inh) c.ImageV = s.Image.ImageV;
                if (ml == InheritBool.Inherit) ml = s.ShortText.MultiLine;
                if (eml == InheritBool.Inherit) eml = s.LongText.MultiLine;
            }
            if (!extraFontSet) c.ExtraFont = c.Font;
            if (!extraColorSet) c.ExtraColor = c.TextColor;
            c.MultiLine = ml == InheritBool.True;
            c.ExtraMultiLine = eml != InheritBool.False;
            return c;
        }
    }
}
