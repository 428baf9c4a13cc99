using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsApplication1;

namespace zzEPG.Tests
{
    // A fresh home folder holding the program as the build lays it out, the main window opened
    // over it as Program.Main does, and the web-site stand-in the program reaches by http_proxy.
    static class TestHome
    {
        static string TestsDir { get { return Path.GetDirectoryName(typeof(TestHome).Assembly.Location); } }
        public static string ProgramDir { get { return Path.Combine(TestsDir, "program"); } }
        public static string StubsDir { get { return Path.GetFullPath(Path.Combine(TestsDir, "../../../../stubs")); } }

        public static string Fresh()
        {
            string home = Path.Combine(Path.GetTempPath(), "zzepg-test-" + Guid.NewGuid().ToString("N"));
            foreach (string f in Directory.GetFiles(ProgramDir, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(home, f.Substring(ProgramDir.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            return home;
        }

        public static Process StartProgram(string home, string args)
        {
            ProcessStartInfo si = new ProcessStartInfo("mono", "zzEPG.exe " + args);
            si.WorkingDirectory = home;
            si.UseShellExecute = false;
            si.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(si);
        }

        // The defaults Program.Main writes, the profile it opens, then the main window shown
        // (Form1_Shown runs ZZEPGStartUp(0)).
        public static zzEPGMainForm OpenMainForm(string home)
        {
            Site(); // Mono fixes the web proxy at the first request, which the start makes.
            zzEPGMainForm.zzEPGdirectory = home;
            Directory.CreateDirectory(home + "/ProgramPictures");
            Directory.CreateDirectory(home + "/LocalCache");
            WriteDefault(home, "filters.xml", WindowsApplication1.Properties.Resources.filters);
            WriteDefault(home, "channels.xml", WindowsApplication1.Properties.Resources.channels);
            WriteDefault(home, "channelGroups.xml", WindowsApplication1.Properties.Resources.channelGroups);
            WriteDefault(home, "zzepg.xml", WindowsApplication1.Properties.Resources.zzepg);
            Program.profile = new AMS.Profile.Xml(home + "\\Data\\zzepg.xml");
            zzEPGMainForm form = new zzEPGMainForm();
            form.Show();
            Pump(300);
            return form;
        }

        // Quits as the main menu's quit does (allowQuiting: FormClosing saves, frees the hot keys
        // and disposes the tray icon); the windows left open go with it.
        public static void Close(zzEPGMainForm form)
        {
            typeof(zzEPGMainForm).GetField("allowQuiting", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            form.Close();
            form.Dispose();
            foreach (Form open in new System.Collections.ArrayList(Application.OpenForms)) open.Close();
            Pump(200);
        }

        static System.Windows.Forms.Timer dismisser;
        // Closes (Cancel) every modal window the program opens from now on, as a user would.
        public static void DismissDialogs()
        {
            if (dismisser != null) return;
            dismisser = new System.Windows.Forms.Timer();
            dismisser.Interval = 200;
            dismisser.Tick += delegate
            {
                foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
                    if (open.Modal) open.Close();
            };
            dismisser.Start();
        }

        [System.Runtime.InteropServices.DllImport("libc")] static extern int dup(int fd);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int dup2(int fd, int fd2);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int open(string path, int flags, int mode);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int close(int fd);

        // What the desktop-API stand-in prints on standard error while the action runs: the keys
        // and messages sent to other windows.
        public static string StandardError(Action action)
        {
            string file = Path.GetTempFileName();
            int saved = dup(2), fd = open(file, 1 | 0x400, 0); // O_WRONLY | O_APPEND
            dup2(fd, 2); close(fd);
            try { action(); }
            finally { dup2(saved, 2); close(saved); }
            return File.ReadAllText(file);
        }

        public static string Text(object form, string control) { return ((Control)Field(form, control)).Text; }

        static void WriteDefault(string home, string name, string content)
        {
            if (!File.Exists(home + "/Data/" + name)) File.WriteAllText(home + "/Data/" + name, content + Environment.NewLine);
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            // Mono's DoEvents raises no Application.Idle; the message loop's idle pass is raised by hand.
            MethodInfo idle = typeof(Application).GetMethod("RaiseIdle", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            while (DateTime.Now < end) { Application.DoEvents(); idle.Invoke(null, new object[] { EventArgs.Empty }); Thread.Sleep(10); }
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type t = target as Type ?? target.GetType();
            MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try { return m.Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static object Field(object target, string name)
        {
            Type t = target as Type ?? target.GetType();
            return t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target is Type ? null : target);
        }

        static string siteData;
        // The web-site stand-in, one for the test run, on a free port of 127.0.0.1; returns its data folder.
        public static string Site()
        {
            if (siteData != null) return siteData;
            siteData = Path.Combine(Path.GetTempPath(), "zzepg-site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(siteData + "/listings");
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start(); int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port; listener.Stop();
            string script = StubsDir + "/site/site.py";
            Process server = Process.Start(new ProcessStartInfo("sh", "-c \"exec python3 '" + script + "' --port " + port + " --data '" + siteData + "' >/dev/null 2>&1\"") { UseShellExecute = false });
            EventHandler stop = delegate { if (!server.HasExited) server.Kill(); };
            AppDomain.CurrentDomain.DomainUnload += stop;
            AppDomain.CurrentDomain.ProcessExit += stop;
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            for (int i = 0; i < 50; i++)
            {
                try { using (new System.Net.Sockets.TcpClient("127.0.0.1", port)) break; } catch (Exception) { Thread.Sleep(100); }
            }
            return siteData;
        }

        // The feed with the programmes named title starting half an hour later, so that the one a
        // test expects next never starts during the test, whatever the minute.
        public static string StartLater(string feed, string title)
        {
            return System.Text.RegularExpressions.Regex.Replace(feed, "(" + title + "</title>.*?<starttime>)([^<]+)",
                m => m.Groups[1].Value + System.Xml.XmlConvert.ToString(DateTime.Parse(m.Groups[2].Value).AddMinutes(30), "yyyy-MM-ddTHH:mm:ss"));
        }

        // Listings as the web site serves them: channels M1, M2 and Duna, each with programmes from
        // two hours ago to two hours ahead, in UTC+1 as the feed gives them (usersTimezone +1).
        public static void Listings(string dir)
        {
            DateTime h = DateTime.Now.Date.AddHours(DateTime.Now.Hour);
            System.Text.StringBuilder tv = new System.Text.StringBuilder(), ev = new System.Text.StringBuilder();
            string[] channels = { "M1", "M2", "Duna" };
            for (int c = 0; c < channels.Length; c++)
            {
                tv.Append("<tv><id>c" + c + "</id><name>" + channels[c] + "</name></tv>");
                for (int i = -2; i < 2; i++)
                    ev.Append("<event><channelid>c" + c + "</channelid><filmid>" + (i == 0 ? "f1" : "0") + "</filmid><title>" + channels[c] + " műsor " + (i + 2)
                        + "</title><genre>hír</genre><info>Leírás " + i + "</info><starttime>" + System.Xml.XmlConvert.ToString(h.AddHours(i), "yyyy-MM-ddTHH:mm:ss")
                        + "</starttime><endtime>" + System.Xml.XmlConvert.ToString(h.AddHours(i + 1), "yyyy-MM-ddTHH:mm:ss") + "</endtime></event>");
            }
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(dir)) File.Delete(f);
            File.WriteAllText(dir + "/tvradiochannels_1.xml", "<EPGDataSet>" + tv + "</EPGDataSet>");
            File.WriteAllText(dir + "/tvfilms_1.xml", "<EPGDataSet><film><id>f1</id><origtitle>Original</origtitle><description>Film leírás</description><staff>Rendező</staff></film></EPGDataSet>");
            File.WriteAllText(dir + "/tvradioguide_1.xml", "<EPGDataSet>" + ev + "</EPGDataSet>");
        }
    }
}
