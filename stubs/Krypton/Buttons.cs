// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), as far as
// this program uses it: KryptonButton (a Button painted from its palette states and
// Values), KryptonDropButton (shows its KryptonContextMenu when clicked) and KryptonCheckButton
// (a button that stays pressed while Checked).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// This stub derives from the Windows Forms Button, unlike Krypton's KryptonButton, which
    /// derives from VisualSimpleBase and draws itself from the global Krypton palette.
    /// </summary>
    public class KryptonButton : Button
    {
        private bool tracking, pressed;

        public KryptonButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Values = new ButtonValues();
            Values.Changed = Look.OnUi(this, Invalidate);
            Values.ImageStates.Changed = Look.OnUi(this, Invalidate);
            Values.TextChanged = Look.OnUi(this, SyncText);
            StateCommon = new PaletteTriple(this);
            StateNormal = new PaletteTriple(this);
            StateTracking = new PaletteTriple(this);
            StatePressed = new PaletteTriple(this);
            foreach (PaletteTriple t in new[] { StateCommon, StateNormal, StateTracking, StatePressed })
                t.WireAll(Look.OnUi(this, Invalidate));
            ButtonStyle = ButtonStyle.Standalone;
        }

        public ButtonValues Values { get; private set; }
        public PaletteTriple StateCommon { get; private set; }
        public PaletteTriple StateNormal { get; private set; }
        public PaletteTriple StateTracking { get; private set; }
        public PaletteTriple StatePressed { get; private set; }
        /// <summary>
        /// The value is stored but never read here, so every style draws alike; Krypton picks a
        /// different palette look for each ButtonStyle.
        /// </summary>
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
            // A disabled button draws from StateCommon alone because this stub has no
            // StateDisabled, which Krypton's button uses for that state.
            if (!Enabled) return new[] { StateCommon };
            // A checked KryptonCheckButton draws from StatePressed here; Krypton gives the check
            // button its own StateCheckedNormal, StateCheckedTracking and StateCheckedPressed
            // looks.
            if (pressed || ShowChecked) return new[] { StatePressed, StateCommon };
            if (tracking) return new[] { StateTracking, StateNormal, StateCommon };
            return new[] { StateNormal, StateCommon };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaletteTriple[] st = States();
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;

            // Where no state sets a colour, this stub falls back to system colours; Krypton takes
            // such inherited values from the current palette.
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

            Padding f = Frame(st);
            r = new Rectangle(f.Left, f.Top, ClientSize.Width - f.Horizontal, ClientSize.Height - f.Vertical);
            Image img = Values.DrawnImage;
            if (ShowChecked && Values.ImageStates.ImageCheckedNormal != null) img = Values.ImageStates.ImageCheckedNormal;
            ContentLook c = ContentLook.From(this, Values.Text, Values.ExtraText, img, Array.ConvertAll(st, s => s.Content));
            if (c.TextH == PaletteRelativeAlign.Inherit) c.TextH = PaletteRelativeAlign.Center;
            if (c.ExtraH == PaletteRelativeAlign.Inherit) c.ExtraH = c.TextH;
            PaintContent(g, r, c);
            if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -3, -3));
        }

        internal virtual void PaintContent(Graphics g, Rectangle r, ContentLook c)
        {
            Look.DrawContent(g, r, c);
        }

        /// <summary>Room the border and the content padding take: left, top, right, bottom.</summary>
        private Padding Frame(PaletteTriple[] st)
        {
            int width = Look.PickInt(Array.ConvertAll(st, s => s.Border.Width));
            if (width < 0) width = 1;
            Padding room = Look.BorderRoom(width, Look.Pick(PaletteDrawBorders.Inherit, Array.ConvertAll(st, s => s.Border.DrawBorders)));
            Padding pad = Look.PickPadding(Array.ConvertAll(st, s => s.Content.Padding));
            Func<int, int> side = v => v == -1 ? 2 : Math.Max(0, v);
            return new Padding(room.Left + side(pad.Left), room.Top + side(pad.Top), room.Right + side(pad.Right), room.Bottom + side(pad.Bottom));
        }

        /// <summary>The size the content needs at the present width.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            PaletteTriple[] st = { StateNormal, StateCommon };
            Padding f = Frame(st);
            ContentLook c = ContentLook.From(this, Values.Text, Values.ExtraText, Values.DrawnImage, Array.ConvertAll(st, s => s.Content));
            if (c.TextH == PaletteRelativeAlign.Inherit) c.TextH = PaletteRelativeAlign.Center;
            Size content = Look.Measure(c, Width > 0 ? Width - f.Horizontal : 0);
            return new Size(content.Width + f.Horizontal, content.Height + f.Vertical);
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
