/*
 * A Windows Forms dialog for looking up past checkout bills in the 历史营业 table and reprinting one.
 * Find runs a LIKE query with the text box contents, shows the matching lines in a read-only grid,
 * puts a total in the grid caption and writes a 系统日志 entry. Print first checks that the exact bill
 * number exists, then gathers header, payment, member and company fields. It either sends padded
 * plain text straight to the default printer through winspool or hands the values to Form报表结帐.
 * Every query clears and refills the one shared DataSet, so each operation reloads the rows it
 * needs.
 */
namespace 会员管理系统
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Drawing.Printing;//打印所需空间
	using System.Runtime.InteropServices;//Printdirect方法所需空间
	using System.Globalization;//datagrid格式化

	/// <summary>
	/// Form历史结帐单据 的摘要说明。
	/// </summary>
	public class Form历史结帐单据 : System.Windows.Forms.Form
	{
		//Printdirect方法打印代码
		#region 打印代码
		public class PrintDirect
		{
			/// <summary>
			/// OpenPrinter gets a handle for the named printer; passing 0 for pDefault sends a null
			/// defaults pointer. Printing must go OpenPrinter, StartDocPrinter, StartPagePrinter,
			/// WritePrinter calls, EndPagePrinter, EndDocPrinter, then ClosePrinter.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("winspool.drv" ,EntryPoint="OpenPrinter", 
				 CharSet=System.Runtime.InteropServices.CharSet.Unicode, 
				 CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
			public static extern long OpenPrinter (	string pPrinterName,//指向打印机的 名称 ，只能一个字，否则为null
				ref IntPtr phPrinter, //打印机句柄的指针 
				int pDefault  );   // 它应该是null

			/// <summary>
			/// Level 1 tells the spooler that pDocInfo is a DOC_INFO_1, whose three string fields
			/// DOCINFO mirrors in order.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint="StartDocPrinter", 
				 CharSet=System.Runtime.InteropServices.CharSet.Unicode, 
				 CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
			public static extern long StartDocPrinter (  IntPtr hPrinter,		//打印机句柄
				int Level,			//层集打印文件图解数据结构的数据 
				ref DOCINFO pDocInfo );			//指向文档信息结构的数据的指针 

			[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint="StartPagePrinter", 
				 CharSet=System.Runtime.InteropServices.CharSet.Unicode, 
				 ExactSpelling=true,CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
			public static extern long StartPagePrinter (IntPtr hPrinter);
			//打印机句柄

			[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint="WritePrinter", 
				 CharSet=System.Runtime.InteropServices.CharSet.Ansi, 
				 ExactSpelling=true,CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
			public static extern long WritePrinter ( IntPtr hPrinter,	//打印机句柄 
				string data,//指向数据缓冲区的指针 用 getbyte获得
				int buf,				//字节写入打印机长度 公式tt.length (返回目 的数组中开始存放数据的 索引,源数组,源数组中要 用的元素个数)
				ref int pcWritten );   //级数 

			[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint="EndPagePrinter", 
				 CharSet=System.Runtime.InteropServices.CharSet.Unicode, 
				 ExactSpelling=true,CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
			public static extern long EndPagePrinter(IntPtr hPrinter);     
			//句柄打印机 

			[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint="EndDocPrinter", 
				 CharSet=System.Runtime.InteropServices.CharSet.Unicode, 
				 ExactSpelling=true,CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
			public static extern long EndDocPrinter(IntPtr hPrinter);    
			//打印机句柄 

			[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint="ClosePrinter", 
				 CharSet=System.Runtime.InteropServices.CharSet.Unicode, 
				 ExactSpelling=true,CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
			public static extern long ClosePrinter(IntPtr hPrinter);    
			// 打印机句柄 
		}

		/// <summary>
		/// Field order must match DOC_INFO_1, and each string is marshalled as a wide pointer to
		/// suit the Unicode StartDocPrinter entry point.
		/// </summary>
		public struct DOCINFO
		{
			[MarshalAs(UnmanagedType.LPWStr)]  public string pDocName; 
			/// <summary>
			/// Left null by the print code, so the job goes to the printer rather than to a file.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]  public string pOutputFile; 
			[MarshalAs(UnmanagedType.LPWStr)]  public string pDataType; 
		}
		#endregion

		/// <summary>
		/// SQL Server connection used for bills, card levels, company info and the log; Load builds
		/// the adapters on it, so it must be set before the form loads.
		/// </summary>
		public SqlConnection conn;
		/// <summary>
		/// OLE DB connection read only for the printer type in the POS table.
		/// </summary>
		public OleDbConnection conn1;
		public SqlDataAdapter adapter;
		/// <summary>
		/// Loads every card level so print can look up a discount by card type.
		/// </summary>
		public SqlDataAdapter adapter1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnfind;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Shared by every fill; each use calls Clear first, which empties all its tables, not just
		/// the one being filled.
		/// </summary>
		private System.Data.DataSet da;
		private System.Windows.Forms.Button btnprint;
		/// <summary>
		/// Operator name appended to each log entry.
		/// </summary>
		public string ID;
		/// <summary>
		/// Company name printed on the bill title; print overwrites it only when 公司信息 has exactly
		/// one row.
		/// </summary>
		public string gsmc;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form历史结帐单据()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form历史结帐单据));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnprint = new System.Windows.Forms.Button();
			this.btnfind = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.da = new System.Data.DataSet();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionText = "查询结果：";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 88);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(536, 288);
			this.dataGrid1.TabIndex = 51;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnprint);
			this.groupBox1.Controls.Add(this.btnfind);
			this.groupBox1.Controls.Add(this.btnquit);
			this.groupBox1.Controls.Add(this.textBox1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(536, 72);
			this.groupBox1.TabIndex = 52;
			this.groupBox1.TabStop = false;
			// 
			// btnprint
			// 
			this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
			this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnprint.Location = new System.Drawing.Point(384, 26);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new System.Drawing.Size(68, 30);
			this.btnprint.TabIndex = 58;
			this.btnprint.Text = "打印 &P";
			this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
			// 
			// btnfind
			// 
			this.btnfind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnfind.Image = ((System.Drawing.Image)(resources.GetObject("btnfind.Image")));
			this.btnfind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfind.Location = new System.Drawing.Point(312, 26);
			this.btnfind.Name = "btnfind";
			this.btnfind.Size = new System.Drawing.Size(68, 30);
			this.btnfind.TabIndex = 56;
			this.btnfind.Text = "查询 &F";
			this.btnfind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnfind.Click += new System.EventHandler(this.btnfind_Click);
			// 
			// btnquit
			// 
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(456, 26);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(68, 30);
			this.btnquit.TabIndex = 57;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(128, 30);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(160, 21);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 54;
			this.label1.Text = "历史结帐单据编号：";
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form历史结帐单据
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(570, 397);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form历史结帐单据";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "历史结帐单据";
			this.Load += new System.EventHandler(this.Form历史结帐单据_Load);
			this.Activated += new System.EventHandler(this.Form历史结帐单据_Activated);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only prepares adapters and the grid style; no data is loaded until Find or Print is
		/// used.
		/// </summary>
		private void Form历史结帐单据_Load(object sender, System.EventArgs e)
		{
			adapter1 =new SqlDataAdapter("SELECT * FROM 会员卡级",conn);

			// The text box value is bound as a LIKE pattern, so % and _ typed by the user act as
			// wildcards.
			adapter =new SqlDataAdapter("SELECT * FROM 历史营业 WHERE  单号 LIKE @单号",conn);
			adapter.SelectCommand.Parameters.Add(new SqlParameter("@单号",SqlDbType.NVarChar,18,"单号"));

			//格式化datagrid
			DataGridTableStyle ts2 = new DataGridTableStyle();
			// Must equal the table name passed to Fill, or the DataGrid ignores this style and
			// shows raw columns.
			ts2.MappingName = "历史营业";
			ts2.RowHeadersVisible=false;
			ts2.AlternatingBackColor = System.Drawing.SystemColors.Info;
			ts2.BackColor =System.Drawing.SystemColors.Info;

            DataGridTextBoxColumn tbc25 = new DataGridTextBoxColumn();
            tbc25.HeaderText = "前台编号";
			tbc25.MappingName="前台编号";

            DataGridTextBoxColumn tbc26 = new DataGridTextBoxColumn();
            tbc26.HeaderText = "操作人";
			tbc26.MappingName="操作人";

            DataGridTextBoxColumn tbc27 = new DataGridTextBoxColumn();
			// Blank instead of the DataGrid's default null text when a line has no item number.
			tbc27.NullText="";
            tbc27.HeaderText = "商品编号";
			tbc27.MappingName="商品编号";

            DataGridTextBoxColumn tbc28 = new DataGridTextBoxColumn();
            tbc28.HeaderText = "商品名称";
			tbc28.MappingName="商品名称";

            DataGridTextBoxColumn tbc30 = new DataGridTextBoxColumn();
            tbc30.HeaderText = "计量单位";
			tbc30.MappingName="计量单位";

            DataGridTextBoxColumn tbc32 = new DataGridTextBoxColumn();
            tbc32.HeaderText = "数量";
			tbc32.MappingName="数量";

            DataGridTextBoxColumn tbc33 = new DataGridTextBoxColumn();
            tbc33.HeaderText = "合计金额";
			// The grid header reads 合计金额, but the values come from the 应付金额 field.
			tbc33.MappingName="应付金额";
               
            ts2.GridColumnStyles.Add(tbc25);
			ts2.GridColumnStyles.Add(tbc26);
			ts2.GridColumnStyles.Add(tbc27);
			ts2.GridColumnStyles.Add(tbc28);
			ts2.GridColumnStyles.Add(tbc30);
			ts2.GridColumnStyles.Add(tbc32);
			ts2.GridColumnStyles.Add(tbc33);

			// Once this style is added, only the seven listed columns show; fields such as 单号 and
			// 时间 stay hidden.
			dataGrid1.TableStyles.Add(ts2);

			textBox1.Focus();
		}

		private void btnquit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnfind_Click(object sender, System.EventArgs e)
		{
			// Whatever is typed becomes the pattern; an empty box matches only bills whose number
			// is an empty string.
			adapter.SelectCommand.Parameters[0].Value=textBox1.Text ; 
			dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
			da.Clear();
			adapter.Fill(da,"历史营业");

			dataGrid1.DataSource=da.Tables["历史营业"];

			DataTable tb = da.Tables["历史营业"];
			decimal total = new decimal(0);

			// Distinct (单号, 应付金额) pairs are summed, so a pattern matching several bills adds each
			// bill once. Example: bill A has three lines at 50.00 and bill B one line at 20.00,
			// giving pairs (A,50) and (B,20) and a total of 70.00.
			foreach ( DataRow dr in tb.DefaultView.ToTable(true,"单号","应付金额").Rows )
			{
				// Each line carries its bill's 应付金额, so each bill counts once. A DBNull amount makes Convert.ToDecimal throw.
				total = total + Convert.ToDecimal(dr["应付金额"]);
			}

			// Produces a caption such as 查询结果：合计金额为70.00元。
			dataGrid1.CaptionText="查询结果：合计金额为"+total.ToString("0.00")+"元。";
			
			//记录系统日志
			string strsql="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
			System.Data.SqlClient.SqlCommand aphstr = new System.Data.SqlClient.SqlCommand();
			aphstr.CommandText = strsql;
			// 时间 stores only the date part; the full date and time go into the message text.
			aphstr.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date));
			aphstr.Parameters.Add(new SqlParameter("@系统日志","历史结帐单据查询。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID));
			aphstr.Connection=conn;
			conn.Open();
			aphstr.ExecuteNonQuery();
			conn.Close();
		}

		/// <summary>
		/// Enter moves focus to the Find button instead of querying; a second Enter then activates
		/// that focused button.
		/// </summary>
		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				btnfind.Focus();
			}
			// Passes the same key arguments on to the form's own KeyDown processing.
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Puts the cursor back in the bill number box each time the form regains focus, for
		/// example after a message box or the report dialog closes.
		/// </summary>
		private void Form历史结帐单据_Activated(object sender, System.EventArgs e)
		{
			textBox1.Focus();		
		}

		/// <summary>
		/// Works only on an exact bill number: existence is checked with string equality, then the
		/// same bill is reloaded for its fields and item lines.
		/// </summary>
		private void btnprint_Click(object sender, System.EventArgs e)
		{
			//打印单据
			string 操作人="";
			string 开始时间="";
			string 前台编号="";
			string 卡类型="";
			string 总金额="";
			string 消费金额="";
			string 抹零金额="";
			string 现金收款="";
			string 卡收款="";
			string 现金券="";
			string 信用卡="";
			string 经理签单="";
			string 记账消费="";
			string 其它方式="";
			decimal zl = new decimal(0);

			//判断历史账单是否存在
			bool zt=false;
			// Loads every bill so the loop below can test for an exact number match, independent
			// of wildcards in the box.
			adapter.SelectCommand.Parameters[0].Value="%"; 
			da.Clear();
			adapter.Fill(da,"历史营业");
			DataTable tb = da.Tables["历史营业"];
			
			foreach ( DataRow dr in tb.Rows)
			{
				if(dr["单号"].ToString()==this.textBox1.Text)
				{
					zt=true;
					break;
				}
			}

			if (zt==false)
			{
				//没有该账单
				System.Windows.Forms.MessageBox.Show("没有该历史单据！","信息提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				textBox1.Focus();
			}
			else
			{
				//得到pos-slate中的打印机类型
				String yjlx="";
				// The printer type comes from a separate OLE DB source; an empty POS table gives
				// null, which later selects the report path.
				OleDbCommand odbcdal = conn1.CreateCommand();
				odbcdal.CommandText="SELECT 打印机 FROM POS";
				conn1.Open();
				yjlx=(String)odbcdal.ExecuteScalar();
				conn1.Close();

				//判断是否定位公司信息
				SqlCommand comm2 = conn.CreateCommand();
				comm2.CommandText="SELECT COUNT(*) FROM 公司信息";
				conn.Open();
				// COUNT(*) comes back as an int, so the direct cast holds.
				int xm=(int)comm2.ExecuteScalar();		//代值
				conn.Close();

				string 公司地址="";
				string 联系电话="";
				// Address, phone and name are read only when there is exactly one company row;
				// otherwise address and phone print blank and gsmc keeps its old value.
				if(xm==1)
				{
					SqlCommand comm3 = conn.CreateCommand();
					comm3.CommandText="SELECT 公司地址 FROM 公司信息";

					SqlCommand comm4 = conn.CreateCommand();
					comm4.CommandText="SELECT 联系电话 FROM 公司信息";

					SqlCommand comm = conn.CreateCommand();
					comm.CommandText="SELECT 公司名称 FROM 公司信息";

					conn.Open();
					公司地址=(string)comm3.ExecuteScalar();
					联系电话=(string)comm4.ExecuteScalar();
					gsmc=(string)comm.ExecuteScalar();
					conn.Close();
				}

				// Reloads with the box text as the pattern; header fields come from the first row
				// whose number equals it exactly.
				adapter.SelectCommand.Parameters[0].Value=textBox1.Text ; 
				da.Clear();
				adapter.Fill(da,"历史营业");

				DataTable tf = da.Tables["历史营业"];
			
				foreach ( DataRow dr in tf.Rows)
				{
					if(dr["单号"].ToString()==this.textBox1.Text)
					{
						操作人=dr["操作人"].ToString();
						开始时间=dr["时间"].ToString();
						前台编号=dr["前台编号"].ToString();
						卡类型=dr["卡类型"].ToString();
						总金额=Convert.ToDecimal(dr["应付金额"]).ToString("0.00");
						// Compute sums 消费金额 over every row the LIKE fill returned, not only the
						// matched row.
						消费金额=Convert.ToDecimal(tf.Compute("SUM(消费金额)","")).ToString("0.00");	// 消费金额 is per line: the bill's is their sum
						抹零金额=Convert.ToDecimal(dr["抹零金额"]).ToString("0.00");
						现金收款=Convert.ToDecimal(dr["现金收款"]).ToString("0.00");
						卡收款=Convert.ToDecimal(dr["卡收款"]).ToString("0.00");
						现金券=Convert.ToDecimal(dr["现金券"]).ToString("0.00");
						信用卡=Convert.ToDecimal(dr["信用卡"]).ToString("0.00");
						经理签单=Convert.ToDecimal(dr["经理签单"]).ToString("0.00");
						记账消费=Convert.ToDecimal(dr["记帐消费"]).ToString("0.00");
						其它方式=Convert.ToDecimal(dr["其它方式"]).ToString("0.00");
						// Change is cash plus stored-value card plus credit card minus amount due,
						// clamped at zero. Example: cash 100.00, cards 0, due 86.50 gives 13.50;
						// cash 80.00 gives -6.50, stored as 0.
						zl=Convert.ToDecimal(dr["现金收款"])+Convert.ToDecimal(dr["卡收款"])+Convert.ToDecimal(dr["信用卡"])-Convert.ToDecimal(dr["应付金额"]);
						if(zl<0)
							zl=0;
						zt=true;
						break;
					}
				}

				string 会员="";
				string 折扣="";
				// An empty card type means a non-member bill with discount shown as 0.
				if(卡类型!="")
				{
					会员="是";

					//折扣
					da.Clear();
					// Clearing da also empties the 历史营业 rows, but the needed values are already
					// copied into the local strings.
					adapter1.Fill(da,"会员卡级");
					DataTable tk = da.Tables["会员卡级"];
					// Making the card level column the key lets Rows.Find look up the bill's card
					// type directly.
					tk.PrimaryKey = new DataColumn[]{tk.Columns["会员卡级"]};
					DataRow foundRow = tk.Rows.Find(卡类型);
					折扣=foundRow["折扣"].ToString();
				}
				else
				{
					会员="否";
					折扣="0";
				}
			
				// Printer type "a" selects raw text printing; any other value, including null,
				// uses the report form.
				if(yjlx=="a")//用Printdirect方法打印
				{
					IntPtr hPrinter = new IntPtr(0);

					DOCINFO di = new DOCINFO();
					int pcWritten = 0 ;
					di.pDocName="my test document";
					di.pDataType="RAW";
					string sCR="";
					string 空格="                                ";

					// A new PrintDocument's PrinterSettings names the system default printer,
					// which receives the raw job.
					PrintDocument ssspr=new PrintDocument();

					PrintDirect.OpenPrinter(ssspr.PrinterSettings.PrinterName,ref hPrinter,0   );
					PrintDirect.StartDocPrinter(hPrinter,1,ref di);
					PrintDirect.StartPagePrinter(hPrinter);

					// Character 10 is a line feed, written after each line.
					sCR=Convert.ToChar(10).ToString();
					// Pads the blank line to at least 32 characters, the receipt width that every
					// line here is padded to.
					空格=jisuankg(空格,32);

					string ss1="";
					int zz1=0;
					ss1=this.gsmc+"单据";	//公司名称
					// Centres the title assuming each character takes two columns. Example: a
					// 4-character name plus 单据 is 6 characters, so (32-12)/2 = 10 leading spaces;
					// names of 16 or more characters give zero or negative and no padding.
					zz1=(32-ss1.Length*2)/2 ;	
					string ss2="";
					for(int i=0;i<zz1;i++)
					{
						ss2=ss2+" ";
					}
					ss1=ss2+this.gsmc+"单据";	//公司名称
					ss1=jisuankg(ss1,32);
					// The length passed is the byte count in the default code page, which matches
					// the Ansi marshalling of the data string.
					PrintDirect.WritePrinter( hPrinter, ss1, System.Text.Encoding.Default.GetBytes(ss1).Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string sn="";
					sn="票据编号:"+this.textBox1.Text;
					sn=jisuankg(sn,32);
					PrintDirect.WritePrinter( hPrinter, sn, sn.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string zs="";
					zs="结帐时间:"+开始时间;
					zs=jisuankg(zs,32);
					PrintDirect.WritePrinter( hPrinter, zs, zs.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string ssa="";
					ssa="  收款员:"+操作人;
					ssa=jisuankg(ssa,32);
					PrintDirect.WritePrinter( hPrinter, ssa, ssa.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string ssq="";
					ssq="  前台号:"+前台编号;
					ssq=jisuankg(ssq,32);
					PrintDirect.WritePrinter( hPrinter, ssq, ssq.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string artic="--------------------------------";
					PrintDirect.WritePrinter( hPrinter, artic, artic.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string ssw="";
					ssw="品项名称    单价  数量    小计";
					ssw=jisuankg(ssw,32);
					PrintDirect.WritePrinter( hPrinter, ssw, ssw.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					adapter.SelectCommand.Parameters[0].Value=textBox1.Text; 
					da.Clear();
					adapter.Fill(da,"历史营业");

					DataTable tff = da.Tables["历史营业"];
			
					// Each item line is built as byte-aligned columns: name to 10 bytes,
					// right-aligned price ending at byte 16 and padded to 18, quantity padded to
					// 24, then right-aligned subtotal.
					foreach ( DataRow dr in tff.Rows)
					{
						string 返回零="";
						// Names are cut to five characters so they fit the 10-byte name column.
						if(dr["商品名称"].ToString().Length>5)
							返回零=dr["商品名称"].ToString().Substring(0,5);
						else
							返回零=dr["商品名称"].ToString();
						// Pads by bytes, not characters. Example: 可乐 is 4 bytes in a two-byte code
						// page, so 6 spaces are added to reach 10.
						返回零=jisuankg1(返回零,10);	
					
						string 返回零1="";
						// Right-aligns the price in six columns; a price of six or more characters
						// gets no leading spaces.
						for(int i=0;i<6-dr["单价"].ToString().Length;i++)
						{
							返回零1=返回零1+" ";
						}
						返回零=返回零+返回零1+dr["单价"].ToString();
				
						返回零=jisuankg1(返回零,18);
						返回零=返回零+dr["数量"].ToString();
						// Continuing the example, price "3.50" gets two spaces (16 bytes), padding
						// to 18, quantity "2" (19 bytes), padding to 24, then "  7.00" ends the
						// row at 30 bytes.
						返回零=jisuankg1(返回零,24);
					
						string 返回零2="";
						for(int i=0;i<6-dr["小计"].ToString().Length;i++)
						{
							返回零2=返回零2+" ";
						}
					
						返回零=返回零+返回零2+dr["小计"].ToString();
						返回零=jisuankg(返回零,32);

						PrintDirect.WritePrinter( hPrinter, 返回零, 返回零.Length,ref pcWritten );
						PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );
					}
				
					PrintDirect.WritePrinter( hPrinter, artic, artic.Length,ref pcWritten );

					string yhksf="";
					yhksf="会员:"+会员.ToString();
					// Each summary row puts the first field in a fixed-width left half (13 here,
					// 14 below) and the second after it, then pads the row to 32.
					yhksf=jisuankg(yhksf,13);
					yhksf=yhksf+"折扣:"+折扣;
					yhksf=jisuankg(yhksf,32);

					PrintDirect.WritePrinter( hPrinter, yhksf, yhksf.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string sww="";
					sww="应付:"+消费金额;
					sww=jisuankg(sww,14);
					sww=sww+"实付:"+总金额;
					sww=jisuankg(sww,32);
					PrintDirect.WritePrinter( hPrinter, sww, sww.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string sje="";
					sje="抹零:"+抹零金额;
					sje=jisuankg(sje,14);
					sje=sje+"找零:"+zl.ToString("0.00");
					sje=jisuankg(sje,32);
					PrintDirect.WritePrinter( hPrinter, sje, sje.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					string sj="";
					sj="现金:"+现金收款;
					sj=jisuankg(sj,14);
					sj=sj+"储值卡:"+卡收款;
					sj=jisuankg(sj,32);
					PrintDirect.WritePrinter( hPrinter, sj, sj.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					// Optional rows are printed only when at least one of their amounts does not
					// format as 0.00.
					if(现金券!="0.00" || 信用卡!="0.00")
					{
						string zs2="";
						zs2="票券:"+现金券;
						zs2=jisuankg(zs2,14);
						zs2=zs2+"信用卡:"+信用卡;
						zs2=jisuankg(zs2,32);
						PrintDirect.WritePrinter( hPrinter, zs2, zs2.Length,ref pcWritten );
						PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );
					}
					
					if(经理签单!="0.00" || 记账消费!="0.00")
					{
						string zs3="";
						zs3="签单:"+经理签单;
						zs3=jisuankg(zs3,14);
						zs3=zs3+"记帐:"+记账消费;
						zs3=jisuankg(zs3,32);
						PrintDirect.WritePrinter( hPrinter, zs3, zs3.Length,ref pcWritten );
						PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );
					}
					
					if(其它方式!="0.00")
					{
						string zs4="";
						zs4="其它:"+其它方式;
						zs4=jisuankg(zs4,32);
						PrintDirect.WritePrinter( hPrinter, zs4, zs4.Length,ref pcWritten );
						PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );
					}

					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );

					string ss3="";
					ss3="电  话:"+联系电话.ToString();
					ss3=jisuankg(ss3,32);
					PrintDirect.WritePrinter( hPrinter, ss3, System.Text.Encoding.Default.GetBytes(ss3).Length,ref pcWritten );

					string ss4="";
					ss4="地  址:"+公司地址.ToString();
					ss4=jisuankg(ss4,32);
					PrintDirect.WritePrinter( hPrinter, ss4, System.Text.Encoding.Default.GetBytes(ss4).Length,ref pcWritten );

					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					PrintDirect.WritePrinter( hPrinter, 空格, 空格.Length,ref pcWritten );
					PrintDirect.WritePrinter( hPrinter, sCR, sCR.Length,ref pcWritten );

					// End the page and document before closing the handle so the spooler finishes
					// the job.
					PrintDirect.EndPagePrinter(hPrinter);
					PrintDirect.EndDocPrinter(hPrinter);
					PrintDirect.ClosePrinter(hPrinter);
				}
				else//用报表方法打印
				{
					// The report path gets the same values as the raw layout, already formatted as
					// two-decimal strings.
					Form报表结帐 BB1 =new Form报表结帐();
					BB1.conn =this.conn;
					BB1.gsmc=this.gsmc;
					BB1.qtbh=前台编号;
					BB1.lsh=this.textBox1.Text;
					// The report's ID is the bill's recorded operator, not this form's ID.
					BB1.ID=操作人;
					BB1.xjfk=现金收款;
					BB1.czkfk=卡收款;
					BB1.jzxffk=记账消费;
					BB1.jlqdfk=经理签单;
					BB1.xjjfk=现金券;
					BB1.xykfk=信用卡;
					BB1.qtfsfk=其它方式;
					BB1.xszk=折扣;
					BB1.mlje=抹零金额;
					BB1.yjhj=消费金额;
					BB1.zlje=zl.ToString("0.00");
					BB1.yfje=总金额;
					BB1.hyxf=会员;
					BB1.dhhm=联系电话;
					BB1.txdz=公司地址;
					BB1.Hide();
					// Modal, so the print log below is written only after the report form closes.
					BB1.ShowDialog();
				}

				//记录系统日志
				string strsql="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
				// Logged after either print path; the message names this form's ID as the
				// operator.
				System.Data.SqlClient.SqlCommand aphstr = new System.Data.SqlClient.SqlCommand();
				aphstr.CommandText = strsql;
				aphstr.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date));
				aphstr.Parameters.Add(new SqlParameter("@系统日志","历史结帐单据打印。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID));
				aphstr.Connection=conn;
				conn.Open();
				aphstr.ExecuteNonQuery();
				conn.Close();
			}
		}

		/// <summary>
		/// Appends spaces until the string has n characters; a string already n or longer is
		/// returned unchanged. Example: "abc" with n = 5 gives "abc  ".
		/// </summary>
		public string jisuankg(string st1,int n)	//字符串空格补齐
		{
			int ss1=0;
			string ss3="";
			ss1=n-(st1.Length) ;
			for (int i=0;i <ss1;i++)
				ss3+=" ";
			string ss2=st1+ss3;
			return ss2;
		}
		public string jisuankg1(string st1,int n)	//字符串空格补齐
		{
			int ss1=0;
			string ss3="";
			int ss5=st1.Length;
			// Counts bytes in the default code page, so double-byte characters use two columns
			// each when aligning fixed-width printer output.
			byte[] ss6=System.Text.Encoding.Default.GetBytes(st1);
			ss5=ss6.Length ;
			ss1=n-ss5;
			for (int i=0;i <ss1;i++)
				ss3+=" ";
			string ss2=st1+ss3;
			return ss2;
		}
	}
}
