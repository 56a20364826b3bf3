/*
 * Handles sign-in, account setup and backup-tool calls for a desktop sync client. Login resolves
 * the user's servers through a web script, then checks the account's encryption mode with a
 * command-line tool, falling back to a REST call. It stores credentials, paths and defaults
 * through the configuration readers and checks whether this computer is linked to the account. The
 * same tool is run to list and download file versions, read quota and restore files, and its XML
 * output lines drive progress bars. Static fields carry state between calls: previousNetStatus,
 * getServerErrors, the tool output buffer and the restore progress counters. Expected call orders
 * are Autologin or LoginFunction, then GetServerAddressofUser, GetEncryptionStatus,
 * EncryptionKeyCheck and SaveXMLSettings; for restores, ResetProgressInfo comes before
 * RunOutBoxResoreCommand.
 */
using RenveNex;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Net;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.ComponentModel;
using RenveNex.Pipes;
using System.Timers;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.AccessControl;

namespace RenveNex
{
    #region EVSAPI_Class
    /// <summary>
    /// Mixes static helpers with instance members. LoginFunction must run on an instance because
    /// its background workers report back through the instance fields OutputResult and
    /// returnForbgGetAccountInfoThroughCGI, and the version download handlers reach their progress
    /// form through the instance field formProgressVersion.
    /// </summary>
    public class EVSAPI
    {
        // formProgressVersion: Handles progress info for file version download
        private frmProgressforVersion formProgressVersion;
        // Other class variables
        public enum PreviousNetStatus {Connected, NotConnected, Neutral };
        /// <summary>
        /// Process ids of up to two restore processes running at once; -1 marks a free slot.
        /// RunOutBoxResoreCommand fills slot 1 when it is free and otherwise writes slot 2.
        /// UpdateProgressFromThreadId sends a report to slot 1 only when its id matches nThreadID1;
        /// every other id goes to slot 2.
        /// </summary>
        public static int nThreadID1 = -1;
        /// <summary>
        /// Second restore slot. A third process started while slot 1 is taken overwrites this id,
        /// so its reports and the earlier process's reports both land in slot 2 counters.
        /// </summary>
        public static int nThreadID2 = -1;
        //For Main 
        private static long nThreadSetSize_1 = 0;
        /// <summary>
        /// Set size last reported by the process in slot 2, taken from the tot_sz attribute of its
        /// progress lines. nTotalSize is derived from the two set sizes when it was given as 0.
        /// </summary>
        private static long nThreadSetSize_2 = 0;
        /// <summary>
        /// Bytes counted as done for slot 1, taken from tottrf_sz. UpdateProgressFromThreadId
        /// either replaces this value or adds to it, depending on whether the new report is
        /// smaller.
        /// </summary>
        private static long nCurrentCompletedSize_1 = 0;
        /// <summary>
        /// Bytes counted as done for slot 2, updated the same way as slot 1.
        /// </summary>
        private static long nCurrentCompletedSize_2 = 0;
        /// <summary>
        /// File total shown in the "Downloading n of m" label. Set only by ResetProgressInfo.
        /// </summary>
        private static long nTotalNoOfFiles = 0;
        /// <summary>
        /// Byte total used as the denominator of the percentage. A value of 0 makes
        /// UpdateProgressFromThreadId derive it from the two set sizes on the next report.
        /// </summary>
        private static long nTotalSize = 0;
        /// <summary>
        /// Count of files whose progress line reached "100%". This includes lines that arrive after
        /// their process has exited.
        /// </summary>
        private static long nCompletedFiles = 0;
        /// <summary>
        /// Bar updated through Invoke from output handler threads. It is replaced only when
        /// ResetProgressInfo receives a non-null bar.
        /// </summary>
        private static ProgressBarEx progressBar = null;
        /// <summary>
        /// Label for the file counter and transfer rate, set by ResetProgressInfo.
        /// </summary>
        private static Label labelFilescount = null;
        /// <summary>
        /// Checked by RunOutBoxResoreCommand before it starts a process, so a set cancel flag skips
        /// every later restore command until ResetProgressInfo clears it.
        /// </summary>
        public static bool cancelledProgress = false;
        /// <summary>
        /// Raised by the restore error handler when the tool reports a connection-type error, and
        /// cleared again by ResetProgressInfo.
        /// </summary>
        public static bool isRetryError = false;

        public static string ApplicationUnixPath = "\"/" + PathOfConfigFiles.ApplicationdataFolder.Replace(":", "").Replace("\\", "/");
        /// <summary>
        /// Shared buffer filled by server_details_OutputDataReceived while ExecuteEvsExe waits.
        /// Because it is static, two ExecuteEvsExe calls running at once write into the same
        /// string.
        /// </summary>
        private static string tempOutPutReadLine = "";
        /// <summary>
        /// Written only by server_details_OutputDataReceivedForEncPassword, which keeps just the
        /// last line it receives.
        /// </summary>
        private static string tempOutPutReadLineForEncPassword = "";
        /// <summary>
        /// Filled by bgScriptcallvalidate_DoWork on the worker thread. LoginFunction reads it only
        /// after the worker's IsBusy turns false.
        /// </summary>
        private string OutputResult = "";
        /// <summary>
        /// Message for the login screen. GetServerAddressofUser clears it first, and both it and
        /// CheckEncryptionReturnVal set it on known failures. An unrecognised validate output keeps
        /// whatever text was already there.
        /// </summary>
        public static string getServerErrors = "";
        /// <summary>
        /// Starts as Neutral. LoginFunction sets it to Connected when the REST validate fails while
        /// the network answers, and GetServerAddressofUser sets it to NotConnected when the network
        /// probe fails. Autologin treats anything other than Connected as offline, and
        /// GetServerAddressofUser skips its probe when the status is NotConnected.
        /// </summary>
        public static PreviousNetStatus previousNetStatus= PreviousNetStatus.Neutral;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public EVSAPI()
        {

        }
        /// <summary>
        /// Used by DownloadFileToLocalSystem so that ExecuteEvsExeForVersion and its output handler
        /// on the new instance can write the process id into this form's Tag and update its
        /// controls.
        /// </summary>
        public EVSAPI(frmProgressforVersion formprogree)
        {
            formProgressVersion = formprogree;
        }


