using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Management;
using System.Xml;

namespace POS4Net
{
    /// <summary>
    /// The settings file, the lists and checks, the messages and the log of the configuration
    /// utility, and its calls into the POS device manager through WMIClasses. The settings file
    /// holds one Device element per device; its path is the "DeviceSettingsFile" app setting,
    /// taken from the program's folder when it is relative.
    /// </summary>
    public class Common
    {
        public const string MSG_DEVICE_NAME = "The device ";
        public const string MSG_DEVICE_NAME_ADDED_SUCESS = " has been added.";
        public const string MSG_DEVICE_NAME_CANNOT_ADDED_SUCESS = " could not be added.";
        public const string MSG_DEVICE_NAME_DELETED_SUCESS = " has been removed.";
        public const string MSG_DEVICE_NAME_CANNOT_DELETED_SUCESS = " could not be removed.";
        public const string MSG_MODIFIED_SUCESS = " has been modified.";
        public const string MSG_MODIFIED_NOT_SUCESS = " could not be modified.";
        public const string MSG_ARE_YOU_SURE_REMOVE = "Are you sure you want to remove ";
        public const string MSG_DEVICE_NAME_EXIST = "A device of this type with this name already exists.";
        public const string MSG_DEVICE_UNNAME_EXIST = "A device of this type with this name already exists.";
        public const string MSG_DEVICE_NAME_NOT_IN_FORMAT = "The device name cannot be made of spaces only.";
        public const string MSG_DEV_ALREADY_CONFIG_AUTODETECT = "A device is already configured on this port. Auto detect devices use COM1.";
        public const string MSG_DO_YOU_WANT_TO_SAVE_SETTINGS = "The settings have been changed. Do you want to save them?";
        public const string MSG_GIVE_VALID_TIMEOUT_IN_NUMBERS = "The timeout must be a number.";
        public const string MSG_GIVE_VALID_TIMEOUT_IN_RANGE = "The timeout must be between 10000 and 30000 ms.";
        public const string MSG_GIVE_VALID_MAX_TIMEOUT_IN_NUMBERS = "The max timeout must be a number.";
        public const string MSG_GIVE_VALID_MAX_TIMEOUT_IN_RANGE = "The max timeout must be between 60000 and 4294967296 ms.";
        public const string MSG_HELP_FOUND = "The help file could not be found.";
        public const string MSG_INVALID_AUTODETECT = "Please select True or False for Auto Detect.";
        public const string MSG_INVALID_PORT_STATUSBAR = "The stored port is not available: ";
        public const string MSG_MANIFEST_FILE_NOT_LOADED = " The resource file could not be loaded.";
        public const string MSG_NO_CHANGES_MADE = "No changes have been made.";
        public const string MSG_SELECT_PORT_NO = "Please select a port.";
        public const string MSG_SELECT_VALID_PORT = "Please select a valid port.";
        public const string MSG_SELECT_VALID_DEVICE_NAME = "Please select a device name.";
        public const string MSG_VALID_DEVICE_NAME = "Please enter a device name.";
        public const string MSG_VALID_DEVICE_TYPE = "Please select a device type.";
        public const string MSG_VALID_TIMEOUT = "Please enter a timeout.";
        public const string MSG_VALID_MAX_TIMEOUT = "Please enter a max timeout.";
        public const string ERR_LOGGED = " The error has been logged.";
        public const string ERR_LOGGED_UNLOGGED = " The error could not be logged.";
        public const string ERR_IMPORPER_VALUE_SET = "Improper value";
        public const string IDS_NO_DEVICE_SELECTED = "No device selected";
        public const string IDS_NO_DEVICE_EXISTS = "No device exists";

        /// <summary>
        /// The service object of the device type picked on the form, which WMIClasses names in
        /// the device manager.
        /// </summary>
        public static string SONAME = "";

        static string LogFile;

        /// <summary>
        /// Sends the log to ConfigurationUtility.log in the program's folder.
        /// </summary>
        public static void setDebugger()
        {
            LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigurationUtility.log");
        }

