// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), as far as
// this program uses it: the plain painting shared by the stand-in controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    internal static class Look
    {
        /// <summary>Runs the update on the control's own thread: palette values may be set from a
        /// worker thread (the watermark's border animation does), and a control is only touched
        /// from the thread that made it.</summary>
        public static Action OnUi(Control c, Action update)
        {
            return delegate
            {
                if (c.InvokeRequired)
                {
                    if (c.IsHandleCreated && !c.IsDisposed) c.BeginInvoke(update);
                }
                else update();
            };
        }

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
            // Every style other than Solid and Inherit, glass and rounded ones included, is
            // painted as this one straight two-color gradient, whereas Krypton's own renderer
            // gives those styles their own shading.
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

        /// <summary>Draws the content (image, short text, extra text) inside the padded rectangle.</summary>
        public static void DrawContent(Graphics g, Rectangle r, ContentLook c) { Layout(g, r, c, true); }

        /// <summary>Size the content needs within the given width (0: no limit).</summary>
        public static Size Measure(ContentLook c, int width)
        {
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
                return Layout(g, new Rectangle(0, 0, width > 0 ? width : 100000, 100000), c, false);
        }

        private class Part
        {
            public string Text;
            public Font Font;
            public Color Color;
            public Image Image;
            public bool Multi;
            public PaletteRelativeAlign H, V;
            public Size Size;
        }

        private static Part TextPart(Graphics g, string text, Font font, Color color, PaletteRelativeAlign h, PaletteRelativeAlign v, bool multi, int width)
        {
            Size s = TextRenderer.MeasureText(g, text, font, new Size(width, int.MaxValue), Flags(h, PaletteRelativeAlign.Near, multi));
            return new Part { Text = text, Font = font, Color = color, H = h, V = v == PaletteRelativeAlign.Inherit ? PaletteRelativeAlign.Center : v, Multi = multi, Size = new Size(Math.Min(s.Width, width), s.Height) };
        }

        private static int AlignX(Rectangle area, int w, PaletteRelativeAlign h)
        {
            return h == PaletteRelativeAlign.Far ? area.Right - w : h == PaletteRelativeAlign.Center ? area.X + (area.Width - w) / 2 : area.X;
        }

        private static void DrawPart(Graphics g, Part p, Rectangle area, int y, bool enabled)
        {
            if (p.Image != null)
            {
                int x = AlignX(area, p.Size.Width, p.H);
                if (enabled) g.DrawImage(p.Image, x, y, p.Size.Width, p.Size.Height);
                else ControlPaint.DrawImageDisabled(g, p.Image, x, y, Color.Transparent);
            }
            else
            {
                TextRenderer.DrawText(g, p.Text, p.Font, new Rectangle(area.X, y, area.Width, p.Size.Height), p.Color, Flags(p.H, PaletteRelativeAlign.Near, p.Multi));
            }
        }

        /// <summary>An image with no placement of its own, or placed as the text is, stands before the
        /// texts, and image and texts are aligned as one block. Otherwise each part goes to the column
        /// (Near, Center, Far) its horizontal alignment names; the parts of one column are stacked, those
        /// aligned Near from the top, those aligned Far from the bottom, the rest in the middle.</summary>
        private static Size Layout(Graphics g, Rectangle r, ContentLook c, bool draw)
        {
            PaletteRelativeAlign inh = PaletteRelativeAlign.Inherit;
            bool hasImage = c.Image != null, hasText = !string.IsNullOrEmpty(c.Text), hasExtra = !string.IsNullOrEmpty(c.ExtraText);
            PaletteRelativeAlign textH = c.TextH == inh ? PaletteRelativeAlign.Near : c.TextH;
            PaletteRelativeAlign extraH = c.ExtraH == inh ? textH : c.ExtraH;
            bool beside = hasImage && (c.ImageH == inh || c.ImageH == textH && c.ImageV == c.TextV) && (hasText || hasExtra);
            PaletteRelativeAlign imageH = c.ImageH == inh ? (beside ? textH : PaletteRelativeAlign.Center) : c.ImageH;
            int imageRoom = hasImage && (beside || (imageH != textH && imageH != PaletteRelativeAlign.Center)) ? c.Image.Width + 3 : 0;
            int textWidth = Math.Max(1, r.Width - imageRoom);

            Part image = hasImage ? new Part { Image = c.Image, H = imageH, V = c.ImageV == inh ? PaletteRelativeAlign.Center : c.ImageV, Size = c.Image.Size } : null;
            List<Part> texts = new List<Part>();
            if (hasText) texts.Add(TextPart(g, c.Text, c.Font, c.Enabled ? c.TextColor : SystemColors.GrayText, textH, c.TextV, c.MultiLine || c.Text.Contains("\n"), textWidth));
            if (hasExtra) texts.Add(TextPart(g, c.ExtraText, c.ExtraFont, c.Enabled ? c.ExtraColor : SystemColors.GrayText, extraH, c.ExtraV, c.ExtraMultiLine, textWidth));

            int textsWidth = 0, textsHeight = 0;
            foreach (Part p in texts) { textsWidth = Math.Max(textsWidth, p.Size.Width); textsHeight += p.Size.Height; }

            if (beside)
            {
                // one block: the image, then the texts one under the other
                int w = image.Size.Width + 3 + textsWidth, h = Math.Max(image.Size.Height, textsHeight);
                if (draw)
                {
                    int x = AlignX(r, Math.Min(w, r.Width), textH);
                    int y = c.TextV == PaletteRelativeAlign.Near ? r.Y : c.TextV == PaletteRelativeAlign.Far ? r.Bottom - h : r.Y + (r.Height - h) / 2;
                    DrawPart(g, image, new Rectangle(x, 0, image.Size.Width, 0), y + (h - image.Size.Height) / 2, c.Enabled);
                    int ty = y + (h - textsHeight) / 2;
                    Rectangle area = new Rectangle(x + image.Size.Width + 3, 0, Math.Max(1, r.Right - x - image.Size.Width - 3), 0);
                    foreach (Part p in texts)
                    {
                        p.H = PaletteRelativeAlign.Near;
                        DrawPart(g, p, area, ty, c.Enabled);
                        ty += p.Size.Height;
                    }
                }
                return new Size(w, h);
            }

            List<Part> all = new List<Part>();
            if (image != null) all.Add(image);
            all.AddRange(texts);
            int needW = 0, needH = 0;
            foreach (PaletteRelativeAlign col in new[] { PaletteRelativeAlign.Near, PaletteRelativeAlign.Center, PaletteRelativeAlign.Far })
            {
                List<Part> inCol = all.FindAll(p => p.H == col);
                if (inCol.Count == 0) continue;
                int colH = 0;
                foreach (Part p in inCol)
                {
                    colH += p.Size.Height;
                    needW = Math.Max(needW, p.Size.Width + (p.Image == null ? imageRoom : 0));
                }
                needH = Math.Max(needH, colH);
                if (!draw) continue;
                // the middle parts are centred in the room the top and bottom parts leave
                int top = r.Y, bottom = r.Bottom, middle = 0;
                foreach (Part p in inCol)
                {
                    if (p.V == PaletteRelativeAlign.Center) middle += p.Size.Height;
                    else if (p.V == PaletteRelativeAlign.Near) top += p.Size.Height;
                    else bottom -= p.Size.Height;
                }
                int centerY = Math.Max(top + (bottom - top - middle) / 2, top);
                top = r.Y;
                bottom = r.Bottom;
                foreach (Part p in inCol)
                {
                    Rectangle area = r;
                    if (p.Image == null && imageRoom > 0)
                        area = imageH == PaletteRelativeAlign.Near ? new Rectangle(r.X + imageRoom, r.Y, textWidth, r.Height) : new Rectangle(r.X, r.Y, textWidth, r.Height);
                    if (p.V == PaletteRelativeAlign.Near) { DrawPart(g, p, area, top, c.Enabled); top += p.Size.Height; }
                    else if (p.V == PaletteRelativeAlign.Center) { DrawPart(g, p, area, centerY, c.Enabled); centerY += p.Size.Height; }
                }
                for (int i = inCol.Count - 1; i >= 0; i--)
                {
                    Part p = inCol[i];
                    if (p.V != PaletteRelativeAlign.Far) continue;
                    Rectangle area = r;
                    if (p.Image == null && imageRoom > 0)
                        area = imageH == PaletteRelativeAlign.Near ? new Rectangle(r.X + imageRoom, r.Y, textWidth, r.Height) : new Rectangle(r.X, r.Y, textWidth, r.Height);
                    bottom -= p.Size.Height;
                    DrawPart(g, p, area, bottom, c.Enabled);
                }
            }
            return new Size(needW, needH);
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
