/*
 * Applies an XSLT template file to an XML data file and shows the generated text in the memo box.
 * Paths come from the two boxes, set by typing, by XmlFile and XsltFile, or through the shared
 * open-file dialog, and are read only when the debug button is clicked.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

using DevExpress.XtraEditors ;

namespace EvleRen.代码生成
{
    public partial class testMerge : XtraForm
    {
        public testMerge()
        {
            InitializeComponent();
        }
        public string XmlFile
        {
            get { return buttonEdit1.Text; }
            set { buttonEdit1.Text = value; }
        }
        public string XsltFile
        {
            get { return buttonEdit2.Text; }
            set { buttonEdit2.Text = value; }        
        }
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            XmlDocument xdoc = new XmlDocument(); 
            // With no resolver, loading does not fetch external DTDs or entities that the data
            // file references.
            xdoc.XmlResolver = null;
            xdoc.Load(buttonEdit1.Text); 
            XslTransform xslDoc = new XslTransform(); 
            xslDoc.Load(buttonEdit2.Text); 
            XmlElement root = xdoc.DocumentElement; 
            XPathNavigator xNav = root.CreateNavigator();
            // 创建一个StringWriter 
            StringWriter sw = new StringWriter(); 
            xslDoc.Transform(xNav, null, sw); 
            // 返回字符串
            string rt = sw.ToString(); 
            sw.Close();

            // StringWriter is UTF-16, so any declaration it writes names utf-16. Both casings are
            // swapped, and every occurrence in the output changes, not only the declaration.
            rt = rt.Replace("utf-16", "utf-8");
            rt = rt.Replace("UTF-16", "UTF-8");
            memoEdit1.Text = rt;



        }


        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // One dialog serves both boxes, so it opens on whichever file was picked last.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buttonEdit1.Text = openFileDialog1.FileName;
            } 
        }

        private void buttonEdit2_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buttonEdit2.Text = openFileDialog1.FileName;
            } 
        }
    }
}
