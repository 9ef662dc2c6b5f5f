namespace Common
{
	public sealed class StringHelper
	{
		public StringHelper()
		{
		}

		public static string SqlParameter 
		{
			get{
				string dbParamaterFlag = string.Empty;
				switch(Sylatro.Data.PersistenceProperty.DatabaseType)
				{
					case Sylatro.Data.DatabaseType.SqlServer:
						dbParamaterFlag = "@";
						break;
					case Sylatro.Data.DatabaseType.Oracle:
						dbParamaterFlag = ":";
						break;
					case Sylatro.Data.DatabaseType.OleDb:
						dbParamaterFlag = "@";
						break;
				}

				return dbParamaterFlag;
			}
		}
	}
}
