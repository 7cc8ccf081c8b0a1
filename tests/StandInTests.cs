/*
 * Sends SQL through System.Data.SqlClient in the shapes the forms use and reads the effect back
 * with Db, so both paths must reach the same tables. The facts cover T-SQL string concatenation, a
 * bracketed column name, Decimal and DateTime parameters given strings, and the error from a bad
 * statement. Each fact opens and closes its own connection.
 */
extern alias sysdata;
using System;
using System.Data.SqlClient;
using Xunit;

namespace 会员管理系统.Tests
{
	/// <summary>The SQL Server stand-in's rules that the jobs rest on: the SQL the forms send, as written.</summary>
	public class StandInTests
	{
		static SqlConnection Conn()
		{
			return new SqlConnection("server=(local);database=slhy;Integrated Security=SSPI");
		}

		[Fact]
		public void BracketedNamesStringPlusCountAndTypedParameters()
		{
			var conn = Conn();
			// Rows from earlier runs are removed so the count below is exactly 1 and T999 starts
			// anew.
			Db.Run("DELETE FROM 系统日志 WHERE 系统日志 LIKE 'stand-in%'");
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号='T999'");
			Db.Run("INSERT INTO 数量商品(商品编号,商品名称,商品分类,是否库存) VALUES ('T999','t','数量商品','是')");
			conn.Open();
			// T-SQL string concatenation, as Form客户记帐管理 sends it
			var log = new SqlCommand("INSERT INTO 系统日志(时间,系统日志) VALUES ('" + DateTime.Now.Date + "', 'stand-in ' + @操作人员)", conn);
			log.Parameters.Add(new SqlParameter("@操作人员", sysdata::System.Data.SqlDbType.VarChar, 20)).Value = "管理员";
			log.ExecuteNonQuery();
			// a bracketed department column and a typed Decimal parameter given a string
			var up = new SqlCommand("UPDATE 数量商品 SET [美发部]=[美发部]+@数量 WHERE 商品编号=@商品编号", conn);
			// The string 1.5 must be read as the decimal 1.5; T999 is inserted without 美发部, and
			// one add must leave it at 1.5.
			up.Parameters.Add(new SqlParameter("@数量", sysdata::System.Data.SqlDbType.Decimal, 9, "数量")).Value = "1.5";
			up.Parameters.Add(new SqlParameter("@商品编号", sysdata::System.Data.SqlDbType.VarChar, 10, "商品编号")).Value = "T999";
			up.ExecuteNonQuery();
			var count = new SqlCommand("SELECT COUNT(*)FROM 系统日志 WHERE 系统日志='stand-in 管理员'", conn);
			// Cast straight to int, so COUNT(*) must come back through SqlClient as an Int32.
			int n = (int)count.ExecuteScalar();
			conn.Close();
			Assert.Equal(1, n);
			Assert.Equal(1.5m, Convert.ToDecimal(Db.Scalar("SELECT 美发部 FROM 数量商品 WHERE 商品编号='T999'")));
		}

		[Fact]
		public void StringIntoTypedDateTimeIsReadInTheCurrentCulture()
		{
			var conn = Conn();
			Db.Run("DELETE FROM 系统日志 WHERE 系统日志='stand-in date'");
			var cmd = new SqlCommand("INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,'stand-in date')", conn);
			// The value is a string from DateTime.ToString in the current culture and must parse
			// back to the same instant, seconds included.
			cmd.Parameters.Add(new SqlParameter("@时间", sysdata::System.Data.SqlDbType.DateTime)).Value = new DateTime(2026, 3, 7, 9, 5, 0).ToString();
			conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();
			Assert.Equal(new DateTime(2026, 3, 7, 9, 5, 0), Db.Scalar("SELECT 时间 FROM 系统日志 WHERE 系统日志='stand-in date'"));
		}

		[Fact]
		public void AFailingStatementRaisesAnError()
		{
			var conn = Conn();
			conn.Open();
			try
			{
				// A statement on a table that does not exist must make ExecuteNonQuery throw
				// rather than pass.
				Assert.ThrowsAny<Exception>(() => new SqlCommand("UPDATE 没有的表 SET a=1", conn).ExecuteNonQuery());
			}
			finally { conn.Close(); }
		}
	}
}
