using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using SoltiLib;
using JetEngine;
using MySqlConnector;

namespace SoltiSQL
{
    /// <summary>
    /// Access to the SODA database. A connection string that names the Jet OLE DB provider goes
    /// to the Access database file, any other one to a MySQL server. Queries open the connection
    /// when it is closed and leave it open until Close.
    /// </summary>
    public class LibSQL
    {
        protected string m_ErrorMsg = "";
        protected string m_ConnectionString = null;
        DbConnection m_Conn = null;
        bool m_Jet = true;

        public string ErrorMsg { get { return m_ErrorMsg; } }

        public static string GetConnectionOledb4(string FileName)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FileName;
        }

        public void SetConnexionString(string Connection)
        {
            Close();
            m_ConnectionString = Connection;
        }

        string Connection
        {
            get { return m_ConnectionString ?? CConfig.Connection ?? GetConnectionOledb4(".\\GSM.mdb"); }
        }

        public bool IsACCESS()
        {
            return Jet.IsJet(Connection);
        }

        public bool GetConnexionMySQL()
        {
            return !IsACCESS();
        }

        public int Open(string Connection = null)
        {
            if (Connection != null) SetConnexionString(Connection);
            if (m_Conn != null && m_Conn.State == ConnectionState.Open) return 0;
            try
            {
                m_Jet = IsACCESS();
                if (m_Jet) m_Conn = Jet.Connect(this.Connection);
                else
                {
                    m_Conn = new MySqlConnection(this.Connection);
                    m_Conn.Open();
                }
                return 0;
            }
            catch (Exception ex)
            {
                m_Conn = null;
                m_ErrorMsg = ex.Message;
                return 1;
            }
        }

        public void Close()
        {
            if (m_Conn != null) m_Conn.Close();
            m_Conn = null;
        }

        DbConnection Conn
        {
            get
            {
                if (Open() != 0) throw new Exception(m_ErrorMsg);
                return m_Conn;
            }
        }

