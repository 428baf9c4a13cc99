// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), as far as
// this program uses it: ButtonSpecAny, a small extra button that a text box or header
// shows at its right end (a plain framed Label here: Mono draws no text on a button this low).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class ButtonSpecAny : Component
    {
        private string text = "", toolTipTitle = "";
        private Image image;
        private ButtonEnabled enabled = ButtonEnabled.True;
        internal Action Changed;

        public event EventHandler Click;

        public string Text { get { return text; } set { text = value ?? ""; OnChanged(); } }
        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public string ToolTipTitle { get { return toolTipTitle; } set { toolTipTitle = value ?? ""; OnChanged(); } }

        [DefaultValue(ButtonEnabled.True)]
        public ButtonEnabled Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }

        private void OnChanged() { if (Changed != null) Changed(); }

        /// <summary>Raises Click with this spec as sender.</summary>
        internal void PerformClick()
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }
    }

    /// <summary>The button specs of a control; each added one is shown as a button docked at the host's right edge.</summary>
    public class ButtonSpecCollection : Collection<ButtonSpecAny>
    {
        private static readonly ToolTip tips = new ToolTip();
        private readonly Control host;

        public ButtonSpecCollection(Control host) { this.host = host; }

        public void AddRange(ButtonSpecAny[] specs)
        {
            foreach (ButtonSpecAny s in specs) Add(s);
        }

        protected override void InsertItem(int index, ButtonSpecAny spec)
        {
            base.InsertItem(index, spec);
            Label b = new Label();
            b.BorderStyle = BorderStyle.FixedSingle;
            b.TextAlign = ContentAlignment.MiddleCenter;
            b.BackColor = SystemColors.Control;
            b.TabStop = false;
            b.Dock = DockStyle.Right;
            b.Cursor = Cursors.Default;
            b.Tag = spec;
            b.Click += delegate { spec.PerformClick(); };
            spec.Changed = Look.OnUi(b, delegate { ShowSpec(b, spec); });
            ShowSpec(b, spec);
            host.Controls.Add(b);
        }

        protected override void RemoveItem(int index)
        {
            ButtonSpecAny spec = this[index];
            foreach (Control c in host.Controls)
                if (c.Tag == spec) { host.Controls.Remove(c); c.Dispose(); break; }
            spec.Changed = null;
            base.RemoveItem(index);
        }

        private static void ShowSpec(Label b, ButtonSpecAny spec)
        {
            b.Image = spec.Image;
            b.Text = spec.Image == null ? spec.Text : "";
            b.Width = spec.Image != null ? spec.Image.Width + 6 : Math.Max(20, TextRenderer.MeasureText(spec.Text, b.Font).Width + 8);
            b.Enabled = spec.Enabled != ButtonEnabled.False;
            tips.SetToolTip(b, spec.ToolTipTitle.Length > 0 ? spec.ToolTipTitle : spec.Text);
        }
    }
}
