// Stand-in for Windows' WMI (System.Management), which does not exist off Windows.
// Each WMI class is a tab-separated table <Class>.txt in the current directory: a header row of
// property names, then one row per object. Enable and Disable set that object's NetEnabled and
// write the table back.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string path;

        public ManagementObjectSearcher(string queryString)
        {
            path = Regex.Match(queryString, @"from\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value + ".txt";
        }

        public List<ManagementObject> Get()
        {
            var lines = File.ReadAllLines(path);
            var header = lines[0].Split('\t');
            return lines.Skip(1).Select((line, i) => new ManagementObject(path, i + 1, header, line.Split('\t'))).ToList();
        }
    }

    public class ManagementObject
    {
        private readonly string path;
        private readonly int row;
        private readonly string[] header;
        private readonly string[] values;

        public ManagementObject(string path, int row, string[] header, string[] values)
        {
            this.path = path;
            this.row = row;
            this.header = header;
            this.values = values;
        }

        public object this[string propertyName] => values[Array.IndexOf(header, propertyName)];

        public object InvokeMethod(string methodName, object[] args)
        {
            values[Array.IndexOf(header, "NetEnabled")] = methodName switch
            {
                "Enable" => "True",
                "Disable" => "False",
                _ => throw new NotSupportedException(methodName)
            };
            var lines = File.ReadAllLines(path);
            lines[row] = string.Join("\t", values);
            File.WriteAllLines(path, lines);
            return null;
        }
    }
}
