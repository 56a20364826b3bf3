/*
 * Marks every folder of a Windows 7 library in the Out of the Box status store, or clears the ones
 * already selected. Folders come from the library's .library-ms XML, or from the user's own
 * special folder when that yields nothing. Each path gets a trailing backslash so it matches the
 * keys of FormOutofBoxMain.selectedFolderList, the shared selection that clearing edits alongside
 * the written status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace RenveNex
{
    /// <summary>
    /// Writes the folders of a Windows 7 library (Pictures, Music or Videos) to OFTB.config: "0"
    /// when the library is chosen for Out of the Box, "2" when it is cleared.
    /// </summary>
    public class GetFoldersInLibrariesWin7
    {
        public void FoldersInLibrariesWin7WriteToXML(string userId, Libraries library, bool remove)
        {
            foreach (string folder in LibraryFolders(library))
            {
                // Keys always end in one backslash, so D:\Photos and D:\Photos\ both become
                // D:\Photos\ and match the same selection entry.
                string key = folder.EndsWith("\\") ? folder : folder + "\\";
                if (remove)
                {
                    // Only folders still in the selection are written as cleared, so a repeated
                    // clear writes nothing.
                    if (FormOutofBoxMain.selectedFolderList.ContainsKey(key))
                    {
                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(userId, key, "2");
                        FormOutofBoxMain.selectedFolderList.Remove(key);
                    }
                }
                else
                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(userId, key, "0");
            }
        }

        /// <summary>
        /// The folders that the library file (Libraries\&lt;name&gt;.library-ms) lists; without it,
        /// the user's own folder of that kind.
        /// </summary>
        private static List<string> LibraryFolders(Libraries library)
        {
            List<string> folders = new List<string>();
            string libraryFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Windows\Libraries\" + library + ".library-ms";
            try
            {
                if (File.Exists(libraryFile))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities the file
                    // might reference.
                    doc.XmlResolver = null;
                    doc.Load(libraryFile);
                    foreach (XmlNode url in doc.GetElementsByTagName("url"))
                        if (Directory.Exists(url.InnerText)) folders.Add(url.InnerText);
                }
            }
            catch (Exception ex)
            {
                // A failed read is only traced, and folders found before the failure are kept.
                TraceWriter.WriteFailureTrace("Library " + library + ": " + ex.Message);
            }
            if (folders.Count == 0)
            {
                // Any library other than Pictures or Music falls back to My Videos.
                string own = library == Libraries.Pictures ? Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)
                    : library == Libraries.Music ? Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)
                    : Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
                if (!string.IsNullOrEmpty(own)) folders.Add(own);
            }
            return folders;
        }
    }
}
