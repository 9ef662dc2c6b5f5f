/*
 * Describes one project as read-write properties, several with defaults, plus paths derived by
 * joining strings onto ProjectPath. Those paths are only well-formed when ProjectPath ends with a
 * separator. The constructor attaches an empty DBInfo, so DBInfo is not null on a new instance.
 * TempGroup wraps a list of TempRecord and finds a record by file name with a linear scan.
 */
using System;
using System.Collections.Generic;

namespace ProjectManage
{
    public class Project
    {
        /// <summary>
        /// This field is static and writable, so changing it changes FullProjectName for every
        /// Project instance.
        /// </summary>
        public static string ExtName = ".prj";
        private DBInfo dbInfo;

        //projectname
        private string projectName = string.Empty;

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }
        //Project描述
        private string projectDesc = string.Empty;

        public string ProjectDesc
        {
            get { return projectDesc; }
            set { projectDesc = value; }
        }

        private string projectPath = string.Empty;

        public string ProjectPath
        {
            get { return projectPath; }
            set { projectPath = value; }
        }


        private string projectArchitecture = string.Empty;

        public string ProjectArchitecture
        {
            get { return projectArchitecture; }
            set { projectArchitecture = value; }
        }


        private string _namespace = "Evleren.Studio";

        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }
        /// <summary>
        /// No separator is inserted, so ProjectPath "C:\Work\" with ProjectName "Demo" gives
        /// "C:\Work\Demo.prj", but "C:\Work" gives "C:\WorkDemo.prj". The property is read-only, so
        /// XmlSerializer skips it and it is recomputed after loading.
        /// </summary>
        public string FullProjectName
        {
            get { return ProjectPath + ProjectName + ExtName; }
        }
        private string projectWebPath = string.Empty;
        public string ProjectWebPath
        {
            get {
                // If no web path is stored and ProjectPath is non-empty, this falls back to a
                // "Web\" subfolder. XmlSerializer saves what the getter returns, so after a save
                // and load the fallback becomes a stored value and no longer follows later
                // ProjectPath changes.
                if (string.IsNullOrEmpty(projectWebPath) && projectPath != string.Empty)
                    return projectPath + "Web\\";
                else
                    return projectWebPath;
                }
            set
            {
               // A trailing backslash is added unless one of '\' or '/' is already there, so
               // "D:\Site" is stored as "D:\Site\". Null and empty values are stored unchanged,
               // and an empty value brings back the getter's fallback.
               if (!string.IsNullOrEmpty(value) && value[value.Length-1]!='\\' && value[value.Length - 1] != '/')
                   projectWebPath = value + '\\';
               else
                   projectWebPath = value;
            }
        }

        private string iisPath = string.Empty;
        /// <summary>
        /// project web iis路径
        /// </summary>
        public string ProjectIISPath
        {
            get { return iisPath; }
            set { iisPath = value; }
        }
        /// <summary>
        /// 项目Schema 路径
        /// </summary>
        public string ProjectSchemaPath
        {
            // This has no setter, so it is never serialized and is always rebuilt from
            // ProjectPath.
            get { return projectPath + "Schema\\"; }
        }
        public DBInfo DBInfo
        {
            get { return dbInfo; }
            set { dbInfo = value; }
        }

        /// <summary>
        /// This is a free-form string, and no date format is checked.
        /// </summary>
        private string projectCreateDate = string.Empty;

        public string ProjectCreateDate
        {
            get { return projectCreateDate; }
            set { projectCreateDate = value; }
        }
        private string projectVersion = "1.0.0.0";

        public string ProjectVersion
        {
            get { return projectVersion; }
            set { projectVersion = value; }
        }

        public Project()
        {
            // DBInfo starts with empty type and connection so callers can read its properties
            // without a null check.
            this.dbInfo = new DBInfo("", "");
        }

    }


    [Serializable]
    public class TempGroup
    {
        /// <summary>
        /// The constructor replaces this null with an empty list, but the setter can assign null
        /// again, which is why the indexer checks for it.
        /// </summary>
        private List<TempRecord> _LsTempRecord = null;

        public List<TempRecord> LsTempRecord
        {
            get { return _LsTempRecord; }
            set { _LsTempRecord = value; }
        }
        public TempGroup()
        {
            _LsTempRecord = new List<TempRecord>();
        }

        /// <summary>
        /// The lookup uses case-sensitive string equality and returns the first match when names
        /// repeat. It returns null when nothing matches or the list is null.
        /// </summary>
        public TempRecord this[string filename] 
        {
            get 
            {
                if (_LsTempRecord == null)
                    return null;
                foreach (TempRecord item in _LsTempRecord)
                {
                    if (item.FileName == filename)
                        return item;
                }
                return null;

            }
        }
    }
}
