// Stand-in for a connection to a SQL Server / Access / DB2 / Oracle database: each database is the
// SQLite file <folder>/<name>.db, opened through Debian's Mono.Data.Sqlite.
//   folder = Server (else Data Source); name = Initial Catalog (else Database).
//   With no name: a folder that exists is the server itself (SQL Server without a catalog, master),
//   otherwise the data source is a file path (Access "x/demo.mdb", Oracle "x/orcl") -> x/demo.db.
// Open fails when the folder or the .db file is missing; it creates a missing .db file only when the
// connection string says Create=true.
// GetSchema("Tables") answers in SQL Server's shape: TABLE_CATALOG, TABLE_SCHEMA (dbo), TABLE_NAME,
// TABLE_TYPE (BASE TABLE / VIEW).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    public class StubConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        string connectionString = "", folder = "", name;

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }
        public override string Database { get { return name ?? "master"; } }
        public override string DataSource { get { return folder; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        /// <summary>The server folder whose .db files are the databases.</summary>
        internal string Folder { get { return folder; } }

        public override void Open()
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string src = Key(b, "Server") ?? Key(b, "Data Source") ?? "";
            name = Key(b, "Initial Catalog") ?? Key(b, "Database");
            folder = src;
            if (name == null && !Directory.Exists(src))
            {
                folder = Path.GetDirectoryName(Path.GetFullPath(src));
                name = Path.GetFileNameWithoutExtension(src);
            }
            if (!Directory.Exists(folder))
                throw new SqliteException("Server not found: " + src);
            string file = name == null ? ":memory:" : Path.Combine(folder, name + ".db");
            if (name != null && !File.Exists(file) && !string.Equals(Key(b, "Create"), "true", StringComparison.OrdinalIgnoreCase))
                throw new SqliteException("Cannot open database \"" + name + "\": " + file + " does not exist");
            Inner.ConnectionString = "Data Source=" + file;
            Inner.Open();
        }

        static string Key(DbConnectionStringBuilder b, string key)
        {
            object v;
            return b.TryGetValue(key, out v) && v.ToString().Length > 0 ? v.ToString() : null;
        }

        public override void Close() { Inner.Close(); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new StubCommand { Connection = this }; }

        public override DataTable GetSchema() { return Inner.GetSchema(); }
        public override DataTable GetSchema(string collectionName) { return GetSchema(collectionName, null); }
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
                return Inner.GetSchema(collectionName, restrictionValues);
            var t = new DataTable("Tables");
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
                t.Columns.Add(c);
            var cmd = Inner.CreateCommand();
            cmd.CommandText = "SELECT name, type FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!' ORDER BY name";
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    object[] row = { Database, "dbo", r.GetString(0), r.GetString(1) == "table" ? "BASE TABLE" : "VIEW" };
                    bool keep = true;
                    for (int i = 0; restrictionValues != null && i < restrictionValues.Length && i < row.Length; i++)
                        keep &= restrictionValues[i] == null || string.Equals(restrictionValues[i], (string)row[i], StringComparison.OrdinalIgnoreCase);
                    if (keep) t.Rows.Add(row);
                }
            return t;
        }
    }
}
