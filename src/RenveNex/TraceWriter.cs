/*
 * Every call appends one line to the file that PathOfConfigFiles.TraceFilePath names, stamped with
 * local time to the millisecond and tagged INFO, CRITICAL or FAILURE. The three public methods
 * differ only in the tag. The lock covers both directory creation and the append, so lines from
 * threads of this process don't interleave.
 */
using System;
using System.IO;

namespace RenveNex
{
    /// <summary>
    /// Appends timestamped lines to the tray trace file. Never throws: it is called from catch
    /// blocks and from many threads.
    /// </summary>
    public static class TraceWriter
    {
        private static readonly object traceLock = new object();

        public static void WriteInformativeTrace(string message) { Write("INFO", message); }

        public static void WriteCriticalTrace(string message) { Write("CRITICAL", message); }

        public static void WriteFailureTrace(string message) { Write("FAILURE", message); }

        private static void Write(string level, string message)
        {
            try
            {
                // Backslashes become the platform separator; an empty path writes nothing.
                string path = PathOfConfigFiles.TraceFilePath().Replace('\\', Path.DirectorySeparatorChar);
                if (path == "") return;
                lock (traceLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
