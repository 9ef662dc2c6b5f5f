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
                    string type = row["TABLE_TYPE"].ToString();
                    if (type == "BASE TABLE" || type == "TABLE")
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
                cmd.CommandText = "SELECT * FROM [" + tablename + "]";
                using (DbDataReader reader = cmd.ExecuteReader(CommandBehavior.KeyInfo | CommandBehavior.SchemaOnly))
                {
                    columns = reader.GetSchemaTable();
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
                field.IsNull = true.Equals(row["AllowDBNull"]);
                field.IsPrimary = true.Equals(row["IsKey"]);
                field.IsIdentity = true.Equals(row["IsAutoIncrement"]);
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
    }
}
