using System;
using System.IO;
using WindowsApplication1;
using Xunit;

namespace zzEPG.Tests
{
    public class ListingsTests
    {
        [Fact]
        public void DownloadRebuildsChannelsAndMainWindowShowsCurrentProgramme()
        {
            string site = TestHome.Site();
            TestHome.Listings(site + "/listings");
            // events without a film id
            string guide = site + "/listings/tvradioguide_1.xml";
            File.WriteAllText(guide, File.ReadAllText(guide).Replace("<filmid>0</filmid>", ""));
            string home = TestHome.Fresh();
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            try
            {
                TestHome.Call(f, "downloadAndUpdateTVPrograms");
                TestHome.Pump(500);

                // The user's channel numbers and ticks stay; a channel missing from the feed is kept, off.
                System.Data.DataSet channels = new System.Data.DataSet();
                channels.ReadXml(home + "/Data/channels.xml");
                Assert.Equal("1", channels.Tables[0].Select("name = 'M1'")[0]["number"]);
                Assert.Equal("true", channels.Tables[0].Select("name = 'M1'")[0]["favorite"]);
                Assert.Equal("false", channels.Tables[0].Select("name = 'TV2'")[0]["useInThisSession"]);
                Assert.DoesNotContain("M1 műsor", File.ReadAllText(home + "/Data/EPG.xml"));

                // The listings come back from the encrypted EPG.xml into the main window, on the
                // channel the next button steps to among the reloaded channels.
                TestHome.Call(f, "setChannelTo", "M1");
                ((System.Windows.Forms.Button)TestHome.Field(f, "button2")).PerformClick();
                Assert.Equal("Duna", TestHome.Text(f, "infoChannelLabel"));
                TestHome.Call(f, "LoadCurrentNextFavFromFile");
                TestHome.Pump(500);
                TestHome.Call(f, "UpdateCurrentProgramInfo");
                Assert.Equal("Duna műsor 2", TestHome.Text(f, "label1"));
                Assert.StartsWith("(hír)", TestHome.Text(f, "programInfoLabel"));
                Assert.Equal(DateTime.Now.Hour + ":00 - " + DateTime.Now.AddHours(1).Hour + ":00", TestHome.Text(f, "currentStartLabel"));
                TestHome.Call(f, "changeToNextFavChannel"); // the reloaded channels have a favourite flag
            }
            finally { TestHome.Close(f); }
        }

        [Fact]
        public void EmptyDownloadKeepsTheOldListings()
        {
            string site = TestHome.Site();
            TestHome.Listings(site + "/listings");
            string home = TestHome.Fresh();
            zzEPGMainForm f = TestHome.OpenMainForm(home);
            try
            {
                TestHome.Call(f, "downloadAndUpdateTVPrograms");
                string before = File.ReadAllText(home + "/Data/EPG.xml");
                // A feed with no files: the feed message, no error report, the listings stay.
                foreach (string l in Directory.GetFiles(site + "/listings")) File.Delete(l);
                TestHome.DismissDialogs();
                TestHome.Call(f, "downloadAndUpdateTVPrograms");
                Assert.False(File.Exists(home + "/Data/errorlog.txt"));
                Assert.Equal(before, File.ReadAllText(home + "/Data/EPG.xml"));
                TestHome.Listings(site + "/listings");
                // A feed whose guide cannot be read: UpdatePrograms fails and puts the old EPG.xml back.
                File.WriteAllText(site + "/listings/tvradioguide_1.xml", "<EPGDataSet><event>");
                TestHome.Call(f, "downloadAndUpdateTVPrograms");
                Assert.Equal(before, File.ReadAllText(home + "/Data/EPG.xml"));
                // A failure after the new EPG.xml is written (a damaged EPGUpdate.xml) puts the old one back too.
                TestHome.Listings(site + "/listings");
                File.WriteAllText(site + "/listings/tvradioguide_1.xml", File.ReadAllText(site + "/listings/tvradioguide_1.xml").Replace("műsor", "adás"));
                File.WriteAllText(home + "/Data/EPGUpdate.xml", "<profile>");
                TestHome.Call(f, "downloadAndUpdateTVPrograms");
                Assert.Equal(before, File.ReadAllText(home + "/Data/EPG.xml"));
                TestHome.Pump(500);
                // A cut-off EPG.xml is read as far as it goes.
                byte[] cut = File.ReadAllBytes(home + "/Data/EPG.xml");
                Array.Resize(ref cut, cut.Length - 3);
                File.WriteAllBytes(home + "/Data/EPG.xml", cut);
                TestHome.Call(f, "LoadCurrentNextFavFromFile");
                Assert.NotEmpty(Programs.GetCurrentQuery(""));
            }
            finally { TestHome.Close(f); }
        }
    }
}
