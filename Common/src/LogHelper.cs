/*
 * Wraps a single log4net logger named MyLog in static methods that serialize every Debug, Error
 * and Info call through one shared lock.
 */
using log4net;

namespace EvleRen.Common
{
	public static class LogHelper
	{
		private static object obj = new object();
		private static readonly ILog log = log4net.LogManager.GetLogger("MyLog");
		public static void  Debug(string info)
        
		{
			lock (obj)
			{ log.Debug(info); }
		}

		public static void Error(string info)
		{
			lock (obj)
			{ log.Error(info); }
		}

		public static void Info(string info)
		{
			lock (obj)
			{ log.Info(info); }
		}
	}


}
