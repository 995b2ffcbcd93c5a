using System;
using System.Collections.Generic;
using System.IO;

namespace VGX_LOADER
{
    /// <summary>
    /// Reads an INI file: [section] lines, key=value lines, ';' comments. Sections and keys are
    /// matched without regard to case; a missing file reads as empty.
    /// </summary>
    public class CIniReadCustom
    {
        private readonly Dictionary<string, Dictionary<string, string>> sections
            = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public CIniReadCustom(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';')
                {
                    continue;
                }
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!sections.TryGetValue(name, out current))
                    {
                        current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        sections.Add(name, current);
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                if (current != null && eq > 0)
                {
                    string key = line.Substring(0, eq).Trim();
                    if (!current.ContainsKey(key))
                    {
                        current.Add(key, line.Substring(eq + 1).Trim());
                    }
                }
            }
        }

        /// <summary>
        /// The names of the file's sections.
        /// </summary>
        public IEnumerable<string> SectionNames
        {
            get { return sections.Keys; }
        }

        /// <summary>
        /// The keys and values of a section; none when it is missing.
        /// </summary>
        public IDictionary<string, string> GetSection(string section)
        {
            Dictionary<string, string> keys;
            return sections.TryGetValue(section, out keys) ? keys : new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The value, or "" when the section or key is missing.
        /// </summary>
        public string GetIniString(string section, string key)
        {
            Dictionary<string, string> keys;
            string value;
            if (sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value))
            {
                return value;
            }
            return "";
        }

        /// <summary>
        /// The value as an integer, or defaultValue when it is missing or not a number.
        /// </summary>
        public int GetIniInt(string section, string key, int defaultValue)
        {
            int value;
            if (int.TryParse(GetIniString(section, key), out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
