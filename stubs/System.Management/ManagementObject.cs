// Stand-in for Windows' WMI (System.Management) off Windows: only what License.API.GetPCID calls.
// The volume serial number is computed from this machine: the first 8 hex digits of /etc/machine-id.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObject
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public ManagementObject(string path)
        {
            var serial = File.ReadAllText("/etc/machine-id").Substring(0, 8).ToUpperInvariant();
            Properties["VolumeSerialNumber"] = new PropertyData { Value = serial };
        }
    }

    public class PropertyDataCollection : Dictionary<string, PropertyData>
    {
    }

    public class PropertyData
    {
        public object Value { get; set; }
    }
}
