// Stands in for System.Data.OleDb (OleDbConnection, OleDbCommand, OleDbDataAdapter) of System.Data,
// used with the Jet provider on the config file <StartupPath>\slhy_config.mdb: the file is a MariaDB
// database named after it (slhy_config) on the server of SqlClient.cs. Positional ? parameters pass
// through; COUNT(*) comes back as Int32 as from Jet.
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using MySqlConnector;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal MySqlConnection inner;

		/// <summary>Provider=...;Data Source=&lt;path&gt;\name.mdb -> database "name".</summary>
		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder();
			b.ConnectionString = connectionString;
			string file = ((string)b["data source"]).Replace('\\', '/');
			this.inner = MariaDb.Connect(Path.GetFileNameWithoutExtension(file));
		}

		public void Open()
		{
			this.inner.Open();
		}

		public void Close()
		{
			this.inner.Close();
		}

		public OleDbCommand CreateCommand()
		{
			return new OleDbCommand(this.inner.CreateCommand());
		}
	}

	public class OleDbCommand
	{
		private MySqlCommand inner;

		internal OleDbCommand(MySqlCommand inner)
		{
			this.inner = inner;
			this.Parameters = new OleDbParameterCollection(inner.Parameters);
		}

		public string CommandText
		{
			get { return this.inner.CommandText; }
			set { this.inner.CommandText = value; }
		}

		public OleDbParameterCollection Parameters { get; private set; }

		public int ExecuteNonQuery()
		{
			return this.inner.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return MariaDb.Scalar(this.inner);
		}
	}

	public class OleDbParameterCollection
	{
		private MySqlParameterCollection inner;

		internal OleDbParameterCollection(MySqlParameterCollection inner)
		{
			this.inner = inner;
		}

		/// <summary>OleDb binds by position, so the name is not passed on.</summary>
		public void AddWithValue(string parameterName, object value)
		{
			this.inner.Add(new MySqlParameter { Value = value });
		}
	}

	public class OleDbDataAdapter
	{
		private MySqlDataAdapter inner;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			this.inner = new MySqlDataAdapter(selectCommandText, selectConnection.inner);
		}

		public int Fill(DataSet dataSet, string srcTable)
		{
			return this.inner.Fill(dataSet, srcTable);
		}
	}
}
