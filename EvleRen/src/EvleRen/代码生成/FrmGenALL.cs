/*
 * Batch code generation dialog: tables are moved from the left list to the right list, templates
 * are ticked in the list view, and Run generates code for each table in the right list, one after
 * another. Generation runs on the shared GenCodes.Instance worker. The form chains those runs
 * through its RunWorkerCompleted handler, using the fields index, processstate, ed and tempgroup.
 * Each table is first loaded into ed by FillColumn and then run against the checked templates
 * whose DataSource is "数据库", with the results collected in tempProjectgroup. After the last table,
 * one final run feeds tempProjectgroup to the checked "批量生成实体列表" templates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using EvleRen.Common;
using EvleRen.Data.Schema;
using EvleRen.ProjectManage;

using EvleRen.Data;

namespace EvleRen.代码生成
{
    public class FrmGenALL : DevExpress.XtraEditors.XtraForm
    {
        private IContainer components;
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

        // 用于筛选目标模板
        TempGroup tempgroup = new TempGroup();

        // 用于保存项目级别的模板
        TempGroup tempProjectgroup = new TempGroup();

        /// <summary>
        /// Template group last loaded by RefreshTemplate; its records become the Tag of each list
        /// view item.
        /// </summary>
        TempGroup tg;
        /// <summary>
        /// Entity definition of the table being generated, filled by FillColumn and passed to each
        /// per-table worker run.
        /// </summary>
        EntityDefinition ed;

        ArrayList arrayleft = new ArrayList();
        ArrayList arrayright = new ArrayList();

        /// <summary>
        /// Position in listright of the table currently being generated; reset to 0 by Run and
        /// advanced after each completed per-table run.
        /// </summary>
        int index;
        //0：准备生成第一个结果；1：全部生成完毕
        int processstate = 0;

        public FrmGenALL()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnRun = new SimpleButton();
            this.progressBar1 = new ProgressBarControl();
            this.listleft = new ListBoxControl();
            this.listright = new ListBoxControl();
            this.btnallright = new SimpleButton();
            this.btnrigth = new SimpleButton();
            this.btnleft = new SimpleButton();
            this.btnallleft = new SimpleButton();
            this.ckAll = new CheckEdit();
            this.btnCancel = new SimpleButton();
            this.lvTemplate = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            ((ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((ISupportInitialize)(this.listleft)).BeginInit();
            ((ISupportInitialize)(this.listright)).BeginInit();
            ((ISupportInitialize)(this.ckAll.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRun
            // 
            this.btnRun.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRun.Location = new Point(526, 339);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new Size(75, 23);
            this.btnRun.TabIndex = 4;
            this.btnRun.Text = "执行(&R)";
            this.btnRun.Click += new EventHandler(this.btnRun_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar1.Location = new Point(12, 313);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(670, 20);
            this.progressBar1.TabIndex = 1;
            // 
            // listleft
            // 
            this.listleft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listleft.ItemHeight = 12;
            this.listleft.Location = new Point(12, 12);
            this.listleft.Name = "listleft";
            this.listleft.SelectionMode = SelectionMode.MultiExtended;
            this.listleft.Size = new Size(159, 292);
            this.listleft.TabIndex = 6;
            this.listleft.DoubleClick += new EventHandler(this.listleft_DoubleClick);
            // 
            // listright
            // 
            this.listright.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listright.ItemHeight = 12;
            this.listright.Location = new Point(226, 12);
            this.listright.Name = "listright";
            this.listright.SelectionMode = SelectionMode.MultiExtended;
            this.listright.Size = new Size(161, 292);
            this.listright.TabIndex = 7;
            this.listright.DoubleClick += new EventHandler(this.listright_DoubleClick);
            // 
            // btnallright
            // 
            this.btnallright.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnallright.Location = new Point(177, 93);
            this.btnallright.Name = "btnallright";
            this.btnallright.Size = new Size(43, 23);
            this.btnallright.TabIndex = 0;
            this.btnallright.Text = ">>";
            this.btnallright.Click += new EventHandler(this.btnallright_Click);
            // 
            // btnrigth
            // 
            this.btnrigth.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnrigth.Location = new Point(177, 122);
            this.btnrigth.Name = "btnrigth";
            this.btnrigth.Size = new Size(43, 23);
            this.btnrigth.TabIndex = 1;
            this.btnrigth.Text = ">";
            this.btnrigth.Click += new EventHandler(this.btnrigth_Click);
            // 
            // btnleft
            // 
            this.btnleft.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnleft.Location = new Point(177, 163);
            this.btnleft.Name = "btnleft";
            this.btnleft.Size = new Size(43, 23);
            this.btnleft.TabIndex = 2;
            this.btnleft.Text = "<";
            this.btnleft.Click += new EventHandler(this.btnleft_Click);
            // 
            // btnallleft
            // 
            this.btnallleft.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnallleft.Location = new Point(177, 192);
            this.btnallleft.Name = "btnallleft";
            this.btnallleft.Size = new Size(43, 23);
            this.btnallleft.TabIndex = 3;
            this.btnallleft.Text = "<<";
            this.btnallleft.Click += new EventHandler(this.btnallleft_Click);
            // 
            // ckAll
            // 
            this.ckAll.EditValue = true;
            this.ckAll.Location = new Point(411, 12);
            this.ckAll.Name = "ckAll";
            this.ckAll.Properties.Caption = "全部模板";
            this.ckAll.Size = new Size(75, 19);
            this.ckAll.TabIndex = 9;
            this.ckAll.CheckedChanged += new EventHandler(this.ckAll_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(607, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            // 
            // lvTemplate
            // 
            this.lvTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lvTemplate.CheckBoxes = true;
            this.lvTemplate.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvTemplate.Location = new Point(413, 37);
            this.lvTemplate.Name = "lvTemplate";
            this.lvTemplate.Size = new Size(269, 267);
            this.lvTemplate.TabIndex = 8;
            this.lvTemplate.UseCompatibleStateImageBehavior = false;
            this.lvTemplate.View = View.Details;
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
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(694, 374);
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
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGenALL";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "代码批量生成";
            this.Load += new EventHandler(this.FrmGenALL_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmGenALL_FormClosing);
            ((ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((ISupportInitialize)(this.listleft)).EndInit();
            ((ISupportInitialize)(this.listright)).EndInit();
            ((ISupportInitialize)(this.ckAll.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the templates, all checked, and the project's tables into the left list, then
        /// hooks this form's handlers onto the shared generator.
        /// </summary>
        private void FrmGenALL_Load(object sender, EventArgs e)
        {
            RefreshTemplate();

            ArrayList list = ProjectHelper.Instance.GetTables();
            foreach (string item in list)
            {
                listleft.Items.Add(item);
            }
            if (listleft.Items.Count > 0)
            {
                listleft.SelectedIndex = 0;
            }

            // 注册异步的相关事件。
            runWorkerCompletedEventHandler = new RunWorkerCompletedEventHandler(Instance_RunWorkerCompleted);
            // The delegates are kept in fields so that FormClosing can remove the very same
            // instances; GenCodes.Instance outlives this form, and a handler left attached would
            // keep calling into a closed form.
            progressChangedEventHandler = new ProgressChangedEventHandler(Instance_ProgressChanged);
            GenCodes.Instance.RunWorkerCompleted += runWorkerCompletedEventHandler;
            GenCodes.Instance.ProgressChanged += progressChangedEventHandler;
        }

        void Instance_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Advances one step per worker report; Run sets the maximum.
            progressBar1.Position += 1;
        }

        /// <summary>
        /// Validates the selection, then starts the first per-table run; later runs are started
        /// from Instance_RunWorkerCompleted.
        /// </summary>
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

            // Results of a previous Run are discarded, so the final run only sees this run's
            // tables.
            tempProjectgroup.LsTempRecord.Clear();
            // 创建用于筛选目标模板的list
            tempgroup.LsTempRecord.Clear();
            // The Tag set in RefreshTemplate carries the TempRecord; only records whose DataSource
            // is "数据库" take part in the per-table runs.
            foreach (ListViewItem item in lvTemplate.CheckedItems)
            {
                var temp = item.Tag as TempRecord;
                if (temp.DataSource != "数据库")
                    continue;

                tempgroup.LsTempRecord.Add(temp);
            }

            // One step per table per checked template, e.g. 3 tables with 4 checked templates give
            // a maximum of 12.
            progressBar1.Properties.Maximum = listright.Items.Count * lvTemplate.CheckedIndices.Count;
            progressBar1.Position = 0;
            index = 0;
            processstate = 0;
            // FillColumn sets ed, which the two calls below use.
            FillColumn(listright.Items[index].ToString());

            // 先处理共享文件的目录问题
            ProjectHelper.Instance.FirstSettingEntity(ed, ProjectHelper.CurrentProject);

            GenCodes.Instance.RunWorkerAsync(ed, tempgroup);
            // Stays disabled until the final run completes and case 1 enables it again, so a
            // second Run cannot restart the chain midway.
            btnRun.Enabled = false;
        }

        /// <summary>
        /// Driven by processstate: 0 means per-table runs are still going, 1 means the final
        /// combined run has finished.
        /// </summary>
        void Instance_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            switch (processstate)
            {
                case 0:
                    // Records produced for one table are appended; a null result adds nothing, but
                    // the handler still moves on to the next table.
                    var tgresult = e.Result as TempGroup;
                    if (tgresult != null)
                    {
                        // 注意是一次算一个模板，再合起来
                        tempProjectgroup.LsTempRecord.AddRange(tgresult.LsTempRecord);
                    }
                    index++;
                    if (index < listright.Items.Count)
                    {
                        // The next table is loaded into ed and run with the same template filter
                        // as the first.
                        FillColumn(listright.Items[index].ToString());

                        // 先处理共享文件的目录问题
                        ProjectHelper.Instance.FirstSettingEntity(this.ed, ProjectHelper.CurrentProject);

                        GenCodes.Instance.RunWorkerAsync(ed, tempgroup);
                    }
                    else
                    {
                        // 为了和GenCodes.cs接轨
                        tempgroup.LsTempRecord.Clear();
                        // tempgroup is reused as the filter of the final run, now holding only the
                        // checked "批量生成实体列表" templates, while the collected per-table results in
                        // tempProjectgroup are its input.
                        foreach (ListViewItem item in lvTemplate.CheckedItems)
                        {
                            var temp = item.Tag as TempRecord;
                            if (temp.DataSource != "批量生成实体列表")
                                continue;

                            tempgroup.LsTempRecord.Add(temp);
                        }

                        GenCodes.Instance.RunWorkerAsync(tempProjectgroup, tempgroup);
                        // Marks the final run so that its completion goes to case 1 instead of
                        // starting another table.
                        processstate = 1;
                    }

                    break;
                case 1:
                    btnRun.Enabled = true;
                    // The bar shows full while the modal message box is open and is emptied once
                    // it is dismissed.
                    progressBar1.Position = progressBar1.Properties.Maximum;
                    MessageHelper.MessageInfo("已经全部生成");
                    progressBar1.Position = 0;
                    break;
            }
        }



        /// <summary>
        /// Fills the template list from the current architecture library; with no library it
        /// returns and leaves the list as it was.
        /// </summary>
        private void RefreshTemplate()
        {
            try
            {
                if (ProjectHelper.Instance.CurrProjectArchitec == null)
                    return;

                this.tg = ProjectHelper.Instance.GetTGroupFromDataBase(ProjectHelper.Instance.CurrProjectArchitec);
                lvTemplate.Items.Clear();
                foreach (TempRecord tr in tg.LsTempRecord)
                {
                    ListViewItem lvi = new ListViewItem();
                    // Text is Alise followed by the file name in angle brackets, e.g. Alise "A"
                    // and FileName "B" show as "A<B>".
                    lvi.Text = tr.Alise + "<" + tr.FileName + ">";
                    lvi.SubItems.Add(tr.DataSource);
                    lvi.Tag = tr;

                    // Each template starts checked, matching ckAll's initial EditValue of true.
                    lvi.Checked = true;

                    lvTemplate.Items.Add(lvi);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void btnallright_Click(object sender, EventArgs e)
        {
            MovetoALL(listleft, listright);
        }

        /// <summary>
        /// Moves the selected items of from to the top of to, keeping their relative order: for
        /// selected indices 1 and 3 (items B and D), D is inserted at position 0 and then B, so to
        /// starts with B, D. Walking the selection from last to first means each RemoveAt only
        /// shifts items after those still to be moved.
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
            // index now holds the last index visited, which is the lowest selected one; the item
            // just above it is selected, or the first item when it was 0 or nothing was selected
            // (index stays -1).
            if (index > 0)
            {
                from.SelectedIndex = index - 1;
            }
            else
            {
                if (from.Items.Count > 0)
                {
                    from.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Moves every item, walking backward and inserting at 0, so that to gets from's items in
        /// their original order ahead of its own.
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
            Moveto(listleft, listright);
        }

        private void btnleft_Click(object sender, EventArgs e)
        {
            Moveto(listright, listleft);
        }

        private void btnallleft_Click(object sender, EventArgs e)
        {
            MovetoALL(listright, listleft);
        }

        /// <summary>
        /// Loads the table's saved entity definition into ed, or builds it from the database table
        /// when the file is missing or fails to load. ProjectSchemaPath is joined by plain
        /// concatenation, so table "T" reads ProjectSchemaPath followed by "T.ed".
        /// </summary>
        private void FillColumn(string tablename)
        {
            this.Cursor = Cursors.WaitCursor;

            string path = ProjectHelper.CurrentProject.ProjectSchemaPath + tablename + ".ed";
            if (File.Exists(path))
            {
                //读
                try
                {
                    this.ed = ProjectHelper.Instance.LoadFile<EntityDefinition>(path);
                }
                catch (Exception ex)
                {
                    // The error is shown, then the definition is rebuilt so that generation can go
                    // on for this table.
                    MessageHelper.MessageError("字段加载失败,原因:" + ex.Message + "\n同步数据库字段!");
                    this.ed = ProjectHelper.Instance.BuildEntity(tablename, TableType.Table);
                }
            }
            else
            {
                this.ed = ProjectHelper.Instance.BuildEntity(tablename, TableType.Table);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Ticks or unticks every template to match the check box; individual ticks are not
        /// reflected back in ckAll.
        /// </summary>
        private void ckAll_CheckedChanged(object sender, EventArgs e)
        {
            if (ckAll.Checked)
            {
                foreach (ListViewItem item in lvTemplate.Items)
                {
                    item.Checked = true;
                }
            }
            else
            {
                foreach (ListViewItem item in lvTemplate.Items)
                {
                    item.Checked = false;
                }
            }
        }

        RunWorkerCompletedEventHandler runWorkerCompletedEventHandler;
        ProgressChangedEventHandler progressChangedEventHandler;
        private void FrmGenALL_FormClosing(object sender, FormClosingEventArgs e)
        {
            GenCodes.Instance.RunWorkerCompleted -= runWorkerCompletedEventHandler;
            GenCodes.Instance.ProgressChanged -= progressChangedEventHandler;
        }

        /// <summary>
        /// Double-clicking moves the selection, like the &gt; and &lt; buttons.
        /// </summary>
        private void listleft_DoubleClick(object sender, EventArgs e)
        {
            Moveto(listleft, listright);
        }

        private void listright_DoubleClick(object sender, EventArgs e)
        {
            Moveto(listright, listleft);
        }
    }
}