        /// <summary>
        /// Autologin: Checks whether the user is logged in and prompts for login when needed
        /// </summary>
        /// <returns></returns>
        public static bool Autologin()
        {
            // An empty common user id or the NoFileorKey sentinel means no account was ever
            // stored, so the login form is shown. Otherwise the stored LoggedIn flag and password
            // decide between prompting and a silent LoginFunction call.
            string CurrentUserId = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
            string LoggedIn;
            string Password;
            string EncPassword;
            if (CurrentUserId == "" || CurrentUserId == ConfigugrationKeys.NoFileorKey.ToString())
            {
                using (FrmLogin form = new FrmLogin())
                {
                    // Writes Connected=0 to Username.ini before each login dialog.
                    ResetIniForExplorer();
                    // The dialog blocks, and its outcome is read afterwards from static
                    // Credentials flags rather than from a dialog result.
                    form.ShowDialog();

                    // bLoginFormClose marks a dismissed form. The LoggedIn flag is then written as
                    // "False" for whatever Credentials.userID currently holds.
                    if (Credentials.bLoginFormClose)
                    {
                        TraceWriter.WriteInformativeTrace("Authorization failed on user prompt for login since user closed the form.");
                        ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                        return false;
                    }
                    // For the bFBLogin path the result comes only from bFBLoginSuccess. A failure
                    // also writes LoggedIn "False".
                    if(Credentials.bFBLogin)
                    {
                        if (Credentials.bFBLoginSuccess)
                        {
                            return true;
                        }
                        else
                        {
                            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                            return false;
                        }
                    }

                    TextBox TxtUserId = ((TextBox)form.Controls["TxtUser"]);
                    TextBox TxtPassword = ((TextBox)form.Controls["TxtPassword"]);
                   
                    // Any other way the form closes counts as success here. This method sets no
                    // Credentials on this path.
                    return true;
                }
            }
            else
            {
                // A known user whose LoggedIn flag is "False" or missing is prompted again, unless
                // bIsNetworkRetryLogin is set. In that case the code falls through to the
                // stored-password login below.
                LoggedIn = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetLoggedIn(CurrentUserId);
                if (LoggedIn == "False" || LoggedIn == ConfigugrationKeys.NoFileorKey.ToString())
                {
                    if (!ClassEntry.bIsNetworkRetryLogin)
                    {
                        // Same prompt handling as the first-run branch: a dismissed form fails,
                        // and anything else succeeds.
                        using (FrmLogin form = new FrmLogin())
                        {
                            ResetIniForExplorer();
                            form.ShowDialog();

                            if (Credentials.bLoginFormClose)
                            {
                                TraceWriter.WriteInformativeTrace("Authorization failed on user prompt for login at the Unlinked computer");
                                ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                                return false;
                            }

                            TextBox TxtUserId = ((TextBox)form.Controls["TxtUser"]);
                            TextBox TxtPassword = ((TextBox)form.Controls["TxtPassword"]);
                          
                            return true;
                        }
                    }
                }

                // The authorization config keeps its own user id keyed by the common id. When that
                // entry is missing it is written and read back, so the password lookup below uses
                // a filled-in entry.
                string CommonUserId = CurrentUserId;
                CurrentUserId = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetUserId(CommonUserId).Trim();
                if (CurrentUserId == "" || CurrentUserId == ConfigugrationKeys.NoFileorKey.ToString())
                {
                    ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteUserId(CommonUserId);
                    CurrentUserId = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetUserId(CommonUserId).Trim();
                }

                // Without a stored password, the form opens with the user id filled in and the
                // focus on the password box.
                Password = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(CurrentUserId);
                if (Password == "" || Password == ConfigugrationKeys.NoFileorKey.ToString())
                {
                    using (FrmLogin form = new FrmLogin())
                    {
                        TextBox TxtUserId = ((TextBox)form.Controls["TxtUser"]);
                        TextBox TxtPassword = ((TextBox)form.Controls["TxtPassword"]);
                        TxtUserId.Text = CurrentUserId;
                        TxtPassword.Select();

                        ResetIniForExplorer();
                        form.ShowDialog();

                        // A kept form means success. The trimmed entries are copied into
                        // Credentials and both bandwidth settings are reset to "100".
                        if (!Credentials.bLoginFormClose)
                        {
                            Credentials.userID = TxtUserId.Text.Trim();
                            Credentials.password = TxtPassword.Text.Trim();
                            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WritebandwidthForSystemNotinUse(Credentials.userID, "100");
                            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WritebandwidthForSysteminUse(Credentials.userID, "100");

                            TraceWriter.WriteInformativeTrace("Authorization successful on user prompt for login.");
                            return true;
                        }
                        // A dismissed form logs the failure and marks the user logged out.
                        TraceWriter.WriteInformativeTrace("Authorization failed on user prompt for login.");
                        ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                        return false;
                    }
                }
                else
                {
                    // With a stored password, login runs silently. The empty strEncFromFB lets
                    // EncryptionKeyCheck choose the key from the validate result and the stored
                    // settings.
                    EVSAPI objEvs = new EVSAPI();
                    int i = objEvs.LoginFunction(CurrentUserId, Password, "");

                    // LoginFunction returns a positive number only after SaveXMLSettings
                    // succeeded, which returns 1.
                    if (i > 0)
                    {
                        Credentials.userID = CurrentUserId;
                        Credentials.password = Password;
                        objEvs = null;
                        // When the selective sync server list file is absent, the serial number is
                        // reset to "0".
                        if (!File.Exists(PathOfConfigFiles.SelectiveSyncServerListXmlPath(Credentials.userID)))
                        {
                            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteSerialNumber(Credentials.userID, "0");
                        }

                        TraceWriter.WriteInformativeTrace("Authorization successful on auto login.");
                        return true;
                    }
                    else
                    {
                        objEvs = null;
                        // A silent login failure while the last known network status is not
                        // Connected is treated as offline. Credentials stay in memory and false is
                        // returned without any prompt.
                        if (previousNetStatus != PreviousNetStatus.Connected)
                        {
                            TraceWriter.WriteInformativeTrace("Internet unavailable while auto login");
                            Credentials.userID = CurrentUserId;
                            Credentials.password = Password;

                            return false;
                        }
                        else
                        {
                            // After a failure while the network was known to be connected, the
                            // user is asked to log in again.
                            using (FrmLogin form = new FrmLogin())
                            {
                                ResetIniForExplorer();
                                form.ShowDialog();

                                if (Credentials.bLoginFormClose)
                                {
                                    TraceWriter.WriteInformativeTrace("Authorization failed on user prompt for login.");
                                    ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                                    return false;
                                }

                                TextBox TxtUserId = ((TextBox)form.Controls["TxtUser"]);
                                TextBox TxtPassword = ((TextBox)form.Controls["TxtPassword"]);

                                TraceWriter.WriteInformativeTrace("Authorization successful on user prompt for login.");
                                return true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Timer callback used while offline. It stops and disposes its timer when a login form is
        /// already open, which it brings to the front, or when the user is already logged in.
        /// Otherwise it checks the network on each tick and runs ClassEntry.DoAutoLogin once the
        /// network is back.
        /// </summary>
        internal static void offlineTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            bool isloginformvisible = false;
            // Open forms are matched by their Name property, so only a form named "FrmLogin"
            // counts.
            FormCollection fcollection = Application.OpenForms;
            foreach (Form frm in fcollection)
            {
                if (frm.Name == "FrmLogin")
                {
                    isloginformvisible = true;
                    frm.BringToFront();
                }
            }
            // Either condition ends the polling. The timer is taken from sender, so this handler
            // works for whichever timer it is attached to.
            if (isloginformvisible || ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetLoggedIn(Credentials.userID) == "True")
            {
                System.Timers.Timer offlineTimer1 = (System.Timers.Timer)sender;
                offlineTimer1.Stop();
                TraceWriter.WriteInformativeTrace("Login screen visible, stopping timer : " + isloginformvisible);
                offlineTimer1.Dispose();
                fcollection = null;
                return;
            }
            fcollection = null;
                // When the network is down the timer keeps running, and the next Elapsed event
                // checks again.
                System.Timers.Timer offlineTimer = (System.Timers.Timer)sender;
                //Stop the timer
                if (IsInternetConnected())
                {

                    TraceWriter.WriteInformativeTrace("Internet available,proceeding with auto-login now");
                    // The timer is stopped before DoAutoLogin, so no further ticks arrive while
                    // the login runs.
                    offlineTimer.Stop();
                    TraceWriter.WriteInformativeTrace("Timer stopped.. Proceeding with autologin now");
                    ClassEntry evs = new ClassEntry();
                    evs.DoAutoLogin();
                    evs = null;
                    offlineTimer.Dispose();
                }
                else
                {
                    TraceWriter.WriteInformativeTrace("Internet NOT available");
                }
        }

        /// <summary>
        /// Performs login activities and returns STATUS = Success for Login
        /// </summary>
        /// <param name="TxtUserId"></param>
        /// <param name="TxtPassword"></param>
        /// <param name="strEncFromFB"></param>
        /// <returns></returns>
        public int LoginFunction(string TxtUserId, string TxtPassword, string strEncFromFB)
        {
             
            // The trimmed values go into Credentials at once, because later steps such as
            // GetAccountInfoThroughCGI and CheckLinkStatus read Credentials rather than these
            // parameters.
            TxtUserId= TxtUserId.Trim();
            TxtPassword = TxtPassword.Trim();

            Credentials.userID = TxtUserId;
            Credentials.password = TxtPassword;

            Dictionary<string, string> ServerAddress;

            // A null result means bad credentials, a server error or no usable reply.
            // getServerErrors then holds the message for the user.
            ServerAddress = GetServerAddressofUser(TxtUserId, TxtPassword);
            if (ServerAddress != null)
            {
                //Get Encrypted Password
                TraceWriter.WriteInformativeTrace("Get enc pass ServerAddress.Try 1");
                // The tool encodes the password and prints it after an "Encoded string=" prefix,
                // which is stripped. An empty result is retried twice more with 500 ms pauses,
                // three tries in all.
                string strEncryptedPassword = ExecuteEvsForEncryptingPassword(TxtUserId, " --string-encode=" + TxtPassword);
                strEncryptedPassword = strEncryptedPassword.Replace("Encoded string=", "");
                if (strEncryptedPassword.Length <= 0)
                {
                    TraceWriter.WriteInformativeTrace("Pass was null, so calling again.Try 2");
                    System.Threading.Thread.Sleep(500);
                    strEncryptedPassword = ExecuteEvsForEncryptingPassword(TxtUserId, " --string-encode=" + TxtPassword);
                    strEncryptedPassword = strEncryptedPassword.Replace("Encoded string=", "");
                }
                // Third and last try. After it the encoded password may still be empty, and the
                // later steps run with it as it is.
                if (strEncryptedPassword.Length <= 0)
                {
                    TraceWriter.WriteInformativeTrace("Pass was null, so calling again.Trt 3");
                    System.Threading.Thread.Sleep(500);
                    strEncryptedPassword = ExecuteEvsForEncryptingPassword(TxtUserId, " --string-encode=" + TxtPassword);
                    strEncryptedPassword = strEncryptedPassword.Replace("Encoded string=", "");
                }

                TraceWriter.WriteInformativeTrace("encr pwd length is : " + strEncryptedPassword.Length);

                // The result is "NOT SET", "PRIVATE", "DEFAULT" or an empty string when validation
                // failed.
                string EncryptionStatus = GetEncryptionStatus(TxtUserId, strEncryptedPassword, ServerAddress);

                TraceWriter.WriteInformativeTrace("Encryption status is : " + EncryptionStatus);

                // Fallback chain: validate again on port 11043, then reset to port 443 and call
                // the validate REST endpoint. Credentials.PortNumber is global, so when the 11043
                // retry works, that port is the one SaveXMLSettings later saves.
                if (String.IsNullOrEmpty(EncryptionStatus))
                {
                    TraceWriter.WriteInformativeTrace("GetEncryptionStatus is null");
                    TraceWriter.WriteCriticalTrace("Validate command call returned NULL" + Environment.NewLine + "Calling with port 11043");
                    Credentials.PortNumber = 11043;
                    EncryptionStatus = GetEncryptionStatus(TxtUserId, strEncryptedPassword, ServerAddress);

                    TraceWriter.WriteInformativeTrace("OutputResult of validate CLU with Port 11043: " + EncryptionStatus);
                    if (String.IsNullOrEmpty(EncryptionStatus))
                    {
                        TraceWriter.WriteCriticalTrace("Validate command returned null even With Port 11043");
                        Credentials.PortNumber = 443;
                        TraceWriter.WriteInformativeTrace("Port reset to 443");
                        TraceWriter.WriteCriticalTrace("CLU call for Validate was not successful, so calling REST approach");
                        IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();

                        // The resource URL contains a "<server address>" placeholder, which is
                        // replaced with webApiServerIP.
                        string postValidateURL = Properties.Resources.EVSValidateAccountLink.Replace("<server address>", ServerAddress["webApiServerIP"]);

                        BackgroundWorker bgWorker = new BackgroundWorker();
                        bgWorker.DoWork += new DoWorkEventHandler(bgScriptcallvalidate_DoWork);
                       
                        // URL and form body travel as one string split on '|'. UrlEncode turns a
                        // '|' inside the user id or password into %7c, so the body cannot add
                        // extra separators. This REST call sends the plain password, not the
                        // encoded one.
                        string strArgument = postValidateURL + "|uid=" + HttpUtility.UrlEncode(TxtUserId) + "&pwd=" + HttpUtility.UrlEncode(TxtPassword); //Argument1|Argument2;
                        bgWorker.RunWorkerAsync(strArgument);
                        // Waits for the worker while DoEvents keeps the UI responsive.
                        // OutputResult is complete once IsBusy is false.
                        while (bgWorker.IsBusy )
                        {
                            Thread.Sleep(10);
                            Application.DoEvents();
                        }
                        bgWorker.Dispose();
                        bgWorker = null;

                        TraceWriter.WriteInformativeTrace("REST output for Validate is : " + OutputResult);
                        // The REST reply is read by the same substring rules as the tool output,
                        // so it yields the same three status values.
                        string retEnc = CheckEncryptionReturnVal(OutputResult);
                        EncryptionStatus = retEnc;
                        // All three validate attempts failed. When the network answers, the status
                        // is set to Connected, the tray icon is restored and firewall guidance is
                        // shown. In both cases the user is marked logged out and 0 is returned.
                        if (String.IsNullOrEmpty(retEnc))
                        {
                            if (IsInternetConnected())
                            {
                                previousNetStatus = PreviousNetStatus.Connected;
                                ChangeTrayIconForNetConnectedState();
                                TraceWriter.WriteInformativeTrace("As per API, Intenet connection is available");
                                FrmFirewallGuidance form = new FrmFirewallGuidance();
                                TraceWriter.WriteInformativeTrace("Prompting Firewall guidance Message");
                                form.ShowDialog();
                                ClassEntry.bFireWallPrompt = true;
                                form = null;
                            }
                            else
                            {
                                TraceWriter.WriteInformativeTrace("As per API, Intenet connection is not available");
                            }
                            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(TxtUserId, "False");
                            return 0;
                        }
                        else
                        {
                            TraceWriter.WriteInformativeTrace("REST Validate o/p is not null, continuing with login : " + retEnc);
                        }
                    }

                }
                // Key choice: strEncFromFB "DEFAULT" selects the default key and leaves
                // Credentials.privateKey alone. Any other non-empty value becomes the private key.
                // An empty value leaves the choice to EncryptionKeyCheck, which may open a dialog.
                string encKey = "";
                bool isEncKeyFine;
                if(strEncFromFB == "DEFAULT")
                {
                    isEncKeyFine = true;
                    encKey = "DEFAULT"; 
                }
                else if (strEncFromFB != "")
                {
                    isEncKeyFine = true;
                    encKey = strEncFromFB;
                    Credentials.privateKey = encKey;
                }
                else
                    isEncKeyFine = EncryptionKeyCheck(EncryptionStatus, TxtUserId, TxtPassword, ServerAddress["cmdUtilityServerIP"], ServerAddress["webApiServer"], out encKey);

                if (isEncKeyFine)
                {
                    // The named pipe reader starts once per process. Its name ends with the
                    // Windows user name, for example \\.\pipe\RenveNexReceiveralice.
                    if (!ClassEntry.pipeServerForReading.Running)
                    {
                        ClassEntry.pipeServerForReading.PipeName = "\\\\.\\pipe\\RenveNexReceiver" + Environment.UserName;
                        ClassEntry.pipeServerForReading.Start();
                        TraceWriter.WriteInformativeTrace("Named pipe in login function");
                    }
                    //Get Encrypted Password
                    TraceWriter.WriteInformativeTrace("Get enc pass in LoginFunction after bEncryptionKeyCheckoutput .Trt 1");
                    // The chosen key is encoded with the same three-try scheme. For the default
                    // key this encodes the literal "DEFAULT". The result is saved as the encrypted
                    // enc password.
                    string strEncPassword = ExecuteEvsForEncryptingPassword(TxtUserId, " --string-encode=" + encKey);
                    strEncPassword = strEncPassword.Replace("Encoded string=", "");
                    if (strEncPassword.Length <= 0)
                    {
                        System.Threading.Thread.Sleep(500);
                        TraceWriter.WriteInformativeTrace("Pass was null, so calling again.Trt 2");
                        strEncPassword = ExecuteEvsForEncryptingPassword(TxtUserId, " --string-encode=" + encKey);
                        strEncPassword = strEncPassword.Replace("Encoded string=", "");
                    }
                    if (strEncPassword.Length <= 0)
                    {
                        System.Threading.Thread.Sleep(500);
                        TraceWriter.WriteInformativeTrace("Pass was null, so calling again.Trt 3");
                        strEncPassword = ExecuteEvsForEncryptingPassword(TxtUserId, " --string-encode=" + encKey);
                        strEncPassword = strEncPassword.Replace("Encoded string=", "");
                    }

                    TraceWriter.WriteInformativeTrace("enc enc pwd length is : " + strEncPassword.Length);
                    //Save Setting to XML file
                    int ReturnValue_SaveXMLSettings = SaveXMLSettings(TxtUserId, TxtPassword, ServerAddress, encKey, strEncryptedPassword, strEncPassword); //strEncPassword=Enc Key 
                    // Pipe messages are accepted from this point on, before the account checks
                    // below.
                    IDSPipeHandler.bAcceptMessages = true;
                    if (ReturnValue_SaveXMLSettings < 0)
                    {
                        ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                        return ReturnValue_SaveXMLSettings;
                    }

                    ClassEntry.LoadOOBSelectionList();

                    //Getting account infomation and updating into config files if account type is changed 
                    BackgroundWorker bgWorkerAccountInfo = new BackgroundWorker();
                    // The account info call runs on a worker and reports through
                    // returnForbgGetAccountInfoThroughCGI. A 0 stops the login; the worker has
                    // already marked the user logged out.
                    bgWorkerAccountInfo.DoWork += new DoWorkEventHandler(bgGetAccountInfoThroughCGI_DoWork);
                    bgWorkerAccountInfo.RunWorkerAsync();
                    while (bgWorkerAccountInfo.IsBusy)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    bgWorkerAccountInfo.Dispose();
                    bgWorkerAccountInfo = null;


                    if (returnForbgGetAccountInfoThroughCGI == 0)
                    {
                        TraceWriter.WriteInformativeTrace("Stopping login function due to script fail");
                        return 0;
                    }


                    // First login only: the login form is hidden, the tour is shown modally, and
                    // the flag is cleared so the tour runs once.
                    if (FrmLogin.bFreshLogin)
                    {
                        FormCollection fcollection = Application.OpenForms;
                        foreach (Form frm in fcollection)
                        {
                            if (frm.Name == "FrmLogin")
                            {
                                frm.Hide();
                                break;
                            }
                        }

                        FrmTour FirstTimeTour = new FrmTour(true);
                        FirstTimeTour.ShowDialog();

                        FrmLogin.bFreshLogin = false;
                    }

                    FrmLogin.ServiceRunningCheck();

                    // CheckLinkStatus runs on a worker. When it finds this computer unlinked and
                    // the login is not manual, it sets ClassEntry.bAbortLogin, which is read and
                    // cleared here.
                    BackgroundWorker bgLinkCheck = new BackgroundWorker();
                    bgLinkCheck.DoWork += new DoWorkEventHandler(bgGetAccountInfoThroughCGI_DoWorkCheckLinkStatus);
                    bgLinkCheck.RunWorkerAsync();
                    while (bgLinkCheck.IsBusy)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    bgLinkCheck.Dispose();
                    bgLinkCheck = null;

                    if (ClassEntry.bAbortLogin)
                    {
                        TraceWriter.WriteInformativeTrace("bAbortLogin is True");
                        ClassEntry.bAbortLogin = false;
                        return 0;
                    }

                    // Writes Paused=1 in the RenveNex section of Username.ini after a successful
                    // login.
                    IDSIniHandler objFile = new IDSIniHandler(PathOfConfigFiles.ApplicationdataFolder + @"Username.ini");
                    objFile.IniWriteValue(@"RenveNex", "Paused", "1");
                    objFile = null;
                    // The backup bandwidth file gets the stored "system not in use" value, or
                    // "100" when none is stored.
                    string bakcupBW = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemNotInUse(Credentials.userID);
                    if (bakcupBW == "" || bakcupBW == ConfigugrationKeys.NoFileorKey.ToString())
                    {
                        string[] arg = { "100" };
                        File.WriteAllLines(PathOfConfigFiles.BackupBandwidthfilePath(Credentials.userID), arg);
                        TraceWriter.WriteInformativeTrace("Setting backupBW to : 100%");
                        arg = null;
                    }
                    else
                    {
                        string[] arg = { bakcupBW };
                        File.WriteAllLines(PathOfConfigFiles.BackupBandwidthfilePath(Credentials.userID), arg);
                        TraceWriter.WriteInformativeTrace("Setting backupBW according to user settings to : " + bakcupBW + "%");
                        arg = null;
                    }

                    // Known ids are kept as a semicolon list and the current id is appended when
                    // missing. For example "a@x;b@y" plus c@z becomes "a@x;b@y;c@z". Array.IndexOf
                    // matches exactly, so an id that differs only in letter case is added again.
                    string idList = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetIdList().Trim();
                    if (idList != "" && idList != ConfigugrationKeys.NoFileorKey.ToString())
                    {
                        string[] getIds = idList.Split(';');
                        int index = Array.IndexOf(getIds, TxtUserId);
                        if (index < 0)
                            ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteIdList(idList + ";" + TxtUserId);
                        getIds = null;
                    }
                    else
                        ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteIdList(TxtUserId);

                    //To restore to Desktop incase download location is empty
                    string downloadLocation = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetDownloadLocation(Credentials.userID);
                    // With no download location stored, the user's Desktop folder is used.
                    if (String.IsNullOrEmpty(downloadLocation) || downloadLocation == ConfigugrationKeys.NoFileorKey.ToString())
                    {
                        ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteDownloadLocation(Credentials.userID, Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                    }
                    // This is the value SaveXMLSettings returned, which is 1, so Autologin counts
                    // it as success.
                    return ReturnValue_SaveXMLSettings;
                }
                else
                {
                    TraceWriter.WriteInformativeTrace("Encryption key check failed");
                    ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(TxtUserId, "False");
                    return 0;
                }
            }
            else
            {
                // No server address means no further step runs. The user is marked logged out and
                // 0 is returned.
                TraceWriter.WriteInformativeTrace("Server address check is null");
                ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(TxtUserId, "False");
                return 0;
            }

        }

         /// <summary>
         /// Runs on the BackgroundWorker thread, and LoginFunction waits on IsBusy before reading
         /// the OutputResult it writes.
         /// </summary>
         void bgScriptcallvalidate_DoWork(object sender, DoWorkEventArgs e)
        {
          
            string strArgument = e.Argument as string;
            // Part 0 is the validate URL and part 1 the url-encoded form body built in
            // LoginFunction.
            string[] strarr = strArgument.Split('|');
            IDSScriptCallHandler bgworkScript = new IDSScriptCallHandler();
            OutputResult = bgworkScript.CallScriptPost(strarr[0], strarr[1]);
             
        }

        /// <summary>
        /// Result flag for the account info worker: 1 continues the login and 0 stops it. Each run
        /// sets it explicitly.
        /// </summary>
        int returnForbgGetAccountInfoThroughCGI = 1;
        void bgGetAccountInfoThroughCGI_DoWork(object sender, DoWorkEventArgs e)
         {
             // GetAccountInfoThroughCGI returns false only for error replies. An empty reply or a
             // parse exception counts as success, so the login goes on.
             if (!GetAccountInfoThroughCGI())
             {
                 TraceWriter.WriteCriticalTrace("Script returned false, so stop login");
                 ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                 returnForbgGetAccountInfoThroughCGI = 0;
                 return;
             }
             returnForbgGetAccountInfoThroughCGI = 1;

         }
    

        /// <summary>
        /// Worker body for the link check. Exceptions are logged here, and LoginFunction reads only
        /// ClassEntry.bAbortLogin after it.
        /// </summary>
        void bgGetAccountInfoThroughCGI_DoWorkCheckLinkStatus(object sender, DoWorkEventArgs e)
        {
            try
            {
                CheckLinkStatus();
            }
            catch (System.Exception ex)
            {
                TraceWriter.WriteFailureTrace("### Exception in bgGetAccountInfoThroughCGI_DoWorkCheckLinkStatus: " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }


        #region Selective Backup 
           
        /// <summary>
        /// Returns the "workspaces" array only when the reply's "error" value is "False". Null is
        /// returned for a null reply or any exception, such as bad JSON, a missing key or a failed
        /// cast.
        /// </summary>
        public static object[] GetWorkspacesList(string strUserName)
        {
            object[] workspaceList = null;
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            string encrPass = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(strUserName);
            try
            {
                string json = bgScriptsCall.CallScriptPostGetWorkspaces(strUserName, encrPass);//encrypted pass
                JavaScriptSerializer ser = new JavaScriptSerializer();
                // DeserializeObject yields nested Dictionary<string, object> and object[] values,
                // which is why the "workspaces" entry is cast to object[].
                Dictionary<string, object> sitesListing = (Dictionary<string, object>)ser.DeserializeObject(json);
                if (sitesListing != null)
                {
                    if (sitesListing["error"].ToString() == "False")
                    {
                        workspaceList = (object[])sitesListing["workspaces"];
                    }
                }
            }
            catch (Exception e)
            { TraceWriter.WriteFailureTrace("Exception in GetWorkspacesList " + e.Message + "  " + e.StackTrace); }
            return workspaceList;
        }

        /// <summary>
        /// Passes the stored password and the sub-account names to the unshare script and returns
        /// its raw JSON without checking it.
        /// </summary>
        public static string UnShareWorkspacesList(string strUserName, List<string> subAccountNames)
        {
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            string encrPass = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(strUserName);
            string json = bgScriptsCall.CallScriptPostUnshareWorkspaces(strUserName, encrPass, subAccountNames);//encrypted pass
            return json;
        }


        /// <summary>
        /// Returns the rename script's raw JSON for the move from fromPath to toPath. Checking the
        /// reply is left to the caller.
        /// </summary>
        public static string RenameWorkspacesList(string strUserName, string fromPath, string toPath, List<string> subAccountNames)
        {
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
             string encrPass=ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(strUserName);
             string json = bgScriptsCall.CallScriptPostRenameWorkspaces(strUserName, encrPass, fromPath, toPath, subAccountNames);//encrypted pass
            return json;
        }

        /// <summary>
        /// Same pattern as the rename call, without sub-account names.
        /// </summary>
        public static string MoveWorkspacesList(string strUserName, string fromPath, string toPath)
        {
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            string encrPass = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(strUserName);
           string json = bgScriptsCall.CallScriptPostMoveWorkspaces(strUserName, encrPass, fromPath, toPath);//encrypted pass
           return json;
        }
        #endregion

        /// <summary>
        /// Asks the server whether this computer is linked. Status "1" returns true. Status "0"
        /// links the computer on a manual login, but otherwise logs the user out and sets
        /// bAbortLogin. An ERROR reply whose desc equals NocomputerFound links the computer. Every
        /// other reply, an empty reply or an exception returns false.
        /// </summary>
        public bool CheckLinkStatus()
        {
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            string statusoutput = bgScriptsCall.CallScriptPostGetComputerStatus(Credentials.userID, Credentials.password);
            if (statusoutput.Trim() != "")
            {
                string link_status = "";
                try
                {
                    // The JSON is read through JSONObject. A missing key throws and ends in the
                    // catch below.
                    FacebookAPI.JSONObject obj = FacebookAPI.JSONObject.CreateFromString(statusoutput);
                    if (obj.Dictionary["message"].String == "SUCCESS")
                    {
                        link_status = obj.Dictionary["status"].String;
                        if (link_status == "1") //its a 1.This computer is linked
                        {
                            TraceWriter.WriteInformativeTrace("This computer is linked");
                            return true;
                        }
                        else if (link_status == "0")//its a 0.This computer is found but not linked
                        {
                            TraceWriter.WriteInformativeTrace("This computer is found but not linked");
                            if (ClassEntry.bManualLogin)
                            {
                                // Linking on a manual login also prepares a tray popup, whose text
                                // getPopupMessage builds from the link reply.
                                string link_call = bgScriptsCall.CallScriptPostLink(Credentials.userID, Credentials.password);
                                TraceWriter.WriteInformativeTrace("Wrote account type 1.CallScriptPostLink status: " + link_call);
                                ClassEntry.strTrayMsgForPopup = getPopupMessage(link_call);
                                ClassEntry.bShowTrayPopup = true;
                                return true;
                            }
                            else//if its not an inital link..then ask user to login again..
                            {
                                ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                                // ServicesandLogout is created only for what its constructor does,
                                // and the object is not kept. The one-second pause follows it
                                // before the tray is changed.
                                new ServicesandLogout();
                                Thread.Sleep(1000);
                                IDSPipeHandler.IconToggleStop();
                                ClassEntry.SetNotifyIconText(Properties.Resources.ProductName + " " + Properties.Resources.Version + Environment.NewLine + Properties.Resources.Message121);
                                ClassEntry.trayIcon.Icon = Properties.Resources.tray1;
                                TraceWriter.WriteCriticalTrace("Script returned this computer as unlinked, so aborted auto-login");
                                // RememberMe is turned off, so the next start does not log in
                                // silently.
                                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteRememberMe("False");
                                ClassEntry.bAbortLogin = true;
                                return false;
                            }
                        }
                    }
                    else if (obj.Dictionary["message"].String == "ERROR")//no computers
                    {
                        link_status = obj.Dictionary["desc"].String;
                        if (link_status == Properties.Resources.NocomputerFound)
                        {
                            TraceWriter.WriteCriticalTrace(Properties.Resources.NocomputerFound);
                            string link_call = bgScriptsCall.CallScriptPostLink(Credentials.userID, Credentials.password);
                            TraceWriter.WriteInformativeTrace("After CallScriptPostLink status: " + link_call);
                            ClassEntry.strTrayMsgForPopup = getPopupMessage(link_call);
                            ClassEntry.bShowTrayPopup = true;
                            return true;
                        }

                    }
                }
                catch (Exception e)
                {
                    TraceWriter.WriteFailureTrace("Exception in CheckLinkStatus : " + e.Message + Environment.NewLine + e.StackTrace);
                }
            }
            bgScriptsCall = null;
            return false;
        }

        /// <summary>
        /// Builds the tray message after linking. When the reply is SUCCESS with a non-zero
        /// space_added, the size is formatted with one decimal, for example "1.0 GB" gives
        /// "&lt;Message123&gt;. We've added 1.0 GB bonus space to your account!". A value that
        /// fails to parse leaves the plain Message123 text.
        /// </summary>
        private string getPopupMessage(string status)
        {
            string strBonusMSg = Properties.Resources.Message123;
            FacebookAPI.JSONObject obj = FacebookAPI.JSONObject.CreateFromString(status);
            if (obj.Dictionary["message"].String == "SUCCESS")
            {
                string space_added = obj.Dictionary["space_added"].String;
                if (space_added != "0")
                {
                    try
                    {
                        double space_added_double = Convert.ToDouble(space_added);
                        space_added = IDSQuotaCalculation.CalculateProperSize(space_added_double, 1);
                        // A formatted "512.0 MB" is shown as "0.5 GB".
                        if (space_added == "512.0 MB")//if its mac system,512MB is shown..hence its converted to 0.5 GB.Other systems shows 0.5 GB.
                            space_added = "0.5 GB";
                        strBonusMSg = string.Format("{0}. We've added {1} bonus space to your account!", strBonusMSg, space_added);
                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteCriticalTrace("Caught while string conversion in bonus received " + Environment.NewLine + e.Message);
                    }
                }
            }

            return strBonusMSg;
        }

        /// <summary>
        /// Returns "Dt:&lt;date&gt;|Lt:&lt;lat&gt;,Lg:&lt;lon&gt;|Dev:&lt;maker&gt;" built from the
        /// image metadata. A missing file, or a metadata reader that throws on construction,
        /// returns an empty string.
        /// </summary>
        public static string getImageAttributes(string strImagePath)
        {
            string dateTaken = "";
            string latitude = "";
            string longitude = "";
            string deviceMake = "";
            TraceWriter.WriteInformativeTrace("Fetching MetaData for : " + strImagePath);
            if (File.Exists(strImagePath))
            {
                IDSImageMetaData imgMetaData=null;
                try
                {
                    imgMetaData = new IDSImageMetaData(strImagePath);
                }
                catch (Exception)
                {
                    return "";
                }

                dateTaken = "Dt:" + imgMetaData.DateTaken();
                latitude = "Lt:" + imgMetaData.GPSLatitude();
                longitude = "Lg:" + imgMetaData.GPSLongitude();
                deviceMake = "Dev:" + imgMetaData.CameraMaker();
                dateTaken = dateTaken + "|" + latitude + "," + longitude + "|" + deviceMake;
                TraceWriter.WriteInformativeTrace("Metadata is : " + dateTaken);
                imgMetaData =null;
                return dateTaken;
            }
            else
            {
                TraceWriter.WriteInformativeTrace("Image does not exists : " + strImagePath);
                return "";
            }
        }

        /// <summary>
        /// Reads the account info reply. On success it stores the PNS server ip and the plan type:
        /// "Y" or "M" is kept, and anything else is stored as "F". An error reply returns false,
        /// and for a wrong password it also marks the user logged out. An empty reply or a parse
        /// exception returns true.
        /// </summary>
        public static bool GetAccountInfoThroughCGI()
        {
           
            string OutputResult;
            string plantype;
            string pnsstatus;
            string pnsip;
            string accountError;

            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            OutputResult = bgScriptsCall.ScriptPostAccInfo(Credentials.userID, Credentials.password, false);
            bgScriptsCall = null;
            if (OutputResult.Trim() != "")
            {
                try
                {
                    FacebookAPI.JSONObject obj = FacebookAPI.JSONObject.CreateFromString(OutputResult);
                    // The error flag is upper-cased first, so "false", "False" and "FALSE" all
                    // count as success.
                    if (obj.Dictionary["error"].String.ToUpper() == "FALSE")
                    {
                        accountError = obj.Dictionary["account_status"].String;
                        plantype = obj.Dictionary["plan_type"].String;
                        pnsstatus = obj.Dictionary["pns_server"].String;
                        pnsip = obj.Dictionary["pns_server_ip"].String;
                        ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WritePNSIP(Credentials.userID, pnsip);
                        TraceWriter.WriteInformativeTrace("Plan type is: " + plantype);
                        if (plantype == "Y")
                        {
                            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteAccountType(Credentials.userID, "Y");
                            TraceWriter.WriteInformativeTrace("Wrote account type Y");
                        }
                        else if (plantype == "M")
                        {
                            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteAccountType(Credentials.userID, "M");
                            TraceWriter.WriteInformativeTrace("Wrote account type M");
                        }
                        else //F
                        {
                            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteAccountType(Credentials.userID, "F");
                            TraceWriter.WriteInformativeTrace("Wrote account type F");
                        }
                    }
                    else
                    {
                        // desc is upper-cased before the comparison, so the wrong-credentials text
                        // matches in any letter case.
                        accountError = obj.Dictionary["desc"].String.ToUpper();
                        if (accountError == "INVALID USERNAME OR PASSWORD")
                        {
                            TraceWriter.WriteCriticalTrace("Wrong credentials");

                            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(Credentials.userID, "False");
                            return false;
                        }
                        else
                        {
                            TraceWriter.WriteCriticalTrace("Some sort of error occurred while parsing account info script\n Script response is: " + OutputResult);
                            return false;
                        }
                    }

                }
                catch (Exception e)
                {
                    TraceWriter.WriteFailureTrace("Caught while parsing the account info script\n Description: " + e.Message);
                    return true;
                }
            }
         
            return true;
        }

        /// <summary>
        /// SaveXMLSettings: Saves XML Settings in the users data folders
        /// </summary>
        /// <param name="TxtUserId"></param>
        /// <param name="TxtPassword"></param>
        /// <param name="ServerAddress"></param>
        /// <param name="strEncKey"></param>
        /// <param name="strEncryptedPassword"></param>
        /// <param name="strEncryptedEncPassword"></param>
        /// <returns></returns>
        private int SaveXMLSettings(string TxtUserId, string TxtPassword, Dictionary<string, string> ServerAddress, string strEncKey, string strEncryptedPassword, string strEncryptedEncPassword)
        {
            string strDefaultExplorerPath = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + Credentials.ExplorerfolderName;
            if (strDefaultExplorerPath.Contains(@"\\"))
            {
                strDefaultExplorerPath = strDefaultExplorerPath.Replace(@"\\", @"\");
            }
            // The previous common user id must be read before WriteUserId below replaces it,
            // because the account-switch checks compare against it.
            string UserIdLog = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();

            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteUserId(TxtUserId);
            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WritePassword(Credentials.userID, TxtPassword);
            // Saves the tool server ip and host name returned by the server lookup, under the
            // current Credentials.userID.
            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteServer(Credentials.userID, ServerAddress["cmdUtilityServerIP"]);
            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteDNS(Credentials.userID, ServerAddress["cmdUtilityServer"]);
            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteEncryptedPassword(Credentials.userID, strEncryptedPassword);
            if (strEncryptedPassword.Length <= 0)
            {
                TraceWriter.WriteCriticalTrace("Encrypted password length is < 0 ");
            }
            ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteLoggedInStatus("True");
            ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserId(TxtUserId.Trim());
            // Saves the port that validation ended up using, which can be 11043 after the retry in
            // LoginFunction.
            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteEVSPort(TxtUserId.Trim(), Credentials.PortNumber.ToString());
            // The user count starts at "0" when it has never been written.
            if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserCount() == "NoFileorKey")
            {
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserCount("0");
            }

            // The account changed since the last login, and an earlier user exists. The user count
            // goes from "0" to "1", and the new user gets an explorer folder.
            if (TxtUserId != UserIdLog.Trim() && UserIdLog.Trim() != "NoFileorKey")
            {
                if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserCount() == "0")
                {
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteUserCount("1");
                }
                // The new user's own saved folder is reused when it exists. Otherwise a folder
                // named after the user is created, for example <Desktop
                // parent>\<ExplorerfolderName>_bob, and both configs point to it.
                string strExistingRenveNexFolder = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(TxtUserId);
                TraceWriter.WriteInformativeTrace("In SaveXMLSettings after getting strExistingRenveNexFolder from Personal Settings viz. " + strExistingRenveNexFolder + " || UserId: " + TxtUserId);
                // Replacing double back slash with single back slash when BackSlash is double 
                if (strExistingRenveNexFolder.Contains(@"\\"))
                {
                    strExistingRenveNexFolder = strExistingRenveNexFolder.Replace(@"\\", @"\");
                }

                if (Directory.Exists(strExistingRenveNexFolder))
                {
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(strExistingRenveNexFolder);
                    Credentials.RenveNexExplorerPath = strExistingRenveNexFolder;
                    ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(TxtUserId, Credentials.RenveNexExplorerPath);
                    TraceWriter.WriteInformativeTrace("In SaveXMLSettings (first if)Wrote RenveNexExplorerPath to Personal Settings viz. " + Credentials.RenveNexExplorerPath + " || UserId: " + TxtUserId);
                    if (!Directory.Exists(strExistingRenveNexFolder))
                    {
                        Directory.CreateDirectory(strExistingRenveNexFolder);
                    }
                }
                else
                {
                    string strnewDriveFolder = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + Credentials.ExplorerfolderName + "_" + TxtUserId.Trim();
                    // Replacing double back slash with single back slash when BackSlash is double 
                    if (strnewDriveFolder.Contains(@"\\"))
                    {
                        strnewDriveFolder = strnewDriveFolder.Replace(@"\\", @"\");
                    }
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(strnewDriveFolder);
                    Credentials.RenveNexExplorerPath = strnewDriveFolder;
                    ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(TxtUserId, Credentials.RenveNexExplorerPath);
                    TraceWriter.WriteInformativeTrace("In SaveXMLSettings (second if)Wrote RenveNexExplorerPath to Personal Settings viz. " + Credentials.RenveNexExplorerPath + " || UserId: " + TxtUserId);
                    if (!Directory.Exists(strnewDriveFolder))
                    {
                        Directory.CreateDirectory(strnewDriveFolder);
                    }
                }//else of Directory.Exists(strExistingRenveNexFolder) of Common setings UserId and Personal settins UserId!= NULL
                // When the previous and the new user resolve to the same user-specific path, the
                // new user is moved to the folder named after them, so the two accounts do not
                // share one folder.
                string strPreviousPath = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUserSpecificExplorerPath(UserIdLog);
                string strNewPath = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetUserSpecificExplorerPath(TxtUserId);
                if (strPreviousPath == strNewPath)
                {
                    string strnewDriveFolder = Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.Desktop)) + Credentials.ExplorerfolderName + "_" + TxtUserId.Trim();
                    // Replacing double back slash with single back slash when BackSlash is double 
                    if (strnewDriveFolder.Contains(@"\\"))
                    {
                        strnewDriveFolder = strnewDriveFolder.Replace(@"\\", @"\");
                    }
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(strnewDriveFolder);
                    Credentials.RenveNexExplorerPath = strnewDriveFolder;
                    ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(TxtUserId, Credentials.RenveNexExplorerPath);
                   TraceWriter.WriteInformativeTrace("In SaveXMLSettings (third if)Wrote RenveNexExplorerPath to Personal Settings viz. " + Credentials.RenveNexExplorerPath + " || UserId: " + TxtUserId);

                    if (!Directory.Exists(strnewDriveFolder))
                    {
                        Directory.CreateDirectory(strnewDriveFolder);
                    }
                }
            }//end of TxtUserId != UserIdLog.Trim()
            else
            {
                // Same user as before: the in-memory path wins. It is written to both configs when
                // it differs from the stored one and is neither empty nor the NoFileorKey
                // sentinel.
                if (Credentials.RenveNexExplorerPath.Contains(@"\\"))
                {
                    Credentials.RenveNexExplorerPath = Credentials.RenveNexExplorerPath.Replace(@"\\", @"\");
                }
                string CurrentExplorerPath = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(TxtUserId);
                if (string.IsNullOrEmpty(CurrentExplorerPath))
                {
                    TraceWriter.WriteCriticalTrace("Current explorer path is null of Empty");
                }
                else if (CurrentExplorerPath == ConfigugrationKeys.NoFileorKey.ToString())
                {
                    TraceWriter.WriteCriticalTrace("Current explorer path is null of NoFileOrKey");
                }
                if (CurrentExplorerPath != Credentials.RenveNexExplorerPath && !string.IsNullOrEmpty(Credentials.RenveNexExplorerPath) && Credentials.RenveNexExplorerPath != ConfigugrationKeys.NoFileorKey.ToString()) 
                {
                    ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(TxtUserId, Credentials.RenveNexExplorerPath);
                    TraceWriter.WriteInformativeTrace("In SaveXMLSettings (fourth if)Wrote RenveNexExplorerPath to Personal Settings viz. " + Credentials.RenveNexExplorerPath + " || UserId: " + TxtUserId);
                    ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(Credentials.RenveNexExplorerPath);
                }
            }
            // Last fallback: when no explorer path is stored after all the steps above, the
            // default from the start of the method is written.
            string strExplorerPath = ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(TxtUserId);
            if (string.IsNullOrEmpty(strExplorerPath) || strExplorerPath == ConfigugrationKeys.NoFileorKey.ToString())
            {
                TraceWriter.WriteInformativeTrace("Explorer path is not there even after all the attempts, so writing default path : " + strDefaultExplorerPath);
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(TxtUserId, strDefaultExplorerPath);
                ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.WriteBrivedorExplorerPath(strDefaultExplorerPath);
            }


            // Spaces are removed from the key before it is stored. The key write takes no user id.
            if (strEncKey != "")
            {
                strEncKey = strEncKey.Replace(" ", "");
                ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteEncryptionKey(strEncKey);
            }
            // An empty encoded key is only logged; the old stored value is not cleared.
            if (strEncryptedEncPassword != "")
            {
                ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteEncryptedEncPassword(Credentials.userID, strEncryptedEncPassword);

                TraceWriter.WriteInformativeTrace("got enc & passed to config");
            }
            else
                TraceWriter.WriteInformativeTrace("encoded enc key missing");

            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WritePauseState(Credentials.userID, "False");


            TraceWriter.WriteInformativeTrace("Wrote User id,password and server address to Authorization Configuration file ");

            // Bandwidth and sync popup settings get defaults only when missing or blank, so
            // settings the user changed survive a new login.
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemNotInUse(Credentials.userID) == ConfigugrationKeys.NoFileorKey.ToString()
                    || ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemNotInUse(Credentials.userID).Trim() == "")
            {
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WritebandwidthForSystemNotinUse(Credentials.userID, "100");
            }
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemInUse(Credentials.userID) == ConfigugrationKeys.NoFileorKey.ToString()
                    || ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBandwidthForSystemInUse(Credentials.userID).Trim() == "")
            {
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WritebandwidthForSysteminUse(Credentials.userID, "100");
            }
            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetSyncPopUp(Credentials.userID) == ConfigugrationKeys.NoFileorKey.ToString()
                    || ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetSyncPopUp(Credentials.userID).Trim() == "")
            {
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteSyncPopUp(Credentials.userID, "True");
            }

            if (ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetHostIdForNotification(Credentials.userID) == ConfigugrationKeys.NoFileorKey.ToString())
            {
                ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteHostIdForNotification(Credentials.userID, "");
            }
            // The files count and account type are reset on every login. GetAccountInfoThroughCGI
            // writes the real plan type right after this.
            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteFilesCount(Credentials.userID, "0");
            ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteAccountType(Credentials.userID, "F");

            TraceWriter.WriteInformativeTrace("Wrote HostIdForNotification value empty string,QuotaRealtime value 0,UsedQuota value 0,MaxQuota value 0,FilesCount value 0 and AccountType value 0 to Personal settings file ");

            // The ServicesandLogout constructor, a DoEvents and a one-second pause run before
            // LoggedIn is set to "True".
            new ServicesandLogout();
            Application.DoEvents();
            Thread.Sleep(1000);
           
            ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.WriteLoggedIn(TxtUserId, "True");

            TraceWriter.WriteCriticalTrace("User LoggedIn now");
            Credentials.userID = TxtUserId;
            Credentials.password = TxtPassword;
            // The log folder and an empty TrayTrace.txt are created when missing. Close releases
            // the handle that File.Create opens.
            if (!Directory.Exists(PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + @"\Log"))
            {
                Directory.CreateDirectory(PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + @"\Log");
            }

            if (!File.Exists(PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + @"\Log\TrayTrace.txt"))
            {
                File.Create(PathOfConfigFiles.ApplicationdataFolder + Credentials.userID + @"\Log\TrayTrace.txt").Close();
            }
            TraceWriter.WriteInformativeTrace("Authorization successful on user prompt for login.");

            // Every path that does not throw ends here with 1.
            return 1;
        }

        /// <summary>
        /// GetServerAddressofUser: Gets the Server Address of user
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetServerAddressofUser(string UserId, string Password)
        {
            TraceWriter.WriteInformativeTrace("GetServerAddressofUser call for user: " + UserId);
            // The error text is cleared first, so a message left over from an earlier call cannot
            // reach the login screen.
            getServerErrors = "";
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            // Both values are url-encoded for the form body, so characters such as & or = cannot
            // split the fields.
            string postGetServerVal = "uid=" + HttpUtility.UrlEncode(UserId) + "&pwd=" + HttpUtility.UrlEncode(Password);
            string strOutputResult = bgScriptsCall.CallScriptPost(Properties.Resources.EVSgetServerAddress, postGetServerVal);
            TraceWriter.WriteInformativeTrace("O/p for getserveraddress " + strOutputResult ); 
            // The parser returns null, a dictionary with the four server keys, or a dictionary
            // holding only "desc" for an ERROR reply.
            Dictionary<string, string> ServerAddress = OutputXml_GetServerAddress(strOutputResult);
            if (ServerAddress != null)
            {
                if (ServerAddress.ContainsKey("desc"))
                {
                    // desc is mapped to a message and null is returned. For example "INVALID
                    // PASSWORD" gives Message162, and an empty desc gives Message161. A desc with
                    // "canceled" in it was already turned into "CANCELED" by the parser, which
                    // gives Message190. Any other desc is shown as it is.
                    switch (ServerAddress["desc"])
                    {
                        case "INVALID PARAMETERS":
                        case "":
                        case "INVALID USER":
                        case "INVALID EMAIL ADDRESS":
                            getServerErrors = Properties.Resources.Message161;
                            return null;

                        case "INVALID PASSWORD":
                            getServerErrors = Properties.Resources.Message162;
                            return null;
                        case "CANCELED":

                            getServerErrors = Properties.Resources.Message190;
                            return null;
                        default:
                            getServerErrors = ServerAddress["desc"];
                            return null;
                    }
                }
            }
            else
            {
                // No usable reply. The network is checked unless it is already known to be down.
                // When it answers, firewall guidance is shown; otherwise NotConnected is recorded,
                // and later failures then skip both the probe and the dialog.
                TraceWriter.WriteCriticalTrace("GetServer Script returned blank..!");
                TraceWriter.WriteInformativeTrace("Checking Network Availability through API");
                if(previousNetStatus!=PreviousNetStatus.NotConnected)
                {
                    if (IsInternetConnected())
                    {
                        TraceWriter.WriteInformativeTrace("As per API, Intenet connection is available");
                        FrmFirewallGuidance form = new FrmFirewallGuidance();
                        form.ShowDialog();
                        ClassEntry.bFireWallPrompt = true;
                        form = null;
                    }
                    else
                    {
                        previousNetStatus = PreviousNetStatus.NotConnected;
                        TraceWriter.WriteInformativeTrace("As per API, Intenet connection is not available");
                    }
                }
            }
            bgScriptsCall = null;
            return ServerAddress;

        }

        /// <summary>
        /// Checks if Internet connection is available to the system
        /// </summary>
        /// <returns></returns>
        public static bool IsInternetConnected() 
        {
            // The method is picked from the proxy setting. No proxy, or no setting at all, uses a
            // TCP connect on port 443. AutoDetect and every other value use a web request through
            // the configured manual proxy. A positive result also updates the tray: paused shows
            // the pause icon, otherwise icon toggling restarts.
            bool netAvaialble;
            string strUserProxy = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings();
            // No log line is written for the third choice below, only for these two.
            if (strUserProxy == PreferencesFunctionality.CommonValues.NoProxy.ToString() || strUserProxy == ConfigugrationKeys.NoFileorKey.ToString()) {

                netAvaialble = TcpPingForNetConnectionState();
                if (netAvaialble)
                {
                    TraceWriter.WriteInformativeTrace("Net available, using TCP Ping since no proxy was set in application settings");
                }
                else
                {
                    TraceWriter.WriteInformativeTrace("Net NOT available, using TCP Ping since no proxy was set in application settings");
                }
            }
            else if (strUserProxy == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
            {
                netAvaialble = PingCheckForManualProxySet();
                if (netAvaialble)
                {
                    TraceWriter.WriteInformativeTrace("Net available, using manual proxy ping since AutoDetect was set in application settings");
                }
                else
                {
                    TraceWriter.WriteInformativeTrace("Net NOT available, using manual proxy ping since AutoDetect was set in application settings");
                }
            }
            else
            {
                netAvaialble = PingCheckForManualProxySet();
            }
            if (netAvaialble)
            {
                if (PauseResume.pausedState)
                {
                    // The toggle timer is not just stopped but replaced by a new, unstarted timer
                    // with a 300 ms interval, so no handler stays attached to the running one.
                    if (IDSPipeHandler.timerForIconToggle.Enabled)
                    {
                        IDSPipeHandler.timerForIconToggle.Enabled = false;
                        IDSPipeHandler.timerForIconToggle.Close();
                        IDSPipeHandler.timerForIconToggle.Dispose();
                        IDSPipeHandler.timerForIconToggle = new System.Timers.Timer();
                        IDSPipeHandler.timerForIconToggle.Interval = 300;
                        TraceWriter.WriteInformativeTrace("Pausing toggle");
                        IDSPipeHandler.currentIconName = "RenveNex";

                    }
                    ClassEntry.setStaticTooltip("Paused");
                    ClassEntry.trayIcon.Icon = Properties.Resources.pause;
                }
                else if(IDSPipeHandler.strLastTooltip != null && !IDSPipeHandler.strLastTooltip.ToLower().Contains("all files up to date"))
                    IDSPipeHandler.IconToggleStart();
            }
            return netAvaialble;
        }

        /// <summary>
        /// Switches the tray to the "connecting" state. While not paused, it first saves the
        /// current tooltip, stripped of version, product name, newlines and Message242, along with
        /// the current icon. Only then does it set Message260 and clear the three activity
        /// messages. A second call while bConnecting is set only makes sure the icon is right.
        /// </summary>
        public static void ChangeTrayIconForNetNotConnectedState()
        {
            if (IDSPipeHandler.bConnecting)
            {
                // Icons are compared by reference, so this only avoids setting the same resource
                // object twice.
                if (ClassEntry.trayIcon.Icon != Properties.Resources.syncQuotaExceed)
                {
                    ClassEntry.trayIcon.Icon = Properties.Resources.syncQuotaExceed;
                }
                return;
            }
            if (IDSPipeHandler.timerForIconToggle.Enabled)
                IDSPipeHandler.IconToggleStop();
            if (!PauseResume.pausedState)
            {
                // The saved tooltip and icon are what ChangeTrayIconForNetConnectedState puts back
                // later.
                IDSPipeHandler.strLastTooltip = ClassEntry.trayIcon.Text;
                IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(Properties.Resources.Version, "");
                IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(Properties.Resources.ProductName ,"");
                IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(System.Environment.NewLine, "");
                IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Replace(Properties.Resources.Message242, "");
                IDSPipeHandler.strLastTooltip = IDSPipeHandler.strLastTooltip.Trim();
                IDSPipeHandler.prevIcon = ClassEntry.trayIcon.Icon;
            }
            IDSPipeHandler.SetStaticTooltip(Properties.Resources.Message260);
            IDSPipeHandler.bConnecting = true;
            ClassEntry.trayIcon.Icon = Properties.Resources.syncQuotaExceed;
             IDSPipeHandler.backUpTooltipMessage = "";
            IDSPipeHandler.downLoadTooltipMessage = "";
            IDSPipeHandler.OOBTooltipMessage = "";
        }

        /// <summary>
        /// Leaves the connecting state. The saved tooltip and icon are restored only when an icon
        /// was saved, and prevIcon is then cleared so a later call cannot restore an old state.
        /// </summary>
        public static void ChangeTrayIconForNetConnectedState()
        {
            IDSPipeHandler.bConnecting = false;
            if (IDSPipeHandler.prevIcon != null)
            {
                IDSPipeHandler.SetStaticTooltip(IDSPipeHandler.strLastTooltip);
                TraceWriter.WriteInformativeTrace("Setting previous icon");
                try
                {
                    ClassEntry.trayIcon.Icon = IDSPipeHandler.prevIcon;  
                }
                catch (Exception e)
                {
                    TraceWriter.WriteInformativeTrace(e.Message + Environment.NewLine + e.StackTrace);
                }
            }
            IDSPipeHandler.prevIcon = null;
        }

        /// <summary>
        /// Returns false when the proxy server or port setting is missing. Otherwise it builds
        /// "host:port", adds credentials when the setting says a password is needed, and probes the
        /// web through it.
        /// </summary>
        private static bool PingCheckForManualProxySet()
        {
            string strProxyServer = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer();
            string strPort = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort();
            if (strProxyServer == ConfigugrationKeys.NoFileorKey.ToString() || strPort == ConfigugrationKeys.NoFileorKey.ToString())
            {
                return false;
            }
            WebProxy proxy = new WebProxy(strProxyServer + ":" + strPort);
            if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyrequiresPassword() == "True")
                proxy.Credentials = new NetworkCredential(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy(), ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy());
            // This sets WebRequest.DefaultWebProxy for the whole process, so every later
            // WebRequest that does not set its own proxy uses this one.
            WebRequest.DefaultWebProxy = proxy;
            bool isAval = WebPingUsingSystemProxySettings();
            if (isAval)
            {
                TraceWriter.WriteInformativeTrace("Net available, using manual proxy ping since manual was set in application settings");
            }
            else
            {
                TraceWriter.WriteInformativeTrace("Net NOT available, using manual proxy ping since manual was set in application settings");
            }
            return isAval;

        }

        /// <summary>
        /// An HTTPS GET that counts any exception as offline. HttpWebRequest throws WebException
        /// for error status codes, so only a success response returns true.
        /// </summary>
        private static bool WebPingUsingSystemProxySettings()
        {
            
            try
            {
                // The request goes through WebRequest.DefaultWebProxy, which
                // PingCheckForManualProxySet may just have set.
                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create("https://www.sync-service.example");
                using (HttpWebResponse resp = (HttpWebResponse)myRequest.GetResponse())
                {
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
           
        }

        private static bool TcpPingForNetConnectionState()
        {
            TcpClient tcp = null;
            try
            {
                // The TcpClient(host, port) constructor connects at once and throws when it
                // cannot. The host comes from the RENVENEX_NET_CHECK_HOST environment variable
                // when it is set.
                tcp = new TcpClient(Environment.GetEnvironmentVariable("RENVENEX_NET_CHECK_HOST") ?? "203.0.113.10", 443);
            }
            catch (Exception)
            {
                return false;
            }

            if (tcp != null)
            {
                // The using block disposes the client right after reading Connected.
                using (tcp) return tcp.Connected;
            }
            return false;
        }



        /// <summary>
        /// OutputXml_GetServerAddress: Checks status of Server Address
        /// </summary>
        /// <param name="OutputLine"></param>
        /// <returns></returns>
        private Dictionary<string, string> OutputXml_GetServerAddress(string OutputLine)
        {
            // The resolver is set to null so that parsing does not fetch external resources named
            // in the reply.
            XmlDocument docServerDetails = new XmlDocument();
            docServerDetails.XmlResolver = null;
            // A reply without any '<' is not XML and returns null at once.
            if (OutputLine.Contains("<"))
            {
                docServerDetails.LoadXml(OutputLine);
                try
                {
                    // Only the first tree element is read; any further tree elements are ignored.
                    if (docServerDetails.SelectNodes("//tree").Count <= 0)
                    {
                        TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress DON'T contain 'tree' node: " + OutputLine);
                        return null;
                    }

                    if (docServerDetails.SelectNodes("//tree")[0].Attributes["message"] == null)
                    {
                        TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress DON'T contain 'message' tags: " + OutputLine);
                        return null;
                    }
                    
                    // SUCCESS needs all four server attributes. For example <tree
                    // message="SUCCESS" cmdUtilityServer=".." cmdUtilityServerIP=".."
                    // webApiServer=".." webApiServerIP=".."/> yields a dictionary with those four
                    // keys. A missing attribute returns null.
                    if (docServerDetails.SelectNodes("//tree")[0].Attributes["message"].Value == "SUCCESS")
                    {
                        if (docServerDetails.SelectNodes("//tree")[0].Attributes["cmdUtilityServer"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress DON'T contain 'cmdUtilityServer' tags: " + OutputLine);
                            return null;
                        }
                        if (docServerDetails.SelectNodes("//tree")[0].Attributes["cmdUtilityServerIP"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress DON'T contain 'cmdUtilityServerIP' tags: " + OutputLine);
                            return null;
                        }
                        //In the format of a host name
                        if (docServerDetails.SelectNodes("//tree")[0].Attributes["webApiServer"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress DON'T contain 'webApiServer' tags: " + OutputLine);
                            return null;
                        }
                        //In the format of 192.168.100.1
                        if (docServerDetails.SelectNodes("//tree")[0].Attributes["webApiServerIP"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress DON'T contain 'webApiServerIP' tags: " + OutputLine);
                            return null;
                        }

                        Dictionary<string, string> ServerAddress = new Dictionary<string, string>();
                        ServerAddress.Add("cmdUtilityServer", docServerDetails.SelectNodes("//tree")[0].Attributes["cmdUtilityServer"].Value.ToString());
                        ServerAddress.Add("cmdUtilityServerIP", docServerDetails.SelectNodes("//tree")[0].Attributes["cmdUtilityServerIP"].Value.ToString());
                        ServerAddress.Add("webApiServer", docServerDetails.SelectNodes("//tree")[0].Attributes["webApiServer"].Value.ToString());
                        ServerAddress.Add("webApiServerIP", docServerDetails.SelectNodes("//tree")[0].Attributes["webApiServerIP"].Value.ToString());
                        TraceWriter.WriteInformativeTrace("Returning success Dictionary");
                        return ServerAddress;
                    }
                    else if (docServerDetails.SelectNodes("//tree")[0].Attributes["message"].Value == "ERROR")
                    {
                        TraceWriter.WriteInformativeTrace("OutputXml_GetServerAddress is givng ERROR in return tree");
                        if (docServerDetails.SelectNodes("//tree")[0].Attributes["desc"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress ERROR in 'message' tags but dont contain 'desc' tags: " + OutputLine);
                            return null;
                        }
                        Dictionary<string, string> ServerAddress1 = new Dictionary<string, string>();
                        string strErrorMsg = docServerDetails.SelectNodes("//tree")[0].Attributes["desc"].Value.ToString();
                        // Any desc containing "canceled", in any letter case, becomes exactly
                        // "CANCELED", the value GetServerAddressofUser switches on.
                        if (strErrorMsg.ToLower().Contains("canceled"))
                        {
                            strErrorMsg = "CANCELED";
                            TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress ERROR in 'message' tags.Error desc: " + strErrorMsg);
                            ServerAddress1.Add("desc",strErrorMsg);
                        }
                        else
                        {
                            ServerAddress1.Add("desc", strErrorMsg);
                            TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress ERROR in 'message' tags.Error desc: " + ServerAddress1["desc"]);
                        }
                       
                        TraceWriter.WriteInformativeTrace("Returning ERROR Dictionary");
                        return ServerAddress1;
                    }
                    else if (docServerDetails.SelectNodes("//tree")[0].Attributes["message"].Value.Trim() == "")
                    {
                        TraceWriter.WriteFailureTrace("OutputXml_PostGetServerAddress DON'T contain blank value in 'message' node: " + OutputLine);
                        return null;
                    }
                }
                catch (Exception e)
                {
                    TraceWriter.WriteFailureTrace("Exception in OutputXml_GetServerAddress selectedNodes.XmlDocument: " + docServerDetails.InnerXml + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    return null;
                }
            }
            else
            {
                TraceWriter.WriteFailureTrace("OutputXml_GetServerAddress dont contain any tags: " + OutputLine);
                return null;
            }
            return null;
        }

        /// <summary>
        /// Get OS info
        /// </summary>
        /// <returns></returns>
        public string GetOSInfo()
        {
            // Maps the OS version: 5.1 and 5.2 give "xp", 6.0 "vista", 6.1 "win7" and 6.2 "win8".
            // Every other version, including major 10, returns an empty string.
            if (Environment.OSVersion.Version.Major == 5)
            {
                //XP
                if (Environment.OSVersion.Version.Minor >= 1 && Environment.OSVersion.Version.Minor <= 2)
                    return "xp";
            }
            else if (Environment.OSVersion.Version.Major == 6)
            {
                //Vista / Server 2003/2008
                if (Environment.OSVersion.Version.Minor == 0)
                    return "vista";
                //Windows 7
                else if (Environment.OSVersion.Version.Minor == 1)
                    return "win7";
                //Windows 8
                else if (Environment.OSVersion.Version.Minor == 2)
                    return "win8";
            }
            return "";
        }

        /// <summary>
        /// Output Xml Encryption configuration for Xml output result
        /// </summary>
        /// <param name="OutputLine"></param>
        /// <returns></returns>
        public static string OutputXmlEncryptionKeyConfiguration(string OutputLine)
        {
            XmlDocument docEncryptionKeyConfiguration = new XmlDocument();
            docEncryptionKeyConfiguration.XmlResolver = null;
            // The tool's connection-established text is removed first, so the rest parses as a
            // single XML element.
            OutputLine = OutputLine.Replace(Credentials.connectionEstablished, "").Trim();

            try
            {
                docEncryptionKeyConfiguration.LoadXml(OutputLine);
                // Returns the value of the first attribute of the first tree element by position,
                // not by name. <tree message="SUCCESS" .../> gives "SUCCESS" only when message
                // comes first.
                string strMessage = docEncryptionKeyConfiguration.SelectNodes("//tree")[0].Attributes[0].Value.ToString();
                TraceWriter.WriteInformativeTrace("OutputXmlEncryptionKeyConfiguration XMLDocument: " + docEncryptionKeyConfiguration.InnerXml);
                return strMessage;
            }
            catch (Exception e)
            {
                TraceWriter.WriteFailureTrace("Exception in OutputXmlEncryptionKeyConfiguration selectedNodes. XmlDocument: " + docEncryptionKeyConfiguration.InnerXml + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                // A parse failure returns an empty string, which SetEncryption treats as not
                // SUCCESS.
                return "";
            }
        }

        /// <summary>
        /// For the Manual and AutoDetect proxy settings this returns "user:password@host:port", for
        /// example "u:p@h:8080". Any other setting returns an empty string.
        /// </summary>
        public static string MakeProxyString()
        {
            string proxy = "";
            //Make the proxy string if the proxy is set to mannual
            if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings()
                                                        == PreferencesFunctionality.CommonValues.Manual.ToString()
                    || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings()
                                                        == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
            {
                //proxy = proxyuserid:proxypassword@proxyhost:proxyport    
                string strProxyuserid = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserIdforProxy();
                string strProxypassword = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPasswordforProxy();
                string strProxyhost = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxyServer();
                string strProxyport = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetPort();
                proxy = strProxyuserid + ":" + strProxypassword + "@" + strProxyhost + ":" + strProxyport;
                return proxy;
            }
            return "";
        }

        /// <summary>
        /// Get Encryption status from the EVS tool
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Password"></param>
        /// <param name="ServerAddress"></param>
        /// <returns></returns>
        public string GetEncryptionStatus(string UserId, string Password, Dictionary<string, string> ServerAddress)
        {
            // Returns the account's encryption status. With a Manual or AutoDetect proxy it calls
            // the REST validate endpoint. Otherwise it runs the tool's --validate command on the
            // current port. Both replies go through CheckEncryptionReturnVal.
            TraceWriter.WriteInformativeTrace("Validate command for GetEncryptionStatus, for user: " + UserId);
            string OutputResult = "";
            
            if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings()
                                                        == PreferencesFunctionality.CommonValues.Manual.ToString()
                    || ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetProxySettings()
                                                        == PreferencesFunctionality.CommonValues.AutoDetect.ToString())
            {
                TraceWriter.WriteInformativeTrace("Proxy script call for validate");
                IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
                string postValidateURL = Properties.Resources.EVSValidateAccountLink.Replace("<server address>", ServerAddress["webApiServerIP"]);
                // The Password parameter is the encoded password LoginFunction got from the tool,
                // not the plain text.
                string postValidateVal = "uid=" + HttpUtility.UrlEncode(UserId) + "&pwd=" + HttpUtility.UrlEncode(Password);
                OutputResult = bgScriptsCall.CallScriptPost(postValidateURL, postValidateVal);
                bgScriptsCall = null;
            }
            else
            {
                TraceWriter.WriteInformativeTrace("CLU call for validate with Port: " + Credentials.PortNumber.ToString());
                string strProxyString = MakeProxyString();

                if (strProxyString != "")
                {
                    // The tool reads the value after --password-file together with --encode, which
                    // is how LoginFunction passes the encoded password to it.
                    OutputResult = EVSAPI.ExecuteEvsExeWD(UserId, Password, " --validate --encode --user=" + UserId + " --port=" + Credentials.PortNumber.ToString() + " --proxy="+strProxyString+" --password-file=" + Password);
                }
                else
                {
                    OutputResult = EVSAPI.ExecuteEvsExeWD(UserId, Password, " --validate --encode --user=" + UserId + " --port=" + Credentials.PortNumber.ToString() + " --password-file=" + Password);
                }
                TraceWriter.WriteInformativeTrace("OutputResult of validate CLU: " + OutputResult);
            }

            return CheckEncryptionReturnVal(OutputResult);

        }

        /// <summary>
        /// Reads the reply by substring matches, in the order written. SET with any configtype
        /// other than PRIVATE counts as DEFAULT. Known error texts set getServerErrors and return
        /// an empty string. Unknown output also returns an empty string but leaves getServerErrors
        /// as it was.
        /// </summary>
        private string CheckEncryptionReturnVal(string OutputResult)
        {
            // <tree configstatus="NOT SET" /> == not encrypted
            //<tree configstatus="SET" configtype="PRIVATE" />== private one
            //<tree configstatus="SET" configtype="DEFAULT" /> == default encryption
            if (OutputResult.Contains("configstatus=\"NOT SET\""))
            {
                return "NOT SET";
            }
            else if (OutputResult.Contains("configstatus=\"SET\""))
            {
                if (OutputResult.Contains("configtype=\"PRIVATE\""))
                {
                    return "PRIVATE";
                }
                else
                {
                    return "DEFAULT";
                }
            }
            else if (OutputResult.Contains("Invalid Username"))
            {

                // Message161 is also the text GetServerAddressofUser uses for an invalid user.
                getServerErrors = Properties.Resources.Message161;
                return "";
            }
            else if (OutputResult.Contains("Parameter 'username' too short"))
            {
                getServerErrors = Properties.Resources.Message165;
                return "";
            }
            else if (OutputResult.Contains("Required param 'password' not passed"))
            {
                getServerErrors = Properties.Resources.Message162;
                return "";
            }
            else if (OutputResult.Contains("Parameter 'password' too short"))
            {
                getServerErrors = Properties.Resources.Message165;
                 return "";
            }
            // This chain starts a new if, but every branch before it returns, so the order of
            // checks is the same.
            if (OutputResult.Contains("Invalid Password"))
            {
                getServerErrors = Properties.Resources.Message162;
                return "";
            }
            else if (OutputResult.Contains("YOU ARE TRYING TO ACCESS A CANCELED ACCOUNT."))
            {
                getServerErrors = Properties.Resources.Message190;
                return "";
            }

            else if (OutputResult.Contains("ACCOUNT IS UNDER MAINTENANCE"))
            {
                getServerErrors = Properties.Resources.Message191;
                return "";
            }
            TraceWriter.WriteInformativeTrace("GetEncryptionStatus will be returning empty. Output: " + OutputResult);
            return "";
        }

        /// <summary>
        /// Validates Encryption Key
        /// </summary>
        /// <param name="EncryptionStatus"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="serverAddress"></param>
        /// <param name="webApiServer"></param>
        /// <param name="strEncKey"></param>
        /// <returns></returns>
        public bool EncryptionKeyCheck(string EncryptionStatus, string userId, string password, string serverAddress, string webApiServer, out string strEncKey)
        {
            // NOT SET asks the user to choose an encryption mode and stores it with SetEncryption.
            // PRIVATE uses the stored key or asks for it. Every other status, including DEFAULT,
            // uses the default key and clears Credentials.privateKey. strEncKey comes back as the
            // key text or the DEFAULT sentinel.
            TraceWriter.WriteInformativeTrace("Encryption status is : " + EncryptionStatus);
            if (EncryptionStatus == "NOT SET")
            {
                frmEncryptionPassword enc = new frmEncryptionPassword(userId, password, 1, serverAddress, "");
                enc.ShowDialog();
                
                // SetEncryption is not called when the dialog returns an empty type, and that case
                // gives false.
                bool bret = enc.strEncType != "" && SetEncryption(userId, password, enc.strEncType, enc.strEncKey);
                // A default choice returns the DEFAULT sentinel instead of the dialog's key,
                // matching the check FetchFileVersion makes against the stored key.
                strEncKey = enc.strEncType == "DEFAULT" ? ConfigugrationKeys.DEFAULT.ToString() : enc.strEncKey;
                
                TraceWriter.WriteInformativeTrace("Encryption key set : " + bret.ToString());
                enc = null;
                
                Credentials.privateKey = strEncKey;
                return bret;
            }

            if (EncryptionStatus == "PRIVATE")
            {
                // A stored key is used without any prompt. Only a missing or empty key opens the
                // dialog in mode 2.
                string encKey =ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(userId);
                
                if (encKey == "" || encKey == ConfigugrationKeys.NoFileorKey.ToString())
                {
                    TraceWriter.WriteInformativeTrace("Enc key not available in config");

                    frmEncryptionPassword enc = new frmEncryptionPassword(userId, password, 2, serverAddress, webApiServer);
                    enc.ShowDialog();
                    // For mode 2 the result is the dialog's isEncSet flag; this method makes no
                    // server call here.
                    bool bret = enc.isEncSet;
                    strEncKey = enc.strEncKey;
                    TraceWriter.WriteInformativeTrace("After selecting enc key : " + bret.ToString());
                    enc = null;
                    Credentials.privateKey = strEncKey;
                    return bret;
                }
                else
                {
                    TraceWriter.WriteInformativeTrace("Enc key available in config");
                    strEncKey = encKey;
                    Credentials.privateKey = strEncKey;
                    return true;
                }
                
            }
            else
            {
                // Reached for "DEFAULT" and for any other status value that is not NOT SET or
                // PRIVATE.
                TraceWriter.WriteInformativeTrace("Enc key is default one");
                strEncKey = ConfigugrationKeys.DEFAULT.ToString();
                Credentials.privateKey = null;
                return true;  
            
            }
        }

       
        /// <summary>
        /// Sets the encrption
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <param name="strEncType"></param>
        /// <param name="strEncVal"></param>
        public  static bool SetEncryption(string userId, string password, string strEncType, string strEncVal)
        {
            // Stores the encryption mode on the server through the tool. The password, and for a
            // private key also the key, are written to files named pwd and enc in the user's app
            // data folder. Their quoted paths go to --password-file and --pvt-key, and the files
            // are deleted after the tool exits. True is returned only when the first attribute of
            // the reply is "SUCCESS".
            string strOutputResult = "";
            TraceWriter.WriteInformativeTrace("Setting encryption for the account : " + userId );
            string strProxyString = MakeProxyString();
            // The folder must already exist. The tool call at the end of LoginFunction's earlier
            // steps is what creates it through ExecuteEvsExeWD or ExecuteEvsExe.
            File.WriteAllLines(PathOfConfigFiles.ApplicationdataFolder + userId + "\\pwd", new[] { password });
            if (strEncType == "DEFAULT")
            {
                TraceWriter.WriteInformativeTrace("Setting default encryption");
                if (strProxyString != "")
                {
                    // The path ends with @"/pwd""", a slash, pwd and a double quote, which closes
                    // the quote ApplicationUnixPath opened. For user bob this gives
                    // "/C/.../bob/pwd".
                    strOutputResult = ExecuteEvsExe(userId, password, " --config-account --enc-type=" + strEncType + " --proxy=" + MakeProxyString() + " --user=" + userId + " --port=" + Credentials.PortNumber.ToString() + " --password-file=" + ApplicationUnixPath + userId + @"/pwd""");
                }
                else
                {
                    strOutputResult = ExecuteEvsExe(userId, password, " --config-account --enc-type=" + strEncType + " --user=" + userId + " --port=" + Credentials.PortNumber.ToString() + " --password-file=" + ApplicationUnixPath + userId + @"/pwd""");
                }
                TraceWriter.WriteInformativeTrace("O/p result is " + strOutputResult);
            }
            else
            {
                TraceWriter.WriteInformativeTrace("Setting user defined enc key");
                // The key goes through a file rather than the command line, and the enc file is
                // removed right after the call.
                File.WriteAllLines(PathOfConfigFiles.ApplicationdataFolder + userId + "\\enc", new[] { strEncVal });

                if (strProxyString != "")
                {
                    strOutputResult = ExecuteEvsExe(userId, password, " --config-account --enc-type=" + strEncType + " --pvt-key=" + ApplicationUnixPath + userId + @"/enc""  --proxy=" + MakeProxyString() + " --user=" + userId + " --port=" + Credentials.PortNumber.ToString() + " --password-file=" + ApplicationUnixPath + userId + @"/pwd""");
                }
                else
                {
                    strOutputResult = ExecuteEvsExe(userId, password, " --config-account --enc-type=" + strEncType + " --pvt-key=" + ApplicationUnixPath + userId + @"/enc""  --user=" + userId + " --port=" + Credentials.PortNumber.ToString() + " --password-file=" + ApplicationUnixPath + userId + @"/pwd""");
                }
                TraceWriter.WriteInformativeTrace("O/p result is " + strOutputResult);
                File.Delete(PathOfConfigFiles.ApplicationdataFolder + userId + "\\enc");
            }
            // The pwd file is removed on both branches. The tool output is then reduced to its
            // first attribute value before the check.
            File.Delete(PathOfConfigFiles.ApplicationdataFolder + userId + "\\pwd");
            strOutputResult = OutputXmlEncryptionKeyConfiguration(strOutputResult);
            
            TraceWriter.WriteInformativeTrace("Output result is : "+strOutputResult);
            if (strOutputResult.CompareTo("SUCCESS") == 0)
            {
                TraceWriter.WriteInformativeTrace("Enc configuration succedded");
                return true;
            }
            TraceWriter.WriteFailureTrace(Properties.Resources.Message114);
            return false;
            
        }

        /// <summary>
        /// Pauses or Resumes Operation by writing into the file
        /// </summary>
        /// <param name="Pause"></param>
        /// <param name="Operation"></param>
        public void PauseResumeOperation(bool Pause, int Operation)
        {
            // Operation 1 writes User\pauseresume and operation 2 writes User\pauseresumerestore,
            // both under the startup folder. Pause writes "-1", and resume writes "100". Any other
            // operation number writes nothing.
            switch (Operation)
            {
                case 1:
                    if (Pause)
                    {
                        string[] targetline = { @"-1" };
                        File.WriteAllLines(Application.StartupPath + @"\User" + @"\pauseresume", targetline);
                    }
                    else
                    {
                        string[] targetline = { @"" + "100" + @"" };
                        File.WriteAllLines(Application.StartupPath + @"\User" + @"\pauseresume", targetline);
                    }
                    break;

                case 2:
                    if (Pause)
                    {
                        string[] targetline = { @"-1" };
                        File.WriteAllLines(Application.StartupPath + @"\User" + @"\pauseresumerestore", targetline);
                    }
                    else
                    {
                        string[] targetline = { @"" + "100" + @"" };
                        File.WriteAllLines(Application.StartupPath + @"\User" + @"\pauseresumerestore", targetline);
                    }
                    break;

            }

        }

        /// <summary>
        /// Download Single File Version
        /// </summary>
        /// <param name="objEVS"></param>
        /// <param name="fileFullpath"></param>
        public void DownloadfileVersion(EVSAPI objEVS, string fileFullpath)
        {
            // Runs only when a common user id is stored. A logged-in user gets the version list
            // fetched and shown. Otherwise Autologin runs, and the list is not fetched in that
            // call.
            if (ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID() != ConfigugrationKeys.NoFileorKey.ToString())
            {
                if (ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetLoggedIn(Credentials.userID) == "True")
                {
                    // Version listing uses the encrypted password from the config and the common
                    // user id.
                    string Output = objEVS.FetchFileVersion(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID(), ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID), fileFullpath);
                    objEVS.FileVersionShow(Output, fileFullpath);
                    objEVS = null;
                }
                else
                    Autologin();
            }
        }

        /// <summary>
        /// Fetch the file version of the given file path and returns the output
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Password"></param>
        /// <param name="strFilePath"></param>
        public string FetchFileVersion(string UserId, string Password, string strFilePath)
        {
            string output = "";
            
            String strdesktoppath = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath();
            if (strdesktoppath != ConfigugrationKeys.NoFileorKey.ToString())
            {
                if (strFilePath.ToLower().Contains(strdesktoppath.ToLower()))
                {
                    try
                    {
                        strFilePath = strFilePath.Substring(strFilePath.IndexOf(strdesktoppath) + strdesktoppath.Length).Remove(0, 1).Replace(Path.DirectorySeparatorChar, '/');
                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Exception in FetchFileVersion during Substring.RenveNexExplorerPath:  " + strdesktoppath + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                        return "";
                    }
                }
                else
                {
                    try
                    {
                        strFilePath = strFilePath.Replace(":", "");
                        strFilePath = strFilePath.Replace(@"\", @"/");
                        strFilePath = strFilePath.TrimEnd();
                        strFilePath = Properties.Resources.Message217 + "/" + Environment.MachineName + "/" + strFilePath;
                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Exception in FetchFileVersion during Substring.RenveNexExplorerPath:  " + strdesktoppath + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                        return "";
                    }
                }

                // Accounts with the default key run the tool without --pvt-key; all others pass
                // the stored encrypted enc password as the key.
                if (ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(Credentials.userID) == ConfigugrationKeys.DEFAULT.ToString())
                {
                    // The remote spec has the form user@server::ibackup/"path", with the path
                    // quoted so spaces survive.
                    output = ExecuteEvsExe(UserId, Password, " --xml-output --encode --password-file=" + Password + " --port=" + Credentials.PortNumber.ToString() + " --proxy=" + MakeProxyString() + " --version-info " + UserId.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"" + strFilePath + "\"");
                }
                else
                {
                    output = ExecuteEvsExe(UserId, Password, " --xml-output --encode --password-file=" + Password + " --port=" + Credentials.PortNumber.ToString() + " --proxy=" + MakeProxyString() + " --pvt-key=" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --version-info " + UserId.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"" + strFilePath + "\"");
                }
                if (output.Trim() == "")
                {
                    return output;
                }

                // The no-version marker is returned alone, which FileVersionShow checks for.
                if (output.Contains(Credentials.noVersionfound))
                {
                    return Credentials.noVersionfound;
                }

                // The tool prints one element per version. The synthetic root lets XmlDocument
                // load them all as a single document.
                output = "<TempParentNode>\r\n" + output + "\r\n</TempParentNode>";


            }
            return output;
        }

        /// <summary>
        /// Get Version output and analyze it and displays frmfileversionlist dialog
        /// </summary>
        /// <param name="OutputResult"></param>
        /// <param name="strFilePath"></param>
        public void FileVersionShow(String OutputResult, String strFilePath)
        {
            // An output containing the lower-cased path-not-found reason after its first character
            // shows that reason and stops.
            if (OutputResult.IndexOf(Credentials.ReasonPathnotfound.ToLower()) > 0)
            {
                FrmMessagebox.Show(Credentials.ReasonPathnotfound, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else if (OutputResult == "")
            {
                // An empty output shows Message102 and nothing else runs.
                FrmMessagebox.Show(Properties.Resources.Message102, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {

                // The no-version marker is looked for in the lower-cased output. When it is found,
                // Message245 is shown instead of the list.
                if (OutputResult.ToLower().Contains(Credentials.noVersionfound) == false)
                {
                    String strdesktoppath = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath();
                    if (strdesktoppath != ConfigugrationKeys.NoFileorKey.ToString())
                    {
                        // One row per <item>: version, size formatted with one decimal, mod_time,
                        // the Message202 text and a download arrow image.
                        frmFileVersionList FileVersionList = new frmFileVersionList(strFilePath);
                        if (strFilePath.Contains(strdesktoppath))
                        {
                            strFilePath = strFilePath.Substring(strFilePath.IndexOf(strdesktoppath) + strdesktoppath.Length).Trim();
                        }

                        XmlDocument docVersion = new XmlDocument();
                        docVersion.XmlResolver = null;
                        docVersion.LoadXml(OutputResult);
                        XmlNodeList nodesVersion = docVersion.SelectNodes("//item");

                        FileVersionList.Controls["LabellVersion"].Text = "Versions of '" + strFilePath.TrimStart('\\') + "'";
                        FileVersionList.Controls["LabellVersion"].Visible = true;

                        foreach (XmlNode node in nodesVersion)
                        {
                            FileVersionList.DataGridView_FileVersion.Rows.Add(node.Attributes["ver"].Value.ToString(),
                                IDSQuotaCalculation.CalculateProperSize(Convert.ToDouble(node.Attributes["size"].Value),1), node.Attributes["mod_time"].Value.ToString(), Properties.Resources.Message202, Properties.Resources.arrow_large_down);
                        }
                        docVersion = null;

                        // With no versions the grid is disabled so nothing can be picked.
                        if (FileVersionList.DataGridView_FileVersion.RowCount == 0)
                        {
                            FileVersionList.DataGridView_FileVersion.Enabled = false;
                        }
                        // The column is set to Programmatic, the grid is sorted descending by
                        // Version, and automatic sorting is switched back on, so the newest
                        // version shows first and the user can still sort.
                        FileVersionList.DataGridView_FileVersion.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
                        FileVersionList.DataGridView_FileVersion.Sort(FileVersionList.DataGridView_FileVersion.Columns["Version"], ListSortDirection.Descending);
                        FileVersionList.DataGridView_FileVersion.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
                        // Show is non-modal, so this method returns while the list stays open.
                        FileVersionList.Show();
                        FileVersionList = null;
                    }
                }
                else
                {
                    FrmMessagebox messageBox = new FrmMessagebox();
                    messageBox.ShowMessageBoxInThread(Properties.Resources.Message245, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Opens Save dialog and downloads the file version into a local destination
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <param name="Version"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool FileVersionDownload(string strFilePath, string Version, string userId, string password)
        {
            // The folder dialog starts at the explorer folder, and cancel returns false. The
            // chosen folder gets a trailing slash and forward slashes, so C:\Restore becomes
            // C:/Restore/.
            FolderBrowserDialog RestoreFolderBrowserDialog = new FolderBrowserDialog();
            RestoreFolderBrowserDialog.Description = Properties.Resources.Message125;
            RestoreFolderBrowserDialog.SelectedPath = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath();
            if (RestoreFolderBrowserDialog.ShowDialog() == DialogResult.Cancel)
                return false;
            if (RestoreFolderBrowserDialog.SelectedPath.Length > 0)
            {

                // The trailing separator is added before the slash conversion, so the destination
                // always ends in '/'.
                if (!RestoreFolderBrowserDialog.SelectedPath.EndsWith(@"\"))
                    RestoreFolderBrowserDialog.SelectedPath += @"\";
                RestoreFolderBrowserDialog.SelectedPath = RestoreFolderBrowserDialog.SelectedPath.Replace(@"\", "/");

                string strdesktoppath = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath();
                if (strdesktoppath != ConfigugrationKeys.NoFileorKey.ToString())
                {
                    if (File.Exists(PathOfConfigFiles.ApplicationdataFolder + userId + "\\" + Credentials.Versiondownload))
                    {
                        File.Delete(PathOfConfigFiles.ApplicationdataFolder + userId + "\\" + Credentials.Versiondownload);
                    }

                    using (FileStream stream = new FileStream(PathOfConfigFiles.ApplicationdataFolder + userId + "\\" + Credentials.Versiondownload, FileMode.Create))
                    {
                        byte[] info = new UTF8Encoding(true).GetBytes(Path.GetFileName(strFilePath) + "_IBVER00" + Version);
                        stream.Write(info, 0, info.Length);
                        stream.Close();
                    }

                    // The server folder of the file is built here. Inside the explorer folder it
                    // is the path after the folder prefix without the file name, with forward
                    // slashes. Outside it, it gets the same Message217/machine prefix as
                    // FetchFileVersion.
                    if (strFilePath.Contains(strdesktoppath))
                    {
                        strFilePath = "/" + strFilePath.Substring(strFilePath.IndexOf(strdesktoppath) + strdesktoppath.Length).Replace(Path.GetFileName(strFilePath), "").Replace(@"\", "/").Trim();
                    }
                    else
                    {
                        strFilePath = strFilePath.Replace(Path.GetFileName(strFilePath), "");
                        strFilePath = strFilePath.Replace(@"\", @"/");
                        strFilePath = strFilePath.TrimEnd();
                        strFilePath = strFilePath.Replace(":", "");
                        strFilePath = Properties.Resources.Message217 + "/" + Environment.MachineName + "/" + strFilePath;
                    }

                    // The download runs on a worker and true is returned as soon as it starts. The
                    // four arguments travel as a string array in a fixed order: user, password,
                    // destination, server path.
                    BackgroundWorker bgworkerFileDownload = new BackgroundWorker();
                    bgworkerFileDownload.DoWork += new DoWorkEventHandler(newThreadForDownloadingfile);

                    string[] getArguments = new string[] { userId, password, RestoreFolderBrowserDialog.SelectedPath, strFilePath };
                    bgworkerFileDownload.RunWorkerAsync(getArguments);

                    return true;
                }
                return false;
            }
            return false;
        }

        private void newThreadForDownloadingfile(object sender, DoWorkEventArgs e)
        {
            // The order matches getArguments in FileVersionDownload.
            string[] getArgument = (string[])e.Argument;
            DownloadFileToLocalSystem(getArgument[0], getArgument[1], getArgument[2], getArgument[3]);
        }

        /// <summary>
        /// Downloads the file into a local destination
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Password"></param>
        /// <param name="strRestoreDestination"></param>
        /// <param name="serverPath"></param>
        private void DownloadFileToLocalSystem(string UserId, string Password, string strRestoreDestination, string serverPath)
        {
            // The destination loses its colon and uses forward slashes, so C:/Restore/ becomes
            // C/Restore/. The command later prefixes it with "/".
            strRestoreDestination = strRestoreDestination.Replace(":", "").Replace(@"\", "/");

            // A new progress form is created and given to a second EVSAPI instance. Its
            // ExecuteEvsExeForVersion stores the tool's process id in the form's Tag, and its
            // output handler updates this form.
            formProgressVersion = new frmProgressforVersion();
            formProgressVersion.Controls["labelDestinationpath"].Text = strRestoreDestination;
            string strSingleQuote;
            EVSAPI objEVS = new EVSAPI(formProgressVersion);
            if (ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptionKey(Credentials.userID) == ConfigugrationKeys.DEFAULT.ToString())
            {
                // --files-from names the Versiondownload list; its quote, opened by
                // ApplicationUnixPath, is closed by the \" that follows. Source is
                // user@server::ibackup/"/<serverPath>" and target is "/<destination>".
                strSingleQuote = " --xml-output --encode --password-file=" + Password.Trim() + " --port=" + Credentials.PortNumber.ToString() + " --proxy=" + MakeProxyString() + " --files-from=" + ApplicationUnixPath + UserId + "/" + Credentials.Versiondownload + "\" " + UserId.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"/" + serverPath + "\" \"/" + strRestoreDestination + "\"";
                formProgressVersion.Show();
                formProgressVersion.WindowState = FormWindowState.Normal;
                formProgressVersion.Activate();
                objEVS.ExecuteEvsExeForVersion(UserId, Password, strSingleQuote);
            }
            else
            {
                strSingleQuote = " --xml-output --encode --password-file=" + Password.Trim() + " --proxy=" + MakeProxyString() + " --port=" + Credentials.PortNumber.ToString() + " --pvt-key=" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedEncPassword(Credentials.userID) + " --files-from=" + ApplicationUnixPath + UserId + "/" + Credentials.Versiondownload + "\" " + UserId.Trim() + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/\"/" + serverPath + "\" \"/" + strRestoreDestination + "\"";
                formProgressVersion.Show();
                formProgressVersion.WindowState = FormWindowState.Normal;
                formProgressVersion.Activate();
                objEVS.ExecuteEvsExeForVersion(UserId, Password, strSingleQuote);
            }
            // The progress form closes once the tool has exited, because ExecuteEvsExeForVersion
            // only returns after that.
            formProgressVersion.Close();

        }

        /// <summary>
        /// Executes EvsExe w.r.t given parameters and returns the output
        /// </summary>
        /// <param name="Userid"></param>
        /// <param name="Password"></param>
        /// <param name="StartInfoArguments"></param>
        /// <returns></returns>
        public string ExecuteEvsExeForVersion(string Userid, string Password, string StartInfoArguments)
        {
            // The user's app data folder is created first, since the tool's list file lives there.
            if (!Directory.Exists(PathOfConfigFiles.ApplicationdataFolder + Userid + @"\"))
            {
                Directory.CreateDirectory(PathOfConfigFiles.ApplicationdataFolder + Userid + @"\");
            }

            using (Process server_details = new Process())
            {
                ProcessStartInfo server_detailsStartInfo = new ProcessStartInfo(Application.StartupPath + @"\idevsutil.exe", StartInfoArguments);
                server_detailsStartInfo.LoadUserProfile = true;
                server_detailsStartInfo.UseShellExecute = false;
                server_detailsStartInfo.RedirectStandardError = true;
                server_detailsStartInfo.RedirectStandardInput = true;
                server_detailsStartInfo.RedirectStandardOutput = true;
                server_detailsStartInfo.CreateNoWindow = true;
                server_detailsStartInfo.StandardOutputEncoding = Encoding.UTF8;

                server_details.StartInfo = server_detailsStartInfo;

                server_details.OutputDataReceived += new DataReceivedEventHandler(server_details_OutputDataReceivedforVersion);
                server_details.ErrorDataReceived += new DataReceivedEventHandler(server_details_ErrorDataReceived);
                server_details.Start();
                // The process id goes into the form's Tag before output reading begins. The output
                // handler needs it to tell whether the tool is still running.
                formProgressVersion.Tag = server_details.Id;

                server_details.BeginOutputReadLine();
                server_details.BeginErrorReadLine();
                // Polls every 10 ms with DoEvents so the progress form keeps painting while the
                // tool runs.
                while (!server_details.HasExited)
                {
                    System.Threading.Thread.Sleep(10);
                    server_details.Refresh();
                    Application.DoEvents();
                }
                server_detailsStartInfo = null;
                try
                {

                    return server_details.StandardOutput.ReadToEnd().ToString().Trim();
                }
                catch (Exception)
                {
                }
                return "";
            }
        }

        /// <summary>
        /// Event Handler for Error data receved event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void server_details_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Error output only goes to the failure trace and does not change the progress form.
            if (e.Data != null)
            {
                TraceWriter.WriteFailureTrace("###File Version Download error: " + e.Data.ToString() + " ###");
            }
        }

        /// <summary>
        /// Event Handler for Output Data Received event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void server_details_OutputDataReceivedforVersion(object sender, DataReceivedEventArgs e)
        {
            // Checks whether the tool process is still alive through the id stored in Tag.
            // GetProcessById throws ArgumentException when no such process exists, and the bar is
            // then set to 100%. Live output lines that contain '<' are parsed as <item> progress.
            ThreadStart ts = null;
            try
            {
                Process.GetProcessById((int)formProgressVersion.Tag);
            }
            catch (ArgumentException)
            {
                try
                {
                    formProgressVersion.progressBarExVersion.Invoke(ts = delegate
                    {
                        formProgressVersion.progressBarExVersion.Value = 100;
                        formProgressVersion.progressBarExVersion.Text = "100%";
                    });                    
                }
                catch (Exception)
                {
                    
                }
                return;
            }
            // Each line is one XML element. Lines that fail to parse, for example partial lines,
            // are ignored by the empty catch.
            if (e.Data != null && e.Data.ToString().Contains("<"))
            {
                try
                {
                    ThreadStart ts1 = null;
                    // The first parsed line hides the connecting label, and each update goes
                    // through Invoke because this handler runs off the UI thread.
                    formProgressVersion.labelconnecting.Invoke(ts1 = delegate {
                        if (formProgressVersion.labelconnecting.Visible)
                        {
                            formProgressVersion.labelconnecting.Visible = false;
                        }
                    });

                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(e.Data.ToString());
                    formProgressVersion.lableFilename.Invoke((ThreadStart)delegate
                    {
                        // The file name is set only while the label is empty, so the first
                        // reported fname stays.
                        if (formProgressVersion.lableFilename.Text == "")
                        {
                            formProgressVersion.lableFilename.Text = doc.SelectNodes("//item")[0].Attributes["fname"].Value.ToString();
                        }
                    });

                    formProgressVersion.progressBarExVersion.Invoke((ThreadStart)delegate
                    {
                        // per is like "45%". The percent sign is removed, so 45 becomes the bar
                        // value and the original text its caption.
                        formProgressVersion.progressBarExVersion.Value = Convert.ToInt32(doc.SelectNodes("//item")[0].Attributes["per"].Value.Replace("%", ""));
                        formProgressVersion.progressBarExVersion.Text = doc.SelectNodes("//item")[0].Attributes["per"].Value;
                    });
                    doc = null;
                }
                catch (Exception)
                {
                }
            }
        }
        #region public methods for script calls
        /// <summary>
        /// Runs the tool and returns all of its standard output as one string, built line by line
        /// in the shared static buffer. Lines are joined without separators, so "connection
        /// established" and "&lt;tree .../&gt;" become "connection established&lt;tree .../&gt;".
        /// That is why the quota parsers remove that prefix. An empty string is returned when the
        /// user folder or the process cannot be started.
        /// </summary>
        public static string ExecuteEvsExe(string Userid, string Password, string StartInfoArguments)
        {
            tempOutPutReadLine = "";
            try
            {
                if (!Directory.Exists(PathOfConfigFiles.ApplicationdataFolder + Userid + @"\"))
                {
                    // isNewUser is set only when this call creates the user's folder.
                    Directory.CreateDirectory(PathOfConfigFiles.ApplicationdataFolder + Userid + @"\");
                    ClassEntry.isNewUser = true;
                }
            }
            catch (Exception)
            {
                return "";
            }
            Process server_details = new Process();

            try
            {
                ProcessStartInfo server_detailsStartInfo = new ProcessStartInfo(Application.StartupPath + @"\idevsutil.exe", StartInfoArguments);
                server_detailsStartInfo.LoadUserProfile = true;
                server_detailsStartInfo.UseShellExecute = false;
                server_detailsStartInfo.RedirectStandardError = true;
                server_detailsStartInfo.RedirectStandardInput = true;
                server_detailsStartInfo.RedirectStandardOutput = true;
                server_detailsStartInfo.CreateNoWindow = true;
                server_detailsStartInfo.StandardOutputEncoding = Encoding.UTF8;          
                    
                server_details.StartInfo = server_detailsStartInfo;
                
                
                server_details.OutputDataReceived += new DataReceivedEventHandler(server_details_OutputDataReceived);
                server_details.ErrorDataReceived += new DataReceivedEventHandler(server_details_ErrorDataReceivedExecuteEvsExe);
                try
                {

                    // The buffer is cleared again right before Start, because any other call may
                    // have written to it since the reset at the top.
                    tempOutPutReadLine = "";
                    server_details.Start();
                }
                catch (Exception e)
                {
                    TraceWriter.WriteCriticalTrace("Execption while executing Evs Exe: " + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    return "";
                }

                server_details.BeginOutputReadLine();
                server_details.BeginErrorReadLine();
                while (!server_details.HasExited)
                {
                    System.Threading.Thread.Sleep(10);
                    server_details.Refresh();
                    Application.DoEvents();
                }
                // After the exit loop, the parameterless WaitForExit also waits for the
                // asynchronous output handlers to finish, so the buffer holds the last lines
                // before it is read.
                server_details.WaitForExit();
                server_detailsStartInfo = null;
                // The buffer is copied and cleared, so the next call starts from an empty string.
                string strOutput = tempOutPutReadLine;
                tempOutPutReadLine = "";
                    return strOutput;
             }
             finally
             {
                 if (server_details != null)
                     ((IDisposable)server_details).Dispose();
             }
        }

        /// <summary>
        /// Appends each line without a newline; a null Data marks the end of the stream.
        /// </summary>
        private static void server_details_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                tempOutPutReadLine += e.Data;
            }
        }

        /// <summary>
        /// Overwrites rather than appends, so only the last non-null line is kept.
        /// </summary>
        private static void server_details_OutputDataReceivedForEncPassword(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                tempOutPutReadLineForEncPassword = e.Data;
            }
        }

        /// <summary>
        /// Executes EvsExe w.r.t given parameters and returns the output
        /// </summary>
        /// <param name="Userid"></param>
        /// <param name="Password"></param>
        /// <param name="StartInfoArguments"></param>
        /// <returns></returns>
        public static string ExecuteEvsExeWD(string Userid, string Password, string StartInfoArguments)
        {
            // Runs the tool and returns its standard output with line breaks kept. Unlike
            // ExecuteEvsExe, this uses no shared buffer, so calls running at once do not mix their
            // output. Standard input is not redirected.
            try
            {
                if (!Directory.Exists(PathOfConfigFiles.ApplicationdataFolder + Userid + @"\"))
                {
                    Directory.CreateDirectory(PathOfConfigFiles.ApplicationdataFolder + Userid + @"\");
                    ClassEntry.isNewUser = true;
                }
            }
            catch (Exception)
            {
                return "";
            }
            Process server_details = new Process();

            try
            {
                ProcessStartInfo server_detailsStartInfo = new ProcessStartInfo(Application.StartupPath + @"\idevsutil.exe", StartInfoArguments);
                server_detailsStartInfo.LoadUserProfile = true;
                server_detailsStartInfo.UseShellExecute = false;
                server_detailsStartInfo.RedirectStandardError = true;
                server_detailsStartInfo.RedirectStandardInput = false;
                server_detailsStartInfo.RedirectStandardOutput = true;
                server_detailsStartInfo.CreateNoWindow = true;
                server_detailsStartInfo.StandardOutputEncoding = Encoding.UTF8;                    
                server_details.StartInfo = server_detailsStartInfo;

                try
                {
                    server_details.Start();
                }
                catch (Exception e)
                {
                    TraceWriter.WriteCriticalTrace("Execption while executing Evs Exe: " + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    return "";
                }

                // Both pipes are read while the tool runs, so a full pipe cannot stop it.
                System.Threading.Tasks.Task<string> output = server_details.StandardOutput.ReadToEndAsync();
                // The error handler is attached after Start, which is allowed because no events
                // fire before BeginErrorReadLine.
                server_details.ErrorDataReceived += new DataReceivedEventHandler(server_details_ErrorDataReceivedExecuteEvsExe);
                server_details.BeginErrorReadLine();
                while (!server_details.HasExited)
                {

                    System.Threading.Thread.Sleep(10);
                    server_details.Refresh();
                    Application.DoEvents();
                }
                    
                // Result blocks until standard output reaches its end, which happens once the tool
                // closes the stream.
                string strOutput = output.Result;
                  
                server_detailsStartInfo = null;
              
                return strOutput;
            }
            finally
            {
                if (server_details != null)
                    ((IDisposable)server_details).Dispose();
            }
        }

        #region EncryptingPassword
        /// <summary>
        /// Executes EvsExe w.r.t given parameters and returns the output for encrypting password
        /// </summary>
        /// <param name="Userid"></param>
        /// <param name="StartInfoArguments"></param>
        /// <returns></returns>
        public static string ExecuteEvsForEncryptingPassword(string Userid, string StartInfoArguments)
        {
            // The arguments are written as UTF-8 to a tmpArg file and passed through --utf8-cmd,
            // so text such as a password with non-ASCII characters reaches the tool intact. The
            // file name is fixed, so two calls running at once share the file. The file is deleted
            // on every return path after it is written.
            string arguementFilePath = PathOfConfigFiles.ApplicationdataFolder + "\\tmpArg";
            string[] Argument = { StartInfoArguments.Trim() };
            File.WriteAllLines(arguementFilePath, Argument, Encoding.UTF8);

            Process server_details = new Process();

            try
            {
                ProcessStartInfo server_detailsStartInfo;
                try
                {
                    // The file path is quoted, so an app data path with spaces stays one argument.
                    string args = "--utf8-cmd=\"" + arguementFilePath + "\"";
                    server_detailsStartInfo = new ProcessStartInfo(Application.StartupPath + @"\idevsutil.exe", args);
                    server_detailsStartInfo.LoadUserProfile = true;
                    server_detailsStartInfo.UseShellExecute = false;
                    server_detailsStartInfo.RedirectStandardError = true;
                    server_detailsStartInfo.RedirectStandardInput = false;
                    server_detailsStartInfo.RedirectStandardOutput = true;
                    server_detailsStartInfo.CreateNoWindow = true;
                    server_detailsStartInfo.StandardOutputEncoding = Encoding.UTF8;
                    server_details.StartInfo = server_detailsStartInfo;
                }
                catch (Exception e)
                {
                    TraceWriter.WriteCriticalTrace("Execption while Creating Evs Exe: " + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    File.Delete(arguementFilePath);
                    return "";
                }

                try
                {

                    server_details.Start();
                }
                catch (Exception e)
                {
                    TraceWriter.WriteCriticalTrace("Execption while executing Evs Exe: " + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    File.Delete(arguementFilePath);
                    return "";
                }               
                   
                // Both pipes are read while the tool runs, so a full pipe cannot stop it.
                System.Threading.Tasks.Task<string> output = server_details.StandardOutput.ReadToEndAsync();
                server_details.ErrorDataReceived += new DataReceivedEventHandler(server_details_ErrorDataReceivedExecuteEvsExe);
                server_details.BeginErrorReadLine();
                while (!server_details.HasExited)
                {

                    System.Threading.Thread.Sleep(10);
                    server_details.Refresh();
                    Application.DoEvents();
                }

                // The output is the tool's full reply, for example "Encoded string=<value>".
                // LoginFunction removes the prefix itself.
                string strOutput = output.Result;
                server_detailsStartInfo = null;
                try
                {
                    File.Delete(arguementFilePath);
                }
                catch (Exception e)
                {
                    TraceWriter.WriteFailureTrace("Error while deleting temp file : " + e.Message);
                }
                return strOutput;


            }
            finally
            {
                if (server_details != null)
                    ((IDisposable)server_details).Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Shared error handler for the three static runners. It only traces the lines, so an error
        /// never changes the returned output.
        /// </summary>
        private static void server_details_ErrorDataReceivedExecuteEvsExe(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                TraceWriter.WriteFailureTrace("###Execute EVS exe: " + e.Data.ToString() + " ###");
            }
        }
        #endregion
        /// <summary>
        /// Reset the Connected value in Username.ini to 0
        /// </summary>
        private static void ResetIniForExplorer()
        {
            // Sets Connected=0 in the RenveNex section of Username.ini. Autologin calls it before
            // each login dialog.
            IDSIniHandler objFile = new IDSIniHandler(PathOfConfigFiles.ApplicationdataFolder + @"Username.ini");
            objFile.IniWriteValue(@"RenveNex", "Connected", "0");
            objFile = null;
        }
        /// <summary>
        /// Calls the web api to check the device status and returns a bool from it.To be used by backend if the foldername was not found in Db.
        /// </summary>
        /// <returns></returns>
        public static bool getLinkStatus()
        {
            // Link check for the backend. It returns false only when the reply is SUCCESS with
            // status "0". An exception, an empty reply or any other reply returns true.
            TraceWriter.WriteInformativeTrace("Get link status initiated by Backend");
            string statusoutput;
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
           // Unlike CheckLinkStatus, this reads the user id from the common config and the
           // password stored for Credentials.userID, not the in-memory password.
           string strUsrid = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
           string strPassword = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(Credentials.userID);
            try
            {
                statusoutput = bgScriptsCall.CallScriptPostGetComputerStatus(strUsrid, strPassword);
            }
            catch (Exception e)
            {
                TraceWriter.WriteCriticalTrace("Caught while getting status link, so returning true to backend: " + e.Message);
                return true; 
            }

            if (statusoutput.Trim() != "")
            {
                string link_status = "";
                FacebookAPI.JSONObject obj = FacebookAPI.JSONObject.CreateFromString(statusoutput);
                if (obj.Dictionary["message"].String == "SUCCESS")
                {

                    link_status = obj.Dictionary["status"].String;
                    // Status "1" means linked. Only "0" gives false, and any other value falls
                    // through to the true at the end.
                    if (link_status == "1") //its a 1.This computer is linked
                    {
                        TraceWriter.WriteInformativeTrace("Returning true");
                        return true;
                    }
                    else if (link_status == "0")//its a 0.This computer is found but not linked
                    {
                        TraceWriter.WriteInformativeTrace("Returning false");
                        return false;
                    }

                }

            }
            bgScriptsCall = null;
            TraceWriter.WriteInformativeTrace("Returning True [ERROR CASE]");
            return true;
        }

        public static void ConvertVideoFiles(string strFilePaths)
        {
            // An empty path string is logged and nothing is sent. Otherwise the paths are posted
            // as given with the stored credentials, and a failure is only logged.
            if (strFilePaths.Length <= 0)
            {
                TraceWriter.WriteCriticalTrace("video path is null");
                return;
            }
            TraceWriter.WriteInformativeTrace("Video Conversion initiated by Backend");
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            string strUsrid = ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID();
            string strPassword = ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetPassword(ConfigurationReaderWriter.CommonSettingsConfigurationReaderWriter.GetUserID());
            try
            {
                bgScriptsCall.ScriptPostForVideoConversion(strUsrid, strPassword, strFilePaths);
            }
            catch (Exception e)
            {
                TraceWriter.WriteCriticalTrace("Caught while video conversion: " + e.Message);
                return;
            }

            bgScriptsCall = null;
        }

        // Added for Quota calculation
        public static double GetUserQuota()
        {
            // Runs --get-quota with the stored encrypted password and returns used bytes as a
            // double. The parser gives -1 for an unusable reply and 0 for a value that is not a
            // number.
            string param = " --xml-output --encode --password-file=" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --port=" + Credentials.PortNumber.ToString() + " --get-quota " + Credentials.userID + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/";
            string Output = ExecuteEvsExe(Credentials.userID, Credentials.password, param);
            return OutPutXMLGetQuota(Output);
        }
        public static void OutPutXMLGetLatestQuotaFromRest(string output)
        {
            // Reads totalquota and usedquota from the first tree element and stores them as max
            // and used quota. A missing attribute throws when .Value is read and is logged by the
            // catch, and nothing is written then.
            if (output != null)
            {
                XmlDocument docGetQuota = new XmlDocument();
                docGetQuota.XmlResolver = null;

                if (output.Contains("<"))
                {
                    try
                    {
                        docGetQuota.LoadXml(output);
                        if (docGetQuota.SelectNodes("//tree").Count <= 0)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'item' node: " + output);
                            return;
                        }

                        if (docGetQuota.SelectNodes("//tree")[0].Attributes["totalquota"].Value == null)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'totalquota' tags: " + output);
                            return;
                        }

                        if (docGetQuota.SelectNodes("//tree")[0].Attributes["usedquota"].Value == null)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'usedquota' tags: " + output);
                            return;
                        }
                        string strMaxQuota = docGetQuota.SelectNodes("//tree")[0].Attributes["totalquota"].Value.Trim();
                        TraceWriter.WriteInformativeTrace("Writing total quota as : " + strMaxQuota);
                        // Max quota is written before used quota is read, so a reply missing
                        // usedquota still updates the maximum.
                        ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteMaxQuota(Credentials.userID, strMaxQuota);
                        string strQuota = docGetQuota.SelectNodes("//tree")[0].Attributes["usedquota"].Value.Trim();
                        TraceWriter.WriteInformativeTrace("Writing used quota as : " + strQuota);
                        ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteUsedQuota(Credentials.userID, strQuota);

                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Exception in OutPutXML_GetQuota: " + docGetQuota.InnerXml + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    }

                }
            }
        }

        public static double OutPutXMLGetQuota(string output)
        {
            // Removes the "connection established" prefix that ExecuteEvsExe joins onto the XML.
            // It then returns usedquota from the first tree element, so usedquota=" 1048576 "
            // gives 1048576.0.
            if (output != null)
            {
                output = output.Replace("connection established", "").Trim();
                XmlDocument docGetQuota = new XmlDocument();
                docGetQuota.XmlResolver = null;

                if(output.Contains("<"))
                {
                    // LoadXml runs before the try, so malformed XML is not turned into -1 here.
                    docGetQuota.LoadXml(output);
                    try
                    {
                        if (docGetQuota.SelectNodes("//tree").Count <= 0)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'tree' node: " + output);
                            return -1;
                        }

                        if (docGetQuota.SelectNodes("//tree")[0].Attributes["totalquota"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'totalquota' tags: " + output);
                            return -1;
                        }

                        if (docGetQuota.SelectNodes("//tree")[0].Attributes["usedquota"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'usedquota' tags: " + output);
                            return -1;
                        }
                        string strQuota = docGetQuota.SelectNodes("//tree")[0].Attributes["usedquota"].Value.Trim();
                        try
                        {
                            return Convert.ToDouble(strQuota);
                        }
                        catch (Exception e)
                        {
                            TraceWriter.WriteCriticalTrace("Exception While quota conversion to double" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                            // A value that is not a number gives 0, not -1, so callers can tell it
                            // apart from a missing tree or attribute.
                            return 0;
                        }

                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Exception in OutPutXML_GetQuota: " + docGetQuota.InnerXml + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                        return -1;
                    }

                }
                return -1;
            }
            return -1;
        }
        /// <summary>
        /// Gets Quota Value from web api and writes into Personal config file
        /// </summary>
        public static void GetLatestQuotaFromRest()
        {
            // Fetches quota through the web script instead of the tool and stores both values
            // using the tree format that OutPutXMLGetLatestQuotaFromRest reads.
            IDSScriptCallHandler bgScriptsCall = new IDSScriptCallHandler();
            string OutputResult = bgScriptsCall.ScriptPostGetQuotaDetails(Credentials.userID, Credentials.password);
            bgScriptsCall = null;

            TraceWriter.WriteInformativeTrace("Output for Quota EVS call is : " + OutputResult);
            OutPutXMLGetLatestQuotaFromRest(OutputResult);

        }
        public static void GetLatestQuota()
        {
            // --quota-fromfile asks the tool for quota. The reply is read for quota_used only, and
            // just the used quota is stored.
            TraceWriter.WriteInformativeTrace("Calling QUOTA command for user : " + Credentials.userID);
            string param = " --xml-output --encode --quota-fromfile --password-file=" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetEncryptedPassword(Credentials.userID) + " --port=" + Credentials.PortNumber.ToString() + " " + Credentials.userID + "@" + ConfigurationReaderWriter.AuthorizationConfigurationReaderWriter.GetServer(Credentials.userID) + "::ibackup/";
            string Output = ExecuteEvsExe(Credentials.userID, Credentials.password, param);
            TraceWriter.WriteInformativeTrace("Output for Quota EVS call is : " + Output);

            OutPutXMLGetLatestQuota(Output);

        }
        /// <summary>
        /// Gets Quota and updates config file
        /// </summary>
        /// <param name="output"></param>
        public static void OutPutXMLGetLatestQuota(string output)
        {
            if (output != null)
            {
                output = output.Replace("connection established", "").Trim();
                // The tool's item elements are wrapped in a synthetic root so they load as one
                // document.
                output = "<TempParentNode>\r\n" + output + "\r\n</TempParentNode>";
                XmlDocument docGetQuota = new XmlDocument();
                docGetQuota.XmlResolver = null;

                if (output.Contains("<"))
                {
                    docGetQuota.LoadXml(output);
                    try
                    {
                        if (docGetQuota.SelectNodes("//item").Count <= 0)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'item' node: " + output);
                            return;
                        }
                        if (docGetQuota.SelectNodes("//item")[0].Attributes["quota_used"] == null)
                        {
                            TraceWriter.WriteFailureTrace("OutPutXML GetQuota DON'T contain 'quota_used' tags: " + output);
                            return;
                        }

                        // Only the first item counts. The " Bytes" suffix is removed, so "1048576
                        // Bytes" is stored as "1048576".
                        string strQuota = docGetQuota.SelectNodes("//item")[0].Attributes["quota_used"].Value.Trim();
                        strQuota = strQuota.Replace(" Bytes", "");
                        TraceWriter.WriteInformativeTrace("Writing used quota as : " + strQuota);
                        ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.WriteUsedQuota(Credentials.userID, strQuota);

                    }
                    catch (Exception e)
                    {
                        TraceWriter.WriteFailureTrace("Exception in OutPutXML_GetQuota: " + docGetQuota.InnerXml + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
                    }

                }
            }
        }

        /// <summary>
        /// Resets the restore counters and slots before a batch. A null bar keeps the existing bar
        /// and sets it to 0% through Invoke; an exception there, such as when no bar was ever set,
        /// is ignored. The label is always replaced, and the cancel and retry flags are cleared.
        /// </summary>
        public static void ResetProgressInfo(long totalFilesInSet, long totalSize, ProgressBarEx progressBarArgs, Label labelFilesCount)
        {
            nThreadID1 = -1;
            nThreadID2 = -1;
            nThreadSetSize_1 = 0;
            nThreadSetSize_2 = 0;
            nCurrentCompletedSize_1 = 0;
            nCurrentCompletedSize_2 = 0;
            // totalSize may be 0, and the first progress report then derives the total from the
            // reported set sizes.
            nTotalNoOfFiles = totalFilesInSet; // Number of files to download
            nTotalSize = totalSize; 
            nCompletedFiles = 0;
            if (progressBarArgs == null)
            {
                try
                {
                    progressBar.Invoke((ThreadStart)delegate
                    {
                        progressBar.Text = "0%";
                        progressBar.Value = 0;
                    });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                progressBar = progressBarArgs;
            }
            labelFilescount = labelFilesCount;
            cancelledProgress = false;
            isRetryError = false;
        }

        /// <summary>
        /// Runs one restore command unless progress was cancelled. The new process id fills slot 1
        /// when it is free, otherwise slot 2, so progress can be kept per process. The method polls
        /// every 100 ms with DoEvents until the tool exits.
        /// </summary>
        public void RunOutBoxResoreCommand(string strRestoreCommand)
        {
            if (cancelledProgress)
                return;
            using (Process server_details = new Process())
            {
                ProcessStartInfo server_detailsStartInfo = new ProcessStartInfo(Application.StartupPath + @"\idevsutil.exe", strRestoreCommand);
                server_detailsStartInfo.LoadUserProfile = true;
                server_detailsStartInfo.UseShellExecute = false;
                server_detailsStartInfo.RedirectStandardError = true;
                server_detailsStartInfo.RedirectStandardOutput = true;
                server_detailsStartInfo.CreateNoWindow = true;
                server_detailsStartInfo.StandardOutputEncoding = Encoding.UTF8;
                server_detailsStartInfo.StandardErrorEncoding = Encoding.UTF8;
                
                server_details.StartInfo = server_detailsStartInfo;
                
                server_details.OutputDataReceived += new DataReceivedEventHandler(Process_RestoreOutputDataRecieved);
                server_details.ErrorDataReceived += new DataReceivedEventHandler(Process_RestoreErrorDataRecieved);
                
                server_details.Start();
                // Slot choice happens right after Start and before output reading begins, so the
                // first progress line already finds its id in a slot.
                if (nThreadID1 == -1)
                {
                    nThreadID1 = server_details.Id;
                }
                else
                {
                    nThreadID2 = server_details.Id;

                }
                server_details.BeginOutputReadLine();
                server_details.BeginErrorReadLine();
                while (!server_details.HasExited)
                {
                    System.Threading.Thread.Sleep(100);
                    server_details.Refresh();
                    Application.DoEvents();
                }
                server_details.Close();
            }
        }

      /// <summary>
      /// Handles only lines starting with "&lt;item". When the sending process has already exited,
      /// or its id cannot be read, a line only adds to the completed count at "100%". Otherwise
      /// tot_sz is passed as the set size and tottrf_sz as the completed size, and "100%" also
      /// counts the file as done.
      /// </summary>
      private void Process_RestoreOutputDataRecieved(object sender, DataReceivedEventArgs outLine)
       {
            if (outLine.Data != null && outLine.Data.ToString().StartsWith("<item"))
            {
                string strCurFilename = string.Empty;
                try
                {
                    long strTotalFileSize = 0;
                    long strCompleteFileSize = 0;
                    string rateOftransfer = "";
                    XmlDocument docRestoreDetails = new XmlDocument();
                    docRestoreDetails.XmlResolver = null;
                    docRestoreDetails.LoadXml(outLine.Data.ToString().Trim());

                    int nThreadId = -1;
                    Process outPutSender;
                    try
                    {
                        // sender is the Process whose output raised this event, and its id picks
                        // the progress slot.
                        outPutSender = (Process)sender;
                        if (!outPutSender.HasExited)
                            nThreadId = outPutSender.Id;
                    }
                    catch (Exception)
                    {

                    }
                    String strPercentCompleted = docRestoreDetails.SelectNodes("//item")[0].Attributes["per"].Value.ToString();
                    if (nThreadId == -1)
                    {
                        if (strPercentCompleted.Equals("100%"))
                            nCompletedFiles++;
                        return;
                    }

                    rateOftransfer = docRestoreDetails.SelectNodes("//item")[0].Attributes["rate_trf"].Value.ToString();                  
                    strTotalFileSize = Convert.ToInt64(docRestoreDetails.SelectNodes("//item")[0].Attributes["tottrf_sz"].Value.ToString());
                    strCompleteFileSize = Convert.ToInt64(docRestoreDetails.SelectNodes("//item")[0].Attributes["tot_sz"].Value.ToString());
                    if (strPercentCompleted.Equals("100%"))
                    {
                        UpdateProgressFromThreadId(nThreadId, strCompleteFileSize, strTotalFileSize,rateOftransfer, true);
                    }
                    else
                    {
                        UpdateProgressFromThreadId(nThreadId, strCompleteFileSize, strTotalFileSize,rateOftransfer, false);
                    }                    
                }
                catch (Exception e)
                {
                    TraceWriter.WriteCriticalTrace("Exception Caught in Process_RestoreOutputDataRecieved " + e.Message + "   " + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Update progress based on the thread id
        /// </summary>
        /// <param name="nID"></param>
        /// <param name="nTotalSetSize"></param>
        /// <param name="nCurrentCompletedSize"></param>
        /// <param name="rateOfTransfer"></param>
        /// <param name="isFileCompleted"></param>
        private void UpdateProgressFromThreadId(int nID, long nTotalSetSize, long nCurrentCompletedSize, string rateOfTransfer, bool isFileCompleted)
        {
            // Updates one slot and redraws. When the new completed size is smaller than the slot's
            // value, it is treated as a new file in the same process and added; otherwise it
            // replaces the value. For example, 5000 followed by 1200 gives 6200, and then 7000
            // gives 7000.
            ThreadStart ts = null;
            ThreadStart tsFilescount = null;
            if (isFileCompleted)
                nCompletedFiles++;
            if (nThreadID1 == nID)
            {
                if (nCurrentCompletedSize < nCurrentCompletedSize_1)
                {
                    nCurrentCompletedSize_1 += nCurrentCompletedSize;                 
                }
                else
                {
                    nCurrentCompletedSize_1 = nCurrentCompletedSize;
                }
                nThreadSetSize_1 = nTotalSetSize;
            }
            else
            {
                if (nCurrentCompletedSize < nCurrentCompletedSize_2)
                {
                    nCurrentCompletedSize_2 += nCurrentCompletedSize;
                }
                else
                {
                    nCurrentCompletedSize_2 = nCurrentCompletedSize;
                }
                nThreadSetSize_2 = nTotalSetSize;
            }
            string strTot;
            // A zero total is derived from the two set sizes. If it is still zero, the method
            // returns before dividing.
            if (nTotalSize == 0)
            {
                nTotalSize = nThreadSetSize_1 + nThreadSetSize_2;
            }
            if (nTotalSize == 0)
                return;
            long percentCompleted = 0;
            // Integer percent of both slots against the total. For example, 300 plus 200 done of
            // 2000 gives 25.
            percentCompleted = ((nCurrentCompletedSize_1 + nCurrentCompletedSize_2) * 100) / nTotalSize;
            try
            {
                // UI updates go through Invoke from the output thread, and any exception, such as
                // a value the bar does not accept, is ignored.
                progressBar.Invoke(ts =delegate
                {
                    progressBar.Value = (int)percentCompleted;
                    progressBar.Text = percentCompleted.ToString() + "%";
                });
            }
            catch (Exception)
            {
            }
            try
            {
                labelFilescount.Invoke(tsFilescount = delegate
                    {
                        // Shows the file being downloaded as completed plus one, capped at the
                        // total. With 3 of 10 done at rate "1.2MB/s" this reads "Downloading 4 of
                        // 10 at 1.2MB/s".
                        labelFilescount.Text = string.Format("Downloading {0} of {1} at {2}", nCompletedFiles + 1 > nTotalNoOfFiles ? nTotalNoOfFiles : nCompletedFiles + 1, nTotalNoOfFiles, rateOfTransfer);
                    });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Every error line is traced. isRetryError is set when a line reports a connection-type
        /// error (idevs error, timeout, unknown host name, failed or refused connection) and
        /// carries none of the file-specific markers listed below.
        /// </summary>
        private void Process_RestoreErrorDataRecieved(object sender, DataReceivedEventArgs errorLine)
        {
            
             if (errorLine.Data != null)
            {
                try
                {
                    string errorLogger = errorLine.Data.ToString();
                    TraceWriter.WriteFailureTrace("Process_RestoreErrorDataRecieved " + errorLogger);
                    if (errorLogger.Contains("idevs error:")
                        || errorLogger.Contains("Operation timed out")
                        || errorLogger.Contains("nodename nor servname provided, or not known")
                        || errorLogger.Contains("failed to connect")
                        || errorLogger.Contains("Connection refused")
                        )
                    {
                        if (!errorLogger.Contains("failed: No such file or directory")
                            && !errorLogger.Contains("File name too long")
                            && !errorLogger.Contains("SFERROR")
                            && !errorLogger.Contains("IOERROR")
                            && !errorLogger.Contains("mkstemp"))
                        {
                            // The trace records the flag's value before it is set.
                            TraceWriter.WriteCriticalTrace("Setting EVSAPI isRetryError = " + isRetryError.ToString());
                            isRetryError = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceWriter.WriteCriticalTrace("Exception Caught in Process_RestoreErrorDataRecieved " + ex.Message + "   " + ex.StackTrace);
                }

            }
             
        }
    }
        
    #endregion
}
