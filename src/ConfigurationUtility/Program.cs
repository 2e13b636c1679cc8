using System;
using System.Threading;
using System.Windows.Forms;

namespace ConfigurationUtility
{
    static class Program
    {
        /// <summary>
        /// One instance at a time: a second start brings the running window to the front and
        /// exits.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            using (Mutex instance = new Mutex(true, "ConfigurationUtility.SingleInstance", out createdNew))
            {
                if (!createdNew)
                {
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                    return;
                }
                Application.EnableVisualStyles();
                Application.Run(new ConfigurationUtilityForm());
            }
        }
    }
}
