/*
 * The program's connection to the project's database. The kind (DatabaseType) and the
 * connection string are held globally in PersistenceProperty; a data access takes its ADO.NET
 * provider from DbProviderFactories under the invariant name "EvleRen.Data." + kind, which the
 * program's config maps to the real provider of that kind.
 */
using System;
using System.Data;
using System.Data.Common;

namespace EvleRen.Data
{
    /// <summary>
    /// 数据库类型: SQL Server, Access(OleDb), DB2, Oracle
    /// </summary>
    public enum DatabaseType
    {
        ms,
        oledb,
        db2,
        orc
    }

    /// <summary>
    /// 当前使用的数据库类型和连接字符串
    /// </summary>
    public class PersistenceProperty
    {
        public static DatabaseType DatabaseType = DatabaseType.ms;
        public static string ConnectionString = string.Empty;
    }

    /// <summary>
    /// SQL语句及其参数对应的字段
    /// </summary>
    public class SqlStruct
    {
        public string SqlString = string.Empty;
        public ParamField[] ParamFields = new ParamField[0];
    }

    public class ParamField
    {
        public string ParamName;
        public string FieldName;
        public ParamField(string paramName, string fieldName)
        {
            ParamName = paramName;
            FieldName = fieldName;
        }
    }

    public interface IDataAccess
    {
        void Open();
        void Close();
        DataSet ExecuteDataset(string sql);
        IDataReader ExecuteReader(string sql);
    }

    public class DataAccessFactory
    {
        public static readonly DataAccessFactory instance = new DataAccessFactory();

        public IDataAccess CreateDataAccess()
        {
            return new DbDataAccess();
        }
    }

    internal class DbDataAccess : IDataAccess
    {
        internal DbConnection Connection;

        public void Open()
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory("EvleRen.Data." + PersistenceProperty.DatabaseType);
            Connection = factory.CreateConnection();
            Connection.ConnectionString = PersistenceProperty.ConnectionString;
            Connection.Open();
        }

        public void Close()
        {
            if (Connection != null)
                Connection.Close();
        }

        public DataSet ExecuteDataset(string sql)
        {
            DataSet ds = new DataSet();
            using (IDataReader reader = ExecuteReader(sql))
            {
                ds.Load(reader, LoadOption.OverwriteChanges, "Table");
            }
            return ds;
        }

        public IDataReader ExecuteReader(string sql)
        {
            DbCommand cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            return cmd.ExecuteReader();
        }
    }

    /// <summary>
    /// 数据库类型名称与DatabaseType的对应
    /// </summary>
    public class DBconfig
    {
        public static readonly DBconfig Instance = new DBconfig();

        /// <summary>
        /// 类型名称就是DatabaseType的名称, 空的或不认识的名称当作ms
        /// </summary>
        public DatabaseType GetDatabyName(string name)
        {
            if (string.IsNullOrEmpty(name) || !Enum.IsDefined(typeof(DatabaseType), name))
                return DatabaseType.ms;
            return (DatabaseType)Enum.Parse(typeof(DatabaseType), name);
        }
    }
}
