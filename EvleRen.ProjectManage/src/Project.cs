/*
 * Holds the settings of one code-generation project and derives its file and folder paths from
 * ProjectPath, which must end with a separator because paths are joined by plain concatenation.
 * The constructor gives non-null DBInfo and KeyValues, so a new project needs no null checks.
 * XmlHelp saves and reloads it. Only public read-write properties are written, so FullProjectName
 * and ProjectSchemaPath are recomputed rather than stored.
 */
using System.Collections.Generic;
using EvleRen.Data.Schema;
using EvleRen.Common;

namespace EvleRen.ProjectManage
{
    public class Project
    {
        /// <summary>
        /// Static, so it is never written to the project file.
        /// </summary>
        public static string ExtName=".prj";
        private List<KeyValue> _KeyValues;
        private DBInfo dbInfo;
        public Project()
        {
            dbInfo = new DBInfo("", "");
            _KeyValues = new List<KeyValue>();
        }
        
        /// <summary>
        /// 存储过程替代字符列表 全局变量
        /// </summary>
        public List<KeyValue> KeyValues
        {
            get { return _KeyValues; }
            set { _KeyValues = value; }
        }
        private string projectName = string.Empty;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }
        private string projectDesc = string.Empty;
        /// <summary>
        /// 项目描述
        /// </summary>
        public string ProjectDesc
        {
            get { return projectDesc; }
            set { projectDesc = value; }
        }
        private string projectPath = string.Empty;
        /// <summary>
        /// 项目存储路径
        /// </summary>
        public string ProjectPath
        {
            get { return projectPath; }
            set { projectPath = value; }
        }
        private string projectArchitecture = string.Empty;
        /// <summary>
        /// 项目架构
        /// </summary>
        public string ProjectArchitecture
        {
            get { return projectArchitecture; }
            set { projectArchitecture = value; }
        }
        /// <summary>
        /// This default and the one for ProjectVersion remain when a loaded file has no matching
        /// element.
        /// </summary>
        string _namespace="Evleren.Studio";
        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }
        /// <summary>
        /// Example: ProjectPath D:\Gen\ and ProjectName Demo give D:\Gen\Demo.prj.
        /// </summary>
        public string FullProjectName
        {
            get { return ProjectPath + ProjectName + ExtName; }

        }
        private string projectWebPath = string.Empty;
        /// <summary>
        /// /WEB站点存储路径
        /// </summary>
        public string ProjectWebPath
        {
            // When nothing is stored, falls back to the Web folder under ProjectPath. Saving
            // writes this derived value, so after a reload it is stored and no longer follows
            // ProjectPath.
            get 
            {
                if (string.IsNullOrEmpty(projectWebPath) && projectPath != string.Empty)
                    return projectPath + @"Web\";
                else
                    return projectWebPath;
               
            }
            // Appends a backslash unless the value already ends with one or with a slash, so
            // D:\Site becomes D:\Site\. Empty or null is stored as is and turns the fallback back
            // on.
            set 
            {
                if (string.IsNullOrEmpty(value))
                    projectWebPath = value;
                else if (value[value.Length - 1] != '\\' && value[value.Length - 1] != '/')
                    projectWebPath = value + '\\';
                else
                    projectWebPath = value;
            }
        }
        private string iisPath = string.Empty;
        public string ProjectIISPath
        {
            get { return iisPath; }
            set { iisPath = value; }
        }

        /// <summary>
        /// Derived like FullProjectName and always ends in a separator.
        /// </summary>
        public string ProjectSchemaPath
        {
            get { return projectPath + @"Schema\"; }
        }

        public DBInfo DBInfo
        {
            get 
            { 
                return dbInfo; 
            }
            set
            {
                dbInfo = value;
            }
        }
        private string projectCreateDate = string.Empty;
        /// <summary>
        /// 项目创建日期
        /// </summary>
        public string ProjectCreateDate
        {
            get { return projectCreateDate; }
            set { projectCreateDate = value; }
        }
        private string projectVersion="1.0.0.0";
        public string ProjectVersion
        {
            get { return projectVersion; }
            set { projectVersion = value; }
        }
       
    }
    
}
