// Stand-in for Mono.Data.Sqlite (the SQLite provider Unity ships), handing each call on to Microsoft.Data.Sqlite.
using System;
using System.Data;

namespace Mono.Data.Sqlite
{
    public class SqliteConnection : IDisposable
    {
        internal readonly Microsoft.Data.Sqlite.SqliteConnection vInner;

        // takes Mono's "URI=file:path" or "Data Source=path"
        public SqliteConnection(string connectionString)
        {
            string cs = connectionString.Trim();
            if (cs.StartsWith("URI=file:", StringComparison.OrdinalIgnoreCase)) cs = "Data Source=" + cs.Substring(9);
            vInner = new Microsoft.Data.Sqlite.SqliteConnection(cs);
        }
        public ConnectionState State { get { return vInner.State; } }
        public void Open() { vInner.Open(); }
        public void Close() { vInner.Close(); }
        public SqliteCommand CreateCommand() { return new SqliteCommand(vInner.CreateCommand()); }
        public void Dispose() { vInner.Dispose(); }
    }

    public class SqliteCommand : IDisposable
    {
        private readonly Microsoft.Data.Sqlite.SqliteCommand vInner;
        internal SqliteCommand(Microsoft.Data.Sqlite.SqliteCommand inner) { vInner = inner; }
        public SqliteCommand(string sql, SqliteConnection connection) { vInner = connection.vInner.CreateCommand(); vInner.CommandText = sql; }
        public string CommandText { get { return vInner.CommandText; } set { vInner.CommandText = value; } }
        public SqliteDataReader ExecuteReader() { return new SqliteDataReader(vInner.ExecuteReader()); }
        public int ExecuteNonQuery() { return vInner.ExecuteNonQuery(); }
        public object ExecuteScalar() { return vInner.ExecuteScalar(); }
        public void Dispose() { vInner.Dispose(); }
    }

    public class SqliteDataReader : IDisposable
    {
        private readonly Microsoft.Data.Sqlite.SqliteDataReader vInner;
        internal SqliteDataReader(Microsoft.Data.Sqlite.SqliteDataReader inner) { vInner = inner; }
        public bool HasRows { get { return vInner.HasRows; } }
        public int FieldCount { get { return vInner.FieldCount; } }
        public bool IsClosed { get { return vInner.IsClosed; } }
        public object this[string name] { get { return vInner[name]; } }
        public object this[int index] { get { return vInner[index]; } }
        public bool Read() { return vInner.Read(); }
        public void Close() { vInner.Close(); }
        public void Dispose() { vInner.Dispose(); }
        public string GetName(int i) { return vInner.GetName(i); }
        public Type GetFieldType(int i) { return vInner.GetFieldType(i); }
        public int GetOrdinal(string name) { return vInner.GetOrdinal(name); }
        public bool IsDBNull(int i) { return vInner.IsDBNull(i); }
        public bool GetBoolean(int i) { return vInner.GetBoolean(i); }
        public string GetString(int i) { return vInner.GetString(i); }
        public int GetInt32(int i) { return vInner.GetInt32(i); }
        public long GetInt64(int i) { return vInner.GetInt64(i); }
        public float GetFloat(int i) { return vInner.GetFloat(i); }
        public double GetDouble(int i) { return vInner.GetDouble(i); }
        public object GetValue(int i) { return vInner.GetValue(i); }
    }
}
