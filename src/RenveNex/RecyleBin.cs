using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Shell32;

namespace RenveNex
{
    /// <summary>
    /// Each instance describes one Recycle Bin entry; GetRecycleBinItems builds them.
    /// </summary>
    public class RecyleBin
    {
        #region Get Recyle Bin Items
        /// <summary>
        /// Hold recycle bin item properties
        /// Get File Name , File Type and Original filepath
        /// </summary>
        public string FileName { get; set; }
        public string FileType { get; set; }
        public string OriginalFilePath { get; set; }
        public string RbnFilePath { get; set; }

        /// <summary>
        /// Returns null, not an empty list, on failure; Find then throws on Count and only logs.
        /// </summary>
        public List<RecyleBin> GetRecycleBinItems()
        {
            try
            {

                // Instance of shell class
                Shell32.Shell objshell = new Shell32.ShellClass();
          

                // Intializing List for recycle bin items
                List<RecyleBin> rbnitems = new List<RecyleBin>();

                // ssfBITBUCKET value for recycle bin contents is 10
                // http://msdn.microsoft.com/en-us/library/bb774096(VS.85).aspx

                Shell32.Folder objshellfolder = objshell.NameSpace(10);

                // Iterate throug each item in recycle bin
                foreach (Shell32.FolderItem2 rbfiles in objshellfolder.Items())
                {
                    // Assigning values to recycle bin item properties
                    rbnitems.Add(new RecyleBin { FileName = rbfiles.Name, FileType = rbfiles.Type, OriginalFilePath = objshellfolder.GetDetailsOf(rbfiles, 1), RbnFilePath = rbfiles.Path });
                }

                // relases shell com object
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(objshell);
                return rbnitems;
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("### Error accessing the GetRecycleBinItems(): " + ex.Message + "\n" + ex.StackTrace);
                return null;
            }
        }
        #endregion

        #region To check previous file version in recycle bin
        /// <summary>
        /// Find the file from recyle bin and copy to folder via xcopy process
        /// </summary>
        /// <param name="DeltedList"></param>
        /// <param name="DestPath"></param>
        public static bool Find(List<string> DeltedList, string DestPath)
        {
            // Returns true once the bin was searched, false when an exception was logged.
            RecyleBin RB = new RecyleBin();
            string StrUserID = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
            string StrExploreFolder = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(StrUserID);

            
            try
            {
                // Get the list of recyclebin items
                List<RecyleBin> RBARItems = new List<RecyleBin>();
                RBARItems = RB.GetRecycleBinItems();

                // iterating the recycle bin items
                for (int i = 0; i < RBARItems.Count(); i++)
                {

                    // Iterating the deleted/modified Array List
                    for (int j = 0; j < DeltedList.Count(); j++)
                    {
                        // Replace exploer path in arraylist with user selected destination path
                        string restore_path = "";
                        // Both branches build the same path: the explorer prefix is removed and
                        // the rest appended, e.g. "D:\R" and "C:\E\a\f.txt" with explorer "C:\E"
                        // give "D:\R\a\f.txt".
                        if (DestPath.EndsWith("\\"))
                        {
                            restore_path = DestPath + DeltedList[j].Replace(StrExploreFolder, "");
                        }
                        else
                        {
                            restore_path = DestPath + DeltedList[j].Replace(StrExploreFolder, "");
                        }
                        // Verify file name
                        if (DeltedList[j] == Path.Combine(RBARItems[i].OriginalFilePath, RBARItems[i].FileName))
                        {
                            
                            // Verify Folder
                            if (RBARItems[i].FileType == "File Folder" || RBARItems[i].FileType == "File folder")
                            {

                                // Only the type names "File Folder" and "File folder" take this
                                // branch; any other type is copied as a file.
                                Directory.CreateDirectory(restore_path);
                                restore_path = '"' + restore_path + '"';
                                // Quotes keep paths with spaces as single xcopy arguments.
                                string cmd_args = "/i /s /e /Y  " + '"' + RBARItems[i].RbnFilePath + '"' + ' ' + restore_path;
                                RB.ExecuteXCOPYCommand(cmd_args);

                                break;
                            }
                            else
                            {

                                // Keeps the text through the last backslash, e.g. "D:\R\a\f.txt"
                                // gives "D:\R\a\".
                                string path = restore_path.Substring(0, restore_path.LastIndexOf("\\") + 1);
                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);
                                }

                                try
                                {
                                    // An existing destination file is never overwritten; the trace
                                    // then reports 0 copied.
                                    if (!File.Exists(restore_path))
                                    {
                                        File.Copy(RBARItems[i].RbnFilePath, restore_path, false);
                                        TraceWriter.WriteInformativeTrace("Result is : 1 file(s) copied.");
                                    }
                                    else
                                    {
                                        TraceWriter.WriteInformativeTrace("Result is : 0 file(s) copied.");
                                    }
                                }
                                catch (Exception copyEx)
                                {
                                    TraceWriter.WriteFailureTrace("### Exception in ExecuteCopyCommand class : " + copyEx.Message + "\n" + copyEx.StackTrace);
                                }

                                 break;
                            }
                        }
                    }
                }

                RB = null;
                RBARItems = null;
                return true;

            }
            catch (Exception ex)
            {

                TraceWriter.WriteFailureTrace("### Exception in RecyleBin class : " + ex.Message + "\n" + ex.StackTrace);

                RB = null;
                return false;

            }


        }
        #endregion

 
        /// <summary>
        ///  Execute and wait for copy acomplishment
        /// </summary>
        public void ExecuteCopyCommand(string strCommand)
        {
            try
            {
                // strCommand goes to cmd /c as it is, so callers must quote paths with spaces.
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("cmd", "/c " + strCommand);
                psi.RedirectStandardOutput = true;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo = psi;
                proc.Start();
                // Reading all output blocks until the command closes its output.
                string result = proc.StandardOutput.ReadToEnd();
                proc.Close();
                TraceWriter.WriteInformativeTrace("Result is : " + result);
                
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("### Exception in ExecuteCopyCommand class : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

                

        /// <summary>
        ///  Method to exicute following command 
        ///  xcopy /i /s /e /Y command args
        /// /i - If destination doesn't exist and copying more than 1 file,assumes destination must be a directory.
        /// /s - Copies directories and subdirectories except empty ones.
        /// /e - Copies directories and subdirectories, including empty ones. Same as /s /e.
        /// /Y - Suppresses prompting to confirm that you want to overwrite an existing destination file.
        /// </summary>
        public void ExecuteXCOPYCommand(string command)
        {
            try
            {
                ProcessStartInfo ProcessInfo = new ProcessStartInfo();

                // Blocks until xcopy exits, so the next bin item waits for this copy to finish.
                ProcessInfo.FileName = "xcopy";
                ProcessInfo.Arguments = command;
                ProcessInfo.UseShellExecute = false;
                ProcessInfo.CreateNoWindow = true;

                System.Diagnostics.Process Process = new Process();
                Process.StartInfo = ProcessInfo;
                Process.Start();
                Process.WaitForExit();
                Process.Close();
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("### Exception in ExecuteXCOPYCommand class : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
