namespace EvleRen.代码生成 {
    using System;
    
    
    public partial class testMerge : global::DevExpress.XtraEditors.XtraForm
    {
        private global::System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null))) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        ///设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.buttonEdit1 = new global::DevExpress.XtraEditors.ButtonEdit();
            this.buttonEdit2 = new global::DevExpress.XtraEditors.ButtonEdit();
            this.memoEdit1 = new global::DevExpress.XtraEditors.MemoEdit();
            this.simpleButton1 = new global::DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new global::System.Windows.Forms.OpenFileDialog();
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonEdit2.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.buttonEdit1.EditValue = "1.xml";
            this.buttonEdit1.Location = new global::System.Drawing.Point(0, 0);
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
                        new global::DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Size = new global::System.Drawing.Size(613, 21);
            this.buttonEdit1.TabIndex = 0;
            this.buttonEdit1.ButtonClick += new global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // buttonEdit2
            // 
            this.buttonEdit2.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.buttonEdit2.EditValue = "D:\\1.xsl";
            this.buttonEdit2.Location = new global::System.Drawing.Point(0, 21);
            this.buttonEdit2.Name = "buttonEdit2";
            this.buttonEdit2.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
                        new global::DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit2.Size = new global::System.Drawing.Size(613, 21);
            this.buttonEdit2.TabIndex = 1;
            this.buttonEdit2.ButtonClick += new global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit2_ButtonClick);
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.memoEdit1.Location = new global::System.Drawing.Point(81, 42);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new global::System.Drawing.Size(532, 259);
            this.memoEdit1.TabIndex = 2;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.simpleButton1.Location = new global::System.Drawing.Point(0, 42);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new global::System.Drawing.Size(75, 259);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "调试";
            this.simpleButton1.Click += new global::System.EventHandler(this.simpleButton1_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // testMerge
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(613, 301);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.buttonEdit2);
            this.Controls.Add(this.buttonEdit1);
            this.Name = "testMerge";
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "代码生成调试器";
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.buttonEdit2.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private global::DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private global::DevExpress.XtraEditors.ButtonEdit buttonEdit2;
        private global::DevExpress.XtraEditors.MemoEdit memoEdit1;
        private global::DevExpress.XtraEditors.SimpleButton simpleButton1;
        private global::System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
