/*
 * Saves Project, EntityDefinition, HistoryRecord lists or any T to XML files with XmlSerializer,
 * and reads them back. Each save serializes into a MemoryStream, rewinds it, decodes it as UTF-8
 * into a string, then overwrites the target file with File.WriteAllText. Each read loads the whole
 * file as text and deserializes it through a StringReader. Only LoadFile catches errors; the other
 * methods let file and serialization exceptions reach the caller. The private instance helpers do
 * the same string round trip without touching disk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ProjectManage
{
    public class XmlHelp
    {
        public XmlHelp()
        {
           

        }

        /// <summary>
        /// The target is proj.FullProjectName, so ProjectPath and ProjectName must be set before
        /// the call. Any existing file is replaced.
        /// </summary>
        public static void SaveProjectFile(Project proj)
        {

            XmlSerializer serializer = new XmlSerializer(typeof(Project));

            string xml = string.Empty;
            // The 100 is only an initial capacity, and the stream grows as the serializer writes.
            using (MemoryStream stream = new MemoryStream(100))
            {
                serializer.Serialize(stream, proj);
                // The stream has to be rewound, or the reader starts at the end and returns an
                // empty string.
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    xml = reader.ReadToEnd();
                }

            }
            // File.WriteAllText re-encodes the string as UTF-8.
            File.WriteAllText( proj.FullProjectName, xml);
        }
        /// <summary>
        /// This follows the same steps as SaveProjectFile, with a larger initial buffer for entity
        /// definitions.
        /// </summary>
        public static void SaveEntityFile(Common.EntityDefinition entity, string path)
        {

            XmlSerializer serializer = new XmlSerializer(typeof(Common.EntityDefinition));

            string xml = string.Empty;
            using (MemoryStream stream = new MemoryStream(10000))
            {
                serializer.Serialize(stream, entity);
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    xml = reader.ReadToEnd();
                }

            }
            File.WriteAllText(path, xml);
        }
        //序列化
        private string XmlSerialize(Project proj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Project));

            string xml = string.Empty;
            using (MemoryStream stream = new MemoryStream(100))
            {
                serializer.Serialize(stream, proj);
                stream.Position = 0;

                 using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                 {
                     string tempstr;
                     // Joining the lines read by ReadLine drops the line breaks, so the result is
                     // the XML on one line with its indentation spaces kept. It still parses.
                     while ((tempstr = reader.ReadLine()) != null)
                     {
                         xml += tempstr;
                     }
                 }
             
            }
            return xml;
        }
        //反序列化
        private Project XmlDeserialize(string strProject)
        {
            // This is the inverse of XmlSerialize. Input that is not valid Project XML makes
            // Deserialize throw InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(typeof(Project));
            StringReader stream = new StringReader(strProject);
            
             Project proj = (Project)serializer.Deserialize(stream);
             return proj;
        }
        /// <summary>
        /// The Project constructor runs first, so a file with no DBInfo element still yields the
        /// empty DBInfo. Stored path values go through the property setters, so ProjectWebPath
        /// again gets its trailing backslash.
        /// </summary>
        public static Project ReadProject(string projectfilename)
        {
            string xmlcontent = File.ReadAllText(projectfilename);
            XmlSerializer serializer = new XmlSerializer(typeof(Project));
            StringReader stream = new StringReader(xmlcontent);

            Project proj = (Project)serializer.Deserialize(stream);
            return proj;
        }
        /// <summary>
        /// A missing file or invalid XML throws to the caller instead of returning null.
        /// </summary>
        public static Common.EntityDefinition ReadEntity(string filename)
        {
            string xmlcontent = File.ReadAllText(filename);
            XmlSerializer serializer = new XmlSerializer(typeof(Common.EntityDefinition));
            StringReader stream = new StringReader(xmlcontent);

            Common.EntityDefinition Entity = (Common.EntityDefinition)serializer.Deserialize(stream);
            return Entity;
        }

        //序列化
        private string XmlSerHistoryRecord(List<HistoryRecord> log)
        {
            // This gives the same string that WriteRecordfile puts in a file.
            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));

            string xml = string.Empty;
            using (MemoryStream stream = new MemoryStream(100))
            {
                serializer.Serialize(stream, log);
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    xml = reader.ReadToEnd();
                }

            }
            return xml;
        }

        //反序列化
        private  List<HistoryRecord> XmlDesHistoryRecord(string strHistoryRecord)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));
            StringReader stream = new StringReader(strHistoryRecord);

            List<HistoryRecord> HistoryRecords = (List<HistoryRecord>)serializer.Deserialize(stream);
            return HistoryRecords;
        }

        /// <summary>
        /// This reads lists written by WriteRecordfile. A file holding an empty list element
        /// returns an empty list, not null.
        /// </summary>
        public static List<HistoryRecord> ReadRecordfromFile(string filename)
        {
            string xmlcontent = File.ReadAllText(filename);
            StringReader stream = new StringReader(xmlcontent);

            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));
            List<HistoryRecord> HistoryRecords = (List<HistoryRecord>)serializer.Deserialize(stream);
            return HistoryRecords;
        }
        /// <summary>
        /// The whole file is rewritten from the list each time, so appending a record means
        /// reading, adding and writing the full list.
        /// </summary>
        public static void WriteRecordfile(string filename, List<HistoryRecord> content)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));
     
            string xml = string.Empty;
            using (MemoryStream stream = new MemoryStream(100))
            {
                serializer.Serialize(stream, content);
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    xml = reader.ReadToEnd();
                }

            }
            File.WriteAllText(filename, xml);


        }


        /// <summary>
        /// XmlSerializer reflects over the runtime type of T. A type it cannot handle throws when
        /// the serializer is constructed, before the file is touched.
        /// </summary>
        public static void SaveFile<T>(T t, string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            string xml = string.Empty;
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, t);
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                {
                    xml = reader.ReadToEnd();
                }

            }
            File.WriteAllText(path, xml);
        }

        /// <summary>
        /// Every failure, such as a missing file, unreadable XML or the wrong root element, is
        /// logged by message only and returns default(T). Callers must therefore check for null on
        /// reference types.
        /// </summary>
        internal static T LoadFile<T>(string path)
        {
            try
            {
                string xmlcontent = File.ReadAllText(path);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                StringReader stream = new StringReader(xmlcontent);

                T proj = (T)serializer.Deserialize(stream);
                return proj;
            }
            catch (Exception ee)
            {
                Common.LogHelper.Error(ee.Message);
                // For value types this returns a zeroed instance, which cannot be told apart from
                // a saved zero value.
                return default(T);
            }
        }

    }
}
