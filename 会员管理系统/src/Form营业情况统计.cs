/*
 * Lets an operator pick a front desk and a date range, lists the matching sales rows from 历史营业 in
 * a read-only grid, shows a net total and can open a print report. Load builds a three-parameter
 * query adapter and the grid's column style, then adds desk numbers from 前台信息 to the combo box
 * after the fixed entries "全部" and "外卖". The statistics button fills those parameters by position,
 * refills da, and totals the rows. It also writes a line to 系统日志. Print logs the same way and
 * hands conn, adapter, the picker dates and gsmc to the report form. The caller must set conn
 * before the form loads, because Load queries with it at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Media;


namespace 会员管理系统
{
	/// <summary>
	/// Form营业情况统计 的摘要说明。
	/// </summary>
	public class Form营业情况统计 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button btnprint;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.Button btnfind;
		/// <summary>
		/// Holds the 历史营业 result table; it is cleared and refilled on every statistics run, and the
		/// grid is bound to its table.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Holds 前台信息 rows; they are used only to fill the combo box.
		/// </summary>
		private System.Data.DataSet da1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		
		//我的变量************************
		public System.Data.SqlClient.SqlConnection conn;//全局数据库联结
		/// <summary>
		/// Created in Load. btnfind_Click sets its parameters by index 0 to 2, and the report form
		/// reuses it with those values.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;//历史营业
		public System.Data.SqlClient.SqlDataAdapter adapter1;//前台选择
		/// <summary>
		/// Only written into the log text.
		/// </summary>
		public string ID;//操作人员编号
		/// <summary>
		/// Only passed on to the report form.
		/// </summary>
		public string gsmc; //公司名称
		//*******************

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form营业情况统计()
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
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form营业情况统计));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.btnprint = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.btnfind = new System.Windows.Forms.Button();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dateTimePicker2);
			this.groupBox1.Controls.Add(this.dateTimePicker1);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(24, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(696, 64);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "设定统计条件";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Location = new System.Drawing.Point(498, 27);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(112, 21);
			this.dateTimePicker2.TabIndex = 5;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(348, 27);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
			this.dateTimePicker1.TabIndex = 4;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
														   "全部",
														   "外卖"});
			this.comboBox1.Location = new System.Drawing.Point(120, 29);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(112, 20);
			this.comboBox1.TabIndex = 3;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(280, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "日期范围：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(472, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "至";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(48, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "前台选择：";
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionText = "统计结果";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(24, 88);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(696, 328);
			this.dataGrid1.TabIndex = 9;
			// 
			// btnprint
			// 
			this.btnprint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnprint.Enabled = false;
			this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
			this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnprint.Location = new System.Drawing.Point(560, 432);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new System.Drawing.Size(70, 30);
			this.btnprint.TabIndex = 43;
			this.btnprint.Text = "打印 &P";
			this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
			// 
			// btnquit
			// 
			this.btnquit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(640, 432);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(70, 30);
			this.btnquit.TabIndex = 42;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// btnfind
			// 
			this.btnfind.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnfind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnfind.Image = ((System.Drawing.Image)(resources.GetObject("btnfind.Image")));
			this.btnfind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfind.Location = new System.Drawing.Point(480, 432);
			this.btnfind.Name = "btnfind";
			this.btnfind.Size = new System.Drawing.Size(70, 30);
			this.btnfind.TabIndex = 41;
			this.btnfind.Text = "统计 &S";
			this.btnfind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnfind.Click += new System.EventHandler(this.btnfind_Click);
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
			// 营业情况统计
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(744, 485);
			this.Controls.Add(this.btnprint);
			this.Controls.Add(this.btnquit);
			this.Controls.Add(this.btnfind);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form营业情况统计";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "营业情况统计";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.Form营业情况统计_Resize);
			this.Load += new System.EventHandler(this.Form营业情况统计_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form营业情况统计_Load(object sender, System.EventArgs e)
		{
			
			//历史营业
			adapter=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 历史营业 WHERE 前台编号 LIKE @前台编号 AND 时间 between @开始时间1 and @开始时间2 and 标记<>'jck' ORDER BY 单号",conn);
			// The order of these three Add calls fixes the indexes that btnfind_Click writes to,
			// so reordering them swaps the desk and date values.
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@前台编号",	System.Data.SqlDbType.VarChar, 10, "前台编号"));
			// BETWEEN includes both ends, so rows at exactly the start or end time are listed.
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@开始时间1", System.Data.SqlDbType.DateTime,8, "时间"));
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@开始时间2", System.Data.SqlDbType.DateTime,8, "时间"));

			//生成DataGrid的表格样式
			System.Windows.Forms.DataGridTableStyle dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			//属性
			dataGridTableStyle1.MappingName = "历史营业";//显示的表名
			dataGridTableStyle1.RowHeadersVisible = false;//行头不显示

			//定义dataGrid表格中的各列
			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn1.Width = 60;
			dataGridTextBoxColumn1.HeaderText = "前台编号";
			// Each MappingName must match a column returned by SELECT *; a column with a name that
			// is not found shows nothing.
			dataGridTextBoxColumn1.MappingName = "前台编号";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn2.HeaderText = "流水号";
			dataGridTextBoxColumn2.MappingName = "单号";
			dataGridTextBoxColumn2.Width = 120;

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
			// An empty NullText shows a blank cell, not the DataGrid default "(null)", when the
			// operator is null.
			dataGridTextBoxColumn5.NullText = "";
			dataGridTextBoxColumn5.Width = 100;
			dataGridTextBoxColumn5.HeaderText = "操作人";
			dataGridTextBoxColumn5.MappingName = "操作人";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn6.Width =100;
			dataGridTextBoxColumn6.HeaderText = "开始时间";
			dataGridTextBoxColumn6.MappingName = "开始时间";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn7.Width = 130;
			dataGridTextBoxColumn7.HeaderText = "商品名称";
			dataGridTextBoxColumn7.MappingName = "商品名称";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn14 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn14.Width = 90;
			dataGridTextBoxColumn14.HeaderText = "单价";
			dataGridTextBoxColumn14.MappingName = "单价";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn8.HeaderText = "数量";
			dataGridTextBoxColumn8.MappingName = "数量";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn10.Width = 100;
			dataGridTextBoxColumn10.HeaderText = "合计";
			// The header reads 合计 but the column is bound to 小计.
			dataGridTextBoxColumn10.MappingName = "小计";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn11.HeaderText = "抹零金额";
			dataGridTextBoxColumn11.MappingName = "抹零金额";

			System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
			dataGridTextBoxColumn12.HeaderText = "经理签单";
			dataGridTextBoxColumn12.MappingName = "经理签单";

			//在dataGridTableStyle中增加各列
			//GridColumnStyles属性相应着dataGrid表格的栏
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn1);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn2);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn5);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn6);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn7);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn14);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn8);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn10);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn11);
			dataGridTableStyle1.GridColumnStyles.Add(dataGridTextBoxColumn12);
			     
			//设置表格的背景
			dataGridTableStyle1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			// Both colors are the same, so rows do not alternate in color.
			dataGridTableStyle1.BackColor = System.Drawing.SystemColors.Info;

			//将dataGridTableStyle1加入到dataGrid1的表格样式集（TableStyles）中，
			this.dataGrid1.TableStyles.Add(dataGridTableStyle1);

			//前台信息可选范围
			this.adapter1=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 前台信息",conn);
			this.da1.Clear();
			this.adapter1.Fill(this.da1,"前台信息");
			System.Data.DataTable table=this.da1.Tables["前台信息"];
			foreach(System.Data.DataRow row in table.Rows)
			{				
				// Desk numbers are appended after "全部" and "外卖", so either word can still be
				// picked as a filter.
				this.comboBox1.Items.AddRange(new object[]{row["编号"].ToString()});
			}

			// With DropDownList style, setting Text selects the matching item, so the form opens
			// on "全部".
			this.comboBox1.Text = "全部";
		}
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			this.Close();//退出本窗口
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Puts focus on the statistics button after each choice.
			this.btnfind.Focus();
		}

		private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
		{
			this.btnfind.Focus();
		}

		private void dateTimePicker2_ValueChanged(object sender, System.EventArgs e)
		{
			this.btnfind.Focus();
		}

		private void btnfind_Click(object sender, System.EventArgs e)
		{
			// Only the dates are compared: each picker keeps the time it was created at, and
			// dateTimePicker2 is created first, so equal dates could otherwise be refused.
			int fd=System.DateTime.Compare(this.dateTimePicker1.Value.Date,this.dateTimePicker2.Value.Date);//启始日期比终至日期小
			// fd > 0 means the start date is after the end date; equal dates are allowed and cover
			// one whole day.
			if(fd>0)
			{
				System.Windows.Forms.MessageBox.Show("启始日期不得大于截止日期！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			// The start date gets 00:00:00 and the end date gets 23:59:59. A range from one date
			// to itself therefore spans that full day. Convert.ToDateTime parses these strings
			// with the current culture, matching ToShortDateString.
			string dt1=this.dateTimePicker1.Value.ToShortDateString()+" 00:00:00";
			string dt2=this.dateTimePicker2.Value.ToShortDateString()+" 23:59:59";
			if(this.comboBox1.Text=="全部")
			{
				// "%" makes LIKE match any desk number.
				adapter.SelectCommand.Parameters[0].Value="%";
				adapter.SelectCommand.Parameters[1].Value=Convert.ToDateTime(dt1);
				adapter.SelectCommand.Parameters[2].Value=Convert.ToDateTime(dt2);
			}
			else if(this.comboBox1.Text=="外卖")
			{
				adapter.SelectCommand.Parameters[0].Value="外卖";
				adapter.SelectCommand.Parameters[1].Value=Convert.ToDateTime(dt1);
				adapter.SelectCommand.Parameters[2].Value=Convert.ToDateTime(dt2);
			}
			else
			{
				// Any other choice is a desk number; with no wildcards in it, LIKE acts as an
				// exact match.
				adapter.SelectCommand.Parameters[0].Value = this.comboBox1.Text;
				adapter.SelectCommand.Parameters[1].Value=Convert.ToDateTime(dt1);
				adapter.SelectCommand.Parameters[2].Value=Convert.ToDateTime(dt2);
			}
			this.dataGrid1.DataSource=null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
			// Fill adds to existing rows, so without Clear each run would pile onto the one
			// before.
			da.Clear();
			adapter.Fill(da,"历史营业");
			this.dataGrid1.DataSource=this.da.Tables["历史营业"];			

			decimal sje=0;//合计
			decimal ml=0;//抹零
			decimal jl=0; //经理
			string dh="";
			System.Data.DataTable table=this.da.Tables["历史营业"];
			// Sums 小计 on every row. 抹零金额 and 经理签单 count once per 单号, because each row of an order
			// repeats them. This needs ORDER BY 单号 to keep an order's rows together. Example: one
			// order has two rows, 小计 30 and 20, each with 抹零金额 0.5 and 经理签单 0; the result is 50 -
			// 0.5 - 0 = 49.50. A DBNull in any of these columns makes Convert.ToDecimal throw.
			foreach(System.Data.DataRow row in table.Rows)
			{
				sje += System.Convert.ToDecimal(row["小计"]);
				// dh starts empty, so the first row's order is always counted unless its 单号 is
				// itself empty.
				if(dh!=row["单号"].ToString())
				{
					ml+=System.Convert.ToDecimal(row["抹零金额"]);
					jl+=System.Convert.ToDecimal(row["经理签单"]);
					dh=row["单号"].ToString();
				}				
			}
			decimal je=sje-ml-jl;
			this.dataGrid1.CaptionText="统计结果："+"合计总金额"+je.ToString("0.00")+"元。";
			this.dataGrid1.Refresh();
			// Print is enabled only after a run has set the adapter's parameters, which the report
			// form reuses.
			this.btnprint.Enabled=true;

			//写入系统日志
			string log="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
			string rz="营业情况统计。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID;
			System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand(); //执行SQL
			myCommand.CommandText = log;
			// Only today's date, as a string, goes into 时间; the full time is in the message text.
			myCommand.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());//今天的日期
			myCommand.Parameters.AddWithValue("@系统日志", rz);
			myCommand.Connection=this.conn;
			// conn is opened just for this insert and closed after it; Fill opens and closes a
			// closed connection on its own.
			this.conn.Open();
			myCommand.ExecuteNonQuery();
			this.conn.Close();
		}

		/// <summary>
		/// Writes the print log first, then opens the report as a modal dialog.
		/// </summary>
		private void btnprint_Click(object sender, System.EventArgs e)
		{
			//写入系统日志
			string log="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
			string rz="营业情况统计报表打印。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID;
			System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand(); //执行SQL
			myCommand.CommandText = log;
			myCommand.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());//今天的日期
			myCommand.Parameters.AddWithValue("@系统日志", rz);
			myCommand.Connection=this.conn;
			this.conn.Open();
			myCommand.ExecuteNonQuery();
			this.conn.Close();

			Form报表营业情况统计 odlg=new Form报表营业情况统计();
			odlg.conn=this.conn;
			// The report gets the parameter values from the last statistics run, but qsrq and jzrq
			// are read from the pickers at click time.
			odlg.adapter=this.adapter;
			odlg.qsrq=this.dateTimePicker1.Value.ToShortDateString();
			odlg.jzrq=this.dateTimePicker2.Value.ToShortDateString();
			odlg.gsmc=this.gsmc;
			odlg.ShowDialog();
		}

		/// <summary>
		/// Keeps 50-pixel side margins and stacks the group box, the grid and the buttons 15 pixels
		/// apart. Example: a 1024-wide form gives a group box and grid 924 wide. The grid's height
		/// is the form height minus the group box height minus 150.
		/// </summary>
		private void Form营业情况统计_Resize(object sender, System.EventArgs e)
		{
			this.groupBox1.Left=50;
			this.groupBox1.Top=30;
			this.groupBox1.Width=this.Width-100;
			this.dataGrid1.Left=50;
			this.dataGrid1.Top=this.groupBox1.Bottom+15;
			this.dataGrid1.Width=this.Width-100;
			this.dataGrid1.Height=this.Height-this.groupBox1.Height-150;
			this.btnfind.Top=this.btnprint.Top=this.btnquit.Top=this.dataGrid1.Bottom+15;
		}
	}
}
