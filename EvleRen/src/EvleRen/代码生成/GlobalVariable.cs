/*
 * Holds application-wide settings in static fields, loaded from the executable's appSettings by
 * Init and written back to its .config file by Save. Init must run before the fields are read; it
 * also builds the help file, AD folder and working paths from the startup folder. Font and colours
 * are kept as one pipe-separated string, parsed by SetFontSeting and rebuilt by GetFontSeting in
 * the same four-part order. Save only rewrites existing add elements whose key matches a known
 * setting; it never creates missing keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Configuration;
using EvleRen.Common;


namespace EvleRen.代码生成
{
	/// <summary>
	/// 存储软件运行时的全局变量——[GlobalVariable]
	/// </summary>
	internal class GlobalVariable
	{
		public static string DefaultSavePath;
        public static string DefaultDataType;
        public static bool UseMultiProgram;
        public static bool Debug;
        public static bool BrowseIE;
        public static string SkinStyle;

        public static Font Font;
        public static Color ForeColor;
        public static Color BackColor;

        public static string HelpFile;
        public static string ADPath;
        public static string WorkPlate;
        public static Form WelcomeFrm;
        public static int RegisterState = 0;

        public static string ExecName = "jaldalix";
        public const string Version = "0.96"; 

		//初始化全局变量
		public static void Init()
		{
            // A missing key makes ToString throw on null, and a bad value makes Parse throw;
            // either way the catch shows the message and calls Application.Exit, and fields
            // assigned before the failure keep their values.
            try
            {
                DefaultSavePath = ConfigurationManager.AppSettings["DefaultSavePath"].ToString();
                DefaultDataType = ConfigurationManager.AppSettings["DefaultDataType"].ToString();
                // Boolean.Parse accepts "True" or "False" in any case, which matches what Save
                // writes with bool.ToString.
                UseMultiProgram = Boolean.Parse(ConfigurationManager.AppSettings["UseMultiProgram"].ToString());
                Debug = Boolean.Parse(ConfigurationManager.AppSettings["Debug"].ToString());
                BrowseIE = Boolean.Parse(ConfigurationManager.AppSettings["BrowseIE"].ToString());
                SkinStyle = ConfigurationManager.AppSettings["SkinStyle"].ToString();

                SetFontSeting(ConfigurationManager.AppSettings["Font"].ToString());

                HelpFile = Application.StartupPath + "\\help.chm";
                ADPath = Application.StartupPath + "\\AD\\";
                WorkPlate = Application.StartupPath + "\\";
            }
            catch (Exception e)
            {
                MessageHelper.MessageError("程序初始化失败，" + e.Message);
                Application.Exit();
            }
		}

        private static void SetFontSeting(string fonts)
        {
            // Expects "family|size|foreArgb|backArgb", e.g. "宋体|9|-16777216|-1" gives a 9-point
            // font, black text and white background; fewer than four parts throws, and extra parts
            // are ignored.
            string[] s = fonts.Split('|');
            Font = new Font(s[0], float.Parse(s[1]));
            ForeColor = Color.FromArgb(int.Parse(s[2]));
            BackColor = Color.FromArgb(int.Parse(s[3]));
        }

        private static string GetFontSeting()
        {
            string s = "";
            s += Font.FontFamily.Name + "|" + Font.Size + "|" + ForeColor.ToArgb() + "|" + BackColor.ToArgb();
            return s;
        }
    

        //保存配置文件
        public static void Save()
        {
            // This is the same file ConfigurationManager read in Init.
            string path = Application.ExecutablePath + ".config";

            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.Load(path);
            XmlNodeList Xnl = XmlDoc.GetElementsByTagName("add");
            foreach (XmlNode Xn in Xnl)
            {
                // An add element without a key attribute makes this throw, and Save has no catch,
                // so the exception reaches the caller.
                switch (Xn.Attributes["key"].InnerText)
                {
                    case "DefaultSavePath":
                        Xn.Attributes["value"].InnerText = DefaultSavePath;
                        break;
                    case "DefaultDataType":
                        Xn.Attributes["value"].InnerText = DefaultDataType;
                        break;
                    case "UseMultiProgram":
                        Xn.Attributes["value"].InnerText = UseMultiProgram.ToString();
                        break;
                    case "Debug":
                        Xn.Attributes["value"].InnerText = Debug.ToString();
                        break;
                    case "BrowseIE":
                        Xn.Attributes["value"].InnerText = BrowseIE.ToString();
                        break;
                    case "SkinStyle":
                        Xn.Attributes["value"].InnerText = SkinStyle;
                        break;
                    case "Font":
                        Xn.Attributes["value"].InnerText = GetFontSeting();
                        break;
                }
            }
            XmlDoc.Save(path);
        }
	}
}
