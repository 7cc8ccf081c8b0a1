/*
 * Adds item lines to the open bill of one front desk, inserting each line into 营业 as soon as it is
 * confirmed. Load lists every item in 数量商品 and sets the session start dt. Typing in the code box
 * filters that list, first by code prefix and then by alias. Enter then moves through quantity,
 * technician (with a check for the technician's reservations today) and assistant, and Enter in
 * the assistant box checks the inputs, inserts the line, writes 系统日志 and reloads listView2 with
 * the lines added since dt. conn is opened and closed around each command, and da is shared by the
 * item lookups and the staff lookup. OK marks the desk in use and refreshes the parent form f1,
 * while Cancel deletes the session's lines.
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
	/// Adds lines to the open bill of desk qtbh. Each line is inserted into 营业 as soon as it is
	/// entered. OK only marks the desk in use and refreshes the parent form, and Cancel deletes the
	/// lines added in this session.
	/// </summary>
	public class Form加单 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.TextBox txtno;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtnum;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Every handler opens and closes conn around each command, so it must be closed between
		/// events, because Open on an open connection throws. It must be assigned before Load,
		/// which builds adapter and adapter1 on it.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;//数据库连接变量
		public System.Data.SqlClient.SqlDataAdapter adapter;//查找数据集变量
		public System.Data.SqlClient.SqlDataAdapter adapter1;//查找营业记录数据集变量
		public System.Data.SqlClient.SqlDataAdapter adapter2;//查找员工信息数据集变量
		public System.Data.SqlClient.SqlDataAdapter adapter3;//按别名查找商品数据集变量
		/// <summary>
		/// da holds the 数量商品 rows behind listView1 and, for a while during the assistant-box
		/// handler, the 员工信息 rows. da1 holds the 营业 rows shown in listView2.
		/// </summary>
		private System.Data.DataSet da;
		private System.Data.DataSet da1;
       
		public string ID;//记录用户姓名
		public string qtbh;//前台编号

		/// <summary>
		/// "否" means not requested. Any other value marks the next inserted line and colours it
		/// red.
		/// </summary>
		public string dianke1="否";
        /// <summary>
        /// Reset to "否" after each inserted line, together with dianke1, xingbie and nianling. The
        /// last two are written to 性别 and 年龄 and start empty.
        /// </summary>
        public string dianke2 = "否";
		public string xingbie = "";
		public string nianling = "";

		public string bmmc;//加单部门
		/// <summary>
		/// Only spmc, jldw, hyj, xj and sfzk are assigned here, each from the chosen item row just
		/// before an insert. xj holds the item's 零售价 text, and the subtotal is computed separately
		/// as xj × quantity.
		/// </summary>
		public string spbh="",spmc="",jldw="",dj="",hyj="",sl="",xj="",hyxj="";
		public string sfzk="";

		public DateTime dt;//加单开始时间
		public decimal zcd=0;//钟长度

		/// <summary>
		/// Must be set before OK is pressed, since btnok_Click refreshes this form's lists and
		/// status.
		/// </summary>
		public Form前台营业 f1;
		private System.Windows.Forms.Button btnok;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader16;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;

		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txt技师编号;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txt助理编号;
		private System.ComponentModel.IContainer components;

		public Form加单()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form加单));
			this.btnok = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader16 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txt技师编号 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txt助理编号 = new System.Windows.Forms.TextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.txtno = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtnum = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnok
			// 
			this.btnok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnok.Image = ((System.Drawing.Image)(resources.GetObject("btnok.Image")));
			this.btnok.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnok.Location = new System.Drawing.Point(456, 376);
			this.btnok.Name = "btnok";
			this.btnok.Size = new System.Drawing.Size(73, 32);
			this.btnok.TabIndex = 81;
			this.btnok.Text = "确定 &O";
			this.btnok.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// btncancel
			// 
			this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
			this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel.Location = new System.Drawing.Point(544, 376);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(73, 32);
			this.btncancel.TabIndex = 82;
			this.btncancel.Text = "取消 &C";
			this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Lavender;
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(384, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(296, 328);
			this.label7.TabIndex = 83;
			// 
			// listView2
			// 
			this.listView2.BackColor = System.Drawing.SystemColors.Info;
			this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader3,
																						this.columnHeader4,
																						this.columnHeader8,
																						this.columnHeader16,
																						this.columnHeader12});
			this.listView2.FullRowSelect = true;
			this.listView2.GridLines = true;
			this.listView2.Location = new System.Drawing.Point(384, 80);
			this.listView2.MultiSelect = false;
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(296, 264);
			this.listView2.TabIndex = 84;
			this.listView2.View = System.Windows.Forms.View.Details;
			this.listView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView2_KeyDown);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "商品名称";
			this.columnHeader3.Width = 110;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "数量";
			this.columnHeader4.Width = 63;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "单位";
			this.columnHeader8.Width = 51;
			// 
			// columnHeader16
			// 
			this.columnHeader16.Text = "操作人";
			this.columnHeader16.Width = 70;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "开始时间";
			this.columnHeader12.Width = 0;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Lavender;
			this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label3.Location = new System.Drawing.Point(456, 27);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 24);
			this.label3.TabIndex = 85;
			this.label3.Text = "消费加单";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Lavender;
			this.label4.Location = new System.Drawing.Point(392, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 86;
			this.label4.Text = "前台编号：";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Lavender;
			this.label5.Location = new System.Drawing.Point(496, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(184, 16);
			this.label5.TabIndex = 87;
			this.label5.Text = "时间：";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(341, 176);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 88;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(341, 206);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.TabIndex = 88;
			this.pictureBox2.TabStop = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 402);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 71;
			this.label6.Text = "技师编号：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txt技师编号
			// 
			this.txt技师编号.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt技师编号.Location = new System.Drawing.Point(80, 397);
			this.txt技师编号.Name = "txt技师编号";
			this.txt技师编号.Size = new System.Drawing.Size(90, 21);
			this.txt技师编号.TabIndex = 89;
			this.txt技师编号.Text = "";
			this.txt技师编号.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt技师编号_KeyDown);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(184, 402);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 90;
			this.label8.Text = "助理编号：";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txt助理编号
			// 
			this.txt助理编号.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt助理编号.Location = new System.Drawing.Point(264, 397);
			this.txt助理编号.Name = "txt助理编号";
			this.txt助理编号.Size = new System.Drawing.Size(66, 21);
			this.txt助理编号.TabIndex = 91;
			this.txt助理编号.Text = "";
			this.txt助理编号.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt助理编号_KeyDown);
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.SystemColors.Info;
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader5,
																						this.columnHeader6,
																						this.columnHeader7,
																						this.columnHeader9,
																						this.columnHeader10,
																						this.columnHeader11});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(17, 16);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(312, 328);
			this.listView1.TabIndex = 80;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "商品编号";
			this.columnHeader1.Width = 70;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "商品名称";
			this.columnHeader2.Width = 135;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "单位";
			this.columnHeader5.Width = 45;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "零售价";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "会员价";
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "是否折扣";
			this.columnHeader9.Width = 0;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "钟长度";
			this.columnHeader10.Width = 0;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "商品分类";
			// 
			// txtno
			// 
			this.txtno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtno.Location = new System.Drawing.Point(80, 365);
			this.txtno.Name = "txtno";
			this.txtno.Size = new System.Drawing.Size(90, 21);
			this.txtno.TabIndex = 71;
			this.txtno.Text = "";
			this.txtno.TextChanged += new System.EventHandler(this.txtno_TextChanged);
			this.txtno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtno_KeyDown);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 369);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 71;
			this.label1.Text = "编号别名：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtnum
			// 
			this.txtnum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtnum.Location = new System.Drawing.Point(264, 365);
			this.txtnum.Name = "txtnum";
			this.txtnum.Size = new System.Drawing.Size(66, 21);
			this.txtnum.TabIndex = 72;
			this.txtnum.Text = "";
			this.txtnum.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtnum_KeyDown);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(184, 369);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 71;
			this.label2.Text = "数    量：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			// Form加单
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btncancel;
			this.ClientSize = new System.Drawing.Size(698, 439);
			this.Controls.Add(this.txt助理编号);
			this.Controls.Add(this.txt技师编号);
			this.Controls.Add(this.txtno);
			this.Controls.Add(this.txtnum);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.listView2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.btnok);
			this.Controls.Add(this.btncancel);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.label6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form加单";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "消费加单    F1操作帮助    F8结束加单   F6指名   F9取消指名    Esc取消";
			this.Load += new System.EventHandler(this.Form加单_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form加单_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void txtno_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every keystroke and matches codes that start with the typed text, e.g. "A1"
			// finds "A1" and "A10".
			adapter.SelectCommand.Parameters[0].Value=txtno.Text+"%";
			// adapter is created in Load, so this handler depends on Load having run before any
			// text is typed.
			conn.Open();
			// Clearing the whole DataSet also drops any 员工信息 table left by the assistant-box
			// handler, so only the fresh 数量商品 rows are read below.
			da.Clear();
			adapter.Fill(da,"数量商品");
			conn.Close();
			listView1.Items.Clear();
            System.Data.DataTable myda = da.Tables["数量商品"];
			listView1.BeginUpdate();
			foreach(System.Data.DataRow dr in myda.Rows)
			{
				ListViewItem item1 = new ListViewItem();
				item1.Text=dr["商品编号"].ToString();
				item1.SubItems.Add(dr["商品名称"].ToString());
				item1.SubItems.Add(dr["计量单位"].ToString());
				item1.SubItems.Add(dr["零售价"].ToString());
				item1.SubItems.Add(dr["会员价"].ToString());
				item1.SubItems.Add(dr["是否参与折扣"].ToString());
				item1.SubItems.Add(dr["钟长度"].ToString());
				item1.SubItems.Add(dr["商品分类"].ToString());
				listView1.Items.Add(item1);
                
			}
			listView1.EndUpdate();

			// Falls back to an alias prefix match only when no code matches.
			if(listView1.Items.Count==0)
			{
				// A new adapter is created on each fallback. No Open is called here because Fill
				// opens and closes the connection itself when it is closed, and conn was closed
				// above.
				adapter3=new SqlDataAdapter("SELECT * FROM 数量商品 WHERE 别名 LIKE @别名",conn);
				adapter3.SelectCommand.Parameters.Add(new SqlParameter("@别名",SqlDbType.VarChar,50,"别名"));
				adapter3.SelectCommand.Parameters[0].Value=txtno.Text+"%";
				// The empty result of the code search is discarded, and the alias results fill the
				// same table name, so the loop below reads only alias matches.
				da.Clear();
				adapter3.Fill(da,"数量商品");
				listView1.Items.Clear();
				System.Data.DataTable myda3 = da.Tables["数量商品"];
				listView1.BeginUpdate();
				foreach(System.Data.DataRow dr33 in myda3.Rows)
				{
					ListViewItem item33 = new ListViewItem();
					item33.Text=dr33["商品编号"].ToString();
					item33.SubItems.Add(dr33["商品名称"].ToString());
					item33.SubItems.Add(dr33["计量单位"].ToString());
					item33.SubItems.Add(dr33["零售价"].ToString());
					item33.SubItems.Add(dr33["会员价"].ToString());
					item33.SubItems.Add(dr33["是否参与折扣"].ToString());
					item33.SubItems.Add(dr33["钟长度"].ToString());
					item33.SubItems.Add(dr33["商品分类"].ToString());
					listView1.Items.Add(item33);
                    							
				}
				listView1.EndUpdate();
			}
		}

		private void Form加单_Load(object sender, System.EventArgs e)
		{
			// qtbh must be set by the caller before the form is shown, since it is read only here,
			// in the queries and in the insert.
			label4.Text="前台编号："+qtbh;
			timer1.Start();
			// Session start. The lines listed, and the lines deleted on cancel, are those for this
			// desk with 开始时间 later than this moment.
			dt=System.DateTime.Now;//取出加单开始时间

			//先加载商品数据
			adapter=new SqlDataAdapter("SELECT * FROM 数量商品 WHERE 商品编号 LIKE @商品编号",conn);
			// With Size 10 a longer value is cut to 10 characters, so a typed prefix of more than
			// 9 characters loses its trailing "%" wildcard.
			adapter.SelectCommand.Parameters.Add(new SqlParameter("@商品编号",SqlDbType.VarChar,10,"商品编号"));
			// "%" alone matches every code, so all items are listed.
			adapter.SelectCommand.Parameters[0].Value="%";
			conn.Open();
			da.Clear();
			adapter.Fill(da,"数量商品");
			conn.Close();
			listView1.Items.Clear();
            System.Data.DataTable myda = da.Tables["数量商品"];
			listView1.BeginUpdate();
			foreach(System.Data.DataRow dr in myda.Rows)
			{
				ListViewItem item1 = new ListViewItem();
				item1.Text=dr["商品编号"].ToString();
				item1.SubItems.Add(dr["商品名称"].ToString());
				item1.SubItems.Add(dr["计量单位"].ToString());
				item1.SubItems.Add(dr["零售价"].ToString());
				item1.SubItems.Add(dr["会员价"].ToString());
				item1.SubItems.Add(dr["是否参与折扣"].ToString());
				item1.SubItems.Add(dr["钟长度"].ToString());
				item1.SubItems.Add(dr["商品分类"].ToString());
				listView1.Items.Add(item1);
			}
			listView1.EndUpdate();

			//查找营业记录数据集
			adapter1=new SqlDataAdapter("SELECT * FROM 营业 WHERE 前台编号=@前台编号 AND 开始时间>@开始时间",conn);
			// Only the parameters are declared here. Their values, qtbh and dt, are set just
			// before each Fill, in the Delete key handler and after each insert.
			adapter1.SelectCommand.Parameters.Add(new SqlParameter("@前台编号",SqlDbType.VarChar,10,"前台编号"));
			adapter1.SelectCommand.Parameters.Add(new SqlParameter("@开始时间",SqlDbType.DateTime,8,"开始时间"));
		}

		/// <summary>
		/// KeyPreview is not set, so this handler only sees keys when the form itself has focus.
		/// Each control handler repeats the shortcuts so they work from any field.
		/// </summary>
		private void Form加单_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// F3 and F4 only select the first row. They do not move focus, unlike the same keys in
			// the control handlers.
			if(e.KeyCode==Keys.F3 && listView1.Items.Count>0)
			{
				listView1.Items[0].Selected=true;//默认选择列表里的第一项
			}
			if(e.KeyCode==Keys.F4 && listView2.Items.Count>0)
			{
				listView2.Items[0].Selected=true;//默认选择列表里的第一项
			}
			if(e.KeyCode==Keys.F2)
			{
				txtno.Focus();
				txtno.SelectAll();
			}
			// Show is not modal, so each F1 press opens another help window.
			if(e.KeyCode==Keys.F1)
			{
				Form加单帮助 frmbz = new Form加单帮助();
				frmbz.Show();
			}
			// F8 is ignored while no lines exist, whereas clicking OK in that state shows a
			// message.
			if(e.KeyCode==Keys.F8 && listView2.Items.Count>0)
			{
				btnok.PerformClick();
			}
			if(e.KeyCode==Keys.F6)
			{
				F6keydown();
			}
			if(e.KeyCode==Keys.F9)
			{
				F9keydown();
			}

		}

		/// <summary>
		/// Every handler in this file tests each key separately rather than with else-if. A key
		/// therefore runs each block whose test it passes.
		/// </summary>
		private void listView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter && listView1.SelectedItems.Count>0)
			{
				// Assigning the code raises txtno_TextChanged, which refilters listView1 to codes
				// starting with it. For example, choosing "A1" also keeps "A10" listed.
				txtno.Text=listView1.SelectedItems[0].Text;
				txtnum.Enabled=true;
				txtnum.Focus();
				txtnum.Text="1";
				txtnum.SelectAll();
			}
			if(e.KeyCode==Keys.F3 && listView1.Items.Count>0)
			{
				listView1.Items[0].Selected=true;//默认选择列表里的第一项
			}
			// Right arrow also moves to the added-lines list, so it cannot move within the row
			// here.
			if(e.KeyCode==Keys.F4 || e.KeyCode==Keys.Right)
			{
				listView2.Focus();
				if(listView2.Items.Count>0)
				{
					listView2.Items[0].Selected=true;//默认选择列表里的第一项
				}
			}
			if(e.KeyCode==Keys.F2)
			{
				txtno.Focus();
				txtno.SelectAll();
			}
			if(e.KeyCode==Keys.F1)
			{
				Form加单帮助 frmbz = new Form加单帮助();
				frmbz.Show();
			}
			if(e.KeyCode==Keys.F8 && listView2.Items.Count>0)
			{
				btnok.PerformClick();
			}
			if(e.KeyCode==Keys.F6)
			{
				F6keydown();
			}
			if(e.KeyCode==Keys.F9)
			{
				F9keydown();
			}
		}

		private void txtnum_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter only moves on. The quantity is checked when Enter is pressed in the assistant
			// box.
			if(e.KeyCode==Keys.Enter)
			{
				txt技师编号.Focus();
				txt技师编号.SelectAll();
			}
			if(e.KeyCode==Keys.F8 && listView2.Items.Count>0)
			{
				btnok.PerformClick();
			}
			if(e.KeyCode==Keys.F6)
			{
				F6keydown();
			}
			if(e.KeyCode==Keys.F9)
			{
				F9keydown();
			}
		}

		/// <summary>
		/// The button is also the form's CancelButton, so Esc runs this handler. Only rows for this
		/// desk that are newer than dt are deleted.
		/// </summary>
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			//先删除已加单记录
			if(listView2.Items.Count>0)
			{
				SqlCommand cmd;
				cmd=conn.CreateCommand();
				// Removes every line added since the dialog opened. Lines already on the bill
				// before it are kept because their start time is not later than dt.
				cmd.CommandText="DELETE FROM 营业 WHERE 前台编号=@前台编号 AND 开始时间>@开始时间";
				cmd.Parameters.Add(new SqlParameter("@前台编号",SqlDbType.VarChar,10,"前台编号"));
				cmd.Parameters.Add(new SqlParameter("@开始时间",SqlDbType.DateTime,9,"开始时间"));
				cmd.Parameters[0].Value=qtbh;
				cmd.Parameters[1].Value=dt;
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			// Any lines already deleted one by one with the Delete key stay deleted.
			this.Close();
		}

		private void listView2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Delete && listView2.SelectedItems.Count>0)
			{
				//删除加单内容
				SqlCommand cmd5;
				cmd5=conn.CreateCommand();
				// Rows are matched on desk and whole-second start time. Two lines inserted in the
				// same second would both be deleted.
				cmd5.CommandText="DELETE FROM 营业 WHERE 前台编号=@前台编号 AND 开始时间=@开始时间";
				cmd5.Parameters.Add(new SqlParameter("@前台编号",SqlDbType.VarChar,10,"前台编号"));
				cmd5.Parameters.Add(new SqlParameter("@开始时间",SqlDbType.DateTime,9,"开始时间"));
				cmd5.Parameters[0].Value=qtbh;
				// The hidden fifth column (width 0) holds the line's start time, and it is the key
				// used to delete this single line of the bill.
				cmd5.Parameters[1].Value=Convert.ToDateTime(listView2.SelectedItems[0].SubItems[4].Text);
				conn.Open();
				cmd5.ExecuteNonQuery();
				conn.Close();

				// The list is rebuilt from the database rather than by removing one item, so it
				// always shows what remains after dt.
				adapter1.SelectCommand.Parameters[0].Value=qtbh;
				adapter1.SelectCommand.Parameters[1].Value=dt;
				conn.Open();
				da1.Clear();
				adapter1.Fill(da1,"营业");
				conn.Close();
				listView2.Items.Clear();
                System.Data.DataTable myda1 = da1.Tables["营业"];
				listView2.BeginUpdate();
				foreach(System.Data.DataRow dr1 in myda1.Rows)
				{
					ListViewItem item2 = new ListViewItem();
					item2.Text=dr1["商品名称"].ToString();
					item2.SubItems.Add(dr1["数量"].ToString());
					item2.SubItems.Add(dr1["计量单位"].ToString());
					item2.SubItems.Add(dr1["操作人"].ToString());
					item2.SubItems.Add(dr1["开始时间"].ToString());
					listView2.Items.Add(item2);
				}
				listView2.EndUpdate();

				// Reselecting the first row lets Delete be pressed again at once, without needing
				// the mouse.
				if(listView2.Items.Count>0)
				{
					listView2.Items[0].Selected=true;
				}
			}
			// Left arrow returns to the item list, mirroring Right in listView1.
			if(e.KeyCode==Keys.F3 || e.KeyCode==Keys.Left)
			{
				listView1.Focus();
				if(listView1.Items.Count>0)
				{
					listView1.Items[0].Selected=true;//默认选择列表里的第一项
				}
			}
			if(e.KeyCode==Keys.F4 && listView2.Items.Count>0)
			{
				listView2.Items[0].Selected=true;//默认选择列表里的第一项
			}
			if(e.KeyCode==Keys.F2)
			{
				txtno.Focus();
				txtno.SelectAll();
			}
			if(e.KeyCode==Keys.F1)
			{
				Form加单帮助 frmbz = new Form加单帮助();
				frmbz.Show();
			}
			if(e.KeyCode==Keys.F8 && listView2.Items.Count>0)
			{
				btnok.PerformClick();
			}
			if(e.KeyCode==Keys.F6)
			{
				F6keydown();
			}
			if(e.KeyCode==Keys.F9)
			{
				F9keydown();
			}
		}

		/// <summary>
		/// OK requires at least one added line. It changes only the desk status and the parent's
		/// views, because the lines are already in 营业.
		/// </summary>
		private void btnok_Click(object sender, System.EventArgs e)
		{
			// Nothing is inserted here, because the lines were saved as they were entered.
			if(listView2.Items.Count>0)
			{
				//更新前台信息数据库
				SqlCommand cmd;
				cmd=conn.CreateCommand();
					
				// 编号 in 前台信息 is matched against qtbh, the same desk number used in every 营业 query
				// here.
				cmd.CommandText="UPDATE 前台信息 SET 状态='使用' WHERE 编号=@编号";

				cmd.Parameters.Add(new SqlParameter("@编号",SqlDbType.VarChar,10,"编号"));
				cmd.Parameters[0].Value=qtbh;
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				//写入改变后的前台信息的状态
				f1.textBox2.Text="使用";

				//更新结账表中对应项目
				f1.sxlistView2();
				
				// The parent's 营业 adapter is pointed at this desk before its DataSet is refilled,
				// so the parent's lists pick up the new lines.
				f1.adapter2.SelectCommand.Parameters[0].Value=qtbh;

				f1.da2.Clear();
				f1.adapter2.Fill(f1.da2,"营业");

				//计算消费总金额
				f1.sxlistView1();

				this.Close();
				
			}
			else
			{
				// The dialog stays open, so the user can still add lines or press Esc.
				System.Windows.Forms.MessageBox.Show(null, "没有加单信息！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void txtno_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				// With exactly one match, Enter takes that item's code, so a code prefix or an
				// alias resolves to the full code.
				if(txtno.Text!="" && listView1.Items.Count==1)
				{
					txtno.Text = listView1.Items[0].Text;
					txtnum.Text="1";
					txtnum.Focus();
					txtnum.SelectAll();
				}
				else
				{
					// This reloads all items only to test for an exact code. listView1 keeps its
					// filtered rows, since only da is refilled.
					adapter.SelectCommand.Parameters[0].Value="%";
					conn.Open();
					da.Clear();
					adapter.Fill(da,"数量商品");
					conn.Close();

                    System.Data.DataTable myda = da.Tables["数量商品"];
					// A code counts only on a full, case-sensitive string match. A prefix such as
					// "A" is rejected when several items match it.
					bool valid=false;
					foreach(System.Data.DataRow dr in myda.Rows)
					{
						if(dr["商品编号"].ToString()==txtno.Text)
						{
							valid=true;//点确定时判断商品编号是否有效
							break;
						}
					}
					if(valid==true)
					{
						txtnum.Enabled=true;
						txtnum.Text="1";
						txtnum.Focus();
						txtnum.SelectAll();
					}
					else if(valid==false)
					{
						System.Windows.Forms.MessageBox.Show(null, "没有该编号的商品！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txtno.Focus();
					}
				}
			}
			// Up arrow also leaves the code box for the item list.
			if(e.KeyCode==Keys.F3 || e.KeyCode==Keys.Up)
			{
				listView1.Focus();
				if(listView1.Items.Count>0)
				{
					listView1.Items[0].Selected=true;//默认选择列表里的第一项
				}
			}
			if(e.KeyCode==Keys.F4)
			{
				listView2.Focus();
				if(listView2.Items.Count>0)
				{
					listView2.Items[0].Selected=true;//默认选择列表里的第一项
				}
			}
			if(e.KeyCode==Keys.F1)
			{
				Form加单帮助 frmbz = new Form加单帮助();
				frmbz.Show();
			}
			if(e.KeyCode==Keys.F8 && listView2.Items.Count>0)
			{
				btnok.PerformClick();
			}
			if(e.KeyCode==Keys.F6)
			{
				F6keydown();
			}
			if(e.KeyCode==Keys.F9)
			{
				F9keydown();
			}
		}

		/// <summary>
		/// The timer is enabled in the designer and started again in Load, and it ticks every 1000
		/// ms to redraw the clock label.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// This local shadows the field dt. The field holds the session start and must not
			// change while the dialog is open.
			DateTime dt = System.DateTime.Now;
			label5.Text="时间："+dt.ToLongDateString()+" "+dt.ToLongTimeString();
		}

		private void txt技师编号_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if (e.KeyCode == Keys.Enter)
            {
                //首先判断该技师当天是否有顾客预约，有则提示
                string cs = System.DateTime.Now.ToShortDateString() + " 00:00:00";
                // The day bounds are built as text from today's short date and parsed back, e.g.
                // today 00:00:00 to 23:59:59. BETWEEN includes both ends.
                string ds = System.DateTime.Now.ToShortDateString() + " 23:59:59";
                SqlCommand cmd2;
                cmd2 = conn.CreateCommand();
                cmd2.CommandText = "SELECT COUNT(*) FROM 预约 WHERE 员工编号=@员工编号 AND 预约时间 BETWEEN @时间1 AND @时间2 AND 状态='预约'";
                // With Size 4, a longer technician number is sent cut to 4 characters.
                cmd2.Parameters.Add(new SqlParameter("@员工编号", SqlDbType.VarChar, 4, "员工编号"));
                cmd2.Parameters.Add(new SqlParameter("@时间1", SqlDbType.DateTime, 8, "预约时间"));
                cmd2.Parameters.Add(new SqlParameter("@时间2", SqlDbType.DateTime, 8, "预约时间"));
                cmd2.Parameters[0].Value = txt技师编号.Text;
                cmd2.Parameters[1].Value = Convert.ToDateTime(cs);
                cmd2.Parameters[2].Value = Convert.ToDateTime(ds);
                conn.Open();
                // COUNT(*) returns an int, so the cast holds. A blank technician number is still
                // queried, with "".
                int daynum = (int)cmd2.ExecuteScalar();
                conn.Close();

                // Only reservations still in 状态 '预约' count, so completed or cancelled ones do not
                // trigger the prompt.
                if (daynum > 0)
                {
                    DialogResult dialogResult = MessageBox.Show("该技师今日有顾客预约，确实要继续加单吗？", "加单确认",
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    // On Cancel, focus stays in the technician box.
                    if (dialogResult == DialogResult.OK)
                    {
                        txt助理编号.Focus();
                        txt助理编号.SelectAll();
                    }
                }
                else
                {
                    txt助理编号.Focus();
                    txt助理编号.SelectAll();
                }
            }
            if (e.KeyCode == Keys.F8 && listView2.Items.Count > 0)
            {
                btnok.PerformClick();
            }
            if (e.KeyCode == Keys.F6)
            {
                F6keydown();
            }
            if (e.KeyCode == Keys.F9)
            {
                F9keydown();
            }	
		}

		private void txt助理编号_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.F8 && listView2.Items.Count>0)
			{
				btnok.PerformClick();
			}
			if(e.KeyCode==Keys.F6)
			{
				F6keydown();
			}

			//提成系数
			byte ticheng1 = 0;
			byte ticheng2 = 0;
			//商品提成金额
			decimal sptcje = 0;
			
            // b1 records that the quantity parses, b4 that the item code exists, b5 that the
            // technician exists and b6 that the assistant exists.
            bool b1 = false, b4 = false, b5 = false, b6 = false;
            try
            {
                // Only tests that the quantity parses. An empty box throws FormatException and
                // counts as invalid.
                Convert.ToDecimal(txtnum.Text);
                b1 = true;
            }
            catch
            {
                b1 = false;
            }

            //判断商品是否存在
            adapter.SelectCommand.Parameters[0].Value = "%";
            da.Clear();
            // Fill opens and closes the connection itself when it is closed, so no Open is needed.
            // These lookups run on every key press in this box, not only on Enter.
            adapter.Fill(da, "数量商品");
            System.Data.DataTable mydata3 = da.Tables["数量商品"];
            foreach (System.Data.DataRow dr3 in mydata3.Rows)
            {
                if (dr3["商品编号"].ToString() == txtno.Text)
                {
                    b4 = true;//点确定时判断商品编号是否有效
                    // 提成金额 must hold a number. A null value becomes "" and Convert.ToDecimal
                    // throws.
                    sptcje = Convert.ToDecimal(dr3["提成金额"].ToString());
                    break;
                }
            }

			//首先计算员工提成系数
			adapter2=new SqlDataAdapter("SELECT 员工编号,提成系数 FROM 员工信息",conn);
			// da is shared, so clearing it also empties the 数量商品 table loaded above. The item
			// table must be filled again before the insert reads it.
			da.Clear();
			// The staff rows replace the item rows in da, so the item table must be loaded again
			// before it is read for the insert.
			adapter2.Fill(da,"员工信息");
            System.Data.DataTable mydata1 = da.Tables["员工信息"];
			// The loop has no break and tests both numbers on each row. If technician and
			// assistant share one number, both coefficients come from that row.
			foreach(System.Data.DataRow dr1 in mydata1.Rows)
			{
				if(dr1["员工编号"].ToString()==txt技师编号.Text)
				{
					// 提成系数 must be a whole number from 0 to 255 or Convert.ToByte throws. With a
					// blank or unmatched number the coefficient stays 0.
					ticheng1 = Convert.ToByte(dr1["提成系数"].ToString());
					b5 = true;//点确定时判断技师编号是否有效
				}
				if(dr1["员工编号"].ToString()==txt助理编号.Text)
				{
					ticheng2 = Convert.ToByte(dr1["提成系数"].ToString());
					b6 = true;//点确定时判断助理编号是否有效
				}
			}


			// Checks run in this order and stop at the first failure: quantity format, quantity
			// above 0, item code, technician, then assistant. A blank technician or assistant
			// number is accepted.
			if(e.KeyCode==Keys.Enter)
			{
				if(b1==false)
				{
					MessageBox.Show(null,"请输入合法格式的商品数量！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtnum.SelectAll();
				}
				else if(Convert.ToDecimal(txtnum.Text)<=0)
				{
					MessageBox.Show(null,"商品数量不能小于或等于0！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				else if(b4==false)
				{
					MessageBox.Show(null,"找不到该商品！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtno.SelectAll();
				}
				else if(b5==false && txt技师编号.Text.Trim()!="")
				{
					MessageBox.Show(null,"找不到该技师！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt技师编号.SelectAll();
				}
				else if(b6==false && txt助理编号.Text.Trim()!="")
				{
					MessageBox.Show(null,"找不到该助理！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt助理编号.SelectAll();
				}
				else
				{
					//取得商品的信息
					adapter.SelectCommand.Parameters[0].Value="%";
					// The items are fetched again because the staff query above cleared da.
					conn.Open();
					da.Clear();
					adapter.Fill(da,"数量商品");
					conn.Close();

					System.Data.DataTable mydata = da.Tables["数量商品"];
					// Rows.Find needs a primary key. The earlier check b4 found this code, so Find
					// is expected to return a row.
					mydata.PrimaryKey=new System.Data.DataColumn[]{mydata.Columns["商品编号"]};
					System.Data.DataRow datarow;
					datarow=mydata.Rows.Find(txtno.Text);

					spmc=datarow["商品名称"].ToString();
					xj=datarow["零售价"].ToString();
					hyj=datarow["会员价"].ToString();
					jldw=datarow["计量单位"].ToString();
					sfzk=datarow["是否参与折扣"].ToString();
					// A null 钟长度 throws here, since Convert.ToDecimal does not accept DBNull.
					zcd=Convert.ToDecimal(datarow["钟长度"]);

					txtnum.Focus();
					
					//开始插入记录数据库
					string str2;
					str2="INSERT INTO 营业(前台编号,单号,开始时间,商品编号,商品名称,计量单位,单价,会员价,数量,小计,会员小计,操作人,加单部门,折扣,即时折扣,现金收款,卡收款,记帐消费,经理签单,现金券,信用卡,其它方式,消费金额,应付金额,标记,钟长度,提成金额,技师编号,提成系数,助理编号,助理提成系数,助理提成金额,商品提成金额,点客1,点客2,性别,年龄,状态)";
					str2=str2+" VALUES (@前台编号,@单号,@开始时间,@商品编号,@商品名称,@计量单位,@单价,@会员价,@数量,@小计,@会员小计,@操作人,@加单部门,@折扣,@即时折扣,@现金收款,@卡收款,@记帐消费,@经理签单,@现金券,@信用卡,@其它方式,@消费金额,@应付金额,@标记,@钟长度,@提成金额,@技师编号,@提成系数,@助理编号,@助理提成系数,@助理提成金额,@商品提成金额,@点客1,@点客2,@性别,@年龄,@状态) ";
					SqlCommand sqlcom2 = new SqlCommand();
					sqlcom2.CommandText=str2;
					sqlcom2.Connection=conn;
					DateTime kssj=System.DateTime.Now;
					// Drop the fractional seconds. Listed lines show 开始时间 as text with whole
					// seconds, and Delete and F9 find the row again by parsing that text, so the
					// stored value must match it exactly. For example, 10:15:30.742 is stored as
					// 10:15:30.
					kssj=kssj.AddTicks(-(kssj.Ticks%TimeSpan.TicksPerSecond));
					// The quantity may be fractional, e.g. 1.5, and is stored as entered.
					decimal num=Convert.ToDecimal(txtnum.Text);
					// AddWithValue with a null value would send no value at all, so unset caller
					// strings become "".
					sqlcom2.Parameters.AddWithValue("@前台编号",qtbh??"");
					sqlcom2.Parameters.AddWithValue("@单号","");
					sqlcom2.Parameters.AddWithValue("@开始时间",kssj);
					sqlcom2.Parameters.AddWithValue("@商品编号",txtno.Text);
					sqlcom2.Parameters.AddWithValue("@商品名称",spmc);
					sqlcom2.Parameters.AddWithValue("@计量单位",jldw);
					// xj and hyj are the item's price strings, so an empty 零售价 or 会员价 makes
					// Convert.ToDecimal throw. 会员小计 works like 小计, e.g. 58 × 1.5 = 87.
					sqlcom2.Parameters.AddWithValue("@单价",Convert.ToDecimal(xj));
					sqlcom2.Parameters.AddWithValue("@会员价",Convert.ToDecimal(hyj));
					sqlcom2.Parameters.AddWithValue("@数量",num);
					// 小计 = 零售价 × 数量, e.g. 68 × 1.5 = 102. 会员小计 uses 会员价 the same way, and 消费金额
					// repeats 小计.
					sqlcom2.Parameters.AddWithValue("@小计",Convert.ToDecimal(xj)*num);
					sqlcom2.Parameters.AddWithValue("@会员小计",Convert.ToDecimal(hyj)*num);
					sqlcom2.Parameters.AddWithValue("@操作人",ID??"");
					sqlcom2.Parameters.AddWithValue("@加单部门",bmmc??"");
					sqlcom2.Parameters.AddWithValue("@折扣",sfzk);
					// The payment, discount and commission amount columns all start at 0. The bill
					// is stored with 状态 "未结帐".
					sqlcom2.Parameters.AddWithValue("@即时折扣",0);
					sqlcom2.Parameters.AddWithValue("@现金收款",0);
					sqlcom2.Parameters.AddWithValue("@卡收款",0);
					sqlcom2.Parameters.AddWithValue("@记帐消费",0);
					sqlcom2.Parameters.AddWithValue("@经理签单",0);
					sqlcom2.Parameters.AddWithValue("@现金券",0);
					sqlcom2.Parameters.AddWithValue("@信用卡",0);
					sqlcom2.Parameters.AddWithValue("@其它方式",0);
					sqlcom2.Parameters.AddWithValue("@消费金额",Convert.ToDecimal(xj)*num);
					sqlcom2.Parameters.AddWithValue("@应付金额",0);
					sqlcom2.Parameters.AddWithValue("@标记","否");
					sqlcom2.Parameters.AddWithValue("@钟长度",zcd);
					sqlcom2.Parameters.AddWithValue("@提成金额",0);
					sqlcom2.Parameters.AddWithValue("@技师编号",txt技师编号.Text);
					// The coefficients are the bytes found in 员工信息, or 0 for a blank or unmatched
					// number, and only the item's commission amount sptcje is computed here.
					sqlcom2.Parameters.AddWithValue("@提成系数",ticheng1);
					sqlcom2.Parameters.AddWithValue("@助理编号",txt助理编号.Text);
					sqlcom2.Parameters.AddWithValue("@助理提成系数",ticheng2);
					sqlcom2.Parameters.AddWithValue("@助理提成金额",0);
					sqlcom2.Parameters.AddWithValue("@商品提成金额",sptcje);
					sqlcom2.Parameters.AddWithValue("@点客1",dianke1??"");
					sqlcom2.Parameters.AddWithValue("@点客2",dianke2??"");
					sqlcom2.Parameters.AddWithValue("@性别",xingbie??"");
					sqlcom2.Parameters.AddWithValue("@年龄",nianling??"");
					sqlcom2.Parameters.AddWithValue("@状态","未结帐");
					conn.Open();
					sqlcom2.ExecuteNonQuery();
					conn.Close();

					//登记系统日志
					string newlog;
					// One log row is written per inserted line, after the 营业 insert succeeds.
					newlog="INSERT INTO 系统日志(时间,系统日志)"+" VALUES (@时间,@系统日志) ";
					SqlCommand sqlcom0 = new SqlCommand();
					sqlcom0.CommandText=newlog;
					sqlcom0.Connection=conn;
					// Date only. The full time is kept in the log text.
					sqlcom0.Parameters.AddWithValue("@时间",System.DateTime.Now.Date);
					// ID is appended without ??, so a null ID gives an empty name in the text.
					sqlcom0.Parameters.AddWithValue("@系统日志","前台加单。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					conn.Open();
					sqlcom0.ExecuteNonQuery();
					conn.Close();

					//刷新显示已加单商品的列表
					adapter1.SelectCommand.Parameters[0].Value=qtbh;
					// Shows only lines newer than the session start.
					adapter1.SelectCommand.Parameters[1].Value=dt;
					conn.Open();
					da1.Clear();
					adapter1.Fill(da1,"营业");
					conn.Close();
					listView2.Items.Clear();
                    System.Data.DataTable mydata5 = da1.Tables["营业"];
					listView2.BeginUpdate();
					foreach(System.Data.DataRow dr in mydata5.Rows)
					{
						ListViewItem item2 = new ListViewItem();
						item2.Text=dr["商品名称"].ToString();
						item2.SubItems.Add(dr["数量"].ToString());
						item2.SubItems.Add(dr["计量单位"].ToString());
						item2.SubItems.Add(dr["操作人"].ToString());
						item2.SubItems.Add(dr["开始时间"].ToString());
						listView2.Items.Add(item2);
					}
					listView2.EndUpdate();

					// Assumes the line just inserted is the last row returned. Red marks a line
					// with a requested technician.
					if(dianke1!="否" || dianke2!="否")
					{
						int lastc = listView2.Items.Count-1;
						listView2.Items[lastc].BackColor=Color.Red;
					}

					//刷新显示商品的列表
					adapter.SelectCommand.Parameters[0].Value="%";
					conn.Open();
					da.Clear();
					adapter.Fill(da,"数量商品");
					conn.Close();
					listView1.Items.Clear();
                    System.Data.DataTable mydata4 = da.Tables["数量商品"];
					listView1.BeginUpdate();
					foreach(System.Data.DataRow dr in mydata4.Rows)
					{
						ListViewItem item1 = new ListViewItem();
						item1.Text=dr["商品编号"].ToString();
						item1.SubItems.Add(dr["商品名称"].ToString());
						item1.SubItems.Add(dr["计量单位"].ToString());
						item1.SubItems.Add(dr["零售价"].ToString());
						item1.SubItems.Add(dr["会员价"].ToString());
						item1.SubItems.Add(dr["是否参与折扣"].ToString());
						item1.SubItems.Add(dr["钟长度"].ToString());
						item1.SubItems.Add(dr["商品分类"].ToString());
						listView1.Items.Add(item1);
					}
					listView1.EndUpdate();

					//清空数量和编号输入框
					txtnum.Text="";
					// Clearing the box fires txtno_TextChanged, which queries with "%" and lists
					// all items again.
					txtno.Focus();
					txtno.Text="";
					// Staff numbers are not carried over, so each line needs its technician and
					// assistant entered again.
					txt技师编号.Text="";
					txt助理编号.Text="";

					//恢复默认值
					dianke1 = "否";
					dianke2 = "否";
					nianling = "";
					xingbie = "";
				}
			}
		}

		/// <summary>
		/// ShowDialog is modal and hands this form to Form点客 as f1, so any values it sets on this
		/// form are in place before the next insert.
		/// </summary>
		public void F6keydown()
		{
			Form点客 frmdk = new Form点客();
			frmdk.f1 = this;
			frmdk.ShowDialog();
		}

		/// <summary>
		/// The statement text is built only from literals. The start time taken from the selected
		/// row is the sole parameter.
		/// </summary>
		public void F9keydown()
		{
			// F9 acts on the selected line of listView2.
			if(listView2.SelectedItems.Count==0)
			{
				System.Windows.Forms.MessageBox.Show(null, "请先在表中选择取消指名的加单记录！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				DialogResult r;
				r=MessageBox.Show(null, "确实要取消指名吗？", "取消指名确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
				// On Cancel nothing changes and the row keeps its colour.
				if(r==DialogResult.OK)
				{
					string qxdk="";
					qxdk=" UPDATE 营业 SET ";
					qxdk=qxdk+" 点客1='"+"否";
					qxdk=qxdk+"', 点客2='"+"否";
					qxdk=qxdk+"', 性别='"+"";
					qxdk=qxdk+"', 年龄='"+"";
					qxdk=qxdk+"' WHERE 开始时间=@开始时间";

					SqlCommand cmd;
					cmd=conn.CreateCommand();
					cmd.CommandText=qxdk;
					cmd.Parameters.Add(new SqlParameter("@开始时间",SqlDbType.DateTime,8,"开始时间"));
					// Matches on start time only, so every 营业 row with this exact second has its
					// flags cleared, whatever its front desk number.
					cmd.Parameters[0].Value=Convert.ToDateTime(listView2.SelectedItems[0].SubItems[4].Text);
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
					// Info is the list's normal back colour, so this undoes the red marking.
					listView2.SelectedItems[0].BackColor=SystemColors.Info;
				}
			}
		}





	}
}
