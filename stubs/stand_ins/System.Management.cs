// Stand-in for System.Management (WMI), whose Mono build throws NotImplementedException for
// Win32_Processor. It holds only the members image_translate calls: the one class
// "Win32_Processor", whose ProcessorId is read off this machine's /proc/cpuinfo the way WMI
// builds it from CPUID, the feature bits (EDX) then the signature (EAX), as 16 hex digits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementClass
    {
        private static readonly string[] EdxFlags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe"
        };

        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (path != "Win32_Processor")
            {
                throw new NotSupportedException(path);
            }
            List<ManagementObject> processors = new List<ManagementObject>();
            Dictionary<string, string> cpu = null;
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
            {
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                string key = line.Substring(0, colon).Trim();
                if (key == "processor")
                {
                    cpu = new Dictionary<string, string>();
                    processors.Add(new ManagementObject(cpu));
                }
                if (cpu != null)
                {
                    cpu[key] = line.Substring(colon + 1).Trim();
                }
            }
            foreach (ManagementObject processor in processors)
            {
                processor.Properties.Values["ProcessorId"] = ProcessorId(processor.Cpu);
            }
            return new ManagementObjectCollection(processors);
        }

        private static string ProcessorId(Dictionary<string, string> cpu)
        {
            string value;
            int family = cpu.TryGetValue("cpu family", out value) ? int.Parse(value) : 0;
            int model = cpu.TryGetValue("model", out value) ? int.Parse(value) : 0;
            int stepping = cpu.TryGetValue("stepping", out value) ? int.Parse(value) : 0;
            HashSet<string> flags = new HashSet<string>(cpu.TryGetValue("flags", out value) ? value.Split(' ') : new string[0]);
            uint edx = 0;
            for (int bit = 0; bit < EdxFlags.Length; bit++)
            {
                if (EdxFlags[bit] != "" && flags.Contains(EdxFlags[bit]))
                {
                    edx |= 1u << bit;
                }
            }
            int baseFamily = Math.Min(family, 0xF);
            uint eax = (uint)(stepping & 0xF | (model & 0xF) << 4 | baseFamily << 8 | (model >> 4) << 16 | (family - baseFamily) << 20);
            return edx.ToString("X8") + eax.ToString("X8");
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ManagementObject : IDisposable
    {
        internal ManagementObject(Dictionary<string, string> cpu)
        {
            Cpu = cpu;
            Properties = new PropertyDataCollection();
        }

        internal Dictionary<string, string> Cpu { get; private set; }

        public PropertyDataCollection Properties { get; private set; }

        public void Dispose()
        {
        }
    }

    public class PropertyDataCollection
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public PropertyData this[string propertyName]
        {
            get { return new PropertyData { Value = Values[propertyName] }; }
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }
}
