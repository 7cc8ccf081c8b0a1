/*
 * Keeps two lists in step: picking a desk in listView2 stores its number in qtbh and in adapter2's
 * parameter, then re-reads that desk's 营业 rows into listView1 and the total box. Each database
 * step opens conn and closes it again, so conn must be closed whenever a method here starts. Load
 * must run first because it builds both adapters and reads bmmc from the local slhy_config.mdb.
 * The child forms receive this form as f1, which gives them its public refresh methods and
 * textBox2; sxlistView2 re-selects the current desk, and that selection in turn refreshes the
 * bill.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace 会员管理系统
{
	/// <summary>
	/// 前台营业: lists the desks of 前台信息 with their status and the open bill (营业) of the
	/// selected desk with its total. From here a desk gets an order (Form加单), is checked out
	/// (Form前台结帐), or has a line taken off its bill (退单, recorded in 营业退单).
	/// The main window sets conn (closed), ID and gsmc before Show.
	/// </summary>
	public class Form前台营业 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Status of the selected desk, 使用 or 未使用. Form加单 and Form前台结帐 write it.
		/// </summary>
		public System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btntuidan;
		private System.Windows.Forms.Button btnjiezhang;
		private System.Windows.Forms.Button btnquit;

		public System.Data.SqlClient.SqlConnection conn;//数据库连接变量
		public System.Data.SqlClient.SqlDataAdapter adapter1;//前台信息数据集变量
		/// <summary>
		/// SELECT * FROM 营业 WHERE 前台编号=@前台编号, built in Load. Parameters[0] holds the
		/// selected desk; callers set it and refill da2 before sxlistView1.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter2;//营业数据集变量
		/// <summary>
		/// Holds only the POS table read from the local Access file in Load.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Desk list that sxlistView2 clears and refills on every call.
		/// </summary>
		private System.Data.DataSet da1;
		/// <summary>
		/// Bill of the selected desk; its rows and row count are read after sxlistView1 to decide
		/// on checkout totals and on releasing the desk.
		/// </summary>
		public System.Data.DataSet da2;

		public string ID;//记录用户姓名
		public string gsmc;//公司名称
		/// <summary>
		/// An empty string means no desk is selected yet; the 加单 and 结帐 buttons refuse to act while
		/// it is empty.
		/// </summary>
		public string qtbh="";//当前前台编号
		public string bmmc;//本机部门名称(POS.名称)

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form前台营业()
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.btnadd = new System.Windows.Forms.Button();
			this.btntuidan = new System.Windows.Forms.Button();
			this.btnjiezhang = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			this.da2 = new System.Data.DataSet();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listView2);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(250, 456);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "前台状态";
			// 
			// listView2
			// 
			this.listView2.BackColor = System.Drawing.SystemColors.Info;
			this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3});
			this.listView2.FullRowSelect = true;
			this.listView2.GridLines = true;
			this.listView2.HideSelection = false;
			this.listView2.Location = new System.Drawing.Point(8, 20);
			this.listView2.MultiSelect = false;
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(234, 428);
			this.listView2.TabIndex = 1;
			this.listView2.View = System.Windows.Forms.View.Details;
			this.listView2.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "前台编号";
			this.columnHeader1.Width = 60;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "前台名称";
			this.columnHeader2.Width = 85;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "状态";
			this.columnHeader3.Width = 55;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.textBox1);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.textBox2);
			this.groupBox2.Controls.Add(this.listView1);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.textBox3);
			this.groupBox2.Location = new System.Drawing.Point(266, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(518, 456);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "消费明细";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "前台编号：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(80, 20);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(90, 21);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(184, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "状态：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox2
			// 
			this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox2.Location = new System.Drawing.Point(232, 20);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(70, 21);
			this.textBox2.TabIndex = 6;
			this.textBox2.Text = "";
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.SystemColors.Info;
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader4,
																						this.columnHeader5,
																						this.columnHeader6,
																						this.columnHeader7,
																						this.columnHeader8,
																						this.columnHeader9,
																						this.columnHeader10,
																						this.columnHeader11,
																						this.columnHeader12});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(8, 52);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(502, 360);
			this.listView1.TabIndex = 7;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "商品编号";
			this.columnHeader4.Width = 60;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "商品名称";
			this.columnHeader5.Width = 100;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "单位";
			this.columnHeader6.Width = 40;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "单价";
			this.columnHeader7.Width = 50;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "数量";
			this.columnHeader8.Width = 40;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "小计";
			this.columnHeader9.Width = 55;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "技师";
			this.columnHeader10.Width = 40;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "操作人";
			this.columnHeader11.Width = 55;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "id";
			this.columnHeader12.Width = 0;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(296, 424);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "合计金额：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox3
			// 
			this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox3.Location = new System.Drawing.Point(376, 420);
			this.textBox3.Name = "textBox3";
			this.textBox3.ReadOnly = true;
			this.textBox3.Size = new System.Drawing.Size(134, 21);
			this.textBox3.TabIndex = 9;
			this.textBox3.Text = "0.00";
			this.textBox3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnadd
			// 
			this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnadd.Location = new System.Drawing.Point(266, 476);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(73, 32);
			this.btnadd.TabIndex = 10;
			this.btnadd.Text = "加单 &A";
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btntuidan
			// 
			this.btntuidan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btntuidan.Location = new System.Drawing.Point(352, 476);
			this.btntuidan.Name = "btntuidan";
			this.btntuidan.Size = new System.Drawing.Size(73, 32);
			this.btntuidan.TabIndex = 11;
			this.btntuidan.Text = "退单 &T";
			this.btntuidan.Click += new System.EventHandler(this.btntuidan_Click);
			// 
			// btnjiezhang
			// 
			this.btnjiezhang.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnjiezhang.Location = new System.Drawing.Point(438, 476);
			this.btnjiezhang.Name = "btnjiezhang";
			this.btnjiezhang.Size = new System.Drawing.Size(73, 32);
			this.btnjiezhang.TabIndex = 12;
			this.btnjiezhang.Text = "结帐 &J";
			this.btnjiezhang.Click += new System.EventHandler(this.btnjiezhang_Click);
			// 
			// btnquit
			// 
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnquit.Location = new System.Drawing.Point(711, 476);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(73, 32);
			this.btnquit.TabIndex = 13;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// da1
			// 
			this.da1.DataSetName = "NewDataSet";
			this.da1.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// da2
			// 
			this.da2.DataSetName = "NewDataSet";
			this.da2.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form前台营业
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(792, 519);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnadd);
			this.Controls.Add(this.btntuidan);
			this.Controls.Add(this.btnjiezhang);
			this.Controls.Add(this.btnquit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Form前台营业";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "前台营业";
			this.Load += new System.EventHandler(this.Form前台营业_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form前台营业_Load(object sender, System.EventArgs e)
		{
			//读取本机所属部门(POS.名称)，加单时记入营业.加单部门
			string curDir=Application.StartupPath;
			// The .mdb file is looked up beside the executable and opened through the Jet 4.0 OLE
			// DB provider.
			string mdbPath=curDir+"\\slhy_config.mdb";
			string strCon="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+mdbPath;
			OleDbConnection conn1=new OleDbConnection(strCon);
			conn1.Open();
			OleDbDataAdapter adapter=new OleDbDataAdapter("SELECT * FROM POS",conn1);
			adapter.Fill(this.da,"POS");
			DataTable tables=da.Tables["POS"];
			// As in the checkout's Load, the last row wins.
			foreach(DataRow row in tables.Rows)
			{
				this.bmmc=row["名称"].ToString();
			}
			conn1.Close();

			//前台信息数据集
			adapter1=new SqlDataAdapter("SELECT * FROM 前台信息",conn);

			//当前前台的营业记录数据集
			adapter2=new SqlDataAdapter("SELECT * FROM 营业 WHERE 前台编号=@前台编号",conn);
			adapter2.SelectCommand.Parameters.Add(new SqlParameter("@前台编号",SqlDbType.VarChar,10,"前台编号"));
			// qtbh is still empty here, so this value only holds until a desk gets selected.
			adapter2.SelectCommand.Parameters[0].Value=qtbh;

			// With qtbh empty, sxlistView2 re-selects nothing, which is why the first desk is
			// selected below.
			sxlistView2();
			//默认选择第一个前台
			if(listView2.Items.Count>0)
			{
				// Selecting raises SelectedIndexChanged, which sets qtbh and loads that desk's
				// bill; with no desks, qtbh and the bill stay empty.
				listView2.Items[0].Selected=true;
			}
		}

		/// <summary>
		/// Re-reads the bill of the desk held in adapter2's parameter into da2 and shows it with its
		/// total. The checkout calls it after deleting the bill without refilling da2, so it must
		/// query again itself.
		/// </summary>
		public void sxlistView1()
		{
			conn.Open();
			// Cleared first, otherwise Fill would add the rows to those already in the table.
			da2.Clear();
			adapter2.Fill(da2,"营业");
			conn.Close();

			// Example: lines with 小计 12.50 and 30 give hj 42.50, shown as 42.50; an empty bill
			// shows 0.00.
			decimal hj=0;
			listView1.Items.Clear();
			System.Data.DataTable mydata=da2.Tables["营业"];
			listView1.BeginUpdate();
			foreach(System.Data.DataRow dr in mydata.Rows)
			{
				ListViewItem item=new ListViewItem();
				item.Text=dr["商品编号"].ToString();
				item.SubItems.Add(dr["商品名称"].ToString());
				item.SubItems.Add(dr["计量单位"].ToString());
				item.SubItems.Add(Convert.ToDecimal(dr["单价"]).ToString("0.00"));
				// 数量 drops trailing zeros: 2.50 shows as 2.5 and 3.00 as 3.
				item.SubItems.Add(Convert.ToDecimal(dr["数量"]).ToString("0.##"));
				item.SubItems.Add(Convert.ToDecimal(dr["小计"]).ToString("0.00"));
				item.SubItems.Add(dr["技师编号"].ToString());
				item.SubItems.Add(dr["操作人"].ToString());
				// The hidden last column holds 营业.id, the key of the line for 退单.
				item.SubItems.Add(dr["id"].ToString());
				listView1.Items.Add(item);
				hj=hj+Convert.ToDecimal(dr["小计"]);
			}
			listView1.EndUpdate();
			textBox3.Text=hj.ToString("0.00");
		}

		/// <summary>
		/// Re-reads the desks of 前台信息 with their status and selects the current desk again.
		/// </summary>
		public void sxlistView2()
		{
			conn.Open();
			da1.Clear();
			adapter1.Fill(da1,"前台信息");
			conn.Close();

			// Keeps the current desk number so it can be found again in the rebuilt list.
			string bh=qtbh;
			listView2.Items.Clear();
			System.Data.DataTable mydata=da1.Tables["前台信息"];
			listView2.BeginUpdate();
			foreach(System.Data.DataRow dr in mydata.Rows)
			{
				ListViewItem item=new ListViewItem();
				item.Text=dr["编号"].ToString();
				item.SubItems.Add(dr["名称"].ToString());
				item.SubItems.Add(dr["状态"].ToString());
				// Only the exact text 使用 paints the row red; any other status keeps the default
				// colour.
				if(dr["状态"].ToString()=="使用")
				{
					item.ForeColor=Color.Red;
				}
				listView2.Items.Add(item);
			}
			listView2.EndUpdate();

			// Re-selecting raises SelectedIndexChanged and so refreshes the bill too; if the desk
			// is gone, nothing is selected and qtbh keeps its old value.
			foreach(ListViewItem item in listView2.Items)
			{
				if(item.Text==bh)
				{
					item.Selected=true;
					break;
				}
			}
		}

		private void listView2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection is cleared; that case is skipped, so qtbh
			// keeps the last desk.
			if(listView2.SelectedItems.Count>0)
			{
				qtbh=listView2.SelectedItems[0].Text;
				textBox1.Text=qtbh;
				textBox2.Text=listView2.SelectedItems[0].SubItems[2].Text;
				// Must be set before sxlistView1, which fills da2 through adapter2.
				adapter2.SelectCommand.Parameters[0].Value=qtbh;
				sxlistView1();
			}
		}

		//加单
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			if(qtbh=="")
			{
				MessageBox.Show(null,"请先选择前台！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			Form加单 frmjd=new Form加单();
			frmjd.conn=conn;
			frmjd.qtbh=qtbh;
			frmjd.ID=ID;
			frmjd.bmmc=bmmc;
			// Passing this form gives Form加单 access to its public members, such as textBox2 and
			// the refresh methods.
			frmjd.f1=this;
			frmjd.ShowDialog();
		}

		//退单：把选中的商品从营业中移到营业退单
		private void btntuidan_Click(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count==0)
			{
				MessageBox.Show(null,"请在表中选择要退单的商品！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			DialogResult r=MessageBox.Show(null,"确实要退掉 "+listView1.SelectedItems[0].SubItems[1].Text+" 吗？","退单确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
			if(r!=DialogResult.OK)
			{
				return;
			}
			// Index 8 is the hidden id column that sxlistView1 fills.
			int id=Convert.ToInt32(listView1.SelectedItems[0].SubItems[8].Text);

			SqlCommand cmd=conn.CreateCommand();
			// Copies the line into 营业退单 before the DELETE below; that order is needed because this
			// INSERT reads the row from 营业 by the same id.
			cmd.CommandText="INSERT INTO 营业退单(前台编号,退单时间,商品编号,商品名称,计量单位,单价,数量,小计,操作人) SELECT 前台编号,@退单时间,商品编号,商品名称,计量单位,单价,数量,小计,@操作人 FROM 营业 WHERE id=@id";
			cmd.Parameters.Add(new SqlParameter("@退单时间",SqlDbType.DateTime,8,"退单时间"));
			cmd.Parameters.Add(new SqlParameter("@操作人",SqlDbType.VarChar,20,"操作人"));
			cmd.Parameters.Add(new SqlParameter("@id",SqlDbType.Int,4,"id"));
			// Only the date, as Form退单情况统计 counts a day's refunds from its midnight to the last day's midnight.
			cmd.Parameters[0].Value=System.DateTime.Now.Date;
			// A null ID is stored as an empty string.
			cmd.Parameters[1].Value=ID??"";
			cmd.Parameters[2].Value=id;

			SqlCommand cmd1=conn.CreateCommand();
			cmd1.CommandText="DELETE FROM 营业 WHERE id=@id";
			cmd1.Parameters.Add(new SqlParameter("@id",SqlDbType.Int,4,"id"));
			cmd1.Parameters[0].Value=id;

			//登记系统日志
			SqlCommand cmd2=conn.CreateCommand();
			cmd2.CommandText="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
			// Only the date goes into 时间; the full date and time are kept in the log text.
			cmd2.Parameters.AddWithValue("@时间",System.DateTime.Now.Date);
			cmd2.Parameters.AddWithValue("@系统日志","前台退单。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);

			// The three commands run in order on one open connection.
			conn.Open();
			cmd.ExecuteNonQuery();
			cmd1.ExecuteNonQuery();
			cmd2.ExecuteNonQuery();
			conn.Close();

			// Re-read so that da2 reflects the deletion before its row count is checked.
			sxlistView1();

			//退掉最后一项后，前台恢复为未使用
			if(da2.Tables["营业"].Rows.Count==0)
			{
				SqlCommand cmd3=conn.CreateCommand();
				cmd3.CommandText="UPDATE 前台信息 SET 状态='未使用' WHERE 编号=@编号";
				cmd3.Parameters.Add(new SqlParameter("@编号",SqlDbType.VarChar,10,"编号"));
				cmd3.Parameters[0].Value=qtbh;
				conn.Open();
				cmd3.ExecuteNonQuery();
				conn.Close();
				textBox2.Text="未使用";
			}
			// Redraws the desk list so the status change shows and the desk stays selected.
			sxlistView2();
		}

		//结帐
		private void btnjiezhang_Click(object sender, System.EventArgs e)
		{
			if(qtbh=="")
			{
				MessageBox.Show(null,"请先选择前台！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			// Refreshed first so the sums use the bill as it is in the database now, not what was
			// last shown.
			sxlistView1();
			if(da2.Tables["营业"].Rows.Count==0)
			{
				MessageBox.Show(null,"该前台没有消费记录！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			//消费金额、会员金额及其中参与折扣的会员金额
			decimal xfje=0,hyje=0,zkjeOFhyje=0;
			foreach(System.Data.DataRow dr in da2.Tables["营业"].Rows)
			{
				xfje=xfje+Convert.ToDecimal(dr["小计"]);
				hyje=hyje+Convert.ToDecimal(dr["会员小计"]);
				// Any 折扣 other than the text 否, including an empty value, counts that line's 会员小计
				// as discountable.
				if(dr["折扣"].ToString()!="否")
				{
					zkjeOFhyje=zkjeOFhyje+Convert.ToDecimal(dr["会员小计"]);
				}
			}

			Form前台结帐 frmjz=new Form前台结帐();
			frmjz.conn=conn;
			frmjz.qtbh=qtbh;
			frmjz.ID=ID;
			frmjz.xfje=xfje;
			frmjz.hyje=hyje;
			frmjz.zkjeOFhyje=zkjeOFhyje;
			frmjz.f1=this;
			frmjz.gsmc=gsmc;
			frmjz.ShowDialog();
		}

		private void btnquit_Click(object sender, System.EventArgs e)
		{
			// Esc reaches here too, because btnquit is the form's CancelButton.
			this.Close();
		}
	}
}
