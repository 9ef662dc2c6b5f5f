/*
 * One entry of the recent-projects list: a project's name, the full path of its project file and
 * its architecture name. The Project constructor copies those values, and ProjectPath is the key
 * by which the list removes duplicates and prunes vanished projects.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Common;

namespace ProjectManage
{
    [Serializable ]
    public class HistoryRecord
    {
        private string projectname;
        private string projectpath;
        public HistoryRecord() { }
        public HistoryRecord(Project proj)
        {
            this.projectname = proj.ProjectName;
            this.projectpath = proj.FullProjectName;
            this.ProjectArchitecture = proj.ProjectArchitecture;
        }
        public string ProjectName
        {
            get { return projectname; }
            set { projectname = value; }
        }
        public string ProjectPath
        {
            get { return projectpath; }
            set { projectpath = value; }
        }
        private string _ProjectArchitecture;
        public string ProjectArchitecture
        {
            get { return _ProjectArchitecture; }
            set { _ProjectArchitecture = value; }
        }
    }
}
