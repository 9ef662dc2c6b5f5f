/*
 * Static text-file helpers. Templates are read and written under the mst folder beside the
 * executable; other files at any given path.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ProjectManage
{
    /// <summary>
    /// 项目文件的子类 用于读写项目中的各类文件
    /// </summary>
    public class ProjectFile
    {
        /// <summary>
        /// 加载模板文件
        /// </summary>
        /// <param name="name">模板文件名</param>
        /// <returns>模板文件内容</returns>
        public static string LoadTemplateFileByName(string name)
        {
            // The name is appended after mst\ unchanged, so it may include subfolders; a missing
            // file throws from StreamReader.
            string path = Application.StartupPath + "\\mst\\" + name;
            using (StreamReader read = new StreamReader(path))
            {
                return read.ReadToEnd();
            }
        }
        /// <summary>
        /// 保存模板文件
        /// </summary>
        /// <param name="path">模板文件路径</param>
        /// <param name="content">模板文件内容</param>
        public static void SaveTemplateFileByName(string path, string content)
        {
            string fileFullPath = Application.StartupPath + "\\mst\\" + path;
            // false means overwrite rather than append. The default StreamWriter encoding is UTF-8
            // without a byte order mark.
            using (StreamWriter sr = new StreamWriter(fileFullPath, false))
            {
                sr.Write(content);
            }
        }
        /// <summary>
        /// 打开一个文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>文件内容</returns>
        public static string OpenFile(string path)
        {
            // StreamReader takes the encoding from a byte order mark if there is one and otherwise
            // reads UTF-8.
            using (StreamReader read = new StreamReader(path))
            {
                return read.ReadToEnd();
            }
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="content">内容</param>
      
        public static void SaveFile(string path, string content)
        {
            using (StreamWriter sr = new StreamWriter(path, false))
            {
                sr.Write(content);
            }
        }
        /// <summary>
        /// 保存C#文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <param name="content">内容</param>
        public static void SaveCSFile(string path, string content)
        {
            // Encoding.UTF8 writes a byte order mark, which SaveFile leaves out.
            using (StreamWriter sr = new StreamWriter(path, false,System.Text.Encoding.UTF8))
            {
                sr.Write(content);
            }
        }
        public static string GetFileName(string pathname)
        {
            // Example: "C:\a\b.cs" gives "b.cs". With no backslash, LastIndexOf returns -1 and the
            // whole string comes back; forward slashes are not treated as separators.
            int apos = pathname.LastIndexOf('\\');
            return pathname.Substring(apos+1);
        }


    }
}
