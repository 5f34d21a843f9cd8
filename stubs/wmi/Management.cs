// Stand-in for Windows WMI (System.Management), compiled only off Windows, where Mono's
// System.Management throws NotImplementedException. It answers the two classes the forms
// query: win32_logicaldisk (Name, from DriveInfo.GetDrives) and Win32_Processor
// (AddressWidth, from the process's pointer size).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ObjectQuery
    {
        public string QueryString;

        public ObjectQuery(string query)
        {
            QueryString = query;
        }
    }

    public class SelectQuery : ObjectQuery
    {
        public SelectQuery(string query) : base(query)
        {
        }
    }

    public class ConnectionOptions
    {
    }

    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            internal set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        internal readonly List<ManagementObject> Items = new List<ManagementObject>();

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ObjectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            string text = query.QueryString;
            string className = text.Substring(text.IndexOf(" from ", StringComparison.OrdinalIgnoreCase) + 6).Trim();
            ManagementObjectCollection result = new ManagementObjectCollection();
            if (className.Equals("win32_logicaldisk", StringComparison.OrdinalIgnoreCase))
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    ManagementObject disk = new ManagementObject();
                    disk["Name"] = drive.Name;
                    result.Items.Add(disk);
                }
            }
            else if (className.Equals("Win32_Processor", StringComparison.OrdinalIgnoreCase))
            {
                ManagementObject processor = new ManagementObject();
                processor["AddressWidth"] = IntPtr.Size * 8;
                result.Items.Add(processor);
            }
            else
            {
                throw new NotSupportedException("WMI stand-in: no class " + className);
            }
            return result;
        }
    }
}
