// Stand-in for the vendor server's database: the company's tables held in memory, seeded from HJServerData/data.xml beside the exe.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace HJServer
{
    /// <summary>
    /// The server's data: named tables of ';' rows in wire order (column 0 = ID), each with a version
    /// that goes up on every change, plus the company record and its parameters (name/value).
    /// </summary>
    public class Store
    {
        public class Table
        {
            public string Name;
            public string[] Cols;
            public List<string[]> Rows = new List<string[]>();
            public int Version = 1;
            int nextId = 1;

            public int Col(string name)
            {
                int i = Array.IndexOf(Cols, name);
                if (i < 0) throw new ArgumentException(Name + " has no column " + name);
                return i;
            }
            public string[] Find(string id) { return Rows.FirstOrDefault(r => r[0] == id); }
            public IEnumerable<string[]> Where(string col, string value) { int i = Col(col); return Rows.Where(r => r[i] == value).ToList(); }
            public string Get(string[] row, string col) { return row[Col(col)]; }
            public void Set(string[] row, string col, string value) { row[Col(col)] = value ?? ""; }

            /// <summary>Adds a row from values in column order (without ID); returns the row with its new ID.</summary>
            public string[] Add(params string[] values)
            {
                var row = new string[Cols.Length];
                for (int i = 1; i < row.Length; i++) row[i] = i - 1 < values.Length ? (values[i - 1] ?? "") : "";
                row[0] = (nextId++).ToString();
                Rows.Add(row);
                Version++;
                return row;
            }
            public void Load(string line)
            {
                var row = line.Split(';').Concat(Enumerable.Repeat("", Cols.Length)).Take(Cols.Length).ToArray();
                Rows.Add(row);
                int id; if (int.TryParse(row[0], out id) && id >= nextId) nextId = id + 1;
            }
            public bool Delete(string id) { Version++; return Rows.RemoveAll(r => r[0] == id) > 0; }
            public string Line(string[] row) { return string.Join(";", row); }
        }

        public Dictionary<string, Table> Tables = new Dictionary<string, Table>();
        public Dictionary<string, string> Params = new Dictionary<string, string>();
        public string Folder;

        public Table this[string name] { get { return Tables[name]; } }
        public string P(string key) { string v; return Params.TryGetValue(key, out v) ? v : ""; }

        /// <summary>
        /// data.xml: &lt;data&gt;&lt;params a="v" .../&gt;&lt;table name="n" cols="ID;..."&gt;&lt;r&gt;1;...&lt;/r&gt;&lt;/table&gt;...&lt;/data&gt;
        /// </summary>
        public static Store Load(string file)
        {
            var s = new Store { Folder = Path.GetDirectoryName(Path.GetFullPath(file)) };
            var x = XDocument.Load(file).Root;
            foreach (var a in x.Element("params").Attributes()) s.Params[a.Name.LocalName] = a.Value;
            foreach (var t in x.Elements("table"))
            {
                var tb = new Table { Name = (string)t.Attribute("name"), Cols = ((string)t.Attribute("cols")).Split(';') };
                foreach (var r in t.Elements("r")) tb.Load(r.Value);
                s.Tables[tb.Name] = tb;
            }
            return s;
        }

        public static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
    }
}
