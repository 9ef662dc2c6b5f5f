/*
 * Typed DataSet whose constructor builds two string-only tables. TempLsData has file, button,
 * generation path and assembly columns, and Variable has name and value columns. The constants
 * give the column names callers use.
 */
using System;
using System.Data;
namespace ProjectManage
{
   public class TempLsData:DataSet 
    {
        public TempLsData()
        {
            BuildDataTables();
        }
        /// <summary>
        /// TABLE: [TempLsData]
        /// Fields: FILE, BUTTON, GENPATH, ASSEMBLY
        /// </summary>
        public const string TEMPLSDATA_FILE ="FILE" ;
        public const string TEMPLSDATA_BUTTON ="BUTTON" ;
        public const string TEMPLSDATA_GENPATH ="GENPATH" ;
        public const string TEMPLSDATA_ASSEMBLY = "ASSEMBLY";

        /// <summary>
        /// Reassigned while building, so after construction it refers to the Variable table.
        /// </summary>
        private DataTable table;

        private void BuildDataTables()
        {   //---------------Build TempLsData      
            table = new DataTable("TempLsData");
            table.Columns.Add(TEMPLSDATA_FILE, typeof(System.String));
            table.Columns.Add(TEMPLSDATA_BUTTON,typeof(System.String));
            table.Columns.Add(TEMPLSDATA_GENPATH, typeof(System.String));
            table.Columns.Add(TEMPLSDATA_ASSEMBLY, typeof(System.String));
             
            // Each table is added to the set before the field is reused for the next one.
            this.Tables.Add(table);
            //---------------Build Variable                 
            table = new DataTable("Variable");
            table.Columns.Add(SYSNAME, typeof(System.String));
            table.Columns.Add(SYSVALUE, typeof(System.String));

            this.Tables.Add(table);
        }
        public const string SYSNAME = "SYSNAME";
        public const string SYSVALUE = "SYSVALUE";

     
    }
}
