/*
 * Converts project settings, entity definitions, lists of history records and arbitrary objects to
 * and from XML files with XmlSerializer. Every save method serializes into a MemoryStream, rewinds
 * it, reads it back as a UTF-8 string and writes that string with File.WriteAllText. Every read
 * method loads the whole file and deserializes it through a StringReader. The class holds no state
 * and builds a new serializer on each call. Only LoadFile catches errors, logging the message and
 * returning the default value; the others let file and XML exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using EvleRen.Data.Schema;
using EvleRen.Common;

namespace EvleRen.ProjectManage
{
    public class XmlHelp
    {
        public XmlHelp()
        {
        }
        /// <summary>
        /// 保存项目
        /// </summary>
        public static void SaveProjectFile(Project proj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Project));
            string strProject = string.Empty;
            MemoryStream s = new MemoryStream(100);
            serializer.Serialize(s, proj);
            // Serializing leaves the position at the end of the stream; without rewinding,
            // ReadToEnd would return an empty string and an empty file would be written.
            s.Position = 0;
            using (StreamReader sr = new StreamReader(s,System.Text.Encoding.UTF8))
            {
                strProject = sr.ReadToEnd();
            }
            File.WriteAllText(proj.FullProjectName, strProject);
            
        }
        /// <summary>
        /// 保存映射
        /// </summary>
        public static void SaveEntityFile(EntityDefinition entity,string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(EntityDefinition));
            string strEntity = string.Empty;
            MemoryStream s = new MemoryStream(10000);
            serializer.Serialize(s, entity);
            s.Position = 0;
            using (StreamReader sr = new StreamReader(s,System.Text.Encoding.UTF8))
            {
                strEntity = sr.ReadToEnd();
            }
            File.WriteAllText(path, strEntity);
        }
        /// <summary>
        /// Reads the XML line by line and joins the lines with no separator, so the result holds no
        /// line breaks while any leading spaces of each line stay.
        /// </summary>
        private string XmlSerialize(Project proj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Project));
            string strProject = string.Empty;
            MemoryStream s = new MemoryStream(100);
            serializer.Serialize(s, proj);
            s.Position = 0;
            using (StreamReader sr = new StreamReader(s,System.Text.Encoding.UTF8))
            {
                string line;
                while ((line = sr.ReadLine())!=null)
                {
                    strProject += line;
                }
            }
           
            return strProject;
            
        }
        
        /// <summary>
        /// Inverse of XmlSerialize; malformed text makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        private Project XmlDeserialize(string strProject)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Project));
            StringReader strReader = new StringReader(strProject);
            Project proj=(Project)serializer.Deserialize(strReader);
            return proj;
        }
        /// <summary>
        /// Reads a file written by SaveProjectFile; a missing file or invalid XML throws rather
        /// than returning null, unlike LoadFile.
        /// </summary>
        public static Project ReadProject(string projectfilename)
        {
            string strProject = File.ReadAllText(projectfilename);
            XmlSerializer serializer = new XmlSerializer(typeof(Project));
            StringReader strReader = new StringReader(strProject);
            Project proj = (Project)serializer.Deserialize(strReader);
            return proj;
        }
        public static EntityDefinition ReadEntity(string filename)
        {
            string strEntity = File.ReadAllText(filename);
            XmlSerializer serializer = new XmlSerializer(typeof(EntityDefinition));
            StringReader strReader = new StringReader(strEntity);
            EntityDefinition entity= (EntityDefinition)serializer.Deserialize(strReader);
            return entity;
        }

        private string XmlSerHistoryRecord(List<HistoryRecord> log)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));
            string strProject = string.Empty;
            MemoryStream s = new MemoryStream(100);
            serializer.Serialize(s, log);
            s.Position = 0;
            using (StreamReader sr = new StreamReader(s,System.Text.Encoding.UTF8))
            {
                strProject = sr.ReadToEnd();
            }
            s.Close();
            return strProject;
        }
        private List<HistoryRecord> XmlDesHistoryRecord(string strHistoryRecord)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));
            StringReader strReader = new StringReader(strHistoryRecord);
            List<HistoryRecord> historyrec = (List<HistoryRecord>)serializer.Deserialize(strReader);
            return historyrec;
        }
        public static List<HistoryRecord> ReadRecordfromFile(string filename)
        {
            string record = File.ReadAllText(filename);
            StringReader strReader = new StringReader(record);
            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));
            List<HistoryRecord> rec = (List<HistoryRecord>)serializer.Deserialize(strReader);
            return rec;
        }
        /// <summary>
        /// Overwrites filename with the whole list, in the format ReadRecordfromFile reads back.
        /// </summary>
        public static void WriteRecordfile(string filename,List<HistoryRecord> content)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<HistoryRecord>));
            string strHistoryRecord = string.Empty;
            MemoryStream s = new MemoryStream(100);
            serializer.Serialize(s, content);
            s.Position = 0;
            using (StreamReader sr = new StreamReader(s,System.Text.Encoding.UTF8))
            {
                strHistoryRecord = sr.ReadToEnd();
            }
            s.Close();
            File.WriteAllText(filename, strHistoryRecord);
        }

        /// <summary>
        /// Works for any type XmlSerializer accepts; the serializer constructor throws
        /// InvalidOperationException when T cannot be mapped, such as a type without a public
        /// parameterless constructor.
        /// </summary>
        public static void SaveFile<T>(T t, string path)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            string strList = string.Empty;
            MemoryStream s = new MemoryStream();
            serializer.Serialize(s, t);
            s.Position = 0;
            using (StreamReader sr = new StreamReader(s, System.Text.Encoding.UTF8))
            {
                strList = sr.ReadToEnd();
            }
            File.WriteAllText(path, strList);
        }

        /// <summary>
        /// Any failure, including a missing file, is logged by message only and turns into
        /// default(T), which is null for reference types, so callers must check for null.
        /// </summary>
        internal static T LoadFile<T>(string path)
        {
            try
            {
                string strList = File.ReadAllText(path);
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                StringReader strReader = new StringReader(strList);
                T list = (T)serializer.Deserialize(strReader);
                return list;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex.Message);
                return default(T);
            }
        }
    }
}
