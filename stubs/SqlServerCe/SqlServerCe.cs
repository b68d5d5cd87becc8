// Stand-in for System.Data.SqlServerCe (Microsoft SQL Server Compact), which is Windows-only and not
// here. Only the members the code uses; the work is handed on to SQLite through Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public enum ResultSetOptions { None = 0, Scrollable = 2 }

	/// <summary>
	/// Creates the database file; "Data Source=file" as SQL CE takes it.
	/// </summary>
	public class SqlCeEngine : IDisposable
	{
		string connectionString;

		public SqlCeEngine(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public void CreateDatabase()
		{
			using (SqliteConnection connection = new SqliteConnection(connectionString))
			{
				connection.Open();
			}
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// One open database; commands and result sets on it may run on several threads, one at a
	/// time.
	/// </summary>
	public class SqlCeConnection : IDisposable
	{
		internal SqliteConnection connection;

		public SqlCeConnection(string connectionString)
		{
			connection = new SqliteConnection(connectionString);
		}

		public void Open()
		{
			connection.Open();
		}

		public void Close()
		{
			connection.Close();
		}

		public void Dispose()
		{
			connection.Dispose();
		}
	}

	public class SqlCeParameter
	{
		internal string name;
		internal object value;

		public SqlCeParameter(string name, object value)
		{
			this.name = name;
			this.value = value;
		}
	}

	public class SqlCeParameterCollection
	{
		internal List<SqlCeParameter> list = new List<SqlCeParameter>();

		public SqlCeParameter Add(SqlCeParameter parameter)
		{
			list.Add(parameter);
			return parameter;
		}
	}

	public class SqlCeCommand : IDisposable
	{
		string commandText;
		SqlCeConnection connection;
		public SqlCeParameterCollection Parameters = new SqlCeParameterCollection();

		public SqlCeCommand(string commandText, SqlCeConnection connection)
		{
			this.commandText = commandText;
			this.connection = connection;
		}

		SqliteCommand Create()
		{
			SqliteCommand command = connection.connection.CreateCommand();
			command.CommandText = commandText;
			foreach (SqlCeParameter p in Parameters.list)
			{
				command.Parameters.AddWithValue(p.name, p.value ?? DBNull.Value);
			}
			return command;
		}

		public int ExecuteNonQuery()
		{
			lock (connection)
			{
				using (SqliteCommand command = Create())
				{
					return command.ExecuteNonQuery();
				}
			}
		}

		public object ExecuteScalar()
		{
			lock (connection)
			{
				using (SqliteCommand command = Create())
				{
					return command.ExecuteScalar();
				}
			}
		}

		public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
		{
			lock (connection)
			{
				SqliteCommand command = Create();
				return new SqlCeResultSet(connection, command, command.ExecuteReader());
			}
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Forward-only rows of a query; closing it also frees its command.
	/// </summary>
	public class SqlCeResultSet : IDisposable
	{
		SqlCeConnection connection;
		SqliteCommand command;
		SqliteDataReader reader;

		internal SqlCeResultSet(SqlCeConnection connection, SqliteCommand command, SqliteDataReader reader)
		{
			this.connection = connection;
			this.command = command;
			this.reader = reader;
		}

		public bool Read()
		{
			lock (connection)
			{
				return reader.Read();
			}
		}

		public bool IsDBNull(int ordinal)
		{
			return reader.IsDBNull(ordinal);
		}

		public float GetFloat(int ordinal)
		{
			return reader.GetFloat(ordinal);
		}

		public DateTime GetDateTime(int ordinal)
		{
			return reader.GetDateTime(ordinal);
		}

		public string GetString(int ordinal)
		{
			return reader.GetString(ordinal);
		}

		public void Close()
		{
			lock (connection)
			{
				reader.Close();
				command.Dispose();
			}
		}

		public void Dispose()
		{
			Close();
		}
	}
}
