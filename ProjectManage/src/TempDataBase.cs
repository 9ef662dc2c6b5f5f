/*
 * Describes one template library folder by name, description and paths. The MST subfolder and its
 * _mst.xml index path are derived from TemplatePath.
 */
using System.Data.SqlClient;

namespace ProjectManage
{
    /// <summary>
    /// 模板库信息：名称、描述及路径
    /// </summary>
	public class TempDataBase
	{
        private string templateName=string.Empty;
        private string templateDisc=string.Empty;
        private string mstPath=string.Empty;
        private string temmPath=string.Empty ;

        public TempDataBase()
        {
        }
        /// <summary>
        /// Sets only the name; with empty paths, MstFileName is just "_mst.xml".
        /// </summary>
        public TempDataBase(string name)
        {
            this.templateName =name;
        }
        /// <summary>
        /// 模板路径
        /// </summary>
        public string MstPath
        {
            get { return mstPath; }
            set { mstPath = value; }
        }
        public string MstFileName
        {
            // No separator is added, so this relies on MstPath ending with a backslash, as the
            // TemplatePath setter ensures.
            get { return this.mstPath + "_mst.xml"; }
        }
        /// <summary>
        /// 模板描述
        /// </summary>
        public string TemplateDisc
        {
            get { return templateDisc; }
            set { templateDisc = value; }
        }
        public string TemplateName
        {
            get { return templateName; }
            set { templateName = value; }
        }
        /// <summary>
        /// 模板的全路径
        /// </summary>
        public string TemplatePath
        {
            get { return temmPath; }
            set {
                temmPath=value;
                // Example: "D:\app\T_Web" gives MstPath "D:\app\T_Web\MST\". Setting MstPath
                // afterwards overrides it.
                mstPath = value+"\\MST\\"; 
                
            }
        }
    }
}
