using System;
using System.Collections.Generic;

namespace WindowsApplication1
{
    /// <summary>
    /// Queued writes to the settings file (Data/zzepg.xml through Program.profile). The main form
    /// serves one job per idle pass and all that are left when it closes.
    /// </summary>
    public static class Config
    {
        private class configJob
        {
            public string section;
            public string entry;
            public string value;
        }

        private static readonly List<configJob> queue = new List<configJob>();

        /// <summary>
        /// Queues one setting to be written. With replaceWaiting, a job still waiting for the same
        /// section and entry takes the new value instead of a second job being queued.
        /// </summary>
        public static void AddJob(string section, string entry, string value, bool replaceWaiting)
        {
            lock (queue)
            {
                if (replaceWaiting)
                {
                    for (int i = 0; i < queue.Count; i++)
                    {
                        if (queue[i].section == section && queue[i].entry == entry)
                        {
                            queue[i].value = value;
                            return;
                        }
                    }
                }

                configJob job = new configJob();
                job.section = section;
                job.entry = entry;
                job.value = value;
                queue.Add(job);
            }
        }

        /// <summary>
        /// Writes the oldest queued setting.
        /// </summary>
        public static void StepQueue()
        {
            configJob job;
            lock (queue)
            {
                if (queue.Count == 0) return;
                job = queue[0];
                queue.RemoveAt(0);
            }
            Program.profile.SetValue(job.section, job.entry, job.value);
        }

        public static bool QueueIsEmpty()
        {
            lock (queue)
            {
                return queue.Count == 0;
            }
        }
    }
}