        /// <summary>
        /// Appends the text to the log with a time stamp, and returns whether it was written.
        /// </summary>
        public static bool appendLog(string text)
        {
            try
            {
                if (LogFile == null)
                    setDebugger();
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The device types of the "DeviceTypes" app setting, or null when there are none.
        /// </summary>
        public static string[] getDeviceTypes()
        {
            string DeviceTypes = ConfigurationManager.AppSettings["DeviceTypes"];
            if (string.IsNullOrEmpty(DeviceTypes))
                return null;
            return DeviceTypes.Split(',');
        }

        /// <summary>
        /// The names of the machine's serial ports, as WMI lists them.
        /// </summary>
        public static ArrayList getComports()
        {
            ArrayList Comports = new ArrayList();
            ManagementScope scope = new ManagementScope(@"root\cimv2", new ConnectionOptions());
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("Select * from Win32_SerialPort"));
            foreach (ManagementObject MO in searcher.Get())
            {
                Comports.Add(MO["DeviceID"].ToString());
            }
            return Comports;
        }

        static string SettingsFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DeviceSettingsFile"]); }
        }

        static XmlDocument LoadSettings()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(SettingsFile);
            return doc;
        }

        static XmlElement findDevice(XmlDocument doc, string name, string type)
        {
            foreach (XmlElement device in doc.DocumentElement.SelectNodes("Device"))
            {
                if (device.GetAttribute("Name") == name && device.GetAttribute("Type") == type)
                    return device;
            }
            return null;
        }

        /// <summary>
        /// The stored form of a weight unit: "1" for Metric (the combo's text, or the form's own
        /// code), "0" otherwise.
        /// </summary>
        static string weightUnitCode(string weightunit)
        {
            return weightunit == "Metric" || weightunit == "1" ? "1" : "0";
        }

        /// <summary>
        /// Sets a device's values in their stored forms: the port upper-cased, the weight unit as
        /// weightUnitCode gives it.
        /// </summary>
        static void setDeviceValues(XmlElement device, string maxtimeout, string commandtimeout, string autodetect, string port, string weightunit)
        {
            device.SetAttribute("CommandTimeout", commandtimeout);
            device.SetAttribute("MaxTimeout", maxtimeout);
            device.SetAttribute("AutoDetect", autodetect);
            device.SetAttribute("Port", port.ToUpper());
            device.SetAttribute("WeightUnit", weightUnitCode(weightunit));
        }

        public ArrayList getLogicalNamesFromXML(string type)
        {
            ArrayList LogicalNames = new ArrayList();
            foreach (XmlElement device in LoadSettings().DocumentElement.SelectNodes("Device"))
            {
                if (device.GetAttribute("Type") == type)
                    LogicalNames.Add(device.GetAttribute("Name"));
            }
            return LogicalNames;
        }

        /// <summary>
        /// "commandtimeout,maxtimeout,autodetect,port,weightunit" of the device, or "" when
        /// nothing is stored for it.
        /// </summary>
        public string getDeviceSettingFromXML(string name, string type)
        {
            XmlElement device = findDevice(LoadSettings(), name, type);
            if (device == null)
                return "";
            return device.GetAttribute("CommandTimeout") + "," + device.GetAttribute("MaxTimeout") + "," + device.GetAttribute("AutoDetect") + "," + device.GetAttribute("Port") + "," + device.GetAttribute("WeightUnit");
        }

        public static bool creatingDeviceSettingInXML(string name, string type, string maxtimeout, string commandtimeout, string enabled, string autodetect, string port, string weightunit)
        {
            XmlDocument doc = LoadSettings();
            XmlElement device = doc.CreateElement("Device");
            device.SetAttribute("Name", name);
            device.SetAttribute("Type", type);
            device.SetAttribute("Enabled", enabled);
            setDeviceValues(device, maxtimeout, commandtimeout, autodetect, port, weightunit);
            doc.DocumentElement.AppendChild(device);
            doc.Save(SettingsFile);
            return true;
        }

        public static bool modfyingDeviceSettingInXML(string name, string type, string maxtimeout, string commandtimeout, string autodetect, string weightunit, string port)
        {
            XmlDocument doc = LoadSettings();
            XmlElement device = findDevice(doc, name, type);
            if (device == null)
                return false;
            setDeviceValues(device, maxtimeout, commandtimeout, autodetect, port, weightunit);
            doc.Save(SettingsFile);
            return true;
        }

        public static bool removingDeviceSettingInXML(string name, string type)
        {
            XmlDocument doc = LoadSettings();
            XmlElement device = findDevice(doc, name, type);
            if (device == null)
                return false;
            doc.DocumentElement.RemoveChild(device);
            doc.Save(SettingsFile);
            return true;
        }

        /// <summary>
        /// True when no device of this type in the settings file has this name.
        /// </summary>
        public bool checkDeviceNames(string name, string type)
        {
            return findDevice(LoadSettings(), name, type) == null;
        }

