/*
 * Collects static helpers used across the application: salted hashing, per-user autostart registry
 * entries, character-wise XOR transforms, ISO week numbers, icon lookup backed by a shared image
 * list, error logging with an optional bug report upload, translation of stored filter rules into
 * DataTable expressions, image scaling and text wrapping. Several helpers read or set static
 * members of zzEPGMainForm and other forms, mostly its install directory. The helpers keep no
 * state between calls except feedbackExtraMessage and the shared image list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Security.Cryptography;
using System.Reflection;
using WindowsApplication1.Properties;
using Microsoft.Win32;

namespace WindowsApplication1
{
    class Utils
    {
        /// <summary>
        /// Values under this per-user key are command lines started at logon, keyed by value name.
        /// </summary>
        private const string RUN_LOCATION = @"Software\Microsoft\Windows\CurrentVersion\Run";

        /// <summary>
        /// Appends a fixed suffix, hashes the UTF-8 bytes with MD5 and returns the 16-byte digest
        /// as 32 lowercase hex characters. The same input always yields the same string, so stored
        /// results can be compared directly.
        /// </summary>
        public static string GetHash(string pass) {
            pass += "2x3c4V5B6n!"; //salt

            MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
            
            byte[] bs = System.Text.Encoding.UTF8.GetBytes(pass);
            bs = x.ComputeHash(bs);

            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (byte b in bs) {
                s.Append(b.ToString("x2").ToLower());
            }

            string ret = s.ToString();
            return ret;
        }

        /// <summary>
        /// Cleared just before the feedback dialog opens and read after it closes, so text assigned
        /// while the dialog is shown ends up at the end of the report's MESSAGE field.
        /// </summary>
        internal static string feedbackExtraMessage = "";


        /// <summary>
        /// Replaces each of the nine characters Windows forbids in file names with an underscore,
        /// e.g. "a:b?.txt" becomes "a_b_.txt"; other characters pass through unchanged.
        /// </summary>
        public static string MakeLegalName(string legalFileName) {
            legalFileName = legalFileName.Replace("\"", "_");
            legalFileName = legalFileName.Replace("*", "_");
            legalFileName = legalFileName.Replace("/", "_");
            legalFileName = legalFileName.Replace(":", "_");
            legalFileName = legalFileName.Replace(">", "_");
            legalFileName = legalFileName.Replace("<", "_");
            legalFileName = legalFileName.Replace("?", "_");
            legalFileName = legalFileName.Replace("\\", "_");
            legalFileName = legalFileName.Replace("|", "_");
            return legalFileName;
        }

        /// <summary>
        /// CreateSubKey opens the Run key or creates it, and an existing value of the same name is
        /// overwritten.
        /// </summary>
        public static void SetAutoStart(string keyName, string assemblyLocation) {
            RegistryKey tmpKey = Registry.CurrentUser.CreateSubKey(RUN_LOCATION);
            tmpKey.SetValue(keyName, assemblyLocation);
            tmpKey.Close();
        }
        /// <summary>
        /// True only when the key and value both exist and the stored text equals assemblyLocation
        /// exactly, with case and quoting counting.
        /// </summary>
        public static bool IsAutoStartEnabled(string keyName, string assemblyLocation) {
            RegistryKey tmpKey = Registry.CurrentUser.OpenSubKey(RUN_LOCATION);
            if (tmpKey == null) return false;
            string value = (string)tmpKey.GetValue(keyName);
            tmpKey.Close();
            if (value == null) return false;
            return (value == assemblyLocation);
        }
        /// <summary>
        /// DeleteValue throws when no value of that name exists, so callers should check with
        /// IsAutoStartEnabled or catch; the key is closed either way.
        /// </summary>
        public static void UnSetAutoStart(string keyName) {
            RegistryKey tmpKey = Registry.CurrentUser.CreateSubKey(RUN_LOCATION);
            try {
                tmpKey.DeleteValue(keyName);
            }
            finally {
                tmpKey.Close();
            }
        }


        /// <summary>
        /// XORs each UTF-16 code unit with one constant; because XOR is its own inverse, running
        /// the output through the same method returns the input. ClearUp2 and ClearUp3 do the same
        /// with other constants, so a string must go back through the method that produced it, e.g.
        /// with the constant 1, 'a' (0x61) becomes '`' (0x60) and back.
        /// </summary>
        public static string ClearUp(string text) {
            StringBuilder sb = new StringBuilder(text);
            StringBuilder sb2 = new StringBuilder(text.Length);
            char now;
            for (int i = 0; i < text.Length; i++) {
                now = sb[i];
                now = (char)(now ^ 179);
                sb2.Append(now);
            }
            return sb2.ToString();
        }
        public static string ClearUp2(string text) {
            StringBuilder sb = new StringBuilder(text);
            StringBuilder sb2 = new StringBuilder(text.Length);
            char now;
            for (int i = 0; i < text.Length; i++) {
                now = sb[i];
                now = (char)(now ^ 11);
                sb2.Append(now);
            }
            return sb2.ToString();
        }
        public static string ClearUp3(string text) {
            StringBuilder sb = new StringBuilder(text);
            StringBuilder sb2 = new StringBuilder(text.Length);
            char now;
            for (int i = 0; i < text.Length; i++) {
                now = sb[i];
                now = (char)(now ^ 1);
                sb2.Append(now);
            }
            return sb2.ToString();
        }


        /// <summary>
        /// Only raises refresh flags on the main form, currentTVForm and programLine; no redraw
        /// happens here, but wherever those flags are read later.
        /// </summary>
        public static void notifyAllViewsSmallPicsChanged() {
            zzEPGMainForm.filterWindowJustClosed = true;
            zzEPGMainForm.filtersChanged = true;
            currentTVForm.notify_timerRefresh = true;
            zzEPGMainForm.tvGuideWindowNeedRefresh = true;
            programLine.notify_rebuildWanted = true;
        }


        /// <summary>
        /// Counts days from 1 January and adds a shift chosen by that day's weekday, so dividing by
        /// 7 gives the ISO week. Week 0 means the date belongs to the previous year's last week,
        /// found by recursing on 31 December. Week 53 becomes 1 when the year ends before Thursday.
        /// Example: 2021-01-01 gives 0+4=4, week 0, so 2020-12-31 is used: 365+9=374, week 53, and
        /// that year ends on Thursday, so 53. For 2019-12-31: 364+8=372, week 53, but the year ends
        /// on Tuesday, so 1.
        /// </summary>
        public static int WeekNumber(DateTime fromDate) { // ISO 8601
            DateTime firstDay = fromDate.AddDays(-fromDate.Day + 1).AddMonths(-fromDate.Month + 1);
            DateTime lastDay = firstDay.AddYears(1).AddDays(-1);
            // Indexed by DayOfWeek with Sunday at 0, giving the offset for the weekday of 1
            // January.
            int[] firstDayShifts = { 6, 7, 8, 9, 10, 4, 5 };

            int weekNum = fromDate.Subtract(firstDay).Days + firstDayShifts[(int)firstDay.DayOfWeek];
            int roundedWeekNum = weekNum / 7;

            switch (roundedWeekNum) {
                case 0: return WeekNumber(firstDay.AddDays(-1));
                case 53: if (lastDay.DayOfWeek < DayOfWeek.Thursday) return 1; break;
            }

            return roundedWeekNum;
        }

        
        /// <summary>
        /// Orders entries by value from highest to lowest, then clears the same dictionary instance
        /// and re-adds them in that order, so every reference to it sees the result. List.Sort is
        /// unstable, so entries with equal values can come out in any order.
        /// </summary>
        public static void SortDictionary(ref Dictionary<string, long> data) {
            List<KeyValuePair<string, long>> sortedData = new List<KeyValuePair<string, long>>(data);

            sortedData.Sort(delegate(KeyValuePair<string, long> first, KeyValuePair<string, long> second) {
                return second.Value.CompareTo(first.Value);
            });

            data.Clear();
            foreach (KeyValuePair<string, long> dataRow in sortedData) data.Add(dataRow.Key, dataRow.Value);
        }


        /// <summary>
        /// Draws the whole image scaled into the top-left pixel of a copy with high-quality
        /// interpolation, so that one pixel holds a blend of all pixels; the copy is discarded
        /// after reading it.
        /// </summary>
        public static Color GetAverageColor(Image imageSourceForAverage) {
            Bitmap iconImageResized;
            Graphics g;
            Color avgColor;

            iconImageResized = new Bitmap(imageSourceForAverage);
            g = Graphics.FromImage(iconImageResized);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.DrawImage(imageSourceForAverage, 0, 0, 1, 1);
            g.Dispose();
            avgColor = iconImageResized.GetPixel(0, 0);
            iconImageResized.Dispose();

            return avgColor;
        }

        /// <summary>
        /// A positive rating takes precedence: 1 to 5 gives favstar1 to favstar5, anything above 5
        /// gives fav.png. Otherwise the row's iconPath is used, with a leading "." meaning relative
        /// to the install directory, and dummy.png when it is empty or the file is missing. The
        /// "rating" column must hold bytes for the casts to work.
        /// </summary>
        public static string GetIconPath(ref DataRow program) {
            String iconPath = "";


            if (program["rating"] != DBNull.Value && (byte)program["rating"] > 0) {
                if ((byte)program["rating"] <= 5) {
                    iconPath = zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\favstar" + ((byte)program["rating"]).ToString() + ".png";
                } else {
                    iconPath = zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\fav.png";
                }
            } else {
                if (program["iconPath"] != DBNull.Value && (string)program["iconPath"] != "") {
                    iconPath = (string)program["iconPath"];
                    if (iconPath.StartsWith(".")) {
                        iconPath = iconPath.Remove(0, 1);
                        iconPath = zzEPGMainForm.zzEPGdirectory + iconPath;
                    }
                    if (!File.Exists(iconPath)) {
                        iconPath = zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\dummy.png";
                    }
                } else {
                    iconPath = zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\dummy.png";
                }
            }

            // Keys the shared image list by path so each icon is loaded once. Star, fav and rec
            // icons come from embedded resources rather than disk. The rec and file branches are
            // reached only through the iconPath column, whose path has already passed File.Exists
            // above.
            if (zzEPGMainForm.imageListMusorTipusShared.Images.IndexOfKey(iconPath) == -1) {
                if (iconPath == zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\fav.png") {
                    zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.star1);
                } else if (iconPath == zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\rec.png") {
                    zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.f_control_record);
                } else if (iconPath == zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\favstar" + program["rating"] + ".png") {
                    switch ((byte)program["rating"]) {
                        case 1: zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.favstar1); break;
                        case 2: zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.favstar2); break;
                        case 3: zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.favstar3); break;
                        case 4: zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.favstar4); break;
                        case 5: zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.favstar5); break;
                    }
                } else if (File.Exists(iconPath)) {
                    // The image list key keeps the backslash form, while the file is opened with
                    // the platform's separator so it also loads where the separator differs.
                    zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Image.FromFile(iconPath.Replace('\\', Path.DirectorySeparatorChar)));
                } else {
                    iconPath = zzEPGMainForm.zzEPGdirectory + "\\StyleIcons\\dummy.png";
                    zzEPGMainForm.imageListMusorTipusShared.Images.Add(iconPath, Resources.dummy_program);
                }
            }

            return iconPath;
        }


        /// <summary>
        /// Appends one line per call, creating the file in the install directory on first use;
        /// result is expected in milliseconds.
        /// </summary>
        public static void appendBenchmark(string what, long result) {
            StreamWriter sw = File.AppendText(zzEPGMainForm.zzEPGdirectory + "\\benchmark.txt");
            try {
                sw.WriteLine("--- Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + " --- " + what + ": " + result.ToString() + " ms.");
            }
            finally {
                sw.Close();
            }
        }

        /// <summary>
        /// Always appends OS, home directory, version and a timestamped entry to the error log; the
        /// dialog and upload happen only when showUnknownErrorMessage is true. The inner
        /// exception's message is preferred when present.
        /// </summary>
        public static void logException(Exception exception, bool showUnknownErrorMessage) {
            StreamWriter sw = File.AppendText(zzEPGMainForm.zzEPGdirectory + "\\Data\\errorlog.txt");
            try {
                sw.WriteLine("--- OS: " + Environment.OSVersion.VersionString);
                sw.WriteLine("--- Homedir: " + zzEPGMainForm.zzEPGdirectory);
                sw.WriteLine("--- Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString());
                string logEntry = "";
                if (exception.InnerException != null) {
                    logEntry = String.Format("{0:G}: {1}.{2}{3}{4}{5}{6}", System.DateTime.Now, exception.InnerException.Message, Environment.NewLine, exception.Message, Environment.NewLine, exception.StackTrace, Environment.NewLine);
                } else {
                    logEntry = String.Format("{0:G}: {1}.{2}{3}{4}{5}{6}", System.DateTime.Now, ".No inner exception.", Environment.NewLine, exception.Message, Environment.NewLine, exception.StackTrace, Environment.NewLine);
                }
                sw.WriteLine(logEntry);
            }
            finally {
                sw.Close();
            }

            if (showUnknownErrorMessage) {
                feedbackForm f = new feedbackForm();
                feedbackExtraMessage = "";
                if (exception.InnerException != null) {
                    f.errorMessage = "[" + Application.ProductVersion + "] " + exception.InnerException.Message;
                } else {
                    f.errorMessage = "[" + Application.ProductVersion + "] " + exception.Message;
                }
                // Only an OK result sends the report; any other result just disposes the form.
                DialogResult result = f.ShowDialog();
                if (result == DialogResult.OK) {
                    try {
                        System.Net.ServicePointManager.Expect100Continue = false;
                        System.Net.WebClient wc = new System.Net.WebClient();
                        string iEx = "";
                        if (exception.InnerException != null) {
                            iEx = exception.InnerException.Message;
                        } else {
                            iEx = ".No inner exception.";
                        }
                        System.Collections.Specialized.NameValueCollection data = new System.Collections.Specialized.NameValueCollection();
                        // The session id combines Program.uid with the count of successful program
                        // updates, and MESSAGE also carries the executable's size in bytes.
                        data.Add("SESSIONID", Program.uid + "_UPD." + zzEPGMainForm.succesfullProgramUpdatesCount.ToString());
                        FileInfo fi = new FileInfo(Application.ExecutablePath);
                        data.Add("PROGRAM", "zzEPG_beta");
                        data.Add("ERROR", exception.Message);
                        data.Add("TEXT", iEx + "<br />" + exception.StackTrace.Replace("\n", "<br />"));
                        data.Add("MESSAGE", "<br />--- OS: " + Environment.OSVersion.VersionString + "<br />--- Homedir: " + zzEPGMainForm.zzEPGdirectory + "<br />--- Version: " + Application.ProductVersion + " (" + fi.Length.ToString() + ")" + "<br /><br />--- " + feedbackExtraMessage);
                        byte[] response = wc.UploadValues(new Uri("http://epgsite.example/zzepg/bug.php"), data);
                        string responseText = System.Text.Encoding.UTF8.GetString(response);
                        // UTF8.GetString keeps a leading byte order mark, so the expected reply is
                        // the BOM followed by "ok". Any other reply shows nothing, while a
                        // transport error shows the failure box.
                        if (responseText == "\ufeffok") {
                            MessageBox.Show("A hibajelentés sikeresen el lett küldve a fejlesztőnek!", "Hibaküldés", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    } catch (Exception sendError) {
                        MessageBox.Show("A hibajelentést nem sikerült elküldeni!" + Environment.NewLine + Environment.NewLine + sendError.Message, "Hibaküldés", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                f.Dispose();
            }
        }

        /// <summary>
        /// The Rule column holds rules separated by '¬'. Each rule holds property, operator and
        /// values separated by '·', with values separated by '¸'. Rules still holding the
        /// placeholder text are skipped. Rules are joined with AND, and values within a rule with
        /// OR, or with AND for negative operators. Example: "name·contains·foo¸bar" gives "(([name]
        /// like '*foo*') OR ([name] like '*bar*'))". A null Rule gives an empty string.
        /// </summary>
        public static string BuildQueryFromProgramFilter(ref DataRow filterDR) {
            StringBuilder queryText = new StringBuilder("");

            if (filterDR["Rule"] != DBNull.Value) {
                string filterstr = (string)filterDR["Rule"];
                string[] rules = filterstr.Split('¬');
                for (int i = 0; i < rules.Length; i++) {
                    if (!rules[i].Contains("<Kattints ide a szerkesztéshez>")) {
                        if (queryText.Length > 0) queryText.Append(" AND ");
                        queryText.Append("(");
                        string[] property = rules[i].Split('·');
                        string[] values = property[2].Split('¸');
                        for (int j = 0; j < values.Length; j++) {
                            StringBuilder propertyString = new StringBuilder("");
                            switch (property[0]) {
                                case "name": propertyString.Append("[name]"); break;
                                case "info": propertyString.Append("[info]"); break;
                                case "channel": propertyString.Append("[channel]"); break;
                                case "length": propertyString.Append("[length]"); break;
                            }

                            switch (property[1]) {
                                case "is": propertyString.Append(" = "); break;
                                case "isnot": propertyString.Append(" NOT = "); break;
                                case "contains": propertyString.Append(" like "); break;
                                case "notcontains": propertyString.Append(" NOT like "); break;
                                case "<": propertyString.Append(" < "); break;
                                case ">": propertyString.Append(" > "); break;
                                case "=": propertyString.Append(" = "); break;
                            }

                            // Doubling single quotes keeps a value such as O'Brien inside its
                            // DataTable string literal.
                            string escapedValue = values[j].Replace("'", "''");
                            if (property[1] == "contains" || property[1] == "notcontains") {
                                propertyString.Append("'*" + escapedValue + "*'");
                            } else {
                                propertyString.Append("'" + escapedValue + "'");
                            }

                            // An info condition is repeated against detailedInfo: positive
                            // operators match either column ("[info] like '*x*' OR [detailedInfo]
                            // like '*x*'"), while negative ones must hold for both.
                            if (propertyString.ToString().StartsWith("[info]")) { //info szoveg kereses miatt...
                                if (property[1] == "isnot" || property[1] == "notcontains") {
                                    propertyString.Append(" AND " + propertyString.ToString().Replace("[info]", "[detailedInfo]"));
                                } else {
                                    propertyString.Append(" OR " + propertyString.ToString().Replace("[info]", "[detailedInfo]"));
                                }
                            }

                            queryText.Append("(" + propertyString + ")");
                            if (j < values.Length - 1) {
                                if (property[1] == "isnot" || property[1] == "notcontains") {
                                    queryText.Append(" AND ");
                                } else {
                                    queryText.Append(" OR ");
                                }
                            }
                        }
                        queryText.Append(")");
                    }
                }
            }
            return queryText.ToString();
        }


        /// <summary>
        /// Scales the image by the smaller of the two ratios, centres it on a white Width by Height
        /// canvas and leaves the margin bands white. Example: 200×100 into 50×50 gives ratios 0.25
        /// and 0.5, so 0.25 is used, destY is Convert.ToInt16(12.5)=12, and the image is drawn
        /// 50×25 at (0,12).
        /// </summary>
        public static Image FixedSize(Image imgPhoto, int Width, int Height) {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)Width / (float)sourceWidth);
            nPercentH = ((float)Height / (float)sourceHeight);
            if (nPercentH < nPercentW) {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((Width - (sourceWidth * nPercent)) / 2);
            } else {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((Height - (sourceHeight * nPercent)) / 2);
            }

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap bmPhoto = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Mono's new bitmaps (and so its ImageList images) carry no resolution; 0 dpi cannot be set.
            if (imgPhoto.HorizontalResolution > 0) bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.Clear(Color.White);
            grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();

            return bmPhoto;
        }

        
        /// <summary>
        /// Returns lines that each measure no wider than marginBounds, using the given font and
        /// graphics. For a line that is too wide it finds the longest prefix that fits, scanning
        /// down one character at a time, and breaks at the last space, tab or line break at or
        /// before that point. The separator stays at the start of the remaining text. Example: if
        /// "hello wor" fits but "hello world" does not, the break is at index 5, giving "hello" and
        /// " world".
        /// </summary>
        public static ArrayList wordWrap(string text, Font printFont, System.Drawing.Graphics graphics, System.Drawing.Rectangle marginBounds) {
            ArrayList wText;
            string workingText = text;
            SizeF size;
            int index;
            int wi;
            char[] split = new char[] { ' ', '\t', '\r', '\n' };

            try {
                wText = new ArrayList();
                while (workingText.Length > 0) {
                    size = graphics.MeasureString(workingText, printFont);
                    if (size.Width > marginBounds.Width) {
                        for (int i = (workingText.Length - 1); i >= 0; i--) {
                            size = graphics.MeasureString(workingText.Substring(0, i), printFont);
                            if (size.Width <= marginBounds.Width) {
                                wi = workingText.LastIndexOfAny(split, i);
                                // wi of 0 or -1 means no usable break, so the text is cut at i
                                // characters, at least one, which guarantees progress even when a
                                // single character is wider than the margin.
                                if (wi > 0) {
                                    wText.Add(workingText.Substring(0, wi));
                                    workingText = workingText.Substring(wi);
                                    break;
                                } else { //egybefuggo szoveg... (at least one character, even where none fits)
                                    wText.Add(workingText.Substring(0, Math.Max(i, 1)));
                                    workingText = workingText.Substring(Math.Max(i, 1));
                                    break;
                                }
                            }
                        }
                    } else {
                        wText.Add(workingText);
                        workingText = "";
                    }
                }

                return wText;
            } catch {
                return null;
            } finally {
                // Clearing the local here does not affect the list reference already returned.
                wText = null;
            }
        }
    }
}
