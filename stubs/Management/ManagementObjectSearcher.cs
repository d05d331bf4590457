// Stands in for System.Management.ManagementObjectSearcher: runs the parsed WQL against the classes of Win32Classes (this machine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { Scope = scope; Query = query; }
        public ManagementScope Scope { get; set; }
        public ObjectQuery Query { get; set; }

        public ManagementObjectCollection Get()
        {
            if (!Scope.IsConnected) Scope.Connect();
            Query.Parse();
            var result = new List<ManagementBaseObject>();
            foreach (Dictionary<string, object> row in Win32Classes.Instances(Query.ClassName))
            {
                if (!Query.Conditions.All(c => Matches(Value(row, c.Item1), c.Item2, c.Item3))) continue;
                var o = new ManagementObject();
                foreach (string col in Query.Columns ?? row.Keys.ToArray()) o.Properties[col] = Value(row, col);
                result.Add(o);
            }
            return new ManagementObjectCollection(result);
        }

        static object Value(Dictionary<string, object> row, string name)
        {
            object v;
            // An unknown property fails with ArgumentException here, as an unknown class does in
            // Win32Classes, where real WMI raises ManagementException (Invalid query, Invalid
            // class).
            if (!row.TryGetValue(name, out v)) throw new ArgumentException("Invalid query: no property " + name);
            return v;
        }

        static bool Matches(object value, string op, object literal)
        {
            if (literal == null || value == null) return (op == "=") == (literal == null && value == null);
            int cmp;
            if (literal is bool) cmp = Convert.ToBoolean(value).CompareTo((bool)literal);
            else if (literal is decimal) cmp = Convert.ToDecimal(value, CultureInfo.InvariantCulture).CompareTo((decimal)literal);
            else cmp = string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), (string)literal, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case "=": return cmp == 0;
                case "<": return cmp < 0;
                case ">": return cmp > 0;
                case "<=": return cmp <= 0;
                case ">=": return cmp >= 0;
                default: return cmp != 0;
            }
        }
    }
}
