/*
 * Dialog that creates an empty template file in a template library's MST folder. The caller sets
 * DefaultDataBase before showing it; after OK, FullFileName holds the created path, and otherwise
 * it stays empty.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvleRen.Common;
using EvleRen.ProjectManage;

namespace EvleRen.代码生成
{
    /// <summary>
    /// 在模板库的MST目录中新建一个空的模板文件
    /// </summary>
    public class FrmTempFileNew : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl lbName;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private TempDataBase defaultDataBase;
        private string fullFileName = string.Empty;

        public FrmTempFileNew()
        {
            InitializeComponent();
        }

        public TempDataBase DefaultDataBase
        {
            set { defaultDataBase = value; }
        }

        public string FullFileName
        {
            get { return fullFileName; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                MessageHelper.MessageWarnning("请输入模板文件名");
                return;
            }
            // Adds the extension unless it is already present in any case, e.g. "Order" becomes
            // "Order.mst" while "Order.MST" is kept.
            if (!name.EndsWith(".mst", StringComparison.OrdinalIgnoreCase))
                name += ".mst";
            // MstPath is joined by plain concatenation, so it must end with a separator.
            string path = defaultDataBase.MstPath + name;
            if (File.Exists(path))
            {
                MessageHelper.MessageWarnning("模板文件" + name + "已经存在");
                return;
            }
            // Close releases the handle from File.Create, so the file can be opened at once;
            // setting DialogResult closes the modal dialog.
            File.Create(path).Close();
            fullFileName = path;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lbName = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lbName.Text = "文件名:";
            this.lbName.SetBounds(12, 15, 60, 20);
            this.txtName.SetBounds(78, 12, 200, 22);
            this.btnOK.Text = "确定";
            this.btnOK.SetBounds(122, 46, 75, 23);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "取消";
            this.btnCancel.SetBounds(203, 46, 75, 23);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 81);
            this.Controls.AddRange(new Control[] { this.lbName, this.txtName, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "添加模板";
        }
    }
}
