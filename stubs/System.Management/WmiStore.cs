// Stand-in for Windows' WMI service and the POS device manager's WMI provider. The repository is one
// XML file: a <namespace name="..."> element per namespace, holding one element per instance, named
// after its class, with the instance's string properties as attributes. Its path comes from the
// environment variable POS_WMI_STORE, else wmi-store.xml beside the program. It is read afresh for
// every query and written back after every method call.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace System.Management
{
    internal static class WmiStore
    {
        static readonly object Sync = new object();

        static string StorePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("POS_WMI_STORE");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wmi-store.xml");
                }
                return path;
            }
        }

        internal static XDocument Load()
        {
            lock (Sync)
            {
                return XDocument.Load(StorePath);
            }
        }

        internal static void Save(XDocument doc)
        {
            lock (Sync)
            {
                doc.Save(StorePath);
            }
        }

        internal static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        internal static string Get(XElement instance, string property)
        {
            XAttribute attribute = instance.Attributes().FirstOrDefault(a => Same(a.Name.LocalName, property));
            return attribute == null ? null : attribute.Value;
        }

        /// <summary>The instances of a class in a namespace, both named without regard to case.</summary>
        internal static IEnumerable<XElement> Instances(XDocument doc, string ns, string className)
        {
            return doc.Root.Elements("namespace")
                .Where(n => Same((string)n.Attribute("name"), ns))
                .Elements()
                .Where(e => Same(e.Name.LocalName, className));
        }

        /// <summary>
        /// Runs one of the device manager's methods on the stored instance that has exactly the
        /// given properties, with its rules: a logical name is unique for a device type, only a
        /// name that is there can be deleted, and a path holds one device.
        /// </summary>
        internal static void Invoke(string ns, string className, IDictionary<string, string> properties, string method, string argument)
        {
            XDocument doc = Load();
            XElement self = Instances(doc, ns, className).FirstOrDefault(e =>
                e.Attributes().Count() == properties.Count && e.Attributes().All(a => properties.ContainsKey(a.Name.LocalName) && properties[a.Name.LocalName] == a.Value));
            if (self == null)
            {
                throw new ManagementException("Not found");
            }
            string type = Get(self, "Type");
            List<XElement> names = Instances(doc, ns, "LogicalDevice").Where(e => Same(Get(e, "Type"), type)).ToList();
            switch ((className + "." + method).ToLowerInvariant())
            {
                case "posdevice.addname":
                    if (names.Any(e => Same(Get(e, "Name"), argument)))
                    {
                        throw new ManagementException("The name " + argument + " is already used for a " + type);
                    }
                    self.Parent.Add(new XElement("LogicalDevice", new XAttribute("Name", argument), new XAttribute("Type", type),
                        new XAttribute("SoName", Get(self, "SoName")), new XAttribute("Path", Get(self, "Path"))));
                    break;
                case "posdevice.deletename":
                    XElement name = names.FirstOrDefault(e => Same(Get(e, "Name"), argument) && Get(e, "Path") == Get(self, "Path"));
                    if (name == null)
                    {
                        throw new ManagementException("The name " + argument + " is not on this device");
                    }
                    name.Remove();
                    break;
                case "serviceobject.adddevice":
                    if (Instances(doc, ns, "POSDevice").Any(e => Same(Get(e, "Path"), argument)))
                    {
                        throw new ManagementException("A device is already on " + argument);
                    }
                    self.Parent.Add(new XElement("POSDevice", new XAttribute("Type", type),
                        new XAttribute("SoName", Get(self, "Name")), new XAttribute("Path", argument)));
                    break;
                default:
                    throw new ManagementException("Invalid method " + method);
            }
            Save(doc);
        }
    }
}
