// Stand-in for the parts of the framework's System.Management (WMI) that this project uses.
// Mono's System.Management throws NotImplementedException from ManagementObjectSearcher.Get();
// this library, named System.Management, is loaded in its place. A query "select ... from <Class>"
// is answered with the instances listed in the file <Class>.txt in the folder named by the
// environment variable WMI_STUB_DIR: one "Property=Value" line each, instances separated by a
// blank line. A class without a file has no instances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, string> _properties;

        internal ManagementObject(Dictionary<string, string> properties)
        {
            _properties = properties;
        }

        public object GetPropertyValue(string propertyName)
        {
            return _properties[propertyName];
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string _query;

        public ManagementObjectSearcher(string scope, string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> objects = new List<ManagementObject>();
            string className = Regex.Match(_query, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
            string file = Path.Combine(Environment.GetEnvironmentVariable("WMI_STUB_DIR") ?? ".", className + ".txt");
            if (File.Exists(file))
            {
                Dictionary<string, string> properties = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(file))
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0)
                    {
                        properties[line.Substring(0, equals)] = line.Substring(equals + 1);
                    }
                    else if (line.Trim().Length == 0 && properties.Count > 0)
                    {
                        objects.Add(new ManagementObject(properties));
                        properties = new Dictionary<string, string>();
                    }
                }
                if (properties.Count > 0)
                {
                    objects.Add(new ManagementObject(properties));
                }
            }
            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }
    }

    public class EventArrivedEventArgs : EventArgs
    {
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);
}
