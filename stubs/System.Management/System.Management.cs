// Stands in for WMI's Win32_NetworkAdapter (System.Management) on systems without Windows.
// The device is adapters.txt in the current folder, one adapter a line: NetConnectionID=NetConnectionStatus.
using System.Collections;
using System.IO;
using System.Linq;
namespace System.Management
{
    public class ManagementObjectSearcher
    {
        /// <summary>
        /// Unlike WMI, this stub ignores the query: every line of adapters.txt becomes an adapter,
        /// and a missing file gives none.
        /// </summary>
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            var lines = File.Exists(ManagementObject.Device) ? File.ReadAllLines(ManagementObject.Device) : new string[0];
            return new ManagementObjectCollection(lines.Select((line, index) => new ManagementObject(line, index)).ToArray());
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly ManagementObject[] objects;

        internal ManagementObjectCollection(ManagementObject[] objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        internal const string Device = "adapters.txt";
        private readonly int line;
        private readonly string id;
        private ushort status;

        internal ManagementObject(string text, int line)
        {
            var parts = text.Split('=');
            this.line = line;
            id = parts[0];
            status = ushort.Parse(parts[1]);
        }

        public object this[string propertyName]
        {
            get
            {
                switch (propertyName)
                {
                    case "NetConnectionID": return id;
                    case "NetConnectionStatus": return status;
                    default: throw new ArgumentException("Not a property of the stand-in: " + propertyName);
                }
            }
        }

        public object InvokeMethod(string methodName, object[] args)
        {
            // Unlike WMI, the outcome here is fixed: status 4 fails with 1 for any method, and
            // otherwise the stub writes 0 or 2 into the adapter's line.
            if (status == 4)
            {
                return 1u;
            }
            ushort next;
            switch (methodName)
            {
                case "Disable": next = 0; break;
                case "Enable": next = 2; break;
                default: throw new ArgumentException("Not a method of the stand-in: " + methodName);
            }
            var lines = File.ReadAllLines(Device);
            lines[line] = id + "=" + next;
            File.WriteAllLines(Device, lines);
            return 0u;
        }

        // Like WMI, the properties keep the values first read until Get() reads them again.
        public void Get()
        {
            status = ushort.Parse(File.ReadAllLines(Device)[line].Split('=')[1]);
        }
    }
}
