/*
 * The entity definition: the tables of one entity with their columns, keys, joins and
 * relationships. It is saved as an .ed file and handed to the templates as XML by XmlSerializer,
 * so every member is a public read-write one and no XML namespace is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvleRen.Data.Schema
{
    /// <summary>
    /// 实体定义
    /// </summary>
    public class EntityDefinition
    {
        public string EntityTypeName = string.Empty;
        public List<TableMember> TableDefinition = new List<TableMember>();
        public List<Relation> Relationships = new List<Relation>();
    }

    /// <summary>
    /// 实体中的一个表
    /// </summary>
    public class TableMember
    {
        public string Name = string.Empty;
        [XmlArrayItem(typeof(Fieldex))]
        public ArrayList Fields = new ArrayList();
        public List<Key> Keys = new List<Key>();
        [XmlArrayItem(typeof(JoinedTable))]
        public JoinedTableArrayList Joins = new JoinedTableArrayList();
    }

    /// <summary>
    /// 字段: Parent是字段所在的表, Formula不为空时以表达式取值
    /// </summary>
    public class Field
    {
        public string Name = string.Empty;
        public bool Insert = true;
        public bool Update = true;
        public string Formula = "";
        public string Parent = string.Empty;
    }

    /// <summary>
    /// 数据库字段
    /// </summary>
    public class Fieldex : Field
    {
        public string DataType = string.Empty;
        public int Length;
        public bool IsNull = true;
        public bool IsPrimary;
        public bool IsIdentity;
        public string Desc = string.Empty;
        public string Display = string.Empty;
    }

    public class Key
    {
        public string Name = string.Empty;
    }

    public class Relation
    {
        public string ForeignKey = string.Empty;
    }

    public class JoinedTable
    {
        public string TableName = string.Empty;
        public string ParentField = string.Empty;
        public string JoinedField = string.Empty;
    }

    public class JoinedTableArrayList : ArrayList
    {
    }

    /// <summary>
    /// 生成实体时取表的方式, 都是带全部字段的表
    /// </summary>
    public enum TableType
    {
        AllField,
        Normal,
        Table,
        数据表
    }

    public enum SqlType
    {
        insertSQL,
        updateSQL,
        deleteSQL,
        selectByKey,
        selectByParent
    }

    public interface ICodeBuilder
    {
        string BuildInsertEntity(EntityDefinition entity);
        string BuildUpdateEntity(EntityDefinition entity);
        string BuildDeleteEntity(EntityDefinition entity);
        string BuildFindByKey(EntityDefinition entity);
        string BuildFindByKeys(EntityDefinition entity);
    }

    /// <summary>
    /// 字段生成设置
    /// </summary>
    [Serializable]
    public class ColumnFieldex
    {
        public string Name = string.Empty;
    }
}
