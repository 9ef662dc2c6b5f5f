using System;
using System.IO;
using EvleRen.Common;
using EvleRen.Data;
using EvleRen.Data.Schema;

namespace EvleRen.ProjectManage
{
	/// <summary>
	/// 创建实体定义文件 实体定义是实体层的数据结构
	/// 通过 实体定义文件 产生数据访问层
	/// </summary>
	/// <remarks>
	/// 通过设计好的数据库来对各个节点进行一定的修改
	/// </remarks>
	public class EntityDefinitionLoader
	{
		/// <summary>
		/// 主要功能是把数据库中用到的字段转换成实体并返回(把它附给EntityDefinition)
		/// 1.根据当前项目转换生成方案
		/// 2.根据当前操作的数据库名称来创建数据库
		/// 3.产生一列
		/// </summary>
		/// <param name="tablename">当前从数据库中期望转变成实体类的的表</param>
		/// <remarks>
		/// 产生一列
		/// 1\检查对应数据库中的表是不是存在
		/// 2\通过SqlHelper.DeriveParameters()方法把数据库表中的定义好的字段保存到Entity对象中
		/// </remarks>
		/// <returns></returns>
		public static EntityDefinition LoadCurrProj(string tablename)
		{
			return LoadCurrProj(tablename,false); //这个False是为了保证文件存在的状态下直接加载

		}

		/// <summary>
		/// 通过数据库表名载入实体定义 加载当前项目相关当前数据库操作的文件
		/// 返回实体定义
		/// </summary>
		/// <param name="tablename"></param>
		/// <returns></returns>
		public static EntityDefinition LoadCurrProj(string tablename,bool ForceUpdate)
		{
			if (ProjectHelper.CurrentProject == null)
				return null;

			string file = ProjectHelper.CurrentProject.ProjectSchemaPath + tablename + ".ed";
			EntityDefinition ed = null;

			try
			{
				if(ForceUpdate || !File.Exists(file))
				{
					ed = ProjectHelper.Instance.BuildEntity(tablename,TableType.AllField);
				}
				else
				{
					//检查实体文件是否完整
					try
					{
						//从实体文件加载EntityDefinition
						ed = ProjectHelper.Instance.LoadFile<EntityDefinition>(file);
					}
					catch(Exception ex)
					{
						EvleRen.Common.MessageHelper.MessageError("字段加载失败,原因:" + ex.Message + "\n同步数据库字段!");
						ed = ProjectHelper.Instance.BuildEntity(tablename,TableType.AllField);
					}
				}
			}
			catch(Exception ex)
			{
				LogHelper.Error(ex.Message);
			}
			return ed;
		}
	}
}
