using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace image_translate
{
    /// <summary>
    /// The settings file (INI, UTF-8) beside the program: [section] headers and key=value lines.
    /// </summary>
    public static class INIHelper
    {
        public static string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini");
        private static readonly object file_lock = new object();

        /// <summary>
        /// Creates an empty settings file when there is none. Returns 1 when it was created, else 0.
        /// </summary>
        public static int Initializer()
        {
            lock (file_lock)
            {
                if (File.Exists(path))
                {
                    return 0;
                }
                File.WriteAllText(path, string.Empty, Encoding.UTF8);
                return 1;
            }
        }

        /// <summary>
        /// The value of key in section, or default_value when the file, the section or the key is missing.
        /// </summary>
        public static string Read(string section, string key, string default_value)
        {
            lock (file_lock)
            {
                List<string> lines = Load();
                int index = Find(lines, section, key);
                return index < 0 ? default_value : lines[index].Substring(lines[index].IndexOf('=') + 1);
            }
        }

        /// <summary>
        /// Sets key in section, adding the section or the key when missing.
        /// </summary>
        public static void Write(string section, string key, string value)
        {
            lock (file_lock)
            {
                List<string> lines = Load();
                int index = Find(lines, section, key);
                if (index >= 0)
                {
                    lines[index] = key + "=" + value;
                }
                else
                {
                    int header = lines.IndexOf("[" + section + "]");
                    if (header < 0)
                    {
                        lines.Add("[" + section + "]");
                        header = lines.Count - 1;
                    }
                    int end = header + 1;
                    while (end < lines.Count && !lines[end].StartsWith("["))
                    {
                        end++;
                    }
                    lines.Insert(end, key + "=" + value);
                }
                File.WriteAllLines(path, lines, Encoding.UTF8);
            }
        }

        private static List<string> Load()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
        }

        private static int Find(List<string> lines, string section, string key)
        {
            bool in_section = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    in_section = line == "[" + section + "]";
                }
                else if (in_section && line.StartsWith(key + "="))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
