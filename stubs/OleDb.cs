// Stand-in for the Jet (Access) OLE DB provider, which exists only on Windows; Mono's own
// System.Data.OleDb is not implemented. It holds only the members that the library calls and hands
// the SQL on to SQLite through Microsoft.Data.Sqlite: the Data Source of the OLE DB connection
// string names the SQLite file. Where Jet's SQL differs, it does what Jet does: SELECT Top n,
// SELECT @@IDENTITY, and quoted date/time literals in the current culture's general form.
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal readonly SqliteConnection Sqlite;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder();
			oleDb.ConnectionString = connectionString;
			SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
			sqlite.DataSource = (string)oleDb["Data Source"];
			Sqlite = new SqliteConnection(sqlite.ToString());
		}

		public void Open()
		{
			Sqlite.Open();
		}

		public void Close()
		{
			Sqlite.Close();
		}
	}

	public class OleDbCommand
	{
		internal readonly SqliteCommand Sqlite;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			Sqlite = new SqliteCommand(ToSqlite(cmdText), connection.Sqlite);
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Sqlite.ExecuteReader());
		}

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			return new OleDbDataReader(Sqlite.ExecuteReader(behavior));
		}

		public object ExecuteScalar()
		{
			return Sqlite.ExecuteScalar();
		}

		public int ExecuteNonQuery()
		{
			return Sqlite.ExecuteNonQuery();
		}

		private static string ToSqlite(string sql)
		{
			Match top = Regex.Match(sql, @"^\s*SELECT\s+Top\s+(\d+)\s", RegexOptions.IgnoreCase);
			if (top.Success)
				sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
			sql = Regex.Replace(sql, "@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
			// A date/time as "'" + addTime + "'" writes it is stored as text that sorts by time.
			return Regex.Replace(sql, "'((?:[^']|'')*)'", delegate(Match literal)
			{
				DateTime time;
				if (DateTime.TryParseExact(literal.Groups[1].Value, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out time))
					return "'" + time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
				return literal.Value;
			});
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool HasRows
		{
			get { return reader.HasRows; }
		}

		public bool Read()
		{
			return reader.Read();
		}

		public int GetInt32(int i)
		{
			return reader.GetInt32(i);
		}

		public string GetString(int i)
		{
			return reader.GetString(i);
		}

		public DateTime GetDateTime(int i)
		{
			return reader.GetDateTime(i);
		}

		public void Close()
		{
			reader.Close();
		}
	}

	public class OleDbDataAdapter : DataAdapter
	{
		private readonly SqliteCommand selectCommand;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			selectCommand = new OleDbCommand(selectCommandText, selectConnection).Sqlite;
		}

		/// <summary>
		/// DataAdapter's own Fill names a repeated column with a number (Sort, Sort1).
		/// </summary>
		public int Fill(DataSet dataSet, string srcTable)
		{
			SqliteConnection connection = selectCommand.Connection;
			bool closed = connection.State == ConnectionState.Closed;
			if (closed)
				connection.Open();
			try
			{
				using (SqliteDataReader reader = selectCommand.ExecuteReader())
					return Fill(dataSet, srcTable, reader, 0, 0);
			}
			finally
			{
				if (closed)
					connection.Close();
			}
		}
	}
}
