/*
 * Drives downloading (restoring), searching, deleting and renaming of items stored on a remote
 * server. It does this by building command lines for an external tool, run through
 * EVSAPI.ExecuteEvsExe and EVSAPI.RunOutBoxResoreCommand, and by parsing the tool's XML replies. A
 * download starts on the UI thread, which collects paths and sizes into dictionaries tagged "D"
 * for one folder or "F" for loose files, then pumps messages while RestoreThread works in the
 * background. RestoreThread writes the paths to list files under the user's Temp folder and runs
 * DoRestore once, or on two threads at a time, feeding the tool in 1000-line batches and retrying
 * whenever EVSAPI.isRetryError is set. Search fills a grid and the static SearchedItems map, which
 * GetSelectedList later reads to attach sizes to checked rows for download or delete. Cancellation
 * goes through the static EVSAPI.cancelledProgress flag and by killing the recorded process trees.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;
using System.Linq;
using System.Management;
using Aga.Controls.Tree;


namespace RenveNex
{
    class ClsOOBRemoteTree
    {
        public static bool bExpanding = false;

        /// <summary>
        /// Result of the folder-content script call, written by objGetFolderContentWorker_DoWork.
        /// </summary>
        private string strRetValFromScript;
        /// <summary>
        /// Folder path read once by that handler, which then sets it back to null.
        /// </summary>
        private string strFolderInputVal;
        /// <summary>
        /// Shared by every instance. Each grid search clears it and refills it with full server
        /// path to byte size, and GetSelectedList reads it later. The first size seen for a path is
        /// kept, because a duplicate Add throws and the exception is ignored.
        /// </summary>
        public static Dictionary<string, long> SearchedItems = new Dictionary<string, long>();

        // variables used for search for progress update
        public static long countOfSize = 0;

        /// <summary>
        /// Sets the shared cancel flag first, so DoRestore stops after its current 1000-line batch,
        /// then ends the two recorded process trees. A value of -1 means no id is recorded. Any
        /// failure while killing is swallowed, so the second tree is still tried after the first
        /// fails.
        /// </summary>
        public void CancelProgress(Label labelFilescount)
        {
            TraceWriter.WriteInformativeTrace("Cancel progress start");
            EVSAPI.cancelledProgress = true;

            // kill execute evs thread
            if (EVSAPI.nThreadID1 != -1)
            {
                try 
                {
                    
                    TraceWriter.WriteInformativeTrace("Killing nThreadID1.Id: " + EVSAPI.nThreadID1.ToString());
                    KillProcessAndChildren(EVSAPI.nThreadID1);
                    TraceWriter.WriteInformativeTrace("After Killing nThreadID1");
                    
                }
                catch (Exception) { }
            }

            if (EVSAPI.nThreadID2 != -1)
            {
                try
                {
                    TraceWriter.WriteInformativeTrace("Killing nThreadID2.Id: " + EVSAPI.nThreadID2.ToString());
                    KillProcessAndChildren(EVSAPI.nThreadID2);
                    TraceWriter.WriteInformativeTrace("After Killing nThreadID2");
                }
                catch (Exception) { }
            }
        }

        private static void KillProcessAndChildren(int pid)
        {
            // Queries WMI for the processes whose parent is pid and recurses into each before
            // killing pid itself, so a tree 100 -> 200 -> 300 is ended as 300, then 200, then 100.
            // A process already gone makes GetProcessById throw ArgumentException, which is
            // ignored; other exceptions reach the caller.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_Process Where ParentProcessID=" + pid);
            ManagementObjectCollection moc = searcher.Get();
            foreach (ManagementObject mo in moc)
            {
                KillProcessAndChildren(Convert.ToInt32(mo["ProcessID"]));
            }
            try
            {
                Process proc = Process.GetProcessById(pid);
                proc.Kill();
            }
            catch (ArgumentException)
            {
                // Process already exited.
            }
        }

        /// <summary>
        /// Runs on the UI thread and returns only after the restore thread ends. mixedList must
        /// hold, in order: the download, close and minimize pictures, the cancel picture, the tree,
        /// the location text box, the destination picture and label, and the sub-header label.
        /// downLoadSet maps selected server paths to sizes, with folder paths ending in '/'.
        /// </summary>
        public void DownLoadButtonClick(List<object> mixedList, Dictionary<string, double> downLoadSet, ProgressBarEx progressBarOFTB, Label labelFilescount)
        {
            TraceWriter.WriteInformativeTrace("DownLoad Button Clicked");
            PictureBox pBoxDownload = (PictureBox)mixedList[0];
            PictureBox pBoxClose = (PictureBox)mixedList[1];
            PictureBox pBoxMin = (PictureBox)mixedList[2];
            PictureBox downloadCancel = (PictureBox)mixedList[3];
            TreeViewAdv trvOOB = (TreeViewAdv)mixedList[4];
            TextBox textBoxLocation = (TextBox)mixedList[5];
            PictureBox pBoxDestination = (PictureBox)mixedList[6];
            Label lblDestination = (Label)mixedList[7];
            Label labelsubHeader2 = (Label)mixedList[8];

            if (downLoadSet.Count > 0)
            {
                // An empty location prompts a Yes/No question. Yes opens a folder picker, and a
                // picked folder is saved as the user's download location. Any other answer leaves
                // the box empty, so the check below ends the method without doing anything more.
                if ((textBoxLocation.Text == "") && FrmMessagebox.Show("Select the download location.", "RenveNex", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    FolderBrowserDialog saveFileDialog1 = new FolderBrowserDialog();
                    saveFileDialog1.ShowNewFolderButton = true;
                    saveFileDialog1.Description = Properties.Resources.Message211;

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        textBoxLocation.Text = saveFileDialog1.SelectedPath;

                        ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteDownloadLocation(Credentials.userID, textBoxLocation.Text);
                    }
                }
                if (textBoxLocation.Text != "")
                {
                    // do not restore files to a CD drive
                    DriveInfo[] allDrives = DriveInfo.GetDrives();

                    // Refuses any location whose text contains the root name of an optical drive,
                    // for example a location under D:\ when D is a CD drive.
                    foreach (DriveInfo d in allDrives)
                    {
                        if ((d.DriveType == DriveType.CDRom) && textBoxLocation.Text.Contains(d.Name))
                        {
                            FrmMessagebox.Show(Properties.Resources.Message234, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    // donot allow user to restore to backup location
                    if (!textBoxLocation.Text.Contains(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID)))
                    {
                        #region Download
                        List<string> folderItems = new List<string>();
                        Dictionary<string, long> allItems = new Dictionary<string, long>();
                        // Local byte total that shadows the static countOfSize field.
                        // GetServerTreeSelectedList and GetFileListForFolder add to it, and
                        // ResetProgressInfo receives the result.
                        long countOfSize = 0;

                        // Whole restore of existing data block
                        Dictionary<Dictionary<string, long>, string> listToDownLoad = new Dictionary<Dictionary<string, long>, string>();

                        // Make Ui changes
                        pBoxDownload.Visible = false;
                        pBoxClose.Visible = false;
                        labelsubHeader2.Visible = false;
                        pBoxMin.Visible = false;
                        progressBarOFTB.Visible = true;
                        downloadCancel.Visible = true;
                        labelFilescount.Visible = true;
                        textBoxLocation.Visible = false;
                        pBoxDestination.Visible = false;
                        lblDestination.Visible = false;
                        downloadCancel.Enabled = true;
                        trvOOB.Enabled = false;

                        labelFilescount.Text = Properties.Resources.Message229;

                        TraceWriter.WriteInformativeTrace("Before GetServerTreeSelectedList");
                        // Splits the selection: keys ending in '/' go to folderItems to be
                        // searched on the server. The rest go straight into allItems, with their
                        // sizes added to countOfSize.
                        GetServerTreeSelectedList(downLoadSet, ref folderItems, ref allItems, ref countOfSize);

                        long totalFilesCountToBeRestored = 0; // used for status update

                        // Each selected folder becomes its own dictionary. Its first key is the
                        // folder itself with size 0, followed by the server's file list for it
                        // with the parent prefix cut off; for folder /a/b/, the file /a/b/c.txt is
                        // stored as /b/c.txt. RestoreThread later takes that first key back out as
                        // the folder.
                        for (int i = 0; i <= folderItems.Count - 1; i++)
                        {
                            Dictionary<string, long> fileLists = new Dictionary<string, long>();
                            fileLists.Add(folderItems[i], 0);

                            string strRetVal = string.Empty;
                            // Each folder is searched on the server separately, with the quoted
                            // folder path appended to the account's server root.
                            strRetVal = EVSAPI.ExecuteEvsExe(Credentials.userID, Credentials.password, " --xml-output --encode --password-file="
                                                                + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --proxy=" + EVSAPI.MakeProxyString() + " --pvt-key="
                                                                + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --search "
                                                                + Credentials.userID.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"" + folderItems[i] + "\"");

                            GetFileListForFolder(strRetVal, folderItems[i], ref fileLists, ref countOfSize);//gets fileLists as output and countOfSize as output

                            // The folder key is always present, so a count above 1 means at least
                            // one file was found. A folder with no files, or whose reply did not
                            // parse, is dropped. Count - 1 keeps the folder key out of the file
                            // total.
                            if (fileLists.Count > 1)
                            {
                                // The dictionary object itself is the key and is compared by
                                // reference, so every folder gets its own entry even when two hold
                                // equal content.
                                listToDownLoad.Add(fileLists, "D");
                                totalFilesCountToBeRestored += fileLists.Count - 1; //deducting dir from count
                            }
                        }

                        // Loose files go into one extra entry tagged "F", after all the folder
                        // entries.
                        if (allItems.Count > 0)
                        {
                            listToDownLoad.Add(allItems, "F");
                            totalFilesCountToBeRestored += allItems.Count;//F stand for files type must be restored(individual files)
                        }

                        TraceWriter.WriteInformativeTrace("Totals Files To be Restored = " + totalFilesCountToBeRestored.ToString());
                        if (totalFilesCountToBeRestored > 0)
                        {
                            // RestoreThread reads this list by index: 0-2 are the download, close
                            // and minimize pictures, 3 the progress bar, 4 the count label, 5 the
                            // cancel picture, 6 the destination path as a string, 7 the work
                            // dictionary, and 8-10 the location box, picture and label. Index 11
                            // is not read there.
                            List<object> restoreList = new List<object>();
                            restoreList.Add(pBoxDownload);
                            restoreList.Add(pBoxClose);
                            restoreList.Add(pBoxMin);
                            restoreList.Add(progressBarOFTB);
                            restoreList.Add(labelFilescount);
                            restoreList.Add(downloadCancel);
                            restoreList.Add(textBoxLocation.Text);
                            restoreList.Add(listToDownLoad);
                            restoreList.Add(textBoxLocation);
                            restoreList.Add(pBoxDestination);
                            restoreList.Add(lblDestination);
                            restoreList.Add(labelsubHeader2);
                            EVSAPI.ResetProgressInfo(totalFilesCountToBeRestored, countOfSize, progressBarOFTB, labelFilescount);
                            downloadCancel.Enabled = true;
                            // The restore starts only if the progress bar is still visible after
                            // ResetProgressInfo has run.
                            if (progressBarOFTB.Visible)
                            {
                                Thread restoreThread = new Thread(RestoreThread);
                                restoreThread.Start(restoreList);

                                // Instead of calling Join, the UI thread pumps messages every 10
                                // ms while it waits. This keeps the cancel picture clickable and
                                // lets the worker's ShowControl Invoke calls run. A blocking Join
                                // here would leave those Invoke calls waiting on a UI thread that
                                // never processes them.
                                while (restoreThread.IsAlive)
                                {
                                    Application.DoEvents();
                                    System.Threading.Thread.Sleep(10);
                                }
                                // RestoreThread shows the other controls again itself; these two
                                // and the tree are restored here because the worker does not touch
                                // them.
                                pBoxMin.Visible = true;
                                labelsubHeader2.Visible = true;
                                trvOOB.Enabled = true;
                            }
                        }
                        // progress not shown In Search means no items selected hence nothing to restore
                        else
                        {
                            // Nothing to restore, so every control changed above is set back to
                            // its pre-download visibility and the tree is enabled again.
                            pBoxDownload.Visible = true;
                            pBoxClose.Visible = true;
                            labelsubHeader2.Visible = true;
                            pBoxMin.Visible = true;
                            progressBarOFTB.Visible = false;
                            downloadCancel.Visible = false;
                            labelFilescount.Visible = false;
                            textBoxLocation.Visible = true;
                            pBoxDestination.Visible = true;
                            lblDestination.Visible = true;
                            downloadCancel.Enabled = true;
                            trvOOB.Enabled = true;
                        }
                        #endregion
                    }
                    else
                    {
                        FrmMessagebox.Show(Properties.Resources.Message213, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                FrmMessagebox.Show(Properties.Resources.Message212, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Writes allItems' keys as UTF-8 lines to one or two list files in the user's Temp folder
        /// and appends the file paths to RestoreLists. With several items, the split walks them in
        /// the dictionary's enumeration order, keeping a running byte total. While that total stays
        /// within half of totalFileSize plus 5120 bytes, an item goes to list 1. Once the total
        /// passes that limit, that item and every later one go to list 2.
        /// </summary>
        private void SplitFileListForRestore(Dictionary<string, long> allItems, bool bSingleThread, List<object> RestoreLists, long totalFileSize)
        {
            string restoreFolderPath = PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + "\\Temp\\";

            // The Temp folder is created only when missing, and only then is the current user
            // granted full control on it. A failure to set the rule is traced and the method
            // carries on.
            if (!Directory.Exists(restoreFolderPath))
            {
                Directory.CreateDirectory(restoreFolderPath);

                // Give permissions to whole folder
                try
                {
                    DirectoryInfo dirInfo1 = new DirectoryInfo(restoreFolderPath);
                    System.Security.AccessControl.DirectorySecurity dSecurity = dirInfo1.GetAccessControl();
                    dSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(Environment.MachineName + "\\" + Environment.UserName, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
                    dirInfo1.SetAccessControl(dSecurity);
                    dirInfo1.Refresh();
                }
                catch (Exception ee)
                {
                    TraceWriter.WriteFailureTrace("Giving permissions to the directory exception in SpliFileListForRestore: " + ee.Message + Environment.NewLine + ee.StackTrace);
                }

            }

            // if total items are 1 or user chose single thread then single file list
            if (allItems.Count == 1 || bSingleThread)
            {
                string restoreListfile = PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + "\\Temp\\" + "OutOfBoxRestoreList1";
                File.WriteAllLines(restoreListfile, allItems.Keys.ToArray(), System.Text.Encoding.UTF8);
                RestoreLists.Add(restoreListfile);
            }
            else
            {
                List<string> alItemsToRestore1 = new List<string>();
                List<string> alItemsToRestore2 = new List<string>();


                long targetRestoreSzie1 = 0;
                long itemSizeCounter1 = 0;
                long restoreListSize1 = 0;
                long restoreListSize2 = 0;

                // Example: totalFileSize 100000 gives a target of 50000 and a limit of 55120.
                // Sizes 30000, 20000, 40000 and 10000 give running totals 30000 and 50000 (list
                // 1), then 90000 and 100000 (list 2). Integer division truncates, so 99 bytes give
                // a target of 49. If the first item alone passes the limit, list 1 ends empty; if
                // all items fit, list 2 does. Both files are still written.
                targetRestoreSzie1 = (totalFileSize * 50) / 100;//FIFTY PERCENT
                itemSizeCounter1 = 0;

                foreach (KeyValuePair<string, long> item in allItems)
                {
                    string fileName = item.Key;
                    long fileSize = item.Value;

                    itemSizeCounter1 = itemSizeCounter1 + fileSize;

                    if (itemSizeCounter1 <= (targetRestoreSzie1 + 5 * 1024)) //5 * 1024 means 5Kbytes      
                    {
                        alItemsToRestore1.Add(fileName);
                        restoreListSize1 = restoreListSize1 + fileSize;
                    }
                    else
                    {
                        alItemsToRestore2.Add(fileName);
                        restoreListSize2 = restoreListSize2 + fileSize;
                    }
                }

                string restoreListfile1 = PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + "\\Temp\\" + "OutOfBoxRestoreList1";
                string restoreListfile2 = PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + "\\Temp\\" + "OutOfBoxRestoreList2";

                File.WriteAllLines(restoreListfile1, alItemsToRestore1.ToArray(), System.Text.Encoding.UTF8);
                File.WriteAllLines(restoreListfile2, alItemsToRestore2.ToArray(), System.Text.Encoding.UTF8);

                RestoreLists.Add(restoreListfile1);
                RestoreLists.Add(restoreListfile2);
            }

        }

        /// <summary>
        /// Worker entry point, started by both download methods with the list built there. A single
        /// work entry is split into up to two list files that are restored in parallel. Several
        /// entries are taken two at a time, each pair in parallel. Afterwards it resets the
        /// progress state and shows the controls again through ShowControl, since it runs off the
        /// UI thread.
        /// </summary>
        private void RestoreThread(object restoreList)
        {
            TraceWriter.WriteInformativeTrace("RestoreThread Entered... ");
            List<object> myList = (List<object>)restoreList;
            Dictionary<Dictionary<string, long>, string> listToDownLoad = (Dictionary<Dictionary<string, long>, string>)myList[7];

            // A single entry, either one folder or only loose files, is split by size. For a "D"
            // entry the folder key is removed first, so only files reach the list files and the
            // folder's path becomes the base passed to DoRestore.
            if (listToDownLoad.Count == 1)
            {
                KeyValuePair<Dictionary<string, long>, string> item = listToDownLoad.ElementAt(0);
                Dictionary<string, long> fileLists = item.Key;
                String strDir = String.Empty;
                if (item.Value == "D")
                {
                    // Takes the first enumerated key as the folder; it was the first key added in
                    // DownLoadButtonClick.
                    strDir = fileLists.Keys.ToArray()[0];//gets top most folder       
                    fileLists.Remove(strDir);
                }
                // The byte total is recomputed from the remaining sizes. The folder key carried 0,
                // so removing it does not change the sum.
                long countOfSize = fileLists.Values.Sum();

                //Split file list is if the total count is more than min value specified
                List<object> RestoreLists = new List<object>();

                #region Split the file lists
                SplitFileListForRestore(fileLists, false, RestoreLists, countOfSize);
                #endregion

                //restore 
                int iCounter = 0;
                // Each pass clears the shared retry flag, then runs the restores, whose tool runs
                // may set the flag again. The loop has no retry count. It waits 10 s after each of
                // the first ten failed passes and 2 minutes after each later one, and exits only
                // after a pass that leaves the flag false.
                while (true)
                {
                    EVSAPI.isRetryError = false;
                    #region Serial Restore
                    if (RestoreLists.Count == 1)
                    {
                        // The argument is packed as destination|list file|folder, the order in
                        // which DoRestore unpacks it. The folder part is empty for an "F" entry,
                        // which makes DoRestore restore by full path.
                        DoRestore((string)myList[6] + "|" + (string)RestoreLists[0] + "|" + strDir);
                    }
                    else // Parallel Restore
                    {
                        // All halves run at once and Join waits for each one, so the retry flag is
                        // checked only after every half has finished.
                        List<Thread> allThreads = new List<Thread>();
                        for (int i = 0; i < RestoreLists.Count; i++)
                        {
                            Thread restoreThread = new Thread(DoRestore);
                            restoreThread.Start((string)myList[6] + "|" + (string)RestoreLists[i] + "|" + strDir);
                            allThreads.Add(restoreThread);
                        }

                        foreach (Thread t in allThreads)
                        {
                            t.Join();
                        }
                    }
                    #endregion
                    TraceWriter.WriteInformativeTrace("EVSAPI isRetryError = " + EVSAPI.isRetryError.ToString());
                    if (!EVSAPI.isRetryError)
                    {
                        break;
                    }
                    iCounter++;
                    TraceWriter.WriteCriticalTrace("Going to retry again.. = " + iCounter.ToString());

                    // sleep for 10 secs on first 10 tries, after that sleep for 2 mins and keep trying
                    if (iCounter <= 10)
                    {
                        Thread.Sleep(10 * 1000);
                    }
                    else
                    {
                        Thread.Sleep(2 * 60 * 1000);
                    }
                }

                // The list files are removed only after a pass with no retry error; the temporary
                // batch files built from them are deleted inside DoRestore.
                for (int i = 0; i < RestoreLists.Count; i++)
                {
                    File.Delete((string)RestoreLists[i]);
                }
            }
            else
            {
                //--Restore(dont delete) this existing data selected by the user
                for (int j = 0; j < listToDownLoad.Count; j++)
                {
                    //Get All items and count in the dictionary
                    KeyValuePair<Dictionary<string, long>, string> item1 = listToDownLoad.ElementAt(j);//Dictionary<string, long>
                    // Entries are consumed in pairs: the entry at j goes to list file 1, and the
                    // next one, if any, goes to list file 2 after j is advanced inside the body.
                    // With three entries, the first pass handles entries 0 and 1; j becomes 1,
                    // then 2 from the loop step, and the second pass handles entry 2 alone.
                    Dictionary<string, long> allItems1 = item1.Key;

                    //get the first (top most) folder and delete it
                    string strDir = string.Empty;
                    if (item1.Value == "D")
                    {
                        strDir = allItems1.Keys.ToArray()[0];//gets top most folder       
                        allItems1.Remove(strDir);
                    }

                    // The same list file names are reused for every pair, so each pair overwrites
                    // the files of the pair before. They are deleted at the end of each pair.
                    string restoreListfile1 = PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + "\\Temp\\" + "OutOfBoxRestoreList1";
                    File.WriteAllLines(restoreListfile1, allItems1.Keys.ToArray(), System.Text.Encoding.UTF8);

                    string restoreListfile2 = string.Empty;
                    string strDir2 = string.Empty;
                    //Now get next one if present
                    if ((j + 1) < listToDownLoad.Count)
                    {
                        // j is advanced here so the loop step skips the entry just taken.
                        item1 = listToDownLoad.ElementAt(j = j + 1);
                        allItems1 = item1.Key;
                        if (item1.Value == "D")
                        {
                            strDir2 = allItems1.Keys.ToArray()[0];//gets top most folder       
                            allItems1.Remove(strDir2);
                        }
                        // If the second entry has no files left once its folder key is removed, no
                        // second list is written and the pair runs serially.
                        if (allItems1.Count > 0)
                        {
                            restoreListfile2 = PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + "\\Temp\\" + "OutOfBoxRestoreList2";
                            File.WriteAllLines(restoreListfile2, allItems1.Keys.ToArray(), System.Text.Encoding.UTF8);
                        }
                        //myList[6] restore destination
                    }
                    int iCounter = 0;
                    while (true)
                    {
                        EVSAPI.isRetryError = false;
                        #region Serial Restore
                        if (restoreListfile2 == string.Empty)
                        {

                           DoRestore((string)myList[6] + "|" + restoreListfile1 + "|" + strDir);

                        }
                        else // Parallel Restore
                        {
                            // Each half carries its own folder base, strDir or strDir2, because
                            // the two entries may come from different folders or from loose files.
                            List<Thread> allThreads = new List<Thread>();

                            Thread restoreThread1 = new Thread(DoRestore);
                            restoreThread1.Start((string)myList[6] + "|" + restoreListfile1 + "|" + strDir);
                            allThreads.Add(restoreThread1);

                            Thread restoreThread2 = new Thread(DoRestore);
                            restoreThread2.Start((string)myList[6] + "|" + restoreListfile2 + "|" + strDir2);
                            allThreads.Add(restoreThread2);

                            foreach (Thread t in allThreads)
                            {
                                t.Join();
                            }
                        }
                        #endregion

                        if (!EVSAPI.isRetryError)
                        {
                            break;
                        }
                        iCounter++;

                        // sleep for 10 secs on first 10 tries, after that sleep for 2 mins and keep trying
                        if (iCounter <= 10)
                        {
                            Thread.Sleep(10 * 1000);
                        }
                        else
                        {
                            Thread.Sleep(2 * 60 * 1000);
                        }
                    }

                    // Cleanup failures are traced rather than thrown, so the remaining pairs still
                    // run.
                    try
                    {
                        if (File.Exists(restoreListfile1))
                        {
                            File.Delete(restoreListfile1);
                        }

                        if (File.Exists((restoreListfile2)))
                        { 
                            File.Delete(restoreListfile2); 
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        TraceWriter.WriteFailureTrace("Exception After RestoreThread during file delete: " + ex.Message + Environment.NewLine + ex.StackTrace);
                    }
                }
            }
            listToDownLoad = null;

            //rest the UI
            EVSAPI.ResetProgressInfo(0, 0, null, null);

            // These casts rely on the index layout built by both callers. Index 11 is never read,
            // so a list without it also works.
            PictureBox pbDownload = (PictureBox)myList[0];
            PictureBox pbClose = (PictureBox)myList[1];
            PictureBox pbMin = (PictureBox)myList[2];
            ProgressBarEx pBoxDownloadProgress = (ProgressBarEx)myList[3];
            Label labelFilescount = (Label)myList[4];
            PictureBox pbDownloadCancel = (PictureBox)myList[5];
            TextBox textBox1 = (TextBox)myList[8];
            PictureBox pbBox1 = (PictureBox)myList[9];
            Label labelDestinationLoc = (Label)myList[10];

            // Each change goes through ShowControl because this method runs on a worker thread.
            // The minimize picture and the sub-header are left to the caller.
            ShowControl(pbDownload, true);
            ShowControl(pbClose, true);
            ShowControl(pBoxDownloadProgress, false);
            ShowControl(labelFilescount, false);
            ShowControl(pbDownloadCancel, false);
            ShowControl(textBox1, true);
            ShowControl(pbBox1, true);
            ShowControl(labelDestinationLoc, true);

            TraceWriter.WriteInformativeTrace("RestoreThread Exiting... ");
        }

        /// <summary>
        /// Marshals the Visible change to the control's UI thread with Invoke, which waits until
        /// that thread runs it. Any exception, such as one from a control whose handle is gone, is
        /// swallowed. When called on the UI thread itself, as in DownLoadFromSearch, Invoke runs
        /// the delegate directly.
        /// </summary>
        private static void ShowControl(Control oobViewer, bool bShow)
        {
            try
            {
                oobViewer.Invoke(new ThreadStart(delegate { oobViewer.Visible = bShow; }));
            }
            catch (Exception){}
        }

        /// <summary>
        /// Reads the list file line by line and copies the lines to a temporary file named after it
        /// with _T.txt appended. Every 1000 lines it closes that file, runs the restore tool on it
        /// and deletes it before starting a new one. So 2500 lines give runs of 1000, 1000 and 500,
        /// while 2000 lines give two full runs and a last run on an empty file. A missing list file
        /// returns without running anything.
        /// </summary>
        private void DoRestore(Object argRestoreList)
        {
            string inputString = (string)argRestoreList;
            string[] stringArray = inputString.Split(new Char[] { '|' });

            bool restoreAllFiles = false;
            string arg1 = stringArray[0];
            string restoreListFile = stringArray[1];
            string baseDir = stringArray[2];
            // An empty folder part means the list holds full paths of loose files, which the files
            // variant of the command restores. Otherwise the base moves one level up, so /a/b/
            // becomes /a, matching the prefix GetFileListForFolder removed from each path.
            if (baseDir == "")//in case of only files not directory 
            {
                restoreAllFiles = true;
            }
            else
            {
                baseDir = baseDir.TrimEnd('/');
                int index = baseDir.LastIndexOf('/');
                if (index >= 0)
                {
                    baseDir = baseDir.Substring(0, index);//get one level up the top directory
                }
            }

            if (!File.Exists(restoreListFile))
            {
                return;
            }
            System.IO.StreamReader s1 = new System.IO.StreamReader(restoreListFile, System.Text.Encoding.UTF8);
            string restoreListTemp = restoreListFile + "_T.txt";
            System.IO.StreamWriter sw1 = new System.IO.StreamWriter(new System.IO.FileStream(restoreListTemp, System.IO.FileMode.Create), System.Text.Encoding.UTF8);
            int cnt = 0;
            EVSAPI evs = new EVSAPI();
            string commandLine = string.Empty;
            string fileName = string.Empty;
            while (!s1.EndOfStream)
            {
                fileName = string.Empty;
                fileName = s1.ReadLine();
                sw1.WriteLine(fileName);

                cnt++;
                if (cnt >= 1000)
                {
                    cnt = 0;
                    sw1.Flush();
                    sw1.Close();
                    if (restoreAllFiles)
                    {
                        commandLine = GetOOBRestoreCommandForFiles(arg1, restoreListTemp);
                    }
                    else
                    {
                        commandLine = GetOOBRestoreCommand(arg1, restoreListTemp, baseDir);
                    }
                    evs.RunOutBoxResoreCommand(commandLine);
                    File.Delete(restoreListTemp);

                    // Cancellation is checked only after a batch finishes. When it is set, the
                    // rest of the list, including the final partial batch, is not restored.
                    if (EVSAPI.cancelledProgress)
                    {
                        s1.Close();
                        return;
                    }

                    // The new writer recreates the temp file, so each batch holds only its own
                    // lines.
                    sw1 = null;
                    sw1 = new System.IO.StreamWriter(new System.IO.FileStream(restoreListTemp, System.IO.FileMode.Create), System.Text.Encoding.UTF8);
                }
            }
            s1.Close();
            sw1.Flush();
            sw1.Close();

            //Restore the remaning files
            if (restoreAllFiles)
            {
                // The last run covers the lines left over after the last full batch of 1000.
                commandLine = GetOOBRestoreCommandForFiles(arg1, restoreListTemp);
            }
            else
            {
                commandLine = GetOOBRestoreCommand(arg1, restoreListTemp, baseDir);
            }
            evs.RunOutBoxResoreCommand(commandLine);
            File.Delete(restoreListTemp);
        }

        /// <summary>
        /// Runs one server search per folder in folderItems and merges every reply into allItems
        /// and countOfSize through the ref overload of ParseSearchResult. bDelete decides whether
        /// the base folder is cut from paths.
        /// </summary>
        private void ExecuteEvsForSearch(ref List<string> folderItems, ref Dictionary<string, long> allItems, ref long countOfSize, bool bDelete)
        {
            for (int i = 0; i <= folderItems.Count - 1; i++)
            {
                string strRetVal;
                strRetVal = EVSAPI.ExecuteEvsExe(Credentials.userID, Credentials.password, " --xml-output --encode --password-file="
                                                    + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --proxy=" + EVSAPI.MakeProxyString() + " --pvt-key="
                                                    + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --search "
                                                    + Credentials.userID.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"" + folderItems[i] + "\"");

                TraceWriter.WriteInformativeTrace("Before ParseSearchResult");
                ParseSearchResult(ref strRetVal, ref allItems, ref countOfSize, ref folderItems, bDelete);
            }
        }

        /// <summary>
        /// The folder's parent is cut from each file path only when exactly one folder is selected
        /// and the call is not for a delete. For /a/b/ the base is /a, so /a/b/x.txt becomes
        /// /b/x.txt. A path containing no '/' is its own base.
        /// </summary>
        private void ParseSearchResult(ref string outPutResult, ref Dictionary<string, long> allItems, ref long countOfSize, ref List<string> folderItems, bool bDelete)
        {
            string stBaseDir = "";

            if ((folderItems.Count == 1) && !bDelete)//if only one folder selected then get its base folder (important for down load operation) 
            {
                string str = folderItems[0];
                str = str.TrimEnd('/');
                int index = str.LastIndexOf('/');
                if (index >= 0)
                {
                    stBaseDir = str.Substring(0, index);
                }
                else
                {
                    stBaseDir = str;
                }
            }

            //Now get all the selected items for download and calculate their total size to provide the progressbar
            if (outPutResult.Contains("connection established"))
            {
                TraceWriter.WriteInformativeTrace("outPutResult contains connection established");
                // The status text is not XML, so it is removed. The reply may hold several
                // top-level item elements, so it is wrapped in one root element, which lets
                // LoadXml accept it as a single document.
                outPutResult = outPutResult.Replace("connection established", "").Trim();
                outPutResult = "<TempParentNode>\r\n" + outPutResult + "\r\n</TempParentNode>";
                XmlDocument xd = new XmlDocument();
                xd.LoadXml(outPutResult);
                // //item finds item elements at any depth, and only those with an fname attribute
                // are used. Entries ending in '/' are folders and are skipped, and a path already
                // present is neither added nor counted again.
                XmlNodeList xnl = xd.SelectNodes("//item");
                foreach (XmlNode xn in xnl)
                {
                    if (xn.Attributes["fname"] != null)
                    {
                        string strItem = xn.Attributes["fname"].Value.ToString();
                        long fileSize = Convert.ToInt64(xn.Attributes["size"].Value.ToString().Trim());
                        if (!strItem.EndsWith("/"))
                        {
                            string strItemBaseRemoved = strItem;  //only base name

                            if (stBaseDir != "" && strItem.StartsWith(stBaseDir))
                            {
                                // Only the leading base is cut, so a later folder of the same
                                // name stays in the path.
                                strItemBaseRemoved = strItem.Substring(stBaseDir.Length);
                            }
                            if (!allItems.ContainsKey(strItemBaseRemoved))//Add data only if nsormal restore else sid already added
                            {
                                allItems.Add(strItemBaseRemoved, fileSize);
                                countOfSize = countOfSize + fileSize;
                            }
                        }
                    }
                }
            }
            else
            {
                TraceWriter.WriteInformativeTrace("outPutResult dont contain connection established");
            }
        }

        //only for preparing list for Existing Data Restore
        private void GetFileListForFolder(string outPutResult, string folderName, ref Dictionary<string, long> filenames, ref long countOfSize)
        {
            //Now get all the selected items for download and calculate their total size to provide the progressbar
            if (outPutResult.Contains("connection established"))
            {
                // The base is the folder's parent, computed the same way as in ParseSearchResult,
                // so a file inside /a/b/ keeps its path from /b onward.
                string stBaseDir = folderName;
                stBaseDir = stBaseDir.TrimEnd('/');
                int index = stBaseDir.LastIndexOf('/');
                if (index >= 0)
                {
                    stBaseDir = stBaseDir.Substring(0, index);
                }

                outPutResult = outPutResult.Replace("connection established", "").Trim();
                outPutResult = "<TempParentNode>\r\n" + outPutResult + "\r\n</TempParentNode>";
                XmlDocument xd = new XmlDocument();
                try
                {
                    // A reply that is not well-formed XML is traced and leaves filenames as it
                    // was, so the caller sees only the folder key and drops the folder.
                    xd.LoadXml(outPutResult);
                }
                catch (Exception)
                {
                    TraceWriter.WriteCriticalTrace("Exception in Loading the XML for file List");
                    return;
                }
                XmlNodeList xnl = xd.SelectNodes("//item");
                foreach (XmlNode xn in xnl)
                {
                    if (xn.Attributes["fname"] != null)
                    {
                        string strItem = xn.Attributes["fname"].Value.ToString();
                        long fileSize = Convert.ToInt64(xn.Attributes["size"].Value.ToString().Trim());
                        if (!strItem.EndsWith("/"))
                        {
                            string strItemBaseRemoved = strItem;  //only base name

                            if (stBaseDir != "" && strItem.StartsWith(stBaseDir))
                            {
                                strItemBaseRemoved = strItem.Substring(stBaseDir.Length);
                            }
                            if (!filenames.ContainsKey(strItemBaseRemoved))//Add data only if nsormal restore else sid already added
                            {
                                filenames.Add(strItemBaseRemoved, fileSize);
                                countOfSize = countOfSize + fileSize;
                            }
                        }
                    }
                }
            }
            else
            {
                TraceWriter.WriteInformativeTrace("outPutResult dont contain connection established");
            }
        }

        /// <summary>
        /// Sorts the selected keys: a trailing '/' marks a folder, kept for a later server search.
        /// Each file is added to allItems and summed into countOfSize, with its size converted from
        /// double by Convert.ToInt64, which rounds to the nearest whole number with halves going to
        /// even.
        /// </summary>
        private void GetServerTreeSelectedList(Dictionary<string, double> downLoadSet, ref List<string> folderItems, ref Dictionary<string, long> allItems, ref long countOfSize)
        {
            long countOfItems = Convert.ToInt64(downLoadSet.Keys.LongCount());
            foreach (string _strItem in downLoadSet.Keys)
            {
                if (_strItem.EndsWith("/"))
                {
                    folderItems.Add(_strItem);
                }
                else
                {
                    //if i parse to double and then to long its giving exact value in dictionary
                    long fileSize = Convert.ToInt64(downLoadSet[_strItem]);
                    allItems.Add(_strItem, fileSize);

                    countOfSize = countOfSize + fileSize;
                }
            }
        }

        /// <summary>
        ///  Create command for OOB Restore
        /// </summary>
        /// <param name="restoreLocation"></param>
        /// <param name="restoreList"></param>
        /// <param name="srcPath"></param>
        private string GetOOBRestoreCommand(string restoreLocation, string restoreList, string srcPath)
        {
            // Builds a command that restores the listed paths from the server folder srcPath into
            // restoreLocation. The list paths are relative to srcPath, as GetFileListForFolder
            // left them.
            string cmd = string.Empty;
            // A Windows path is turned into the tool's form by dropping the character at index 1,
            // the colon of a drive path, and turning backslashes into slashes. C:\Restore becomes
            // C/Restore, written as /C/Restore/ in the command.
            if (restoreLocation.Contains<char>(':'))
            {
                restoreLocation = restoreLocation.Remove(1, 1);
                restoreLocation = restoreLocation.Replace('\\', '/');
            }

            // for 64-bit its not able to accept the whole curly bracket path
            cmd = String.Format("--xml-output --proxy={5} --password-file=\"{0}\" --pvt-key=\"{7}\" --type --files-from=\"{1}\" \"{2}\"@{3}::ibackup/\"/{6}/\" \"/{4}/\"",
                Credentials.password, restoreList, Credentials.userID.Trim(), ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID), restoreLocation, EVSAPI.MakeProxyString(), srcPath, ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(Credentials.userID));
            return cmd;
        }

        private string GetOOBRestoreCommandForFiles(string restoreLocation, string restoreList)
        {
            // Same destination conversion as GetOOBRestoreCommand, but the source is the server
            // root and --no-relative is added, for lists of full server paths such as the "F"
            // entries.
            string cmd = string.Empty;
            if (restoreLocation.Contains<char>(':'))
            {
                restoreLocation = restoreLocation.Remove(1, 1);
                restoreLocation = restoreLocation.Replace('\\', '/');
            }
            cmd = String.Format("--xml-output --proxy={5} --password-file=\"{0}\" --pvt-key=\"{6}\" --type --files-from=\"{1}\" --no-relative \"{2}\"@{3}::ibackup/ \"/{4}/\"",
                Credentials.password, restoreList, Credentials.userID.Trim(), ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID), restoreLocation, EVSAPI.MakeProxyString(), ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(Credentials.userID));
            return cmd;
        }

        /// <summary>
        /// DownLoad Button click from Search
        /// </summary>
        /// <param name="mixedList"></param>
        /// <param name="progressBarOFTB"></param>
        /// <param name="labelFilescount"></param>
        public void DownLoadFromSearch(List<object> mixedList, ProgressBarEx progressBarOFTB, Label labelFilescount, Dictionary<string, long> allItems, long countOfSize)
        {
            // Search-panel variant of DownLoadButtonClick. allItems already holds full server
            // paths with sizes from GetSelectedList, so there is no folder search and no
            // optical-drive check. The whole set becomes a single "F" entry, which RestoreThread
            // splits by size.
            TraceWriter.WriteInformativeTrace("DownLoad Button Clicked--from search");
            PictureBox pBoxDownload = (PictureBox)mixedList[0];
            PictureBox pBoxClose = (PictureBox)mixedList[1];
            PictureBox pBoxMin = (PictureBox)mixedList[2];
            PictureBox downloadCancel = (PictureBox)mixedList[3];
            TreeViewAdv trvOOB = (TreeViewAdv)mixedList[4];
            TextBox textBoxLocation = (TextBox)mixedList[5];
            PictureBox pBoxDestination = (PictureBox)mixedList[6];
            Label lblDestination = (Label)mixedList[7];

            if (allItems.Count > 0)
            {
                if ((textBoxLocation.Text == "") && FrmMessagebox.Show("Select the download location.", "RenveNex", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    FolderBrowserDialog saveFileDialog1 = new FolderBrowserDialog();
                    saveFileDialog1.ShowNewFolderButton = true;
                    saveFileDialog1.Description = Properties.Resources.Message211;

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        textBoxLocation.Text = saveFileDialog1.SelectedPath;
                        ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteDownloadLocation(Credentials.userID, textBoxLocation.Text);
                    }
                }
                if (textBoxLocation.Text != "")
                {
                    // donot allow user to restore to backup location
                    if (!textBoxLocation.Text.Contains(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID)))
                    {
                        #region Download
                        Dictionary<Dictionary<string, long>, string> listToDownLoad = new Dictionary<Dictionary<string, long>, string>();
                        listToDownLoad.Add(allItems, "F");

                        List<object> restoreList = new List<object>();
                        restoreList.Add(pBoxDownload);
                        restoreList.Add(pBoxClose);
                        restoreList.Add(pBoxMin);
                        restoreList.Add(progressBarOFTB);
                        restoreList.Add(labelFilescount);
                        restoreList.Add(downloadCancel);
                        restoreList.Add(textBoxLocation.Text);
                        restoreList.Add(listToDownLoad);
                        restoreList.Add(textBoxLocation);
                        restoreList.Add(pBoxDestination);
                        restoreList.Add(lblDestination);
                        // ShowControl is called on the UI thread here, so each change runs at
                        // once. The restore list has eleven entries and omits the sub-header
                        // label, which RestoreThread does not read.
                        ShowControl(pBoxDownload, false);
                        ShowControl(pBoxClose, false);
                        ShowControl(progressBarOFTB, true);
                        ShowControl(labelFilescount, true);
                        ShowControl(downloadCancel, true);
                        ShowControl(textBoxLocation, false);
                        ShowControl(pBoxDestination, false);
                        ShowControl(lblDestination, false);
                        trvOOB.Enabled = false;
                            
                        // Progress is primed with the item count and the byte total passed in by
                        // the caller.
                        EVSAPI.ResetProgressInfo(allItems.Count, countOfSize, progressBarOFTB, labelFilescount);
                        if (progressBarOFTB.Visible)
                        {
                            Thread restoreThread = new Thread(RestoreThread);
                            restoreThread.Start(restoreList);
                        
                            // Same message-pumping wait as in DownLoadButtonClick. Only the tree
                            // is re-enabled afterwards, because RestoreThread shows the other
                            // controls again itself.
                            while (restoreThread.IsAlive)
                            {
                                Application.DoEvents();
                                Thread.Sleep(10);
                            }
                            trvOOB.Enabled = true;
                        }
                        #endregion
                    }
                    else
                    {
                        FrmMessagebox.Show(Properties.Resources.Message213, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                FrmMessagebox.Show(Properties.Resources.Message212, "RenveNex", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// BackgroundWorker DoWork handler. strFolderInputVal must be set before the worker starts,
        /// because its backslashes are turned into slashes and it is appended to a resource-defined
        /// root. The reply is left in strRetValFromScript and the input is cleared, so each run
        /// needs a fresh value.
        /// </summary>
        private void objGetFolderContentWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            IDSScriptCallHandler obj = new IDSScriptCallHandler();
            strRetValFromScript = obj.ScriptPostGetFolderContent(Credentials.userID, Credentials.password, "/" + Properties.Resources.Message217 + "/" + strFolderInputVal.Replace("\\", "/"));
            obj = null;
            strFolderInputVal = null;
        }

        /// <summary>
        /// One static WinForms timer shared by every instance. Its Tick runs on the UI thread and
        /// hides the search message after 5 seconds.
        /// </summary>
        private static System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// An empty query, or the placeholder text, shows a message for 5 seconds instead of
        /// searching. Otherwise double quotes are removed from the query, because it is placed
        /// inside quotes under the resource-defined root. The reply is parsed into the grid only
        /// when it contains the connection text; any other reply leaves the grid untouched.
        /// </summary>
        public void Search(string strItemForSearch, DataGridView dgSearch, Label lblInfo, PictureBox pbGoBack, Label lblSearchInfo, Label labelsubHeader2)
        {
            if (String.IsNullOrEmpty(strItemForSearch) || strItemForSearch == Properties.Resources.Message218)
            {
                lblSearchInfo.Text = Properties.Resources.Message227;
                lblSearchInfo.Visible = true;
                // The Tick handler is detached before it is attached, so the shared timer keeps
                // one however often this runs.
                myTimer.Tick -= new EventHandler(TimerEventProcessor);
                myTimer.Tick += new EventHandler(TimerEventProcessor);
                myTimer.Interval = 5000;
                myTimer.Start();
            }
            else
            {
                string strRetVal = EVSAPI.ExecuteEvsExe(Credentials.userID,Credentials.password , " --xml-output --encode --password-file="
                                + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --proxy=" + EVSAPI.MakeProxyString() + " --pvt-key="
                                + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --search "
                               + Credentials.userID.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"" + Properties.Resources.Message217 + "/" + strItemForSearch.Replace("\"", "") + "\"");

                if (strRetVal.Contains("connection established"))//if connection is establised urther process else evs retry
                {
                    strRetVal = strRetVal.Replace("connection established", "").Trim();
                    strRetVal = "<TempParentNode>\r\n" + strRetVal + "\r\n</TempParentNode>";
                    ParseSearchResult(strRetVal, dgSearch, lblInfo, pbGoBack, lblSearchInfo,labelsubHeader2);
                }
            }
        }

        /// <summary>
        /// Stopping first makes the timer fire once per Start. It looks up the open form named
        /// FormOutofBoxMain and hides its direct child named lblSearchInfo; if no such form is
        /// open, nothing changes.
        /// </summary>
        private static void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            myTimer.Stop();
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == "FormOutofBoxMain")
                {
                    f.Controls["lblSearchInfo"].Visible = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Parse the Search result
        /// </summary>
        /// <param name="OutputResult"></param>
        private void ParseSearchResult(string OutputResult, DataGridView dgSearch, Label lblInfo, PictureBox pbGoBack, Label lblSearchInfo, Label labelsubHeader2)
        {
            // Fills the grid from the search reply and rebuilds SearchedItems from scratch, so
            // sizes from an earlier search do not remain. Rows are appended; the grid itself is
            // not cleared here.
            bool blnItemFound = false;

            XmlDocument xd = new XmlDocument();
            SearchedItems.Clear();
            xd.LoadXml(OutputResult);
            XmlNodeList xnl = xd.SelectNodes("//item");

            dgSearch.SuspendLayout();
            foreach (XmlNode xn in xnl)
            {
                if (xn.Attributes["fname"] != null)
                {
                    double dbFileSize = 0;

                    string strFilePath = xn.Attributes["fname"].Value.ToString();

                    // Server paths have the form /Out of Box/<device>/<path>, so once the prefix
                    // is removed the first segment is the device. For example, /Out of
                    // Box/PC1/docs/a.txt gives device PC1 and path docs/a.txt.
                    strFilePath = strFilePath.Replace("/Out of Box/", "");

                    int indexOfSlash = strFilePath.IndexOf("/");
                    string strDeviceFolder = strFilePath.Substring(0, indexOfSlash);

                    strFilePath = strFilePath.Substring(indexOfSlash + 1);

                    string strModDateTime = xn.Attributes["mod_time"].Value.ToString();
                    string strFileSize = xn.Attributes["size"].Value.ToString().Trim();
                    string strFileVers = xn.Attributes["file_ver"].Value.ToString().Trim();
                    // A version of 1 is shown as an empty cell, so only later versions display a
                    // number.
                    if (strFileVers == "1")
                    {
                        strFileVers = "";
                    }
                    if (!String.IsNullOrEmpty(strFilePath))
                    {
                        //keep the item size at search finished
                        try
                        {
                            // The map key rebuilds the full server path in the same form
                            // GetSelectedList builds from a row. A duplicate path throws on Add
                            // and is ignored, keeping its first size.
                            SearchedItems.Add("/Out of Box/" + strDeviceFolder + "/" + strFilePath, Convert.ToInt64(xn.Attributes["size"].Value));
                        }
                        catch (Exception) { }
                        try
                        {
                            // The display size becomes a unit string from CalculateProperSize. If
                            // the text is not a number, the raw text stays in the cell and the
                            // failure is traced.
                            dbFileSize = Convert.ToDouble(strFileSize);
                            //format it to KB,MB,GB or TB
                            strFileSize = IDSQuotaCalculation.CalculateProperSize(dbFileSize, 0);
                        }
                        catch (Exception exp)
                        {
                            TraceWriter.WriteCriticalTrace("Caught while converting string to double");
                            TraceWriter.WriteInformativeTrace("String is : " + strFileSize);
                            TraceWriter.WriteInformativeTrace(exp.Message + Environment.NewLine + exp.Message);
                            dbFileSize = 0;
                        }
                        //to show only files not folders
                        if (!strFilePath.EndsWith("/"))
                        {
                            // A short sleep and DoEvents for every file row keep the window
                            // responsive while a large result loads.
                            System.Threading.Thread.Sleep(1);
                            Application.DoEvents();

                            // Cells 1 to 5 take path, version, device, size and modification time.
                            // Cell 0 is left for the value that GetSelectedList and
                            // PerformDeleteFromSearchPanel read as the row's boolean selection.
                            dgSearch.Rows.Add();
                            dgSearch.Rows[dgSearch.Rows.Count - 1].Cells[1].Value = strFilePath;
                            dgSearch.Rows[dgSearch.Rows.Count - 1].Cells[2].Value = strFileVers;
                            dgSearch.Rows[dgSearch.Rows.Count - 1].Cells[3].Value = strDeviceFolder;
                            dgSearch.Rows[dgSearch.Rows.Count - 1].Cells[4].Value = strFileSize;
                            dgSearch.Rows[dgSearch.Rows.Count - 1].Cells[5].Value = strModDateTime;
                            blnItemFound = true;
                        }
                    }
                }
            }
            // An empty reply, or one holding only folders, counts as nothing found and shows the
            // not-found message for 5 seconds through the shared timer.
            if (blnItemFound)
            {
                dgSearch.ResumeLayout();
                dgSearch.Visible = true;
                dgSearch.UseWaitCursor = false;
                dgSearch.BringToFront();
                lblInfo.Text = Properties.Resources.Message208;
                pbGoBack.Visible = true;
                lblSearchInfo.Visible = false;
                labelsubHeader2.Visible = false;

            }
            else
            {
                lblSearchInfo.Text = Properties.Resources.Message206;
                lblSearchInfo.Visible = true;
                myTimer.Tick -= new EventHandler(TimerEventProcessor);
                myTimer.Tick += new EventHandler(TimerEventProcessor);
                myTimer.Interval = 5000;
                myTimer.Start();

            }
        }

        /// <summary>
        /// Deletes one server path, then posts a notice whose JSON is assembled by concatenation.
        /// UID is the host id followed by fvc, TOPIC is the stored user id, ID is the fixed value
        /// 1003, and PATH is a fixed text. The notice is sent whatever the delete reply was.
        /// </summary>
        public void PerformDelete(string strPath)
        {
            Delete(strPath);

            //Raise notification to GUI for updating version information
            string strData = "{\"UID\":\"" + ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetHostIdForNotification(Credentials.userID) + "fvc" + "\",\"TOPIC\":\"" + ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID() + "\",\"ID\":" + "\"1003\"" + ",\"PATH\":" + "\"Out of Box data deleted\"}";
            IDSScriptCallHandler obj = new IDSScriptCallHandler();
            obj.ScriptPostForSetVersionPNS(strData);
        }
        /// <summary>
        /// Writes the single path to the TrayDelete list file, replacing any earlier one, and hands
        /// it to the tool in slash form. It logs the reply when that holds the connection text,
        /// then removes the list file. The slash form drops every colon and flips backslashes, so
        /// C:\Data\TrayDelete becomes "/C/Data/TrayDelete" with the quotes included.
        /// </summary>
        private void Delete(string strPath)
        {
            string FileList = PathOfConfigFiles.DeletionFolderPath(Credentials.userID);
            FileList += "TrayDelete";
            string listFilePath = FileList;
            if (File.Exists(FileList))
            {
                File.Delete(FileList);
            }
            File.WriteAllText(FileList, strPath, System.Text.Encoding.UTF8);
            FileList = "\"/" + FileList.Replace(":", "").Replace("\\", "/");
            FileList += "\"";

            string OutputResult = EVSAPI.ExecuteEvsExe(Credentials.userID, Credentials.password, " --xml-output --encode --password-file="
                                                         + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --proxy=" + EVSAPI.MakeProxyString() + " --pvt-key="
                                                         + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --delete-items " + " --files-from=" + FileList + " "
                                                         + Credentials.userID.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup");


            if (OutputResult.Contains("connection established"))
            {
                OutputResult = OutputResult.Replace("connection established", "").Trim();
                OutputResult = "<TempParentNode>\r\n" + OutputResult + "\r\n</TempParentNode>";
                try
                {
                    GenerateSessionLog(OutputResult);
                }
                catch (Exception ex)
                {
                    TraceWriter.WriteCriticalTrace("Caught while OOB trace generation " + ex.Message);
                }
            }
            if (File.Exists(listFilePath))
            {
                File.Delete(listFilePath);
            }
        }

        /// <summary>
        /// Same flow as the single-path Delete, but the list holds one path per line: selected
        /// folders first, then files. A null or empty folderItems gives a list of files only, which
        /// is how the search panel calls it.
        /// </summary>
        private void Delete(Dictionary<string, long> allItems, List<string> folderItems)
        {
            string FileList = PathOfConfigFiles.DeletionFolderPath(Credentials.userID);
            FileList += "TrayDelete";
            string listFilePath = FileList;
            if (File.Exists(FileList))
            {
                File.Delete(FileList);
            }
            string[] final;
            //delete top level folders too for this case
            if (folderItems != null)
            {
                if (folderItems.Count > 0)
                {
                    List<string> listFinal = new List<string>();
                    listFinal.AddRange(folderItems.ToArray());
                    listFinal.AddRange(allItems.Keys.ToArray());
                    final = listFinal.ToArray();
                }
                else
                {
                    final = allItems.Keys.ToArray();
                }
            }
            else
            {
                final = allItems.Keys.ToArray();
            }


            File.WriteAllLines(FileList, final, System.Text.Encoding.UTF8);
            FileList = "\"/" + FileList.Replace(":", "").Replace("\\", "/");
            FileList += "\"";

            string OutputResult = EVSAPI.ExecuteEvsExe(Credentials.userID, Credentials.password, " --xml-output --encode --password-file="
                                                        + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --proxy=" + EVSAPI.MakeProxyString() + " --pvt-key="
                                                        + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --delete-items " + " --files-from=" + FileList + " "
                                                        + Credentials.userID.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup");

            if (OutputResult.Contains("connection established"))
            {
                OutputResult = OutputResult.Replace("connection established", "").Trim();
                OutputResult = "<TempParentNode>\r\n" + OutputResult + "\r\n</TempParentNode>";
                try
                {
                    GenerateSessionLog(OutputResult);
                }
                catch (Exception ex)
                {
                    TraceWriter.WriteCriticalTrace("Caught while OOB trace generation " + ex.Message);
                }
            }
            if (File.Exists(listFilePath))
            {
                File.Delete(listFilePath);
            }
        }

        /// <summary>
        /// Appends to a per-day log named with the current date as MM-dd-yyyy in the session log
        /// folder, creating the folder if needed. LoadXml runs before the writer opens, so a
        /// malformed reply throws to the caller without touching the log. After a header, it writes
        /// one timestamped line per item with fname. It stops at the first item carrying
        /// tot_items_deleted, after writing that total, so an item holding both attributes gets
        /// both lines.
        /// </summary>
        private void GenerateSessionLog(string OutputResult)
        {
            string strLogFile, strLogview, strSessionPath = "\\Out of Box Delete " + DateTime.Today.Date.ToString("MM-dd-yyyy") + ".txt";

            strLogFile = PathOfConfigFiles.SessionLogFolderPath(Credentials.userID);
            if (!Directory.Exists(strLogFile))
            {
                Directory.CreateDirectory(strLogFile);
            }
            strLogFile = strLogFile + strSessionPath;
            XmlDocument xd = new XmlDocument();
            xd.LoadXml(OutputResult);
            XmlNodeList xnl = xd.SelectNodes("//item");

            StreamWriter sw = new StreamWriter(strLogFile, true);
            sw.WriteLine("--------------------------------------------------");
            sw.WriteLine("Login name : " + Credentials.userID);
            sw.WriteLine("Version number : " + Properties.Resources.Version);
            sw.WriteLine("\n");

            foreach (XmlNode xn in xnl)
            {
                if (xn.Attributes["fname"] != null)
                {
                    strLogview = xn.Attributes["fname"].Value.ToString();
                    strLogview = "[" + DateTime.Now.ToString() + "] " + "Deleted file " + strLogview;
                    sw.WriteLine(strLogview);
                }
                if (xn.Attributes["tot_items_deleted"] != null)
                {
                    sw.WriteLine("\n");
                    strLogview = xn.Attributes["tot_items_deleted"].Value.ToString();
                    strLogview = "[" + "Deleted file : " + strLogview + "]";
                    sw.WriteLine(strLogview);
                    sw.WriteLine("\n");
                    break;
                }
            }
            sw.Close();
        }

        /// <summary>
        /// Deletes the items on the server, then removes every row whose cell 0 converts to true. A
        /// null cell converts to false, so its row stays.
        /// </summary>
        public void PerformDeleteFromSearchPanel(DataGridView dgSearch, Dictionary<string, long> allItems)
        {
            Delete(allItems, null);

            for (int index = 0; index < dgSearch.Rows.Count; index++)
            {
                if (System.Convert.ToBoolean(dgSearch.Rows[index].Cells[0].Value))
                {
                    dgSearch.Rows.RemoveAt(index);
                    // Stepping back after a removal re-checks the row that slid into this index.
                    // With rows 0 and 1 selected, row 0 is removed, index returns to 0, and the
                    // old row 1 is checked next.
                    index--;
                }
            }
        }

        /// <summary>
        /// Collects the checked rows as full server paths mapped to sizes from SearchedItems; a
        /// path missing from that map gets size 0. Each size is also added to the static
        /// countOfSize, which is not reset here, so it keeps growing across calls. Two checked rows
        /// with the same device and path make Add throw.
        /// </summary>
        public Dictionary<string, long> GetSelectedList(DataGridView dgSearch)
        {
            Dictionary<string, long> allItems = new Dictionary<string, long>();
            foreach (DataGridViewRow row in dgSearch.Rows)
            {
                // FormattedValue is cast straight to bool, so cell 0 must format as a boolean.
                if ((bool)row.Cells[0].FormattedValue)
                {
                    string fileName = row.Cells[1].Value.ToString();
                    string devicePart = row.Cells[3].Value.ToString();

                    fileName = "/Out of Box/" + devicePart + "/" + fileName;
                    long size = 0;
                    ClsOOBRemoteTree.SearchedItems.TryGetValue(fileName, out size);
                    allItems.Add(fileName, size);
                    countOfSize = countOfSize + size;
                }
            }
            return allItems;
        }

        /// <summary>
        /// Sends one rename command with both paths quoted through QuoteArgument, so spaces, quotes
        /// and trailing backslashes survive command-line parsing. The tool's reply is not examined.
        /// </summary>
        public void DoRename(string strOldName, string strNewName)
        {
            string strRetVal = EVSAPI.ExecuteEvsExe(Credentials.userID,Credentials.password ," --xml-output --encode --password-file="
                                        + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --proxy=" + EVSAPI.MakeProxyString() + " --pvt-key="
                                        + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --rename --old-path=" + QuoteArgument(strOldName) + " --new-path=" + QuoteArgument(strNewName) + " "
                                        + Credentials.userID.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup");
        }

        /// <summary>
        /// Quotes a value by the usual Windows command-line rule. Backslashes are counted and
        /// written only once the next character is known: doubled plus one before a quote, and
        /// doubled at the end before the closing quote. For example, a\"b becomes "a\\\"b", and
        /// C:\dir\ becomes "C:\dir\\". Null is treated as empty and gives "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Backslashes before an ordinary character are written as they are; before a
                // quote, each is doubled and one more escapes the quote itself.
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so the closing quote is not escaped.
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }
    }
}
