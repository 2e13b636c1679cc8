namespace ROOT.MICROSOFTPOINTOFSERVICE
{
    using System.Collections;
    using System.Management;

    /// <summary>
    /// Wrapper of the POS device manager's WMI class POSDevice, in the shape of a generated one,
    /// with only the members that WMIClasses calls. The WMI property Path is Path0 here.
    /// </summary>
    public class POSDevice
    {
        private ManagementObject PrivateLateBoundObject;

        public POSDevice(ManagementObject theObject)
        {
            PrivateLateBoundObject = theObject;
        }

        public string Type
        {
            get { return (string)PrivateLateBoundObject["Type"]; }
        }

        public string SoName
        {
            get { return (string)PrivateLateBoundObject["SoName"]; }
        }

        public string Path0
        {
            get { return (string)PrivateLateBoundObject["Path"]; }
        }

        /// <summary>
        /// Every POSDevice, or those that the WQL condition selects when it is not empty.
        /// </summary>
        public static POSDeviceCollection GetInstances(ManagementScope mgmtScope, string condition)
        {
            string query = "SELECT * FROM POSDevice";
            if (condition != null && condition.Length != 0)
            {
                query = query + " WHERE " + condition;
            }
            ManagementObjectSearcher ObjectSearcher = new ManagementObjectSearcher(mgmtScope, new ObjectQuery(query));
            return new POSDeviceCollection(ObjectSearcher.Get());
        }

        public void AddName(string Name)
        {
            PrivateLateBoundObject.InvokeMethod("AddName", new object[] { Name });
        }

        public void DeleteName(string Name)
        {
            PrivateLateBoundObject.InvokeMethod("DeleteName", new object[] { Name });
        }

        public class POSDeviceCollection : IEnumerable
        {
            private ManagementObjectCollection privColObj;

            public POSDeviceCollection(ManagementObjectCollection objCollection)
            {
                privColObj = objCollection;
            }

            public int Count
            {
                get { return privColObj.Count; }
            }

            public IEnumerator GetEnumerator()
            {
                foreach (ManagementObject obj in privColObj)
                {
                    yield return new POSDevice(obj);
                }
            }
        }
    }
}
