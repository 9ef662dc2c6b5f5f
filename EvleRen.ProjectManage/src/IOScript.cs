/*
 * Interprets one line of a template library's command script. Exe splits the line into tokens with
 * GetInToken and runs COPY or REPLACE on the generated project's files. Tokens are read from
 * thiecmd, which is the line plus a '\0' sentinel, through the shared cursor iCurr. Exe resets
 * that cursor, so one instance can run many lines. An unknown first token does nothing, and any
 * exception is shown in an error box with the line instead of reaching the caller.
 */
using System;
using System.IO;
using System.Text;
using EvleRen.ProjecBuildTool;
namespace EvleRen.ProjectManage
{
	public class IOScript
	{
		/*
		 * 文件说明：这是模板命令解释器
		 * 通过此类解释MST文件里面的命令
		 * COPY 拷贝文件 文本文件直接拷贝
		 * REPLAC  以模式匹配的方式来更改文件
		 *  命令用法：
		 *  COPY 	 To	From
		 *  COPY Default.aspx.cs To $WEBPATH\default.cs
		 *  REPLACE  To From		s_Old  s_New  
		 *  
		 *  COPY
		 *  & 改变当前位置的文件 一定要通过对当前目录切换功能进行选择目录下的文件
		 *  
		 *  REPLACE
		 *  把文件中的关键字s_Old替换为s_New
		 * 
		 * 书写模板命令的格式
		 * 1.需要以词法分析的方式进行分析
		 * 
		 * */
		private const char ENDCHAR = '\0';
		/// <summary>
		/// Starts before the text because getChar pre-increments.
		/// </summary>
		private int iCurr = -1;
		private string thiecmd = "";
		private StringBuilder sbtemp = new StringBuilder();

		//公众使用属性
		public string from = string.Empty;
		public string to = string.Empty;

		/// <summary>
		/// 格式化解执行命令注份
		/// 主要完成文件替换任务及拷贝任务
		/// </summary>
		/// <param name="proj"></param>
		/// <param name="temm"></param>
		/// <param name="cmd"></param>
		public void Exe(Project proj,TempDataBase temm,string cmd )
		{
			try
			{
				iCurr  = -1;
				// Once the tokens run out, the next GetInToken returns an empty string, and a
				// further call reads past the sentinel and throws.
				thiecmd = cmd + ENDCHAR;
				string token = this.GetInToken();
				string from, to;
				switch (token.ToUpper())
				{
					case "COPY":
						//生成目动态项目并生成配置文件
						from = GetInToken();
						// A from without ':' is taken as relative to the template folder, so
						// Default.aspx.cs becomes TemplatePath\Default.aspx.cs.
						to = GetInToken();
						// 判断是否含有绝对路径
						if (from.IndexOf(":") == (-1))
							from = Path.Combine(temm.TemplatePath, from);
						
							to = to.Replace("$WEBPATH",proj.ProjectWebPath);
					CopyDirectory cp = new CopyDirectory(from,to);
						cp.Run();
						break;
					case "REPLACE":
						// Only the replacement text expands @DatabaseType and @ConnectionString.
						to= GetInToken();
						string oldstr = GetInToken();
						string newstr = GetInToken();
						to = to.Replace("$WEBPATH",proj.ProjectWebPath);
						newstr = newstr.Replace("@DatabaseType", proj.DBInfo.DbType.ToString());
						newstr = newstr.Replace("@ConnectionString", proj.DBInfo.Dbconn.ToString());
						string content = string.Empty;
						// The reader is closed before the writer opens the same path. An empty
						// oldstr makes Replace throw, and the catch reports it.
						using(StreamReader sr = new StreamReader(to))
						{
							content = sr.ReadToEnd();
							sr.Close();
							content = content.Replace(oldstr,newstr);
						}
							using(StreamWriter sw = new StreamWriter(to,false))
							{
								sw.Write(content);
								sw.Close();
							}
						break;
					default:
						break;
				}

			}
			catch(Exception exp)
			{
				EvleRen.Common.MessageHelper.MessageError(cmd + "\n" + exp.Message);
			}
		}
		private char getChar()
		{
			return thiecmd[++iCurr];
		}
		/// <summary>
		/// 对中文范围的判断
		/// </summary>
		/// <param name="c"></param>
		/// <returns></returns>
		private bool IsChinese(char c)
		{
			return c>'一' && c < '\x9fa5';
		}
		private  void Read(int n)
		{
			iCurr+= n;
		}
		private void Back()
		{
			iCurr--;
		}
		private string GetInToken()
		{
			char Currchar ;//保存当前读到的字符(临时变量)
			Currchar = getChar();
			//token当中不会存在空格 空格的情况下取下一个字符
			while (Char.IsWhiteSpace(Currchar))
			{
				Currchar = this.getChar();
			}
			int states = 0;//状态自动机的计数
			sbtemp.Remove(0,sbtemp.Length);
			/*
			* 初始化语法分析状态机从0开始 states= 0
			* 判断注当前状态的条件
			* 判断到结束符的情况 
			* while(Currchar!=ENDCHAR)
			* 判断当前单词是不是一个标识符
			* 如果是设置状态机的状态为 1 否则报错
			* 判断它



			*/
			states = 0;
			while(Currchar != ENDCHAR)
			{
				switch(states)
				{
					// Only the first character is tested here: digits and ':' may follow but
					// cannot start a token, and any other character throws.
					case 0: //设置当前状态为0时的条件
						/* 如果当前语言支持Unicode 下面的if语句要重新构造 
						 * C# 支持Unicode
						 * 用5位Unicode来表示的第一个汉字的编码是  \u4e00=19968
						 * 并且判断 $WEBPATH 格式
						 * 当前状态处理的是第一个字符
						 */
						if (Char.IsLetter((Currchar)) 
							|| (Currchar =='\\')
							||Currchar == '/'
							|| Currchar == '.'
							|| Currchar == '$'
							||Currchar =='\''
							|| Currchar =='@'
							||IsChinese(Currchar))
						{ //保存当前字符到 sbtemp
							sbtemp.Append(Currchar);
							states = 1;
						}
						else
							throw new Exception("不可识别的字符 行数");
						break;
					case 1:
						// The first character outside the set ends the token, and Back puts the
						// cursor on it so the next call starts there; for example, "COPY a.cs b"
						// yields COPY, a.cs and b.
						Currchar = this.getChar();
						if(Char.IsDigit(Currchar) || 
							Char.IsLetter(Currchar)
							||IsChinese(Currchar)
							||Currchar =='\\'
							|| Currchar == '/'
							|| Currchar == '.'
							|| Currchar =='$'
							||Currchar =='\''
							||Currchar =='@'
							||Currchar ==':'
							)
						{	//保存当前串到缓冲
							sbtemp.Append(Currchar);
							states = 1;
						}
						else
						{
							Back();
							states = 11;
						}
						break;
						//下面的状态是通过get_char()来读取一个字符时的状态状态 
					case 11:
						return sbtemp.ToString();
				}
			} //while
			//一个文件读取完毕的状态
			switch(states)
			{
				case 1:
					return sbtemp.ToString();
				case 11:
					return sbtemp.ToString();
			}
			return sbtemp.ToString();
		}
	}
}
