// Stand-in for AxInterop.WMPLib (the Windows Media Player ActiveX control): a plain Control that
// keeps the URL, the play state and the volume and draws them; it plays nothing (no media engine
// here). As in the player, setting URL starts it.
using System;
using System.Drawing;
using System.Windows.Forms;
using WMPLib;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control
    {
        private string url = "";
        private string state = "";
        private readonly Controls controls;
        private readonly Settings playerSettings = new Settings();

        public AxWindowsMediaPlayer()
        {
            controls = new Controls(this);
            BackColor = Color.Black;
            ForeColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public string URL
        {
            get { return url; }
            // Here only the drawn label changes; the real control loads the media at URL and,
            // while settings.autoStart is on (its default), starts playing it.
            set
            {
                url = value ?? "";
                SetState(url == "" ? "" : "Lejátszás");
            }
        }

        public IWMPControls Ctlcontrols
        {
            get { return controls; }
        }

        public IWMPSettings settings
        {
            get { return playerSettings; }
        }

        private void SetState(string newState)
        {
            state = newState;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = url == "" ? "" : url + Environment.NewLine + state;
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        private class Controls : IWMPControls
        {
            private readonly AxWindowsMediaPlayer owner;

            public Controls(AxWindowsMediaPlayer owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// play, pause and stop only swap the drawn label in this stub; no sound or video comes
            /// out, unlike the real control.
            /// </summary>
            public void play()
            {
                if (owner.url != "") owner.SetState("Lejátszás");
            }

            public void pause()
            {
                if (owner.state == "Lejátszás") owner.SetState("Szünet");
            }

            public void stop()
            {
                if (owner.url != "") owner.SetState("Leállítva");
            }
        }

        private class Settings : IWMPSettings
        {
            private int vol = 50;

            public int volume
            {
                get { return vol; }
                set { vol = Math.Max(0, Math.Min(100, value)); }
            }
        }
    }
}
