/*
 * Decides at launch how this copy of the app runs: it opens a file or folder passed as an
 * argument, starts the per-user tray, or acts on a tray that is already running. The one path that
 * waits on the named mutex is the launch with no arguments, which becomes the tray only if it gets
 * the mutex at once. Otherwise it either opens the configured explorer folder or, if the user is
 * not logged in, ends the other copies and restarts. Failures at launch and unhandled exceptions
 * later on are written to the failure trace.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using static RenveNex.ConfigurationReaderWriter;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace RenveNex
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so that Main waits on and later releases the same handle.
        /// </summary>
        private static Mutex mutex;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            try
            {
                string userName = Environment.UserName;
                // The mutex name carries the user name, so each Windows user gets a separate tray
                // copy. It is created unowned, so a file or folder launch never holds it, and the
                // WaitOne below decides whether this launch runs the tray.
                mutex = new System.Threading.Mutex(false, userName + "RenveNex");

                // With CatchException mode, exceptions on the UI thread reach this handler, which
                // writes them to the trace.
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                AppDomain currentDomain = AppDomain.CurrentDomain;
                // Exceptions on other threads reach Program_UnhandledException, which only writes
                // a trace.
                currentDomain.UnhandledException += new UnhandledExceptionEventHandler(Program_UnhandledException);

                // Launches with an argument skip the mutex. If the first argument is neither an
                // existing file nor an existing folder, nothing runs and Main returns.
                if (args.Length > 0)
                {
                    if (File.Exists(args[0]))
                    {
                        Application.Run(new EntryClass(args));
                    }
                    else if (Directory.Exists(args[0]))
                    {
                        Application.Run(new EntryClass(args));
                    }
                }
                else
                {
                    // A zero timeout returns at once, so only a launch that finds the mutex free
                    // becomes the tray.
                    if (mutex.WaitOne(TimeSpan.Zero, true))
                    {
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);

                        if (args.Length == 0)
                            Application.Run(new EntryClass());
                        else
                        {
                            Application.Run(new EntryClass(args[0]));
                        }
                        // Releasing only after Application.Run returns keeps the mutex held for
                        // the whole life of the tray; the one WaitOne is matched by this release.
                        mutex.ReleaseMutex();
                    }
                    else
                    {
                        // Another copy holds the mutex here. The logged-in flag is compared as the
                        // exact string "True".
                        if (AuthorizationConfigurationReaderWriter.GetLoggedIn(CommonSettingsConfigurationReaderWriter.GetUserID()) == "True")
                        {
                            string reversePath = CommonSettingsConfigurationReaderWriter.GetBrivedorExplorerPath();
                            // The folder opens only when a path is set, is not the placeholder key
                            // name and exists on disk.
                            if ((reversePath != "") && !(reversePath == ConfigugrationKeys.Select_iBackup_Path.ToString()) && Directory.Exists(reversePath))
                            {
                                Process.Start(reversePath + "\\");
                            }
                        }
                        else
                        {
                            // Every other process with this name is ended, so the restarted copy
                            // can take the mutex.
                            Process[] processes = Process.GetProcessesByName("RenveNex");
                            for (int i = 0; i < processes.Length; i++)
                            {
                                if (Process.GetCurrentProcess().Id != processes[i].Id)
                                {
                                    try
                                    {
                                        processes[i].Kill();
                                    }
                                    catch (Exception)
                                    {
                                        // If a kill fails, the loop stops and the remaining
                                        // processes are left running, but the restart still
                                        // follows.
                                        break;
                                    }

                                    // Polls every 10 ms, refreshing the process state and pumping
                                    // messages until that process has exited.
                                    while (!processes[i].HasExited)
                                    {
                                        Thread.Sleep(10);
                                        processes[i].Refresh();
                                        Application.DoEvents();
                                    }
                                }
                            }
                            // Restart starts a new copy, and Exit ends this one with code -1.
                            Application.Restart();
                            Environment.Exit(-1);  
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure during launch is traced, and the process ends with code -1.
                TraceWriter.WriteFailureTrace("Exception caught at launch: " + e.Message + Environment.NewLine + e.StackTrace);
                Environment.Exit(-1);
            }
        }

        private static void Program_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            TraceWriter.WriteFailureTrace("### Program_UnhandledException ### :" + ((Exception)e.ExceptionObject).Message + Environment.NewLine + ((Exception)e.ExceptionObject).StackTrace);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            TraceWriter.WriteFailureTrace("### Application_ThreadException ### :" + e.Exception.Message + Environment.NewLine + e.Exception.StackTrace);
        }
    }

    /// <summary>
    /// An application context with no main form, so Application.Run keeps a message loop going for
    /// whatever ClassEntry sets up.
    /// </summary>
    public sealed class EntryClass : ApplicationContext
    {
        public EntryClass()
        {
            // The tray launch passes an empty string to ClassEntry in place of a path.
            new ClassEntry("");
        }
        public EntryClass(string args)
        {
            new ClassEntry(args);
        }

        public EntryClass(string[] args)
        {
            // File and folder launches hand the whole argument array to ClassEntry.
            new ClassEntry(args);
        }
    }
}
