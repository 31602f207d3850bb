/*
 * Keeps sections in memory as a dictionary of key/value dictionaries. readFile loads the file,
 * decrypting it first when the instance is encrypted, and merges its lines in through parseText.
 * writeValue and readValue work on memory only, and nothing reaches disk until saveFile rewrites
 * the whole file from memory. Comment lines are skipped on reading, so they are not written back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace GameBase
{
    /// <summary>
    /// An ini file: [Section] lines, then key=value lines. Sections and keys keep the order they were read in.
    /// An encrypted file holds the whole text DES-encrypted with the key, as base64.
    /// </summary>
    public class IniFile
    {
        private readonly string m_fileName;

        /// <summary>
        /// Section name to key to value, compared with the default case-sensitive string comparer.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();

        private readonly string m_key;
        private readonly bool m_encrypted;

        public IniFile(string fileName)
        {
            m_fileName = fileName;
        }

        public IniFile(string fileName, string key, bool encrypted) : this(fileName)
        {
            m_key = key;
            m_encrypted = encrypted;
        }

        /// <summary>
        /// A missing file reads as empty; so does an encrypted file that does not decrypt.
        /// </summary>
        public void readFile()
        {
            // Existing in-memory values are not cleared, so reading merges: file values overwrite
            // same-named keys and other entries stay.
            if (!File.Exists(m_fileName)) return;
            var text = File.ReadAllText(m_fileName);
            // On success, text is replaced by the decrypted text. On failure, nothing is parsed.
            if (m_encrypted && !CryptoMemoryStream.desDecryptFromBase64String(text, m_key, SysImport.getDefaultEncoding(), out text, out _))
            {
                return;
            }
            parseText(text);
        }

        public void saveFile()
        {
            var builder = new StringBuilder();
            foreach (var section in m_sections)
            {
                // Sections and pairs are written with '\n' line ends and no spaces around '=', a
                // form parseText reads back unchanged.
                builder.Append('[').Append(section.Key).Append("]\n");
                foreach (var kv in section.Value)
                {
                    builder.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
                }
            }
            var text = builder.ToString();
            if (m_encrypted)
            {
                text = CryptoMemoryStream.desEncryptToBase64String(text, m_key, SysImport.getDefaultEncoding());
            }
            // Replaces the whole file, creating it if missing.
            File.WriteAllText(m_fileName, text);
        }

        public int sectionCount => m_sections.Count;

        public string getSectionNameByIdx(int idx)
        {
            // ElementAt walks the keys in enumeration order; an index outside 0..sectionCount-1
            // throws ArgumentOutOfRangeException.
            return m_sections.Keys.ElementAt(idx);
        }

        public void writeValue(string section, string key, string value)
        {
            if (!m_sections.TryGetValue(section, out var values))
            {
                values = new Dictionary<string, string>();
                m_sections.Add(section, values);
            }
            values[key] = value;
        }

        public void parseText(string text)
        {
            Dictionary<string, string> section = null;
            foreach (var rawLine in text.Split('\n'))
            {
                // Trim also drops a trailing '\r', so files with CRLF line ends parse the same.
                var line = rawLine.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    // "[ Audio ]" gives the section "Audio", and a header seen again reopens the
                    // same section.
                    var name = line.Substring(1, line.Length - 2).Trim();
                    if (!m_sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>();
                        m_sections.Add(name, section);
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                // Pairs before the first section header and lines without '=' are dropped.
                if (section == null || eq < 0) continue;
                // Splits at the first '=', so "a = b=c" gives key "a" and value "b=c". A later
                // line with the same key overwrites it.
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
