/*
 * Builds parameterized SQL text for one table of an entity and pairs each parameter with the
 * column it fills, returning both in a Skynet.Data.SqlStruct. Subclasses implement the abstract
 * Build methods, which call getSqlString once per table and turn the result into source code. Each
 * SqlType branch appends items with a trailing separator and then cuts off the last one. Every
 * list a branch trims therefore needs at least one item.
 */
using System;
using System.Collections;
using EvleRen.Data.Schema;
using Skynet = EvleRen;

namespace EvleRen.Common
{
	/// <summary>
	/// AbstractCodeBuilder  ge get Sql
	/// </summary>
	public abstract class AbstractCodeBuilder:ICodeBuilder
	{
		/// <summary>
		/// 实现接口ICodeBuilder
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public abstract string BuildInsertEntity(EntityDefinition entity);
		public abstract string BuildUpdateEntity(EntityDefinition entity);
		public abstract string BuildDeleteEntity(EntityDefinition entity);
		public abstract string BuildFindByKey(EntityDefinition entity);
		public abstract string BuildFindByKeys(EntityDefinition entity);
		/// <summary>
		/// 获取相应的Sql语句和参数,包括INSERT,UPDATE,DELETE,SELECT
		/// </summary>
		/// <param name="table"></param>
		/// <param name="sqlType"></param>
		/// <param name="entity"></param>
		/// <returns></returns>
		public Skynet.Data.SqlStruct getSqlString(TableMember table,SqlType sqlType,EntityDefinition entity)
		{
			Skynet.Data.SqlStruct struTable=null;
			string str="";
			string fields="";
			string paras="";
			// keys starts with WHERE so key conditions can be appended directly; the INSERT branch
			// never uses it.
			string keys="WHERE ";
			string tables="";
			// Collects ParamField pairs in the same order as the parameters appear in the SQL
			// text, and becomes the SqlStruct's ParamFields array.
			ArrayList paraFields=new ArrayList();
			
			
			
			switch(sqlType)
			{
				case SqlType.insertSQL:
					struTable=new Skynet.Data.SqlStruct();
					paraFields.Clear();
					foreach(Field field in table.Fields)
					{
						// Fields flagged as not insertable are left out of both the column list
						// and the value list.
						if(field.Insert==false)
						{
							continue;
						}
						fields+=field.Name+",";
						paras+=StringHelper.SqlParameter+field.Name+",";
						paraFields.Add(new Skynet.Data.ParamField(StringHelper.SqlParameter+field.Name,field.Name));
					}
					// With insertable fields A and B, fields is "A,B," and becomes "A,B"; if no
					// field is insertable, LastIndexOf returns -1 and Substring throws
					// ArgumentOutOfRangeException.
					int i=fields.LastIndexOf(",");
					fields=fields.Substring(0,i);
					i=paras.LastIndexOf(",");
					paras=paras.Substring(0,i);	
					str = "INSERT INTO "+ table.Name + " ("+ fields + ") values ("+paras+")";
					struTable.SqlString=str;
					struTable.ParamFields=(Skynet.Data.ParamField[])paraFields.ToArray(typeof(Skynet.Data.ParamField));
					break;
				case SqlType.updateSQL:
					struTable=new Skynet.Data.SqlStruct();
					fields="SET ";
					paraFields.Clear();
					foreach(Field field in table.Fields)
					{
						if(field.Update==false)
						{
							continue;
						}
						// paras is reset for each field rather than accumulated, so each column in
						// the SET list gets only its own parameter.
						paras=StringHelper.SqlParameter+field.Name+",";
						fields+=field.Name+"="+paras;
						paraFields.Add(new Skynet.Data.ParamField(StringHelper.SqlParameter+field.Name,field.Name));
					}
					// Key columns form the WHERE clause, and their parameters follow the SET
					// parameters in paraFields.
					foreach(Key field in table.Keys)
					{
						keys+=field.Name+"="+StringHelper.SqlParameter+field.Name+" AND ";
						paraFields.Add(new Skynet.Data.ParamField(StringHelper.SqlParameter+field.Name,field.Name));
					}
					i=fields.LastIndexOf(",");
					fields=fields.Substring(0,i);
					// Cuts the final " AND "; a table with no keys leaves "WHERE " with no match,
					// and Substring(0,-1) throws.
					i=keys.LastIndexOf(" AND ");
					keys=keys.Substring(0,i);
					str="UPDATE "+ table.Name +" "+ fields +" "+keys;
					struTable.SqlString=str;
					struTable.ParamFields=(Skynet.Data.ParamField[])paraFields.ToArray(typeof(Skynet.Data.ParamField));
					break;
				case SqlType.deleteSQL:
					struTable=new Skynet.Data.SqlStruct();
					paraFields.Clear();
					foreach(Key field in table.Keys)
					{
						keys+=field.Name+"="+StringHelper.SqlParameter+field.Name+" AND ";
						paraFields.Add(new Skynet.Data.ParamField(StringHelper.SqlParameter+field.Name,field.Name));
					}
					i=keys.LastIndexOf(" AND ");
					keys=keys.Substring(0,i);
					str="DELETE "+table.Name+" "+keys;
					struTable.SqlString=str;
					struTable.ParamFields=(Skynet.Data.ParamField[])paraFields.ToArray(typeof(Skynet.Data.ParamField));
					break;
				case SqlType.selectByKey:
					struTable=new Skynet.Data.SqlStruct();
					paraFields.Clear();
					foreach(Field field in table.Fields)
					{
						// A field with a formula is selected as that expression aliased to the
						// field name; otherwise it is qualified with its Parent table name so
						// columns from joined tables do not clash.
						if(field.Formula==String.Empty)
						{
							fields+=field.Parent+"."+field.Name+",";
						}
						else
						{
							fields+=field.Formula+" as "+field.Name+",";
						}
					}
					foreach(Key field in table.Keys)
					{
						keys+=field.Name+"="+StringHelper.SqlParameter+field.Name+" AND ";
						paraFields.Add(new Skynet.Data.ParamField(StringHelper.SqlParameter+field.Name,field.Name));
					}
					JoinedTableArrayList jtables=table.Joins;
					// When joins exist, the main table and every joined table are listed, and each
					// join condition is ANDed into the WHERE clause alongside the key conditions.
					if(jtables!=null&&jtables.Count>0)
					{
						tables+=table.Name+",";
						foreach(JoinedTable jTable in table.Joins)
						{
							tables+=jTable.TableName+",";
							keys+=table.Name+"."+jTable.ParentField+"="+jTable.TableName+"."+jTable.JoinedField+" AND ";
						}
					}
					else
					{
						tables=table.Name;
					}
					i=fields.LastIndexOf(",");
					fields=fields.Substring(0,i);
					i=keys.LastIndexOf(" AND ");
					keys=keys.Substring(0,i);
					// "Orders,Items," becomes "Orders,Items"; a lone table name has no comma, so
					// LastIndexOf gives -1 and the name is kept unchanged.
					i=tables.LastIndexOf(",");
					if(i>0)
					{
						tables=tables.Substring(0,i);
					}
					str="SELECT "+ fields +" from "+ tables +" "+keys;
					struTable.SqlString=str;
					struTable.ParamFields=(Skynet.Data.ParamField[])paraFields.ToArray(typeof(Skynet.Data.ParamField));
					break;
				case SqlType.selectByParent:
					struTable=new Skynet.Data.SqlStruct();
					paraFields.Clear();
					foreach(Field field in table.Fields)
					{
						if(field.Formula==String.Empty)
						{
							fields+=field.Parent+"."+field.Name+",";
						}
						else
						{
							fields+=field.Formula+" as "+field.Name+",";
						}
					}
					// Child tables are filtered by each relationship's foreign key from the
					// entity, not by the table's own keys, so a parent key value can fetch the
					// related rows.
					foreach(Relation relation in entity.Relationships)
					{
						keys+=relation.ForeignKey+"="+StringHelper.SqlParameter+relation.ForeignKey+" AND ";
						paraFields.Add(new Skynet.Data.ParamField(StringHelper.SqlParameter+relation.ForeignKey,relation.ForeignKey));
					}
					jtables=table.Joins;
					if(jtables!=null&&jtables.Count>0)
					{
						tables+=table.Name+",";
						foreach(JoinedTable jTable in table.Joins)
						{
							tables+=jTable.TableName+",";
							keys+=table.Name+"."+jTable.ParentField+"="+jTable.TableName+"."+jTable.JoinedField+" AND ";
						}
					}
					else
					{
						tables=table.Name;
					}
					i=fields.LastIndexOf(",");
					fields=fields.Substring(0,i);
					i=keys.LastIndexOf(" AND ");
					keys=keys.Substring(0,i);
					i=tables.LastIndexOf(",");
					if(i>0)
					{
						tables=tables.Substring(0,i);
					}
					str="SELECT "+ fields +" from "+ tables +" "+keys;
					struTable.SqlString=str;
					struTable.ParamFields=(Skynet.Data.ParamField[])paraFields.ToArray(typeof(Skynet.Data.ParamField));
					
					break;
				// Any other SqlType leaves struTable null, and callers that read its members then
				// throw NullReferenceException.
				default:
					break;
			}
			return struTable;
		}
	}
}
