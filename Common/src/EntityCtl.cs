/*
 * Reads the user tables of the current database (PersistenceProperty) and turns a table into an
 * EntityDefinition, through ADO.NET's schema collections only: GetSchema("Tables") for the
 * tables and a key-info schema table for the columns.
 */
using System.Collections;
using System.Data;
using System.Data.Common;
using EvleRen.Data;
using EvleRen.Data.Schema;

namespace EvleRen.Common
{
    public class EntityCtl
    {
        /// <summary>
        /// 数据库能否打开
        /// </summary>
        public static bool CanConntected
        {
            get
            {
                IDataAccess access = DataAccessFactory.instance.CreateDataAccess();
                try
                {
                    access.Open();
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    access.Close();
                }
            }
        }

        /// <summary>
        /// 用户表的名称
        /// </summary>
        public static ArrayList GetTables()
        {
            DbDataAccess access = (DbDataAccess)DataAccessFactory.instance.CreateDataAccess();
            try
            {
                access.Open();
                ArrayList tables = new ArrayList();
                foreach (DataRow row in access.Connection.GetSchema("Tables").Rows)
                {
                    // Oracle's provider names the column TYPE, with "User" for user tables
                    string type = row[row.Table.Columns.Contains("TABLE_TYPE") ? "TABLE_TYPE" : "TYPE"].ToString();
                    if (type == "BASE TABLE" || type == "TABLE" || type == "User")
                        tables.Add(row["TABLE_NAME"].ToString());
                }
                return tables;
            }
            finally
            {
                access.Close();
            }
        }

        /// <summary>
        /// 由数据库表生成实体定义: 一个表, 每列一个字段, 主键列作为Key
        /// </summary>
        public static EntityDefinition BuildEntity(string tablename, TableType tableType)
        {
            DbDataAccess access = (DbDataAccess)DataAccessFactory.instance.CreateDataAccess();
            DataTable columns;
            try
            {
                access.Open();
                DbCommand cmd = access.Connection.CreateCommand();
                // DB2 and Oracle take the plain name, SQL Server and Access the bracketed one
                bool plain = PersistenceProperty.DatabaseType == DatabaseType.db2 || PersistenceProperty.DatabaseType == DatabaseType.orc;
                cmd.CommandText = "SELECT * FROM " + (plain ? tablename : "[" + tablename + "]");
                using (DbDataReader reader = cmd.ExecuteReader(CommandBehavior.KeyInfo | CommandBehavior.SchemaOnly))
                {
                    columns = reader.GetSchemaTable();
                    // OleDb's and Oracle's schema tables have no DataTypeName: the reader gives it
                    if (!columns.Columns.Contains("DataTypeName"))
                    {
                        columns.Columns.Add("DataTypeName");
                        for (int i = 0; i < columns.Rows.Count; i++)
                            columns.Rows[i]["DataTypeName"] = reader.GetDataTypeName(i);
                    }
                }
            }
            finally
            {
                access.Close();
            }

            TableMember table = new TableMember();
            table.Name = tablename;
            foreach (DataRow row in columns.Rows)
            {
                Fieldex field = new Fieldex();
                field.Name = row["ColumnName"].ToString();
                field.Parent = tablename;
                field.DataType = row["DataTypeName"].ToString();
                field.Length = System.Convert.ToInt32(row["ColumnSize"]);
                field.IsNull = Flag(row, "AllowDBNull");
                field.IsPrimary = Flag(row, "IsKey");
                field.IsIdentity = Flag(row, "IsAutoIncrement");
                field.Insert = !field.IsIdentity;
                field.Update = !field.IsPrimary && !field.IsIdentity;
                table.Fields.Add(field);
                if (field.IsPrimary)
                    table.Keys.Add(new Key { Name = field.Name });
            }
            EntityDefinition entity = new EntityDefinition();
            entity.EntityTypeName = tablename;
            entity.TableDefinition.Add(table);
            return entity;
        }

        /// <summary>A flag column of the schema table; one that the provider lacks reads as false.</summary>
        static bool Flag(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && true.Equals(row[column]);
        }
    }
}
