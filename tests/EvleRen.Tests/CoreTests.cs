using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EvleRen.Common;
using EvleRen.Data;
using EvleRen.Data.Schema;
using EvleRen.ProjectManage;
using Microsoft.Win32;
using Xunit;

namespace EvleRen.Tests
{
    public class CoreTests
    {
        static string NewDir()
        {
            // The "N" format gives 32 hex digits with no dashes, so every call names a different
            // folder and tests never share files.
            string dir = Path.Combine(Path.GetTempPath(), "core" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Makes an SQLite database through the stand-in and points the program at it.</summary>
        static string UseDb(string createSql)
        {
            string dir = NewDir();
            // With Create=true, StubConnection makes dir/demo.db when it is missing, so the
            // statement below creates its table in that file.
            using (DbConnection c = DbProviderFactories.GetFactory("EvleRen.Data.ms").CreateConnection())
            {
                c.ConnectionString = "Data Source=" + dir + ";Initial Catalog=demo;Create=true";
                c.Open();
                DbCommand cmd = c.CreateCommand();
                cmd.CommandText = createSql;
                cmd.ExecuteNonQuery();
            }
            PersistenceProperty.DatabaseType = DBconfig.Instance.GetDatabyName("");
            PersistenceProperty.ConnectionString = "Data Source=" + dir + ";Initial Catalog=demo;User ID=sa;Password=x";
            return dir;
        }

        static Project NewProject(string dir, string name)
        {
            Project pro = new Project();
            pro.ProjectName = name;
            pro.ProjectPath = dir + Path.DirectorySeparatorChar;
            return pro;
        }

        [Fact]
        public void DatabaseTablesAndColumnsAreReadIntoAnEntity()
        {
            string dir = UseDb("CREATE TABLE Users (Id int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(50) NOT NULL, Note ntext)");
            Assert.True(ProjectHelper.Instance.ConntectedTest());
            Assert.Equal(new object[] { "Users" }, ProjectHelper.Instance.GetTables().ToArray());

            EntityDefinition ed = ProjectHelper.Instance.BuildEntity("Users", TableType.Normal);
            TableMember t = ed.TableDefinition.Single();
            Fieldex id = (Fieldex)t.Fields[0], name = (Fieldex)t.Fields[1], note = (Fieldex)t.Fields[2];
            // There is one table with no foreign keys, so the entity holds exactly one TableMember
            // and no relationships.
            Assert.Equal(new object[] { "Users", "Users", "Id", 0 }, new object[] { ed.EntityTypeName, t.Name, t.Keys.Single().Name, ed.Relationships.Count });
            Assert.Equal(new object[] { "Id", "int", true, true, false }, new object[] { id.Name, id.DataType, id.IsPrimary, id.IsIdentity, id.IsNull });
            Assert.Equal(new object[] { "nvarchar", 50, false, false, false }, new object[] { name.DataType, name.Length, name.IsPrimary, name.IsIdentity, name.IsNull });
            Assert.True(note.IsNull);

            // The folder dir/nothere doesn't exist, so StubConnection.Open throws. ConntectedTest
            // must turn that into false rather than pass the exception on.
            PersistenceProperty.ConnectionString = "Data Source=" + dir + "/nothere;Initial Catalog=demo";
            Assert.False(ProjectHelper.Instance.ConntectedTest());
        }

        [Fact]
        public void EntityFileIsBuiltFromTheDatabaseWhenMissingAndLoadedWhenThere()
        {
            string dir = UseDb("CREATE TABLE Orders (No int NOT NULL PRIMARY KEY, Total money)");
            Project pro = NewProject(dir, "shop");
            Directory.CreateDirectory(pro.ProjectSchemaPath);
            ProjectHelper.CurrentProject = pro;

            // Orders.ed is not in the schema folder yet, so this first load has to build the
            // entity from the database.
            EntityDefinition ed = EntityDefinitionLoader.LoadCurrProj("Orders");
            ((Fieldex)ed.TableDefinition[0].Fields[1]).Desc = "金额";
            ProjectHelper.Instance.SaveEntityFile(ed, pro);
            string file = pro.ProjectSchemaPath + "Orders.ed";
            // The saved XML root must carry no namespace.
            Assert.Equal("", XDocument.Parse(File.ReadAllText(file)).Root.Name.NamespaceName);

            EntityDefinition back = EntityDefinitionLoader.LoadCurrProj("Orders");
            Assert.Equal("金额", ((Fieldex)back.TableDefinition[0].Fields[1]).Desc);
            Assert.Equal("No", back.TableDefinition[0].Keys.Single().Name);
            Assert.Equal("money", ((Fieldex)back.TableDefinition[0].Fields[1]).DataType);
        }

        [Fact]
        public void DaoBuilderEmitsTheSqlOfEveryMethodAndFailsWithoutKey()
        {
            PersistenceProperty.DatabaseType = DatabaseType.ms;
            TableMember t = new TableMember { Name = "T" };
            // With Update = false, Id is left out of the SET list, so the UPDATE only sets Name
            // and uses Id only in its WHERE clause.
            t.Fields.Add(new Fieldex { Name = "Id", Parent = "T", Update = false });
            t.Fields.Add(new Fieldex { Name = "Name", Parent = "T" });
            t.Keys.Add(new Key { Name = "Id" });
            EntityDefinition ed = new EntityDefinition { EntityTypeName = "T" };
            ed.TableDefinition.Add(t);
            EntityDAOBuilder b = new EntityDAOBuilder();

            Assert.Contains("\"INSERT INTO T (Id,Name) values (@Id,@Name)\"", b.BuildInsertEntity(ed));
            Assert.Contains("\"UPDATE T SET Name=@Name WHERE Id=@Id\"", b.BuildUpdateEntity(ed));
            Assert.Contains("\"DELETE T WHERE Id=@Id\"", b.BuildDeleteEntity(ed));
            Assert.Contains("sql=\"SELECT T.Id,T.Name from T WHERE Id=@Id\"", b.BuildFindByKey(ed));
            Assert.Contains("para.Add(\"@Id\",KeyValue[0])", b.BuildFindByKeys(ed));

            // With no key left, BuildDeleteEntity is required to throw ArgumentOutOfRangeException
            // instead of emitting a WHERE clause with nothing in it.
            t.Keys.Clear();
            Assert.Throws<ArgumentOutOfRangeException>(() => b.BuildDeleteEntity(ed));
        }

        [Fact]
        public void ProjectIsSavedOpenedAndRecordedFirstInTheRecentList()
        {
            string dir = NewDir();
            // Eleven projects, pa to pk, are saved in order and pd is then opened. The asserts
            // expect pd first, with pa and the deleted pf gone and nine entries left: ten entries
            // (pb to pk) before pf's file is removed.
            List<Project> all = Enumerable.Range(0, 11).Select(i => NewProject(dir, "p" + (char)('a' + i))).ToList();
            all[3].Namespace = "Demo.Web";
            foreach (Project p in all)
                ProjectHelper.Instance.SaveProject(p);

            Project opened = ProjectHelper.Instance.OpenProject(all[3].FullProjectName);
            Assert.Equal("Demo.Web", opened.Namespace);
            File.Delete(all[5].FullProjectName);
            // Init rebuilds CurrentHisRecord, and the asserts require it to drop the entry whose
            // project file was just deleted.
            ProjectHelper.Instance.Init();

            List<string> recent = ProjectHelper.Instance.CurrentHisRecord.Select(h => h.ProjectPath).ToList();
            Assert.Equal(all[3].FullProjectName, recent[0]);
            Assert.DoesNotContain(all[5].FullProjectName, recent);
            Assert.DoesNotContain(all[0].FullProjectName, recent);
            Assert.Equal(9, recent.Count);
        }

        [Fact]
        public void RunDBScriptMakesTheFoldersAndRunsCopyAndReplace()
        {
            string dir = NewDir();
            string lib = Path.Combine(dir, "Tlib");
            Directory.CreateDirectory(Path.Combine(lib, "Site", "App"));
            File.WriteAllText(Path.Combine(lib, "Site", "web.config"), "<add value=\"@ConnectionString\"/>");
            File.WriteAllText(Path.Combine(lib, "Site", "App", "a.txt"), "a");
            // The second line replaces @ConnectionString with the project's connection string. The
            // last COPY names a folder that does not exist, and RunDBScript must still return
            // normally.
            File.WriteAllText(Path.Combine(lib, "Script.txt"), "COPY Site $WEBPATH\nREPLACE $WEBPATH/web.config @ConnectionString @ConnectionString\nCOPY Missing $WEBPATH\n");
            TempDataBase temm = new TempDataBase("lib");
            temm.TemplatePath = lib;
            Project pro = NewProject(dir, "site");
            pro.DBInfo = new DBInfo("ms", "Server=db;Initial Catalog=demo");

            string shown = null;
            // The callback answers the dialog RunDBScript shows with OK and records its title for
            // the assert below.
            TemplateTests.Modal(f => { shown = f.Text; f.DialogResult = System.Windows.Forms.DialogResult.OK; });
            ProjectHelper.Instance.RunDBScript(pro, temm);

            Assert.Equal("提示", shown);
            Assert.True(Directory.Exists(Path.Combine(dir, "Schema")));
            // $WEBPATH resolves to dir/Web here: Site's contents, including the App subfolder, end
            // up directly under it.
            Assert.Equal("a", File.ReadAllText(Path.Combine(dir, "Web", "App", "a.txt")));
            Assert.Equal("<add value=\"Server=db;Initial Catalog=demo\"/>", File.ReadAllText(Path.Combine(dir, "Web", "web.config")));
        }

        [Fact]
        public void ZipHelperRoundTripsBytesDataSetAndFolder()
        {
            // 500 'x' bytes plus two CJK characters of three UTF-8 bytes each make 506 bytes,
            // which must come back byte for byte.
            byte[] data = System.Text.Encoding.UTF8.GetBytes(new string('x', 500) + "模板");
            Assert.Equal(data, ZipHelper.Unzip(ZipHelper.Zip(data, CompressLevel.Default)));

            DataSet ds = new DataSet("d");
            DataTable t = ds.Tables.Add("t");
            t.Columns.Add("n", typeof(int));
            t.Rows.Add(7);
            // The typed int column survives compression, so the cell reads back as the int 7 and
            // not as a string.
            Assert.Equal(7, ZipHelper.UnzipDs(ZipHelper.Zip(ds)).Tables["t"].Rows[0]["n"]);

            string dir = NewDir();
            Directory.CreateDirectory(Path.Combine(dir, "src", "sub"));
            File.WriteAllText(Path.Combine(dir, "src", "sub", "f.txt"), "inner");
            // Entry names begin with the zipped folder's own name, so unzipping into out yields
            // out/src/sub/f.txt.
            ZipHelper.ZipDirectory(Path.Combine(dir, "src"), Path.Combine(dir, "a.zip"));
            ZipHelper.UnZipFolder(Path.Combine(dir, "a.zip"), Path.Combine(dir, "out"));
            Assert.Equal("inner", File.ReadAllText(Path.Combine(dir, "out", "src", "sub", "f.txt")));
            // ZipDirectory: a folder path ending in a separator gives the same entry names
            ZipHelper.ZipDirectory(Path.Combine(dir, "src") + Path.DirectorySeparatorChar, Path.Combine(dir, "c.zip"));
            ZipHelper.UnZipFolder(Path.Combine(dir, "c.zip"), Path.Combine(dir, "out3"));
            Assert.Equal("inner", File.ReadAllText(Path.Combine(dir, "out3", "src", "sub", "f.txt")));

            // UnZipDirectory: a stored empty file and an empty folder come out under the target, and what follows too
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(Path.Combine(dir, "b.zip"))))
            {
                // Size and Crc are set up front, which makes the stored entry complete with no
                // data written after it.
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("src/a.txt") { CompressionMethod = ICSharpCode.SharpZipLib.Zip.CompressionMethod.Stored, Size = 0, Crc = 0 });
                // The trailing slash makes this a folder entry with no content.
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("src/sub/none/"));
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("src/sub/f.txt"));
                zip.Write(System.Text.Encoding.UTF8.GetBytes("inner"), 0, 5);
            }
            ZipHelper.UnZipDirectory(Path.Combine(dir, "b.zip"), Path.Combine(dir, "out2"));
            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "out2", "src", "a.txt")));
            Assert.Equal("inner", File.ReadAllText(Path.Combine(dir, "out2", "src", "sub", "f.txt")));
            Assert.True(Directory.Exists(Path.Combine(dir, "out2", "src", "sub", "none")));
        }

        [Fact]
        public void XmlHelperRoundTripsAndFileHelperNameRules()
        {
            KeyValue kv = XmlHelper.DeSerializer<KeyValue>(XmlHelper.Serializer(new KeyValue { Name = "SYSDB", Value = "库" }));
            Assert.Equal("SYSDB=库", kv.Name + "=" + kv.Value);
            // A negative ImageID must survive the XML round trip unchanged.
            Assert.Equal(-1, XmlHelper.DeSerializer<WebControls>(XmlHelper.Serializer(new WebControls { ImageID = -1 })).ImageID);

            Assert.True(FileHelper.IsValidFileName("a.mst"));
            Assert.False(FileHelper.IsValidFileName("a?b"));
            // "con" is a reserved device name on Windows and must be rejected even though it holds
            // no invalid character.
            Assert.False(FileHelper.IsValidFileName("con"));
            // Only the last extension and the folder are cut: "/x/a.b.txt" gives "a.b", while
            // GetSecondExtName on "x.tar.gz" gives ".tar", the extension before the last one.
            Assert.Equal("a.b", FileHelper.GetFileNameWithNoEnd("/x/a.b.txt"));
            Assert.Equal(".tar", FileHelper.GetSecondExtName("x.tar.gz"));
        }

        [Fact]
        public void FirstRunWritesA15DayTrialAndAnEndedTrialIsNegative()
        {
            const string KEY = @"SOFTWARE\EvleRen\gencode";
            RegistryKey old = Registry.CurrentUser.OpenSubKey(KEY);
            // The user's existing guid value is kept and written back in finally, so running the
            // test leaves the registry as it found it.
            object saved = old == null ? null : old.GetValue("guid");
            try
            {
                // With the key gone, the call below sees a first run. It must write a new trial
                // and report 14 to 15 days left, with state 0.
                Registry.CurrentUser.DeleteSubKeyTree(KEY, false);
                int state;
                DateTime date;
                Assert.InRange(RegisterHelper.GetRegisterState(out state, out date), 14, 15);
                Assert.Equal(0, state);

                // An encrypted value of "0|" followed by a date three days back must give a
                // negative count of days left.
                Registry.CurrentUser.CreateSubKey(KEY).SetValue("guid", RegisterHelper.Encrypt("0|" + DateTime.Now.AddDays(-3)));
                Assert.True(RegisterHelper.GetRegisterState(out state, out date) < 0);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(KEY, false);
                if (saved != null)
                    Registry.CurrentUser.CreateSubKey(KEY).SetValue("guid", saved);
            }
        }
    }
}
