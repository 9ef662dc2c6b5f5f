// Stand-in for a command and data reader of a SQL Server / Access / DB2 / Oracle provider. The SQL
// runs on the SQLite file of StubConnection (SQLite reads [bracketed] names as SQL Server does).
// master.dbo.sysdatabases is a table holding the names of the .db files of the server folder.
// The key-info schema table gets SQL Server's IsIdentity: INTEGER PRIMARY KEY AUTOINCREMENT or an
// IDENTITY in the declared type (e.g. "int IDENTITY(1,1)", shown as DataTypeName "int"); type names
// are in lower case, as SQL Server gives them.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    /// <summary>
    /// Every member passes straight through to an SQLite command or reader. The differences from
    /// SqlCommand are the sysdatabases rewrite in Ready, parameters that are SQLite ones,
    /// transactions that must be SqliteTransaction, and the schema table reshaped by
    /// StubDataReader.
    /// </summary>
    public class StubCommand : DbCommand
    {
        readonly SqliteCommand inner = new SqliteCommand();
        StubConnection connection;
        static readonly Regex SysDatabases = new Regex(@"\[?master\]?\.\[?dbo\]?\.\[?sysdatabases\]?", RegexOptions.IgnoreCase);

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        /// <summary>
        /// A plain property that starts false, whereas SqlCommand reports DesignTimeVisible as true
        /// until it is set otherwise.
        /// </summary>
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }
        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (StubConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        /// <summary>
        /// Gives an SqliteParameter, not the SqlParameter that SqlCommand.CreateParameter returns.
        /// </summary>
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override int ExecuteNonQuery() { return Ready().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Ready().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return new StubDataReader(Ready().ExecuteReader(behavior)); }

        /// <summary>Hands the text to SQLite, first filling temp.sysdatabases when the SQL reads it.</summary>
        SqliteCommand Ready()
        {
            inner.CommandText = CommandText;
            if (CommandText == null || !SysDatabases.IsMatch(CommandText)) return inner;
            var fill = connection.Inner.CreateCommand();
            fill.CommandText = "CREATE TEMP TABLE IF NOT EXISTS sysdatabases (name TEXT); DELETE FROM temp.sysdatabases";
            fill.ExecuteNonQuery();
            fill.CommandText = "INSERT INTO temp.sysdatabases (name) VALUES (@name)";
            var p = fill.Parameters.Add("@name", DbType.String);
            foreach (string f in Directory.GetFiles(connection.Folder, "*.db"))
            {
                p.Value = Path.GetFileNameWithoutExtension(f);
                fill.ExecuteNonQuery();
            }
            // SQL Server never rewrites the text. Here each bracketed or bare spelling of
            // master.dbo.sysdatabases is swapped for temp.sysdatabases, which has just been
            // emptied and refilled from the folder's .db files.
            inner.CommandText = SysDatabases.Replace(CommandText, "temp.sysdatabases");
            return inner;
        }
    }

    /// <summary>Passes SQLite's reader through; only the schema table is put in SQL Server's shape.</summary>
    public class StubDataReader : DbDataReader
    {
        readonly SqliteDataReader r;
        internal StubDataReader(SqliteDataReader reader) { r = reader; }

        public override DataTable GetSchemaTable()
        {
            DataTable t = r.GetSchemaTable();
            if (t == null) return null;
            t.Columns.Add("IsIdentity", typeof(bool));
            foreach (DataRow row in t.Rows)
            {
                string type = row["DataTypeName"].ToString().ToLowerInvariant();
                bool identity = Regex.IsMatch(type, @"\bidentity\b");
                row["DataTypeName"] = Regex.Replace(type, @"\s*\bidentity\b.*$", "");
                identity |= true.Equals(row["IsAutoIncrement"]);
                row["IsIdentity"] = identity;
                row["IsAutoIncrement"] = identity;
            }
            return t;
        }

        public override int Depth { get { return r.Depth; } }
        public override int FieldCount { get { return r.FieldCount; } }
        public override bool HasRows { get { return r.HasRows; } }
        public override bool IsClosed { get { return r.IsClosed; } }
        public override int RecordsAffected { get { return r.RecordsAffected; } }
        public override object this[int i] { get { return r[i]; } }
        public override object this[string name] { get { return r[name]; } }
        public override void Close() { r.Close(); }
        public override bool NextResult() { return r.NextResult(); }
        public override bool Read() { return r.Read(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override string GetName(int i) { return r.GetName(i); }
        public override int GetOrdinal(string name) { return r.GetOrdinal(name); }
        public override string GetDataTypeName(int i) { return r.GetDataTypeName(i); }
        public override Type GetFieldType(int i) { return r.GetFieldType(i); }
        public override object GetValue(int i) { return r.GetValue(i); }
        public override int GetValues(object[] values) { return r.GetValues(values); }
        public override bool IsDBNull(int i) { return r.IsDBNull(i); }
        public override bool GetBoolean(int i) { return r.GetBoolean(i); }
        public override byte GetByte(int i) { return r.GetByte(i); }
        public override long GetBytes(int i, long o, byte[] b, int bo, int n) { return r.GetBytes(i, o, b, bo, n); }
        public override char GetChar(int i) { return r.GetChar(i); }
        public override long GetChars(int i, long o, char[] b, int bo, int n) { return r.GetChars(i, o, b, bo, n); }
        public override DateTime GetDateTime(int i) { return r.GetDateTime(i); }
        public override decimal GetDecimal(int i) { return r.GetDecimal(i); }
        public override double GetDouble(int i) { return r.GetDouble(i); }
        public override float GetFloat(int i) { return r.GetFloat(i); }
        public override Guid GetGuid(int i) { return r.GetGuid(i); }
        public override short GetInt16(int i) { return r.GetInt16(i); }
        public override int GetInt32(int i) { return r.GetInt32(i); }
        public override long GetInt64(int i) { return r.GetInt64(i); }
        public override string GetString(int i) { return r.GetString(i); }
    }
}
