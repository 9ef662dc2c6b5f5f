/*
 * Holds a database type and a connection string as two settable strings.
 */
namespace EvleRen.ProjectManage
{
    public class DBInfo
    {
        private string dbType;

        public string DbType
        {
            get { return dbType; }
            set { dbType = value; }
        }
        private string dbconn;

        public string Dbconn
        {
            get { return dbconn; }
            set { dbconn = value; }
        }
        /// <summary>
        /// The database type comes first and the connection string second.
        /// </summary>
        public DBInfo(string dbtype,string dbconn)
        { 
            this.dbconn=dbconn;
            this.dbType=dbtype;
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild an instance when it reads
        /// one back.
        /// </summary>
        public DBInfo()
        { 
        
        }
      
    }
}
