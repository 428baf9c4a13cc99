/*
 * Starts the real program under mono in a fresh home and waits for it to write its default data
 * files and a uid beginning with "zz", then checks it is still running. The second test quits the
 * main window and checks that the tray icon was disposed before FormClosed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace zzEPG.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOnEmptyHomeWritesDefaultsAndUid()
        {
            string home = TestHome.Fresh();
            Process p = TestHome.StartProgram(home, "");
            try
            {
                string zz = Path.Combine(home, "Data", "zzepg.xml");
                // Polls for up to 60 × 500 ms = 30 s for the uid to appear.
                for (int i = 0; i < 60 && !(File.Exists(zz) && File.ReadAllText(zz).Contains("\"uid\">zz")); i++) Thread.Sleep(500);
                Assert.Contains("\"uid\">zz", File.ReadAllText(zz));
                Assert.True(File.Exists(Path.Combine(home, "Data", "channels.xml")));
                Assert.True(File.Exists(Path.Combine(home, "Data", "channelGroups.xml")));
                // The extra 3 s show that the program keeps running after writing its files.
                Thread.Sleep(3000);
                Assert.False(p.HasExited);
            }
            finally { if (!p.HasExited) p.Kill(); }
        }

        [Fact]
        public void QuitDisposesTheTrayIconBeforeTheWindowCloses()
        {
            WindowsApplication1.zzEPGMainForm f = TestHome.OpenMainForm(TestHome.Fresh());
            bool iconGone = false, goneAtClose = false;
            ((System.ComponentModel.Component)TestHome.Field(f, "zzEPGnotifyIcon")).Disposed += delegate { iconGone = true; };
            // iconGone is copied at FormClosed time, so the check holds only if disposal came
            // first.
            f.FormClosed += delegate { goneAtClose = iconGone; };
            TestHome.Close(f);
            Assert.True(goneAtClose);
        }
    }
}
