using System;
using System.Collections.Generic;
using System.IO;

namespace RenveNex
{
    /// <summary>
    /// Writes keys of an INI file (Username.ini), in managed code: the section is created when it
    /// is missing, and a key that is there gets its new value.
    /// </summary>
    public class IDSIniHandler
    {
        private readonly string iniPath;

        public IDSIniHandler(string iniPath)
        {
            this.iniPath = iniPath;
        }

        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(iniPath) ? new List<string>(File.ReadAllLines(iniPath)) : new List<string>();
            int sectionLine = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (sectionLine < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = lines.FindIndex(sectionLine + 1, l => l.Trim().StartsWith("["));
                if (end < 0) end = lines.Count;
                int keyLine = lines.FindIndex(sectionLine + 1, end - sectionLine - 1,
                    l => l.Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase));
                if (keyLine < 0) lines.Insert(end, key + "=" + value);
                else lines[keyLine] = key + "=" + value;
            }
            File.WriteAllLines(iniPath, lines);
        }
    }
}
