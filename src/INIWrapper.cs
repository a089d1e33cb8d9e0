using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ScheduleViewer
{
    /// <summary>
    /// reads and writes the values of an ini file; section and key names match without regard to case,
    /// as they do for the profile functions of Windows
    /// </summary>
    public static class INIWrapper
    {
        /// <summary>
        /// returns the value, or "" when the file, the section or the key is missing
        /// </summary>
        public static string GetINIValue(string file, string section, string key)
        {
            if (!File.Exists(file))
            {
                return "";
            }
            string[] lines = File.ReadAllLines(file);
            int header, end, keyLine;
            Find(lines, section, key, out header, out end, out keyLine);
            return keyLine < 0 ? "" : lines[keyLine].Substring(lines[keyLine].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// replaces the value, or adds the key, the section or the file that is missing
        /// </summary>
        public static void WriteINIValue(string file, string section, string key, string value)
        {
            List<string> lines = File.Exists(file) ? File.ReadAllLines(file).ToList() : new List<string>();
            int header, end, keyLine;
            Find(lines, section, key, out header, out end, out keyLine);
            if (keyLine >= 0)
            {
                lines[keyLine] = lines[keyLine].Substring(0, lines[keyLine].IndexOf('=') + 1) + value;
            }
            else if (header >= 0)
            {
                lines.Insert(end, key + "=" + value);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(file, lines);
        }

        /// <summary>
        /// finds the section's header line, the line after its last entry and the key's line (-1 when missing)
        /// </summary>
        static void Find(IList<string> lines, string section, string key, out int header, out int end, out int keyLine)
        {
            header = -1;
            end = lines.Count;
            keyLine = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (header >= 0)
                    {
                        end = i;
                        break;
                    }
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                    {
                        header = i;
                    }
                }
                else if (header >= 0 && keyLine < 0 && line.IndexOf('=') > 0
                    && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    keyLine = i;
                }
            }
            while (header >= 0 && end > header + 1 && lines[end - 1].Trim() == "")
            {
                end--;
            }
        }
    }
}
