/*
 * Acts as the application-wide access point for project work. It opens and saves project files
 * through XmlHelp, writes per-table entity (.ed) and binary column (.set) files under a project's
 * schema path, and keeps a recent-projects list in recently.xml beside the executable. It also
 * finds template libraries as folders under the startup path, loads the template group of the
 * chosen architecture and fills in each record's full file path. State lives on the object
 * returned by Instance plus a few statics. Init must run before CurrentHisRecord is read, and
 * assigning CurrProjectArchitec reloads CurrentTempGroup.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.IO;
using System.Text;
using EvleRen.Common;
using EvleRen.Data.Schema;
using System.Collections.Generic;
namespace EvleRen.ProjectManage
{
    public class ProjectHelper
    {
        #region ===============属性=======================
        private static ProjectHelper instance;
        /// <summary>
        /// Created on first read and replaceable through the setter; methods in this class, such as
        /// GetTGroupFromDataBase, load through Instance rather than this.
        /// </summary>
        public static ProjectHelper Instance
        {
            get
            {
                if (instance == null)
                    instance = new ProjectHelper();
                return instance;
            }
            set { instance = value; }
        }
        /// <summary>
        /// 当前项目,未打开项目时是一个空项目
        /// </summary>
        public static Project CurrentProject { get; set; } = new Project();
               
        /// <summary>
        /// Filled by Init from LastProjectLoad. RecordProject rewrites recently.xml but does not
        /// touch this list, so it shows the file as read at Init or whatever was assigned later.
        /// </summary>
        private List<HistoryRecord> _CurrentHisRecord;
        /// <summary>
        /// Recent-projects file; RecordProject trims what it writes here to 10 records.
        /// </summary>
        private readonly string CONFIG_CURRENTPROJECT = Application.StartupPath + "\\recently.xml";
        private ProjectHelper() { }
        private string projectFileName = string.Empty;
        public string ProjectFileName
        {
            get { return projectFileName; }
            set { projectFileName = value; }
        }

        private bool needSave = false;
        public bool NeedSave
        {
            get { return needSave; }
            set { needSave = value; }
        }

        public List<HistoryRecord> CurrentHisRecord
        {
            get { return _CurrentHisRecord; }
            set { _CurrentHisRecord = value; }
        }
               

        public static bool HasSaved=true ;
        #endregion
        /// <summary>
        /// 总的初始化类
        /// </summary>
        public void Init()
        {
            // Loading history also drops entries whose project file no longer exists and rewrites
            // recently.xml if any were dropped.
            _CurrentHisRecord = LastProjectLoad();
            // FindTempDBbyName returns null when the system template folder is missing, in which
            // case SystemTempDataBase repeats the lookup on each read.
            this.systemTemDataBase = this.FindTempDBbyName("S_系统模板");
        }
        #region 整个项目打开关闭
        /// <summary>
        /// 读取项目的配置文件信息
        /// </summary>
        /// <returns>项目信息</returns>
        public Project OpenProject(string path)
        {
            Project pm = XmlHelp.ReadProject(path);
            // Recording runs only after ReadProject returns, so a project whose read throws never
            // enters the recent list.
            RecordProject(pm);
            return pm;
        }

        /// <summary>
        /// 保存Project文件（配置文件）
        /// </summary>
        /// <param name="pro">项目</param>
        /// <param name="path">保存的路径</param>
        public void SaveProject(Project pro,string path)
        {
            XmlHelp.SaveFile<Project>(pro, path);
            // The history entry is written only after the save returns.
            RecordProject(pro);
        }
        public void SaveFile<T>(T t, string path)
        {
            XmlHelp.SaveFile<T>(t, path);
        }
        /// <summary>
        /// 保存项目
        /// </summary>
        /// <param name="pro"></param>
        public void SaveProject(Project pro)
        {
            // XmlHelp takes the target path from the project itself; the recent list is then
            // updated as in the other overload.
            XmlHelp.SaveProjectFile(pro);
            RecordProject(pro);
        }
        #endregion
        #region 文件打开关闭
        /// <summary>
        /// 保存Colinfo文件
        /// </summary>
        /// <param name="colflex"></param>
        /// <param name="pro"></param>
        public void SaveGenFile(ColumnFieldex colflex, Project pro)
        {
            // No separator is inserted, so ProjectSchemaPath must end with one. Example: schema
            // path "D:\p\Schema\" and name "Users" give "D:\p\Schema\Users.set". FileMode.Create
            // overwrites an existing file.
            string path = pro.ProjectSchemaPath + colflex.Name + ".set";
            IFormatter formatter = new BinaryFormatter();
            Stream stream = new FileStream(path, FileMode.Create);
            formatter.Serialize(stream, colflex);
            stream.Close();

        }
        /// <summary>
        /// 保存Entity文件
        /// </summary>
        /// <param name="ed"></param>
        /// <param name="pro"></param>
        public void SaveEntityFile(EntityDefinition ed, Project pro)
        {
            // Named after the first table definition, so TableDefinition needs at least one entry;
            // IsExistsEntityFile and FirstSettingEntity build the same path and must stay in step.
            string path = pro.ProjectSchemaPath + ed.TableDefinition[0].Name + ".ed";
            XmlHelp.SaveFile<EntityDefinition>(ed, path);
        }

        /// <summary>
        /// 用来判断是否存在实体定义文件（ed文件）
        /// </summary>
        /// <param name="ed">实体定义</param>
        /// <param name="pro">项目</param>
        /// <returns></returns>
        public bool IsExistsEntityFile(EntityDefinition ed, Project pro)
        {
            string path = pro.ProjectSchemaPath + ed.TableDefinition[0].Name + ".ed";
            return File.Exists(path);
        }
        /// <summary>
        /// 第一时间设置实体的中文名，如果能修改的话。
        /// </summary>
        /// <param name="ed">实体定义</param>
        /// <param name="pro">项目</param>
        public void FirstSettingEntity(EntityDefinition ed, Project pro)
        {
            string path = pro.ProjectSchemaPath + ed.TableDefinition[0].Name + ".ed";
            // An existing file returns untouched, so settings already saved for this entity are
            // not reset to defaults.
            if (File.Exists(path))
                   return ;
            foreach (Fieldex field in ed.TableDefinition[0].Fields)
            {
                // An empty description falls back to the field name.
                if (string.IsNullOrEmpty(field.Desc))
                    field.Desc = field.Name;
                // Identity is tested first, so an identity field gets "6" even when its DataType
                // also contains the marker text; the codes are stored as strings.
                if (field.IsIdentity)
                    field.Display = "6";
                else if (field.DataType.IndexOf("备注") > -1)
                    field.Display = "7";
                else
                    field.Display = "0";
                
            }
            // Saving creates the file, so later calls for this entity return early.
            SaveEntityFile(ed, pro);
            
        }
        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns></returns>
        public T LoadFile<T>(string path)
        {

             return XmlHelp.LoadFile<T>(path);
        }
        /// <summary>
        /// 加载GenFile文件
        /// </summary>
        /// <param name="path">GenFile文件</param>
        /// <returns>GenFile文件保存的CoFex对象</returns>
        public ColumnFieldex LoadGenFile(string path)
        {
            IFormatter formatter = new BinaryFormatter();
            // The binder limits which types the stream may name, see ColumnFieldexBinder.
            formatter.Binder = new ColumnFieldexBinder();
            // FileMode.Open throws if the file does not exist.
            using (Stream stream = new FileStream(path, FileMode.Open))
            {
                return (ColumnFieldex)formatter.Deserialize(stream) ;
            }

        }
        /// <summary>
        /// GenFile文件只保存ColumnFieldex,其他类型不反序列化
        /// </summary>
        private class ColumnFieldexBinder : SerializationBinder
        {
            /// <summary>
            /// Only the type name is compared and assemblyName is ignored, so ColumnFieldex
            /// resolves to the type in the running assembly. Any other name throws a
            /// SerializationException carrying that name, which ends deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ColumnFieldex).FullName)
                    return typeof(ColumnFieldex);
                throw new SerializationException(typeName);
            }
        }
        #endregion
        #region 适配器
        /// <summary>
        /// These adapter methods forward straight to EntityCtl.
        /// </summary>
        public EntityDefinition BuildEntity(String tablename, TableType tableType)
        {
            return EntityCtl.BuildEntity(tablename, tableType);
        }
        public bool ConntectedTest()
        {
            return EntityCtl.CanConntected;
        }
        public ArrayList GetTables()
        {
            return EntityCtl.GetTables();
        }
        #endregion
        #region 最近打开的10个记录
        /// <summary>
        /// 读取文件中最近的记录，去掉已不存在的项目
        /// </summary>
        /// <returns>最近打开的项目记录</returns>
        private List<HistoryRecord> LastProjectLoad()
        {
            // No file yet means an empty history.
            if (!File.Exists(CONFIG_CURRENTPROJECT))
            {
                return new List<HistoryRecord>();
            }

            List<HistoryRecord> stored = XmlHelp.ReadRecordfromFile(CONFIG_CURRENTPROJECT);
            List<HistoryRecord> existing = new List<HistoryRecord>();
            foreach (HistoryRecord hr in stored)
            {
                if (File.Exists(hr.ProjectPath))
                    existing.Add(hr);
            }
            // The file is rewritten only when something was dropped. Example: 5 stored records, 1
            // pointing at a deleted project, writes back 4.
            if (existing.Count != stored.Count)
            {
                XmlHelp.WriteRecordfile(CONFIG_CURRENTPROJECT, existing);
            }
            return existing;
        }

        /// <summary>
        /// 打开或保存一个项目之后，将其记录插到最前面，再将最近10个项目的记录写回文件
        /// </summary>
        /// <param name="record">完成初始化的项目</param>
        private void RecordProject(HistoryRecord record)
        {
            // Starting from the pruned list means missing projects drop out here as well.
            List<HistoryRecord> records = LastProjectLoad();
            //如果已经有重复的则删除
            for (int i = (records.Count - 1); i >= 0; i--)
            {
                // Paths compare as exact, case-sensitive strings, so one file spelled with
                // different case stays as two entries.
                if (records[i].ProjectPath == record.ProjectPath)
                    records.RemoveAt(i);
            }
            //将数据插入在第一个
            records.Insert(0, record);

            // Trims from the end down to 10. Example: 10 stored and the new path not among them
            // gives 11 after the insert, and index 10, the oldest, is removed. If the path was at
            // index 3, it is removed first, leaving 10 after the insert and nothing to trim.
            for (int i = records.Count - 1; i >= 10; i--)
            {
                records.RemoveAt(i);
            }

            XmlHelp.WriteRecordfile(CONFIG_CURRENTPROJECT, records);
        }

        public void RecordProject(Project pro)
        {
            // Takes a snapshot of name, full path and architecture, so later changes to pro are
            // not reflected.
            RecordProject(new HistoryRecord(pro));
        }

        #endregion
        #region =========外部=========
        public bool ExistBaseFiles(Project pro)
        {
            // Only the web folder's existence counts; its contents are not checked.
            return Directory.Exists(pro.ProjectWebPath);
        }
        public void RunDBScript(Project projectModel, TempDataBase temm)
        {
            // CreateDirectory does nothing for a folder that already exists, so repeated runs keep
            // earlier content.
            Directory.CreateDirectory(projectModel.ProjectWebPath);
            Directory.CreateDirectory(projectModel.ProjectSchemaPath);
            // Without Script.txt, only the folders are created.
            if (System.IO.File.Exists(temm.TemplatePath + "\\Script.txt"))
            {
                IOScript run = new IOScript();
                StreamReader sr = new StreamReader(temm.TemplatePath + "\\Script.txt");
                string cmd = string.Empty;
                // Every line, blank ones included, goes to IOScript.Exe in file order; Peek
                // returns -1 at end of stream.
                while (sr.Peek() != -1)
                {
                    cmd = sr.ReadLine();
                    run.Exe(projectModel,temm, cmd);
                }
                sr.Close();
            }
           
        }

      
        public TempGroup GetTGroupFromDataBase(TempDataBase temm)
        {
            // A null template yields an empty group rather than null, so callers get a group
            // object in each case.
            if (temm == null) return new TempGroup();
            TempGroup mg = null;
            try
            {
                // A load failure shows its message and returns an empty group; a file that
                // deserializes to null also gives an empty group.
                mg = Instance.LoadFile<TempGroup>(temm.MstFileName);
                return mg ?? new TempGroup();
            }
            catch (Exception exp)
            {
                MessageHelper.MessageError(exp.Message);
                return new TempGroup();
            }
        }
        /// <summary>
        /// 从模板中找到
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <returns></returns>
        private TempGroup GetTGroupFromDataBase(string DataBasename)
        {
            // Reads <startup>\<name>\MST\_MST.XML. A missing folder or file returns an empty group
            // without a message.
            string path = Application.StartupPath + "\\" + DataBasename;
            string mstFile = Application.StartupPath + "\\" + DataBasename + "\\MST\\_MST.XML";
            if (!Directory.Exists(path) || !System.IO.File.Exists(mstFile)) return new TempGroup();
            TempGroup mg = null;
            try
            {
                mg = Instance.LoadFile<TempGroup>(mstFile);
                return mg ?? new TempGroup();
            }
            catch (Exception exp)
            {
                MessageHelper.MessageError(exp.Message);
                return new TempGroup();
            }

        }

        private TempDataBase systemTemDataBase=null;
        public TempDataBase SystemTempDataBase
        {
            get {
                // Stays null while the folder is missing, so each read repeats the lookup.
                if (systemTemDataBase == null)
                    systemTemDataBase = this.FindTempDBbyName("S_系统模板");
                return systemTemDataBase; }
        }
        private TempDataBase currProjectArchitec = null;
        ///当前选择的架构模板
        public TempDataBase CurrProjectArchitec
        {
            get { return currProjectArchitec; }
            // Assigning a template replaces CurrentTempGroup at once with the new template's
            // group.
            set {
                 currProjectArchitec= value; 
                RefreshTempDataBase();
            }
        }
        /// <summary>
        /// 当前架构，提供复制后，直接重新绑定
        /// </summary>
        private TempGroup currentTempGroup = null;
        public TempGroup CurrentTempGroup
        {
            get {
                // Loads on first read only when no group has been assigned.
                if (currentTempGroup == null)
                {
                    currentTempGroup = GetTGroupFromDataBase(currProjectArchitec);
                    foreach (TempRecord tm in currentTempGroup.LsTempRecord)
                    {
                        // Example: MstPath "D:\app\T_Web\MST\" and FileName "a\b.cs" give
                        // "D:\app\T_Web\MST\a\b.cs".
                        tm.FullFileName = currProjectArchitec.MstPath + tm.FileName;
                    }
                }
                return currentTempGroup; 
            }
            set { currentTempGroup = value; }
        }
        /// <summary>
        /// 刷新当前架构的重要路径
        /// </summary>
        public void RefreshTempDataBase()
        {
            // Unlike the getter, this always reloads and discards any group assigned earlier.
            currentTempGroup = GetTGroupFromDataBase(currProjectArchitec);
            foreach (TempRecord tm in currentTempGroup.LsTempRecord)
            {
                tm.FullFileName = currProjectArchitec.MstPath + tm.FileName;

            }
        }
        public List<TempDataBase> FindAllTempDataBase()
        {
            // Only folders starting with T_ are listed, so S_ folders such as the system template
            // do not appear.
            string[] dirs = Directory.GetDirectories(Application.StartupPath, "T_*");
            List<TempDataBase> rev = new List<TempDataBase>();
            foreach(string s in dirs)
            {
                TempDataBase temm=new TempDataBase ();
                // Strips the two-character prefix, so "T_Web" becomes "Web".
                temm.TemplateName  = System.IO.Path.GetFileName(s).Remove(0,2);
                if (File.Exists(s + "\\readme.txt"))
                {
                    // Only the first line of readme.txt becomes the description, read with
                    // Encoding.Default.
                    using (StreamReader sr = new StreamReader(s + "\\readme.txt", System.Text.Encoding.Default))
                    {
                        temm.TemplateDisc = sr.ReadLine();
                    }

                }
                  // Setting TemplatePath also sets MstPath to <folder>\MST\.
                  temm.TemplatePath =s  ;
                  rev.Add(temm);
            }
            return rev;
        }
        /// <summary>
        /// 根据模板名称返回模板实体
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns></returns>
        public TempDataBase FindTempDBbyName(string name)
        {

            TempDataBase rev = null;
            // Bare names get the T_ prefix, while names already starting with T_, S_ or _ are used
            // as given. Example: "Web" looks in <startup>\T_Web, and "S_X" stays "S_X".
            if (!name.StartsWith("T_") && !name.StartsWith("S_")&&!name.StartsWith("_"))
            {
                name = "T_" + name;
            }
            string s = Application.StartupPath + "\\" + name;
            // A missing folder returns null, not an empty template, so callers must check.
            if (!Directory.Exists(s)) return null;
            try
            {

                rev = new TempDataBase();
                // The first two characters are removed whatever the prefix, so "T_Web" and "S_Web"
                // both give "Web".
                rev.TemplateName = System.IO.Path.GetFileName(s).Remove(0,2);
                if (File.Exists(s + "\\readme.txt"))
                {
                    using (StreamReader sr = new StreamReader(s + "\\readme.txt", System.Text.Encoding.Default ))
                    {
                        rev.TemplateDisc = sr.ReadLine();
                    }

                }
                rev.TemplatePath = s;
                return rev;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

       
        private List<ShortcutWord> listShortcutWord=null;
        public List<ShortcutWord> GetALLShortcutWord()
        {
            // Loaded once from shortcutword.xml and cached, so later changes to the file are not
            // seen.
            if (listShortcutWord == null)
            {
                string path = Application.StartupPath + "\\shortcutword.xml";
                listShortcutWord = LoadFile<List<ShortcutWord>>(path);
            }
            return listShortcutWord;
        }
        public void SaveShortcutWord(List<ShortcutWord> lsw)
        {
            string path = Application.StartupPath + "\\shortcutword.xml";
           // Writes the file only. The cached list from GetALLShortcutWord is not replaced, so it
           // matches the save only when lsw is that same list.
           SaveFile<List<ShortcutWord>>(lsw, path);
        }
    }
}
