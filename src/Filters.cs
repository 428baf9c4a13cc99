using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WindowsApplication1
{
    /// <summary>
    /// Applies the user's program filters (the programFilters table) on program rows. A filter's
    /// Rule becomes a row filter query through Utils.BuildQueryFromProgramFilter, and a matching
    /// filter sets the program's rating and icon from its Effect string "rating¬icon¬" (# means
    /// no change). The combined effect of all filters is cached per program ID.
    /// </summary>
    public static class Filters
    {
        /// <summary>
        /// A favourite found by the filters, waiting to be sent by the syncer.
        /// </summary>
        public class syncItem
        {
            public int toSyncProgramID;
            public string toSyncProgramName = "";
            public string toSyncChannelName = "";
            public string toSyncRating = "";
            public string toSyncidForTHLink = "";
            public DateTime toSyncStartDateTime;
        }

        public static List<syncItem> toSyncItems = new List<syncItem>();

        private class filterItem
        {
            public string query;
            public string effect;
            /// <summary>
            /// The column of oneProgramTable that computes the query; null if the query is empty or
            /// not valid, and then the filter matches nothing.
            /// </summary>
            public string column;
        }

        private static readonly object filtersLock = new object();
        private static List<filterItem> mainFilterList = null;
        private static string mainFilterListSignature = "";
        private static volatile bool filterTableChanged = true;
        private static DataTable watchedFilterTable = null;
        private static DataTable oneProgramTable = null;
        private static Dictionary<int, string> filterCache = new Dictionary<int, string>();

        private static string CacheFile
        {
            get { return zzEPGMainForm.zzEPGdirectory + "\\LocalCache\\filterCache.txt"; }
        }

        /// <summary>
        /// The listings the cached results belong to: the write time of EPG.xml.
        /// </summary>
        private static string EPGStamp()
        {
            return File.GetLastWriteTime(zzEPGMainForm.zzEPGdirectory + "\\Data\\EPG.xml").Ticks.ToString();
        }

        /// <summary>
        /// Builds the filter list anew from the programFilters table. If the rules changed, the
        /// cached results are dropped.
        /// </summary>
        public static void ReloadMainFilterList()
        {
            lock (filtersLock)
            {
                DataTable programFilters = zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"];
                if (watchedFilterTable != programFilters)
                {
                    // Any edit of the table makes the next filtering reload the list.
                    programFilters.RowChanged += delegate { filterTableChanged = true; };
                    programFilters.RowDeleted += delegate { filterTableChanged = true; };
                    programFilters.TableCleared += delegate { filterTableChanged = true; };
                    watchedFilterTable = programFilters;
                }
                filterTableChanged = false;

                List<filterItem> newList = new List<filterItem>();
                StringBuilder signature = new StringBuilder();
                for (int i = 0; i < programFilters.Rows.Count; i++)
                {
                    DataRow filterRow = programFilters.Rows[i];
                    if (filterRow.RowState == DataRowState.Deleted) continue;

                    filterItem item = new filterItem();
                    item.query = Utils.BuildQueryFromProgramFilter(ref filterRow);
                    item.effect = filterRow["Effect"] == DBNull.Value ? "#¬#¬" : (string)filterRow["Effect"];
                    newList.Add(item);
                    signature.Append(item.query + "\n" + item.effect + "\n");
                }

                // Each query becomes a computed column of a one-row programs table, so it is parsed
                // once per reload rather than for every program.
                oneProgramTable = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].Clone();
                for (int i = 0; i < newList.Count; i++)
                {
                    if (newList[i].query == "") continue;
                    try
                    {
                        oneProgramTable.Columns.Add("filter" + i.ToString(), typeof(bool), newList[i].query);
                        newList[i].column = "filter" + i.ToString();
                    }
                    catch (Exception)
                    {
                        newList[i].column = null;
                    }
                }

                string newSignature = Hash(signature.ToString());
                if (newSignature != mainFilterListSignature)
                {
                    filterCache.Clear();
                    mainFilterListSignature = newSignature;
                }
                mainFilterList = newList;
            }
        }

        /// <summary>
        /// Sets the program's rating and icon by every filter that matches it, in list order.
        /// </summary>
        public static void ApplyAllFiltersOnProgram(ref DataRow program)
        {
            if (program == null) return;

            string effect;
            lock (filtersLock)
            {
                if (mainFilterList == null || filterTableChanged
                    || watchedFilterTable != zzEPGMainForm.EPGDataSetCONN.Tables["programFilters"])
                {
                    ReloadMainFilterList();
                }

                int id = -1;
                if (program.Table.Columns.Contains("ID") && program["ID"] != DBNull.Value) id = (int)program["ID"];

                if (id < 0 || !filterCache.TryGetValue(id, out effect))
                {
                    effect = EvaluateFilters(program);
                    if (id >= 0) filterCache[id] = effect;
                }
            }

            string[] parts = effect.Split('¬');
            if (parts[0] != "#")
            {
                program["rating"] = byte.Parse(parts[0]);
            }
            if (parts.Length > 1 && parts[1] != "#")
            {
                program["iconPath"] = parts[1];
            }

            if (parts[0] != "#" && byte.Parse(parts[0]) > 0) QueueForSync(program, parts[0]);
        }

        /// <summary>
        /// The combined effect of the matching filters: the last matching filter that names a
        /// rating (or an icon) gives it.
        /// </summary>
        private static string EvaluateFilters(DataRow program)
        {
            string rating = "#";
            string icon = "#";

            oneProgramTable.Rows.Clear();
            DataRow copy = oneProgramTable.NewRow();
            for (int i = 0; i < oneProgramTable.Columns.Count; i++)
            {
                DataColumn column = oneProgramTable.Columns[i];
                if (column.Expression == "" && program.Table.Columns.Contains(column.ColumnName)) copy[i] = program[column.ColumnName];
            }

            bool computed;
            try
            {
                oneProgramTable.Rows.Add(copy);
                computed = true;
            }
            catch (Exception)
            {
                // A query that cannot be computed on this program (e.g. a length compared with
                // text) stops all columns; then each query is tried on its own.
                computed = false;
            }

            for (int i = 0; i < mainFilterList.Count; i++)
            {
                if (mainFilterList[i].column == null) continue;

                bool matches;
                if (computed)
                {
                    object value = copy[mainFilterList[i].column];
                    matches = value is bool && (bool)value;
                }
                else
                {
                    matches = MatchesAlone(program, mainFilterList[i].query);
                }

                if (matches)
                {
                    string[] parts = mainFilterList[i].effect.Split('¬');
                    byte filterRating;
                    if (byte.TryParse(parts[0], out filterRating)) rating = filterRating.ToString();
                    if (parts.Length > 1 && parts[1] != "#" && parts[1] != "") icon = parts[1];
                }
            }

            return rating + "¬" + icon + "¬";
        }

        private static bool MatchesAlone(DataRow program, string query)
        {
            DataTable alone = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].Clone();
            DataRow copy = alone.NewRow();
            for (int i = 0; i < alone.Columns.Count; i++)
            {
                if (program.Table.Columns.Contains(alone.Columns[i].ColumnName)) copy[i] = program[alone.Columns[i].ColumnName];
            }
            alone.Rows.Add(copy);
            try
            {
                return alone.Select(query).Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Favourites starting later today or tomorrow wait in toSyncItems for the syncer, each
        /// program once.
        /// </summary>
        internal static void QueueForSync(DataRow program, string rating)
        {
            if (!zzEPGMainForm.syncFavorites) return;
            if (program["ID"] == DBNull.Value || program["startTime"] == DBNull.Value) return;

            DateTime startTime = (DateTime)program["startTime"];
            if (startTime <= DateTime.Now || startTime.Date > DateTime.Now.Date.AddDays(1)) return;

            lock (toSyncItems)
            {
                int id = (int)program["ID"];
                for (int i = 0; i < toSyncItems.Count; i++)
                {
                    if (toSyncItems[i].toSyncProgramID == id) return;
                }

                syncItem item = new syncItem();
                item.toSyncProgramID = id;
                item.toSyncProgramName = program["name"] == DBNull.Value ? "" : (string)program["name"];
                item.toSyncChannelName = program["channel"] == DBNull.Value ? "" : (string)program["channel"];
                item.toSyncRating = rating;
                item.toSyncidForTHLink = program["idForTHLink"] == DBNull.Value ? "" : (string)program["idForTHLink"];
                item.toSyncStartDateTime = startTime;
                toSyncItems.Add(item);
            }
        }

        /// <summary>
        /// Reads the cached results saved at the last exit, if they were made with the same
        /// filters for the same listings.
        /// </summary>
        public static void LoadFilterCache()
        {
            lock (filtersLock)
            {
                ReloadMainFilterList();
                filterCache.Clear();
                if (!File.Exists(CacheFile)) return;

                try
                {
                    string[] lines = File.ReadAllLines(CacheFile, Encoding.UTF8);
                    if (lines.Length == 0 || lines[0] != EPGStamp() + "|" + mainFilterListSignature) return;

                    for (int i = 1; i < lines.Length; i++)
                    {
                        int separator = lines[i].IndexOf('¬');
                        int id;
                        if (separator > 0 && int.TryParse(lines[i].Substring(0, separator), out id))
                        {
                            filterCache[id] = lines[i].Substring(separator + 1);
                        }
                    }
                }
                catch (IOException)
                {
                    filterCache.Clear();
                }
            }
        }

        /// <summary>
        /// Saves the cached results, with the listings stamp and the filters they were made with.
        /// </summary>
        public static void SaveFilterCache()
        {
            lock (filtersLock)
            {
                if (mainFilterList == null || filterTableChanged) ReloadMainFilterList();

                StringBuilder content = new StringBuilder();
                content.Append(EPGStamp() + "|" + mainFilterListSignature + Environment.NewLine);
                foreach (KeyValuePair<int, string> cached in filterCache)
                {
                    content.Append(cached.Key.ToString() + "¬" + cached.Value + Environment.NewLine);
                }
                File.WriteAllText(CacheFile, content.ToString(), Encoding.UTF8);
            }
        }

        /// <summary>
        /// Drops the cached results, e.g. when new listings arrived and the program IDs changed.
        /// </summary>
        public static void CleanUpFiltersCache()
        {
            lock (filtersLock)
            {
                filterCache.Clear();
                if (File.Exists(CacheFile)) File.Delete(CacheFile);
            }
        }

        private static string Hash(string text)
        {
            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            StringBuilder hex = new StringBuilder();
            foreach (byte b in hash) hex.Append(b.ToString("x2"));
            return hex.ToString();
        }
    }
}
