// Stand-in for the Jet/Access provider of System.Data.OleDb, which Mono does not implement.
// Compiled into the Tordalio assembly, so these types win over System.Data's; they hand the
// queries of SqlDataBase on to SQLite through Mono.Data.Sqlite. The connection string's
// Data Source names the SQLite file (built from Tordalio/App_Data/tordalio.sql).
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>Read-only connection to the SQLite file named by Data Source.</summary>
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            var jet = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Only Data Source is read from the connection string, and the SQLite file is always
            // opened read-only and must exist. The library's OleDbConnection hands the whole
            // string, Provider included, to the provider it names.
            Sqlite = new SqliteConnection("Data Source=" + jet["Data Source"] + ";Version=3;Read Only=True;FailIfMissing=True");
        }

        public void Open()
        {
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public sealed class OleDbCommand
    {
        readonly string text;
        readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            text = cmdText;
            this.connection = connection;
        }

        public OleDbDataReader ExecuteReader()
        {
            var cmd = new SqliteCommand(text, connection.Sqlite);
            return new OleDbDataReader(cmd, cmd.ExecuteReader());
        }
    }

    /// <summary>
    /// Reader that reports the field types by the columns' declared SQLite types, as Jet would:
    /// INTEGER/INT -> Int32, REAL/DOUBLE -> Double, TEXT -> String, BOOLEAN/BIT -> Boolean, DATETIME -> DateTime.
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        readonly SqliteCommand cmd;
        readonly SqliteDataReader r;

        internal OleDbDataReader(SqliteCommand cmd, SqliteDataReader reader)
        {
            this.cmd = cmd;
            r = reader;
        }

        public override Type GetFieldType(int i)
        {
            switch ((r.GetDataTypeName(i) ?? "").ToUpperInvariant())
            {
                case "INTEGER": case "INT": return typeof(int);
                case "REAL": case "DOUBLE": return typeof(double);
                case "TEXT": return typeof(string);
                case "BOOLEAN": case "BIT": return typeof(bool);
                case "DATETIME": return typeof(DateTime);
            }
            // expressions without a declared type: by the value SQLite holds
            Type t = r.GetFieldType(i);
            return t == typeof(long) ? typeof(int) : t;
        }

        public override object GetValue(int i)
        {
            if (r.IsDBNull(i))
            {
                return DBNull.Value;
            }
            Type t = GetFieldType(i);
            object v = r.GetValue(i);
            return t == typeof(DateTime) && v is string ? DateTime.Parse((string)v, CultureInfo.InvariantCulture) : Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        public override int GetInt32(int i) { return (int)GetValue(i); }
        public override double GetDouble(int i) { return (double)GetValue(i); }
        public override string GetString(int i) { return (string)GetValue(i); }
        public override bool GetBoolean(int i) { return (bool)GetValue(i); }
        public override DateTime GetDateTime(int i) { return (DateTime)GetValue(i); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
        public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
        public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
        public override Guid GetGuid(int i) { return r.GetGuid(i); }
        public override long GetBytes(int i, long o, byte[] buf, int bo, int len) { return r.GetBytes(i, o, buf, bo, len); }
        public override long GetChars(int i, long o, char[] buf, int bo, int len) { return r.GetChars(i, o, buf, bo, len); }
        public override string GetDataTypeName(int i) { return r.GetDataTypeName(i); }
        public override string GetName(int i) { return r.GetName(i); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        public override bool IsDBNull(int i) { return r.IsDBNull(i); }
        public override int FieldCount { get { return r.FieldCount; } }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        /// <summary>
        /// Always 0 here, whatever the result.
        /// </summary>
        public override int Depth { get { return 0; } }
        public override bool Read() { return r.Read(); }
        public override bool NextResult() { return r.NextResult(); }
        public override DataTable GetSchemaTable() { return r.GetSchemaTable(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
            {
                values[i] = GetValue(i);
            }
            return n;
        }

        public override void Close()
        {
            r.Close();
            cmd.Dispose();
        }
    }
}
