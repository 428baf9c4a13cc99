// Stand-in for JCS.FingerPrint (a machine fingerprint library): the BIOS, base and MAC ids
// chosen by the Use* switches (Program.Main turns the others off) are read from the DMI files,
// machine name, OS version and MAC addresses, hashed, and Value gives ReturnLength hex
// characters of the hash.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace JCS
{
    public class FingerPrint
    {
        /// <summary>
        /// UseCpuID, UseDiskID and UseVideoID are never read in this stub, so those ids never enter
        /// the hash whatever they are set to.
        /// </summary>
        public bool UseCpuID = true, UseBiosID = true, UseDiskID = true, UseBaseID = true, UseVideoID = true, UseMacID = true;
        public int ReturnLength = 8;

        public string Value
        {
            get
            {
                if (ReturnLength < 1) throw new ArgumentOutOfRangeException("ReturnLength");
                StringBuilder ids = new StringBuilder();
                if (UseBiosID) ids.Append("BIOS>").Append(Dmi("bios_vendor")).Append(Dmi("bios_version")).Append(Dmi("bios_date"));
                if (UseBaseID) ids.Append("BASE>").Append(Dmi("board_vendor")).Append(Dmi("board_name")).Append(Environment.MachineName).Append(Environment.OSVersion.VersionString);
                if (UseMacID) ids.Append("MAC>").Append(Macs());

                StringBuilder hex = new StringBuilder();
                byte[] data = Encoding.UTF8.GetBytes(ids.ToString());
                using (SHA256 sha = SHA256.Create())
                {
                    while (hex.Length < ReturnLength)
                    {
                        data = sha.ComputeHash(data);
                        foreach (byte b in data) hex.Append(b.ToString("X2"));
                    }
                }
                return hex.ToString(0, ReturnLength);
            }
        }

        private static string Dmi(string name)
        {
            try
            {
                string p = "/sys/class/dmi/id/" + name;
                return File.Exists(p) ? File.ReadAllText(p).Trim() : "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static string Macs()
        {
            List<string> macs = new List<string>();
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (n.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                string mac = n.GetPhysicalAddress().ToString();
                if (mac != "" && !macs.Contains(mac)) macs.Add(mac);
            }
            macs.Sort(StringComparer.Ordinal);
            return string.Join(",", macs.ToArray());
        }
    }
}
