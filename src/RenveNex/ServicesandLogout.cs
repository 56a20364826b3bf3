using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;

namespace RenveNex
{
    /// <summary>
    /// Controls the sync service that works beside the tray: start, stop, the reset event it waits
    /// on, and the idevsutil processes that this program started.
    /// </summary>
    public class ServicesandLogout
    {
        public const string ServiceName = "RenveNexService";
        public const string ResetEventName = "RenveNexResetEvent";

        public void StartService()
        {
            try
            {
                using (ServiceController service = new ServiceController(ServiceName))
                {
                    if (service.Status != ServiceControllerStatus.Running)
                    {
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    }
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("StartService: " + ex.Message);
            }
        }

        public void StopService()
        {
            try
            {
                using (ServiceController service = new ServiceController(ServiceName))
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    }
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("StopService: " + ex.Message);
            }
        }

        /// <summary>Wakes the service so that it reads its settings and lists again.</summary>
        public void setResetEvent()
        {
            try
            {
                using (EventWaitHandle resetEvent = new EventWaitHandle(false, EventResetMode.AutoReset, ResetEventName))
                    resetEvent.Set();
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("setResetEvent: " + ex.Message);
            }
        }

        /// <summary>Ends the idevsutil processes that are running (those this program started).</summary>
        public void IdevsutilKill()
        {
            foreach (Process process in Process.GetProcessesByName("idevsutil"))
            {
                try
                {
                    process.Kill();
                }
                catch (Exception ex)
                {
                    TraceWriter.WriteInformativeTrace("IdevsutilKill " + process.Id + ": " + ex.Message);
                }
            }
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern void SHChangeNotify(int eventId, uint flags, string item1, IntPtr item2);

        private const int SHCNE_UPDATEDIR = 0x1000, SHCNE_UPDATEITEM = 0x2000;
        private const uint SHCNF_PATHW = 0x0005;

        /// <summary>Asks the shell to redraw a folder and what it holds, so its overlay icons update.</summary>
        public static void RefreshContainer(string path)
        {
            Notify(SHCNE_UPDATEDIR, path);
        }

        /// <summary>Asks the shell to redraw an item that leaves the backup set, so its overlay icon goes.</summary>
        public static void RefreshContainerUnlink(string path)
        {
            Notify(SHCNE_UPDATEITEM, path);
        }

        private static void Notify(int eventId, string path)
        {
            try
            {
                SHChangeNotify(eventId, SHCNF_PATHW, path, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteInformativeTrace("Shell refresh of " + path + ": " + ex.Message);
            }
        }
    }
}
