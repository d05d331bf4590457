// Stands in for System.Management.ManagementScope and ConnectionOptions: every scope, whatever host it names, is this machine.
using System;

namespace System.Management
{
    public class ConnectionOptions
    {
        public TimeSpan Timeout { get; set; } = TimeSpan.MaxValue;
    }

    public class ManagementScope
    {
        public ManagementScope(string path) { Path = path; }
        public string Path { get; }
        public ConnectionOptions Options { get; } = new ConnectionOptions();
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Only paths ending in \root\cimv2 connect here, and no host is contacted. The real
        /// System.Management class accepts any existing WMI namespace and opens a real connection
        /// to the named machine.
        /// </summary>
        public void Connect()
        {
            if (string.IsNullOrEmpty(Path) || !Path.EndsWith(@"\root\cimv2", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid namespace " + Path);
            IsConnected = true;
        }
    }
}
