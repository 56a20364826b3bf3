/*
 * Builds absolute paths for per-user and shared files under a RenveNex subfolder of the roaming
 * application-data folder. Most methods only join the static ApplicationdataFolder prefix, a user
 * id and a fixed file name. DeletionFolderPath also creates folders, and the bandwidth cache paths
 * can autologin or end the process when no user id is given. The log path methods read
 * Credentials.userID at call time and fall back to a shared Log folder when the user's own file is
 * absent.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RenveNex
{
    public class PathOfConfigFiles
    {
        /// <summary>
        /// Ends with a backslash, so callers append the user id directly after it, and every path
        /// here is built from it.
        /// </summary>
        public static string ApplicationdataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\RenveNex\";
        /// <summary>
        /// Static initializers run in textual order, so this one follows ApplicationdataFolder. It
        /// captures Credentials.userID as it was at type initialization, and later changes to the
        /// user id do not update it.
        /// </summary>
        public static string dBPath = PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + "\\DB\\";

        public static string AuthorizationConfigurationFilePath(string RenveNexUsername)
        {
            return ApplicationdataFolder + RenveNexUsername + "\\" + ConfigFileNames.Authorization.ToString() + ".config";
        }

        public static string OFTBXmlPath(string userId)
        {
            return ApplicationdataFolder + userId + @"\OFTB.config";
        }

        public static string SelectiveSyncServerListXmlPath(string userId)
        {
            return PathOfConfigFiles.ApplicationdataFolder + userId + @"\SelSyncServer.config"; 
        }

        public static string SelectiveSyncUnselectedListXmlPath(string userId)
        {
            return PathOfConfigFiles.ApplicationdataFolder + userId + @"\UnSel.config"; 
        }

        public static string WorkSpaceListXmlPath(string userId)
        {
            return PathOfConfigFiles.ApplicationdataFolder + userId + @"\Ws.config"; 
        }
        public static string DeletionFolderPath(string userId)
        {
            string Del_Root = ApplicationdataFolder + userId + "\\";
            if(!Directory.Exists(Del_Root + "Temp"))
            {
                Directory.CreateDirectory(Del_Root + "Temp");
            }
            
            Del_Root = Del_Root + "Temp\\";
            if (!Directory.Exists(Del_Root + "Del"))
            {
                Directory.CreateDirectory(Del_Root + "Del");
            }
            
            Del_Root = Del_Root + "Del\\";
            return Del_Root;
        }

        public static string PersonalSettingsConfigurationFilePath(string RenveNexUsername)
        {
            return PathOfConfigFiles.ApplicationdataFolder + RenveNexUsername + "\\" + ConfigFileNames.Settings.ToString() + ".config";
        }

        public static string CommonConfigurationFilePath()
        {
            // Not tied to a user: it sits directly in the RenveNex folder as
            // ...\RenveNex\Common.config.
            return PathOfConfigFiles.ApplicationdataFolder + ConfigFileNames.Common.ToString() + ".config";
        }

        public static string ApplicationStartupPath()
        {
            // The directory of the executable that started the application, as reported by Windows
            // Forms, not the data folder.
            return Application.StartupPath;
        }
        /// <summary>
        /// Returns the cache file that stores the backup bandwidth status. Without a user id an
        /// autologin is tried, and the path is built for the user signed in; if it fails, the
        /// process exits with code -1 and the empty-string return after it is never reached.
        /// </summary>
        public static string BackupBandwidthfilePath(string userId)
        {
            // An empty id or the NoFileorKey marker counts as no user, and any other string is
            // used unchanged as the folder name.
            if (userId != "" && userId != ConfigugrationKeys.NoFileorKey.ToString())
                return ApplicationdataFolder + userId + "\\" + PreferencesFunctionality.CommonValues.backupBW;
            else
            {
                // On a successful autologin, LoggedIn is written as True for the user signed in
                // and traced before the path is built.
                if (EVSAPI.Autologin())
                {
                    userId = Credentials.userID;
                    ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(userId, "True");
                    TraceWriter.WriteCriticalTrace("LoggedIn status is now: True");
                    return ApplicationdataFolder + userId + "\\" + PreferencesFunctionality.CommonValues.backupBW;
                }

                else
                    Environment.Exit(-1);
                return "";

            }
        } // returns the path of the cache file required to store the backup Bandwidth status.
        /// <summary>
        /// Works like BackupBandwidthfilePath but with the restoreBW file name. A usable id maps
        /// straight to the path. Otherwise a successful autologin records LoggedIn as True for the
        /// new Credentials.userID and builds the path for it, and a failed one ends the process
        /// with exit code -1.
        /// </summary>
        public static string RestoreBandwidthfilePath(string userId)
        {
            if (userId != "" && userId != ConfigugrationKeys.NoFileorKey.ToString())
                return ApplicationdataFolder + userId + "\\" + PreferencesFunctionality.CommonValues.restoreBW;
            else
            {
                if (EVSAPI.Autologin())
                {
                    userId = Credentials.userID;
                    ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(userId, "True");
                    TraceWriter.WriteCriticalTrace("LoggedIn status is now: True");
                    return ApplicationdataFolder + userId + "\\" + PreferencesFunctionality.CommonValues.restoreBW;
                }

                else
                    Environment.Exit(-1);
                return "";

            }
        } //Restore

        public static string TraceFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\TrayTrace.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\TrayTrace.txt";
            }
            else
                return "";
 
        }
        /// <summary>
        /// Uses the same per-user-first lookup for Outboxlog.txt. The existence check runs on every
        /// call, so the answer switches to the per-user file as soon as it appears.
        /// </summary>
        public static string OOBLogPath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\Outboxlog.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\Outboxlog.txt";
            }
            else
                return "";
        }
        public static string EventSequencePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\EventsSequenceLog.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\EventsSequenceLog.txt";
            }
            else
                return "";
        }
        /// <summary>
        /// Same lookup for AutoSync_Log.txt, so trace writers and readers agree only if both call
        /// after the per-user file exists or both call before.
        /// </summary>
        public static string BackendTraceFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\AutoSync_Log.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\AutoSync_Log.txt";
            }
            else
                return "";
        }
        public static string BackendLogFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\log.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\log.txt";
            } 
            else
                return "";
        }
        /// <summary>
        /// Same lookup for error_log.txt, with the shared Log folder as the fallback.
        /// </summary>
        public static string BackendErrorLogFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\error_log.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\error_log.txt";
            }
            else
                return "";
        }
        public static string IconLogTraceFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\Iconlog.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\Iconlog.txt";
            }
            else
                return "";
        } 
        public static string ContextTraceFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\ContextTracefile.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\ContextTracefile.txt";
            }
            else
                return "";
        }
        public static string HttpLogFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\HttpConnection_Log.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\HttpConnection_Log.txt";
            } 
            else
                return "";
        }
        public static string StatusLogFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\StatusLog.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\StatusLog.txt";
            } 
            else
                return "";
        }
        /// <summary>
        /// Same lookup for WinEvtSeqLog.txt, with the user id taken from Credentials at the moment
        /// of the call.
        /// </summary>
        public static string WinEvtSeqLogFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                string path = ApplicationdataFolder + Credentials.userID + "\\Log\\WinEvtSeqLog.txt";
                if (File.Exists(path)) return path;
                else return ApplicationdataFolder + "\\Log\\WinEvtSeqLog.txt";
            } 
            else
                return "";
        }
        /// <summary>
        /// Unlike the log paths this one is not per user: it is always the shared Recent.txt, with
        /// no existence check.
        /// </summary>
        public static string RecentModifiedFilePath()
        {
            if (ApplicationdataFolder != "")
            {
                return ApplicationdataFolder + "\\Recent.txt";
            }
            else
                return "";
        }
        /// <summary>
        /// Has no trailing backslash, unlike DeletionFolderPath, so callers add a separator before
        /// a file name. The folder name contains a space.
        /// </summary>
        public static string SessionLogFolderPath(string userId)
        {
            return ApplicationdataFolder + userId + @"\Activity Log";
        }

        /// <summary>
        /// Member names are turned into file base names through ToString: Settings.config and
        /// Authorization.config per user, and Common.config shared by all users.
        /// </summary>
        public enum ConfigFileNames
        {
            Settings,
            Authorization,
            Common
        }
    }
}
