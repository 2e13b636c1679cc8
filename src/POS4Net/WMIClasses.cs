/*
 * Manages logical names for point-of-service devices through WMI in the
 * root\microsoftpointofservice namespace. The HID methods run two queries on one searcher:
 * LogicalDevice rows, which carry names, and POSdevice rows, which list every device. They join
 * the two by path in a Hashtable, so a path still mapped to its service-object name marks a device
 * without a name. Adding or removing a name then finds the POSDevice instance with the same type,
 * Common.SONAME and path, and calls AddName or DeleteName on it. The COM-port methods filter
 * POSDevice by an escaped Path condition instead, and adding may register a new device on the port
 * first.
 */
using System;
using System.Management;
using System.Management.Instrumentation;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace POS4Net
{
    /// <summary>
    /// Every method is static and opens its own ManagementScope, so calls share no state here
    /// beyond what WMI itself stores.
    /// </summary>
    public class WMIClasses
    {
        /// <summary>
        /// Named devices appear in LogicalDevice, while POSdevice lists every matching device,
        /// named or not. More POSdevice rows than named device paths means at least one device has
        /// no name yet. Example: two devices attached and one named gives 1 &lt; 2, so true.
        /// </summary>
        public static bool CheckAttachedPhyicalDevice(string devicetype)
        {
            try
            {
                ConnectionOptions connect = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", connect);
                ObjectQuery oQuery = null;
                // Only "Scanner" and "Scale" get a query; any other devicetype leaves oQuery null.
                if (devicetype == "Scanner")
                {
                   // The type, service-object and path filters match the POSdevice query below, so
                   // both results cover the same set of devices and their counts can be compared.
                   oQuery= new ObjectQuery("Select * from LogicalDevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");

                }
                else if (devicetype == "Scale")
                {
                    oQuery = new ObjectQuery("Select * from LogicalDevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");
                
                }
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, oQuery);
                ManagementObjectCollection logicalDevices = searcher.Get();
                // The same ObjectQuery is rewritten after the first Get has already run, so the
                // LogicalDevice results stay in logicalDevices.
                if (devicetype == "Scanner")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and (path  like \"%HID#VID_0C2E%\"  OR path like  \"%HID#VID_0536%\" )";

                }
                else if (devicetype == "Scale")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and (path  like \"%HID#VID_0C2E%\"  OR path like  \"%HID#VID_0536%\" )";

                }
                // Query is assigned again so that the second Get runs the POSdevice text.
                searcher.Scope = scope;
                searcher.Query = oQuery;
                ManagementObjectCollection posDevices = searcher.Get();
                // A device with several names is counted once, by its path.
                Hashtable namesByPath = new Hashtable();
                foreach (ManagementObject MO in logicalDevices)
                {
                    // The indexer overwrites an existing key instead of throwing, so two
                    // LogicalDevice rows with one path leave one entry, holding the last name
                    // seen.
                    namesByPath[MO["Path"]] = MO["Name"];
                }
                if (namesByPath.Count < posDevices.Count)
                {
                    return true;

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Every failure comes back as an ApplicationException carrying only the message;
                // the original exception type and stack trace are not attached as an inner
                // exception.
                throw new ApplicationException(ex.Message);
            }
        }
            
        /// <summary>
        /// Returns true after giving logicalname to one device of devicetype that has no name yet,
        /// and false when no such device is found.
        /// </summary>
        public static bool AddLogicalDevice(string logicalname, string devicetype)
        {
            try
            {
                ConnectionOptions connect = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", connect);
                ObjectQuery oQuery = null;
                if (devicetype == "Scanner")
                {
                    oQuery = new ObjectQuery("Select * from LogicalDevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");
                
                }
                else if (devicetype == "Scale")
                {
                    oQuery = new ObjectQuery("Select * from LogicalDevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");
                
                }
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, oQuery);
                ManagementObjectCollection logicalDevices = searcher.Get();
                if (devicetype == "Scanner")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and (path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\")";

                }
                else if (devicetype == "Scale")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and (path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\")";
                
                }
                searcher.Scope = scope;
                searcher.Query = oQuery;
                ManagementObjectCollection posDevices = searcher.Get();
                // Maps each path first to its SoName, then to a logical name where one exists. Any
                // entry whose value still equals the service-object name therefore has no name.
                Hashtable namesByPath = new Hashtable();

                foreach (ManagementObject MO in posDevices)
                {
                    // Add throws on a duplicate key, so two POSdevice rows with the same path end
                    // in an ApplicationException.
                    namesByPath.Add(MO["Path"], MO["SoName"]);
                    
                }
                // Only paths already present from POSdevice are overwritten. Each path keeps one
                // name, the last matching LogicalDevice row.
                foreach (ManagementObject MO in logicalDevices)
                {
                    if (namesByPath.ContainsKey(MO["Path"]))
                    {
                        namesByPath[MO["Path"]] = MO["Name"];
                        
                    }
                }
                string path="";
                // Example: paths A and B, with A named "Scan1", give {A: "Scan1", B:
                // service-object name}, so B is picked. Hashtable order is unspecified, so when
                // several paths are unnamed, any one of them may be chosen.
                foreach (string str in namesByPath.Keys)
                {
                    if(namesByPath[str].ToString()==Common.SONAME)
                    {
                        path=str;
                        break;
                    }
                }
               
                if (path != "")
                {
                    // An empty condition fetches every POSDevice instance. The loop below checks
                    // the type case-insensitively and requires the exact service object and path.
                    ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.POSDeviceCollection collect = ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.GetInstances(scope, "");
                    foreach (ROOT.MICROSOFTPOINTOFSERVICE.POSDevice posdevice in collect)
                    {
                        
                        if (posdevice.Type.ToLower() == devicetype.ToLower() && posdevice.SoName == Common.SONAME && posdevice.Path0 == path)
                        {
                            posdevice.AddName(logicalname);
                            return true;
                        }
                    }
                }
                // False when no unnamed path was found, or when no instance matched that path.
                return false;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Removes logicalname from the HID device that carries it. The device is found by joining
        /// LogicalDevice and POSdevice rows by path, as in AddLogicalDevice.
        /// </summary>
        public static bool RemoveLogicalDevice(string logicalname, string devicetype)
        {
            try
            {
                ConnectionOptions connect = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", connect);
                ObjectQuery oQuery = null;
                if (devicetype == "Scanner")
                {
                    oQuery = new ObjectQuery("Select * from LogicalDevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");
                
                }
                else if (devicetype == "Scale")
                {
                    oQuery = new ObjectQuery("Select * from LogicalDevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");
                
                }
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, oQuery);
                ManagementObjectCollection logicalDevices = searcher.Get();
                if (devicetype == "Scanner")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and (path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\")";
                
                }
                else if (devicetype == "Scale")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and (path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\")";
                
                }
                searcher.Scope = scope;
                searcher.Query = oQuery;
                ManagementObjectCollection posDevices = searcher.Get();
                Hashtable namesByPath = new Hashtable();

                foreach (ManagementObject MO in posDevices)
                {
                    namesByPath.Add(MO["Path"], MO["SoName"]);
                }
                foreach (ManagementObject MO in logicalDevices)
                {
                    if (namesByPath.ContainsKey(MO["Path"]))
                    {
                        namesByPath[MO["Path"]] = MO["Name"];
                    }
                }
                string path = "";
                foreach (string str in namesByPath.Keys)
                {
                    // Because each path stores one name only, a device with several names is found
                    // here only by the name that was kept for it.
                    if (namesByPath[str].ToString() == logicalname)
                    {
                        path = str;
                        break;
                    }
                }

                if (path != "")
                {
                    ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.POSDeviceCollection collect = ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.GetInstances(scope, "");
                    foreach (ROOT.MICROSOFTPOINTOFSERVICE.POSDevice posdevice in collect)
                    {
                        if (posdevice.Type.ToLower() == devicetype.ToLower() && posdevice.SoName == Common.SONAME && posdevice.Path0 == path)
                        {
                            
                            // Returns right after the first match, so at most one device loses the
                            // name.
                            posdevice.DeleteName(logicalname);
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
         }

      /// <summary>
      /// Names the device on the COM port portnumber. If no device is listed on that port yet, one
      /// is registered there first.
      /// </summary>
      public static bool AddLogicalDeviceForCom(string logicalname, string devicetype, string autodetect, string portnumber)
        {
           
            
            bool result = false;
            try
            {
                ConnectionOptions connect = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", connect);
                // The port text is escaped so that backslashes or quotes in it cannot end the
                // quoted WQL string early.
                ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.POSDeviceCollection collect = ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.GetInstances(scope,"Path = \""+EscapeWql(portnumber)+"\"" );
                ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg(collect.Count.ToString());

                // When no device exists on this port yet, one is registered under Common.SONAME
                // with this device type. The list is then queried again so the new device can be
                // named in the loop below.
                if (collect.Count == 0)
                {
                    ROOT.MICROSOFTPOINTOFSERVICE.ServiceObject sobject = new ROOT.MICROSOFTPOINTOFSERVICE.ServiceObject(Common.SONAME, devicetype);
                    sobject.AddDevice(portnumber);
                    collect = ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.GetInstances(scope, "Path = \""+EscapeWql(portnumber)+"\"");
                }

                foreach (ROOT.MICROSOFTPOINTOFSERVICE.POSDevice posdevice in collect)
                {
                    // Path0 is compared with the raw portnumber; escaping applies only to the WQL
                    // condition text.
                    if (posdevice.Type.ToLower() == devicetype.ToLower() && posdevice.SoName == Common.SONAME && posdevice.Path0 == portnumber)
                    {
                        posdevice.AddName(logicalname);
                        result = true;
                        break;
                    }
                }
                // Registration happens only when the port had no device at all. A port that
                // already holds a device of another type or service object therefore returns false
                // here.
                return result;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

     /// <summary>
     /// Removes logicalname from the device on the COM port that the
     /// Common.getPortNumberForNonHIDDevice lookup returns for that name and type.
     /// </summary>
     public static bool RemoveLogicalDeviceForCom(string logicalname, string devicetype)
     {
         bool result = false;
         try
         {
             string portnumber = Common.getPortNumberForNonHIDDevice(logicalname, devicetype);

             ConnectionOptions connect = new ConnectionOptions();
             ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", connect);

             // Only devices whose Path equals the port are fetched. The loop below still requires
             // a matching type and Common.SONAME before it deletes the name.
             ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.POSDeviceCollection collect = ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.GetInstances(scope, "Path = \"" + EscapeWql(portnumber) + "\"");

             foreach (ROOT.MICROSOFTPOINTOFSERVICE.POSDevice posdevice in collect)
             {
                 if (posdevice.Type.ToLower() == devicetype.ToLower() && posdevice.SoName == Common.SONAME && posdevice.Path0 == portnumber)
                 {
                     posdevice.DeleteName(logicalname);
                     result = true;
                     break;
                 }
             }
             return result;
         }
         catch (Exception ex)
         {
             throw new ApplicationException(ex.Message);
         }

     }   
      
     
     /// <summary>
     /// Removes logicalname from the device whose path equals HIDID, skipping the LogicalDevice
     /// join that RemoveLogicalDevice uses.
     /// </summary>
     public static bool RemoveLogicalDeviceWithHIDID(string logicalname, string devicetype, string HIDID)
        {
           
            try
            {
                Boolean result;
                ConnectionOptions connect = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", connect);

                result = false;

                // An empty HIDID returns false without querying WMI.
                if (HIDID != "")
                {
                    // With an empty condition every POSDevice instance is scanned; only the first
                    // one matching type, service object and path is changed.
                    ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.POSDeviceCollection collect = ROOT.MICROSOFTPOINTOFSERVICE.POSDevice.GetInstances(scope, "");
                    foreach (ROOT.MICROSOFTPOINTOFSERVICE.POSDevice posdevice in collect)
                    {
                        if (posdevice.Type.ToLower() == devicetype.ToLower() && posdevice.SoName == Common.SONAME && posdevice.Path0 == HIDID)
                        {

                            posdevice.DeleteName(logicalname);
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Returns the path of one device of devicetype that has no name yet, or "" when every
        /// matching device is named. It uses the same join by path as AddLogicalDevice.
        /// </summary>
        public static string GetHIDIDForUnamedDevice(string devicetype)
        {
            try
            {
                ConnectionOptions connect = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"root\microsoftpointofservice", connect);
                ObjectQuery oQuery = null;
                if (devicetype == "Scanner")
                {
                    oQuery = new ObjectQuery("Select * from LogicalDevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");

                }
                else if (devicetype == "Scale")
                {
                    oQuery = new ObjectQuery("Select * from LogicalDevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and ( path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\" )");

                }
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, oQuery);
                ManagementObjectCollection logicalDevices = searcher.Get();
                if (devicetype == "Scanner")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scanner\" and Soname=\"HoneywellScannerSO\" and (path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\")";

                }
                else if (devicetype == "Scale")
                {
                    oQuery.QueryString = "Select * from POSdevice where Type=\"Scale\" and Soname=\"HoneywellScaleSO\" and (path like \"%HID#VID_0536%\" OR path like \"%HID#VID_0C2E%\")";

                }
                searcher.Scope = scope;
                searcher.Query = oQuery;
                ManagementObjectCollection posDevices = searcher.Get();
                Hashtable namesByPath = new Hashtable();

                foreach (ManagementObject MO in posDevices)
                {
                    namesByPath.Add(MO["Path"], MO["SoName"]);

                }
                foreach (ManagementObject MO in logicalDevices)
                {
                    if (namesByPath.ContainsKey(MO["Path"]))
                    {
                        namesByPath[MO["Path"]] = MO["Name"];

                    }
                }
                string path = "";
                // With several unnamed paths, Hashtable order decides which path is returned.
                foreach (string str in namesByPath.Keys)
                {
                    if (namesByPath[str].ToString() == Common.SONAME)
                    {
                        path = str;
                        break;
                    }
                }
                return path;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Lists Plug and Play entities from root\cimv2 whose DeviceID matches any of three vendor
        /// patterns, shows each property name and value in a message box, and returns "".
        /// </summary>
        public static string GetHardwareIDForUnamedDevice()
        {
            try
            {
                ConnectionOptions connect = new ConnectionOptions();
                ManagementScope scope = new ManagementScope(@"root\cimv2", connect);
                ObjectQuery oQuery = new ObjectQuery("Select * from Win32_PNPEntity  where DeviceID like \"%VID_0C2E%\"  OR DeviceID like  \"%VID_0536%\" OR DeviceID like  \"%VID_192F%\" ");
                
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, oQuery);
                ManagementObjectCollection collection = searcher.Get();
                // One message box appears per property of each matching entity, so a machine with
                // no matching devices shows none.
                foreach(ManagementObject mo in collection)
                {
                    foreach(PropertyData pd in mo.Properties)
                    {
                        ValidationUtilityMessageBox.ConfigurationMessageBox.ShowMsg (pd.Name+pd.Value);
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Prepares text for a double-quoted WQL string. Null is returned unchanged, and
        /// concatenating it into a condition yields Path = "".
        /// </summary>
        internal static string EscapeWql(string value)
        {
            if (value == null)
            {
                return value;
            }
            // Backslashes must be doubled before quotes are escaped. Example: a"b\c becomes a"b\\c
            // and then a\"b\\c. In the reverse order, a\"b\c would become a\\"b\\c, and the quote
            // would no longer be escaped.
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

    }
}
