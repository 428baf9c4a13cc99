/*
 * Starts the EPG application and keeps it to one running instance. Main records the startup folder
 * and writes default data files from embedded resources when they are missing. It refuses to start
 * if any required data file or library is still absent, then creates working folders and loads the
 * settings profile. On first run it builds a machine-based uid and stores it, rebuilding the
 * settings file from the defaults if that write fails. Finally it hands control to
 * SingleInstanceController, which routes a later launch's command line to the existing main form.
 * The static fields are shared state for the rest of the program.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Timers;
using AMS.Profile;
using System.Globalization;
using System.Security.Cryptography;
using Ionic.Zip;
using ComponentFactory.Krypton.Toolkit;
using Microsoft.Win32;

namespace WindowsApplication1
{
    /// <summary>
    /// Wraps the Visual Basic application framework so a second launch is routed to the running
    /// process instead of opening another window.
    /// </summary>
    public class SingleInstanceController : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        public SingleInstanceController()
        {
            // Single-instance mode is switched on here, before Run is called, so that a later
            // launch raises StartupNextInstance in this process.
            IsSingleInstance = true;
            StartupNextInstance += this_StartupNextInstance;
        }

        /// <summary>
        /// Hands a later launch's command-line argument to the existing main form; only the element
        /// at index 1 is used, and any further arguments are dropped.
        /// </summary>
        void this_StartupNextInstance(object sender, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventArgs e)
        {
            // MainForm is the zzEPGMainForm that OnCreateMainForm created, so this cast reaches
            // the same window the user already has open.
            zzEPGMainForm form = (MainForm as zzEPGMainForm);
            // With one element or fewer, requestFromCommandline keeps its earlier value.
            if (e.CommandLine.Count > 1) { form.requestFromCommandline = e.CommandLine[1]; }
        }

        protected override void OnCreateMainForm()
        {
            // The framework calls this during Run, which is why Main never creates the form
            // itself.
            MainForm = new zzEPGMainForm();
        }
    }



    static class Program
    {
        /// <summary>
        /// Public static counters with no logic attached to them here; other parts of the program
        /// own their meaning.
        /// </summary>
        public static int CacheQuery = 0;
        public static int CacheSuccess = 0;

        public static Color themeColor1;
        public static Color themeColor2;

        /// <summary>
        /// Set and cleared only by SystemEvents_SessionSwitch below.
        /// </summary>
        public static bool workstationIsLocked = false;
        public static bool contextMenuOpen = false;

        /// <summary>
        /// Holds the identifier read from or written to the "main" section of zzepg.xml during
        /// startup.
        /// </summary>
        public static string uid;

        /// <summary>
        /// True only when the OS major version is below 6; Main sets it once.
        /// </summary>
        public static bool useCFStyle;

        /// <summary>
        /// The false argument ignores the user's own regional overrides, so hu-HU formatting stays
        /// the same on every machine.
        /// </summary>
        public static CultureInfo myCI = new CultureInfo("hu-HU", false);
        /// <summary>
        /// Opened on zzepg.xml in Main and replaced with a new instance if the settings file has to
        /// be rebuilt.
        /// </summary>
        public static AMS.Profile.Xml profile;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            try
            {
                // CatchException makes UI-thread exceptions reach Application_ThreadException
                // instead of the default error dialog, which is why the handler is attached right
                // after.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);


                // Every later path in Main is built from this folder, so it must be set before the
                // file checks.
                zzEPGMainForm.zzEPGdirectory = Application.StartupPath;
                Application.EnableVisualStyles();

                // Major version 6 and above is treated as Vista or newer, in line with the message
                // below.
                if (Environment.OSVersion.Version.Major < 6)
                {
                    useCFStyle = true;
                }
                else { useCFStyle = false; }

                if (Environment.OSVersion.Version.Major >= 6)
                {
                    // The block below applies only to a portable install (portable.ver present)
                    // that runs from inside Program Files; it shows a message and quits.
                    if (File.Exists(Application.StartupPath + "\\portable.ver"))
                    {
                        if (Application.StartupPath.StartsWith(Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles)))
                        {
                            MessageBox.Show("Windows Vista vagy újabb operációs rendszer esetén nincs lehetőség a Program Files-ba menteni a beállításokat." + Environment.NewLine + Environment.NewLine + "Most a program kilép és lehetőséged van újratelepíteni a programot egy másik mappába, pl. C:\\zzEPG\\.", "Másik mappában jobb lenne", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                }



                // Each missing default file is created from its embedded resource. AppendText
                // creates the file because it does not exist yet. If the Data folder itself is
                // missing, the call throws and the outer catch logs the error.
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\filters.xml"))
                {
                    StreamWriter sw = File.AppendText(zzEPGMainForm.zzEPGdirectory + "\\Data\\filters.xml");
                    try
                    {
                        sw.WriteLine(Properties.Resources.filters);
                    }
                    finally
                    {
                        sw.Close();
                    }
                }


                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\channels.xml"))
                {
                    StreamWriter sw = File.AppendText(zzEPGMainForm.zzEPGdirectory + "\\Data\\channels.xml");
                    try
                    {
                        sw.WriteLine(Properties.Resources.channels);
                    }
                    finally
                    {
                        sw.Close();
                    }
                }


                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\channelGroups.xml"))
                {
                    StreamWriter sw = File.AppendText(zzEPGMainForm.zzEPGdirectory + "\\Data\\channelGroups.xml");
                    try
                    {
                        sw.WriteLine(Properties.Resources.channelGroups);
                    }
                    finally
                    {
                        sw.Close();
                    }
                }


                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml"))
                {
                    StreamWriter sw = File.AppendText(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml");
                    try
                    {
                        sw.WriteLine(Properties.Resources.zzepg);
                    }
                    finally
                    {
                        sw.Close();
                    }
                }


                // Any missing file clears this flag; startup aborts only when it ends up false.
                bool allFilesPresent = true;

                // No check returns early, so all of them run; a single missing item is enough to
                // abort.
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\channels.xml")) { allFilesPresent = false; }
                // Either filter file is accepted, and filters.xml was just seeded above, so this
                // check fails only if that write did not leave a file.
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\filters.xml") && !File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\programFilters.xml")) { allFilesPresent = false; }
                // EPG.xml and EPGUpdate.xml have no embedded default, so their absence cannot be
                // repaired here and always aborts startup.
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPGUpdate.xml")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml")) { allFilesPresent = false; }

                // The companion libraries are looked up by file name in the startup folder.
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\AMS.Profile.dll")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\ComponentFactory.Krypton.Toolkit.dll")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Interop.Shell32.dll")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Ionic.Zip.Reduced.dll")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\TaskScheduler.dll")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\AxInterop.WMPLib.dll")) { allFilesPresent = false; }
                if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Interop.WMPLib.dll")) { allFilesPresent = false; }

                if (!allFilesPresent)
                {
                    MessageBox.Show("A zzEPG-hez szükséges fájlok hiányoznak vagy sérültek." + Environment.NewLine + Environment.NewLine + "Kérlek próbáld meg újratelepíteni vagy kicsomagolni az összes fájlt, ami a programhoz tartozik. Ha így is hiányzik valami, akkor próbáld meg újra letölteni a programot, hátha megsérült letöltéskor.", "Valami hiányzik", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The folders are created only after the file checks pass, so an aborted start
                // leaves no new folders behind.
                if (!Directory.Exists(zzEPGMainForm.zzEPGdirectory + "\\ProgramPictures\\")) { Directory.CreateDirectory(zzEPGMainForm.zzEPGdirectory + "\\ProgramPictures\\"); }
                if (!Directory.Exists(zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\")) { Directory.CreateDirectory(zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\"); }
                if (!Directory.Exists(zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\")) { Directory.CreateDirectory(zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\"); }

                // The instance is created but not used again in this method.
                placeHolderForPalette placeHolderWindow = new placeHolderForPalette();


                profile = new AMS.Profile.Xml(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml");
                // An empty string is the default, so an empty result means no uid is stored yet
                // and one must be generated.
                uid = profile.GetValue("main", "uid", "");
                if (uid == String.Empty)
                {

                    // If the fingerprint throws, eight '#' characters stand in for it, so startup
                    // goes on.
                    try {
                        JCS.FingerPrint fingerPrint = new JCS.FingerPrint();

                        // Only the BIOS, base and MAC sources are switched on, and the requested
                        // length is 8.
                        fingerPrint.UseCpuID = false;
                        fingerPrint.UseBiosID = true;
                        fingerPrint.UseDiskID = false;
                        fingerPrint.UseBaseID = true;
                        fingerPrint.UseVideoID = false;
                        fingerPrint.UseMacID = true;
                        fingerPrint.ReturnLength = 8;
                        uid = fingerPrint.Value;
                    } catch (Exception) {
                        uid = "########";
                    }

                    // The final uid is "zz" + fingerprint + a 12-digit timestamp, two digits each
                    // for year, month, day, hour, minute and second. With the fallback the middle
                    // part is "########".
                    uid = "zz" + uid + DateTime.Now.ToString("yyMMddHHmmss");

                    // A failed write is taken to mean the settings file is damaged, and the
                    // recovery path below runs.
                    try
                    {
                        profile.SetValue("main", "uid", uid);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("A zzEPG beállításai sérültek." + Environment.NewLine + Environment.NewLine + "Ezt okozhatja rendszerhiba, vagy a számítógép szabálytalan vagy gyorsított (\"tuningolt\") leállítása. Most megpróbálom a sérült adatok helyére az alapbeállításokat betölteni.", "Valami sérült", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        // The damaged file is kept as zzepg.old. Any older .old file is deleted
                        // first because File.Move does not overwrite an existing target.
                        if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml"))
                        {
                            if (File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.old"))
                            {
                                File.Delete(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.old");
                            }
                            File.Move(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml", zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.old");
                        }

                        // After the move the file is gone, so the embedded defaults are written in
                        // its place.
                        if (!File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml"))
                        {
                            StreamWriter sw = File.AppendText(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml");
                            try
                            {
                                sw.WriteLine(Properties.Resources.zzepg);
                            }
                            finally
                            {
                                sw.Close();
                            }
                        }
                        // The profile is reopened on the rebuilt file so later reads and writes
                        // use the new contents.
                        profile = new AMS.Profile.Xml(zzEPGMainForm.zzEPGdirectory + "\\Data\\zzepg.xml");
                        uid = profile.GetValue("main", "uid", "");
                        // The uid is generated the same way as above, but this time a second write
                        // failure only shows a message. Startup still goes on to Run.
                        if (uid == String.Empty)
                        {
                            try {
                                JCS.FingerPrint fingerPrint = new JCS.FingerPrint();

                                fingerPrint.UseCpuID = false;
                                fingerPrint.UseBiosID = true;
                                fingerPrint.UseDiskID = false;
                                fingerPrint.UseBaseID = true;
                                fingerPrint.UseVideoID = false;
                                fingerPrint.UseMacID = true;
                                fingerPrint.ReturnLength = 8;
                                uid = fingerPrint.Value;
                            } catch (Exception) {
                                uid = "########";
                            }

                            uid = "zz" + uid + DateTime.Now.ToString("yyMMddHHmmss");

                            try
                            {
                                profile.SetValue("main", "uid", uid);
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Sajnos nem sikerült a helyreállítás." + Environment.NewLine + Environment.NewLine + "Kérlek távolítsd el a programot és telepítsd újra. Ha ez sem segít, kérlek küldj e-mailt a support@epgapp.example címre.", "Valami nagyon sérült", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }

                }

                // The array includes the executable path as its first element.
                String[] args = Environment.GetCommandLineArgs();

                SingleInstanceController controller = new SingleInstanceController();
                // Run blocks until the application exits. A second launch passes its arguments to
                // the first instance through StartupNextInstance.
                controller.Run(args);

            }
            catch (Exception ex)
            {
                // The framework's localized message text is matched in English and Hungarian. Any
                // other wording falls through to the general branch.
                if (ex.Message == "This single-instance application could not connect to the original instance." || //english
                    ex.Message == "Ez az egypéldányos alkalmazás nem tudott kapcsolódni az eredeti példányhoz.") //hungarian
                {
                    // This case is logged with false and followed by a message box. Every other
                    // exception is logged with true.
                    Utils.logException(ex, false);
                    MessageBox.Show("A program már valószínűleg fut, kérlek lépj ki belőle. Ha ez nem segít, próbáld meg újraindítani a Windowst. Ha elakadnál írj ide: support@epgapp.example - segítek.");
                }
                else
                {
                    Utils.logException(ex, true);
                }
            }
        }



        /// <summary>
        /// Tracks lock and unlock only; any other reason leaves workstationIsLocked unchanged.
        /// </summary>
        private static void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionLock)
            {
                workstationIsLocked = true;
            }
            else if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                workstationIsLocked = false;
            }
        }

        /// <summary>
        /// Builds a string of the requested length from cryptographic random bytes, one byte per
        /// output character.
        /// </summary>
        private static string CreateRandomPassword(int PasswordLength)
        {
            string _allowedChars = "abcdefghijkmnGHJKLMNOPQRSTUVWXYZ234567opqrstuoM4jBpAw39Qoo3aSGyLiYnFqi5wYSpL2vwxyzABCDEF89";
            byte[] randomBytes = new byte[PasswordLength];

            // Generate random data
            RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();
            // Fills every byte of the array, so each output position has its own random value.
            rngCsp.GetBytes(randomBytes);

            // Array to hold the final password
            char[] chars = new char[PasswordLength];
            int allowedCharCount = _allowedChars.Length;

            for (int i = 0; i < PasswordLength; i++)
            {
                // Each byte from 0 to 255 is reduced modulo the character-set length to pick a
                // character. For example, with a set of N characters a byte b selects index b % N.
                chars[i] = _allowedChars[((int)randomBytes[i]) % allowedCharCount];
            }

            // With a length of zero, the result is an empty string.
            return new string(chars);
        }

        /// <summary>
        /// Logs unhandled exceptions raised on the UI thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(System.Object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Uses the same true flag as Main's general catch, so UI-thread failures are logged
            // the same way.
            Utils.logException(e.Exception, true);
        }









    }
}
