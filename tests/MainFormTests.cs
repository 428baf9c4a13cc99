/*
 * Tests the main window's start-up, its channel stepping, its layout, its hot keys, the conversion
 * of old filters, and the hand-over between two running copies. HomeWithChannels writes a
 * channels.xml with four channels whose guide, favourite and programme-watcher flags differ, plus
 * an empty channelGroups.xml, so the first start has to build the default groups itself. Group
 * then reads a group back from the shared dataset as name=order pairs. Most tests open a form on
 * such a home and check infoChannelLabel; the last test starts real processes and watches the
 * settings file.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;

namespace zzEPG.Tests
{
    // The main window's start-up (ZZEPGStartUp), its channel buttons and the command line a later
    // start hands on.
    public class MainFormTests
    {
        static string HomeWithChannels()
        {
            string home = TestHome.Fresh();
            string ch = "";
            // name, in the guide, favourite, in the programme watcher
            foreach (string[] c in new string[][] { new[] { "Zeta", "true", "true", "true" }, new[] { "Alfa", "true", "false", "true" },
                                                    new[] { "Gamma", "false", "false", "true" }, new[] { "Beta", "true", "true", "false" } })
            {
                // Channels are written as Zeta, Alfa, Gamma, Beta, out of name order, so any
                // sorted order in the groups comes from the start-up. Only Gamma is left out of
                // the guide, only Beta is left out of the programme watcher, and Zeta and Beta are
                // the favourites.
                ch += "<channels><name>" + c[0] + "</name><favorite>" + c[2] + "</favorite><visibleInProgramWatcher>" + c[3]
                    + "</visibleInProgramWatcher><visibleInTVGuide>" + c[1] + "</visibleInTVGuide><useInThisSession>true</useInThisSession></channels>";
            }
            File.WriteAllText(home + "/Data/channels.xml", "<EPGDataSet>" + ch + "</EPGDataSet>");
            // The empty channelGroups.xml leaves no group to load, which is what makes the start
            // build the groups.
            File.WriteAllText(home + "/Data/channelGroups.xml", "<EPGDataSet />");
            return home;
        }

        static string Group(string name)
        {
            string s = "";
            // Rows are sorted by orderNumber and joined as name=order with spaces, for example
            // "Beta=0 Zeta=1". A group without rows gives an empty string.
            foreach (DataRow r in zzEPGMainForm.EPGDataSetCONN.Tables["channelGroups"].Select("groupName = '" + name + "'", "orderNumber asc"))
                s += r["channelName"] + "=" + r["orderNumber"] + " ";
            return s.Trim();
        }

        [Fact]
        public void FirstRunBuildsTheDefaultGroupsInNameOrderAndSavesThem()
        {
            string home = HomeWithChannels();
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            // The channel-watcher and guide groups hold the three guide channels, Kedvencek holds
            // the two favourites, and Műsorfigyelő holds the three watcher channels, each numbered
            // from 0 in name order. The Műsoroló group is checked only in the saved file.
            Assert.Equal("Alfa=0 Beta=1 Zeta=2", Group("Csatornafigyelő"));
            Assert.Equal("Alfa=0 Beta=1 Zeta=2", Group("Műsorújság"));
            Assert.Equal("Beta=0 Zeta=1", Group("Kedvencek"));
            Assert.Equal("Alfa=0 Gamma=1 Zeta=2", Group("Műsorfigyelő"));
            Assert.Contains("<groupName>Műsoroló</groupName>", File.ReadAllText(home + "/Data/channelGroups.xml"));
            // The window opens on Alfa, the channel with order number 0.
            Assert.Equal("Alfa", TestHome.Text(f, "infoChannelLabel"));
            TestHome.Close(f);
        }

        [Fact]
        public void ChannelButtonsStepThroughTheGroupAndWrapAround()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(HomeWithChannels());
            Button next = (Button)TestHome.Field(f, "button2"), prev = (Button)TestHome.Field(f, "button3");
            // With Alfa=0, Beta=1 and Zeta=2, button2 steps to the next lower number and wraps
            // from 0 to the last, giving Alfa, Zeta, Beta. Two presses of button3 then step back
            // up, Beta, Zeta, Alfa, wrapping from the last number to 0.
            next.PerformClick();
            Assert.Equal("Zeta", TestHome.Text(f, "infoChannelLabel"));
            next.PerformClick();
            Assert.Equal("Beta", TestHome.Text(f, "infoChannelLabel"));
            prev.PerformClick();
            prev.PerformClick();
            Assert.Equal("Alfa", TestHome.Text(f, "infoChannelLabel"));
            TestHome.Close(f);
        }

        [Fact]
        public void WideningTheWindowWidensTheInfoLinesToThePictureHoldersPlace()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(HomeWithChannels());
            Control time = (Control)TestHome.Field(f, "infoTimeBack");
            // The gap between the time strip and its parent's right edge must stay the same after
            // the window widens by 200. So the strip grows with the window, and the programme info
            // label ends where the strip does.
            int gap = time.Parent.ClientSize.Width - time.Right;
            f.Width += 200;
            TestHome.Pump(200);
            TestHome.Call(f, "UpdateCurrentProgramInfo");
            Assert.Equal(gap, time.Parent.ClientSize.Width - time.Right);
            Assert.Equal(time.Right, ((Control)TestHome.Field(f, "programInfoLabel")).Right);
            TestHome.Close(f);
        }

        [Fact]
        public void HotKeysPageUpStepsToTheNextChannelAnd3OpensTheGuide()
        {
            zzEPGMainForm f = TestHome.OpenMainForm(HomeWithChannels());
            // WM_HOTKEY as Windows sends it for Ctrl+Shift+Alt+PageUp and Ctrl+Alt+3 (ids of RegisterKeys)
            TestHome.Call(f, "WndProc", Message.Create(f.Handle, 0x0312, (IntPtr)0x71, (IntPtr)((int)Keys.PageUp << 16 | 7)));
            Assert.Equal("Zeta", TestHome.Text(f, "infoChannelLabel"));
            TestHome.Call(f, "WndProc", Message.Create(f.Handle, 0x0312, (IntPtr)0x7b, (IntPtr)((int)Keys.D3 << 16 | 3)));
            TestHome.Pump(1500);
            Assert.True(zzEPGMainForm.EPGWindowExists);
            TestHome.Close(f);
        }

        [Fact]
        public void LegacyFiltersBecomeProgramFilterRules()
        {
            string home = TestHome.Fresh();
            File.WriteAllText(home + "/Data/filters.xml", "<EPGDataSet>"
                + "<filters><name>Sport</name><title1>*news;sport*</title1><inverseTitle1>false</inverseTitle1><channel1>M1</channel1><inverseChannel1>true</inverseChannel1><rating>3</rating></filters>"
                + "<filters><name>Üres</name><title1></title1><rating>2</rating></filters></EPGDataSet>");
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            DataTable pf = zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"];
            // Only Sport becomes a rule; the Üres filter, whose title is empty, gives none.
            Assert.Equal(1, pf.Rows.Count);
            Assert.Equal("Sport", pf.Rows[0]["Name"]);
            // In this example the title's asterisks are gone, its two words are joined by ¸, and
            // the inverted channel condition becomes isnot. Conditions are joined by ¬, and the
            // rating 3 leads the effect.
            Assert.Equal("name·contains·news¸sport¬channel·isnot·M1", pf.Rows[0]["Rule"]);
            Assert.Equal("3¬#¬", pf.Rows[0]["Effect"]);
            Assert.Contains("name·contains·news¸sport", File.ReadAllText(home + "/Data/programFilters.xml"));
            TestHome.Close(f);
        }

        [Fact]
        public void ASecondStartHandsItsArgumentToTheRunningCopy()
        {
            // The running copy starts hidden in the tray; a later start's argument brings it back.
            string home = TestHome.Fresh();
            string zz = home + "/Data/zzepg.xml";
            // The default settings from the resources are written with a trailing newline, so that
            // LastStateMinimized can be set to True in the file before the first copy starts.
            File.WriteAllText(zz, WindowsApplication1.Properties.Resources.zzepg + Environment.NewLine);
            new AMS.Profile.Xml(zz).SetValue("main", "LastStateMinimized", "True");
            Process first = TestHome.StartProgram(home, "");
            try
            {
                // Waits up to 60 half-seconds, 30 seconds in all, for a uid entry to appear in the
                // settings file. It then waits four more seconds before checking that the file
                // still records the copy as minimized.
                for (int i = 0; i < 60 && !File.ReadAllText(zz).Contains("\"uid\">zz"); i++) Thread.Sleep(500);
                Thread.Sleep(4000);
                Assert.Contains("\"LastStateMinimized\">True<", File.ReadAllText(zz));
                // The second start must hand over mutasd and exit within 30 seconds. The running
                // copy then has up to 20 seconds to write LastStateMinimized False, and it must
                // still be running.
                Process second = TestHome.StartProgram(home, "mutasd");
                Assert.True(second.WaitForExit(30000));
                for (int i = 0; i < 40 && !File.ReadAllText(zz).Contains("\"LastStateMinimized\">False<"); i++) Thread.Sleep(500);
                Assert.Contains("\"LastStateMinimized\">False<", File.ReadAllText(zz));
                Assert.False(first.HasExited);
            }
            finally { if (!first.HasExited) first.Kill(); }
        }
    }
}
