/*
 * Runs the template engine (Runtimer) against a serialized entity or template group to produce
 * generated files. RunWorkerAsync starts a BackgroundWorker that handles every record of a
 * TempGroup in turn and reports one progress message per file. RunWorker generates a single file
 * synchronously. Both paths fill the shared rule manager with path placeholders before resolving
 * each record's GenPath. Both also build the same dictionary of project values for the engine.
 * When a background run finishes, plugins are notified of a schema change and the completion event
 * is forwarded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvleRen.Data.Schema;
using EvleRen.ILEngine;
using EvleRen.ProjectManage;
using EvleRen.Data;
using System.Data.Common;

namespace EvleRen.代码生成
{
    public class GenCodes
    {
        /// <summary>
        /// A shared instance, so every caller subscribes to and starts the same worker.
        /// </summary>
        public static GenCodes Instance = new GenCodes();


        /// <summary>
        /// The generation input, stored by RunWorkerAsync or RunWorker and read on the worker
        /// thread; it is expected to be an EntityDefinition or a TempGroup.
        /// </summary>
        public object ed;
        public TempGroup tempGroup;

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        public event ProgressChangedEventHandler ProgressChanged;


        #region worker
        public BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Shared by both generation paths, so rules added by one run stay in this object for the
        /// next.
        /// </summary>
        RuleManger rm = new RuleManger();
        public GenCodes()
        {
            worker.WorkerReportsProgress = true;

            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
             worker.RunWorkerCompleted +=new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
          

            

           
        }

        /// <summary>
        /// Set ed and tempGroup before starting, because worker_DoWork reads them from the fields
        /// rather than from the event arguments.
        /// </summary>
        public void RunWorkerAsync(object ed, TempGroup tg)
        {
            this.ed = ed;
            tempGroup = tg;
            worker.RunWorkerAsync();
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker b = sender as BackgroundWorker;

            string name = "";
            string schema="";
            int n = 1;
            // c is the record count used as the progress denominator. With 4 records, the reports
            // are 25, 50, 75 and 100. With 0 records the loop never runs and nothing is reported.
            int c = tempGroup.LsTempRecord.Count;

             // For a TempGroup input only the schema is set, so name stays empty and [NAME]
             // resolves to an empty string. Any other input leaves both the schema and the name
             // empty.
             if (this.ed is EntityDefinition)
             {
                 EntityDefinition ed2 = ed as EntityDefinition;
                  schema = xmlSerial(ed2);//传入schema
                  name = ed2.EntityTypeName;//传入类型名
             }
             else if (this.ed is TempGroup)
             {
                 
                 TempGroup tem = this.ed as TempGroup;
                  schema = xmlSerial(tem);//传入schema
             }

          



            if (ProjectHelper.CurrentProject.ProjectWebPath.Length > 0)
            {
                // Drops the last character of the web path, usually a trailing separator. For
                // example, "C:\site\" becomes "C:\site". Both [WEBPATH] and $ map to that value.
                rm.Add("[WEBPATH]", ProjectHelper.CurrentProject.ProjectWebPath.Remove(ProjectHelper.CurrentProject.ProjectWebPath.Length - 1));
                rm.Add("$", ProjectHelper.CurrentProject.ProjectWebPath.Remove(ProjectHelper.CurrentProject.ProjectWebPath.Length - 1));
            }
            rm.Add("[NAME]", name);

            rm.Add("[NAMESPACE]", ProjectHelper.CurrentProject.Namespace);
            Dictionary<string, string> dic = ReadSystemValue();//获得系统设置的值

            TempGroup newTg = new TempGroup();

            foreach (var tr in tempGroup.LsTempRecord)
            {
                Runtimer rt = new Runtimer(GlobalVariable.WorkPlate);
                rt.InputSchema = schema;
                rt.SystemPara = dic;
                // Looks for the template first under the current project architecture's MstPath.
                // If that file does not exist, it falls back to the system template database's
                // MstPath.
                rt.Inputmst = ProjectHelper.Instance.CurrProjectArchitec.MstPath + tr.FileName;

                if (!System.IO.File.Exists(rt.Inputmst))
                {
                    rt.Inputmst = ProjectHelper.Instance.SystemTempDataBase.MstPath + tr.FileName;
                }

                string gen2 = rm.GetRightString(tr.GenPath);
                // Builds a copy of the record whose FileName is the generated file's name, so the
                // result group describes outputs rather than templates.
                TempRecord tr2 = tr.Clone();
                tr2.FileName = System.IO.Path.GetFileName(gen2);
                newTg.LsTempRecord.Add(tr2);
                rt.Outputfile = gen2;

                try
                {

                    string result = rt.Work();
                    // A non-empty string from Work is an error. The worker reports it and returns
                    // without setting e.Result, which stops the remaining records.
                    if (result != string.Empty)
                    {
                        b.ReportProgress(n * 100 / c, name + " " + tr.Alise + "<" + tr.FileName + ">编译出错原因:" + result);
                        return;
                    }
                    b.ReportProgress(n * 100 / c, name + " " + tr.Alise + "<" + tr.FileName + ">成功,位置:" + gen2);
                }
                catch (Exception ex)
                {
                    b.ReportProgress(n * 100 / c, name + " " + tr.Alise + "<" + tr.FileName + ">编译出错原因:" + ex.Message);
                    // Rethrowing lets the BackgroundWorker pass the exception to
                    // RunWorkerCompleted through e.Error.
                    throw ex;//抛出异常
                }
               

                n++;
            }
            // Reached only if every record succeeded.
            e.Result = newTg;
        }

        /// <summary>
        /// Notifies plugins with emMessageType.Schema before forwarding, and does so whether the
        /// run succeeded, stopped early or failed.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           // 完成后进行视图更新
            PluginMsg.PluginMsgInstance.OnProjectInfoChanged(ProjectHelper.CurrentProject, emMessageType.Schema);

            if (RunWorkerCompleted !=null)
                RunWorkerCompleted(sender, e);
        }
        #endregion



        /// <summary>
        /// 调用组件生成单个文件
        /// </summary>
        /// <param name="ed">实体定义</param>
        /// <param name="tr">模板记录</param>
        /// <returns>生成的路径</returns>
        public string RunWorker(EntityDefinition ed, TempRecord tr)
        {
            //可以不用后台运行，因为用户反应需要等待
            this.ed = ed;
            string schema = xmlSerial(ed);//传入schema
            string name = ed.EntityTypeName;//传入类型名
            Dictionary<string, string> dic = ReadSystemValue();//获得系统设置的值
            #region 规则判断(生成的路径必须替换规则)
            if (ProjectHelper.CurrentProject.ProjectWebPath.Length > 0)
            {
                rm.Add("[WEBPATH]", ProjectHelper.CurrentProject.ProjectWebPath.Remove(ProjectHelper.CurrentProject.ProjectWebPath.Length - 1));
                rm.Add("$", ProjectHelper.CurrentProject.ProjectWebPath.Remove(ProjectHelper.CurrentProject.ProjectWebPath.Length - 1));
            }
                
            rm.Add("[NAME]", name);

            rm.Add("[NAMESPACE]", ProjectHelper.CurrentProject.Namespace);
            #endregion

           

            Runtimer rt = new Runtimer(GlobalVariable.WorkPlate);
            rt.InputSchema = schema;
            rt.SystemPara = dic;
            // Unlike the batch path, this uses the record's FullFileName directly, with no
            // fallback to the system template folder.
            rt.Inputmst = tr.FullFileName;

            string gen2 = rm.GetRightString(tr.GenPath);
            rt.Outputfile = gen2;

            try
            {

                string result = rt.Work();
                if (result != string.Empty)
                {
                    // Turns an engine error string into an exception, so callers get either the
                    // generated path or an exception.
                    throw new Exception(result);
                }
                return gen2;
            }
            catch (Exception ex)
            {

                throw ex;//抛出异常
            }
        }




        /// <summary>
        /// Collects the built-in system values first. Project KeyValues come afterwards and replace
        /// any built-in value with the same name; for example, a project key "NAMESPACE" overrides
        /// the project namespace.
        /// </summary>
        private Dictionary<string, string> ReadSystemValue()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            dic.Add("SYSDBTYPE", PersistenceProperty.DatabaseType.ToString());
            dic.Add("SYSCONN", PersistenceProperty.ConnectionString);

            dic.Add("NAMESPACE", ProjectHelper.CurrentProject.Namespace);
            dic.Add("SYSNAMESPACE", ProjectHelper.CurrentProject.Namespace);
            dic.Add("DATETIME", DateTime.Now.ToLongTimeString()); ;
            dic.Add("DATE", DateTime.Today.ToShortDateString());

            dic.Add("SYSNAME", ProjectHelper.CurrentProject.ProjectName);
            dic.Add("SYSDESC", ProjectHelper.CurrentProject.ProjectDesc);
            dic.Add("SYSPATH", ProjectHelper.CurrentProject.ProjectPath);
            dic.Add("SYSARCHITECTURE", ProjectHelper.CurrentProject.ProjectArchitecture);
            dic.Add("SYSCREATEDATE", ProjectHelper.CurrentProject.ProjectCreateDate);
            dic.Add("SYSVERSION", ProjectHelper.CurrentProject.ProjectVersion);

            foreach (KeyValue kv in EvleRen.ProjectManage.ProjectHelper.CurrentProject.KeyValues)
            {
                if (dic.ContainsKey(kv.Name))
                    dic[kv.Name] = kv.Value;
                else
                    dic.Add(kv.Name, kv.Value);
            }


            return dic;
        }

        /// <summary>
        /// Writes the message to the main form's message line and moves its progress bar, then
        /// forwards the event to subscribers.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FrmMain.Instance.MsgLineInfo(e.UserState.ToString(), true);
            FrmMain.Instance.barProg.EditValue = e.ProgressPercentage;

            if (ProgressChanged != null)
                ProgressChanged(sender, e);
        }

        private string xmlSerial(EntityDefinition entity)
        {
           System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(EntityDefinition));
            xs.Serialize(sw, entity);
            string str = sw.ToString();
            sw.Close();
            // StringWriter makes the XML declaration say utf-16. These replacements relabel it as
            // UTF-8, and they also change the same text anywhere else in the XML.
            str = str.Replace("utf-16", "utf-8");
            str = str.Replace("UTF-16", "UTF-8");
            return str;
        }

        private string xmlSerial(TempGroup entity)//序列化模板对象
        {
           System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(TempGroup));
            xs.Serialize(sw, entity);
            string str = sw.ToString();
            sw.Close();
            str = str.Replace("utf-16", "utf-8");
            str = str.Replace("UTF-16", "UTF-8");

            return str;
        }


    }
}
