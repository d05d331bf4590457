// Stands in for the WMI providers of Win32_LogicalDisk, Win32_OperatingSystem, Win32_BaseBoard and Win32_Processor, read from this machine's /proc, /sys and os-release.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Row = System.Collections.Generic.Dictionary<string, object>;

namespace System.Management
{
    internal static class Win32Classes
    {
        /// <summary>
        /// Each class yields only the properties set below, so a query naming any other property
        /// fails in ManagementObjectSearcher, whereas the real WMI classes carry many more.
        /// </summary>
        internal static IEnumerable<Row> Instances(string className)
        {
            switch (className.ToLowerInvariant())
            {
                case "win32_logicaldisk": return LogicalDisks();
                case "win32_operatingsystem": return OperatingSystem();
                case "win32_baseboard": return BaseBoard();
                case "win32_processor": return Processors();
            }
            throw new ArgumentException("Invalid class " + className);
        }

        static Row NewRow() { return new Row(StringComparer.OrdinalIgnoreCase); }

        // Fixed disks: file systems mounted from a block device, each device once.
        static IEnumerable<Row> LogicalDisks()
        {
            var rows = new List<Row>();
            var seen = new HashSet<string>();
            foreach (string line in File.ReadAllLines("/proc/mounts"))
            {
                string[] f = line.Split(' ');
                if (f.Length < 3 || !f[0].StartsWith("/dev/") || !seen.Add(f[0])) continue;
                string mount = f[1].Replace("\\040", " ").Replace("\\011", "\t").Replace("\\134", "\\");
                DriveInfo d;
                try { d = new DriveInfo(mount); if (d.TotalSize <= 0) continue; } catch { continue; }
                Row r = NewRow();
                // WMI would also list removable, network and optical drives with other DriveType
                // values, and this stub produces none of them.
                r["DeviceID"] = mount; r["Name"] = mount; r["DriveType"] = (uint)3; r["FileSystem"] = f[2];
                r["Size"] = (ulong)d.TotalSize; r["FreeSpace"] = (ulong)d.AvailableFreeSpace;
                rows.Add(r);
            }
            return rows;
        }

        static IEnumerable<Row> OperatingSystem()
        {
            var rel = new Dictionary<string, string>();
            string file = File.Exists("/etc/os-release") ? "/etc/os-release" : "/usr/lib/os-release";
            foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                int eq = line.IndexOf('=');
                if (eq > 0) rel[line.Substring(0, eq)] = line.Substring(eq + 1).Trim('"');
            }
            Row r = NewRow();
            r["Caption"] = rel.ContainsKey("NAME") ? rel["NAME"] : "Linux";
            // CSDVersion here holds the os-release VERSION text, whereas on Windows it names the
            // installed service pack or is null.
            r["CSDVersion"] = rel.ContainsKey("VERSION") ? rel["VERSION"] : null;
            r["Primary"] = true;
            return new[] { r };
        }

        static IEnumerable<Row> BaseBoard()
        {
            string maker = ReadFirst("/sys/class/dmi/id/board_vendor", "/sys/class/dmi/id/sys_vendor", "/proc/device-tree/model", "/proc/device-tree/compatible") ?? "";
            Row r = NewRow();
            r["Manufacturer"] = maker.Split('\0')[0].Trim();
            return new[] { r };
        }

        // One row per processor package, as WMI gives one per socket.
        static IEnumerable<Row> Processors()
        {
            string[] cpus = Directory.GetDirectories("/sys/devices/system/cpu", "cpu*").Where(p => p.Substring(p.LastIndexOf('/') + 4).All(char.IsDigit)).OrderBy(p => p).ToArray();
            var packages = cpus.GroupBy(p => ReadFirst(p + "/topology/physical_package_id") ?? "0").ToList();
            string[] cpuinfo = File.Exists("/proc/cpuinfo") ? File.ReadAllLines("/proc/cpuinfo") : new string[0];
            string name = Field(cpuinfo, "model name");
            if (name == null)
            {
                string[] lscpu = Run("lscpu");
                name = (Field(lscpu, "Vendor ID") + " " + Field(lscpu, "Model name")).Trim();
            }
            ushort arch;
            switch (RuntimeInformation.OSArchitecture)
            {
                case Architecture.X86: arch = 0; break;
                case Architecture.X64: arch = 9; break;
                case Architecture.Arm: arch = 5; break;
                // Any architecture other than X86, X64 and Arm is reported as 12, which WMI uses
                // for ARM64 only.
                default: arch = 12; break;
            }
            var rows = new List<Row>();
            foreach (var pkg in packages)
            {
                string khz = ReadFirst(pkg.First() + "/cpufreq/cpuinfo_max_freq");
                string mhz = Field(cpuinfo, "cpu MHz");
                Row r = NewRow();
                r["DeviceID"] = "CPU" + rows.Count;
                r["Architecture"] = arch;
                r["Name"] = name;
                r["MaxClockSpeed"] = khz != null ? (uint)(ulong.Parse(khz) / 1000) : mhz != null ? (uint)decimal.Parse(mhz, System.Globalization.CultureInfo.InvariantCulture) : 0u;
                rows.Add(r);
            }
            return rows;
        }

        static string ReadFirst(params string[] files)
        {
            foreach (string f in files)
                try { if (File.Exists(f)) { string s = File.ReadAllText(f).Trim('\n', '\0', ' '); if (s.Length > 0) return s; } } catch { }
            return null;
        }

        static string Field(string[] lines, string key)
        {
            foreach (string l in lines)
            {
                int c = l.IndexOf(':');
                if (c > 0 && l.Substring(0, c).Trim() == key) return l.Substring(c + 1).Trim();
            }
            return null;
        }

        static string[] Run(string file)
        {
            try
            {
                var psi = new ProcessStartInfo(file) { RedirectStandardOutput = true, UseShellExecute = false };
                psi.EnvironmentVariables["LC_ALL"] = "C";
                using (Process p = Process.Start(psi))
                {
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return output.Split('\n');
                }
            }
            catch { return new string[0]; }
        }
    }
}
