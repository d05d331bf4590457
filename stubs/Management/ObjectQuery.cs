// Stands in for System.Management.ObjectQuery: holds the WQL text and parses SELECT cols FROM class [WHERE p op v [AND ...]].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string query) { QueryString = query; }
        public string QueryString { get; set; }

        internal string ClassName;
        internal string[] Columns;
        internal List<Tuple<string, string, object>> Conditions = new List<Tuple<string, string, object>>();

        internal void Parse()
        {
            // Only SELECT, FROM and comparisons joined by AND are understood, while WQL as real
            // WMI accepts it also has OR, NOT, LIKE, IS [NOT] NULL and parentheses.
            Match m = Regex.Match(QueryString ?? "", @"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)(?:\s+WHERE\s+(.+?))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) throw new ArgumentException("Invalid query: " + QueryString);
            string cols = m.Groups[1].Value.Trim();
            Columns = cols == "*" ? null : cols.Split(',').Select(c => c.Trim()).ToArray();
            ClassName = m.Groups[2].Value;
            Conditions.Clear();
            if (!m.Groups[3].Success) return;
            foreach (string term in Regex.Split(m.Groups[3].Value, @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                Match c = Regex.Match(term, @"^\s*(\w+)\s*(<>|!=|<=|>=|=|<|>)\s*(.+?)\s*$");
                if (!c.Success) throw new ArgumentException("Invalid query: " + QueryString);
                Conditions.Add(Tuple.Create(c.Groups[1].Value, c.Groups[2].Value, Literal(c.Groups[3].Value)));
            }
        }

        static object Literal(string v)
        {
            if (v.Length >= 2 && (v[0] == '\'' || v[0] == '"') && v[v.Length - 1] == v[0]) return v.Substring(1, v.Length - 2);
            if (string.Equals(v, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (string.Equals(v, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
            if (string.Equals(v, "NULL", StringComparison.OrdinalIgnoreCase)) return null;
            decimal d;
            if (decimal.TryParse(v, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d)) return d;
            throw new ArgumentException("Invalid query literal: " + v);
        }
    }
}
