/*
 * Fills a caller's DataTable with other users' rated programs for one day and keeps a local XML
 * cache of that result. The cache file name holds the target date and the last-write time of
 * Data\EPG.xml, and a file counts as stale after 8 hours or once EPG.xml changes. On a miss, a
 * BackgroundWorker downloads a zipped response while the calling thread keeps a progress window
 * repainted. The worker and caller share three static fields. The response is then unzipped, split
 * into HTML-like rows and matched by channel and start time against programs decrypted from
 * EPG.xml, and the matches are written to the cache.
 */
using System;
using System.Text;
using System.Data;
using System.Net;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplication1
{
    class othersFavs
    {
        /// <summary>
        /// Set true by the caller before the worker starts and cleared by the worker as its last
        /// step, so the wait loop cannot exit early.
        /// </summary>
        private static bool downloadInProgress = false;
        /// <summary>
        /// Raw response bytes written by the worker and read by fillTable after the wait loop ends.
        /// </summary>
        private static byte[] downloadResult;
        /// <summary>
        /// Reset to null before each download so that only this run's exception is rethrown.
        /// </summary>
        private static Exception downloadError;

        public static void fillTable(ref DataTable targetTable, DateTime targetDate)
        {
            DateTime epgFileLastWrite = System.IO.File.GetLastWriteTime(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml");
            // The name has the form othersFavProgs_R[yyMMdd]E[yyMMddHHmmss].xml, taking the target
            // date and then the EPG.xml write time.
            string targetLocalCacheFile = zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\othersFavProgs_R[" + targetDate.ToString("yyMMdd") + "]E[" + epgFileLastWrite.ToString("yyMMddHHmmss") + "].xml";

            DirectoryInfo di = new DirectoryInfo(zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\");
            FileInfo[] filesInDir = di.GetFiles("othersFavProgs_*.xml");
            foreach (FileInfo fileInfo in filesInDir)
            {
                // Deletes any cache file older than 8 hours or stamped with a different EPG.xml
                // write time, so cached results for other dates survive only while the EPG is
                // unchanged.
                if ((System.IO.File.GetLastWriteTime(fileInfo.FullName).AddHours(8) < DateTime.Now) || (!fileInfo.Name.EndsWith("]E[" + epgFileLastWrite.ToString("yyMMddHHmmss") + "].xml")))
                {
                    System.IO.File.Delete(fileInfo.FullName);
                }
            }


            targetTable.Rows.Clear();

            bool needsDownload = false;
            if (System.IO.File.Exists(targetLocalCacheFile))
            {
                DateTime localCacheFileLastWrite = System.IO.File.GetLastWriteTime(targetLocalCacheFile);
                if (localCacheFileLastWrite.AddHours(8) < DateTime.Now)
                {
                    needsDownload = true;
                }
            }

            // Equivalent to "no cache file, or a cache file older than 8 hours".
            if ((!System.IO.File.Exists(targetLocalCacheFile)) || ((System.IO.File.Exists(targetLocalCacheFile)) && (needsDownload)))
            {
                progressWindow dlg = new progressWindow();
                dlg.SetMessage("Friss műsorajánlók letöltése...");
                dlg.Show(); dlg.Refresh();

                bool successful = false;
                string endResultMessage = "";

                try
                {
                    BackgroundWorker DownloadWorker = new BackgroundWorker();
                    DownloadWorker.DoWork += new DoWorkEventHandler(DownloadWorker_DoWork);
                    downloadInProgress = true;
                    downloadError = null;
                    DownloadWorker.RunWorkerAsync(targetDate);
                    // Spins on the calling thread until the worker clears the flag, repainting
                    // when the current millisecond is a multiple of 20.
                    do
                    {
                        if (DateTime.Now.Millisecond % 20 == 0) dlg.Refresh();
                    } while (downloadInProgress);
                    DownloadWorker.Dispose();
                    // A failed download is this run's failure, shown below, not an older result.
                    if (downloadError != null) throw downloadError;

                    if (downloadResult.Length > 0)
                    {
                        // The first 3 bytes of the response come before the zip data. A response
                        // of 1 or 2 bytes gives a negative array length, which throws and is
                        // reported by the catch below.
                        byte[] zipBytes = new byte[downloadResult.Length - 3];

                        dlg.SetMessage("Közvéleménykutatás...");
                        dlg.Refresh();

                        //removing 3 bytes
                        for (int i = 3; i < downloadResult.Length; i++)
                            zipBytes[i - 3] = downloadResult[i];

                        dlg.SetMessage("Közjegyzői rápillantás...");
                        dlg.Refresh();

                        MemoryStream unzippedStream = new MemoryStream();

                        // Every entry is extracted into the same stream, so multiple entries are
                        // read back as one concatenated text.
                        using (Ionic.Zip.ZipFile archive = Ionic.Zip.ZipFile.Read(new MemoryStream(zipBytes)))
                        {
                            foreach (Ionic.Zip.ZipEntry entry in archive)
                            {
                                entry.Extract(unzippedStream);
                            }
                        }

                        dlg.SetMessage("Szavazatszámlálás...");
                        dlg.Refresh();

                        String resultData = "";
                        unzippedStream.Seek(0, SeekOrigin.Begin);
                        using (StreamReader reader = new StreamReader(unzippedStream)) resultData = reader.ReadToEnd();
                        unzippedStream.Close();
                        unzippedStream.Dispose();
                        // Text made up of nothing but U+FEFF counts as no data. successful then
                        // stays false and the failure path runs.
                        if (resultData != "\uFEFF")
                        {
                            // Each row end becomes '¬' and each cell end becomes '¸', and cell
                            // starts are dropped. Other tags stay in the field text.
                            resultData = resultData.Replace(@"</tr>", @"¬");
                            resultData = resultData.Replace(@"<td>", @"");
                            resultData = resultData.Replace(@"</td>", @"¸");
                            String[] allrecords = resultData.Split('¬');

                            // Clone copies only the schema of the programs table, so the decrypted
                            // rows are loaded into a separate table.
                            DataTable foundPrograms = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].Clone();
                            if (allrecords.Length > 0)
                            {

                                // If EPG.xml is missing, nothing can match. An empty result is
                                // still cached and counted as success.
                                if (System.IO.File.Exists(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml"))
                                {
                                    System.Security.Cryptography.DESCryptoServiceProvider DES = new System.Security.Cryptography.DESCryptoServiceProvider();

                                    // Key and IV come from Utils.ClearUp3 applied to fixed
                                    // strings, ASCII-encoded. DES requires 8 bytes for each.
                                    DES.Key = System.Text.Encoding.ASCII.GetBytes(Utils.ClearUp3("@Udv{9/5"));
                                    DES.IV = System.Text.Encoding.ASCII.GetBytes(Utils.ClearUp3("hr79b-24"));



                                    System.IO.FileStream fsread = new System.IO.FileStream(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml", System.IO.FileMode.Open, System.IO.FileAccess.Read);
                                    System.Security.Cryptography.CryptoStream css = new System.Security.Cryptography.CryptoStream(fsread, DES.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Read);
                                    try
                                    {
                                        foundPrograms.BeginLoadData();
                                        foundPrograms.ReadXml(css);
                                        foundPrograms.EndLoadData();
                                    }
                                    finally
                                    {
                                        css.Close();
                                        fsread.Close();
                                    }

                                    css.Dispose();
                                    fsread.Dispose();
                                }

                                // Starts at 1, skipping the text before the first row end.
                                for (int i = 1; i < allrecords.Length; i++)
                                {
                                    String[] onerecord = allrecords[i].Replace("\n", "").Split('¸');
                                    // A row needs at least 8 cells. Cell 3 is the user, 5 the
                                    // rating, 6 the channel and 7 the start time.
                                    if (onerecord.Length > 7)
                                    {
                                        // Single quotes are doubled so that values cannot break
                                        // the filter expression. Only the first matching program's
                                        // ID is used.
                                        DataRow[] foundprogs = foundPrograms.Select("[channel] = '" + onerecord[6].Replace("'", "''") + "' and [startTime] = '" + onerecord[7].Replace("'", "''") + "'");
                                        if (foundprogs.Length > 0)
                                        {
                                            DataRow newRow = targetTable.NewRow();
                                            newRow["id"] = foundprogs[0]["ID"];
                                            newRow["rating"] = onerecord[5];
                                            newRow["who"] = onerecord[3];
                                            targetTable.Rows.Add(newRow);
                                        }
                                    }
                                }

                                foundPrograms.Rows.Clear();

                                targetTable.WriteXml(targetLocalCacheFile);
                                successful = true;
                            }
                        }
                    }

                }
                catch(Exception ex)
                {
                    endResultMessage = Environment.NewLine + Environment.NewLine + "HIBA: " + ex.Message;
                }
                finally
                {
                    // On any failure an empty cache file is written. Later calls within 8 hours,
                    // with the same EPG stamp, load that empty file instead of retrying.
                    if (!successful)
                    {
                        targetTable.Rows.Clear();
                        targetTable.WriteXml(targetLocalCacheFile);
                        MessageBox.Show("Sajnos nem sikerült a műsorajánlók letöltése." + endResultMessage);
                    }
                }
                dlg.Hide();
                dlg.Dispose();
            }
            else
            {
                // Reached only when a cache file under 8 hours old exists. It replaces the table's
                // rows with the cached ones.
                if (System.IO.File.Exists(targetLocalCacheFile))
                {
                    targetTable.Rows.Clear();
                    targetTable.BeginLoadData();
                    targetTable.ReadXml(targetLocalCacheFile);
                    targetTable.EndLoadData();
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread with the target date as its argument. Exceptions are stored
        /// rather than thrown, and the in-progress flag is cleared in every case.
        /// </summary>
        private static void DownloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                using (WebClient wcl = new WebClient())
                {
                    // The date is sent as "yyyy. MM. dd." in the query string.
                    string targetURL = "http://tvguide.example/zzepg/kedvencekzip.php?k=10000&kezdes=" + ((DateTime)e.Argument).ToString("yyyy. MM. dd.");
                    downloadResult = wcl.DownloadData(targetURL);
                }
            }
            catch(Exception ex)
            {
                downloadError = ex;
            }
            downloadInProgress = false;
        }
    }
}
