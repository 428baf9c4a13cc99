// Stand-in for the ComponentFactory Krypton Toolkit (a Windows Forms UI toolkit), as far as
// this program uses it: KryptonContextMenu and its items. Each Show builds a plain
// ContextMenuStrip from the items; a click on a shown entry raises the Krypton item's own events
// with the Krypton item as sender.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Base of everything a KryptonContextMenu holds.</summary>
    public abstract class KryptonContextMenuItemBase : Component
    {
        private bool visible = true;
        [DefaultValue(true)]
        public bool Visible { get { return visible; } set { visible = value; } }
    }

    public class KryptonContextMenuCollection : Collection<KryptonContextMenuItemBase>
    {
    }

    /// <summary>A block of entries shown together.</summary>
    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuItems() { Items = new KryptonContextMenuCollection(); }
        public KryptonContextMenuCollection Items { get; private set; }
    }

    /// <summary>An entry: text, image, check mark.</summary>
    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        private bool isChecked;

        public KryptonContextMenuItem()
        {
            Text = "";
        }

        public event EventHandler Click;
        public event EventHandler CheckedChanged;

        public string Text { get; set; }
        public Image Image { get; set; }
        public Color ImageTransparentColor { get; set; }
        public bool CheckOnClick { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }

        public void PerformClick()
        {
            if (CheckOnClick) Checked = !Checked;
            if (Click != null) Click(this, EventArgs.Empty);
        }

        internal Image DrawnImage
        {
            get
            {
                if (Image == null || ImageTransparentColor.IsEmpty || !(Image is Bitmap)) return Image;
                Bitmap b = new Bitmap(Image);
                b.MakeTransparent(ImageTransparentColor);
                return b;
            }
        }
    }

    /// <summary>A line between entries; a vertical one (Horizontal = false) starts a new column,
    /// which the single-column stand-in menu leaves out.</summary>
    public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
    {
        public KryptonContextMenuSeparator() { Horizontal = true; }
        [DefaultValue(true)]
        public bool Horizontal { get; set; }
    }

    /// <summary>A bold title line.</summary>
    public class KryptonContextMenuHeading : KryptonContextMenuItemBase
    {
        public KryptonContextMenuHeading() { Text = ""; }
        public string Text { get; set; }
    }

    /// <summary>An entry with a check box that turns on and off when clicked.</summary>
    public class KryptonContextMenuCheckBox : KryptonContextMenuItemBase
    {
        private bool isChecked;

        public KryptonContextMenuCheckBox() { Text = ""; }

        public event EventHandler CheckedChanged;

        public string Text { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>A pop-up menu holding KryptonContextMenuItemBase entries.</summary>
    public class KryptonContextMenu : Component
    {
        private ContextMenuStrip strip;

        public KryptonContextMenu() { Items = new KryptonContextMenuCollection(); }
        public KryptonContextMenu(IContainer container) : this() { if (container != null) container.Add(this); }

        public event CancelEventHandler Opening;
        public event EventHandler Opened;
        public event ToolStripDropDownClosedEventHandler Closed;

        public KryptonContextMenuCollection Items { get; private set; }

        /// <summary>Shows the menu at a screen position.</summary>
        public bool Show(Point screenPt)
        {
            CancelEventArgs ce = new CancelEventArgs();
            if (Opening != null) Opening(this, ce);
            if (ce.Cancel) return false;
            // the strip of the previous showing is dropped only now: its Click events run after it closed
            if (strip != null) strip.Dispose();
            strip = new ContextMenuStrip();
            strip.Closed += delegate (object s, ToolStripDropDownClosedEventArgs e) { if (Closed != null) Closed(this, e); };
            Build(strip.Items, Items);
            if (strip.Items.Count == 0) return false;
            strip.Show(screenPt);
            if (Opened != null) Opened(this, EventArgs.Empty);
            return true;
        }

        private static void Build(ToolStripItemCollection target, KryptonContextMenuCollection source)
        {
            foreach (KryptonContextMenuItemBase b in source)
            {
                if (!b.Visible) continue;
                KryptonContextMenuItems block = b as KryptonContextMenuItems;
                KryptonContextMenuItem item = b as KryptonContextMenuItem;
                KryptonContextMenuSeparator sep = b as KryptonContextMenuSeparator;
                KryptonContextMenuHeading heading = b as KryptonContextMenuHeading;
                KryptonContextMenuCheckBox check = b as KryptonContextMenuCheckBox;
                if (block != null)
                {
                    if (target.Count > 0 && !(target[target.Count - 1] is ToolStripSeparator)) target.Add(new ToolStripSeparator());
                    Build(target, block.Items);
                }
                else if (item != null)
                {
                    ToolStripMenuItem mi = new ToolStripMenuItem(item.Text, item.DrawnImage);
                    mi.Checked = item.Checked;
                    mi.Click += delegate { item.PerformClick(); };
                    target.Add(mi);
                }
                else if (sep != null)
                {
                    if (sep.Horizontal) target.Add(new ToolStripSeparator());
                }
                else if (heading != null)
                {
                    ToolStripLabel l = new ToolStripLabel(heading.Text);
                    l.Font = new Font(l.Font, FontStyle.Bold);
                    target.Add(l);
                }
                else if (check != null)
                {
                    ToolStripMenuItem mi = new ToolStripMenuItem(check.Text);
                    mi.Checked = check.Checked;
                    mi.Click += delegate { check.Checked = !check.Checked; };
                    target.Add(mi);
                }
            }
            // no separator at either end
            while (target.Count > 0 && target[target.Count - 1] is ToolStripSeparator) target.RemoveAt(target.Count - 1);
            while (target.Count > 0 && target[0] is ToolStripSeparator) target.RemoveAt(0);
        }
    }
}
