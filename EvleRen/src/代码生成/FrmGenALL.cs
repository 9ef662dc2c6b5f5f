/*
 * Batch code generation dialog: the user moves table names from the left list to the right list,
 * checks templates, and the form then drives the shared GenCodes.Instance worker through one run
 * per chosen table, followed by one final run. Each per-table run loads or builds that table's
 * EntityDefinition into ed and applies the checked templates whose DataSource is "数据库". The
 * results of these runs are collected in tempProjectgroup. After the last table, the checked
 * "批量生成实体列表" templates run once over the collected results. The fields index and processstate
 * carry the chain's position between completion events, and the handlers attach on Load and detach
 * on FormClosing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Common;
using System.Windows.Forms;
using ProjectManage;
using System.ComponentModel;
using System.IO;
namespace 代码生成
{
    public class FrmGenALL : XtraForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 必需的设计器方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRun = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.listleft = new DevExpress.XtraEditors.ListBoxControl();
            this.listright = new DevExpress.XtraEditors.ListBoxControl();
            this.btnallright = new DevExpress.XtraEditors.SimpleButton();
            this.btnrigth = new DevExpress.XtraEditors.SimpleButton();
            this.btnleft = new DevExpress.XtraEditors.SimpleButton();
            this.btnallleft = new DevExpress.XtraEditors.SimpleButton();
            this.ckAll = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lvTemplate = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listleft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listright)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRun
            // 
            this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRun.Location = new System.Drawing.Point(526, 339);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 4;
            this.btnRun.Text = "执行(&R)";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(12, 313);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(670, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // listleft
            // 
            this.listleft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listleft.ItemHeight = 12;
            this.listleft.Location = new System.Drawing.Point(12, 12);
            this.listleft.Name = "listleft";
            this.listleft.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listleft.Size = new System.Drawing.Size(159, 292);
            this.listleft.TabIndex = 6;
            this.listleft.DoubleClick += new System.EventHandler(this.listleft_DoubleClick);
            // 
            // listright
            // 
            this.listright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listright.ItemHeight = 12;
            this.listright.Location = new System.Drawing.Point(226, 12);
            this.listright.Name = "listright";
            this.listright.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listright.Size = new System.Drawing.Size(161, 292);
            this.listright.TabIndex = 7;
            this.listright.DoubleClick += new System.EventHandler(this.listright_DoubleClick);
            // 
            // btnallright
            // 
            this.btnallright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnallright.Location = new System.Drawing.Point(177, 93);
            this.btnallright.Name = "btnallright";
            this.btnallright.Size = new System.Drawing.Size(43, 23);
            this.btnallright.TabIndex = 0;
            this.btnallright.Text = ">>";
            this.btnallright.Click += new System.EventHandler(this.btnallright_Click);
            // 
            // btnrigth
            // 
            this.btnrigth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnrigth.Location = new System.Drawing.Point(177, 122);
            this.btnrigth.Name = "btnrigth";
            this.btnrigth.Size = new System.Drawing.Size(43, 23);
            this.btnrigth.TabIndex = 1;
            this.btnrigth.Text = ">";
            this.btnrigth.Click += new System.EventHandler(this.btnrigth_Click);
            // 
            // btnleft
            // 
            this.btnleft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnleft.Location = new System.Drawing.Point(177, 163);
            this.btnleft.Name = "btnleft";
            this.btnleft.Size = new System.Drawing.Size(43, 23);
            this.btnleft.TabIndex = 2;
            this.btnleft.Text = "<";
            this.btnleft.Click += new System.EventHandler(this.btnleft_Click);
            // 
            // btnallleft
            // 
            this.btnallleft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnallleft.Location = new System.Drawing.Point(177, 192);
            this.btnallleft.Name = "btnallleft";
            this.btnallleft.Size = new System.Drawing.Size(43, 23);
            this.btnallleft.TabIndex = 3;
            this.btnallleft.Text = "<<";
            this.btnallleft.Click += new System.EventHandler(this.btnallleft_Click);
            // 
            // ckAll
            // 
            this.ckAll.EditValue = true;
            this.ckAll.Location = new System.Drawing.Point(411, 12);
            this.ckAll.Name = "ckAll";
            this.ckAll.Properties.Caption = "全部模板";
            this.ckAll.Size = new System.Drawing.Size(75, 19);
            this.ckAll.TabIndex = 9;
            this.ckAll.CheckedChanged += new System.EventHandler(this.ckAll_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(607, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            // 
            // lvTemplate
            // 
            this.lvTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvTemplate.CheckBoxes = true;
            this.lvTemplate.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvTemplate.Location = new System.Drawing.Point(413, 37);
            this.lvTemplate.Name = "lvTemplate";
            this.lvTemplate.Size = new System.Drawing.Size(269, 267);
            this.lvTemplate.TabIndex = 8;
            this.lvTemplate.UseCompatibleStateImageBehavior = false;
            this.lvTemplate.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "模板名称";
            this.columnHeader1.Width = 177;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "类型";
            this.columnHeader2.Width = 86;
            // 
            // FrmGenALL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(694, 374);
            this.Controls.Add(this.lvTemplate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ckAll);
            this.Controls.Add(this.btnallleft);
            this.Controls.Add(this.btnleft);
            this.Controls.Add(this.btnrigth);
            this.Controls.Add(this.btnallright);
            this.Controls.Add(this.listright);
            this.Controls.Add(this.listleft);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnRun);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGenALL";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "代码批量生成";
            this.Load += new System.EventHandler(this.FrmGenALL_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGenALL_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listleft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listright)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckAll.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Templates for the next worker run. It holds the "数据库" templates during the per-table
        /// runs and is refilled with the "批量生成实体列表" templates for the final run.
        /// </summary>
        private TempGroup tempgroup = new TempGroup();
        /// <summary>
        /// Accumulates the result records of every per-table run and becomes the input of the final
        /// run.
        /// </summary>
        private TempGroup tempProjectgroup = new TempGroup();
        private ArrayList arrayleft = new ArrayList();
        private ArrayList arrayright = new ArrayList();
        private int count = 0;
        /// <summary>
        /// Position in listright of the table currently being generated.
        /// </summary>
        private int index = 0;
        /// <summary>
        /// 0 while per-table runs are in progress and 1 once the final run has started; it decides
        /// what Instance_RunWorkerCompleted does with the next completion.
        /// </summary>
        private int processstate = 0;
        /// <summary>
        /// Kept in fields so FrmGenALL_FormClosing detaches the same delegates that FrmGenALL_Load
        /// attached.
        /// </summary>
        private RunWorkerCompletedEventHandler runWorkerCompletedEventHandler = null;
        private ProgressChangedEventHandler progressChangedEventHandler = null;

        private SimpleButton btnRun;
        private ProgressBarControl progressBar1;
        private ListBoxControl listleft;
        private ListBoxControl listright;
        private SimpleButton btnallright;
        private SimpleButton btnrigth;
        private SimpleButton btnleft;
        private SimpleButton btnallleft;
        private CheckEdit ckAll;
        private SimpleButton btnCancel;
        private ListView lvTemplate;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TempGroup tg;
        /// <summary>
        /// Entity of the current table, set by FillColumn and passed to the next per-table
        /// RunWorkerAsync call.
        /// </summary>
        private EntityDefinition ed;

        public FrmGenALL()
        {
            InitializeComponent();
        }
        private void FrmGenALL_Load(object sender, EventArgs e)
        {
            RefreshTemplate();

            ArrayList al = ProjectHelper.Instance.GetTables();
            foreach (string tablename in al)
            {
                listleft.Items.Add(tablename);
            }
            if (listleft.Items.Count > 0)
                listleft.SelectedIndex = 0;


            runWorkerCompletedEventHandler = new RunWorkerCompletedEventHandler(Instance_RunWorkerCompleted);
            progressChangedEventHandler = new ProgressChangedEventHandler(Instance_ProgressChanged);

            // GenCodes.Instance is shared beyond this form, so these handlers must be removed when
            // the form closes.
            GenCodes.Instance.RunWorkerCompleted += runWorkerCompletedEventHandler;
            GenCodes.Instance.ProgressChanged += progressChangedEventHandler;
        }
        private void Instance_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Each report from the worker advances the bar by exactly one step, whatever
            // percentage it carries.
            progressBar1.Position++;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            if (listright.Items.Count == 0)
            {
                MessageHelper.MessageInfo("请选择要生成的表");
                listleft.Focus();
                return;
            }
            if (lvTemplate.CheckedIndices.Count == 0)
            {
                MessageHelper.MessageInfo("请选择要生成的模板");
                lvTemplate.Focus();
                return;
            }
            // Both groups are cleared so a second click reuses neither templates nor results from
            // an earlier chain.
            tempProjectgroup.LsTempRecord.Clear();
            tempgroup.LsTempRecord.Clear();
            foreach (ListViewItem item in lvTemplate.CheckedItems)
            {
                TempRecord tr = item.Tag as TempRecord;

                // Only database-fed templates apply per table; the entity-list templates are
                // picked up after the last table.
                if (tr.DataSource != "数据库")
                {
                    continue;
                }
                tempgroup.LsTempRecord.Add(tr);
            }
            // Counts every checked template for every table, whatever its data source; for
            // example, 3 tables with 4 checked templates give a maximum of 12.
            int totalcount = listright.Items.Count * lvTemplate.CheckedIndices.Count;
            progressBar1.Properties.Maximum = totalcount;
            progressBar1.Position = 0;
            index = 0;
            // FillColumn must set ed before FirstSettingEntity and the worker use it.
            FillColumn(listright.Items[index].ToString());
            ProjectHelper.Instance.FirstSettingEntity(ed, FrmMain.CurrentProject);
            GenCodes.Instance.RunWorkerAsync(ed, tempgroup);
            // Stays disabled until the final run completes, so a second chain cannot start on the
            // busy worker.
            this.btnRun.Enabled = false;
        }
        private void Instance_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            switch (processstate)
            {
                case 0:
                    //执行完成
                    TempGroup result = e.Result as TempGroup;
                    if (result != null)
                    {
                        tempProjectgroup.LsTempRecord.AddRange(result.LsTempRecord);
                    }
                    // With 2 tables, the first completion makes index 1 and starts the second
                    // table; the second makes index 2, which is not below 2, so the final run
                    // starts.
                    index++;
                    if (index < listright.Items.Count)
                    {
                        FillColumn(listright.Items[index].ToString());
                        ProjectHelper.Instance.FirstSettingEntity(ed, FrmMain.CurrentProject);
                        GenCodes.Instance.RunWorkerAsync(ed, tempgroup);
                    }
                    else
                    {
                        tempgroup.LsTempRecord.Clear();
                        foreach (ListViewItem item in lvTemplate.CheckedItems)
                        {
                            TempRecord tr = item.Tag as TempRecord;

                            if (tr.DataSource != "批量生成实体列表")
                            {
                                continue;
                            }
                            tempgroup.LsTempRecord.Add(tr);
                        }
                        GenCodes.Instance.RunWorkerAsync(tempProjectgroup, tempgroup);
                        // Makes the next completion count as the end of the whole chain.
                        processstate = 1;
                    }
                    break;
                case 1:
                    processstate = 0;
                    this.btnRun.Enabled = true;
                    // Fills the bar before the message box so it shows completion, then resets it
                    // for another run.
                    progressBar1.Position = progressBar1.Properties.Maximum;
                    MessageHelper.MessageInfo("已经全部生成");
                    progressBar1.Position = 0;
                    break;

            }
        }

        #region 刷新
        /// <summary>
        /// Rebuilds the template list for the current project architecture and does nothing when
        /// none is set. Each row shows "Alise&lt;FileName&gt;" and its data source, keeps the
        /// TempRecord in Tag for btnRun_Click, and starts checked to match ckAll's initial true
        /// value.
        /// </summary>
        private void RefreshTemplate()
        {
            try
            {
                if (ProjectHelper.Instance.CurrProjectArchitec == null)
                    return;
                tg = ProjectHelper.Instance.GetTGroupFromDataBase(ProjectHelper.Instance.CurrProjectArchitec);
                lvTemplate.Items.Clear();
                foreach (TempRecord record in tg.LsTempRecord)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = record.Alise + "<" + record.FileName + ">";
                    item.SubItems.Add(record.DataSource);
                    item.Tag = record;
                    item.Checked = true;
                    this.lvTemplate.Items.Add(item);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion
        #region 右移
        private void btnallright_Click(object sender, EventArgs e)
        {
            MovetoALL(this.listleft, this.listright);
        }
        /// <summary>
        /// Moves the selected items of from to the top of to. Walking the selected indices from
        /// last to first keeps the indices not yet visited valid while items are removed, and
        /// inserting each one at 0 keeps their relative order. Afterwards index holds the smallest
        /// moved position, so the item above it gets selected; for example, moving indices 2 and 5
        /// selects index 1. With no selection, index stays -1 and the first remaining item, if any,
        /// is selected.
        /// </summary>
        private void Moveto(ListBoxControl from, ListBoxControl to)
        {
            int index = -1;
            for (int i = from.SelectedIndices.Count - 1; i >= 0; i--)
            {
                index = from.SelectedIndices[i];
                to.Items.Insert(0, from.Items[index]);
                from.Items.RemoveAt(index);
            }
            if (index > 0)
            {
                from.SelectedIndex = index - 1;
            }
            else if (from.Items.Count > 0)
                from.SelectedIndex = 0;
        }
        /// <summary>
        /// Moves every item to the top of to in the same order by walking backward and inserting at
        /// 0, then selects the first item of to.
        /// </summary>
        private void MovetoALL(ListBoxControl from, ListBoxControl to)
        {
            for (int i = from.Items.Count - 1; i >= 0; i--)
            {
                to.Items.Insert(0, from.Items[i]);
                from.Items.RemoveAt(i);
            }
            to.SelectedIndex = 0;
        }
        private void btnrigth_Click(object sender, EventArgs e)
        {
            Moveto(this.listleft, this.listright);
        }
        private void btnleft_Click(object sender, EventArgs e)
        {
            Moveto(this.listright, this.listleft);
        }
        private void btnallleft_Click(object sender, EventArgs e)
        {
            MovetoALL(this.listright, this.listleft);
        }
        #endregion
        #region 填充实体
        /// <summary>
        /// Sets ed for tablename from the saved .ed file. When the file is missing or fails to
        /// load, ed is built from the table instead, and the wait cursor shows meanwhile.
        /// </summary>
        private void FillColumn(string tablename)
        {
            bool NoSchema = false;
            this.Cursor = Cursors.WaitCursor;
            if (!NoSchema)
            {
                // The path is joined by plain concatenation, so the file is found only when
                // ProjectSchemaPath ends with a directory separator.
                string fname = FrmMain.CurrentProject.ProjectSchemaPath + tablename + ".ed";
                if (File.Exists(fname))
                {
                    try
                    {
                        ed = ProjectHelper.Instance.LoadFile<EntityDefinition>(fname);
                    }
                    catch (Exception ex)
                    {
                        // A failed load is reported and then replaced by a freshly built entity,
                        // so generation can continue.
                        MessageHelper.MessageError("字段加载失败,原因:" + ex.Message + "\n" + "同步数据库字段!");
                        ed = ProjectHelper.Instance.BuildEntity(tablename, TableType.Table);
                    }
                }
                else
                    ed = ProjectHelper.Instance.BuildEntity(tablename, TableType.Table);
            }
            else
            {
                ed = ProjectHelper.Instance.BuildEntity(tablename, TableType.Table);
            }
            this.Cursor = Cursors.Default;
        }
        #endregion
        #region 全选模版
        /// <summary>
        /// Sets every template row's check to match ckAll.
        /// </summary>
        private void ckAll_CheckedChanged(object sender, EventArgs e)
        {
            if (ckAll.Checked)
            {
                foreach (ListViewItem item in this.lvTemplate.Items)
                {
                    item.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem item in this.lvTemplate.Items)
                {
                    item.Checked = false;
                }
            }
        }
        #endregion
        /// <summary>
        /// Detaches from the shared worker so the closed form receives no further progress or
        /// completion events.
        /// </summary>
        private void FrmGenALL_FormClosing(object sender, FormClosingEventArgs e)
        {
            GenCodes.Instance.RunWorkerCompleted -= runWorkerCompletedEventHandler;
            GenCodes.Instance.ProgressChanged -= progressChangedEventHandler;
        }

        /// <summary>
        /// Double-clicking moves the selected tables, the same as the single-arrow buttons.
        /// </summary>
        private void listleft_DoubleClick(object sender, EventArgs e)
        {
            Moveto(this.listleft, this.listright);
        }

        private void listright_DoubleClick(object sender, EventArgs e)
        {
            Moveto(this.listright, this.listleft);
        }

    }
}
