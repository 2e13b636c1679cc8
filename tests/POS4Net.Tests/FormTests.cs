/*
 * Runs the program's jobs through ConfigurationUtilityForm as a user would: combos are picked,
 * text is typed and buttons and menu items are clicked. The whole form lifetime runs on
 * ClosingDialogs' STA thread, whose timer answers every modal box. Each test then checks which
 * boxes were closed and what reached the WMI store copy or the settings file. WithForm clears the
 * form's device-arrival handlers before hiding it, so the form cannot react to later tests' store
 * changes.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ConfigurationUtility;
using Xunit;

namespace POS4Net.Tests
{
    /// <summary>
    /// The program's jobs through its own form, shown as the program shows it.
    /// </summary>
    public class FormTests : Fixture
    {
        /// <summary>
        /// Find searches nested controls, and Single throws unless exactly one control has the
        /// name, so a renamed or duplicated control fails the test.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Shows the form, runs the job on it, then stops its device-arrival events.</summary>
        static void WithForm(Action<ConfigurationUtilityForm> job, DialogResult answer = DialogResult.Cancel)
        {
            // The job runs where the form was created, because the form's controls must be touched
            // from that thread. The 0 only satisfies ClosingDialogs' result type.
            ClosingDialogs(() =>
            {
                ConfigurationUtilityForm form = new ConfigurationUtilityForm();
                try
                {
                    form.Show();
                    job(form);
                }
                finally
                {
                    // The explorer and its event field are private, so reflection reaches them.
                    // Setting the event to null detaches every handler.
                    object explorer = typeof(ConfigurationUtilityForm).GetField("objPosExplorer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    explorer.GetType().GetField("DeviceAddedEvent", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(explorer, null);
                    // The form is hidden, not closed.
                    form.Hide();
                }
                return 0;
            }, answer);
        }

        /// <summary>Picks an item as the user does, so that SelectionChangeCommitted follows.</summary>
        static void Pick(ComboBox combo, string item)
        {
            // Setting SelectedIndex raises only SelectedIndexChanged. WinForms raises
            // SelectionChangeCommitted only for user actions, so the protected raiser is invoked
            // directly. An item that is missing gives index -1, which clears the selection.
            combo.SelectedIndex = combo.Items.IndexOf(item);
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(combo, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void StartShowsEveryTextAndTheDeviceTypesWithoutAnErrorBox()
        {
            WithForm(form =>
            {
                Assert.Equal(new object[] { "-- Select --", "Scanner", "Scale" }, Find<ComboBox>(form, "DeviceTypeCombo").Items.Cast<object>().ToArray());
                Assert.All(new[] { "DeviceFiles", "ConnectionSettings", "ServiceObjectSettings", "InfinteTimeoutLabel", "CommandTimeoutLabel", "PortLabel", "AutoDetectLabel", "RemoveButton", "ModifyButton", "ValidationUtilityButton", "AddDeviceButton" },
                    name => Assert.NotEmpty(Find<Control>(form, name).Text));
                MenuStrip menu = Find<MenuStrip>(form, "menuStrip1");
                Assert.All(menu.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripMenuItem>().Concat(new[] { m })),
                    item => Assert.NotEmpty(item.Text));
                Assert.NotEmpty(form.Text);

                // Picking "False" fills the port list with COM1 to COM4 plus HID1.
                Pick(Find<ComboBox>(form, "ConnectionTypeCombo"), "False");
                Assert.Equal(new object[] { "-- Select --", "COM1", "COM2", "COM3", "COM4", "HID1" }, Find<ComboBox>(form, "USBDeviceCombo").Items.Cast<object>().ToArray());
            });
            // A clean start shows no message box.
            Assert.Empty(ClosedDialogs);
        }

        [Fact]
        public void AddOnHid1NamesTheAttachedScannerAndStoresItsSettings()
        {
            WithForm(form =>
            {
                Pick(Find<ComboBox>(form, "DeviceTypeCombo"), "Scanner");
                Find<TextBox>(form, "DeviceNameTextBox").Text = "Front";
                Pick(Find<ComboBox>(form, "ConnectionTypeCombo"), "False");
                Pick(Find<ComboBox>(form, "USBDeviceCombo"), "HID1");
                Find<Button>(form, "AddDeviceButton").PerformClick();
            });

            // The add is expected to show exactly one box, captioned Configuration Utility.
            Assert.Equal(new[] { "MessageBoxForm: Configuration Utility" }, ClosedDialogs);
            Assert.Equal(ScannerPath, Common.getDeviceHardwarePathFromPOSDM("Scanner", "Front"));
            // The test set neither 10000 nor 60000; both come from the form's own values. The
            // string has the layout that SettingsFileTests checks.
            Assert.Equal("10000,60000,False,HID1,0", new Common().getDeviceSettingFromXML("Front", "Scanner"));
        }

        [Fact]
        public void AutoDetectAddStandsTheDeviceOnCom1()
        {
            WithForm(form =>
            {
                Pick(Find<ComboBox>(form, "DeviceTypeCombo"), "Scanner");
                Find<TextBox>(form, "DeviceNameTextBox").Text = "Auto";
                // With no connection type or port picked, the device is expected on COM1 with the
                // flag True.
                Find<Button>(form, "AddDeviceButton").PerformClick();
            });

            Assert.Equal("COM1", Common.getDeviceHardwarePathFromPOSDM("Scanner", "Auto"));
            Assert.Equal("10000,60000,True,COM1,0", new Common().getDeviceSettingFromXML("Auto", "Scanner"));
        }

        [Fact]
        public void PluggedInDeviceRebindsTheNameList()
        {
            WithForm(form =>
            {
                // Index 1 is "Scanner". It is set directly, with no SelectionChangeCommitted.
                Find<ComboBox>(form, "DeviceTypeCombo").SelectedIndex = 1;
                Common.creatingDeviceSettingInXML("Hand", "Scanner", "60000", "10000", "True", "False", "HID1", "");
                XDocument store = XDocument.Load(StorePath);
                // A new scanner is appended to the first namespace of the store copy, and the form
                // has to notice it on its own.
                store.Root.Element("namespace").Add(new XElement("POSDevice", new XAttribute("Type", "Scanner"), new XAttribute("SoName", "HoneywellScannerSO"), new XAttribute("Path", @"\\?\HID#VID_0C2E&PID_0B61#7&1&0&0000")));
                store.Save(StorePath);

                ComboBox names = Find<ComboBox>(form, "DeviceNamesCombo");
                DateTime end = DateTime.Now.AddSeconds(10);
                // The loop pumps this thread's messages, since the form lives on it. It waits at
                // most 10 seconds, and the following assert fails if "Hand" never shows up.
                while (!names.Items.Contains("Hand") && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Contains("Hand", names.Items.Cast<object>());
            });
            Assert.Empty(ClosedDialogs);
        }

        [Fact]
        public void ExitWithYesSavesTheChangedScaleAndClosesTheForm()
        {
            WithForm(form =>
            {
                Common.addLogicalNameInPOSDM("Scale", "Deli", "HID1", "");
                Common.creatingDeviceSettingInXML("Deli", "Scale", "60000", "10000", "True", "False", "HID1", "English");
                Find<RadioButton>(form, "EditRemoveRadio").PerformClick();
                Pick(Find<ComboBox>(form, "DeviceTypeCombo"), "Scale");
                Pick(Find<ComboBox>(form, "DeviceNamesCombo"), "Deli");
                // Changing the unit from the stored English makes the scale's settings differ, as
                // SettingsFileTests shows for units.
                Pick(Find<ComboBox>(form, "WeightUnitCombo"), "Metric");
                MenuStrip menu = Find<MenuStrip>(form, "menuStrip1");
                ((ToolStripMenuItem)((ToolStripMenuItem)menu.Items["fileToolStripMenuItem"]).DropDownItems["exitToolStripMenuItem"]).PerformClick();
                // WithForm's answer is Yes, so the save prompt is accepted and the form is
                // disposed.
                Assert.True(form.IsDisposed);
            }, DialogResult.Yes);

            Assert.Equal(new[] { "MessageBoxForm: Configuration Utility", "MessageBoxForm: Configuration Utility" }, ClosedDialogs);
            // The timeouts are created in the order 60000,10000 and read back as 10000,60000, the
            // same swap seen elsewhere. The last field reads 1 after Metric was chosen.
            Assert.Equal("10000,60000,False,HID1,1", new Common().getDeviceSettingFromXML("Deli", "Scale"));
        }

        [Fact]
        public void AboutOpensTheAboutBox()
        {
            WithForm(form =>
            {
                MenuStrip menu = Find<MenuStrip>(form, "menuStrip1");
                ((ToolStripMenuItem)((ToolStripMenuItem)menu.Items["helpToolStripMenuItem"]).DropDownItems["aboutConfigiurationUtilityToolStripMenuItem"]).PerformClick();
            });
            Assert.Equal(new[] { "AboutConfigurationUtility: About Configuration Utility" }, ClosedDialogs);
        }
    }
}
