/*
 * Tests the template engine without the window. Translator turns template text into an XSLT
 * stylesheet; Runtimer runs a template file against an XML schema and writes or reports the
 * result; FileTypeRegister writes, reads back and removes a shell file-type entry. The expected
 * strings show the mapping: plain text becomes CDATA, {%=x%} value-of, foreach for-each, if
 * xsl:if, and define replaces a name (T becomes Table).
 */
using System.Collections.Generic;
using System.IO;
using EvleRen.ILEngine;
using SetupSupport;
using Xunit;

namespace EvleRen.Tests
{
    public class TranslatorTests
    {
        [Fact]
        public void TranslatesTextValueForeachIfAndDefine()
        {
            Translator t = new Translator();
            // foreach T selects "Table" because of the define before it.
            t.Tranfile("a{%define T Table%}{%foreach T%}{%=@Name%}{%if Key%}k{%end if%}{%end foreach%}");
            Assert.Contains("<xsl:template match=\"/\">\r\n<![CDATA[a]]><xsl:for-each select=\"Table\"><xsl:value-of select=\"@Name\"/><xsl:if test=\"Key\"><![CDATA[k]]></xsl:if></xsl:for-each></xsl:template>", t.XsltString);
            // The same instance translates the same text again to the same stylesheet.
            string first = t.XsltString;
            t.Tranfile("a{%define T Table%}{%foreach T%}{%=@Name%}{%if Key%}k{%end if%}{%end foreach%}");
            Assert.Equal(first, t.XsltString);
        }

        [Fact]
        public void EndClosingTheWrongBlockStops()
        {
            Translator t = new Translator();
            // The error names the open block (FOREACH) in ErrString while the exception message
            // starts with 类型不匹配.
            System.Exception ex = Assert.ThrowsAny<System.Exception>(() => t.Tranfile("{%foreach A%}x{%end if%}"));
            Assert.StartsWith("类型不匹配", ex.Message);
            Assert.Contains("FOREACH", t.ErrString);
        }

        [Fact]
        public void RuntimerWritesTheGeneratedTextOrReturnsTheError()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rt" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string mst = Path.Combine(dir, "a.mst");
            // SYSNAME comes from SystemPara, and {%=.%} prints the current F node.
            File.WriteAllText(mst, "class {%=E/@Name%} of {%=SYSNAME%}{%foreach E/F%},{%=.%}{%end foreach%}");
            Runtimer rt = new Runtimer(dir + Path.DirectorySeparatorChar);
            rt.InputSchema = "<E Name=\"User\"><F>Id</F><F>Age</F></E>";
            rt.SystemPara = new Dictionary<string, string> { { "SYSNAME", "Demo" } };
            rt.Inputmst = mst;
            // The out folder does not exist yet; Work creates it before writing.
            rt.Outputfile = Path.Combine(dir, "out", "User.cs");
            // An empty string means success.
            Assert.Equal("", rt.Work());
            Assert.Equal("class User of Demo,Id,Age", File.ReadAllText(rt.Outputfile));

            File.WriteAllText(mst, "{%foreach E%}{%end if%}");
            rt.Outputfile = Path.Combine(dir, "bad.cs");
            // On failure Work returns the message and writes no output file.
            Assert.StartsWith("类型不匹配", rt.Work());
            Assert.False(File.Exists(rt.Outputfile));
        }

        [Fact]
        public void FileTypeRegistersReadsBackAndUnregisters()
        {
            // The entry is stored under the extension upper-cased without its dot plus
            // "_FileType", e.g. ".evtest" becomes EVTEST_FileType.
            FileTypeRegInfo info = new FileTypeRegInfo(".evtest");
            info.Description = "模板文件";
            info.IcoPath = "/opt/g/temp.ico";
            info.ExePath = "/opt/my g/gen.exe";
            FileTypeRegister.RegisterFileType(info);
            // The shell gets the program and the opened file each as one quoted part.
            Assert.Equal("\"/opt/my g/gen.exe\" \"%1\"", Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"EVTEST_FileType\Shell\Open\Command").GetValue(""));
            FileTypeRegInfo back = FileTypeRegister.GetFileTypeRegInfo(".evtest");
            Assert.Equal(new[] { info.Description, info.IcoPath, info.ExePath }, new[] { back.Description, back.IcoPath, back.ExePath });
            // After unregistering, reading the extension back gives null.
            FileTypeRegister.UnRegisterFileType(".evtest");
            Assert.Null(FileTypeRegister.GetFileTypeRegInfo(".evtest"));
        }
    }
}
