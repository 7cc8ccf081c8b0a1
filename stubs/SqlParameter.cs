// Stands in for System.Data.SqlClient.SqlParameter and SqlParameterCollection of System.Data (see
// SqlClient.cs). A typed parameter hands its value on converted to its SqlDbType the way SqlClient
// does (Convert.ChangeType in the current culture, strings cut to Size); DBNull and null stay.
using System.Collections.Generic;

namespace System.Data.SqlClient
{
	public class SqlParameter
	{
		private bool typed;
		private SqlDbType sqlDbType;

		public SqlParameter(string parameterName, object value)
		{
			this.ParameterName = parameterName;
			this.Value = value;
		}

		public SqlParameter(string parameterName, SqlDbType dbType)
			: this(parameterName, dbType, 0, null)
		{
		}

		public SqlParameter(string parameterName, SqlDbType dbType, int size)
			: this(parameterName, dbType, size, null)
		{
		}

		public SqlParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn)
		{
			this.ParameterName = parameterName;
			this.typed = true;
			this.sqlDbType = dbType;
			this.Size = size;
			this.SourceColumn = sourceColumn;
		}

		public string ParameterName { get; set; }

		public int Size { get; set; }

		public string SourceColumn { get; set; }

		public object Value { get; set; }

		internal object Coerced()
		{
			object v = this.Value;
			if (!this.typed || v == null || v is DBNull)
				return v;
			Type type;
			switch (this.sqlDbType)
			{
				case SqlDbType.BigInt: type = typeof(long); break;
				case SqlDbType.Int: type = typeof(int); break;
				case SqlDbType.Decimal: type = typeof(decimal); break;
				case SqlDbType.Float: type = typeof(double); break;
				case SqlDbType.DateTime: type = typeof(DateTime); break;
				case SqlDbType.VarChar:
				case SqlDbType.NVarChar: type = typeof(string); break;
				// Any SqlDbType not listed here hands the value on unconverted in this stub, while
				// SqlClient converts it for the other types too.
				default: return v;
			}
			if (v.GetType() != type)
				v = Convert.ChangeType(v, type, null);
			string s = v as string;
			if (s != null && this.Size > 0 && s.Length > this.Size)
				v = s.Substring(0, this.Size);
			return v;
		}
	}

	public class SqlParameterCollection
	{
		internal List<SqlParameter> list = new List<SqlParameter>();

		public SqlParameter this[int index]
		{
			get { return this.list[index]; }
		}

		public SqlParameter Add(SqlParameter value)
		{
			// A null parameter is simply stored here, whereas SqlClient's collection throws
			// ArgumentNullException for it.
			this.list.Add(value);
			return value;
		}

		public SqlParameter Add(string parameterName, SqlDbType sqlDbType)
		{
			return this.Add(new SqlParameter(parameterName, sqlDbType));
		}

		public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size)
		{
			return this.Add(new SqlParameter(parameterName, sqlDbType, size));
		}

		public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size, string sourceColumn)
		{
			return this.Add(new SqlParameter(parameterName, sqlDbType, size, sourceColumn));
		}

		public SqlParameter AddWithValue(string parameterName, object value)
		{
			return this.Add(new SqlParameter(parameterName, value));
		}

		public void Clear()
		{
			this.list.Clear();
		}
	}
}
