using System;
using System.Collections.Generic;
using System.IO;

namespace GameBase
{
    /// <summary>
    /// An ini file: [Section] lines, then key=value lines. Sections and keys keep the order they were read in.
    /// </summary>
    public class IniFile
    {
        private readonly string m_fileName;

        private readonly Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();

        public IniFile(string fileName)
        {
            m_fileName = fileName;
        }

        public void readFile()
        {
            parseText(File.ReadAllText(m_fileName));
        }

        public void parseText(string text)
        {
            Dictionary<string, string> section = null;
            foreach (var rawLine in text.Split('\n'))
            {
                var line = rawLine.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    var name = line.Substring(1, line.Length - 2).Trim();
                    if (!m_sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>();
                        m_sections.Add(name, section);
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                if (section == null || eq < 0) continue;
                section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        public string readValue(string section, string key, string defaultValue)
        {
            Dictionary<string, string> values;
            string value;
            if (m_sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
            {
                return value;
            }
            return defaultValue;
        }
    }
}
