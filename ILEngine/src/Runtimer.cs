/*
 * Generates one output file from a .mst template. The Translator turns the template text into an
 * XSLT string, which is compiled and applied to the InputSchema XML, and the result is written to
 * Outputfile. Callers set the public fields before calling Work, which reports failure as a
 * returned message rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace EvleRen.ILEngine
{
    /// <summary>
    /// 运行模板: 读入.mst模板, 由Translator译成XSLT, 作用于实体XML, 写出生成的文件
    /// </summary>
    public class Runtimer
    {
        string workPlate;

        public string InputSchema = string.Empty;
        public Dictionary<string, string> SystemPara = new Dictionary<string, string>();
        public string Inputmst = string.Empty;
        public string Outputfile = string.Empty;

        public Runtimer(string workPlate)
        {
            this.workPlate = workPlate;
        }

        /// <summary>
        /// 执行转换,成功返回空串,否则返回出错原因
        /// </summary>
        public string Work()
        {
            try
            {
                Translator trans = new Translator();
                // System definitions are set before Tranfile runs so they are in place during
                // translation.
                foreach (KeyValuePair<string, string> kv in SystemPara)
                    trans.SetSystemDefine(kv.Key, kv.Value);
                trans.Tranfile(File.ReadAllText(Inputmst, Encoding.UTF8));

                //include 相对于工作目录
                string basePath = Path.GetFullPath(workPlate.Replace('\\', Path.DirectorySeparatorChar));
                XslCompiledTransform xslt = new XslCompiledTransform();
                // Using the full work folder as base URI, with an XmlUrlResolver, lets relative
                // xsl:include and xsl:import references resolve against it; XsltSettings.Default
                // keeps document() and script blocks off.
                using (XmlReader xr = XmlReader.Create(new StringReader(trans.XsltString), new XmlReaderSettings(), new Uri(basePath).AbsoluteUri))
                    xslt.Load(new XPathDocument(xr), XsltSettings.Default, new XmlUrlResolver());

                StringWriter sw = new StringWriter();
                using (XmlReader input = XmlReader.Create(new StringReader(InputSchema)))
                    xslt.Transform(input, null, sw);

                string output = Outputfile.Replace('\\', Path.DirectorySeparatorChar);
                string dir = Path.GetDirectoryName(output);
                // An output name with no folder part gives an empty directory name, so no folder
                // is created then.
                if (dir.Length > 0) Directory.CreateDirectory(dir);
                File.WriteAllText(output, sw.ToString(), Encoding.UTF8);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
