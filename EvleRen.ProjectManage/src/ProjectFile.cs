/*
 * Static text-file helpers. The template methods resolve a name under the mst folder beside the
 * executable, and the others take full paths. Every reader and writer sits in a using block, and
 * every writer overwrites its target rather than appending.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
namespace EvleRen.ProjectManage
{
	/// <summary>
	/// 当前程序使用到的各项文件操作方法集合<br/>
	/// 涉及MST,ed,db,pg等文件的操作
	/// </summary>
	public class ProjectFile
	{
		/// <summary>
		/// 加载模板文件：类属性保存在模板文件
		/// </summary>
		/// <param name="name">模板名称</param>
		/// <returns>返回模板文件内容</returns>
		public static string LoadTemplateFileByName(string name)
		{
			// A name such as "Entity.txt" becomes StartupPath\mst\Entity.txt, and a subfolder has
			// to be included in the name itself.
			string path = System.Windows.Forms.Application.StartupPath + "\\mst\\" + name;
			using(StreamReader sr = new StreamReader(path))
			{
				return sr.ReadToEnd();
			}
		}

		
		public static void SaveTemplateFileByName(string path,string content)
		{
			path = System.Windows.Forms.Application.StartupPath + "\\mst\\" + path;
			using(StreamWriter sw = new StreamWriter(path,false))
			{
				sw.Write(content);
			}
		}


		public static string OpenFile( string path )
		{
			using( StreamReader sr = new StreamReader( path ) )
			{
				return sr.ReadToEnd();
			}
		}
		public static void SaveFile( string path , string content )
		{
			using( StreamWriter sw = new StreamWriter( path , false ) )
			{
				sw.Write( content );
			}
		}
		/// <summary>
		/// 保存C#文件
		/// </summary>
		/// <remarks>增加编码为UTF-8</remarks>
		/// <param name="path"></param>
		/// <param name="content"></param>
		public static void SaveCSFile(string path,string content)
		{
			// Only this writer passes Encoding.UTF8, which writes a byte order mark. The others
			// use the StreamWriter default.
			using(StreamWriter sw = new StreamWriter(path,false,Encoding.UTF8))
			{
				sw.Write(content);
			}
		}

		/// <summary>
		/// 获取文件路径中的文件名
		/// </summary>
		/// <param name="pathname"></param>
		/// <returns></returns>
		public static string GetFileName( string pathname )
		{
			// With no backslash, LastIndexOf returns -1 and Substring(0) returns the whole string,
			// while "C:\a\b.ed" gives "b.ed".
			int index = pathname.LastIndexOf( '\\' );
			return pathname.Substring( index + 1 );
		}
	}
}
