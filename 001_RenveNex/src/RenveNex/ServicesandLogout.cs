using System;
using System.Diagnostics;
using System.IO;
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

        /// <summary>Asks the shell to redraw a folder and what it holds, so its overlay icons update.</summary>
        public static void RefreshContainer(string path)
        {
            try
            {
                if (Directory.Exists(path)) Directory.SetLastWriteTime(path, DateTime.Now);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteInformativeTrace("RefreshContainer: " + ex.Message);
            }
        }

        /// <summary>Redraws an item that leaves the backup set, so its overlay icon goes.</summary>
        public static void RefreshContainerUnlink(string path)
        {
            RefreshContainer(Directory.Exists(path) ? path : Path.GetDirectoryName(path));
        }
    }
}
