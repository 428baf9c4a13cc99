using System;
using System.Diagnostics;
using System.IO;

namespace zzEPG.Tests
{
    // A fresh home folder holding the program as the build lays it out.
    static class TestHome
    {
        public static string ProgramDir { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "program"); } }

        public static string Fresh(bool withDefaults)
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
    }
}
