namespace ROOT.MICROSOFTPOINTOFSERVICE
{
    using System;
    using System.Management;

    /// <summary>
    /// Wrapper of the POS device manager's WMI class ServiceObject, in the shape of a generated
    /// one, with only the members that WMIClasses calls. An instance is found by its keys, Name
    /// and Type, on root\microsoftpointofservice.
    /// </summary>
    public class ServiceObject
    {
        private ManagementObject PrivateLateBoundObject;

        public ServiceObject(string keyName, string keyType)
        {
            ManagementScope mgmtScope = new ManagementScope(@"root\microsoftpointofservice", new ConnectionOptions());
            ObjectQuery query = new ObjectQuery("SELECT * FROM ServiceObject WHERE Name = \"" + POS4Net.WMIClasses.EscapeWql(keyName) + "\" AND Type = \"" + POS4Net.WMIClasses.EscapeWql(keyType) + "\"");
            foreach (ManagementObject obj in new ManagementObjectSearcher(mgmtScope, query).Get())
            {
                PrivateLateBoundObject = obj;
            }
            if (PrivateLateBoundObject == null)
            {
                throw new ArgumentException("Not found: service object " + keyName + " of type " + keyType);
            }
        }

        public void AddDevice(string Path)
        {
            PrivateLateBoundObject.InvokeMethod("AddDevice", new object[] { Path });
        }
    }
}
