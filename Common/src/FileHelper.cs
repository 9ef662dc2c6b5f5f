/*
 * Provides static path and file-system helpers for Windows-style paths. They list files
 * recursively, cut file names and extensions out of path strings, empty or copy a folder's
 * top-level files, and check a file name against a set of forbidden characters and reserved device
 * names. The methods share no state. The name helpers only work on strings, while the folder
 * helpers call the .NET Directory, File and DirectoryInfo APIs directly, so those APIs' exceptions
 * reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
namespace EvleRen.Common
{
    /// <summary>
    /// 文件操作
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// 获取指定文件夹下所有的文件（包括子目录）
        /// </summary>
        /// <param name="strParentDir">父目录，如“D:\myDir”</param>
        /// <param name="resultList">所有文件全名结果集链表，如“D:\myDir\sub\**.*”</param>
        public static void GetAllFile(string strParentDir, IList<string> resultList)
        {
            //列出父目录下所有的文件并加入结果集链表
            string[] strFiles = Directory.GetFiles(strParentDir);
            // Files of this directory are added before any subdirectory is visited. The Contains
            // check lets a caller reuse one list across several calls without getting duplicate
            // paths.
            for (int nFileCnt = 0; nFileCnt < strFiles.Length; nFileCnt++)
            {
                if (!resultList.Contains(strFiles[nFileCnt]))
                    resultList.Add(strFiles[nFileCnt]);
            }

            //列出父目录下所有子目录并递归调用本函数
            string[] strDirs = Directory.GetDirectories(strParentDir);
            for (int nDirCnt = 0; nDirCnt < strDirs.Length; nDirCnt++)
            {
                // The walk is depth-first, so each subdirectory's whole subtree follows its
                // parent's files. An exception from any directory ends the walk, and the list
                // keeps whatever was added so far.
                GetAllFile(strDirs[nDirCnt], resultList);
            }
        }

        /// <summary>
        /// 获取文件的全路径 返回文件名
        /// </summary>
        /// <param name="strFileFullPath">"E:\\ROOT\\indproq.fff"</param>
        /// <returns>indproq.fff</returns>
        public static string GetShortFileName(string strFileFullPath)
        {
            // Whichever separator occurs later wins, so mixed paths work. For "E:\\ROOT/a.txt",
            // '\\' is at 2 and '/' is at 7, so the name starts at 8 and the result is "a.txt".
            int nSlash1 = strFileFullPath.LastIndexOf('\\'),
                nSlash2 = strFileFullPath.LastIndexOf('/'),
                nSlash = nSlash1 >= nSlash2 ? nSlash1 : nSlash2; //最后一个斜杠位置
            int nNameStart = nSlash + 1; //文件名起始位置=最后一个斜杠位置+1
            // With no separator both indexes are -1, the start is 0 and the whole string is
            // returned. A path ending in a separator gives an empty string.
            return strFileFullPath.Substring(nNameStart, strFileFullPath.Length - nNameStart);
        }

        /// <summary>
        /// 获取文件的名称
        /// </summary>
        /// <param name="strFileFullPath">"E:\\ROOT\\indproq.fff"</param>
        /// <returns>indproq</returns>
        public static string GetFileNameWithNoEnd(string strFileFullPath)
        {
            int nSlash1 = strFileFullPath.LastIndexOf('\\'),
                nSlash2 = strFileFullPath.LastIndexOf('/'),
                nSlash = nSlash1 >= nSlash2 ? nSlash1 : nSlash2; //最后一个斜杠位置
            int nNameStart = nSlash + 1; //文件名起始位置=最后一个斜杠位置+1
            var fullName = strFileFullPath.Substring(nNameStart);
            // The dot is looked for only in the name part, so a dot in a folder name is ignored. A
            // name such as ".cfg" has its dot at 0 and yields an empty string.
            int nDot = fullName.LastIndexOf('.');
            if (nDot < 0) return fullName;
            return fullName.Substring(0, nDot);
        }

        /// <summary>
        /// 清除文件夹下的所有文件
        /// </summary>
        /// <param name="strDirectory">文件夹的路径</param>
        public static void DeleteAllFile(string strDirectory)
        {
            // Only files directly in the folder are deleted. Subfolders, their contents and the
            // folder itself remain.
            string[] strFiles = Directory.GetFiles(strDirectory);
            foreach (string strFile in strFiles)
                File.Delete(strFile);
        }

        /// <summary>
        /// 拷贝文件目录
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>       
        public static void DirectoryCopy(string sourceDirName, string destDirName)
        {
            // The two path strings are compared exactly, so only identical spellings return early.
            if (sourceDirName.Equals(destDirName)) return;
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "源目录不存在： " + sourceDirName);
            }
            if (!Directory.Exists(destDirName))
            {
                // CreateDirectory also creates any missing intermediate folders.
                Directory.CreateDirectory(destDirName);
            }
            // Only the source's top-level files are copied; subfolders are not.
            FileInfo[] files = dir.GetFiles();

            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // The true argument overwrites a file of the same name already in the destination.
                file.CopyTo(temppath, true);
            }
        }

        /// <summary>
        /// 是否包含文件系统不支持的特殊字符
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool IsValidFileName(string filename)
        {
            //验证文件名合法性可不再使用正则表达式，CPU非常快，而且可适用所有平台
            if (filename.Contains("/")
                ||
                filename.Contains("?")
                ||
                filename.Contains(":")
                ||
                filename.Contains("&")
                ||
                filename.Contains(@"\")
                ||
                filename.Contains("*")
                ||
                filename.Contains("\"")
                ||
                filename.Contains("<")
                ||
                filename.Contains(">")
                ||
                filename.Contains("|")
                ||
                filename.Contains("#")
                ||
                filename.Contains("%")
                )
                return false;

            // The reserved device names are rejected, compared without case, and only when they
            // have no extension.
            string nousedname = filename.ToUpper();
            // Only whole names match. "CON.txt" or "con " does not equal any case, so such names
            // pass this check.
            switch (nousedname)
            {
                case "CON":
                case "AUX":
                case "PRN":
                case "NUL":
                case "COM1":
                case "COM2": case "COM3": case "COM4": case "COM5": case "COM6": case "COM7": case "COM8": case "COM9":
                case "LPT1":
                case "LPT2":
                case "LPT3": case "LPT4": case "LPT5": case "LPT6": case "LPT7": case "LPT8": case "LPT9":
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 获取第二段扩展名
        /// </summary>
        /// <param name="strFileFullPath"></param>
        /// <returns></returns>
        public static string GetSecondExtName(string strFileFullPath)
        {
            // For "a.tar.gz" the last dot is at 5, the previous one is at 1, and the result is
            // ".tar" (from 1, length 4).
            int first = strFileFullPath.LastIndexOf('.');//最后一个点
            // This returns empty when there is no dot, or when the only candidate is at index 0
            // and no earlier dot can exist.
            if (first <= 0) return "";

            // The backward search covers the whole path, so a dot in a folder name can be found
            // when the file name has only one dot.
            int second = strFileFullPath.LastIndexOf('.', first - 1);
            if (second == -1) return "";

            return strFileFullPath.Substring(second, first - second);
        }

    }
}
