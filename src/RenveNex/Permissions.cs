using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;




namespace RenveNex
{
    /// <summary>
    ///  Třída Permissions implements sets 
    ///                       the Access Control List (ACL) for the given file
    ///                       such that Guest and Everyone are not able to access Backed up
    ///                       file.
    ///</summary>

    public class Permissions
    {

        /// <summary>
        /// implementation of SetPermission method which sets ACL for a given file.
        /// </summary>
		/// <param name="fileNameWithFullPath">full file path</param>
        public static void SetForSingleFile(string fileNameWithFullPath)
        {
            // Every failure is logged and swallowed, so callers never see an exception and steps
            // done before the failure stay applied.
            try
            {
                FileInfo fileInfo = new FileInfo(fileNameWithFullPath);
                FileSecurity fsecurity = fileInfo.GetAccessControl();
                // cacls /E edits the existing ACL, /G grants the current user full control and /R
                // revokes Everyone.
                ExecuteCACLSCommand(fileNameWithFullPath);
                // Read again, so the rules written back below keep the grant cacls just added.
                fsecurity = fileInfo.GetAccessControl();

                //Lets remove everyone from file access
                string UserName = "EVERYONE";

                //now get the sid for the user
                NTAccount ntAccount = new NTAccount(UserName);
                // Translate throws if the name maps to no account, which jumps to the catch and
                // skips all later steps.
                ntAccount.Translate(typeof(SecurityIdentifier));
				// RemoveAccessRuleAll drops every Allow rule for this identity whatever its
				// rights; ReadData only fills the required argument.
				fsecurity.RemoveAccessRuleAll(new FileSystemAccessRule(ntAccount, FileSystemRights.ReadData, AccessControlType.Allow));

                //these perm should removed as last steps
                fileInfo.SetAccessControl(fsecurity);

                //lets remove Unknown user
                UserName = "NONE";
                //now get the sid for the user
                ntAccount = new NTAccount(UserName);
                ntAccount.Translate(typeof(SecurityIdentifier));
                fsecurity.RemoveAccessRuleAll(new FileSystemAccessRule(ntAccount, FileSystemRights.ReadData, AccessControlType.Allow));
                fileInfo.SetAccessControl(fsecurity);

                //Walk up the directory path, remove permissions
                ForDirectoryPathOnly(fileNameWithFullPath);
                // When the process runs as Guest, Guest rules are kept so that user is not locked
                // out.
                if (Environment.UserName != "Guest")
                {
                     //Lets remove guest account from file access
                     UserName = "Guest";
                     //now get the sid for the user
                     ntAccount = new NTAccount(UserName);
                     ntAccount.Translate(typeof(SecurityIdentifier));
                     fsecurity.RemoveAccessRuleAll(new FileSystemAccessRule(ntAccount, FileSystemRights.ReadData, AccessControlType.Allow));
                     fileInfo.SetAccessControl(fsecurity);
                }

                //--------==========-------
                //	Permissions are removed for all the parent directories(up to Explorer path)
                //	of particular file to make it secure.
                //--------==========-------
            }

            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Exception in File permission." + "File path is : " + fileNameWithFullPath + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);

            }
       }


        
        
        /// <summary>
        /// Walks up one folder per pass, e.g. "C:\E\a\b\f.txt" with explorer path "C:\E" handles
        /// "C:\E\a\b\", then "C:\E\a\", and stops at "C:\E\". The match is exact text, trailing
        /// backslash included, so the file must lie under that path.
        /// </summary>
        private static void ForDirectoryPathOnly(string filepath)
        {
            string DirectoryPath = "";
            try
            {
                DirectoryPath = Path.GetDirectoryName(filepath) + "\\";

                char[] sepStr = new char[] { '\\' };
                
                string Explorerpath = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath() + "\\";

                while (true)
				{
					// Keeps the UI responsive and waits 10 ms per level during the walk.
					Application.DoEvents();
					Thread.Sleep(10);

				    if (DirectoryPath == Explorerpath)
					{
					   break;
					}
					else
					{
					   SetDirectoryPermissions(DirectoryPath);
				       // Only the last folder and its backslash are cut from the end.
				       DirectoryPath = DirectoryPath.Remove(DirectoryPath.Length - DirectoryPath.Split(sepStr, StringSplitOptions.RemoveEmptyEntries)[DirectoryPath.Split(sepStr, StringSplitOptions.RemoveEmptyEntries).Length - 1].Length - 1).Trim();
					}

				}//End of while
				
            }//End of try

            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Exception in ForDirectoryPathOnly." + "Directory path is : " + DirectoryPath + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }//End of ForDirectoryPathOnly
        
        public static void SetDirectoryPermissions(string DirectoryPath)
        {
            try
            {
               FileSecurity fileSecurity = File.GetAccessControl(DirectoryPath);

               //---========---------
               //This Rule removes Read permission for the file.
               //---========---------
			   fileSecurity.RemoveAccessRuleSpecific(new FileSystemAccessRule(Environment.UserDomainName + "\\" + Environment.UserName, FileSystemRights.Read, AccessControlType.Allow));


                File.SetAccessControl(DirectoryPath, fileSecurity);

				//--------==========-------
				//	Folder are removed all the permissions for attribute "Read" for a particular file.
				//--------==========-------
                

            } //End of Try

            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Exception in SetDirectoryPermissions." + "Directory path is : " + DirectoryPath + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }//End of SetDirectoryPermissions

        
        
        /// <summary>
        /// ExecuteCACLSCommand executes cacls command
        /// </summary>
        /// <param name="filename">File name.</param>
        private static void ExecuteCACLSCommand(string filename)
        {
            try
            {
                ProcessStartInfo ProcessInfo = new ProcessStartInfo();

                // Runs hidden and blocks until cacls exits, so its changes exist before the rules
                // are removed.
                ProcessInfo.FileName = "cacls.exe";
				
		        string UserName = "\"" + Environment.UserName + "\"";
				ProcessInfo.Arguments = "\"" + filename + "\"" + " /E /G " + UserName + ":f /R Everyone";
				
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
                TraceWriter.WriteFailureTrace("Exception in File permission." + "File path is : " + filename + Environment.NewLine  + ex.Message + Environment.NewLine + ex.StackTrace);

            }
           
        }
		
    }
}
