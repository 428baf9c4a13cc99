// Stand-in for VistaStyleProgressBar.ProgressBar (a gradient progress bar control): draws the
// part Value takes between MinValue and MaxValue as a StartColor-to-EndColor gradient over
// BackgroundColor; Animate runs a light glow across the bar.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VistaStyleProgressBar
{
    public class ProgressBar : Control
    {
        private int value, minValue, maxValue = 100, glow = -1;
        private bool animate;
        private BorderStyle borderStyle = BorderStyle.FixedSingle;
        private Color startColor = Color.FromArgb(0, 211, 40), endColor = Color.FromArgb(0, 140, 30), backgroundColor = Color.FromArgb(201, 201, 201);
        private Timer glowTimer;

        public ProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(minValue, Math.Min(maxValue, value)); Invalidate(); }
        }

        public int MinValue
        {
            get { return minValue; }
            set { minValue = value; if (maxValue < value) maxValue = value; Value = this.value; }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; if (minValue > value) minValue = value; Value = this.value; }
        }

        public Color StartColor
        {
            get { return startColor; }
            set { startColor = value; Invalidate(); }
        }

        public Color EndColor
        {
            get { return endColor; }
            set { endColor = value; Invalidate(); }
        }

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        public BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public bool Animate
        {
            get { return animate; }
            set
            {
                animate = value;
                if (animate && glowTimer == null)
                {
                    glowTimer = new Timer();
                    glowTimer.Interval = 30;
                    glowTimer.Tick += delegate { glow = glow > Width ? -Width / 4 : glow + 4; Invalidate(); };
                }
                if (glowTimer != null) glowTimer.Enabled = animate;
                if (!animate) glow = -1;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            using (SolidBrush back = new SolidBrush(backgroundColor)) g.FillRectangle(back, r);
            int range = maxValue - minValue;
            int w = range <= 0 ? 0 : (int)((long)r.Width * (value - minValue) / range);
            if (w > 0 && r.Height > 0)
            {
                Rectangle bar = new Rectangle(r.X, r.Y, w, r.Height);
                using (LinearGradientBrush b = new LinearGradientBrush(new Rectangle(r.X, r.Y, Math.Max(1, r.Width), r.Height), startColor, endColor, LinearGradientMode.Horizontal))
                {
                    g.FillRectangle(b, bar);
                }
                if (animate && glow >= -Width / 4)
                {
                    Rectangle gr = Rectangle.Intersect(bar, new Rectangle(glow, r.Y, Math.Max(1, Width / 4), r.Height));
                    if (gr.Width > 0)
                    {
                        using (SolidBrush light = new SolidBrush(Color.FromArgb(90, Color.White))) g.FillRectangle(light, gr);
                    }
                }
            }
            if (borderStyle == BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(g, r, Color.Gray, ButtonBorderStyle.Solid);
            }
            else if (borderStyle == BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && glowTimer != null) glowTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
