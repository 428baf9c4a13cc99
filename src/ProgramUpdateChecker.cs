/*
 * Asks a web endpoint for the newest version number and changelog, compares that number with the
 * executing assembly's version, and either tells the user they are up to date or opens the update
 * window and waits for it to close. The reply is parsed as two blocks, each opened by "<p>\n" and
 * closed by "\n</p>", holding the version and then the changelog. Any exception aborts the check
 * and is logged only when handleExceptions is set. Only a check that completes without an
 * exception records the current year-week in the settings file.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

namespace WindowsApplication1
{
    public class ProgramUpdateChecker {
        /// <summary>
        /// When true, a message box is also shown when no newer version exists; when false, that
        /// outcome is silent.
        /// </summary>
        public bool showNoNewVersionWindow = false;
        /// <summary>
        /// When true, a failed check is written to the error log and offered as a bug report
        /// through Utils.logException.
        /// </summary>
        public bool handleExceptions = false;

        public void DoUpdateCheck() {
            bool success = false;
            
            try {
                AMS.Profile.Xml XMLSettings = new AMS.Profile.Xml(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml");

                // The query string carries the ISO year, the two-digit week number from
                // Utils.WeekNumber and the product version.
                string url = "http://epgsite.example/zzepg/update.php?k=" + DateTime.Now.Year.ToString() + "-" + Utils.WeekNumber(DateTime.Now).ToString("00") + "_" + Application.ProductVersion;
                WebClient http = new WebClient();
                string data = http.DownloadString(url);
                if (data != "") {
                    int p1 = data.IndexOf("<p>\n");
                    int p2 = data.IndexOf("\n</p>");
                    if (p1 > -1 && p2 > -1) {
                        string newVersion = data.Substring(p1 + "<p>\n".Length, p2 - p1 - "<p>\n".Length);

                        string curVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        string[] newVersionV = newVersion.Split('.');
                        string[] curVersionV = curVersion.Split('.');

                        bool newVersionAvailable = false;
                        if (Int32.Parse(newVersionV[0]) > Int32.Parse(curVersionV[0])) {
                            newVersionAvailable = true;
                        } else if (Int32.Parse(newVersionV[1]) > Int32.Parse(curVersionV[1]) && Int32.Parse(newVersionV[0]) >= Int32.Parse(curVersionV[0])) {
                            newVersionAvailable = true;
                        } else if (Int32.Parse(newVersionV[2]) > Int32.Parse(curVersionV[2]) && Int32.Parse(newVersionV[1]) >= Int32.Parse(curVersionV[1]) && Int32.Parse(newVersionV[0]) >= Int32.Parse(curVersionV[0])) {
                            newVersionAvailable = true;
                        } else if (Int32.Parse(newVersionV[3]) > Int32.Parse(curVersionV[3]) && Int32.Parse(newVersionV[2]) >= Int32.Parse(curVersionV[2]) && Int32.Parse(newVersionV[1]) >= Int32.Parse(curVersionV[1]) && Int32.Parse(newVersionV[0]) >= Int32.Parse(curVersionV[0])) {
                            newVersionAvailable = true;
                        }

                        if (!newVersionAvailable) {
                            if (showNoNewVersionWindow) {
                                System.Windows.Forms.MessageBox.Show("A legfrissebb verziót használod.");

                            }
                        } else {
                            // Skips the closing "\n</p>" plus the newline after it, six characters
                            // in all, so the rest of the reply should begin with the changelog
                            // block.
                            string changelog = data.Substring(p2 + "\n</p>\n".Length);
                            if (changelog != "") {
                                int p11 = changelog.IndexOf("<p>\n");
                                int p22 = changelog.IndexOf("\n</p>");
                                // If the changelog block lacks either marker, an index is -1 and
                                // Substring throws, which sends control to the catch and leaves
                                // the week unrecorded.
                                changelog = changelog.Substring(p11 + "<p>\n".Length, p22 - p11 - "<p>\n".Length);


                                zzEPGMainForm.updateWindow = new updateForm();
                                zzEPGMainForm.updateWindow.updateNewVersion = newVersion;
                                zzEPGMainForm.updateWindow.updateChangelog = changelog.Replace("\n", Environment.NewLine);
                                zzEPGMainForm.updateWindow.Show();

                                // Keeps pumping window messages while blocking this method until
                                // the update window is hidden, so the update form stays responsive
                                // and the success flag is set only after it closes.
                                do {
                                    Application.DoEvents();
                                } while (zzEPGMainForm.updateWindow.Visible);
                            }
                        }
                    }
                }
                http.Dispose();
                success = true;
            } catch (Exception ex) {
                if (handleExceptions) {
                    Utils.logException(ex, true);
                }
                success = false;
            }

            // Reached after an up-to-date result as well as after an update offer; the value is
            // stored as year plus two-digit week, e.g. "2024-07".
            if (success) {
                int thisWeek = Utils.WeekNumber(DateTime.Now);

                AMS.Profile.Xml XMLSettings = new AMS.Profile.Xml(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml");
                XMLSettings.SetValue("main", "lastSuccessfullUpdateChecksWeek2", (DateTime.Now.Year.ToString() + "-" + thisWeek.ToString("00"))); //megjegyazzuk, hogy ezen a heten lekerdeztuk a frissitest utoljara
            }
        }
    }
}
