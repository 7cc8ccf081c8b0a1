/*
 * Picks a hairdresser or beautician by number, shows their name, joins a date and a time of day
 * into one appointment moment, and writes the appointment plus a log line to the database. Load
 * fills the 员工信息 table in da from conn. The number box's TextChanged handler and the OK button
 * both read that table through txt姓名, so a number passes the OK check only if it matched a loaded
 * row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace 会员管理系统
{
	/// <summary>
	/// Adds (newrecord=true) or modifies (newrecord=false, row yyid) a technician appointment in 预约,
	/// then refreshes Form预约 through f1.shuaxin(). Form预约 sets conn, ID, Text, newrecord, the
	/// boxes of the row being edited, yyid and f1 before ShowDialog.
	/// </summary>
	public class Form预约信息 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>员工编号. Its text is set by the caller before Load fills the items.</summary>
		public System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		///<summary>员工姓名</summary>
		public System.Windows.Forms.TextBox txt姓名;
		private System.Windows.Forms.Label label3;
		///<summary>预约日期</summary>
		public System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label4;
		///<summary>预约时间(时刻)</summary>
		public System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Label label5;
		///<summary>顾客姓名</summary>
		public System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label6;
		///<summary>顾客电话</summary>
		public System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label label7;
		///<summary>品项名称</summary>
		public System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label8;
		///<summary>状态</summary>
		public System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label9;
		///<summary>备注</summary>
		public System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.Button btnok;
		private System.Windows.Forms.Button btncancel;
		/// <summary>
		/// Holds only the 员工信息 table filled in Load, which comboBox1_TextChanged searches for
		/// names.
		/// </summary>
		private System.Data.DataSet da;

		/// <summary>
		/// Opened explicitly only around the two writes in btnok_Click; Fill in Load opens and
		/// closes it by itself when it is closed.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Appended to the log text as the operator's name.
		/// </summary>
		public string ID;
		public bool newrecord;
		public int yyid;
		public Form预约 f1;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form预约信息()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txt姓名 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.btnok = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.da = new System.Data.DataSet();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "技师编号：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(80, 16);
			this.comboBox1.MaxLength = 4;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(120, 20);
			this.comboBox1.TabIndex = 1;
			this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(208, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "技师姓名：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txt姓名
			// 
			this.txt姓名.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt姓名.Location = new System.Drawing.Point(280, 16);
			this.txt姓名.Name = "txt姓名";
			this.txt姓名.ReadOnly = true;
			this.txt姓名.Size = new System.Drawing.Size(120, 21);
			this.txt姓名.TabIndex = 3;
			this.txt姓名.TabStop = false;
			this.txt姓名.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "预约日期：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point(80, 48);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(120, 21);
			this.dateTimePicker1.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(208, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "预约时间：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimePicker2.Location = new System.Drawing.Point(280, 48);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.ShowUpDown = true;
			this.dateTimePicker2.Size = new System.Drawing.Size(120, 21);
			this.dateTimePicker2.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 84);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "顾客姓名：";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(80, 80);
			this.textBox1.MaxLength = 30;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(120, 21);
			this.textBox1.TabIndex = 9;
			this.textBox1.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(208, 84);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "顾客电话：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(280, 80);
			this.textBox2.MaxLength = 50;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(120, 21);
			this.textBox2.TabIndex = 11;
			this.textBox2.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 116);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "品项名称：";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox3.Location = new System.Drawing.Point(80, 112);
			this.textBox3.MaxLength = 50;
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(120, 21);
			this.textBox3.TabIndex = 13;
			this.textBox3.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(208, 116);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 14;
			this.label8.Text = "状    态：";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox2
			// 
			this.comboBox2.Items.AddRange(new object[] {
														   "预约"});
			this.comboBox2.Location = new System.Drawing.Point(280, 112);
			this.comboBox2.MaxLength = 10;
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(120, 20);
			this.comboBox2.TabIndex = 15;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 148);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "备    注：";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox4
			// 
			this.textBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox4.Location = new System.Drawing.Point(80, 144);
			this.textBox4.MaxLength = 200;
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(320, 21);
			this.textBox4.TabIndex = 17;
			this.textBox4.Text = "";
			// 
			// btnok
			// 
			this.btnok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnok.Location = new System.Drawing.Point(240, 184);
			this.btnok.Name = "btnok";
			this.btnok.Size = new System.Drawing.Size(73, 32);
			this.btnok.TabIndex = 18;
			this.btnok.Text = "确定 &O";
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// btncancel
			// 
			this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel.Location = new System.Drawing.Point(327, 184);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(73, 32);
			this.btncancel.TabIndex = 19;
			this.btncancel.Text = "取消 &C";
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form预约信息
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btncancel;
			this.ClientSize = new System.Drawing.Size(416, 229);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txt姓名);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dateTimePicker1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.dateTimePicker2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.btnok);
			this.Controls.Add(this.btncancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form预约信息";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "预约信息";
			this.Load += new System.EventHandler(this.Form预约信息_Load);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form预约信息_Load(object sender, System.EventArgs e)
		{
			//美发师、美容师列表，同Form预约
			adapter=new SqlDataAdapter("SELECT * FROM 员工信息 WHERE 工作='美发师' OR 工作='美容师'",conn);
			// Drops any earlier rows so Fill does not append duplicates to the table.
			da.Clear();
			adapter.Fill(da,"员工信息");

			// The caller set comboBox1.Text before Load; keep it while the items go in.
			string bh=comboBox1.Text;
			comboBox1.Items.Clear();
			foreach(DataRow dr in da.Tables["员工信息"].Rows)
			{
				comboBox1.Items.Add(dr["员工编号"].ToString());
			}
			comboBox1.Text=bh;
		}

		//按员工编号显示姓名
		private void comboBox1_TextChanged(object sender, System.EventArgs e)
		{
			// When the caller sets comboBox1.Text before Load, the table does not exist yet, so
			// the name is left for a later text change.
			if(da.Tables["员工信息"]==null)
			{
				return;
			}
			foreach(DataRow dr in da.Tables["员工信息"].Rows)
			{
				// Exact string match on the number; the first matching row wins.
				if(dr["员工编号"].ToString()==comboBox1.Text)
				{
					txt姓名.Text=dr["姓名"].ToString();
					return;
				}
			}
			// An unknown or partly typed number empties the name, which makes the OK button refuse
			// to save.
			txt姓名.Text="";
		}

		private void btnok_Click(object sender, System.EventArgs e)
		{
			// Catches both a blank number and a number with no matching employee.
			if(comboBox1.Text.Trim()=="" || txt姓名.Text=="")
			{
				MessageBox.Show(null,"请选择预约的技师！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				comboBox1.Focus();
				return;
			}

			//预约日期取自dateTimePicker1，时刻取自dateTimePicker2
			DateTime d=dateTimePicker1.Value;
			DateTime t=dateTimePicker2.Value;
			// Takes year, month and day from the date picker and hour, minute and second from the
			// time picker; for example, a time part of 14:30:00 gives the chosen day at 14:30:00,
			// with milliseconds zero.
			DateTime yysj=new DateTime(d.Year,d.Month,d.Day,t.Hour,t.Minute,t.Second);

			SqlCommand cmd=conn.CreateCommand();
			string rz;
			if(newrecord==true)
			{
				cmd.CommandText="INSERT INTO 预约(员工编号,员工姓名,状态,预约时间,顾客姓名,顾客电话,品项名称,备注) VALUES (@员工编号,@员工姓名,@状态,@预约时间,@顾客姓名,@顾客电话,@品项名称,@备注)";
				rz="新增预约信息。时间：";
			}
			else
			{
				cmd.CommandText="UPDATE 预约 SET 员工编号=@员工编号,员工姓名=@员工姓名,状态=@状态,预约时间=@预约时间,顾客姓名=@顾客姓名,顾客电话=@顾客电话,品项名称=@品项名称,备注=@备注 WHERE id=@id";
				rz="修改预约信息。时间：";
			}
			// Values are set below by index, so these Add calls must stay in this order to match
			// indexes 0 to 7.
			cmd.Parameters.Add(new SqlParameter("@员工编号",SqlDbType.VarChar,4,"员工编号"));
			cmd.Parameters.Add(new SqlParameter("@员工姓名",SqlDbType.VarChar,20,"员工姓名"));
			cmd.Parameters.Add(new SqlParameter("@状态",SqlDbType.VarChar,10,"状态"));
			cmd.Parameters.Add(new SqlParameter("@预约时间",SqlDbType.DateTime,8,"预约时间"));
			cmd.Parameters.Add(new SqlParameter("@顾客姓名",SqlDbType.VarChar,30,"顾客姓名"));
			cmd.Parameters.Add(new SqlParameter("@顾客电话",SqlDbType.VarChar,50,"顾客电话"));
			cmd.Parameters.Add(new SqlParameter("@品项名称",SqlDbType.VarChar,50,"品项名称"));
			cmd.Parameters.Add(new SqlParameter("@备注",SqlDbType.VarChar,200,"备注"));
			cmd.Parameters[0].Value=comboBox1.Text.Trim();
			cmd.Parameters[1].Value=txt姓名.Text;
			cmd.Parameters[2].Value=comboBox2.Text;
			cmd.Parameters[3].Value=yysj;
			cmd.Parameters[4].Value=textBox1.Text.Trim();
			cmd.Parameters[5].Value=textBox2.Text.Trim();
			cmd.Parameters[6].Value=textBox3.Text.Trim();
			cmd.Parameters[7].Value=textBox4.Text.Trim();
			if(newrecord==false)
			{
				// Added last so it sits at index 8 only for updates.
				cmd.Parameters.Add(new SqlParameter("@id",SqlDbType.Int,4,"id"));
				cmd.Parameters[8].Value=yyid;
			}

			//登记系统日志
			SqlCommand cmd1=conn.CreateCommand();
			cmd1.CommandText="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
			// Stores today's date at midnight; the full date and time go into the log text
			// instead.
			cmd1.Parameters.AddWithValue("@时间",System.DateTime.Now.Date);
			cmd1.Parameters.AddWithValue("@系统日志",rz+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);

			// The log row is written only after the appointment command returns without throwing.
			conn.Open();
			cmd.ExecuteNonQuery();
			cmd1.ExecuteNonQuery();
			conn.Close();

			//刷新预约窗口
			f1.shuaxin();
			this.Close();
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
