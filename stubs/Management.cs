// Stand-in for the WMI classes of System.Management (Mono's throw NotImplementedException), with
// only the members the installer calls. It answers one query class, Win32_Share: this machine's
// shares are the folders under /<machine name>/, which is where \\<machine name>\<share>
// resolves under MONO_IOMAP=all. Each row has Name, Path (the local folder) and Type 0 (disk).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path)
        {
        }

        /// <summary>
        /// This does nothing, unlike System.Management, which connects to the WMI namespace named
        /// by the scope's path; the path is ignored as well.
        /// </summary>
        public void Connect()
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        internal string QueryString { get; private set; }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
            internal set { properties[propertyName] = value; }
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> rows;

        internal ManagementObjectCollection(List<ManagementObject> rows)
        {
            this.rows = rows;
        }

        public IEnumerator GetEnumerator()
        {
            return rows.GetEnumerator();
        }
    }

    public class ManagementObjectSearcher
    {
        private readonly ObjectQuery query;

        /// <summary>
        /// The scope is ignored here, whereas the real searcher runs the query through it.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            string[] words = query.QueryString.Split(' ');
            string wmiClass = words[Array.FindIndex(words, w => w.Equals("FROM", StringComparison.OrdinalIgnoreCase)) + 1];
            if (!wmiClass.Equals("Win32_Share", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only Win32_Share can be queried here, not " + wmiClass);

            List<ManagementObject> rows = new List<ManagementObject>();
            DirectoryInfo host = new DirectoryInfo("/" + Environment.MachineName);
            if (host.Exists)
            {
                foreach (DirectoryInfo share in host.GetDirectories())
                {
                    ManagementObject row = new ManagementObject();
                    row["Name"] = share.Name;
                    row["Path"] = share.FullName;
                    row["Type"] = 0u;
                    rows.Add(row);
                }
            }
            return new ManagementObjectCollection(rows);
        }
    }
}
