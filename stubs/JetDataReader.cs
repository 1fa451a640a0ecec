// Part of the Jet engine stand-in (see Jet.cs): reads SQLite rows as the Jet provider gives
// them. Integers come back as Int32 and DATE columns as dates, whatever text they hold.
using System;
using System.Collections;
using System.Data.Common;
using System.Globalization;

namespace JetEngine
{
    public class JetDataReader : DbDataReader
    {
        static readonly string[] DateFormats = {
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy/MM/dd HH:mm:ss", "yyyy/MM/dd",
            "dd/MM/yyyy HH:mm:ss", "dd/MM/yyyy HH:mm", "dd/MM/yyyy", "dd/MM/yy" };
        readonly DbDataReader m_Reader;

        public JetDataReader(DbDataReader reader)
        {
            m_Reader = reader;
        }

        bool IsDate(int i)
        {
            string t = m_Reader.GetDataTypeName(i).ToUpperInvariant();
            return t == "DATE" || t == "DATETIME";
        }

        public override Type GetFieldType(int i)
        {
            if (IsDate(i)) return typeof(DateTime);
            Type t = m_Reader.GetFieldType(i);
            return t == typeof(long) ? typeof(int) : t;
        }

        public override object GetValue(int i)
        {
            if (m_Reader.IsDBNull(i)) return DBNull.Value;
            if (IsDate(i))
            {
                object o;
                try { o = m_Reader.GetValue(i); }
                catch (FormatException) { o = m_Reader.GetString(i); }
                if (o is DateTime) return o;
                DateTime d;
                string s = Convert.ToString(o, CultureInfo.InvariantCulture).Trim();
                if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
                if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
                // A DATE or DATETIME column whose text fits neither DateFormats nor the current
                // culture reads as DBNull here, and IsDBNull then reports it as null. Jet stores
                // Date/Time values as numbers, so its reader has no such text to fail on.
                return DBNull.Value;
            }
            object v = m_Reader.GetValue(i);
            // A SQLite value outside the Int32 range wraps silently here, whereas a Jet Long
            // Integer column cannot hold such a value.
            if (v is long) return unchecked((int)(long)v);
            return v;
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int FieldCount { get { return m_Reader.FieldCount; } }
        public override bool HasRows { get { return m_Reader.HasRows; } }
        public override bool IsClosed { get { return m_Reader.IsClosed; } }
        public override int RecordsAffected { get { return m_Reader.RecordsAffected; } }
        public override int Depth { get { return m_Reader.Depth; } }
        public override bool Read() { return m_Reader.Read(); }
        public override bool NextResult() { return m_Reader.NextResult(); }
        public override void Close() { m_Reader.Close(); }
        public override string GetName(int i) { return m_Reader.GetName(i); }
        public override int GetOrdinal(string name) { return m_Reader.GetOrdinal(name); }
        public override string GetDataTypeName(int i) { return m_Reader.GetDataTypeName(i); }
        public override bool IsDBNull(int i) { return GetValue(i) == DBNull.Value; }
        public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public override Guid GetGuid(int i) { return m_Reader.GetGuid(i); }
        public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override string GetString(int i) { return Convert.ToString(GetValue(i)); }
        public override long GetBytes(int i, long o, byte[] b, int bo, int l) { return m_Reader.GetBytes(i, o, b, bo, l); }
        public override long GetChars(int i, long o, char[] b, int bo, int l) { return m_Reader.GetChars(i, o, b, bo, l); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
    }
}
