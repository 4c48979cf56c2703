using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MouseJ {
    /// <summary>
    /// Stops a control from repainting while many children change. Windows gets WM_SETREDRAW;
    /// elsewhere (Mono, without user32) the control is only refreshed when drawing resumes.
    /// </summary>
    public static class DrawingHelper {
        private const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static bool IsWindows {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        public static void SuspendDrawing(Control control) {
            if (IsWindows)
                SendMessage(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        }

        public static void ResumeDrawing(Control control) {
            if (IsWindows)
                SendMessage(control.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            control.Refresh();
        }
    }
}
