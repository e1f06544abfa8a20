using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;

namespace MiriRio
{
    /// <summary>
    /// A plain INI file: [Section] lines, then key=value lines, one value per line. Names are
    /// compared without regard to case; sections and keys keep the order they were added in.
    /// </summary>
    public class IniFile
    {
        private OrderedDictionary m_sections = new OrderedDictionary(System.StringComparer.InvariantCultureIgnoreCase);

        /// <summary>The sections, as a live view: removing one while enumerating it throws.</summary>
        public ICollection Sections
        {
            get { return m_sections.Values; }
        }

        /// <summary>Reads the file; a missing file leaves no sections.</summary>
        public void Load(string path)
        {
            m_sections.Clear();
            if (!File.Exists(path))
                return;
            IniSection section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = AddSection(line.Substring(1, line.Length - 2).Trim());
                }
                else if (section != null)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                        section.AddKey(line.Substring(0, eq).Trim()).Value = line.Substring(eq + 1).Trim();
                }
            }
        }

        public void Save(string path)
        {
            using (StreamWriter w = new StreamWriter(path, false))
            {
                foreach (IniSection s in m_sections.Values)
                {
                    w.WriteLine("[" + s.Name + "]");
                    foreach (IniSection.IniKey k in s.Keys)
                        w.WriteLine(k.Name + "=" + k.Value);
                    w.WriteLine();
                }
            }
        }

        /// <summary>Adds a section, or returns the one already there.</summary>
        public IniSection AddSection(string name)
        {
            IniSection s = (IniSection)m_sections[name];
            if (s == null)
            {
                s = new IniSection(name);
                m_sections.Add(name, s);
            }
            return s;
        }

        public void RemoveSection(string name)
        {
            m_sections.Remove(name);
        }

        public void RemoveAllSections()
        {
            m_sections.Clear();
        }

        /// <summary>
        /// Removes the section called name and the sections saved for it, named name + "_...".
        /// </summary>
        public void DeleteSectionContaining(string name)
        {
            ArrayList names = new ArrayList();
            foreach (IniSection s in m_sections.Values)
                if (s.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)
                    || s.Name.IndexOf(name + "_", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    names.Add(s.Name);
            foreach (string n in names)
                m_sections.Remove(n);
        }

        /// <summary>The key's value, or null when the section or the key is missing.</summary>
        public string GetKeyValue(string section, string key)
        {
            IniSection s = (IniSection)m_sections[section];
            if (s == null)
                return null;
            IniSection.IniKey k = s.GetKey(key);
            return k == null ? null : k.Value;
        }

        public void SetKeyValue(string section, string key, string value)
        {
            AddSection(section).AddKey(key).Value = value;
        }

        public class IniSection
        {
            private OrderedDictionary m_keys = new OrderedDictionary(System.StringComparer.InvariantCultureIgnoreCase);
            private string m_name;

            public IniSection(string name)
            {
                m_name = name;
            }

            public string Name
            {
                get { return m_name; }
            }

            public ICollection Keys
            {
                get { return m_keys.Values; }
            }

            /// <summary>Adds a key with an empty value, or returns the one already there.</summary>
            public IniKey AddKey(string name)
            {
                IniKey k = GetKey(name);
                if (k == null)
                {
                    k = new IniKey(name);
                    m_keys.Add(name, k);
                }
                return k;
            }

            public IniKey GetKey(string name)
            {
                return (IniKey)m_keys[name];
            }

            public void RemoveKey(string name)
            {
                m_keys.Remove(name);
            }

            public class IniKey
            {
                private string m_name;

                public IniKey(string name)
                {
                    m_name = name;
                    Value = "";
                }

                public string Name
                {
                    get { return m_name; }
                }

                public string Value { get; set; }
            }
        }
    }
}
