/*
 * Converts objects of any type T to and from XML text with XmlSerializer, either as an in-memory
 * string or through a file on disk. Serializing writes into a MemoryStream, rewinds it and reads
 * it back as UTF-8 text. Deserializing parses that text through an XmlReader that prohibits DTDs
 * and has no resolver, so a document carrying a DOCTYPE makes the call throw instead of being
 * processed. SaveFile and LoadFile apply the same steps and add a plain text write or read of the
 * file.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace EvleRen.ProjectManage
{
    /// <summary>
    /// Xml对象序列化辅助类 创建日期：2010-06-08
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// 序列化Object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string Serializer<T>(T t)
        {
            //创建序列化的实例
            XmlSerializer xz = new XmlSerializer(typeof(T));
            string sSreing = string.Empty;
            MemoryStream Stream = new MemoryStream();
            //序列化对象
            xz.Serialize(Stream, t);

            // Without rewinding, the reader would start at the end of the written data and return
            // an empty string.
            Stream.Position = 0;
            using (StreamReader sr = new StreamReader(Stream, Encoding.UTF8))
            {
                sSreing = sr.ReadToEnd();
                return sSreing;
            }
        }

        /// <summary>
        /// 反序列化Object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static T DeSerializer<T>(string msg)
        {
            //创建序列化的实例
            XmlSerializer xz = new XmlSerializer(typeof(T));
            StringReader rdr = new StringReader(msg);
            // DtdProcessing.Prohibit makes any DOCTYPE raise an XmlException. A null XmlResolver
            // keeps the reader from fetching external resources.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            T webs = (T)xz.Deserialize(XmlReader.Create(rdr, settings));

            return webs;
        }

        /// <summary>
        /// 序列化Object到本地文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <param name="path"></param>
        public static void SaveFile<T>(T t, string path)
        {
            //创建序列化的实例
            XmlSerializer xz = new XmlSerializer(typeof(T));
            string sSreing = string.Empty;
            MemoryStream Stream = new MemoryStream();
            //序列化对象
            xz.Serialize(Stream, t);

            Stream.Position = 0;
            using (StreamReader sr = new StreamReader(Stream, Encoding.UTF8))
            {
                sSreing = sr.ReadToEnd();
            }
            // WriteAllText creates or overwrites the file at path.
            File.WriteAllText(path, sSreing);
        }

        /// <summary>
        /// 反序列化Object从本地文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <returns></returns>
        public static T LoadFile<T>(string path)
        {
            // The whole file is read into memory first and then parsed exactly as in DeSerializer.
            string msg = File.ReadAllText(path);
            //创建序列化的实例
            XmlSerializer xz = new XmlSerializer(typeof(T));
            StringReader rdr = new StringReader(msg);
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            T webs = (T)xz.Deserialize(XmlReader.Create(rdr, settings));

            return webs;
        }
    }
}
