// Stand-in for TweenLibrary (a control-sliding animation helper): moves a control from where it
// is to a target location over a fixed number of frames driven by a Windows Forms timer.
using System;
using System.Drawing;
using System.Windows.Forms;

public class TweenLibrary
{
    private const int Frames = 20;
    private Timer timer;
    private Control target;
    private Point from, to;
    private string animation;
    private int frame;

    /// <summary>Starts moving the control to (destX, destY); animType is "linear", "easeincubic"
    /// or "easeoutcubic"; speed is the timer interval of one frame in milliseconds.</summary>
    public void startTweenEvent(Control control, int destX, int destY, string animType, int speed)
    {
        if (timer != null) timer.Stop();
        target = control;
        from = control.Location;
        to = new Point(destX, destY);
        animation = (animType ?? "linear").ToLowerInvariant();
        frame = 0;
        timer = new Timer();
        timer.Interval = Math.Max(1, speed);
        timer.Tick += Step;
        timer.Start();
    }

    public bool getTweenTimerEnabled()
    {
        return timer != null && timer.Enabled;
    }

    private void Step(object sender, EventArgs e)
    {
        if (target == null || target.IsDisposed)
        {
            Stop();
            return;
        }
        frame++;
        double t = (double)frame / Frames, k;
        switch (animation)
        {
            case "easeincubic": k = t * t * t; break;
            case "easeoutcubic": k = 1 - Math.Pow(1 - t, 3); break;
            default: k = t; break;
        }
        target.Location = new Point(from.X + (int)Math.Round((to.X - from.X) * k), from.Y + (int)Math.Round((to.Y - from.Y) * k));
        if (frame >= Frames) Stop();
    }

    private void Stop()
    {
        timer.Stop();
        timer.Dispose();
    }
}
