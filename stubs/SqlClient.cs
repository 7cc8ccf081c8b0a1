// Stands in for System.Data.SqlClient (SqlConnection, SqlCommand, SqlTransaction, SqlDataAdapter) of
// System.Data: the program's SQL Server is a MariaDB reached through MySqlConnector (see start-db.sh).
// The SQL stays as the program wrote it; only [names] and T-SQL string '+' are rewritten, COUNT(*)
// comes back as Int32, and sp_addumpdevice / BACKUP DATABASE are done with mariadb-dump.
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
	/// <summary>The MariaDB that stands in for the servers: 127.0.0.1, port HY_DB_PORT, user HY_DB_USER.</summary>
	internal static class MariaDb
	{
		internal static string Port { get { return Environment.GetEnvironmentVariable("HY_DB_PORT") ?? "3307"; } }
		internal static string User { get { return Environment.GetEnvironmentVariable("HY_DB_USER") ?? "hy"; } }

		internal static MySqlConnection Connect(string database)
		{
			MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder();
			b.Server = "127.0.0.1";
			b.Port = uint.Parse(Port);
			b.UserID = User;
			b.Database = database;
			b.SslMode = MySqlSslMode.None;
			b.TreatTinyAsBoolean = false;
			b.IgnoreCommandTransaction = true;
			return new MySqlConnection(b.ConnectionString);
		}

		/// <summary>ExecuteScalar as SQL Server answers it: a computed BIGINT (COUNT) is an int.</summary>
		internal static object Scalar(MySqlCommand command)
		{
			using (MySqlDataReader r = command.ExecuteReader())
			{
				if (!r.Read())
					return null;
				object v = r.GetValue(0);
				if (v is long && r.GetColumnSchema()[0].BaseTableName == "")
					v = Convert.ToInt32(v);
				return v;
			}
		}
	}

	public class SqlConnection
	{
		private string connectionString;
		internal MySqlConnection inner;

		public SqlConnection()
		{
		}

		public SqlConnection(string connectionString)
		{
			this.ConnectionString = connectionString;
		}

		/// <summary>server=...;database=...(or Initial Catalog) names the MariaDB database; the rest is not used.</summary>
		public string ConnectionString
		{
			get { return this.connectionString; }
			set
			{
				DbConnectionStringBuilder b = new DbConnectionStringBuilder();
				b.ConnectionString = value;
				object database;
				if (!b.TryGetValue("database", out database))
					b.TryGetValue("initial catalog", out database);
				this.connectionString = value;
				this.inner = MariaDb.Connect((string)database);
			}
		}

		public ConnectionState State
		{
			get { return this.inner.State; }
		}

		public void Open()
		{
			this.inner.Open();
		}

		public void Close()
		{
			this.inner.Close();
		}

		public SqlCommand CreateCommand()
		{
			return new SqlCommand(null, this);
		}

		public SqlTransaction BeginTransaction()
		{
			return new SqlTransaction(this.inner.BeginTransaction());
		}
	}

	public class SqlTransaction
	{
		private MySqlTransaction inner;

		internal SqlTransaction(MySqlTransaction inner)
		{
			this.inner = inner;
		}

		public void Commit()
		{
			this.inner.Commit();
		}

		public void Rollback()
		{
			this.inner.Rollback();
		}
	}

	public class SqlCommand
	{
		// Backup devices that sp_addumpdevice registered: logical name -> file.
		private static Dictionary<string, string> devices = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private static Regex backup = new Regex(@"^\s*BACKUP\s+DATABASE\s+(\S+)\s+TO\s+(\S+)\s*$", RegexOptions.IgnoreCase);

		private SqlParameterCollection parameters = new SqlParameterCollection();

		public SqlCommand()
		{
		}

		public SqlCommand(string cmdText, SqlConnection connection)
		{
			this.CommandText = cmdText;
			this.Connection = connection;
		}

		public string CommandText { get; set; }

		public CommandType CommandType { get; set; } = CommandType.Text;

		public SqlConnection Connection { get; set; }

		// The connection's open transaction is used (IgnoreCommandTransaction); the code always sets this to it.
		public SqlTransaction Transaction { get; set; }

		public SqlParameterCollection Parameters
		{
			get { return this.parameters; }
		}

		public int ExecuteNonQuery()
		{
			if (this.CommandType == CommandType.StoredProcedure && string.Equals(this.CommandText, "sp_addumpdevice", StringComparison.OrdinalIgnoreCase))
			{
				devices[(string)this.Value("@logicalname")] = ((string)this.Value("@physicalname")).Replace('\\', '/');
				return -1;
			}
			Match m = backup.Match(this.CommandText);
			if (m.Success)
			{
				this.Backup(m.Groups[1].Value, m.Groups[2].Value);
				return -1;
			}
			using (MySqlCommand c = this.ToMariaDb())
				return c.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			using (MySqlCommand c = this.ToMariaDb())
				return MariaDb.Scalar(c);
		}

		internal MySqlCommand ToMariaDb()
		{
			MySqlCommand c = this.Connection.inner.CreateCommand();
			c.CommandText = this.CommandType == CommandType.Text ? Rewrite(this.CommandText) : this.CommandText;
			c.CommandType = this.CommandType;
			foreach (SqlParameter p in this.parameters.list)
				c.Parameters.AddWithValue(p.ParameterName, p.Coerced());
			return c;
		}

		private object Value(string name)
		{
			foreach (SqlParameter p in this.parameters.list)
				if (string.Equals(p.ParameterName, name, StringComparison.OrdinalIgnoreCase))
					return p.Coerced();
			throw new InvalidOperationException(this.CommandText + " expects the parameter '" + name + "', which was not supplied.");
		}

		/// <summary>BACKUP DATABASE db TO device: mariadb-dump of db into the device's file.</summary>
		private void Backup(string database, string device)
		{
			if (database.StartsWith("@"))
				database = (string)this.Value(database);
			string file;
			if (!devices.TryGetValue(device, out file))
				throw new InvalidOperationException("Could not locate entry in sysdevices for database '" + device + "'.");
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			ProcessStartInfo si = new ProcessStartInfo("mariadb-dump", "--no-defaults --host=127.0.0.1 --port=" + MariaDb.Port
				+ " --user=" + MariaDb.User + " --result-file=\"" + file + "\" \"" + database + "\"");
			si.UseShellExecute = false;
			si.RedirectStandardError = true;
			using (Process p = Process.Start(si))
			{
				string error = p.StandardError.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0)
					throw new InvalidOperationException("BACKUP DATABASE is terminating abnormally. " + error);
			}
		}

		/// <summary>
		/// T-SQL -> MariaDB: [name] (with ]] for ]) becomes `name`, and a chain a + b + ... holding a
		/// 'string' literal becomes CONCAT(a, b, ...). Everything else stays as written.
		/// </summary>
		internal static string Rewrite(string sql)
		{
			List<string> t = new List<string>();
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				int j = i + 1;
				if (c == '\'' || c == '[')
				{
					char end = c == '[' ? ']' : '\'';
					while (j < sql.Length && (sql[j] != end || (j + 1 < sql.Length && sql[j + 1] == end)))
						j += sql[j] == end ? 2 : 1;
					j = Math.Min(j + 1, sql.Length);
					string s = sql.Substring(i, j - i);
					if (c == '[')
						s = "`" + s.Substring(1, s.Length - 2).Replace("]]", "]").Replace("`", "``") + "`";
					t.Add(s);
				}
				else if (char.IsWhiteSpace(c))
				{
					while (j < sql.Length && char.IsWhiteSpace(sql[j]))
						j++;
					t.Add(sql.Substring(i, j - i));
				}
				else if (IsWord(c))
				{
					while (j < sql.Length && IsWord(sql[j]))
						j++;
					t.Add(sql.Substring(i, j - i));
				}
				else
					t.Add(c.ToString());
				i = j;
			}

			for (int k = 0; k < t.Count; k++)
			{
				if (!IsOperand(t[k]))
					continue;
				List<int> operands = new List<int>();
				operands.Add(k);
				bool text = t[k][0] == '\'';
				int last = k;
				int plus = Next(t, last);
				while (plus > 0 && t[plus] == "+" && Next(t, plus) > 0 && IsOperand(t[Next(t, plus)]))
				{
					last = Next(t, plus);
					operands.Add(last);
					text |= t[last][0] == '\'';
					plus = Next(t, last);
				}
				if (operands.Count > 1 && text)
				{
					StringBuilder concat = new StringBuilder("CONCAT(");
					for (int o = 0; o < operands.Count; o++)
						concat.Append(o == 0 ? "" : ", ").Append(t[operands[o]]);
					t[k] = concat.Append(")").ToString();
					t.RemoveRange(k + 1, last - k);
				}
				else
					k = last;
			}
			return string.Concat(t);
		}

		private static bool IsWord(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$' || c == '.';
		}

		private static bool IsOperand(string token)
		{
			return token[0] == '\'' || token[0] == '`' || IsWord(token[0]);
		}

		private static int Next(List<string> t, int k)
		{
			for (k++; k < t.Count; k++)
				if (!char.IsWhiteSpace(t[k][0]))
					return k;
			return -1;
		}
	}

	public class SqlDataAdapter : DataAdapter
	{
		public SqlDataAdapter()
		{
		}

		public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
		{
			this.SelectCommand = new SqlCommand(selectCommandText, selectConnection);
		}

		public SqlCommand SelectCommand { get; set; }

		public SqlCommand InsertCommand { get; set; }

		public SqlCommand UpdateCommand { get; set; }

		public SqlCommand DeleteCommand { get; set; }

		public override int Fill(DataSet dataSet)
		{
			return this.Fill(dataSet, "Table");
		}

		/// <summary>Like SqlClient, opens the connection for the fill when it is closed and closes it again.</summary>
		public int Fill(DataSet dataSet, string srcTable)
		{
			SqlConnection conn = this.SelectCommand.Connection;
			bool closed = conn.State == ConnectionState.Closed;
			if (closed)
				conn.Open();
			try
			{
				using (MySqlCommand c = this.SelectCommand.ToMariaDb())
				using (MySqlDataReader r = c.ExecuteReader())
					return this.Fill(dataSet, srcTable, r, 0, 0);
			}
			finally
			{
				if (closed)
					conn.Close();
			}
		}
	}
}
