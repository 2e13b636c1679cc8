// Stand-in for Windows' System.Management: only the members that the program and its library call.
// Queries and methods work on the repository file of WmiStore.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace System.Management
{
    public class ConnectionOptions
    {
    }

    public class ManagementScope
    {
        internal readonly string NamespacePath;

        public ManagementScope(string path, ConnectionOptions options)
        {
            NamespacePath = path;
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; set; }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            Scope = scope;
            Query = query;
        }

        public ManagementScope Scope { get; set; }

        public ObjectQuery Query { get; set; }

        public ManagementObjectCollection Get()
        {
            WqlQuery query = new WqlQuery(Query.QueryString);
            List<ManagementObject> found = new List<ManagementObject>();
            foreach (XElement instance in WmiStore.Instances(WmiStore.Load(), Scope.NamespacePath, query.ClassName))
            {
                if (query.Matches(instance))
                {
                    found.Add(new ManagementObject(Scope.NamespacePath, instance));
                }
            }
            return new ManagementObjectCollection(found);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public int Count
        {
            get { return objects.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        readonly string ns;
        readonly string className;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal ManagementObject(string ns, XElement instance)
        {
            this.ns = ns;
            className = instance.Name.LocalName;
            foreach (XAttribute attribute in instance.Attributes())
            {
                values[attribute.Name.LocalName] = attribute.Value;
            }
        }

        public object this[string propertyName]
        {
            get
            {
                string name = values.Keys.FirstOrDefault(k => WmiStore.Same(k, propertyName));
                if (name == null)
                {
                    throw new ManagementException("Not found");
                }
                return values[name];
            }
        }

        public PropertyDataCollection Properties
        {
            get { return new PropertyDataCollection(values.Select(v => new PropertyData(v.Key, v.Value)).ToList()); }
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            WmiStore.Invoke(ns, className, values, methodName, (string)args[0]);
            return 0;
        }
    }

    public class PropertyDataCollection : IEnumerable
    {
        readonly List<PropertyData> properties;

        internal PropertyDataCollection(List<PropertyData> properties)
        {
            this.properties = properties;
        }

        public IEnumerator GetEnumerator()
        {
            return properties.GetEnumerator();
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
