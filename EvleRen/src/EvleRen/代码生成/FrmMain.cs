/*
 * Main window of the generator: the database and template trees are docked on the left, template
 * editors open as MDI children, and a File menu creates, opens and saves projects. The constructor
 * stores the window in the static Instance. Tree controls talk to it through PostMessage, which
 * opens or activates editors and records the chosen entity in the static CurrentEntity. Creating
 * or opening a project sets ProjectHelper's current architecture library and
 * ProjectHelper.CurrentProject, then tells plugins through PluginMsg that the project info
 * changed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvleRen.Common;
using EvleRen.Data.Schema;
using EvleRen.ProjectManage;

namespace EvleRen.代码生成
{
    /// <summary>
    /// 主窗体: 左侧数据库树与模板树, 模板编辑器为MDI子窗体
    /// </summary>
    public class FrmMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed main window.
        /// </summary>
        public static FrmMain Instance;
        /// <summary>
        /// Updated by PostMessage for EntityDefinitionOpen and EntityUsed messages; may hold null
        /// when the message carries no entity.
        /// </summary>
        public static EntityDefinition CurrentEntity;

        private MenuStrip menuMain;
        private ToolStripMenuItem mRecent;
        private StatusStrip statusMain;
        private ToolStripStatusLabel lbMsg;
        private DevExpress.XtraBars.BarManager barManager1;
        public DevExpress.XtraBars.BarEditItem barProg;
        private ucDbTree dbTree;
        private ucTempTree tempTree;

        public FrmMain()
        {
            Instance = this;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.menuMain = new MenuStrip();
            this.statusMain = new StatusStrip();
            this.lbMsg = new ToolStripStatusLabel();
            this.dbTree = new ucDbTree();
            this.tempTree = new ucTempTree();
            SplitContainer split = new SplitContainer();

            ToolStripMenuItem mFile = new ToolStripMenuItem("文件(&F)");
            this.mRecent = new ToolStripMenuItem("最近的项目(&R)");
            mFile.DropDownItems.Add("新建项目(&N)", null, mNew_Click);
            mFile.DropDownItems.Add("打开项目(&O)", null, mOpen_Click);
            mFile.DropDownItems.Add(this.mRecent);
            mFile.DropDownItems.Add("保存项目(&S)", null, mSave_Click);
            mFile.DropDownItems.Add(new ToolStripSeparator());
            mFile.DropDownItems.Add("调试器(&D)", null, mDebug_Click);
            mFile.DropDownItems.Add(new ToolStripSeparator());
            mFile.DropDownItems.Add("退出(&X)", null, delegate { this.Close(); });
            mFile.DropDownOpening += new EventHandler(mFile_DropDownOpening);
            this.menuMain.Items.Add(mFile);

            this.lbMsg.Spring = true;
            this.lbMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusMain.Items.Add(this.lbMsg);

            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barProg = new DevExpress.XtraBars.BarEditItem();
            DevExpress.XtraBars.Bar barStatus = new DevExpress.XtraBars.Bar();
            this.barProg.Edit = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            barStatus.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.barProg));
            this.barManager1.Bars.Add(barStatus);

            this.dbTree.Dock = DockStyle.Fill;
            this.tempTree.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(this.dbTree);
            split.Panel2.Controls.Add(this.tempTree);
            split.Dock = DockStyle.Left;
            split.Width = 480;
            split.SplitterDistance = 240;

            this.IsMdiContainer = true;
            this.Controls.Add(split);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.barManager1.Form = this;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Text = "繁星代码生成器 " + GlobalVariable.Version;
        }

        #region 消息
        /// <summary>
        /// refresh repaints the status strip at once, so the text can show while the UI thread is
        /// still busy.
        /// </summary>
        public void MsgLineInfo(string msg, bool refresh)
        {
            lbMsg.Text = msg;
            if (refresh)
                statusMain.Refresh();
        }

        public void MsgClear()
        {
            lbMsg.Text = string.Empty;
        }

        /// <summary>
        /// 树控件发来的消息: 打开或切换模板编辑器, 当前实体变更, 打开模板库管理
        /// </summary>
        public void PostMessage(BaseMessage msg)
        {
            FrmTmpEdit frm;
            switch (msg.Type)
            {
                case MessageType.TemplateFileOpen:
                    // An editor already open on the same file is reused and activated; otherwise a
                    // new FrmTmpEdit is created and Exe is called with this window. Either way,
                    // the message is then handed to it.
                    frm = FindEditor(msg.Path);
                    if (frm == null)
                    {
                        frm = new FrmTmpEdit(msg.Path);
                        frm.Exe(this);
                    }
                    else
                        frm.Activate();
                    frm.Message = msg;
                    break;
                case MessageType.TemplateChangeView:
                    // View changes reach only an editor already open for that path; otherwise the
                    // message is dropped.
                    frm = FindEditor(msg.Path);
                    if (frm != null)
                        frm.Message = msg;
                    break;
                case MessageType.EntityDefinitionOpen:
                case MessageType.EntityUsed:
                    // Both message types must arrive as MessageEntity, or the cast throws.
                    CurrentEntity = ((MessageEntity)msg).EntityDefinition;
                    if (CurrentEntity != null)
                        MsgLineInfo("当前实体:" + CurrentEntity.EntityTypeName, false);
                    // The active MDI child, if it is an ICoreForm, is told that the entity changed
                    // through a new EntityUsed message with an empty path.
                    ICoreForm active = this.ActiveMdiChild as ICoreForm;
                    if (active != null)
                        active.Message = new BaseMessage(MessageType.EntityUsed, string.Empty);
                    break;
                case MessageType.TemplateManagerOpen:
                    // Here msg.Path carries a library name; the library's master file, MstPath
                    // followed by "_MST.xml", is opened by posting again as TemplateFileOpen.
                    // Unknown names do nothing.
                    TempDataBase temm = ProjectHelper.Instance.FindTempDBbyName(msg.Path);
                    if (temm != null)
                        PostMessage(new BaseMessage(MessageType.TemplateFileOpen, temm.MstPath + "_MST.xml"));
                    break;
            }
        }

        /// <summary>
        /// Paths are compared after Path.GetFullPath and case-insensitively, so a relative and an
        /// absolute path to the same file match.
        /// </summary>
        private FrmTmpEdit FindEditor(string path)
        {
            foreach (Form f in this.MdiChildren)
            {
                FrmTmpEdit edit = f as FrmTmpEdit;
                if (edit != null && string.Equals(Path.GetFullPath(edit.FilePath), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))
                    return edit;
            }
            return null;
        }
        #endregion

        #region 项目
        /// <summary>
        /// 新建项目: 以架构模板库建立项目目录并保存项目文件
        /// </summary>
        public Project CreateProject(string name, string folder, TempDataBase architecture)
        {
            Project pro = new Project();
            pro.ProjectName = name;
            // A trailing backslash is added unless the folder already ends in \ or /, e.g.
            // "work\Demo" becomes "work\Demo\".
            pro.ProjectPath = folder.EndsWith("\\") || folder.EndsWith("/") ? folder : folder + "\\";
            pro.ProjectArchitecture = architecture.TemplateName;
            pro.ProjectCreateDate = DateTime.Now.ToString("yyyy-MM-dd");
            // The architecture library becomes current before the database script runs and the
            // project is saved; the project itself becomes current only after saving.
            ProjectHelper.Instance.CurrProjectArchitec = architecture;
            ProjectHelper.Instance.RunDBScript(pro, architecture);
            ProjectHelper.Instance.SaveProject(pro);
            SetCurrentProject(pro);
            return pro;
        }

        public void OpenProject(string path)
        {
            Project pro = ProjectHelper.Instance.OpenProject(path);
            // The library is looked up by the name stored in the project; if none matches,
            // CurrProjectArchitec is null and the batch dialog then lists no templates.
            ProjectHelper.Instance.CurrProjectArchitec = ProjectHelper.Instance.FindTempDBbyName(pro.ProjectArchitecture);
            SetCurrentProject(pro);
        }

        private void SetCurrentProject(Project pro)
        {
            ProjectHelper.CurrentProject = pro;
            this.Text = "繁星代码生成器 " + GlobalVariable.Version + " - " + pro.ProjectName;
            // Plugins are notified of the new project with emMessageType.All.
            PluginMsg.PluginMsgInstance.OnProjectInfoChanged(pro, emMessageType.All);
        }

        /// <summary>
        /// 命令行传入的文件: .prj打开项目, .mst打开模板
        /// </summary>
        public void OpenFile(string path)
        {
            // Files with other extensions are ignored.
            if (path.EndsWith(Project.ExtName, StringComparison.OrdinalIgnoreCase))
                OpenProject(path);
            else if (path.EndsWith(".mst", StringComparison.OrdinalIgnoreCase))
                PostMessage(new BaseMessage(MessageType.TemplateFileOpen, path));
        }

        private void mNew_Click(object sender, EventArgs e)
        {
            Form dlg = new Form();
            dlg.Text = "新建项目";
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ClientSize = new System.Drawing.Size(400, 150);
            TextBox txtName = AddField(dlg, "项目名称", 10, new TextBox());
            TextBox txtPath = AddField(dlg, "存放目录", 40, new TextBox());
            ComboBox cbArch = AddField(dlg, "架构模板", 70, new ComboBox());
            cbArch.DropDownStyle = ComboBoxStyle.DropDownList;
            cbArch.DisplayMember = "TemplateName";
            foreach (TempDataBase temm in ProjectHelper.Instance.FindAllTempDataBase())
                cbArch.Items.Add(temm);
            if (cbArch.Items.Count > 0) cbArch.SelectedIndex = 0;
            txtPath.Text = GlobalVariable.DefaultSavePath;
            Button ok = new Button();
            ok.Text = "确定";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(230, 110, 75, 25);
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(315, 110, 75, 25);
            dlg.Controls.Add(ok);
            dlg.Controls.Add(cancel);
            dlg.AcceptButton = ok;
            dlg.CancelButton = cancel;
            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            // The check runs after the dialog closes, so missing input shows a warning and creates
            // nothing, without reopening the dialog.
            if (txtName.Text.Trim() == string.Empty || txtPath.Text.Trim() == string.Empty || cbArch.SelectedItem == null)
            {
                MessageHelper.MessageWarnning("请填写项目名称、存放目录并选择架构模板");
                return;
            }
            // The project folder is a subfolder named after the project inside the chosen
            // directory, e.g. directory "work" and name "Demo" give "work\Demo".
            CreateProject(txtName.Text.Trim(), Path.Combine(txtPath.Text.Trim(), txtName.Text.Trim()), (TempDataBase)cbArch.SelectedItem);
        }

        /// <summary>
        /// Places a label and its input box on one row at the given top, with the label 3 pixels
        /// lower to line up with the box, and returns the box as its own type.
        /// </summary>
        private static T AddField<T>(Form dlg, string label, int top, T box) where T : Control
        {
            Label lb = new Label();
            lb.Text = label;
            lb.SetBounds(10, top + 3, 80, 20);
            box.SetBounds(95, top, 295, 22);
            dlg.Controls.Add(lb);
            dlg.Controls.Add(box);
            return box;
        }

        private void mOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "项目文件(*.prj)|*.prj";
            if (ofd.ShowDialog(this) == DialogResult.OK)
                OpenProject(ofd.FileName);
        }

        private void mFile_DropDownOpening(object sender, EventArgs e)
        {
            // Rebuilt each time the File menu opens, so the list reflects the current history.
            mRecent.DropDownItems.Clear();
            ProjectHelper.Instance.Init();//重新读取最近的项目
            foreach (HistoryRecord hr in ProjectHelper.Instance.CurrentHisRecord)
            {
                ToolStripItem item = mRecent.DropDownItems.Add(hr.ProjectName + "  " + hr.ProjectPath);
                item.Tag = hr.ProjectPath;
                // The path is read back from the clicked item's Tag.
                item.Click += delegate(object s, EventArgs a) { OpenProject((string)((ToolStripItem)s).Tag); };
            }
        }

        private void mSave_Click(object sender, EventArgs e)
        {
            // Does nothing while the current project has an empty name.
            if (ProjectHelper.CurrentProject.ProjectName == string.Empty) return;
            ProjectHelper.Instance.SaveProject(ProjectHelper.CurrentProject);
            // After the project file, each MDI child that is an ICoreForm with unsaved changes
            // saves itself.
            foreach (Form f in this.MdiChildren)
            {
                ICoreForm core = f as ICoreForm;
                if (core != null && core.DataChanged) core.Save();
            }
            MsgLineInfo("项目已保存", false);
        }

        private void mDebug_Click(object sender, EventArgs e)
        {
            // Opens the testMerge form as an MDI child.
            testMerge frm = new testMerge();
            frm.MdiParent = this;
            frm.Show();
        }
        #endregion
    }
}
