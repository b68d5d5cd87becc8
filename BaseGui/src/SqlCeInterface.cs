/*
 * Opens a SQL Server Compact log database, first creating the folder and an empty database file if
 * the file is missing. It then keeps one connection open for the object's lifetime and makes sure
 * the four log tables exist. Command, Execute and Scalar all run their statements on that shared
 * connection, attaching the given parameters in the order passed. Execute and Scalar dispose their
 * command after a single run.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;

namespace BaseGui
{
	/// <summary>
	/// The log database file: created with its tables on first use, then kept open. Every
	/// statement takes its values as parameters.
	/// </summary>
	public class SqlCeInterface
	{
		/// <summary>
		/// Text of a log entry that has been deleted.
		/// </summary>
		public static string DeleteLogText = "DeleteLogText";

		protected SqlCeConnection connection;

		public SqlCeInterface(string fileName)
		{
			string connectionString = "Data Source=" + fileName;
			// Only a missing file gets its folder and an empty database created; an existing file
			// is opened as it is.
			if (!File.Exists(fileName))
			{
				// GetFullPath makes a bare file name resolve to the current directory, so
				// GetDirectoryName does not return an empty folder name here.
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
				using (SqlCeEngine engine = new SqlCeEngine(connectionString))
				{
					engine.CreateDatabase();
				}
			}
			connection = new SqlCeConnection(connectionString);
			connection.Open();
			// These statements run on every construction, so existing tables and their rows are
			// left in place only because each uses IF NOT EXISTS.
			Execute("CREATE TABLE IF NOT EXISTS Systems (systemID INTEGER PRIMARY KEY AUTOINCREMENT, product INTEGER, serialNumber TEXT)");
			Execute("CREATE TABLE IF NOT EXISTS Params (paramID INTEGER PRIMARY KEY AUTOINCREMENT, product INTEGER, param TEXT)");
			Execute("CREATE TABLE IF NOT EXISTS ParamDescriptions (product INTEGER, param TEXT, description TEXT)");
			Execute("CREATE TABLE IF NOT EXISTS LogData (systemID INTEGER, paramID INTEGER, timeStamp DATETIME, value REAL, text TEXT)");
		}

		protected SqlCeCommand Command(string sql, params SqlCeParameter[] parameters)
		{
			// The command is bound to the shared connection opened in the constructor. The caller
			// owns the returned command and must dispose it, as Execute and Scalar do.
			SqlCeCommand command = new SqlCeCommand(sql, connection);
			foreach (SqlCeParameter p in parameters)
			{
				command.Parameters.Add(p);
			}
			return command;
		}

		protected int Execute(string sql, params SqlCeParameter[] parameters)
		{
			using (SqlCeCommand command = Command(sql, parameters))
			{
				return command.ExecuteNonQuery();
			}
		}

		protected object Scalar(string sql, params SqlCeParameter[] parameters)
		{
			using (SqlCeCommand command = Command(sql, parameters))
			{
				return command.ExecuteScalar();
			}
		}
	}
}
