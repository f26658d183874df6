// Replacement for the maker's yuan.YuanMemoryDB library: in-memory tables of named text columns.
// The server sends them, the client reads and edits them, and sends them back to be saved.
using System.Collections;
using System.Collections.Generic;

namespace yuan.YuanMemoryDB
{
	public class YuanColumn
	{
		public string ColumnName;
		public string YuanColumnText;
		public YuanColumn(string name, string text) { ColumnName = name; YuanColumnText = text ?? ""; }
	}

	/// <summary>One row: columns by name, in the order they were first used. A column read or
	/// written for the first time is created empty.</summary>
	public class YuanRow : IEnumerable<YuanColumn>
	{
		readonly List<YuanColumn> cols = new List<YuanColumn>();
		readonly Dictionary<string, YuanColumn> byName = new Dictionary<string, YuanColumn>();

		public YuanColumn this[string name]
		{
			get
			{
				YuanColumn c;
				if (!byName.TryGetValue(name, out c))
				{
					byName[name] = c = new YuanColumn(name, "");
					cols.Add(c);
				}
				return c;
			}
		}

		internal bool Has(string name, string text) { YuanColumn c; return byName.TryGetValue(name, out c) && c.YuanColumnText == text; }

		/// <summary>A separate copy of the row: editing it leaves this row unchanged.</summary>
		public YuanRow CopyTo()
		{
			YuanRow r = new YuanRow();
			foreach (YuanColumn c in cols) r[c.ColumnName].YuanColumnText = c.YuanColumnText;
			return r;
		}

		public IEnumerator<YuanColumn> GetEnumerator() { return cols.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>A named table keyed by one column. IsUpdate is true while a request that fills or
	/// saves the table waits for the server's answer.</summary>
	public class YuanTable
	{
		public string TableName;
		public string Key;
		public bool IsUpdate;
		public List<YuanRow> Rows = new List<YuanRow>();

		public YuanTable(string tableName, string key) { TableName = tableName; Key = key; }

		public int Count { get { return Rows.Count; } }
		public void Add(YuanRow row) { Rows.Add(row); }
		public void Clear() { Rows.Clear(); }

		/// <summary>The first row whose column equals the value, or null.</summary>
		public YuanRow SelectRowEqual(string column, string value)
		{
			foreach (YuanRow r in Rows) if (r.Has(column, value)) return r;
			return null;
		}

		public YuanRow SelectRow(string column, string value) { return SelectRowEqual(column, value); }

		public YuanRow[] SelectRowsEqual(string column, string value)
		{
			return Rows.FindAll(r => r.Has(column, value)).ToArray();
		}
	}
}
