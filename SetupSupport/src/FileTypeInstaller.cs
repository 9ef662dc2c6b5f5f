/*
 * Writes Windows file associations under HKEY_CLASSES_ROOT during setup and removes them on
 * uninstall. The installer class builds one FileTypeRegInfo per extension from the install
 * directory and hands it to FileTypeRegister. FileTypeRegister keeps two keys per type. The
 * extension key's default value names an item key, and that item key holds the description, the
 * icon and the open command. GetFileTypeRegInfo reads the same layout back, and UnRegisterFileType
 * deletes both keys.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;
using Microsoft.Win32;

namespace SetupSupport
{
    /// <summary>
    /// RunInstaller(true) lets the setup's custom action find and run this class.
    /// </summary>
    [RunInstaller(true)]
    public class FileTypeInstaller : Installer
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components = null;

        public FileTypeInstaller()
        {
            InitializeComponent();
        }
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
            //获取安装目录
            string directory = Context.Parameters["targetdir"].ToString();
            // One object is reused for both extensions. Every field is reassigned before the
            // second call, and RegisterFileType reads the fields only during the call.
            FileTypeRegInfo genInfo = new FileTypeRegInfo();
            genInfo.Description = "繁星代码生成器 ";
            genInfo.ExePath = directory + "繁星代码生成器.exe";
            genInfo.ExtendName = ".prj";
            genInfo.IcoPath = directory + "ico32.ico";
            FileTypeRegister.RegisterFileType(genInfo);
            genInfo.Description = "模板文件 ";
            genInfo.ExePath = directory + "繁星代码生成器.exe";
            genInfo.ExtendName = ".mst";
            genInfo.IcoPath = directory + "temp.ico";
            FileTypeRegister.RegisterFileType(genInfo);
        }
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // Both keys of each type are removed before the base uninstall runs, and keys that are
            // already gone are skipped.
            FileTypeRegister.UnRegisterFileType(".prj");
            FileTypeRegister.UnRegisterFileType(".mst");
            base.Uninstall(savedState);
        }

    }
    /// <summary>
    /// Carries one file type's registry data. ExtendName keeps its leading dot, as in ".prj".
    /// </summary>
    public class FileTypeRegInfo
    {
        public string ExtendName;
        public string Description;
        public string IcoPath;
        public string ExePath;
        public FileTypeRegInfo()
        { }
        public FileTypeRegInfo(string extendName)
        {
            this.ExtendName = extendName;
        }
    }
    public class FileTypeRegister
    {
        /// <summary>  
        /// 获得注册表中文件类型信息  
        /// </summary>  
        /// <param name="extendName">扩展名(带点)</param>  
        /// <returns>相应文件注册信息</returns>  
        public static FileTypeRegInfo GetFileTypeRegInfo(string extendName)
        {
            // Only the extension key is checked. The item key and its DefaultIcon and
            // Shell\Open\Command subkeys are expected to exist as RegisterFileType writes them.
            if (!FileTypeRegistered(extendName)) return null;
            FileTypeRegInfo regInfo = new FileTypeRegInfo(extendName);
            // The item key name drops the dot and upper-cases the rest, so ".prj" becomes
            // "PRJ_FileType".
            string regItemName = extendName.Substring(1, extendName.Length - 1).ToUpper() + "_FileType";
            RegistryKey regItemRoot = Registry.ClassesRoot.OpenSubKey(regItemName);
            regInfo.Description = regItemRoot.GetValue("").ToString();
            RegistryKey regIconKey = regItemRoot.OpenSubKey("DefaultIcon");
            regInfo.IcoPath = regIconKey.GetValue("").ToString();
            RegistryKey regShellKey = regItemRoot.OpenSubKey("Shell");
            RegistryKey regOpenKey = regShellKey.OpenSubKey("Open");
            RegistryKey regOpenCommandKey = regOpenKey.OpenSubKey("Command");
            string valueWithArgs = regOpenCommandKey.GetValue("").ToString();
            regOpenCommandKey.Close(); regOpenKey.Close(); regShellKey.Close(); regIconKey.Close(); regItemRoot.Close();
            // Cuts the quotes around the program and the trailing ' "%1"' that RegisterFileType
            // writes, so '"D:\Gen\app.exe" "%1"' gives 'D:\Gen\app.exe'.
            regInfo.ExePath = valueWithArgs.Substring(1, valueWithArgs.Length - 7);
            return regInfo;
        }
        /// <summary>  
        /// 注册文件关联类型   
        /// </summary>  
        /// <param name="regInfo">文件类型注册信息</param>  
        /// <returns>注册成功返回真</returns>  
        public static bool RegisterFileType(FileTypeRegInfo regInfo)
        {
            string extendName = regInfo.ExtendName;
            string regItemName = extendName.Substring(1, extendName.Length - 1).ToUpper() + "_FileType";
            RegistryKey regExtendRoot = Registry.ClassesRoot.OpenSubKey(extendName);
            // Existing trees are deleted first so that no subkeys from an earlier registration
            // remain under the recreated keys.
            if (regExtendRoot != null) { regExtendRoot.Close(); Registry.ClassesRoot.DeleteSubKeyTree(extendName); }
            regExtendRoot = Registry.ClassesRoot.CreateSubKey(extendName);
            // The extension key's default value names the item key, which is how the shell finds
            // the description, icon and command.
            regExtendRoot.SetValue("", regItemName);
            regExtendRoot.Close();
            RegistryKey regItemRoot = Registry.ClassesRoot.OpenSubKey(regItemName, true);
            if (regItemRoot != null) { regItemRoot.Close(); Registry.ClassesRoot.DeleteSubKeyTree(regItemName); }
            regItemRoot = Registry.ClassesRoot.CreateSubKey(regItemName);

            regItemRoot.SetValue("", regInfo.Description);

            RegistryKey regIconRoot = regItemRoot.CreateSubKey("DefaultIcon");
            regIconRoot.SetValue("", regInfo.IcoPath);
            regIconRoot.Close();

            RegistryKey regShellKey = regItemRoot.CreateSubKey("Shell");
            RegistryKey regOpenKey = regShellKey.CreateSubKey("Open");
            RegistryKey regOpenCommandKey = regOpenKey.CreateSubKey("Command");
            // The shell replaces %1 with the opened file's path when it runs this command. Both are
            // quoted so that a path with spaces stays one argument.
            regOpenCommandKey.SetValue("", "\"" + regInfo.ExePath + "\" \"%1\"");
            regOpenCommandKey.Close(); regOpenKey.Close(); regShellKey.Close();
            regItemRoot.Close();
            // Returns true whenever it finishes, and registry failures surface as exceptions
            // instead.
            return true;
        }
        /// <summary>  
        /// 注销文件类型  
        /// </summary>  
        /// <param name="extendName">扩展名(带点)</param>  
        /// <returns>成功则返回真</returns>  
        public static bool UnRegisterFileType(string extendName)
        {
            string regItemName = extendName.Substring(1, extendName.Length - 1).ToUpper() + "_FileType";
            RegistryKey regExtendRoot = Registry.ClassesRoot.OpenSubKey(extendName);
            if (regExtendRoot != null)
            {
                regExtendRoot.Close();
                Registry.ClassesRoot.DeleteSubKeyTree(extendName);
            }
            RegistryKey regItemRoot = Registry.ClassesRoot.OpenSubKey(regItemName, true);
            // Each delete runs only if its key exists, so unregistering a type a second time does
            // nothing.
            if (regItemRoot != null) { regItemRoot.Close(); Registry.ClassesRoot.DeleteSubKeyTree(regItemName); }
            return true;
        }
        /// <summary>  
        /// 指示某种文件类型是否已经在Windows注册  
        /// </summary>  
        /// <param name="extendName">扩展名(带点)</param>  
        /// <returns>若为真则已经注册</returns>  
        public static bool FileTypeRegistered(string extendName)
        {
            // The extension key being present is enough to count as registered, whatever item key
            // it names.
            RegistryKey regExtend = Registry.ClassesRoot.OpenSubKey(extendName);
            if (regExtend != null)
            {
                regExtend.Close();
                return true;
            }
            else return false;
        }
    }
}
