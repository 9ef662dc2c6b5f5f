/*
 * Supplies the parameter-name prefix for the configured database type: "@" for ms and oledb, ":"
 * for orc, and an empty string for any other type.
 */
using Sylatro = EvleRen;

namespace EvleRen.Common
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
					case Sylatro.Data.DatabaseType.ms:
						dbParamaterFlag = "@";
						break;
					case Sylatro.Data.DatabaseType.orc:
						dbParamaterFlag = ":";
						break;
					case Sylatro.Data.DatabaseType.oledb:
						dbParamaterFlag = "@";
						break;
				}

				return dbParamaterFlag;
			}
		}
	}
}
