/*
 * Holds one SQL statement string, initially empty, that callers read or replace through the
 * SQLString property. The AddInsertPara overloads take a column name paired with a text, date,
 * decimal or integer value.
 */
using System;

namespace EvleRen.Common
{
    /// <summary>
    /// 数据库SQL语句拼接
    /// </summary>
    public class SqlLinker
    {
        /// <summary>
        /// Starts as an empty string, so SQLString returns null only after a caller assigns null.
        /// </summary>
        private string sqlString = string.Empty;

        /// <summary>
        /// 获取生成的SQL语句
        /// </summary>
        public string SQLString
        {
            get { return sqlString; }
            set { sqlString = value; }
        }

        public void AddInsertPara(string colnumName, string value)
        {

        }

        public void AddInsertPara(string colnumName, DateTime value)
        {

        }



        public void AddInsertPara(string colnumName, decimal value)
        {

        }

        public void AddInsertPara(string colnumName, int value)
        {

        }
    }
}
