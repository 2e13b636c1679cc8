// Stand-in for POS for .NET's PosExplorer: only the members that the program calls. It raises
// DeviceAddedEvent, from a background thread, when a POSDevice path appears in the device manager
// (read through WMI) that was not there when it last looked.
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;

namespace Microsoft.PointOfService
{
    public delegate void DeviceChangedEventHandler(object sender, DeviceChangedEventArgs e);

    public class DeviceChangedEventArgs : EventArgs
    {
    }

    public class PosControlException : Exception
    {
    }

    public class PosExplorer
    {
        HashSet<string> knownPaths;

        public event DeviceChangedEventHandler DeviceAddedEvent;

        public PosExplorer()
        {
            knownPaths = DevicePaths();
            Thread watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Start();
        }

        static HashSet<string> DevicePaths()
        {
            HashSet<string> paths = new HashSet<string>();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ManagementScope(@"root\microsoftpointofservice", new ConnectionOptions()), new ObjectQuery("SELECT * FROM POSDevice"));
            foreach (ManagementObject device in searcher.Get())
            {
                paths.Add(device["Path"].ToString());
            }
            return paths;
        }

        void Watch()
        {
            while (true)
            {
                Thread.Sleep(1000);
                HashSet<string> paths;
                try
                {
                    paths = DevicePaths();
                }
                catch (Exception)
                {
                    // The store may be half written by another process; look again next time.
                    continue;
                }
                bool added = !paths.IsSubsetOf(knownPaths);
                knownPaths = paths;
                if (added && DeviceAddedEvent != null)
                {
                    DeviceAddedEvent(this, new DeviceChangedEventArgs());
                }
            }
        }
    }
}
