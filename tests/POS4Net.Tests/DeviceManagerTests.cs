/*
 * Drives Common's device-manager calls (add, delete, modify a logical name) against the per-test
 * copy of the WMI store, then checks the resulting POSDevice and LogicalDevice instances and
 * hardware paths. Common.SONAME is static shared state, so each test sets it before its first
 * call. Calls that may show a message box run inside ClosingDialogs, which cancels each box. A
 * bare call is expected to show none, since a modal box would block the test thread.
 */
using System;
using System.Linq;
using Xunit;

namespace POS4Net.Tests
{
    public class DeviceManagerTests : Fixture
    {
        [Fact]
        public void HidAddNamesTheAttachedDeviceUntilNoneIsLeftUnnamed()
        {
            Common.SONAME = "HoneywellScannerSO";
            Assert.True(WMIClasses.CheckAttachedPhyicalDevice("Scanner"));

            // On HID1 the name is expected to go to the attached scanner, whose hardware path is
            // ScannerPath.
            Assert.True(Common.addLogicalNameInPOSDM("Scanner", "Front", "HID1", ""));
            Assert.Equal(ScannerPath, Common.getDeviceHardwarePathFromPOSDM("Scanner", "Front"));

            // Once named, no unnamed scanner is left, so a second HID1 add fails and "Back" gets
            // an empty path.
            Assert.False(WMIClasses.CheckAttachedPhyicalDevice("Scanner"));
            Assert.False(Common.addLogicalNameInPOSDM("Scanner", "Back", "HID1", ""));
            Assert.Equal("", Common.getDeviceHardwarePathFromPOSDM("Scanner", "Back"));
        }

        [Fact]
        public void ComAddRegistersADeviceOfItsOwnTypeOnANewPort()
        {
            Common.SONAME = "HoneywellScaleSO";
            Assert.True(ClosingDialogs(() => Common.addLogicalNameInPOSDM("Scale", "Weigh", "COM3", "")));

            // Single also fails if more than one device was registered on COM3.
            var device = Instances("POSDevice").Single(d => d["Path"] == "COM3");
            Assert.Equal("Scale", device["Type"]);
            Assert.Equal("HoneywellScaleSO", device["SoName"]);
            Assert.Equal("COM3", Common.getDeviceHardwarePathFromPOSDM("Scale", "Weigh"));
        }

        [Fact]
        public void RemoveTakesTheNameOffTheDeviceOfItsStoredPort()
        {
            Common.SONAME = "HoneywellScannerSO";
            Common.addLogicalNameInPOSDM("Scanner", "Usb", "HID1", "");
            Common.creatingDeviceSettingInXML("Usb", "Scanner", "70000", "15000", "True", "False", "HID1", "");
            ClosingDialogs(() => Common.addLogicalNameInPOSDM("Scanner", "Serial", "COM3", ""));
            Common.creatingDeviceSettingInXML("Serial", "Scanner", "70000", "15000", "True", "False", "COM3", "");

            // Both removals must work, one from a HID1 entry and one from a COM3 entry in the
            // settings file. Afterwards no name is left and the scanner counts as attached again.
            Assert.True(Common.deleteLogicalNameFrmPOSDM("Scanner", "Usb"));
            Assert.True(Common.deleteLogicalNameFrmPOSDM("Scanner", "Serial"));

            Assert.Empty(Instances("LogicalDevice"));
            Assert.True(WMIClasses.CheckAttachedPhyicalDevice("Scanner"));
        }

        [Fact]
        public void ModifyMovesTheNameOnlyWhenThePortChanges()
        {
            Common.SONAME = "HoneywellScannerSO";
            ClosingDialogs(() => Common.addLogicalNameInPOSDM("Scanner", "Front", "COM3", ""));

            Assert.True(ClosingDialogs(() => Common.modifyingDeviceSettingInPOSDM("Front", "Scanner", "False", "COM4")));
            Assert.Equal("COM4", Common.getDeviceHardwarePathFromPOSDM("Scanner", "Front"));
            // Repeating the same port is expected to succeed without a dialog.
            Assert.True(Common.modifyingDeviceSettingInPOSDM("Front", "Scanner", "False", "COM4"));

            Assert.True(Common.modifyingDeviceSettingInPOSDM("Front", "Scanner", "False", "HID1"));
            Assert.Equal(ScannerPath, Common.getDeviceHardwarePathFromPOSDM("Scanner", "Front"));
            Assert.True(Common.modifyingDeviceSettingInPOSDM("Front", "Scanner", "False", "HID1"));
            // The name is moved rather than copied, so exactly one LogicalDevice remains.
            Assert.Single(Instances("LogicalDevice"));

            // No unnamed scanner is left for a second name, which keeps its own device.
            ClosingDialogs(() => Common.addLogicalNameInPOSDM("Scanner", "Back", "COM4", ""));
            Assert.False(Common.modifyingDeviceSettingInPOSDM("Back", "Scanner", "False", "HID1"));
            Assert.Equal("COM4", Common.getDeviceHardwarePathFromPOSDM("Scanner", "Back"));
        }

        [Fact]
        public void NameTakenForTheTypeIsRefused()
        {
            Common.SONAME = "HoneywellScannerSO";
            Common.addLogicalNameInPOSDM("Scanner", "Front", "HID1", "");

            // ClosingDialogs rethrows on this thread what the action threw, and Assert.Throws
            // checks the exact type, ApplicationException.
            Assert.Throws<ApplicationException>(() => ClosingDialogs(() => Common.addLogicalNameInPOSDM("Scanner", "Front", "COM3", "")));
            // The refused add leaves the store as it was.
            Assert.Single(Instances("LogicalDevice"));
        }
    }
}
