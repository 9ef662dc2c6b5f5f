/*
 * Serializable record of one recently used project. The Project constructor copies the project's
 * name, full path and architecture, and stamps the current local time; the parameterless
 * constructor leaves every field to be filled through the setters.
 */
using System;
namespace EvleRen.ProjectManage
{
	/// <summary>
	/// 历史记录实体
	/// </summary>
	[Serializable()]
	public class HistoryRecord
	{
		public HistoryRecord()
		{ }

		public HistoryRecord(Project proj)
		{
			projectname = proj.ProjectName;
			projectpath = proj.FullProjectName;
			_ProjectArchitecture = proj.ProjectArchitecture;
			// The time is stored as fixed-width text such as "2020-01-05 09:03:07", so sorting
			// these strings puts the records in time order.
			_lastUseTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}
		#region 实体属性定义
		private string projectname;
/// <summary>
/// 项目名称
/// </summary> 
		public string ProjectName
		{
			set{ projectname = value;}
			get{return projectname;}
		}
		private string projectpath;
/// <summary>
/// 项目路理
/// </summary> 
		public string ProjectPath
		{
			set{ projectpath = value;}
			get{return projectpath;}
		} 

		private string _ProjectArchitecture;
/// <summary>
/// 框架
/// </summary> 
		public string ProjectArchitecture
		{
			set{ _ProjectArchitecture = value;}
			get{return _ProjectArchitecture;}
		} 

		private string _lastUseTime = string.Empty;
/// <summary>
/// 最后使用时间
/// </summary>
		public string LastUseTime
		{
			set{ _lastUseTime = value;}
			get{return _lastUseTime;}
		}
		
    #endregion
  }
}
