/*
 * A dialog that edits one template record's file name, name, generation path and data source. The
 * caller assigns TempRecord, which fills the editors, and may set TempGroup and State; TempRecord
 * must be assigned before OK is clicked, because OK writes the edited values back into that same
 * object and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using EvleRen.Common;
using EvleRen.ProjectManage;

namespace EvleRen.代码生成
{
    /// <summary>
    /// 模板记录的属性: 文件名, 名称, 生成路径, 数据源
    /// </summary>
    public class FrmTmplateNew : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.TextEdit txtFileName;
        private DevExpress.XtraEditors.TextEdit txtAlise;
        private DevExpress.XtraEditors.TextEdit txtGenPath;
        private DevExpress.XtraEditors.ComboBoxEdit cbDataSource;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private TempGroup tempGroup;
        private TempRecord tempRecord;
        /// <summary>
        /// Defaults to Edit, so the duplicate-name check runs only when the caller sets Add.
        /// </summary>
        private emState state = emState.Edit;

        public FrmTmplateNew()
        {
            InitializeComponent();
        }

        public TempGroup TempGroup
        {
            set { tempGroup = value; }
        }

        public emState State
        {
            get { return state; }
            set { state = value; }
        }

        public TempRecord TempRecord
        {
            get { return tempRecord; }
            set
            {
                tempRecord = value;
                txtFileName.Text = value.FileName;
                txtAlise.Text = value.Alise;
                txtGenPath.Text = value.GenPath;
                cbDataSource.Text = value.DataSource;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // In Add mode with a group set, a non-null result from the group's indexer for the
            // trimmed name blocks saving.
            if (txtFileName.Text.Trim() == string.Empty)
            {
                MessageHelper.MessageWarnning("请输入模板文件名");
                return;
            }
            // 添加时模板库中不能已有同名的记录
            if (state == emState.Add && tempGroup != null && tempGroup[txtFileName.Text.Trim()] != null)
            {
                MessageHelper.MessageWarnning("模板库中已经有" + txtFileName.Text.Trim());
                return;
            }
            // Only the file name is stored trimmed; the other fields keep their raw text.
            tempRecord.FileName = txtFileName.Text.Trim();
            tempRecord.Alise = txtAlise.Text;
            tempRecord.GenPath = txtGenPath.Text;
            tempRecord.DataSource = cbDataSource.Text;
            // Setting DialogResult closes the modal dialog, while the earlier returns keep it open
            // for correction.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The label sits 3 px below the editor's top for alignment, and rows are placed 28 px
        /// apart (12, 40, 68, 96).
        /// </summary>
        private void AddRow(string label, Control box, int top)
        {
            DevExpress.XtraEditors.LabelControl lb = new DevExpress.XtraEditors.LabelControl();
            lb.Text = label;
            lb.SetBounds(12, top + 3, 70, 20);
            box.SetBounds(88, top, 300, 22);
            this.Controls.Add(lb);
            this.Controls.Add(box);
        }

        private void InitializeComponent()
        {
            this.txtFileName = new DevExpress.XtraEditors.TextEdit();
            this.txtAlise = new DevExpress.XtraEditors.TextEdit();
            this.txtGenPath = new DevExpress.XtraEditors.TextEdit();
            this.cbDataSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.AddRow("文件名:", this.txtFileName, 12);
            this.AddRow("名称:", this.txtAlise, 40);
            this.AddRow("生成路径:", this.txtGenPath, 68);
            this.AddRow("数据源:", this.cbDataSource, 96);
            this.cbDataSource.Properties.Items.AddRange(new object[] { "数据库", "批量生成实体列表" });
            this.btnOK.Text = "确定";
            this.btnOK.SetBounds(232, 130, 75, 23);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.SetBounds(313, 130, 75, 23);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 165);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "模板属性";
        }
    }
}