        /// <summary>
        /// A value on the form matches its stored one when they are equal without regard to case,
        /// or when the form shows the improper-value placeholder in place of the stored value.
        /// </summary>
        static bool sameSetting(string shown, string stored)
        {
            return string.Equals(shown, stored, StringComparison.OrdinalIgnoreCase) || string.Equals(shown, ERR_IMPORPER_VALUE_SET, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the values on the form differ from the stored ones. The port counts only
        /// without auto-detect, and the weight unit only for a scale.
        /// </summary>
        public static bool isSettingsChanged(string type, string name, string commandtimeout, string maxtimeout, string autodetect, string port, string weightunit)
        {
            string stored = new Common().getDeviceSettingFromXML(name, type);
            if (stored == "")
                return false;
            string[] values = stored.Split(',');
            if (!sameSetting(commandtimeout, values[0]) || !sameSetting(maxtimeout, values[1]) || !sameSetting(autodetect, values[2]))
                return true;
            if (autodetect == "False" && !sameSetting(port, values[3]))
                return true;
            return type.ToUpper() == "SCALE" && weightUnitCode(weightunit) != values[4];
        }

        /// <summary>
        /// True when another device in the settings file already stands on this port. HID1 is
        /// never taken; auto-detect devices stand on COM1.
        /// </summary>
        public static bool validateAvailablePorts(string port, string name, string type)
        {
            if (port.ToUpper() == "HID1")
                return false;
            foreach (XmlElement device in LoadSettings().DocumentElement.SelectNodes("Device"))
            {
                bool sameDevice = device.GetAttribute("Name") == name && device.GetAttribute("Type") == type;
                if (!sameDevice && string.Equals(device.GetAttribute("Port"), port, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        public static string getPortNumberForNonHIDDevice(string name, string type)
        {
            XmlElement device = findDevice(LoadSettings(), name, type);
            return device == null ? "" : device.GetAttribute("Port");
        }

        /// <summary>
        /// Names a device in the device manager: on HID1 the first unnamed attached HID device of
        /// the type, else the device on the port (COM1 for auto-detect).
        /// </summary>
        public static bool addLogicalNameInPOSDM(string type, string name, string port, string autodetect)
        {
            if (port == "HID1")
                return WMIClasses.AddLogicalDevice(name, type);
            return WMIClasses.AddLogicalDeviceForCom(name, type, autodetect, port);
        }

        /// <summary>
        /// Takes the name off its device in the device manager, found by the stored port. Call it
        /// before the device leaves the settings file.
        /// </summary>
        public static bool deleteLogicalNameFrmPOSDM(string type, string name)
        {
            if (getPortNumberForNonHIDDevice(name, type) == "HID1")
                return WMIClasses.RemoveLogicalDeviceWithHIDID(name, type, getDeviceHardwarePathFromPOSDM(type, name));
            return WMIClasses.RemoveLogicalDeviceForCom(name, type);
        }

        /// <summary>
        /// The path of the device that has this name in the device manager, or "" when none has.
        /// </summary>
        public static string getDeviceHardwarePathFromPOSDM(string type, string name)
        {
            ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", new ConnectionOptions());
            ObjectQuery oQuery = new ObjectQuery("Select * from LogicalDevice where Name=\"" + WMIClasses.EscapeWql(name) + "\" and Type=\"" + WMIClasses.EscapeWql(type) + "\"");
            foreach (ManagementObject MO in new ManagementObjectSearcher(scope, oQuery).Get())
            {
                return MO["Path"].ToString();
            }
            return "";
        }

        /// <summary>
        /// Leaves the name where it is when it already stands on the port (for HID1: on a HID
        /// device); else moves it from its old device to the new one: for HID1 the first unnamed
        /// HID device, which must exist, for a COM port that port's device.
        /// </summary>
        public static bool modifyingDeviceSettingInPOSDM(string name, string type, string autodetect, string port)
        {
            string path = getDeviceHardwarePathFromPOSDM(type, name);
            if (port == "HID1" ? path.ToUpper().Contains("HID#") : path == port)
                return true;
            if (port == "HID1" && WMIClasses.GetHIDIDForUnamedDevice(type) == "")
                return false;
            if (path != "")
                WMIClasses.RemoveLogicalDeviceWithHIDID(name, type, path);
            return addLogicalNameInPOSDM(type, name, port, autodetect);
        }
    }
}
