/*
 * Generates C# source text for an entity's data-access methods, with one block per table in
 * entity.TableDefinition. Each Build method asks getSqlString for a table's SQL and parameters and
 * writes them into the emitted code as literals. It also adds calls on a data object that the
 * generated code expects its class to provide. The emitted methods wrap their bodies in try/catch
 * and rethrow any failure as LogonException, with the original as inner exception.
 */
using System;
using System.Text;
using EvleRen.Data;
using EvleRen.Data.Schema;

namespace EvleRen.Common
{
	/// <summary>
	/// SQL server for Asp.net
	/// </summary>
	public class EntityDAOBuilder:AbstractCodeBuilder
	{
		public EntityDAOBuilder()
		{
		}
		/// <summary>
		/// Emits insertEntity, which runs each table's INSERT once per DataRow in the DataSet table
		/// of the same name, so the DataSet's table names must equal the defined table names.
		/// </summary>
		public override string BuildInsertEntity(EntityDefinition entity)
		{
			StringBuilder Sb=new StringBuilder();
			
			Sb.Append("public void insertEntity(DataSet entityData)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("try\r\n");
			Sb.Append("{\r\n");
			Sb.Append("SqlStruct sqlStruct=new SqlStruct();\r\n");
			Sb.Append("ParamField []pars;\r\n");
			// Tables are emitted in TableDefinition order, so the generated inserts run in that
			// order too.
			foreach(TableMember table in entity.TableDefinition)
			{
				SqlStruct struSql=getSqlString(table,SqlType.insertSQL,entity);
				// The SQL text is placed inside a quoted string literal as it is, so its
				// characters become part of the generated source.
				Sb.Append("sqlStruct.SqlString=\""+struSql.SqlString+"\";\r\n");
				Sb.Append("pars=new ParamField["+struSql.ParamFields.Length.ToString()+"];\r\n");
				for(int i=0;i<struSql.ParamFields.Length;i++)
				{
					// Each generated ParamField repeats the parameter name and the column its
					// value is read from, indexed from pars[0].
					Sb.Append("pars["+i.ToString()+"]=new ParamField(@\""+struSql.ParamFields[i].ParamName+"\",\""+struSql.ParamFields[i].FieldName+"\");\r\n");
				}
				Sb.Append("sqlStruct.ParamFields=pars;\r\n");
				
				// One SqlStruct variable is reused, and each later table overwrites SqlString and
				// ParamFields after the earlier table's rows have run.
				Sb.Append("foreach(DataRow row in entityData.Tables[\""+table.Name+"\"].Rows)\r\n");
				Sb.Append("{\r\n");
				Sb.Append("data.ExecuteNonQuery(row,sqlStruct);\r\n");
				Sb.Append("}\r\n");
				
			}
			Sb.Append("}\r\n");
			Sb.Append("catch(Exception e)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("throw new LogonException(e.Message ,e);\r\n");
			Sb.Append("}\r\n");
			Sb.Append("}\r\n");
			return Sb.ToString();
		}
		/// <summary>
		/// Same shape as the insert builder, but uses the UPDATE statement, whose parameters list
		/// the updatable fields first and the key fields last.
		/// </summary>
		public override string BuildUpdateEntity(EntityDefinition entity)
		{
			StringBuilder Sb=new StringBuilder();
			Sb.Append("public void updateEntity(DataSet entityData)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("try\r\n");
			Sb.Append("{\r\n");
			Sb.Append("SqlStruct sqlStruct=new SqlStruct();\r\n");
			Sb.Append("ParamField []pars;\r\n");
			foreach(TableMember table in entity.TableDefinition)
			{
				SqlStruct struSql=getSqlString(table,SqlType.updateSQL,entity);
				Sb.Append("sqlStruct.SqlString=\""+struSql.SqlString+"\";\r\n");
				Sb.Append("pars=new ParamField["+struSql.ParamFields.Length.ToString()+"];\r\n");
				for(int i=0;i<struSql.ParamFields.Length;i++)
				{
					Sb.Append("pars["+i.ToString()+"]=new ParamField(\""+struSql.ParamFields[i].ParamName+"\",\""+struSql.ParamFields[i].FieldName+"\");\r\n");
				}
				Sb.Append("sqlStruct.ParamFields=pars;\r\n");
				Sb.Append("foreach(DataRow row in entityData.Tables[\""+table.Name+"\"].Rows)\r\n");
				Sb.Append("{\r\n");
				Sb.Append("data.ExecuteNonQuery(row,sqlStruct);\r\n");
				Sb.Append("}\r\n");
			}
			Sb.Append("}\r\n");
			Sb.Append("catch(Exception e)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("throw new LogonException(e.Message ,e);\r\n");
			Sb.Append("}\r\n");
			Sb.Append("}\r\n");
			return Sb.ToString();
		}
		/// <summary>
		/// Emits deleteEntity, which deletes each row of every table by matching its key columns.
		/// </summary>
		public override string BuildDeleteEntity(EntityDefinition entity)
		{
			StringBuilder Sb=new StringBuilder();
			Sb.Append("public void deleteEntity(DataSet entityData)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("try\r\n");
			Sb.Append("{\r\n");
			Sb.Append("SqlStruct sqlStruct=new SqlStruct();\r\n");
			Sb.Append("ParamField []pars;\r\n");
			foreach(TableMember table in entity.TableDefinition)
			{
				SqlStruct struSql=getSqlString(table,SqlType.deleteSQL,entity);
				Sb.Append("sqlStruct.SqlString=\""+struSql.SqlString+"\";\r\n");
				Sb.Append("pars=new ParamField["+struSql.ParamFields.Length.ToString()+"];\r\n");
				for(int i=0;i<struSql.ParamFields.Length;i++)
				{
					Sb.Append("pars["+i.ToString()+"]=new ParamField(\""+struSql.ParamFields[i].ParamName+"\",\""+struSql.ParamFields[i].FieldName+"\");\r\n");
				}
				Sb.Append("sqlStruct.ParamFields=pars;\r\n");
				Sb.Append("foreach(DataRow row in entityData.Tables[\""+table.Name+"\"].Rows)\r\n");
				Sb.Append("{\r\n");
				Sb.Append("data.ExecuteNonQuery(row,sqlStruct);\r\n");
				Sb.Append("}\r\n");
			}
			Sb.Append("}\r\n");
			Sb.Append("catch(Exception e)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("throw new LogonException(e.Message ,e);\r\n");
			Sb.Append("}\r\n");
			Sb.Append("}\r\n");
			return Sb.ToString();
		}
		public override string BuildFindByKey(EntityDefinition entity)
		{
			StringBuilder Sb=new StringBuilder();
			// Emits FindByPrimaryKey(object), which fills a typed DataSet named EntityTypeName
			// plus "Data" one table at a time.
			Sb.Append("public DataSet FindByPrimaryKey(object strKeyValue)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("try\r\n");
			Sb.Append("{\r\n");
			Sb.Append("SqlStruct sqlStruct=new SqlStruct();\r\n");
			Sb.Append("string sql=\"\";\r\n");
			Sb.Append("QueryParameterCollection para;\r\n");
			Sb.Append(entity.EntityTypeName+"Data ds=new "+entity.EntityTypeName+"Data();\r\n");
			foreach(TableMember table in entity.TableDefinition)
			{
				SqlStruct struSql;
				// Only the first table is looked up by its own keys; every later table is looked
				// up through the entity's relationship foreign keys.
				if(entity.TableDefinition.IndexOf(table)>0)
				{
					struSql=getSqlString(table,SqlType.selectByParent,entity);
				}
				else
				{
					struSql=getSqlString(table,SqlType.selectByKey,entity);
				}
				Sb.Append("sql=\""+struSql.SqlString+"\";\r\n");
				Sb.Append("para = new QueryParameterCollection("+struSql.ParamFields.Length.ToString()+");\r\n");
				for(int i=0;i<struSql.ParamFields.Length;i++)
				{
					// Every parameter of the statement gets the same strKeyValue, so a table with
					// two keys compares both of them with that one value.
					Sb.Append("para.Add(\""+struSql.ParamFields[i].ParamName+"\",strKeyValue);\r\n");
				}
					
				// Results land in the DataSet table named after the table definition.
				Sb.Append("data.ExecuteDataset(sql,para,ds,\""+table.Name+"\");\r\n");
			}
			Sb.Append("return ds;\r\n");
			Sb.Append("}\r\n");
			Sb.Append("catch(Exception e)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("throw new LogonException(e.Message ,e);\r\n");
			Sb.Append("}\r\n");
			Sb.Append("}\r\n");
			return Sb.ToString();
		}
		public override string BuildFindByKeys(EntityDefinition entity)
		{
			StringBuilder Sb=new StringBuilder();
			// Emits an overload that takes an ArrayList and binds values by position instead of
			// reusing one value.
			Sb.Append("public DataSet FindByPrimaryKey(ArrayList KeyValue)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("try\r\n");
			Sb.Append("{\r\n");
			Sb.Append("SqlStruct sqlStruct=new SqlStruct();\r\n");
			Sb.Append("string sql=\"\";\r\n");
			Sb.Append("QueryParameterCollection para;\r\n");
			Sb.Append(entity.EntityTypeName+"Data ds=new "+entity.EntityTypeName+"Data();\r\n");
			foreach(TableMember table in entity.TableDefinition)
			{
				SqlStruct struSql;
				if(entity.TableDefinition.IndexOf(table)>0)
				{
					struSql=getSqlString(table,SqlType.selectByParent,entity);
				}
				else
				{
					struSql=getSqlString(table,SqlType.selectByKey,entity);
				}
				Sb.Append("sql=\""+struSql.SqlString+"\";\r\n");
				Sb.Append("para = new QueryParameterCollection("+struSql.ParamFields.Length.ToString()+");\r\n");
				for(int i=0;i<struSql.ParamFields.Length;i++)
				{
					// The index restarts at 0 for each table, so KeyValue[0] feeds the first
					// parameter of every statement. The list must hold as many values as the
					// longest parameter list, or the generated code throws when indexing.
					Sb.Append("para.Add(\""+struSql.ParamFields[i].ParamName+"\",KeyValue["+i.ToString()+"]);\r\n");
				}
					
				Sb.Append("data.ExecuteDataset(sql,para,ds,\""+table.Name+"\");\r\n");
			}
			Sb.Append("return ds;\r\n");
			Sb.Append("}\r\n");
			Sb.Append("catch(Exception e)\r\n");
			Sb.Append("{\r\n");
			Sb.Append("throw new LogonException(e.Message ,e);\r\n");
			Sb.Append("}\r\n");
			Sb.Append("}\r\n");
			return Sb.ToString();
		}
	}
}
