/*
 * Prepares the front-desk checkout form when it opens. It reads settings, rounding rules and
 * payment-method switches from SQL Server through conn, and the till number and department from a
 * local Access file. It then shows the amount due with automatic rounding applied, loads member
 * and card-level tables, binds this till's pending sales to the grid, and builds the next receipt
 * serial number. The Access read must come before the serial number is built, because the serial
 * number uses POSbh. A timer keeps the clock label current.
 */
namespace 会员管理系统
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.OleDb;

	public partial class Form前台结帐 : Form
	{
		private void Form前台结帐_Load(object sender, EventArgs e)
		{
			timer1.Start();
			this.adapter2 = new SqlDataAdapter("SELECT * FROM 其它设置",conn);	
			conn.Open();
			this.da2.Clear();
			this.adapter2.Fill(this.da2,"其它设置");
			conn.Close();
			DataTable table = this.da2.Tables["其它设置"];
			// Only the first settings row is used, because the loop breaks after one pass. The
			// scoring mode is the first of 不记分, 按次数记分 and 按金额记分 that is marked "是", and only that
			// mode's parameter is read.
			foreach (DataRow row in table.Rows)
			{
				this.zdml = row["自动抹零"].ToString();
				this.zdmlje = Convert.ToInt32(row["抹零金额"]);
				this.mmsz=row["密码设置"].ToString();
				if (row["不记分"].ToString()=="是")
				{
					this.jfcs="不记分";
				}
				else if (row["按次数记分"].ToString()=="是")
				{
					this.jfcs="按次数记分";
					this.csjfcs=Convert.ToInt32(row["次数记分参数"]);
				}
				else if (row["按金额记分"].ToString()=="是")
				{
					this.jfcs="按金额记分";
					this.jejfcs=Convert.ToDecimal(row["金额记分参数"]);
				}
				break;
			}

			this.label1.Text=this.qtbh+"号前台结帐";
			this.label10.Text="收款员："+this.ID;

			this.textBox1.Text=this.xfje.ToString("0.00");
			// With automatic rounding on, manual rounding through checkBox3 is disabled. zdmlje
			// picks the step: 0 keeps the full amount, 1 drops the fraction, and 5 or 10 round
			// down to a multiple of that step. textBox3 shows the amount payable and textBox13 the
			// amount dropped.
			if(this.zdml=="是")
			{
				this.checkBox3.Enabled=false;
				if (this.zdmlje==0)
				{
					this.textBox3.Text=this.xfje.ToString("0.00");
				}
				else if(this.zdmlje==1)
				{
					// The int cast truncates, so 123.45 shows 123.00 payable and 0.45 dropped.
					int intje=(int)this.xfje;
					textBox3.Text=intje.ToString("0.00");
					decimal dijsje=this.xfje-intje;
					textBox13.Text=dijsje.ToString("0.00");
				}
				else if(this.zdmlje==5)
				{
					int intWeishu =(int)this.xfje;
					int remainder=intWeishu % 5;
					// The dropped part is the fraction plus the integer remainder. For 123.45, 123
					// % 5 = 3, so 3.45 is dropped and 120.00 is payable.
					decimal Weishu= (this.xfje-intWeishu+remainder);
					decimal PostWeishu;
					PostWeishu= xfje - Weishu;
					this.textBox3.Text=PostWeishu.ToString("0.00");
					this.textBox13.Text=Weishu.ToString("0.00");
				}
				else if(this.zdmlje==10)
				{
					int intWeishu =(int)this.xfje;
					int remainder=intWeishu % 10;
					// Works like the step of 5: for 127.45 the remainder is 7, so 7.45 is dropped
					// and 120.00 is payable.
					decimal Weishu= (this.xfje-intWeishu+remainder);
					decimal PostWeishu;
					PostWeishu= xfje - Weishu;
					this.textBox3.Text=PostWeishu.ToString("0.00");
					this.textBox13.Text=Weishu.ToString("0.00");
				}
				
			}
			else
				this.textBox3.Text=this.xfje.ToString("0.00");

			string curDir=Application.StartupPath;
			// The till configuration is a Jet database in the application's startup folder.
			string mdbPath=curDir+"\\slhy_config.mdb";
			string strCon="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+mdbPath;
			this.conn1=new OleDbConnection(strCon);
			conn1.Open();
			adapter=new OleDbDataAdapter("SELECT * FROM POS",conn1);
			adapter.Fill(this.da,"POS");
			DataTable tables=da.Tables["POS"];
			// Each row overwrites POSbh and bmmc, so with several rows the last one wins.
			foreach(DataRow row in tables.Rows)
			{
				this.POSbh=row["编号"].ToString();
				this.bmmc=row["名称"].ToString();
			}
			conn1.Close();
			this.label11.Text="部门："+this.bmmc;

			
			// This fill runs without an explicit Open, because SqlDataAdapter.Fill opens and
			// closes a closed connection itself.
			adapter1=new SqlDataAdapter("SELECT * FROM 会员信息",conn);
			this.da1.Clear();
			this.adapter1.Fill(this.da1,"会员信息");
			adapter3=new SqlDataAdapter("SELECT * FROM 会员卡级",conn);
			conn.Open();
			this.da3.Clear();
			this.adapter3.Fill(this.da3,"会员卡级");
			conn.Close();

			// The style applies only to a bound table named 营业, the name da4 is filled under
			// below. Columns it does not list, such as 提成金额 and id, are not shown.
			DataGridTableStyle tablestyle=new DataGridTableStyle();
			tablestyle.MappingName="营业";
			tablestyle.RowHeadersVisible=false;

			DataGridTextBoxColumn textstyle1=new DataGridTextBoxColumn();
			textstyle1.HeaderText="商品编号";
			textstyle1.MappingName="商品编号";
			DataGridTextBoxColumn textstyle2=new DataGridTextBoxColumn();
			textstyle2.HeaderText="商品名称";
			textstyle2.MappingName="商品名称";
			DataGridTextBoxColumn textstyle3=new DataGridTextBoxColumn();
			textstyle3.NullText="";
			textstyle3.HeaderText="计量单位";
			textstyle3.MappingName="计量单位";
			DataGridTextBoxColumn textstyle4=new DataGridTextBoxColumn();
			textstyle4.HeaderText="单价";
			textstyle4.MappingName="单价";
			DataGridTextBoxColumn textstyle5=new DataGridTextBoxColumn();
			textstyle5.HeaderText="数量";
			textstyle5.MappingName="数量";
			DataGridTextBoxColumn textstyle6=new DataGridTextBoxColumn();
			textstyle6.HeaderText="小计";
			textstyle6.MappingName="小计";

			tablestyle.GridColumnStyles.Add(textstyle1);
			tablestyle.GridColumnStyles.Add(textstyle2);
			tablestyle.GridColumnStyles.Add(textstyle3);
			tablestyle.GridColumnStyles.Add(textstyle4);
			tablestyle.GridColumnStyles.Add(textstyle5);
			tablestyle.GridColumnStyles.Add(textstyle6);

			tablestyle.AlternatingBackColor=SystemColors.Info;
			tablestyle.BackColor=SystemColors.Info;

			this.dataGrid1.TableStyles.Add(tablestyle);
			// Loads only this till's pending sales. Each update parameter is mapped to its source
			// column, so adapter4.Update writes edited price, subtotal and commission back by id.
			adapter4=new SqlDataAdapter("SELECT * FROM 营业 WHERE 前台编号=@前台编号",conn);
			adapter4.SelectCommand.Parameters.Add(new SqlParameter("@前台编号",SqlDbType.NVarChar,10,"前台编号"));
			adapter4.SelectCommand.Parameters[0].Value=this.qtbh;
			SqlCommand cmdupdate4;
			cmdupdate4=conn.CreateCommand();
			cmdupdate4.CommandText="Update 营业 SET 单价=@单价,小计=@小计,提成金额=@提成金额 WHERE id=@id";
			cmdupdate4.Parameters.Add(new SqlParameter("@单价",SqlDbType.Float,9,"单价"));
			cmdupdate4.Parameters.Add(new SqlParameter("@小计",SqlDbType.Float,9,"小计"));
			cmdupdate4.Parameters.Add(new SqlParameter("@提成金额",SqlDbType.Float,9,"提成金额"));
			cmdupdate4.Parameters.Add(new SqlParameter("@id",SqlDbType.Int,4,"id"));
			adapter4.UpdateCommand=cmdupdate4;
			conn.Open();
			da4.Clear();
			adapter4.Fill(this.da4,"营业");
			conn.Close();

			this.dataGrid1.DataSource=this.da4.Tables["营业"];

			// Ordering by 单号 puts the highest serial in the last row, as long as all matched
			// numbers have the same width.
			adapter5=new SqlDataAdapter("SELECT * FROM 历史营业 WHERE  单号 LIKE @单号 ORDER BY 单号",conn);
			adapter5.SelectCommand.Parameters.Add(new SqlParameter("@单号",SqlDbType.NVarChar,18,"单号"));
			string ls1="";
			string ls2="";
			string ls3="";
			int icount=0;
			// Matches every receipt that starts with today's date followed by this till's number.
			adapter5.SelectCommand.Parameters[0].Value=DateTime.Now.ToString("yyyyMMdd")+this.POSbh+"%";
			this.da5.Clear();
			this.adapter5.Fill(this.da5,"历史营业");
			DataTable table1=this.da5.Tables["历史营业"];
			int num=0;
			string sdabh;
			foreach(DataRow row in table1.Rows)
			{
				sdabh=row["单号"].ToString();
				num++;
			}
			
			// A receipt number is yyyyMMdd, then the till number, then a four-digit sequence that
			// starts at 0001.
			if (num==0)			
				this.lsh=DateTime.Now.ToString("yyyyMMdd")+this.POSbh+"0001";
			else if(num>0)
			{
				foreach(DataRow row in table1.Rows)
					ls1=row["单号"].ToString();
				// Position 12 is the start of the sequence only when POSbh is four characters,
				// since the date takes eight.
				ls2=ls1.Substring(12,4);
				int s=Convert.ToInt32(ls2)+1;
				// Pads with leading zeros: a last sequence of 0041 gives s = 42 and icount = 2, so
				// the suffix is 0042. At s = 10000 icount is negative, no padding is added, and
				// the suffix has five digits.
				icount=4-s.ToString().Length;
				for(int i=0;i<icount;i++)
				{
					ls3=ls3+"0";
				}
				this.lsh=DateTime.Now.ToString("yyyyMMdd")+this.POSbh+ls3+s.ToString();
			}
			this.label8.Text="流水号："+this.lsh;
	
			adapter6=new SqlDataAdapter("SELECT * FROM 结帐方式",conn);
			this.da6.Clear();
			this.adapter6.Fill(this.da6,"结帐方式");
			DataTable tables1=this.da6.Tables["结帐方式"];
			// Each payment method's 备注 acts as a switch. Only an exact "0" disables its checkbox
			// below, and a method absent from the table leaves its field as it was.
			foreach(DataRow row in tables1.Rows)
				if(row["名称"].ToString()=="现金付款")
					this.xjfk=row["备注"].ToString();
				else if(row["名称"].ToString()=="储值卡付款")
					this.czkfk=row["备注"].ToString();
				else if(row["名称"].ToString()=="记帐消费")
					this.jzxffk=row["备注"].ToString();
				else if(row["名称"].ToString()=="经理签单")
					this.jlqdfk=row["备注"].ToString();
				else if (row["名称"].ToString()=="现金券")
					this.xjjfk=row["备注"].ToString();
				else if(row["名称"].ToString()=="信用卡")
					this.xykfk=row["备注"].ToString();
				else if(row["名称"].ToString()=="其它方式")
					this.qtfsfk=row["备注"].ToString();

			if(this.xjfk=="0")
				this.checkBox4.Enabled=false;
			if(this.czkfk=="0")
				this.checkBox5.Enabled=false;
			if(this.jzxffk=="0")
				this.checkBox6.Enabled=false;
			if(this.jlqdfk=="0")
				this.checkBox7.Enabled=false;
			if(this.xjjfk=="0")
				this.checkBox8.Enabled=false;
			if(this.xykfk=="0")
				this.checkBox9.Enabled=false;
			if(this.qtfsfk=="0")
				this.checkBox10.Enabled=false;
			
			//提成参数
			SqlCommand cmdtcsz=conn.CreateCommand();
			cmdtcsz.CommandText="SELECT 提成 FROM 其它设置";
			conn.Open();
			// ExecuteScalar returns the 提成 value from the first row of the result.
			this.tcsz=(string)cmdtcsz.ExecuteScalar();
			conn.Close();

		}

		private void btncancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Runs on every tick of timer1, which the load handler starts.
			DateTime d=DateTime.Now;
			this.label9.Text="时间："+d.ToLongDateString()+" "+d.ToLongTimeString();
		}
	}
}
