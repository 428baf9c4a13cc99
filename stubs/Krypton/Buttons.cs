// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), written from
// the calls this program makes: KryptonButton (a Button painted from its palette states and
// Values), KryptonDropButton (shows its KryptonContextMenu when clicked) and KryptonCheckButton
// (a button that stays pressed while Checked).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonButton : Button
    {
        private bool tracking, pressed;

        public KryptonButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Values = new ButtonValues();
            Values.Changed = Invalidate;
            Values.ImageStates.Changed = Invalidate;
            Values.TextChanged = SyncText;
            StateCommon = new PaletteTriple(this);
            StateNormal = new PaletteTriple(this);
            StateTracking = new PaletteTriple(this);
            StatePressed = new PaletteTriple(this);
            foreach (PaletteTriple t in new[] { StateCommon, StateNormal, StateTracking, StatePressed })
                t.WireAll(Invalidate);
            ButtonStyle = ButtonStyle.Standalone;
        }

        public ButtonValues Values { get; private set; }
        public PaletteTriple StateCommon { get; private set; }
        public PaletteTriple StateNormal { get; private set; }
        public PaletteTriple StateTracking { get; private set; }
        public PaletteTriple StatePressed { get; private set; }
        public ButtonStyle ButtonStyle { get; set; }

        /// <summary>Text and Values.Text are one value.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (Values != null && Values.Text != (value ?? "")) Values.Text = value;
            }
        }

        private void SyncText()
        {
            if (base.Text != Values.Text) base.Text = Values.Text;
            Invalidate();
        }

        /// <summary>True while the button is to be drawn pressed in (a check button that is checked).</summary>
        internal virtual bool ShowChecked { get { return false; } }

        protected override void OnMouseEnter(EventArgs e) { tracking = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { tracking = false; pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { if (e.Button == MouseButtons.Left) { pressed = true; Invalidate(); } base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnEnabledChanged(EventArgs e) { Invalidate(); base.OnEnabledChanged(e); }

        /// <summary>The states that apply now, the most specific first.</summary>
        private PaletteTriple[] States()
        {
            if (!Enabled) return new[] { StateCommon };
            if (pressed || ShowChecked) return new[] { StatePressed, StateCommon };
            if (tracking) return new[] { StateTracking, StateNormal, StateCommon };
            return new[] { StateNormal, StateCommon };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaletteTriple[] st = States();
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;

            Color dflt = !Enabled ? SystemColors.Control : pressed || ShowChecked ? SystemColors.ControlDark : tracking ? SystemColors.ControlLight : SystemColors.Control;
            if (Look.Pick(InheritBool.Inherit, Array.ConvertAll(st, s => s.Back.Draw)) != InheritBool.False)
            {
                Color c1 = Look.Pick(Look.Pick(Array.ConvertAll(st, s => s.Back.Color1)), dflt);
                Look.FillBack(g, r, c1, Look.Pick(Array.ConvertAll(st, s => s.Back.Color2)),
                    Look.Pick(PaletteColorStyle.Inherit, Array.ConvertAll(st, s => s.Back.ColorStyle)),
                    Look.PickAngle(Array.ConvertAll(st, s => s.Back.ColorAngle)));
                Image backImage = null;
                foreach (PaletteTriple s in st) if (backImage == null) backImage = s.Back.Image;
                Look.DrawBackImage(g, r, backImage, Look.Pick(PaletteImageStyle.Inherit, Array.ConvertAll(st, s => s.Back.ImageStyle)));
            }

            int width = Look.PickInt(Array.ConvertAll(st, s => s.Border.Width));
            if (width < 0) width = 1;
            PaletteDrawBorders sides = Look.Pick(PaletteDrawBorders.Inherit, Array.ConvertAll(st, s => s.Border.DrawBorders));
            Look.DrawBorder(g, r, Look.Pick(Look.Pick(Array.ConvertAll(st, s => s.Border.Color1)), SystemColors.ControlDark), width, sides,
                Look.Pick(PaletteColorStyle.Inherit, Array.ConvertAll(st, s => s.Border.ColorStyle)));

            Padding pad = Look.PickPadding(Array.ConvertAll(st, s => s.Content.Padding));
            Padding room = Look.BorderRoom(width, sides);
            r = new Rectangle(r.X + room.Left + (pad.Left == -1 ? 2 : Math.Max(0, pad.Left)), r.Y + room.Top + (pad.Top == -1 ? 2 : Math.Max(0, pad.Top)), 0, 0)
            {
                Width = ClientSize.Width - room.Horizontal - (pad.Left == -1 ? 2 : Math.Max(0, pad.Left)) - (pad.Right == -1 ? 2 : Math.Max(0, pad.Right)),
                Height = ClientSize.Height - room.Vertical - (pad.Top == -1 ? 2 : Math.Max(0, pad.Top)) - (pad.Bottom == -1 ? 2 : Math.Max(0, pad.Bottom))
            };
            Image img = Values.DrawnImage;
            if (ShowChecked && Values.ImageStates.ImageCheckedNormal != null) img = Values.ImageStates.ImageCheckedNormal;
            ContentLook c = ContentLook.From(this, Values.Text, Values.ExtraText, img, Array.ConvertAll(st, s => s.Content));
            if (c.TextH == PaletteRelativeAlign.Inherit) c.TextH = PaletteRelativeAlign.Center;
            if (c.ExtraH == PaletteRelativeAlign.Inherit) c.ExtraH = c.TextH;
            if (c.ImageH == PaletteRelativeAlign.Inherit && c.TextH == PaletteRelativeAlign.Center && img != null && c.Text.Length > 0)
            {
                // image and text together are centred: start where the pair is centred
                Size need = Look.Measure(c);
                int shift = Math.Max(0, (r.Width - need.Width) / 2);
                r.X += shift; r.Width -= 2 * shift;
                c.TextH = PaletteRelativeAlign.Near;
            }
            PaintContent(g, r, c);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -3, -3));
        }

        internal virtual void PaintContent(Graphics g, Rectangle r, ContentLook c)
        {
            Look.DrawContent(g, r, c);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size s = Look.Measure(ContentLook.From(this, Values.Text, Values.ExtraText, Values.Image, StateNormal.Content, StateCommon.Content));
            return new Size(s.Width + 10, s.Height + 10);
        }
    }

    /// <summary>A button that opens its KryptonContextMenu (or, with none, its ContextMenuStrip) below itself when clicked.</summary>
    public class KryptonDropButton : KryptonButton
    {
        public KryptonContextMenu KryptonContextMenu { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (KryptonContextMenu != null) KryptonContextMenu.Show(PointToScreen(new Point(0, Height)));
            else if (ContextMenuStrip != null) ContextMenuStrip.Show(this, new Point(0, Height));
        }

        internal override void PaintContent(Graphics g, Rectangle r, ContentLook c)
        {
            // the drop arrow sits at the right end
            int x = r.Right - 7, y = r.Y + r.Height / 2 - 1;
            using (SolidBrush b = new SolidBrush(c.Enabled ? c.TextColor : SystemColors.GrayText))
                g.FillPolygon(b, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            r.Width -= 10;
            base.PaintContent(g, r, c);
        }
    }

    /// <summary>A button that turns Checked on and off with each click.</summary>
    public class KryptonCheckButton : KryptonButton
    {
        private bool isChecked;

        [DefaultValue(false)]
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Invalidate();
            }
        }

        internal override bool ShowChecked { get { return isChecked; } }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }
}
