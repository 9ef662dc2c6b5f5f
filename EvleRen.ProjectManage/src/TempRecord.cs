/*
 * Describes one file of a template group: its name relative to the template's MST folder, where it
 * is generated in the current project, its display type, data source and flag. The full on-disk
 * path is kept out of both binary and XML serialization and is filled in again by ProjectHelper
 * after a group loads.
 */
using System;
using System.Xml.Serialization;

namespace EvleRen.ProjectManage
{
    /// <summary>
    /// 生成记录，标识当前生成文件是否有效及生成位置
    /// </summary>
    [Serializable]
    public class TempRecord
    {
        private string _FileName;
        /// <summary>
        /// 相对于模板的文件名
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private string _GenPath = "";//对应当前项目的生成路径
        /// <summary>
        /// 生成路径
        /// </summary>
        public string GenPath
        {
            get { return _GenPath; }
            set { _GenPath = value; }
        }
        private string _Alise = "";
        /// <summary>
        /// 生成文件的类型显示
        /// </summary>
        public string Alise
        {
            get { return _Alise; }
            set { _Alise = value; }
        }
     
        /// <summary>
        /// Neither serializer stores this field, so it has to be set again after loading.
        /// </summary>
        [NonSerialized ]
        private string _FullFileName="";
        [XmlIgnore]
        public string FullFileName
        {
            get
            {
                // An empty value falls back to the current architecture's MstPath plus FileName,
                // worked out on each read. With no architecture selected, the empty string is
                // returned.
                if (_FullFileName == "" && ProjectHelper.Instance.CurrProjectArchitec!=null)
                    return ProjectHelper.Instance.CurrProjectArchitec.MstPath + _FileName;
                return _FullFileName;
            }
            set { _FullFileName = value; }
        }
        private string _datasource="数据库";
        /// <summary>
        /// 数据源
        /// </summary>
        public string DataSource
        {
            get { return _datasource; }
            set { _datasource = value; }
        }
        /// <summary>
        /// 生成文件的标记，sysrecord,userrecord等等
        /// </summary>
        private string _flag="";

        public string Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        public TempRecord Clone()
        {
            // Every field is a string, so changing a field on the copy leaves the original
            // unchanged.
            return this.MemberwiseClone() as TempRecord;
        }
    }
}
