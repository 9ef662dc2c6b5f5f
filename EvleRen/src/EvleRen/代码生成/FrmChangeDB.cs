/*
 * Dialog for choosing a DatabaseType by name. The list holds the enum's names, OK or a
 * double-click accepts, and SelectData reads or presets the choice.
 */
using System;
using System.Windows.Forms;
using EvleRen.Data;

namespace EvleRen.代码生成
{
    /// <summary>
    /// 选择数据库类型
    /// </summary>
    public class FrmChangeDB : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.ListBoxControl lbTypes;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public FrmChangeDB()
        {
            InitializeComponent();
            // DBconfig认识的类型名称就是DatabaseType的名称
            lbTypes.Items.AddRange(Enum.GetNames(typeof(DatabaseType)));
            lbTypes.SelectedIndex = 0;
        }

        public string SelectData
        {
            get { return lbTypes.SelectedItem as string; }
            // Names go through GetDatabyName, so an empty or unknown name selects "ms", and
            // Math.Max keeps the index at 0 if nothing matches.
            set { lbTypes.SelectedIndex = Math.Max(0, lbTypes.Items.IndexOf(DBconfig.Instance.GetDatabyName(value).ToString())); }
        }

        private void InitializeComponent()
        {
            this.lbTypes = new DevExpress.XtraEditors.ListBoxControl();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lbTypes.SetBounds(12, 12, 220, 100);
            this.lbTypes.SelectionMode = SelectionMode.One;
            this.lbTypes.DoubleClick += delegate { this.DialogResult = DialogResult.OK; };
            this.btnOK.Text = "确定";
            this.btnOK.SetBounds(76, 122, 75, 23);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnCancel.Text = "取消";
            this.btnCancel.SetBounds(157, 122, 75, 23);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 157);
            this.Controls.AddRange(new Control[] { this.lbTypes, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "数据库类型";
        }
    }
}
