/*
 * Runs SQL against one database whose connection string is read once from the "DB" app setting.
 * Each execute method opens its own connection, runs one command and closes it before returning.
 * ExecuteReader is the exception: it hands the open connection to the returned reader. The
 * parameterized overloads go through PrepareCommand, which opens the connection if needed and
 * attaches the parameters. Afterwards the parameters are cleared from the command so that the same
 * SqlParameter objects can be added to another command, since a parameter cannot sit in two
 * parameter collections at once.
 */
using System.Data;
using System.Data.SqlClient;

namespace EvleRen.Common.DataAccess
{
	/// <summary>
	/// 封装SQL命令
	/// </summary>
	public class SqlHelper
	{
		/// <summary>
		/// Set by the static initializer on first use of the class; a missing "DB" setting makes
		/// ToString throw, so every call fails with a TypeInitializationException.
		/// </summary>
		private static string ConnectionString = System.Configuration.ConfigurationManager.AppSettings["DB"].ToString(); 

		/// <summary>
		/// 执行非查询SQL语句
		/// </summary>
		/// <param name="cmdType"></param>
		/// <param name="cmdText"></param>
		/// <param name="commandParameters"></param>
		/// <returns></returns>
		public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters) 
		{ 
			SqlCommand cmd = new SqlCommand(); 

			using (SqlConnection conn = new SqlConnection(ConnectionString)) 
			{ 
				PrepareCommand(cmd, conn, cmdType, cmdText, commandParameters); 
				// Returns the number of rows affected by INSERT, UPDATE or DELETE, and -1 for
				// statements that affect no rows, such as SELECT.
				int val = cmd.ExecuteNonQuery(); 
				cmd.Parameters.Clear(); 
				conn.Close();
				return val; 
			} 
		} 
		public static int ExecuteNonQuery(string sql) 
		{ 
			SqlCommand cmd = new SqlCommand(); 

			using (SqlConnection conn = new SqlConnection(ConnectionString)) 
			{ 
				// Passing null makes PrepareCommand skip the parameter loop, so the SQL text must
				// be complete as given.
				PrepareCommand(cmd, conn, CommandType.Text, sql, null); 
				int val = cmd.ExecuteNonQuery(); 
				cmd.Parameters.Clear(); 
				conn.Close();
				return val; 
			} 
		} 

		public static System.Data.SqlClient.SqlDataReader ExecuteReader(string cmdText) 
		{  
			SqlConnection cn = new SqlConnection(ConnectionString); 
			SqlCommand cmd = new SqlCommand(cmdText, cn); 
			cmd.CommandType = CommandType.Text; 
			cn.Open(); 
			SqlDataReader reader;
			try
			{
				// With CloseConnection, the connection stays open until the caller closes or
				// disposes the reader; a caller that never does so keeps the connection open.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection); 
			}
			catch
			{
				// The reader never took the connection over, so it is closed here.
				cn.Close();
				throw;
			}
			cmd.Parameters.Clear(); 
			return reader; 
		} 

		public static object ExecuteScalar(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters) 
		{ 
			SqlCommand cmd = new SqlCommand(); 

			using (SqlConnection connection = new SqlConnection(ConnectionString)) 
			{ 
				PrepareCommand(cmd, connection, cmdType, cmdText, commandParameters); 
				// Yields the first column of the first row, null when there are no rows, and
				// DBNull.Value when that cell is NULL.
				object val = cmd.ExecuteScalar(); 
				cmd.Parameters.Clear(); 
				return val; 
			} 
		} 

		public static DataSet ExecuteDataSet(CommandType cmdType, string cmdText, params SqlParameter[] commandParameters) 
		{ 
			SqlCommand cmd = new SqlCommand(); 

			using (SqlConnection conn = new SqlConnection(ConnectionString)) 
			{ 
				PrepareCommand(cmd, conn, cmdType, cmdText, commandParameters); 
				DataSet ds = new DataSet(); 
				SqlDataAdapter da = new SqlDataAdapter(); 
				da.SelectCommand = cmd; 
				// Fill adds one table per result set; it leaves the already open connection open,
				// and the using block disposes it.
				da.Fill(ds); 
				cmd.Parameters.Clear(); 
				conn.Close(); 
				return ds; 
			} 
		} 

		public static DataSet ExecuteDataSet(string sql) 
		{ 
			SqlCommand cmd = new SqlCommand(); 

			using (SqlConnection conn= new SqlConnection(ConnectionString)) 
			{ 
				// Sets up the command inline instead of calling PrepareCommand, because this
				// overload has no parameters to attach.
				cmd.Connection=conn; 
				cmd.CommandType=CommandType.Text; 
				cmd.CommandText=sql; 
				conn.Open(); 

				DataSet ds=new DataSet(); 
				SqlDataAdapter da=new SqlDataAdapter(); 
				da.SelectCommand=cmd; 
				da.Fill(ds); 
				conn.Close(); 

				return ds; 
			} 
		} 

		/// <summary>
		/// Opens the connection only when it is not already Open, then binds the text and type, and
		/// adds parameters in array order.
		/// </summary>
		public static void PrepareCommand(SqlCommand cmd, SqlConnection conn, CommandType cmdType, string cmdText, SqlParameter[] commandParameters) 
		{ 
			if (conn.State != ConnectionState.Open) 
				conn.Open(); 
			cmd.Connection = conn; 
			cmd.CommandText = cmdText; 

			cmd.CommandType = cmdType; 

			if (commandParameters != null) 
				foreach(SqlParameter parm in commandParameters) 
					cmd.Parameters.Add(parm); 
		}

	}
}