        protected DbDataReader Reader(string sql)
        {
            DbConnection c = Conn;
            if (m_Jet) return Jet.ExecuteReader(c, sql);
            DbCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Runs a statement and lets its error through.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            DbConnection c = Conn;
            if (m_Jet) return Jet.ExecuteNonQuery(c, sql);
            DbCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs a statement: 0 when it worked, else 1 with the message in ErrorMsg.
        /// </summary>
        public int NonQuery(string sql)
        {
            try
            {
                ExecuteNonQuery(sql);
                return 0;
            }
            catch (Exception ex)
            {
                m_ErrorMsg = ex.Message + "\r\n" + sql;
                return 1;
            }
        }

        /// <summary>
        /// The command of a request whose ? marks take the Values, in order, as parameters.
        /// </summary>
        DbCommand Command(string sql, object[] Values)
        {
            DbCommand cmd = Conn.CreateCommand();
            cmd.CommandText = m_Jet ? Jet.Translate(sql) : sql;
            foreach (object value in Values)
            {
                DbParameter p = cmd.CreateParameter();
                p.Value = value ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        DbDataReader Reader(DbCommand Command)
        {
            return m_Jet ? new JetDataReader(Command.ExecuteReader()) : Command.ExecuteReader();
        }

        /// <summary>
        /// Runs a statement whose values are parameters, each written ? in the text, in order: 0
        /// when it worked, else 1 with the message in ErrorMsg.
        /// </summary>
        public int NonQuery(string sql, params object[] Values)
        {
            try
            {
                Command(sql, Values).ExecuteNonQuery();
                return 0;
            }
            catch (Exception ex)
            {
                m_ErrorMsg = ex.Message + "\r\n" + sql;
                return 1;
            }
        }

        /// <summary>
        /// All the values of all the rows, one row after the other; null on error.
        /// </summary>
        public List<object> ExecuteReader(string sql)
        {
            return EmptyAsText(Read(sql, int.MaxValue, int.MaxValue));
        }

        /// <summary>
        /// The values of the first row, empty when there is none; null on error. The ? marks of
        /// the request take the Values, in order.
        /// </summary>
        public List<object> ExecReadLine(string sql, params object[] Values)
        {
            return EmptyAsText(Read(sql, 1, int.MaxValue, Values));
        }

        /// <summary>
        /// An empty field gives an empty text: the callers read these values as strings.
        /// </summary>
        static List<object> EmptyAsText(List<object> list)
        {
            if (list != null)
                for (int i = 0; i < list.Count; i++)
                    if (list[i] == DBNull.Value) list[i] = "";
            return list;
        }

        List<object> Read(string sql, int maxRows, int maxCols, params object[] Values)
        {
            List<object> list = new List<object>();
            try
            {
                using (DbDataReader r = Values.Length == 0 ? Reader(sql) : Reader(Command(sql, Values)))
                {
                    int rows = 0;
                    while (rows++ < maxRows && r.Read())
                        for (int i = 0; i < r.FieldCount && i < maxCols; i++)
                            list.Add(r.GetValue(i));
                }
                return list;
            }
            catch (Exception ex)
            {
                m_ErrorMsg = ex.Message + "\r\n" + sql;
                return null;
            }
        }

        /// <summary>
        /// The first column of every row as text; null when there is no row.
        /// </summary>
        public List<string> ExecReadStringColumn(string sql)
        {
            List<string> list = GetMyStringList(sql);
            return list.Count == 0 ? null : list;
        }

        public List<string> GetMyStringList(string sql)
        {
            List<string> list = new List<string>();
            List<object> values = Read(sql, int.MaxValue, 1);
            if (values != null)
                foreach (object o in values) list.Add(Tools.ConvToString(o));
            return list;
        }

        public List<object> GetMyListObject(string sql)
        {
            return ExecReadLine(sql) ?? new List<object>();
        }

        public List<object> GetMyListObjectB(string sql)
        {
            return GetMyListObject(sql);
        }

        /// <summary>
        /// The first value of the first row, or null. Silent skips the error message. The ? marks
        /// of the request take the Values, in order.
        /// </summary>
        public object GetValue(string sql, bool Silent, params object[] Values)
        {
            List<object> values = Read(sql, 1, 1, Values);
            if (values == null && !Silent) Error();
            if (values == null || values.Count == 0 || values[0] == DBNull.Value) return null;
            return values[0];
        }

        public int GetCount(string Table)
        {
            return Tools.ConvToInt(GetValue("SELECT COUNT(*) FROM " + Table, true));
        }

        public int GetMaxID(string Table)
        {
            return Tools.ConvToInt(GetValue("SELECT MAX(ID) FROM " + Table, true));
        }

        public object[] GetFromLabel(string Table, string Value, string Label)
        {
            return Row("SELECT * FROM " + Table + " WHERE " + Label + " = '" + Value.Replace("'", "''") + "'");
        }

        public object[] GetFromLabelInt(string Table, int Value, string Label)
        {
            return Row("SELECT * FROM " + Table + " WHERE " + Label + " = " + Value.ToString());
        }

        object[] Row(string sql)
        {
            List<object> row = ExecReadLine(sql);
            return row == null || row.Count == 0 ? null : row.ToArray();
        }

        public List<string> GetColumnsFromDB(string Table)
        {
            List<string> names = new List<string>();
            try
            {
                using (DbDataReader r = Reader("SELECT * FROM " + Table + " WHERE 1=0"))
                    for (int i = 0; i < r.FieldCount; i++) names.Add(r.GetName(i));
            }
            catch (Exception ex)
            {
                m_ErrorMsg = ex.Message;
            }
            return names;
        }

        public List<string> GetColumnsNameFromTable(string Table, char Base = 'A')
        {
            return GetColumnsFromDB(Table);
        }

        public bool CheckTableExistance(string Table)
        {
            try
            {
                using (DbDataReader r = Reader("SELECT * FROM " + Table + " WHERE 1=0")) return true;
            }
            catch (Exception ex)
            {
                m_ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The key column that starts a CREATE TABLE.
        /// </summary>
        public string CreateTableBegin(char Type)
        {
            return CreateTableBegin2("ID", Type);
        }

        public string CreateTableBegin2(string Name, char Type)
        {
            if (IsACCESS()) return Name + " AUTOINCREMENT PRIMARY KEY";
            return Name + " INT NOT NULL AUTO_INCREMENT PRIMARY KEY";
        }

        public int DropTable(string Table)
        {
            return NonQuery("DROP TABLE " + Table);
        }

        public int Delete(string Table, uint ID)
        {
            return NonQuery("DELETE FROM " + Table + " WHERE ID=" + ID.ToString());
        }

        /// <summary>
        /// Fills the table with the rows of the request, whose ? marks take the Values: 0 when it
        /// worked, else 1.
        /// </summary>
        public int LoadTable(string sql, DataTable Table, params object[] Values)
        {
            try
            {
                using (DbDataReader r = Values.Length == 0 ? Reader(sql) : Reader(Command(sql, Values)))
                {
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        string name = r.GetName(i);
                        while (Table.Columns.Contains(name)) name += "_";
                        Table.Columns.Add(name, r.GetFieldType(i) ?? typeof(object));
                    }
                    object[] values = new object[r.FieldCount];
                    while (r.Read())
                    {
                        r.GetValues(values);
                        for (int i = 0; i < values.Length; i++)
                            values[i] = Cast(values[i], Table.Columns[i].DataType);
                        Table.Rows.Add(values);
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                m_ErrorMsg = ex.Message + "\r\n" + sql;
                return 1;
            }
        }

        static object Cast(object value, Type type)
        {
            if (value == null || value == DBNull.Value || type.IsInstanceOfType(value)) return value ?? DBNull.Value;
            try { return Convert.ChangeType(value, type); }
            catch { return DBNull.Value; }
        }

        public void FillComboBox(ComboBox CB, string sql)
        {
            FillComboBox2(CB, sql, true);
        }

        public void FillComboBox2(ComboBox CB, string sql, bool Clear)
        {
            if (Clear) CB.Items.Clear();
            foreach (string s in GetMyStringList(sql)) CB.Items.Add(s);
        }

        public void Error()
        {
            Local.MsgBox(m_ErrorMsg);
        }

        public void Error(int Err)
        {
            if (Err != 0) Error();
        }
    }
}
