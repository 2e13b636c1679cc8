using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace POS4Net.Tests
{
    /// <summary>
    /// Each test starts on an empty settings file and a fresh copy of the sample WMI store.
    /// </summary>
    public abstract class Fixture
    {
        protected static readonly string StorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-store.xml");
        protected static readonly string SettingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestDeviceSettings.xml");
        protected const string ScannerPath = @"\\?\HID#VID_0C2E&PID_0B61#6&2c4e9f1&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";

        protected Fixture()
        {
            // The PosExplorer of a form from an earlier test still reads the store every second,
            // and Mono refuses to write a file while it is open: the copy waits for the read.
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi-store.xml"), StorePath, true);
                    break;
                }
                catch (IOException) when (attempt < 40)
                {
                    Thread.Sleep(50);
                }
            }
            Environment.SetEnvironmentVariable("POS_WMI_STORE", StorePath);
            File.WriteAllText(SettingsPath, "<Devices />");
        }

        /// <summary>The stored instances of a WMI class, each as its properties.</summary>
        protected static List<Dictionary<string, string>> Instances(string className)
        {
            return XDocument.Load(StorePath).Descendants(className)
                .Select(e => e.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value)).ToList();
        }

        /// <summary>The dialogs that ClosingDialogs closed, each as its form's type and caption.</summary>
        protected static readonly List<string> ClosedDialogs = new List<string>();

        /// <summary>
        /// Runs the action on a thread of its own, closing every dialog it shows with the answer,
        /// and fails when it has not finished within 30 seconds. Returns the action's result.
        /// </summary>
        protected static T ClosingDialogs<T>(Func<T> action, DialogResult answer = DialogResult.Cancel)
        {
            ClosedDialogs.Clear();
            T result = default(T);
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                {
                    timer.Interval = 200;
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            ClosedDialogs.Add(form.GetType().Name + ": " + form.Text);
                            form.DialogResult = answer;
                        }
                    };
                    timer.Start();
                    try
                    {
                        result = action();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000), "a message box stayed open");
            if (error != null)
                throw error;
            return result;
        }
    }
}
