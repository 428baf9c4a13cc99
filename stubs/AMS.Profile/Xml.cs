// Stand-in for AMS.Profile (the Xml settings profile library): an XML file of sections and
// entries, <profile><section name="S"><entry name="E">value</entry></section></profile>.
// Only the members zzEPG calls. Each call reads the file; SetValue writes it (creating it).
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace AMS.Profile
{
    public class Xml
    {
        // One lock for every profile of the process: a read never meets a half-written file.
        private static readonly object fileLock = new object();
        private readonly string name;

        public Xml(string fileName)
        {
            name = fileName;
        }

        private XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            if (File.Exists(name) && new FileInfo(name).Length > 0)
            {
                doc.Load(name);
            }
            else
            {
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                doc.AppendChild(doc.CreateElement("profile"));
            }
            return doc;
        }

        private void Save(XmlDocument doc)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(name));
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.Indent = true;
            ws.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(name, ws))
            {
                doc.Save(w);
            }
        }

        private static XmlElement Find(XmlNode parent, string tag, string key)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e != null && e.Name == tag && e.GetAttribute("name") == key) return e;
            }
            return null;
        }

        private object GetValue(string section, string entry)
        {
            if (section == null) throw new ArgumentNullException("section");
            if (entry == null) throw new ArgumentNullException("entry");
            lock (fileLock)
            {
                XmlDocument doc = Load();
                XmlElement s = Find(doc.DocumentElement, "section", section);
                if (s == null) return null;
                XmlElement e = Find(s, "entry", entry);
                return e == null ? null : e.InnerText;
            }
        }

        public string GetValue(string section, string entry, string defaultValue)
        {
            object v = GetValue(section, entry);
            return v == null ? defaultValue : (string)v;
        }

        public bool GetValue(string section, string entry, bool defaultValue)
        {
            object v = GetValue(section, entry);
            if (v == null) return defaultValue;
            string s = ((string)v).Trim();
            bool b;
            if (bool.TryParse(s, out b)) return b;
            int i;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i != 0;
            return defaultValue;
        }

        /// <summary>
        /// This stub raises no events on writes, unlike AMS.Profile, whose SetValue, RemoveEntry
        /// and RemoveSection raise Changing before the change and Changed after it.
        /// </summary>
        public void SetValue(string section, string entry, object value)
        {
            if (section == null) throw new ArgumentNullException("section");
            if (entry == null) throw new ArgumentNullException("entry");
            if (value == null)
            {
                RemoveEntry(section, entry);
                return;
            }
            lock (fileLock)
            {
                XmlDocument doc = Load();
                XmlElement s = Find(doc.DocumentElement, "section", section);
                if (s == null)
                {
                    s = doc.CreateElement("section");
                    s.SetAttribute("name", section);
                    doc.DocumentElement.AppendChild(s);
                }
                XmlElement e = Find(s, "entry", entry);
                if (e == null)
                {
                    e = doc.CreateElement("entry");
                    e.SetAttribute("name", entry);
                    s.AppendChild(e);
                }
                e.InnerText = Convert.ToString(value, CultureInfo.CurrentCulture);
                Save(doc);
            }
        }

        /// <summary>
        /// RemoveEntry is private in this stub, while AMS.Profile offers it as a public method.
        /// </summary>
        private void RemoveEntry(string section, string entry)
        {
            lock (fileLock)
            {
                if (!File.Exists(name)) return;
                XmlDocument doc = Load();
                XmlElement s = Find(doc.DocumentElement, "section", section);
                if (s == null) return;
                XmlElement e = Find(s, "entry", entry);
                if (e == null) return;
                s.RemoveChild(e);
                Save(doc);
            }
        }

        public void RemoveSection(string section)
        {
            lock (fileLock)
            {
                if (!File.Exists(name)) return;
                XmlDocument doc = Load();
                XmlElement s = Find(doc.DocumentElement, "section", section);
                if (s == null) return;
                doc.DocumentElement.RemoveChild(s);
                Save(doc);
            }
        }
    }
}
