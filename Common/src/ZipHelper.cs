/*
 * Offers compression helpers built on SharpZipLib. Byte arrays and DataSets are GZip-compressed in
 * memory, with a DataSet first written as XML including its schema. Single files and whole folders
 * are packed into and unpacked from zip archives. Every folder-extracting method resolves entry
 * names through CombineEntryPath, which keeps each output path inside the target folder and throws
 * an IOException for any entry name that escapes it. ZipDirectory depends on GetFileList for the
 * list of files and empty-folder markers, and names entries relative to the zipped folder's
 * parent.
 */
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace EvleRen.Common
{
    /// <summary>
    /// GZip驱动的ZipHelper
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// GZip压缩
        /// </summary>
        public static Byte[] Zip(Byte[] data, CompressLevel level)
        {
            using (MemoryStream m = new MemoryStream())
            {
                GZipOutputStream zipStream = new GZipOutputStream(m);
                zipStream.SetLevel((Int32)level);
                zipStream.Write(data, 0, data.Length);
                // Closing the GZip stream writes the trailer into m. ToArray still works on a
                // closed MemoryStream, so the complete compressed bytes are returned.
                zipStream.Close();
                return m.ToArray();
            }
        }

        /// <summary>
        /// 压缩DataSet
        /// </summary>
        public static Byte[] Zip(DataSet ds)
        {
            Byte[] mUnZipData;
            using (MemoryStream unZipStream = new MemoryStream())
            {
                // The schema is written inline so that UnzipDs, which reads with ReadSchema, can
                // rebuild tables and column types.
                ds.WriteXml(unZipStream, XmlWriteMode.WriteSchema);
                // The caller's DataSet is disposed here and must not be used after this call.
                ds.Dispose();
                ds = null;
                mUnZipData = unZipStream.ToArray();
            }
            return Zip(mUnZipData, CompressLevel.Default);
        }

        /// <summary>
        /// 压缩DataSet
        /// </summary>
        public static Byte[] Zip(DataSet ds, CompressLevel level)
        {
            Byte[] mUnZipData;
            using (MemoryStream unZipStream = new MemoryStream())
            {
                // This step matches the other DataSet overload, except that the caller picks the
                // compression level.
                ds.WriteXml(unZipStream, XmlWriteMode.WriteSchema);
                ds.Dispose();
                ds = null;
                mUnZipData = unZipStream.ToArray();
            }
            return Zip(mUnZipData, level);
        }

        /// <summary>
        /// GZip解压
        /// </summary>
        public static Byte[] Unzip(Byte[] data)
        {
            Byte[] mBuffer = new Byte[8192];
            using (MemoryStream inStream = new MemoryStream(data))
            {
                GZipInputStream zipStream = new GZipInputStream(inStream);
                using (MemoryStream outStream = new MemoryStream())
                {
                    // Reads 8 KB at a time until Read returns 0, at the end of the decompressed
                    // data.
                    while (true)
                    {
                        Int32 mIntLen;
                        mIntLen = zipStream.Read(mBuffer, 0, mBuffer.Length);
                        if (mIntLen > 0)
                            outStream.Write(mBuffer, 0, mIntLen);
                        else
                            break;
                    }
                    data = null;
                    zipStream.Close();
                    Byte[] mOutData = outStream.ToArray();
                    outStream.Close();
                    return mOutData;
                }
            }
        }

        /// <summary>
        /// 解压DataSet
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static DataSet UnzipDs(Byte[] data)
        {
            Byte[] unzipBytes = ZipHelper.Unzip(data);
            data = null;
            DataSet ds = new DataSet();
            // The bytes are decoded as UTF-8, the encoding DataSet.WriteXml uses for a stream.
            StringReader reader = new StringReader(Encoding.UTF8.GetString(unzipBytes));
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            // ReadSchema applies the schema stored by the DataSet Zip overloads. DTDs are
            // prohibited, so a DOCTYPE in the data makes ReadXml throw.
            ds.ReadXml(XmlReader.Create(reader, settings), XmlReadMode.ReadSchema);
            return ds;
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="strSouceFile">待压缩文件</param>
        /// <param name="strDestFile">压缩后目标文件</param>
        public static void ZipFile(string strSouceFile, string strDestFile)
        {
            ZipOutputStream outStream;

            // File.Create overwrites any existing archive at the destination.
            using (outStream = new ZipOutputStream(File.Create(strDestFile)))
            {
                outStream.SetLevel(5);  //压缩质量和压缩速度的平衡点
                byte[] buffer = new byte[4096];
                ZipEntry entry;

                // Compress file name.
                entry = new ZipEntry(Path.GetFileName(strSouceFile));
                // The entry carries the time of compression, not the source file's modified time.
                entry.DateTime = DateTime.Now;
                outStream.PutNextEntry(entry);

                using (FileStream fs = File.OpenRead(strSouceFile))
                {
                    int sourceBytes;
                    do
                    {
                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                        // The last pass writes zero bytes once Read returns 0, which adds nothing
                        // to the entry.
                        outStream.Write(buffer, 0, sourceBytes);
                    } while (sourceBytes > 0);
                }
                // Finish writes the archive's central directory. Without it the file would not be
                // a readable zip.
                outStream.Finish();
                outStream.Close();
            }
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="strSouceFile">待解压文件</param>
        /// <param name="strDestFile">解压后目标文件</param>
        public static void UnZipFile(string strSouceFile, string strDestFile)
        {
            using (ZipInputStream ZipInStream = new ZipInputStream(File.OpenRead(strSouceFile)))
            {
                // Only the first entry is extracted, and its name is not used for the output path.
                // When the archive has no entry or the first one is nameless, no destination file
                // is created.
                ZipEntry ZipEnt = ZipInStream.GetNextEntry();
                if (ZipEnt != null && !string.IsNullOrEmpty(ZipEnt.Name))
                {
                    using (FileStream UnZipFile = File.Create(strDestFile))
                    {
                        int size = 4096;
                        byte[] data = new byte[size];
                        while (true)
                        {
                            size = ZipInStream.Read(data, 0, data.Length);
                            if (size > 0)
                                UnZipFile.Write(data, 0, size);
                            else
                                break;
                        }
                        UnZipFile.Close();
                    }
                }
                ZipInStream.Close();
            }
        }

        /// <summary>
        /// 解压文件到指定目录
        /// </summary>
        /// <param name="fileToUnZip">待解压文件</param>
        /// <param name="zipedFolder">解压后目标文件夹</param>
        public static void UnZipFolder(string fileToUnZip, string zipedFolder)
        {
            // A missing archive makes the method return without creating the target folder.
            if (!File.Exists(fileToUnZip))
            {
                return;
            }
            if (!Directory.Exists(zipedFolder))
            {
                Directory.CreateDirectory(zipedFolder);
            }

            ZipInputStream zipfiles = null;
            ZipEntry ent = null;//解压出来的文件名
            string fileName, directoryName;
            FileStream fs = null;
            try
            {
                zipfiles = new ZipInputStream(File.OpenRead(fileToUnZip));
                while ((ent = zipfiles.GetNextEntry()) != null)
                {
                    directoryName = Path.GetDirectoryName(ent.Name);
                    fileName = Path.GetFileName(ent.Name);
                    // Entries with a folder part get that folder created under the target, so
                    // nested files have somewhere to go.
                    if (!string.IsNullOrEmpty(directoryName))
                    {
                        Directory.CreateDirectory(CombineEntryPath(zipedFolder, directoryName));
                    }
                    // An entry whose name ends in a separator has an empty file name and only
                    // causes folder creation.
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // An entry name that resolves outside zipedFolder throws here. The finally
                        // block then closes the open streams.
                        fileName = CombineEntryPath(zipedFolder, ent.Name);
                        fs = File.Create(fileName);
                        int size = 2048;
                        byte[] data = new byte[size];
                        while (true)
                        {
                            size = zipfiles.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                fs.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        fs.Flush();
                        fs.Close();
                        fs = null;
                    }
                }
            }
            finally
            {
                // This is non-null only when an exception interrupted a file copy; the partly
                // written file stays on disk.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                if (ent != null)
                {
                    ent = null;
                }
                if (zipfiles != null)
                {
                    zipfiles.Close();
                    zipfiles = null;
                }
                GC.Collect();

            }
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="zipDirectoryPath">压缩文件路径</param>
        /// <param name="unZipDirecotyPath">解压文件路径</param>
        public static void UnZipDirectory(string zipDirectoryPath, string unZipDirecotyPath)
        {
            byte[] b = new byte[2048];
            using (ZipInputStream ZipInStream = new ZipInputStream(File.OpenRead(zipDirectoryPath)))
            {
                ZipEntry ZipEnt = null;
                while ((ZipEnt = ZipInStream.GetNextEntry()) != null)     //遍历压缩文件里的每一个文件，进行解压
                {
                    string filePath = Path.GetDirectoryName(ZipEnt.Name);
                    string fileName = Path.GetFileName(ZipEnt.Name);
                    // Path.GetDirectoryName returns an empty string for a bare file name, so
                    // top-level files skip folder creation.
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        // Folders are created under unZipDirecotyPath.
                        Directory.CreateDirectory(CombineEntryPath(unZipDirecotyPath, filePath));
                    }

                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // A named entry with a CompressedSize of 0 is an empty file; later entries
                        // are extracted as well.
                        if (ZipEnt.CompressedSize == 0)
                        {
                            // The empty file is created and closed at once, and no data is read
                            // for this entry.
                            File.Create(CombineEntryPath(unZipDirecotyPath, ZipEnt.Name)).Close();
                        }
                        else
                        {
                            if (ZipEnt.IsDirectory)
                            {
                                filePath = Path.GetDirectoryName(CombineEntryPath(unZipDirecotyPath, ZipEnt.Name));

                                Directory.CreateDirectory(filePath);
                            }
                            // Rooted or ".." entry names are rejected by CombineEntryPath before
                            // any file is created.
                            string filePathName = CombineEntryPath(unZipDirecotyPath, ZipEnt.Name);

                            Directory.CreateDirectory(Path.GetDirectoryName(filePathName));

                            using (FileStream UnZipFile = File.Create(filePathName))
                            {
                                while (true)
                                {
                                    int size = ZipInStream.Read(b, 0, b.Length);
                                    if (size > 0)
                                    {
                                        UnZipFile.Write(b, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For folder "D:\\out" and entry "a/b.txt" the result is "D:\\out\\a\\b.txt". For
        /// "..\\x.txt" the full path is "D:\\x.txt", which fails the prefix test and throws.
        /// </summary>
        private static string CombineEntryPath(string folder, string entryName)
        {
            // An empty or null folder means the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator keeps a sibling such as "D:\\out2" from passing the prefix
            // test for "D:\\out".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            // The comparison ignores case, so case-only spelling differences between root and
            // target still match.
            if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Zip entry is outside the target folder: " + entryName);
            return target;
        }

        // Recurses down the folder structure
        //
        private static System.Collections.ArrayList GetFileList(string directory)
        {
            // Paths are collected depth-first: a folder's files, then each subfolder's list.
            System.Collections.ArrayList fileList = new System.Collections.ArrayList();
            bool empty = true;
            foreach (string file in Directory.GetFiles(directory))
            {
                fileList.Add(file);
                empty = false;
            }

            if (empty)
            {
                // A folder with neither files nor subfolders is added as its path plus "/" so it
                // still appears in the archive. A folder with only subfolders gets no marker of
                // its own, because its subfolders produce entries.
                if (Directory.GetDirectories(directory).Length == 0)
                {
                    fileList.Add(directory + "/");
                }
            }

            foreach (string dir in Directory.GetDirectories(directory))
            {
                foreach (object item in GetFileList(dir))
                {
                    fileList.Add(item);
                }
            }

            return fileList;
        }

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="directoryToZip">待压缩文件夹</param>
        /// <param name="zipedDirectory">压缩后目标文件</param>
        public static void ZipDirectory(string directoryToZip, string zipedDirectory)
        {
            byte[] b = new byte[2048];
            using (ZipOutputStream ZipOutStream = new ZipOutputStream(File.Create(zipedDirectory)))
            {

                // A relative path or one ending in a separator is made the full folder path first,
                // so that every listed path starts with the parent below.
                directoryToZip = Path.GetFullPath(directoryToZip).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                System.Collections.ArrayList fileList = GetFileList(directoryToZip);

                // GetParent returns null for a root folder, so a drive root cannot be zipped by
                // this method.
                string parentDirectory = Directory.GetParent(directoryToZip).FullName;
                if (!parentDirectory.EndsWith("\\"))
                    parentDirectory += "\\";
                // For "D:\\data\\src" the parent "D:\\data\\" has length 8, so
                // "D:\\data\\src\\a.txt" becomes the entry "src\\a.txt".
                int subStringIndex = parentDirectory.Length;

                ZipOutStream.SetLevel((Int32)CompressLevel.Best);
                ZipEntry ZipObject = null;
                foreach (string fileName in fileList)
                {
                    ZipObject = new ZipEntry(fileName.Remove(0, subStringIndex));
                    ZipOutStream.PutNextEntry(ZipObject);
                    // Empty-folder markers end in "/" and get an entry with no data, which zip
                    // readers treat as a folder.
                    if (fileName.EndsWith("/"))
                        continue;
                    using (FileStream fs = File.OpenRead(fileName))
                    {
                        int sourceBytes;
                        do
                        {
                            sourceBytes = fs.Read(b, 0, b.Length);
                            // The final zero-byte write after Read returns 0 adds nothing to the
                            // entry.
                            ZipOutStream.Write(b, 0, sourceBytes);
                        } while (sourceBytes > 0);
                    }
                }
            }
        }
    }
}
