using System;
using System.Runtime.InteropServices;

namespace ConfigurationUtility
{
    /// <summary>
    /// The user32 calls of the single-instance start: a second start broadcasts WM_SHOWME, and the
    /// running window comes to the front on it.
    /// </summary>
    internal static class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        public static readonly int WM_SHOWME = RegisterWindowMessage("WM_SHOWME");

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        [DllImport("user32.dll")]
        public static extern int RegisterWindowMessage(string message);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(int hWnd);
    }
}
