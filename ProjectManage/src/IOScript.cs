/*
 * Runs one line of a setup script against a project. The first word picks the action: COPY copies
 * a folder into the project, and REPLACE edits text in a file. Words come from a small scanner
 * over thiecmd that keeps its position in iCurr and builds each word in sbtemp. Exe resets the
 * position and text before each line. Any error, including a bad character, is shown to the user
 * with the command text instead of being thrown.
 */
using System;
using System.Text;
using System.IO;
namespace ProjectManage
{
   public class IOScript
    {
       private int iCurr = -1;
       private string thiecmd = "";
       private StringBuilder sbtemp = new StringBuilder();
       /// <summary>
       /// Steps forward before reading, so with iCurr at -1 the first call returns the first
       /// character; reading past the end throws.
       /// </summary>
       private char getChar()
       {
           return thiecmd[iCurr = iCurr + 1];
       }
       private bool IsChinese(char c)
       {
           return c > 0x4e00 && c < 0x9fa5;
       }
       private void Read(int n)
       {
           iCurr += n;
       }
       private void Back()
       {
           iCurr--;
       }

       /// <summary>
       /// Appended to each command as a sentinel that ends the scan.
       /// </summary>
       private const char ENDCHAR = (char)0;
       public void Exe(Project proj,TempDataBase temm, string cmd)
       {
           try
           {
               iCurr = -1;
               thiecmd = cmd + ENDCHAR;
               string action = GetInToken();
               // Actions match case-insensitively, and any other word does nothing.
               switch (action.ToUpper())
               {
                   case "COPY":
                       string from = GetInToken();
                       string to = GetInToken();
                       // A source without a colon, that is without a drive letter, is taken
                       // relative to the template folder.
                       if (from.IndexOf(":") == -1)
                           from = System.IO.Path.Combine(temm.TemplatePath,from);
                       to = to.Replace("$WEBPATH", proj.ProjectWebPath);
                      CopyDirectory cd = new CopyDirectory(from, to);
                      cd.Run();
                       break;
                   case "REPLACE":
                       string hostfile = GetInToken();
                       string oldstr = GetInToken();
                       string newstr = GetInToken();
                       // Placeholders in the new text are filled from the project's database
                       // settings.
                       newstr =newstr.Replace("@DatabaseType", proj.DBInfo.DbType.ToString());
                       newstr= newstr.Replace("@ConnectionString", proj.DBInfo.Dbconn.ToString());
                       hostfile = hostfile.Replace("$WEBPATH", proj.ProjectWebPath);
                       string strfile = string.Empty;
                       using (StreamReader sr = new StreamReader(hostfile))
                       {
                           strfile = sr.ReadToEnd();
                           sr.Close();
                           // String.Replace changes every occurrence before the file is rewritten
                           // whole.
                           strfile = strfile.Replace(oldstr, newstr);
                       }
                       using (StreamWriter sw = new StreamWriter(hostfile, false))
                       {
                           sw.Write(strfile);
                           sw.Close();
                       }
                         break;
               }
           }
           catch (Exception exp)
           { Common.MessageHelper.MessageError(cmd + "\n" + exp.Message); }
       }
       /// <summary>
       /// 读取下一个词：以字母、汉字或 '\' '/' '.' '$' '\'' '@' 开头，
       /// 后面可接数字、字母、汉字、':'(盘符)及上述符号
       /// </summary>
       /// <returns>读到的词</returns>
       private string GetInToken()
       {
           // The sentinel is not whitespace, so at the end of the text this loop stops and the
           // method returns an empty word; with "COPY a", the third call returns "".
           char c = getChar();
           while (Char.IsWhiteSpace(c))
           {
               c = getChar();
           }
           int state = 0;
           sbtemp.Remove(0, sbtemp.Length ); state = 0;
           while (c != ENDCHAR)
           {
               switch (state)
               {
                   case 0:
                       // A word cannot start with a digit or ':', so a name such as 1.txt throws
                       // here.
                       if (Char.IsLetter(c) || c == '\\' || c == '/' || c == '.' || c == '$'||c=='\'' ||c=='@'|| IsChinese(c))
                       {
                           sbtemp.Append(c);
                           state = 1;
                       }
                       else throw new Exception("不可识别的字符 行数");
                       break;
                   case 1:

                       c = getChar();
                       if (Char.IsDigit(c) || Char.IsLetter(c) || IsChinese(c)|| c == '\\' || c == '/' || c == '.' || c == '$' || c == '\'' ||c=='@' || c == ':')
                       {
                           sbtemp.Append(c);
                           state = 1;
                       }
                       else
                       {
                           // The character that ended the word is pushed back, so the next call
                           // starts from it.
                           Back();
                           state = 11;
                       }
                       break;
                   case 11:
                       return sbtemp.ToString();
               }
           }
           // Reached when the sentinel ends the scan; every state returns the text built so far.
           switch (state)
           {
               case 1:
               case 11:
                   return sbtemp.ToString();
           }
           return sbtemp.ToString();
       }

      public  string from = string.Empty;
      public string to = string.Empty;
    }
}
