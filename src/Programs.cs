/*
 * Holds two program tables, the current and the next listings, shared across threads behind one
 * ReaderWriterLock. Both start as empty clones of the main data set's "programs" schema and are
 * replaced wholesale by copies of caller-supplied tables. Read methods return DataViews over
 * copies, so callers can use them after the lock is released; Select-based queries and all changes
 * take the writer lock. A single lock guards both tables, so a writer on one blocks readers of the
 * other.
 */
using System.Data;
using System.Threading;

namespace WindowsApplication1
{
    public class Programs
    {
        /// <summary>
        /// Every acquisition passes -1, meaning wait with no timeout.
        /// </summary>
        private static ReaderWriterLock rw = new ReaderWriterLock();
        /// <summary>
        /// Initialised when the class is first used, so zzEPGMainForm.EPGDataSetCONN and its
        /// "programs" table must exist by then or type initialisation fails.
        /// </summary>
        private static DataTable currentPrograms = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].Clone();
        private static DataTable nextPrograms = zzEPGMainForm.EPGDataSetCONN.Tables["programs"].Clone();


        /// <summary>
        /// Carries over the live table's DefaultView filter and sort onto a copy, so the returned
        /// view is sorted as last set with SetCurrentDefaultViewSort.
        /// </summary>
        public static DataView GetCurrentDefaultView() { //read
            rw.AcquireReaderLock(-1);
            DataView dv = new DataView(currentPrograms.Copy(), currentPrograms.DefaultView.RowFilter, currentPrograms.DefaultView.Sort, DataViewRowState.CurrentRows);
            rw.ReleaseReaderLock();
            return dv;
        }

        public static DataView GetCurrentView() { //read
            rw.AcquireReaderLock(-1);
            // Unlike GetCurrentDefaultView, this view has no filter or sort and shows rows in
            // table order.
            DataView dv = new DataView(currentPrograms.Copy());
            rw.ReleaseReaderLock();
            return dv;
        }

        /// <summary>
        /// Runs Select under the writer lock, so no other reader or writer touches the table during
        /// the query.
        /// </summary>
        public static DataRow[] GetCurrentQuery(string queryString) { //write
            rw.AcquireWriterLock(-1);
            try {
                return currentPrograms.Select(queryString);
            }
            finally {
                rw.ReleaseWriterLock();
            }
        }

        public static void ClearCurrent() { //write
            rw.AcquireWriterLock(-1);
            currentPrograms.Rows.Clear();
            // AcceptChanges after the clear leaves the table with no pending row states.
            currentPrograms.AcceptChanges();
            rw.ReleaseWriterLock();
        }
        

        public static void SetCurrentDefaultViewSort(string sortString) { //write
            rw.AcquireWriterLock(-1);
            try {
                currentPrograms.DefaultView.Sort = sortString;
            }
            finally {
                rw.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// The caller's table is copied rather than kept, so later changes to newPrograms do not
        /// reach the shared state; the ref is never reassigned.
        /// </summary>
        public static void SetCurrentPrograms(ref DataTable newPrograms) { //write
            rw.AcquireWriterLock(-1);
            currentPrograms.Rows.Clear();
            currentPrograms.Clear();
            currentPrograms.Dispose();
            // The new table gets its own DefaultView, so a sort set before replacement is not
            // carried over and SetCurrentDefaultViewSort has to be called again.
            currentPrograms = newPrograms.Copy();
            rw.ReleaseWriterLock();
        }


        public static DataRow[] GetNextQuery(string queryString) { //write
            rw.AcquireWriterLock(-1);
            try {
                return nextPrograms.Select(queryString);
            }
            finally {
                rw.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// The sort string orders the returned array, e.g. "start ASC"; it does not change
        /// nextPrograms.DefaultView.
        /// </summary>
        public static DataRow[] GetNextQuery(string queryString, string sort) { //write
            rw.AcquireWriterLock(-1);
            try {
                return nextPrograms.Select(queryString, sort);
            }
            finally {
                rw.ReleaseWriterLock();
            }
        }

        public static void SetNextPrograms(ref DataTable newPrograms) { //write
            rw.AcquireWriterLock(-1);
            nextPrograms.Rows.Clear();
            nextPrograms.Clear();
            nextPrograms.Dispose();
            nextPrograms = newPrograms.Copy();
            rw.ReleaseWriterLock();
        }

        public static void SetNextDefaultViewSort(string sortString) { //write
            rw.AcquireWriterLock(-1);
            try {
                nextPrograms.DefaultView.Sort = sortString;
            }
            finally {
                rw.ReleaseWriterLock();
            }
        }

        public static void ClearNext() { //write
            rw.AcquireWriterLock(-1);
            nextPrograms.Rows.Clear();
            nextPrograms.AcceptChanges();
            rw.ReleaseWriterLock();
        }

        /// <summary>
        /// Returns an unsorted view over a copy of the next-programs table; Sort from
        /// SetNextDefaultViewSort is not applied.
        /// </summary>
        public static DataView GetNextView() { //read
            rw.AcquireReaderLock(-1);
            DataView dv = new DataView(nextPrograms.Copy());
            rw.ReleaseReaderLock();
            return dv;
        }
    }
}
