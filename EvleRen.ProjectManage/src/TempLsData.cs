/*
 * Typed DataSet whose constructor builds two string-only tables: TempLsData with FILE, BUTTON,
 * GENPATH and ASSEMBLY columns, and Variable holding SYSNAME and SYSVALUE pairs.
 */
using System.Data;

namespace EvleRen.ProjectManage
{
	public class TempLsData : DataSet
	{

		public TempLsData()
		{
			BuildDataTables();
		}

        /// <summary>
        /// Column names; callers use these constants to index rows instead of repeating the
        /// literals.
        /// </summary>
        public const string TEMPLSDATA_FILE = "FILE";
        public const string TEMPLSDATA_BUTTON = "BUTTON";
        public const string TEMPLSDATA_GENPATH = "GENPATH";
        public const string TEMPLSDATA_ASSEMBLY = "ASSEMBLY";

        #region System Level Field Defenition
        public const string SYSNAME = "SYSNAME";
        public const string SYSVALUE = "SYSVALUE";
        #endregion

		/// <summary>
		/// Reused for both tables, so after construction it refers to Variable.
		/// </summary>
		DataTable table;
		private void BuildDataTables()
		{
			table = new DataTable("TempLsData");
            table.Columns.Add(TEMPLSDATA_FILE, typeof(string));
			table.Columns.Add(TEMPLSDATA_BUTTON, typeof(string));
			table.Columns.Add(TEMPLSDATA_GENPATH, typeof(string));
			table.Columns.Add(TEMPLSDATA_ASSEMBLY, typeof(string));
			Tables.Add(table);

            table = new DataTable("Variable");
            table.Columns.Add(SYSNAME, typeof(string));
            table.Columns.Add(SYSVALUE, typeof(string));
            Tables.Add(table);
		}
	}
}
