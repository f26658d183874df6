// Stand-in for the game's server: reads its tables from CSV files (header line of column names,
// then one row a line; a value in double quotes may hold commas). The file name is the table name
// and its first column the key.
using System.Collections.Generic;
using System.IO;
using System.Text;
using yuan.YuanMemoryDB;

namespace GameServer
{
	public static class Csv
	{
		public static YuanTable Load(string path)
		{
			string[] lines = File.ReadAllLines(path, Encoding.UTF8);
			List<string> head = Split(lines[0]);
			YuanTable t = new YuanTable(Path.GetFileNameWithoutExtension(path), head[0]);
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i].Trim() == "") continue;
				List<string> v = Split(lines[i]);
				YuanRow row = new YuanRow();
				for (int c = 0; c < head.Count; c++) row[head[c]].YuanColumnText = c < v.Count ? v[c] : "";
				t.Add(row);
			}
			return t;
		}

		static List<string> Split(string line)
		{
			List<string> l = new List<string>();
			StringBuilder b = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char ch = line[i];
				if (ch == '"') { if (quoted && i + 1 < line.Length && line[i + 1] == '"') { b.Append('"'); i++; } else quoted = !quoted; }
				else if (ch == ',' && !quoted) { l.Add(b.ToString()); b.Clear(); }
				else b.Append(ch);
			}
			l.Add(b.ToString());
			return l;
		}
	}
}
