/*
 * Looks up one value in an INI-style text file by rereading the whole file on every call and
 * remembering the last [section] header seen, so each lookup sees the file's current contents.
 */
using System;
using System.IO;

namespace AYURVEDA.CLASS
{
    /// <summary>
    /// Reads "key=value" lines under "[section]" headers; a missing file, section or key gives "".
    /// </summary>
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            string section = "";
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                }
                else if (eq > 0 && section.Equals(Section, StringComparison.OrdinalIgnoreCase) && line.Substring(0, eq).Trim().Equals(Key, StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first '=' splits the line, so "K = a=b" gives "a=b"; the first
                    // matching line wins and any later duplicate is never read.
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }
    }
}
