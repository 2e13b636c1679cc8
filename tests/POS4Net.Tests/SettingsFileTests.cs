/*
 * Exercises Common's settings-file calls on an empty settings file: create, read, modify and
 * remove a device, detect changed values, check port and name availability, and list types and
 * ports. The tests pin down the read-back string. It holds the fourth argument, then the third,
 * the connection flag, the port in upper case and a final number. For example, creating
 * ("70000","15000",…,"False","com3","") reads back as "15000,70000,False,COM3,0".
 */
using System.Linq;
using Xunit;

namespace POS4Net.Tests
{
    public class SettingsFileTests : Fixture
    {
        [Fact]
        public void DeviceGoesThroughCreateLoadModifyAndRemove()
        {
            Common common = new Common();
            Assert.True(Common.creatingDeviceSettingInXML("Front", "Scanner", "70000", "15000", "True", "False", "com3", ""));
            Assert.Equal(new object[] { "Front" }, common.getLogicalNamesFromXML("Scanner").ToArray());
            // A type with no devices gives an empty list.
            Assert.Empty(common.getLogicalNamesFromXML("Scale"));
            Assert.Equal("15000,70000,False,COM3,0", common.getDeviceSettingFromXML("Front", "Scanner"));

            Assert.True(Common.modfyingDeviceSettingInXML("Front", "Scanner", "80000", "20000", "False", "0", "COM4"));
            Assert.Equal("20000,80000,False,COM4,0", common.getDeviceSettingFromXML("Front", "Scanner"));

            Assert.True(Common.removingDeviceSettingInXML("Front", "Scanner"));
            // A removed device reads back as an empty string. Removing or modifying it again
            // returns false.
            Assert.Equal("", common.getDeviceSettingFromXML("Front", "Scanner"));
            Assert.False(Common.removingDeviceSettingInXML("Front", "Scanner"));
            Assert.False(Common.modfyingDeviceSettingInXML("Front", "Scanner", "80000", "20000", "False", "0", "COM4"));
        }

        [Fact]
        public void LoadedDeviceIsUnchangedForEachKindUntilAValueDiffers()
        {
            // Four devices cover the kinds the form loads: auto-detect, COM, HID1, and a scale
            // with a unit.
            Common.creatingDeviceSettingInXML("Auto", "Scanner", "70000", "15000", "True", "True", "COM1", "");
            Common.creatingDeviceSettingInXML("Serial", "Scanner", "70000", "15000", "True", "False", "COM3", "");
            Common.creatingDeviceSettingInXML("Usb", "Scanner", "70000", "15000", "True", "False", "HID1", "");
            Common.creatingDeviceSettingInXML("Weigh", "Scale", "70000", "15000", "True", "False", "COM4", "Metric");

            // The values as the form shows them right after each device is loaded.
            Assert.False(Common.isSettingsChanged("Scanner", "Auto", "15000", "70000", "True", "-- SELECT --", ""));
            // Values equal to the stored ones count as unchanged. For Auto, the form shows "--
            // SELECT --" as its port.
            Assert.False(Common.isSettingsChanged("Scanner", "Serial", "15000", "70000", "False", "COM3", ""));
            Assert.False(Common.isSettingsChanged("Scanner", "Usb", "15000", "70000", "False", "HID1", "English"));
            Assert.False(Common.isSettingsChanged("Scale", "Weigh", "15000", "70000", "False", "COM4", "Metric"));
            // A value equal to ERR_IMPORPER_VALUE_SET in the first field is not taken as a change.
            Assert.False(Common.isSettingsChanged("Scanner", "Serial", Common.ERR_IMPORPER_VALUE_SET, "70000", "False", "COM3", ""));

            Assert.True(Common.isSettingsChanged("Scanner", "Serial", "20000", "70000", "False", "COM3", ""));
            Assert.True(Common.isSettingsChanged("Scanner", "Serial", "15000", "80000", "False", "COM3", ""));
            Assert.True(Common.isSettingsChanged("Scanner", "Serial", "15000", "70000", "False", "COM2", ""));
            // Switching a COM device to auto-detect counts as a change.
            Assert.True(Common.isSettingsChanged("Scanner", "Serial", "15000", "70000", "True", "-- SELECT --", ""));
            Assert.True(Common.isSettingsChanged("Scale", "Weigh", "15000", "70000", "False", "COM4", "English"));
            // A name that is not stored never reports a change.
            Assert.False(Common.isSettingsChanged("Scanner", "Missing", "20000", "70000", "False", "COM3", ""));
        }

        [Fact]
        public void PortIsTakenOnlyByAnotherDevice()
        {
            Common.creatingDeviceSettingInXML("Front", "Scanner", "70000", "15000", "True", "False", "COM3", "");
            Common.creatingDeviceSettingInXML("Auto", "Scanner", "70000", "15000", "True", "True", "COM1", "");
            Common.creatingDeviceSettingInXML("Usb", "Scanner", "70000", "15000", "True", "False", "HID1", "");

            // True means the port is taken by a different device, one with another name or another
            // type. Ports compare without regard to case.
            Assert.True(Common.validateAvailablePorts("com3", "Back", "Scanner"));
            Assert.True(Common.validateAvailablePorts("COM3", "Front", "Scale"));
            // A device's own port is free to it.
            Assert.False(Common.validateAvailablePorts("COM3", "Front", "Scanner"));
            Assert.False(Common.validateAvailablePorts("COM4", "Back", "Scanner"));
            // COM1 is reported as taken by the auto-detect device.
            Assert.True(Common.validateAvailablePorts("COM1", "SecondAuto", "Scanner"));
            // HID1 is never reported as taken, though "Usb" holds it.
            Assert.False(Common.validateAvailablePorts("HID1", "Back", "Scanner"));
        }

        [Fact]
        public void NameIsFreeUnlessADeviceOfTheSameTypeHasIt()
        {
            Common.creatingDeviceSettingInXML("Front", "Scanner", "70000", "15000", "True", "False", "COM3", "");
            Common common = new Common();

            // The call returns false when a device of the same type already has the name; the same
            // name under another type is free.
            Assert.False(common.checkDeviceNames("Front", "Scanner"));
            Assert.True(common.checkDeviceNames("Front", "Scale"));
            Assert.True(common.checkDeviceNames("Back", "Scanner"));
        }

        [Fact]
        public void TypesComeFromTheConfigAndPortsFromWmi()
        {
            // HID1 does not appear in the WMI port list; the form adds it to its own list, as
            // FormTests checks.
            Assert.Equal(new[] { "Scanner", "Scale" }, Common.getDeviceTypes());
            Assert.Equal(new object[] { "COM1", "COM2", "COM3", "COM4" }, Common.getComports().ToArray());
        }
    }
}
