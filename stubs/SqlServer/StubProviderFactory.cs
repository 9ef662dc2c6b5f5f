// Stand-in for the ADO.NET providers of the database servers the program speaks to (SQL Server,
// Access, DB2, Oracle), none of which runs here. The four invariant names EvleRen.Data.ms / .oledb /
// .db2 / .orc are pointed at this one factory by the test config and the start-with-stand-ins config;
// every database is an SQLite file (see StubConnection).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    public sealed class StubProviderFactory : DbProviderFactory
    {
        public static readonly StubProviderFactory Instance = new StubProviderFactory();

        public override DbConnection CreateConnection() { return new StubConnection(); }
        public override DbCommand CreateCommand() { return new StubCommand(); }
        public override DbDataAdapter CreateDataAdapter() { return new StubDataAdapter(); }
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
    }

    /// <summary>Fills DataSets through StubCommand; DbDataAdapter does the work.</summary>
    public class StubDataAdapter : DbDataAdapter
    {
    }
}
