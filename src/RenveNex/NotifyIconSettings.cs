using System;
using System.Runtime.InteropServices;

namespace RenveNex
{
    /// <summary>
    /// Where the Windows taskbar and the tray icon are, from the shell (shell32, user32). Where
    /// they can't be had, each call answers false, so no arrow is shown.
    /// </summary>
    public class NotifyIconSettings
    {
        public enum TaskBarEdge { Bottom = 3, Top = 1, Left = 0, Right = 2 }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT { public int left, top, right, bottom; }

        [StructLayout(LayoutKind.Sequential)]
        private struct APPBARDATA { public int cbSize; public IntPtr hWnd; public uint uCallbackMessage; public uint uEdge; public RECT rc; public IntPtr lParam; }

        [DllImport("shell32.dll")]
        private static extern IntPtr SHAppBarMessage(uint dwMessage, ref APPBARDATA pData);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowName);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        private const uint ABM_GETTASKBARPOS = 5;

        /// <summary>The taskbar's edge; false when there is no taskbar.</summary>
        public bool GetTaskBarInfo(out TaskBarEdge edge)
        {
            edge = TaskBarEdge.Bottom;
            try
            {
                APPBARDATA data = new APPBARDATA();
                data.cbSize = Marshal.SizeOf(data);
                if (SHAppBarMessage(ABM_GETTASKBARPOS, ref data) == IntPtr.Zero) return false;
                edge = (TaskBarEdge)data.uEdge;
                return true;
            }
            catch (Exception ex)
            {
                TraceWriter.WriteInformativeTrace("GetTaskBarInfo: " + ex.Message);
                return false;
            }
        }

        /// <summary>The middle of the notification area ({x, y}); false when it can't be found.</summary>
        public bool GetNotifyIconScreenRect(out int[] coOrdinates)
        {
            return WindowCentre(new[] { "Shell_TrayWnd", "TrayNotifyWnd" }, out coOrdinates);
        }

        /// <summary>The middle of the taskbar's tray ({x, y}); false when it can't be found.</summary>
        public bool TrayCoordinates(out int[] coOrdinates)
        {
            return WindowCentre(new[] { "Shell_TrayWnd" }, out coOrdinates);
        }

        private static bool WindowCentre(string[] classPath, out int[] coOrdinates)
        {
            coOrdinates = new int[2];
            try
            {
                IntPtr window = FindWindow(classPath[0], null);
                for (int i = 1; i < classPath.Length && window != IntPtr.Zero; i++)
                    window = FindWindowEx(window, IntPtr.Zero, classPath[i], null);
                RECT rect;
                if (window == IntPtr.Zero || !GetWindowRect(window, out rect)) return false;
                coOrdinates[0] = (rect.left + rect.right) / 2;
                coOrdinates[1] = (rect.top + rect.bottom) / 2;
                return true;
            }
            catch (Exception ex)
            {
                TraceWriter.WriteInformativeTrace("NotifyIcon position: " + ex.Message);
                return false;
            }
        }
    }
}
