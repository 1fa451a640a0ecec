// Stand-in for the Microsoft Jet OLE DB engine (Access .mdb), which does not run here.
// It keeps the database in the same file (GSM.mdb) as an SQLite database through Mono's
// Mono.Data.Sqlite, and takes the Jet SQL that SODA sends as Access does: AUTOINCREMENT keys,
// SELECT TOP n, #date# literals, + joining text, FORMAT(x, 'yyyy/mm/dd'), ALTER COLUMN and
// sums of numbers written with a decimal comma.
// Its readers give Int32 integers and DATE columns as dates, as the Jet provider does.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JetEngine
{
    public static class Jet
    {
        /// <summary>
        /// True when the connection string names a Jet or ACE OLE DB provider.
        /// </summary>
        public static bool IsJet(string connectionString)
        {
            if (connectionString == null) return false;
            string s = connectionString.ToUpperInvariant();
            return s.Contains("MICROSOFT.JET.OLEDB") || s.Contains("MICROSOFT.ACE.OLEDB");
        }

        /// <summary>
        /// Opens the file named by "Data Source=" in the OLE DB connection string.
        /// </summary>
        public static DbConnection Connect(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source\s*=\s*([^;]+)", RegexOptions.IgnoreCase);
            if (!m.Success) throw new ArgumentException("Data Source missing: " + connectionString);
            string path = m.Groups[1].Value.Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path)) throw new FileNotFoundException("Database not found", path);
            SqliteConnection conn = new SqliteConnection("Data Source=" + path + ";Version=3;");
            conn.Open();
            return conn;
        }

        public static DbDataReader ExecuteReader(DbConnection conn, string sql)
        {
            // An open SQLite connection prepares with the columns it last read; reading the
            // schema first shows it the columns another connection added or dropped, as Jet does.
            DbCommand schema = conn.CreateCommand();
            schema.CommandText = "SELECT count(*) FROM sqlite_master";
            schema.ExecuteScalar();
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = Translate(sql);
            return new JetDataReader(cmd.ExecuteReader());
        }

        public static int ExecuteNonQuery(DbConnection conn, string sql)
        {
            Match m = Regex.Match(sql.Trim().TrimEnd(';'),
                @"^ALTER\s+TABLE\s+(\S+)\s+ALTER\s+COLUMN\s+(\[[^\]]+\]|`[^`]+`|\S+)\s+(.+)$",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
                return AlterColumn(conn, Unquote(m.Groups[1].Value), Unquote(m.Groups[2].Value), m.Groups[3].Value.Trim());
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = Translate(sql);
            return cmd.ExecuteNonQuery();
        }

        static string Unquote(string name)
        {
            return name.Trim('[', ']', '`', '"');
        }

        /// <summary>
        /// SQLite has no ALTER COLUMN: the table is rebuilt with the column's new type and its rows
        /// are copied over, as Access keeps them.
        /// </summary>
        static int AlterColumn(DbConnection conn, string table, string column, string type)
        {
            List<string> defs = new List<string>();
            List<string> names = new List<string>();
            bool found = false;
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")";
            using (DbDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    string name = r.GetString(1);
                    string decl = r.IsDBNull(2) ? "" : r.GetString(2);
                    bool pk = Convert.ToInt32(r.GetValue(5)) != 0;
                    if (string.Equals(name, column, StringComparison.OrdinalIgnoreCase))
                    {
                        decl = type;
                        found = true;
                    }
                    string q = "[" + name + "]";
                    names.Add(q);
                    defs.Add(pk ? q + " INTEGER PRIMARY KEY AUTOINCREMENT" : q + " " + decl);
                }
            }
            if (!found) throw new Exception("Column " + column + " not found in " + table);
            string cols = string.Join(", ", names);
            string tmp = "[" + table + "_jet_tmp]";
            string[] steps = {
                "CREATE TABLE " + tmp + " (" + string.Join(", ", defs) + ")",
                "INSERT INTO " + tmp + " (" + cols + ") SELECT " + cols + " FROM [" + table + "]",
                "DROP TABLE [" + table + "]",
                "ALTER TABLE " + tmp + " RENAME TO [" + table + "]" };
            using (DbTransaction tr = conn.BeginTransaction())
            {
                foreach (string s in steps)
                {
                    DbCommand c = conn.CreateCommand();
                    c.Transaction = tr;
                    c.CommandText = s;
                    c.ExecuteNonQuery();
                }
                tr.Commit();
            }
            return 0;
        }

        /// <summary>
        /// Rewrites Jet SQL into SQLite SQL. String literals are left as they are.
        /// </summary>
        public static string Translate(string sql)
        {
            string s = sql.Trim();
            s = Regex.Replace(s, @"\b(\w+)\s+(AUTOINCREMENT|COUNTER)(\s+PRIMARY\s+KEY)?",
                "$1 INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"#(\d{4}-\d{1,2}-\d{1,2}(?:\s+\d{1,2}:\d{2}(?::\d{2})?)?)#", "'$1'");
            s = TranslateFormat(s);
            s = JoinText(s);
            // Jet reads numbers kept as text with the French decimal comma: "120,5" sums as 120.5.
            s = Regex.Replace(s, @"\bSUM\s*\(\s*([^()]+?)\s*\)", "SUM(REPLACE($1, ',', '.'))", RegexOptions.IgnoreCase);
            Match top = Regex.Match(s, @"^SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                s = "SELECT " + top.Groups[1].Value + s.Substring(top.Length);
                s = s.TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[2].Value;
            }
            return s;
        }

        /// <summary>
        /// FORMAT(x, 'yyyy/mm/dd') becomes strftime('%Y/%m/%d', x).
        /// </summary>
        static string TranslateFormat(string s)
        {
            return Regex.Replace(s, @"\bFORMAT\s*\(\s*('(?:[^']|'')*'|[^,()]+)\s*,\s*'([^']*)'\s*\)", m =>
            {
                string f = m.Groups[2].Value;
                f = Regex.Replace(f, "yyyy", "%Y", RegexOptions.IgnoreCase);
                f = Regex.Replace(f, "yy", "%y", RegexOptions.IgnoreCase);
                f = Regex.Replace(f, "mm", "%m", RegexOptions.IgnoreCase);
                f = Regex.Replace(f, "dd", "%d", RegexOptions.IgnoreCase);
                f = Regex.Replace(f, "hh", "%H", RegexOptions.IgnoreCase);
                f = Regex.Replace(f, "nn", "%M", RegexOptions.IgnoreCase);
                f = Regex.Replace(f, "ss", "%S", RegexOptions.IgnoreCase);
                return "strftime('" + f + "', " + m.Groups[1].Value.Trim() + ")";
            }, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Access joins text with +: a + beside a string literal becomes ||. A + between numbers or
        /// columns stays an addition.
        /// </summary>
        static string JoinText(string s)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            bool lastWasLiteral = false;
            while (i < s.Length)
            {
                char c = s[i];
                if (c == '\'')
                {
                    int j = i + 1;
                    while (j < s.Length)
                    {
                        if (s[j] == '\'' && j + 1 < s.Length && s[j + 1] == '\'') j += 2;
                        else if (s[j] == '\'') break;
                        else j++;
                    }
                    sb.Append(s, i, Math.Min(j + 1, s.Length) - i);
                    i = j + 1;
                    lastWasLiteral = true;
                    continue;
                }
                if (c == '+')
                {
                    int k = i + 1;
                    while (k < s.Length && char.IsWhiteSpace(s[k])) k++;
                    bool nextIsLiteral = k < s.Length && s[k] == '\'';
                    sb.Append(lastWasLiteral || nextIsLiteral ? "||" : "+");
                    i++;
                    continue;
                }
                if (!char.IsWhiteSpace(c)) lastWasLiteral = false;
                sb.Append(c);
                i++;
            }
            return sb.ToString();
        }
    }
}
