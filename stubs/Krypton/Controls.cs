// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), as far as
// this program uses it: the form, label, panels, groups, split container, border edge,
// text box, list box (with KryptonListItem), combo box and headers. Each derives from the
// matching Windows Forms control and paints what its palette objects hold.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>A form. AllowFormChrome (custom-drawn window frame) is kept but the plain frame is used.</summary>
    public class KryptonForm : Form
    {
        public KryptonForm()
        {
            AllowFormChrome = true;
        }

        [DefaultValue(true)]
        public bool AllowFormChrome { get; set; }

        /// <summary>A borderless form has no frame: Mono would give one ShowIcon = false sets (WS_EX_DLGMODALFRAME) room inside it.</summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (FormBorderStyle == FormBorderStyle.None) cp.ExStyle &= ~0x1;
                return cp;
            }
        }

        /// <summary>Windows holds a window's height within MinimumSize and MaximumSize whatever resizes it;
        /// Mono lets the size its window system reports after a border style change pass them.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int height = Math.Max(Height, MinimumSize.Height);
            if (MaximumSize.Height > 0) height = Math.Min(height, MaximumSize.Height);
            if (WindowState == FormWindowState.Normal && height != Height) Height = height;
        }
    }

    /// <summary>A label drawn from Values (text, extra text, image) and StateCommon.</summary>
    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Values = new ButtonValues();
            Values.Changed = Look.OnUi(this, Changed);
            Values.TextChanged = Look.OnUi(this, SyncText);
            StateCommon = new PaletteContent(this);
            StateCommon.WireAll(Look.OnUi(this, Changed));
            AutoSize = true;
        }

        public ButtonValues Values { get; private set; }
        public PaletteContent StateCommon { get; private set; }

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
            Changed();
        }

        private void Changed()
        {
            if (AutoSize) Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }

        private Padding ContentPadding()
        {
            Padding p = StateCommon.Padding;
            return p == new Padding(-1) ? new Padding(1) : Look.NoNegative(p);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Padding p = ContentPadding();
            Rectangle r = new Rectangle(p.Left, p.Top, ClientSize.Width - p.Horizontal, ClientSize.Height - p.Vertical);
            ContentLook c = ContentLook.From(this, Values.Text, Values.ExtraText, Values.DrawnImage, StateCommon);
            if (c.ExtraH == PaletteRelativeAlign.Inherit) c.ExtraH = c.TextH;
            Look.DrawContent(e.Graphics, r, c);
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            if (Values == null) return base.GetPreferredSize(proposedSize);
            Size s = Look.Measure(ContentLook.From(this, Values.Text, Values.ExtraText, Values.DrawnImage, StateCommon), 0);
            Padding p = ContentPadding();
            return new Size(s.Width + p.Horizontal + 2, s.Height + p.Vertical);
        }
    }

    /// <summary>A panel filled from its StateCommon back (plain color or gradient).
    /// With Draw set to False the parent shows through.</summary>
    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            StateCommon = new PaletteBack();
            StateCommon.Changed = Look.OnUi(this, Invalidate);
        }

        public PaletteBack StateCommon { get; private set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (StateCommon.Draw == InheritBool.False)
            {
                // not drawn: what is behind the panel shows
                if (Parent != null)
                {
                    System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                    e.Graphics.TranslateTransform(-Left, -Top);
                    Rectangle clip = e.ClipRectangle;
                    clip.Offset(Left, Top);
                    using (PaintEventArgs pe = new PaintEventArgs(e.Graphics, clip)) InvokePaintBackground(Parent, pe);
                    e.Graphics.Restore(state);
                }
                return;
            }
            base.OnPaintBackground(e);
            PaletteBack b = StateCommon;
            if (b.Color1.IsEmpty) return;
            Look.FillBack(e.Graphics, ClientRectangle, b.Color1, b.Color2,
                b.ColorStyle == PaletteColorStyle.Inherit ? PaletteColorStyle.Linear : b.ColorStyle, Look.PickAngle(b.ColorAngle));
            Look.DrawBackImage(e.Graphics, ClientRectangle, b.Image, b.ImageStyle);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The inner panel of a KryptonGroup or KryptonHeaderGroup (see-through unless given a color).</summary>
    public class KryptonGroupPanel : KryptonPanel
    {
        public KryptonGroupPanel()
        {
            BackColor = Color.Transparent;
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>One side of a KryptonSplitContainer.</summary>
    public class KryptonSplitterPanel : KryptonPanel
    {
        public KryptonSplitterPanel()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>A container with a back fill and a border, holding its children in Panel.</summary>
    public class KryptonGroup : Panel, ISupportInitialize
    {
        public KryptonGroup()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            StateCommon = new PaletteDouble();
            StateCommon.WireAll(Look.OnUi(this, Changed));
            Panel = new KryptonGroupPanel();
            Controls.Add(Panel);
            Changed();
        }

        public KryptonGroupPanel Panel { get; private set; }
        public PaletteDouble StateCommon { get; private set; }

        private int BorderWidth { get { return StateCommon.Border.Width < 0 ? 1 : StateCommon.Border.Width; } }

        private PaletteDrawBorders Sides { get { return StateCommon.Border.DrawBorders; } }

        private void Changed()
        {
            Padding = Look.BorderRoom(BorderWidth, Sides);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            PaletteBack b = StateCommon.Back;
            Color c1 = b.Color1;
            if (b.Draw != InheritBool.False)
            {
                if (c1.IsEmpty && !b.Color2.IsEmpty) c1 = BackColor == Color.Transparent ? SystemColors.Control : BackColor;
                Look.FillBack(e.Graphics, ClientRectangle, c1, b.Color2, b.ColorStyle == PaletteColorStyle.Inherit ? PaletteColorStyle.Linear : b.ColorStyle, Look.PickAngle(b.ColorAngle));
                Look.DrawBackImage(e.Graphics, ClientRectangle, b.Image, b.ImageStyle);
            }
            Look.DrawBorder(e.Graphics, ClientRectangle, Look.Pick(StateCommon.Border.Color1, SystemColors.ControlDark),
                BorderWidth, Sides, StateCommon.Border.ColorStyle);
        }

        public void BeginInit() { }
        public void EndInit() { }

        // Windows Forms keeps a hidden group anchored to its parent's right and bottom edges too;
        // Mono's layout passes hidden controls over, so a hidden group follows its parent here.
        private Control anchorParent;
        private Size anchorParentSize;
        private bool shown = true;

        protected override void SetVisibleCore(bool value)
        {
            shown = value;
            base.SetVisibleCore(value);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (anchorParent != null) anchorParent.Resize -= ParentResized;
            anchorParent = Parent;
            if (anchorParent == null) return;
            anchorParentSize = anchorParent.ClientSize;
            anchorParent.Resize += ParentResized;
        }

        private void ParentResized(object sender, EventArgs e)
        {
            int dx = anchorParent.ClientSize.Width - anchorParentSize.Width, dy = anchorParent.ClientSize.Height - anchorParentSize.Height;
            anchorParentSize = anchorParent.ClientSize;
            if (shown || Dock != DockStyle.None) return;
            bool left = (Anchor & AnchorStyles.Left) != 0, right = (Anchor & AnchorStyles.Right) != 0;
            bool top = (Anchor & AnchorStyles.Top) != 0, bottom = (Anchor & AnchorStyles.Bottom) != 0;
            SetBounds(right && !left ? Left + dx : Left, bottom && !top ? Top + dy : Top,
                right && left ? Width + dx : Width, bottom && top ? Height + dy : Height);
        }
    }

    /// <summary>A split container whose two sides are KryptonSplitterPanels (each fills the plain side panel).</summary>
    public class KryptonSplitContainer : SplitContainer, ISupportInitialize
    {
        private readonly KryptonSplitterPanel panel1 = new KryptonSplitterPanel(), panel2 = new KryptonSplitterPanel();

        public KryptonSplitContainer()
        {
            base.Panel1.Controls.Add(panel1);
            base.Panel2.Controls.Add(panel2);
        }

        public new KryptonSplitterPanel Panel1 { get { return panel1; } }
        public new KryptonSplitterPanel Panel2 { get { return panel2; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A thin line separating parts of a window (its Orientation is the way its own size runs).</summary>
    public class KryptonBorderEdge : Control
    {
        public KryptonBorderEdge()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [DefaultValue(Orientation.Horizontal)]
        public Orientation Orientation { get; set; }

        protected override Size DefaultSize { get { return new Size(50, 1); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(SystemColors.ControlDark))
                e.Graphics.FillRectangle(b, ClientRectangle);
        }
    }

    /// <summary>A text box; StateCommon.Content gives its text color and font, StateCommon.Back its
    /// back color. ButtonSpecs show as small buttons at its right end.</summary>
    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox()
        {
            StateCommon = new PaletteTriple(this);
            StateCommon.WireAll(Look.OnUi(this, Apply));
            ButtonSpecs = new ButtonSpecCollection(this);
        }

        public PaletteTriple StateCommon { get; private set; }
        public ButtonSpecCollection ButtonSpecs { get; private set; }

        private void Apply()
        {
            if (!StateCommon.Content.Color1.IsEmpty) ForeColor = StateCommon.Content.Color1;
            Font f = StateCommon.Content.FontSet;
            if (f != null && !f.Equals(Font)) Font = f;
            if (!StateCommon.Back.Color1.IsEmpty) BackColor = Color.FromArgb(255, StateCommon.Back.Color1);
        }
    }

    /// <summary>An item of a KryptonListBox: text and image.</summary>
    public class KryptonListItem : Component
    {
        public KryptonListItem(string shortText)
        {
            ShortText = shortText;
        }

        public string ShortText { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }

        public override string ToString() { return ShortText; }
    }

    /// <summary>A list box that draws each item's image before its text (KryptonListItem or any object).</summary>
    public class KryptonListBox : ListBox
    {
        public KryptonListBox()
        {
            StateCommon = new PaletteListState(this);
            StateCommon.WireAll(Look.OnUi(this, Apply));
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = Math.Max(Font.Height, 16) + 2;
            IntegralHeight = false;
        }

        public PaletteListState StateCommon { get; private set; }
        public ListBox ListBox { get { return this; } }

        private void Apply()
        {
            Font f = StateCommon.Item.Content.ShortText.FontSet;
            if (f != null && !f.Equals(Font))
            {
                Font = f;
                ItemHeight = Math.Max(Font.Height, 16) + 2;
            }
            Invalidate();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object o = Items[e.Index];
                KryptonListItem item = o as KryptonListItem;
                Rectangle r = e.Bounds;
                r.X += 2;
                r.Width -= 2;
                if (item != null && item.Image != null)
                {
                    e.Graphics.DrawImage(item.Image, r.X, r.Y + (r.Height - item.Image.Height) / 2, item.Image.Width, item.Image.Height);
                    r.X += item.Image.Width + 3;
                    r.Width -= item.Image.Width + 3;
                }
                string text = item != null ? item.ShortText : GetItemText(o);
                Color fore = (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor;
                TextRenderer.DrawText(e.Graphics, text, Font, r, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>A combo box.</summary>
    public class KryptonComboBox : ComboBox
    {
    }

    /// <summary>Heading, description and image of a header.</summary>
    public class HeaderValues : PaletteItem
    {
        private string heading = "", description = "";
        private Image image;
        public string Heading { get { return heading; } set { Set(ref heading, value ?? ""); } }
        public string Description { get { return description; } set { Set(ref description, value ?? ""); } }
        public Image Image { get { return image; } set { Set(ref image, value); } }
    }

    /// <summary>A header bar: image, bold heading and description on a light gradient; button specs at its right end.</summary>
    public class KryptonHeader : Control
    {
        public KryptonHeader()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Values = new HeaderValues();
            Values.Changed = Look.OnUi(this, Invalidate);
            Specs = new ButtonSpecCollection(this);
        }

        public HeaderValues Values { get; private set; }
        internal ButtonSpecCollection Specs { get; private set; }

        protected override Size DefaultSize { get { return new Size(200, 25); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            Look.FillBack(e.Graphics, ClientRectangle, SystemColors.ControlLightLight, SystemColors.Control, PaletteColorStyle.Linear, 90);
            Look.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, 1, PaletteDrawBorders.Bottom, PaletteColorStyle.Solid);
            ContentLook c = ContentLook.From(this, Values.Heading, Values.Description, Values.Image);
            c.Font = new Font(Font, FontStyle.Bold);
            int room = 0;
            foreach (Control b in Controls) if (b.Visible) room += b.Width;
            Rectangle r = Rectangle.Inflate(ClientRectangle, -4, -2);
            r.Width -= room;
            Look.DrawContent(e.Graphics, r, c);
            c.Font.Dispose();
        }
    }

    /// <summary>A group with a header bar (ValuesPrimary) above its Panel.</summary>
    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        private readonly KryptonHeader header = new KryptonHeader();

        public KryptonHeaderGroup()
        {
            Panel = new KryptonGroupPanel();
            header.Dock = DockStyle.Top;
            // docking: the header (added last) takes the top, the panel fills the rest
            Controls.Add(Panel);
            Controls.Add(header);
            Padding = new Padding(1);
        }

        public KryptonGroupPanel Panel { get; private set; }
        public HeaderValues ValuesPrimary { get { return header.Values; } }
        public ButtonSpecCollection ButtonSpecs { get { return header.Specs; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Look.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, 1, PaletteDrawBorders.All, PaletteColorStyle.Solid);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
