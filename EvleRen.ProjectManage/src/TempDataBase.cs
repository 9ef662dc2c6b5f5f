/*
 * Template descriptor holding a name, a description and folder paths. Setting TemplatePath also
 * derives MstPath, and MstFileName appends "_MST.xml" to MstPath.
 */
namespace EvleRen.ProjectManage
{
	/// <summary>
	/// 数据模板类
	/// </summary>
	public class TempDataBase
	{
		private string templateName = string.Empty;
		private string templateDisc = string.Empty;
		private string mstPath = string.Empty;
		private string temmPath = string.Empty;

		public TempDataBase()
		{

		}
		public TempDataBase( string name)
		{
			
			templateName = name;
		}

		/// <summary>
		/// MST文件目录
		/// </summary>
		public string MstPath
		{
			get
			{
				return mstPath;
			}
			set
			{
				mstPath = value;
			}
		}

		public string MstFileName
		{
			get
			{
				// With a derived MstPath this yields "C:\T\MST\_MST.xml", with the suffix placed
				// directly after the trailing backslash.
				return mstPath + "_MST.xml";
			}
		}
		public string TemplateDisc
		{
			get
			{
				return templateDisc;
			}
			set
			{
				templateDisc = value;
			}
		}
		/// <summary>
		/// 模板名称
		/// </summary>
		public string TemplateName
		{
			get
			{
				return templateName;
			}
			set
			{
				templateName = value;
			}
		}
		/// <summary>
		/// 模板路径
		/// </summary>
		public string TemplatePath
		{
			get
			{
				return temmPath;
			}
			set
			{
				temmPath = value;
				// This replaces any MstPath set earlier, so "C:\T" gives an MstPath of
				// "C:\T\MST\".
				mstPath= value +"\\MST\\";
			}
		}

	}
}
