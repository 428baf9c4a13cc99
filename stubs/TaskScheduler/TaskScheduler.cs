// Stand-in for the TaskScheduler library (v1 Windows Task Scheduler wrapper) and the service
// behind it: each task is kept as a text file "<name>.job" in one folder (environment variable
// ZZEPG_TASKS_DIR, else LocalApplicationData\zzEPG-tasks), so every new ScheduledTasks sees the
// tasks saved before. Tasks are kept, not run. Only the members zzEPG calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TaskScheduler
{
    [Flags]
    public enum TaskFlags
    {
        SystemRequired = 1,
        DeleteWhenDone = 2
    }

    /// <summary>
    /// Only a run-once trigger exists in this stub. The real library also offers daily, weekly,
    /// monthly, idle, boot and logon triggers.
    /// </summary>
    public abstract class Trigger
    {
        internal abstract string Describe();

        internal static Trigger Parse(string text)
        {
            string[] parts = text.Split(new char[] { ' ' }, 2);
            if (parts[0] == "RunOnce" && parts.Length == 2)
            {
                return new RunOnceTrigger(DateTime.ParseExact(parts[1], "s", CultureInfo.InvariantCulture));
            }
            throw new FormatException("Unknown trigger: " + text);
        }
    }

    public class RunOnceTrigger : Trigger
    {
        private readonly DateTime runDateTime;

        public RunOnceTrigger(DateTime runDateTime)
        {
            this.runDateTime = runDateTime;
        }

        internal override string Describe()
        {
            return "RunOnce " + runDateTime.ToString("s", CultureInfo.InvariantCulture);
        }
    }

    public class TriggerList
    {
        internal readonly List<Trigger> items = new List<Trigger>();

        public int Add(Trigger trigger)
        {
            if (trigger == null) throw new ArgumentNullException("trigger");
            items.Add(trigger);
            return items.Count - 1;
        }
    }

    public class Task
    {
        private readonly string path;
        private readonly TriggerList triggers = new TriggerList();
        private string accountName;

        public string ApplicationName = "", Parameters = "", WorkingDirectory = "", Comment = "";
        public TaskFlags Flags;
        public TimeSpan MaxRunTime = TimeSpan.FromHours(72);
        public ProcessPriorityClass Priority = ProcessPriorityClass.Normal;

        internal Task(string path)
        {
            this.path = path;
        }

        public string Name
        {
            get { return Path.GetFileNameWithoutExtension(path); }
        }

        public TriggerList Triggers
        {
            get { return triggers; }
        }

        /// <summary>
        /// The password is ignored in this stub and only the account name is written to the task
        /// file. The real library hands both to the Task Scheduler service, which keeps them so
        /// that it can run the task under that account.
        /// </summary>
        public void SetAccountInformation(string accountName, string password)
        {
            this.accountName = accountName;
        }

        /// <summary>Writes the task file.</summary>
        public void Save()
        {
            File.WriteAllText(path, Describe(), Encoding.UTF8);
        }

        private string Describe()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("ApplicationName=").Append(ApplicationName).Append('\n');
            sb.Append("Parameters=").Append(Parameters).Append('\n');
            sb.Append("WorkingDirectory=").Append(WorkingDirectory).Append('\n');
            sb.Append("Comment=").Append(Comment.Replace('\n', ' ')).Append('\n');
            sb.Append("Flags=").Append(((int)Flags).ToString(CultureInfo.InvariantCulture)).Append('\n');
            sb.Append("MaxRunTime=").Append(MaxRunTime.ToString("c")).Append('\n');
            sb.Append("Priority=").Append(Priority.ToString()).Append('\n');
            sb.Append("Account=").Append(accountName ?? "").Append('\n');
            foreach (Trigger t in triggers.items) sb.Append("Trigger=").Append(t.Describe()).Append('\n');
            return sb.ToString();
        }

        internal void Load()
        {
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int i = line.IndexOf('=');
                if (i < 0) continue;
                string k = line.Substring(0, i), v = line.Substring(i + 1);
                switch (k)
                {
                    case "ApplicationName": ApplicationName = v; break;
                    case "Parameters": Parameters = v; break;
                    case "WorkingDirectory": WorkingDirectory = v; break;
                    case "Comment": Comment = v; break;
                    case "Flags": Flags = (TaskFlags)int.Parse(v, CultureInfo.InvariantCulture); break;
                    case "MaxRunTime": MaxRunTime = TimeSpan.ParseExact(v, "c", CultureInfo.InvariantCulture); break;
                    case "Priority": Priority = (ProcessPriorityClass)Enum.Parse(typeof(ProcessPriorityClass), v); break;
                    case "Account": accountName = v == "" ? null : v; break;
                    case "Trigger": triggers.items.Add(Trigger.Parse(v)); break;
                }
            }
        }

        /// <summary>The service's property sheet of the task: here a window listing its settings.</summary>
        public void DisplayPropertySheet()
        {
            MessageBox.Show(Describe().Replace("\n", Environment.NewLine), Name);
        }

        /// <summary>
        /// Does nothing in this stub. In the real library, Close releases the task's COM object,
        /// and the Task must not be used after that.
        /// </summary>
        public void Close()
        {
        }
    }

    public class ScheduledTasks : IDisposable
    {
        private readonly string folder;

        public ScheduledTasks()
        {
            folder = Environment.GetEnvironmentVariable("ZZEPG_TASKS_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zzEPG-tasks");
            }
            Directory.CreateDirectory(folder);
        }

        private string PathOf(string name)
        {
            if (name.EndsWith(".job", StringComparison.OrdinalIgnoreCase)) name = name.Substring(0, name.Length - 4);
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new ArgumentException("Invalid task name: " + name);
            return Path.Combine(folder, name + ".job");
        }

        /// <summary>File names of the kept tasks ("name.job").</summary>
        public string[] GetTaskNames()
        {
            string[] files = Directory.GetFiles(folder, "*.job");
            for (int i = 0; i < files.Length; i++) files[i] = Path.GetFileName(files[i]);
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>The task of that name (with or without ".job"), or null when there is none.</summary>
        public Task OpenTask(string name)
        {
            string p = PathOf(name);
            if (!File.Exists(p)) return null;
            Task t = new Task(p);
            t.Load();
            return t;
        }

        /// <summary>A new task; it is kept once saved. A task of that name must not exist yet.</summary>
        public Task CreateTask(string name)
        {
            string p = PathOf(name);
            if (File.Exists(p)) throw new ArgumentException("A task named '" + name + "' already exists.");
            return new Task(p);
        }

        public bool DeleteTask(string name)
        {
            string p = PathOf(name);
            if (!File.Exists(p)) return false;
            File.Delete(p);
            return true;
        }

        /// <summary>
        /// Empty in this stub. The real ScheduledTasks releases its connection to the Task
        /// Scheduler service when it is disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
