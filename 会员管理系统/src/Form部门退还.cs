/*
 * Keeps department return slips (退还) and their product lines (退还明细) in SQL Server through one
 * shared SqlConnection. The upper list shows the slips and the lower list shows the lines of the
 * chosen slip. Each handler opens conn for a single statement and closes it again, then refills da
 * or da3 and rebuilds the lists with View1 or View2. Header fields bind to da through myBind and
 * line fields to da3 through myBind1. Editing drops those bindings, and save or cancel restores
 * them with DataBinding or DataBinding1 and a saved position. Whether btnsave or btnsave1 is
 * enabled serves as the mode flag that keeps slip edits and line edits from overlapping, and line
 * saves or deletes recompute the slip total with SUM.
 */
namespace 会员管理系统
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	/// <summary>
	/// 部门退还单据
	/// </summary>
	public class Form部门退还 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnprint;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnsave1;
		private System.Windows.Forms.Button btncancel1;
		private System.Windows.Forms.Button btnadd1;
		private System.Windows.Forms.Button btndel1;
		private System.Windows.Forms.Button btnmod1;
		/// <summary>
		/// da holds table 退还 with all slips read at the last refill. listView1, the header bindings
		/// and myBind read from it, and handlers that change slips or totals refill it afterwards.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// da1 holds 部门 and is filled once in Load to populate comboBox1.
		/// </summary>
		private System.Data.DataSet da1;
		/// <summary>
		/// da2 is cleared and refilled by btnsave_Click with just the slips whose number starts
		/// with today's prefix.
		/// </summary>
		private System.Data.DataSet da2;
		/// <summary>
		/// da3 holds the 退还明细 rows of one slip, the one whose number adapter3's parameter carried
		/// at the latest Fill. listView2 and the line bindings read it.
		/// </summary>
		private System.Data.DataSet da3;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// conn is also handed to the product picker and the report form. It is kept closed between
		/// statements, and Load uses it first, so it must be assigned before the form is shown.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// adapter is created in Load over all of 退还 and reused for every later refill of da.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		/// <summary>
		/// adapter2 is rebuilt by btnsave_Click on each click.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		/// <summary>
		/// adapter3's single parameter decides which slip's lines a Fill returns. It is also passed
		/// to the picker and report forms, so its value at that moment matters to them.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		/// <summary>
		/// ID is written as 制单人 on new slips and at the end of each log entry. A null ID is
		/// inserted as an empty 制单人.
		/// </summary>
		public string ID;
		public string gsmc;
		private System.Windows.Forms.TextBox txt商品编号;
		private System.Windows.Forms.TextBox txt商品名称;
		private System.Windows.Forms.TextBox txt规格型号;
		private System.Windows.Forms.TextBox txt计量单位;
		private System.Windows.Forms.TextBox txt单价;
		private System.Windows.Forms.TextBox txt数量;
		private System.Windows.Forms.TextBox txt金额;
		private System.Windows.Forms.TextBox txt备注1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.TextBox txt单据编号;
		private System.Windows.Forms.TextBox txt合计金额;
		private System.Windows.Forms.TextBox txt制单人;
		private System.Windows.Forms.TextBox txt备注;
		private System.Windows.Forms.TextBox txt是否生效;
		/// <summary>
		/// bNewRecord is set by btnadd and btnmod and picks the INSERT or UPDATE branch of
		/// btnsave_Click.
		/// </summary>
		public bool bNewRecord = false;
		/// <summary>
		/// bNewRecord1 plays the same role for lines. btnadd1 and btnmod1 set it, and btnsave1 and
		/// btncancel1 read it.
		/// </summary>
		public bool bNewRecord1 = false;
		/// <summary>
		/// myBind tracks the current row of da's 退还 table, and the header fields show that row.
		/// DataBinding assigns it.
		/// </summary>
		private BindingManagerBase myBind;
		/// <summary>
		/// myBind1 tracks the current row of da3's 退还明细 table and is assigned by DataBinding1.
		/// </summary>
		private BindingManagerBase myBind1;
		/// <summary>
		/// nowPosition and nowPosition1 keep a binding position across a refill or rebind, so the
		/// same row can be shown afterwards.
		/// </summary>
		private int nowPosition;
		private int nowPosition1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		/// <summary>
		/// spbh, spmc, ggxh, jldw and cbj are public so they can be set from outside the form. spxz
		/// copies them into the line fields.
		/// </summary>
		public string spbh;
		public string spmc;
		public string ggxh;
		public string jldw;
		public string cbj;
		private System.Windows.Forms.Button btnshx;
		/// <summary>
		/// This is the last known width of listView1 for column scaling; 480 matches its designer
		/// width.
		/// </summary>
		private int tempwidth=480;
		/// <summary>
		/// The constructor only builds the controls; all database reads wait for Load.
		/// </summary>
		public Form部门退还()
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
			// Contained components are released only on an explicit Dispose, not during
			// finalization.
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
		/// Builds groupBox1 for the slip header and groupBox2 for the lines, with every entry field
		/// disabled. It wires the click, key, load, activate and resize handlers below, and makes
		/// btnquit the form's CancelButton so Esc closes the form.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form部门退还));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.btnsave1 = new System.Windows.Forms.Button();
			this.btncancel1 = new System.Windows.Forms.Button();
			this.btnadd1 = new System.Windows.Forms.Button();
			this.btndel1 = new System.Windows.Forms.Button();
			this.btnmod1 = new System.Windows.Forms.Button();
			this.btnprint = new System.Windows.Forms.Button();
			this.txt商品编号 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.txt商品名称 = new System.Windows.Forms.TextBox();
			this.txt规格型号 = new System.Windows.Forms.TextBox();
			this.txt计量单位 = new System.Windows.Forms.TextBox();
			this.txt单价 = new System.Windows.Forms.TextBox();
			this.txt数量 = new System.Windows.Forms.TextBox();
			this.txt金额 = new System.Windows.Forms.TextBox();
			this.txt备注1 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.txt是否生效 = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.btnsave = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.btnadd = new System.Windows.Forms.Button();
			this.btndel = new System.Windows.Forms.Button();
			this.btnmod = new System.Windows.Forms.Button();
			this.btnshx = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.txt单据编号 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txt合计金额 = new System.Windows.Forms.TextBox();
			this.txt制单人 = new System.Windows.Forms.TextBox();
			this.txt备注 = new System.Windows.Forms.TextBox();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			this.da2 = new System.Data.DataSet();
			this.da3 = new System.Data.DataSet();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.listView2);
			this.groupBox2.Controls.Add(this.btnprint);
			this.groupBox2.Controls.Add(this.btnsave1);
			this.groupBox2.Controls.Add(this.btncancel1);
			this.groupBox2.Controls.Add(this.btnadd1);
			this.groupBox2.Controls.Add(this.btndel1);
			this.groupBox2.Controls.Add(this.btnmod1);
			this.groupBox2.Controls.Add(this.txt商品编号);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.txt商品名称);
			this.groupBox2.Controls.Add(this.txt规格型号);
			this.groupBox2.Controls.Add(this.txt计量单位);
			this.groupBox2.Controls.Add(this.txt单价);
			this.groupBox2.Controls.Add(this.txt数量);
			this.groupBox2.Controls.Add(this.txt金额);
			this.groupBox2.Controls.Add(this.txt备注1);
			this.groupBox2.Location = new System.Drawing.Point(24, 252);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(736, 282);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			// 
			// listView2
			// 
			this.listView2.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.listView2.BackColor = System.Drawing.SystemColors.Info;
			this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader8,
																						this.columnHeader9,
																						this.columnHeader10,
																						this.columnHeader11,
																						this.columnHeader12,
																						this.columnHeader13,
																						this.columnHeader14,
																						this.columnHeader15});
			this.listView2.FullRowSelect = true;
			this.listView2.GridLines = true;
			this.listView2.Location = new System.Drawing.Point(20, 19);
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(480, 205);
			this.listView2.TabIndex = 58;
			this.listView2.View = System.Windows.Forms.View.Details;
			this.listView2.Click += new System.EventHandler(this.listView2_Click);
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "商品编号";
			this.columnHeader8.Width = 80;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "商品名称";
			this.columnHeader9.Width = 80;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "计量单位";
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "规格型号";
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "单价";
			this.columnHeader12.Width = 50;
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "数量";
			// 
			// columnHeader14
			// 
			this.columnHeader14.Text = "金额";
			// 
			// columnHeader15
			// 
			this.columnHeader15.Text = "备注";
			this.columnHeader15.Width = 80;
			// 
			// btnsave1
			// 
			this.btnsave1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnsave1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnsave1.Image = ((System.Drawing.Image)(resources.GetObject("btnsave1.Image")));
			this.btnsave1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave1.Location = new System.Drawing.Point(258, 236);
			this.btnsave1.Name = "btnsave1";
			this.btnsave1.Size = new System.Drawing.Size(66, 30);
			this.btnsave1.TabIndex = 50;
			this.btnsave1.Text = "保存 &S";
			this.btnsave1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave1.Click += new System.EventHandler(this.btnsave1_Click);
			// 
			// btncancel1
			// 
			this.btncancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btncancel1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btncancel1.Image = ((System.Drawing.Image)(resources.GetObject("btncancel1.Image")));
			this.btncancel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel1.Location = new System.Drawing.Point(330, 236);
			this.btncancel1.Name = "btncancel1";
			this.btncancel1.Size = new System.Drawing.Size(66, 30);
			this.btncancel1.TabIndex = 51;
			this.btncancel1.Text = "放弃 &C ";
			this.btncancel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel1.Click += new System.EventHandler(this.btncancel1_Click);
			// 
			// btnadd1
			// 
			this.btnadd1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnadd1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnadd1.Image = ((System.Drawing.Image)(resources.GetObject("btnadd1.Image")));
			this.btnadd1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd1.Location = new System.Drawing.Point(42, 236);
			this.btnadd1.Name = "btnadd1";
			this.btnadd1.Size = new System.Drawing.Size(66, 30);
			this.btnadd1.TabIndex = 47;
			this.btnadd1.Text = "增加 &A";
			this.btnadd1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd1.Click += new System.EventHandler(this.btnadd1_Click);
			// 
			// btndel1
			// 
			this.btndel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btndel1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btndel1.Image = ((System.Drawing.Image)(resources.GetObject("btndel1.Image")));
			this.btndel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel1.Location = new System.Drawing.Point(114, 236);
			this.btndel1.Name = "btndel1";
			this.btndel1.Size = new System.Drawing.Size(66, 30);
			this.btndel1.TabIndex = 48;
			this.btndel1.Text = "删除 &D";
			this.btndel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel1.Click += new System.EventHandler(this.btndel1_Click);
			// 
			// btnmod1
			// 
			this.btnmod1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnmod1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnmod1.Image = ((System.Drawing.Image)(resources.GetObject("btnmod1.Image")));
			this.btnmod1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod1.Location = new System.Drawing.Point(186, 236);
			this.btnmod1.Name = "btnmod1";
			this.btnmod1.Size = new System.Drawing.Size(66, 30);
			this.btnmod1.TabIndex = 49;
			this.btnmod1.Text = "修改 &E";
			this.btnmod1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod1.Click += new System.EventHandler(this.btnmod1_Click);
			// 
			// btnprint
			// 
			this.btnprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
			this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnprint.Location = new System.Drawing.Point(402, 236);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new System.Drawing.Size(66, 30);
			this.btnprint.TabIndex = 52;
			this.btnprint.Text = "打印 &P";
			this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
			// 
			// txt商品编号
			// 
			this.txt商品编号.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt商品编号.BackColor = System.Drawing.Color.White;
			this.txt商品编号.Enabled = false;
			this.txt商品编号.Location = new System.Drawing.Point(584, 20);
			this.txt商品编号.Name = "txt商品编号";
			this.txt商品编号.Size = new System.Drawing.Size(73, 21);
			this.txt商品编号.TabIndex = 3;
			this.txt商品编号.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(512, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 16);
			this.label8.TabIndex = 2;
			this.label8.Text = "商品编号：";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(512, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "商品名称：";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(512, 76);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 16);
			this.label10.TabIndex = 2;
			this.label10.Text = "规格型号：";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(512, 102);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(68, 16);
			this.label11.TabIndex = 2;
			this.label11.Text = "计量单位：";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(512, 128);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(68, 16);
			this.label12.TabIndex = 2;
			this.label12.Text = "单    价：";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(512, 154);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(68, 16);
			this.label13.TabIndex = 2;
			this.label13.Text = "数    量：";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(512, 180);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(68, 16);
			this.label14.TabIndex = 2;
			this.label14.Text = "金    额：";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(512, 206);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(68, 16);
			this.label15.TabIndex = 2;
			this.label15.Text = "备    注：";
			// 
			// txt商品名称
			// 
			this.txt商品名称.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt商品名称.BackColor = System.Drawing.Color.White;
			this.txt商品名称.Enabled = false;
			this.txt商品名称.Location = new System.Drawing.Point(584, 45);
			this.txt商品名称.Name = "txt商品名称";
			this.txt商品名称.Size = new System.Drawing.Size(112, 21);
			this.txt商品名称.TabIndex = 3;
			this.txt商品名称.Text = "";
			// 
			// txt规格型号
			// 
			this.txt规格型号.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt规格型号.BackColor = System.Drawing.Color.White;
			this.txt规格型号.Enabled = false;
			this.txt规格型号.Location = new System.Drawing.Point(584, 71);
			this.txt规格型号.Name = "txt规格型号";
			this.txt规格型号.Size = new System.Drawing.Size(112, 21);
			this.txt规格型号.TabIndex = 3;
			this.txt规格型号.Text = "";
			// 
			// txt计量单位
			// 
			this.txt计量单位.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt计量单位.BackColor = System.Drawing.Color.White;
			this.txt计量单位.Enabled = false;
			this.txt计量单位.Location = new System.Drawing.Point(584, 98);
			this.txt计量单位.Name = "txt计量单位";
			this.txt计量单位.Size = new System.Drawing.Size(73, 21);
			this.txt计量单位.TabIndex = 3;
			this.txt计量单位.Text = "";
			// 
			// txt单价
			// 
			this.txt单价.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt单价.BackColor = System.Drawing.Color.White;
			this.txt单价.Enabled = false;
			this.txt单价.Location = new System.Drawing.Point(584, 124);
			this.txt单价.Name = "txt单价";
			this.txt单价.Size = new System.Drawing.Size(73, 21);
			this.txt单价.TabIndex = 3;
			this.txt单价.Text = "";
			this.txt单价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt单价_KeyDown);
			// 
			// txt数量
			// 
			this.txt数量.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt数量.BackColor = System.Drawing.Color.White;
			this.txt数量.Enabled = false;
			this.txt数量.Location = new System.Drawing.Point(584, 151);
			this.txt数量.Name = "txt数量";
			this.txt数量.Size = new System.Drawing.Size(73, 21);
			this.txt数量.TabIndex = 3;
			this.txt数量.Text = "";
			this.txt数量.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt数量_KeyDown);
			// 
			// txt金额
			// 
			this.txt金额.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt金额.BackColor = System.Drawing.Color.White;
			this.txt金额.Enabled = false;
			this.txt金额.Location = new System.Drawing.Point(584, 177);
			this.txt金额.Name = "txt金额";
			this.txt金额.Size = new System.Drawing.Size(73, 21);
			this.txt金额.TabIndex = 3;
			this.txt金额.Text = "";
			// 
			// txt备注1
			// 
			this.txt备注1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt备注1.BackColor = System.Drawing.Color.White;
			this.txt备注1.Enabled = false;
			this.txt备注1.Location = new System.Drawing.Point(584, 203);
			this.txt备注1.Name = "txt备注1";
			this.txt备注1.Size = new System.Drawing.Size(136, 21);
			this.txt备注1.TabIndex = 3;
			this.txt备注1.Text = "";
			this.txt备注1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注1_KeyDown);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listView1);
			this.groupBox1.Controls.Add(this.txt是否生效);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.btnsave);
			this.groupBox1.Controls.Add(this.btncancel);
			this.groupBox1.Controls.Add(this.btnadd);
			this.groupBox1.Controls.Add(this.btndel);
			this.groupBox1.Controls.Add(this.btnmod);
			this.groupBox1.Controls.Add(this.btnshx);
			this.groupBox1.Controls.Add(this.btnquit);
			this.groupBox1.Controls.Add(this.dateTimePicker1);
			this.groupBox1.Controls.Add(this.txt单据编号);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.txt合计金额);
			this.groupBox1.Controls.Add(this.txt制单人);
			this.groupBox1.Controls.Add(this.txt备注);
			this.groupBox1.Location = new System.Drawing.Point(24, 14);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(736, 216);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "部门退还单据";
			// 
			// listView1
			// 
			this.listView1.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.listView1.BackColor = System.Drawing.SystemColors.Info;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4,
																						this.columnHeader5,
																						this.columnHeader6,
																						this.columnHeader7});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(16, 20);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(480, 149);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 45;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.Click += new System.EventHandler(this.listView1_Click);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "单据编号";
			this.columnHeader1.Width = 110;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "退还日期";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "退还部门";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "合计金额";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "制单人";
			this.columnHeader5.Width = 80;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "是否生效";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "备注";
			this.columnHeader7.Width = 100;
			// 
			// txt是否生效
			// 
			this.txt是否生效.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt是否生效.BackColor = System.Drawing.Color.White;
			this.txt是否生效.Enabled = false;
			this.txt是否生效.Location = new System.Drawing.Point(584, 150);
			this.txt是否生效.Name = "txt是否生效";
			this.txt是否生效.Size = new System.Drawing.Size(40, 21);
			this.txt是否生效.TabIndex = 44;
			this.txt是否生效.Text = "";
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox1.BackColor = System.Drawing.Color.White;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Enabled = false;
			this.comboBox1.Location = new System.Drawing.Point(584, 73);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(80, 20);
			this.comboBox1.TabIndex = 43;
			// 
			// btnsave
			// 
			this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
			this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave.Location = new System.Drawing.Point(220, 176);
			this.btnsave.Name = "btnsave";
			this.btnsave.Size = new System.Drawing.Size(66, 30);
			this.btnsave.TabIndex = 43;
			this.btnsave.Text = "保存 &S";
			this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
			// 
			// btncancel
			// 
			this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
			this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel.Location = new System.Drawing.Point(288, 176);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(66, 30);
			this.btncancel.TabIndex = 44;
			this.btncancel.Text = "放弃 &C ";
			this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// btnadd
			// 
			this.btnadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
			this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd.Location = new System.Drawing.Point(16, 176);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(66, 30);
			this.btnadd.TabIndex = 40;
			this.btnadd.Text = "增加 &A";
			this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btndel
			// 
			this.btndel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
			this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel.Location = new System.Drawing.Point(84, 176);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(66, 30);
			this.btndel.TabIndex = 41;
			this.btndel.Text = "删除 &D";
			this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// btnmod
			// 
			this.btnmod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
			this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod.Location = new System.Drawing.Point(152, 176);
			this.btnmod.Name = "btnmod";
			this.btnmod.Size = new System.Drawing.Size(66, 30);
			this.btnmod.TabIndex = 42;
			this.btnmod.Text = "修改 &E";
			this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
			// 
			// btnshx
			// 
			this.btnshx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnshx.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnshx.Image = ((System.Drawing.Image)(resources.GetObject("btnshx.Image")));
			this.btnshx.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnshx.Location = new System.Drawing.Point(356, 176);
			this.btnshx.Name = "btnshx";
			this.btnshx.Size = new System.Drawing.Size(66, 30);
			this.btnshx.TabIndex = 45;
			this.btnshx.Text = "生效 &F";
			this.btnshx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnshx.Click += new System.EventHandler(this.btnshx_Click);
			// 
			// btnquit
			// 
			this.btnquit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(424, 176);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(66, 30);
			this.btnquit.TabIndex = 46;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.dateTimePicker1.Enabled = false;
			this.dateTimePicker1.Location = new System.Drawing.Point(584, 46);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
			this.dateTimePicker1.TabIndex = 2;
			// 
			// txt单据编号
			// 
			this.txt单据编号.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt单据编号.BackColor = System.Drawing.Color.White;
			this.txt单据编号.Enabled = false;
			this.txt单据编号.Location = new System.Drawing.Point(584, 20);
			this.txt单据编号.Name = "txt单据编号";
			this.txt单据编号.Size = new System.Drawing.Size(112, 21);
			this.txt单据编号.TabIndex = 1;
			this.txt单据编号.Text = "";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(512, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "单据编号：";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(512, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "退还日期：";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point(512, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "退还部门：";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.Location = new System.Drawing.Point(512, 102);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "合计金额：";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Location = new System.Drawing.Point(512, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "制单人：";
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.Location = new System.Drawing.Point(512, 154);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "是否生效：";
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.Location = new System.Drawing.Point(512, 180);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "备    注：";
			// 
			// txt合计金额
			// 
			this.txt合计金额.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt合计金额.BackColor = System.Drawing.Color.White;
			this.txt合计金额.Enabled = false;
			this.txt合计金额.Location = new System.Drawing.Point(584, 98);
			this.txt合计金额.Name = "txt合计金额";
			this.txt合计金额.Size = new System.Drawing.Size(112, 21);
			this.txt合计金额.TabIndex = 1;
			this.txt合计金额.Text = "";
			// 
			// txt制单人
			// 
			this.txt制单人.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt制单人.BackColor = System.Drawing.Color.White;
			this.txt制单人.Enabled = false;
			this.txt制单人.Location = new System.Drawing.Point(584, 124);
			this.txt制单人.Name = "txt制单人";
			this.txt制单人.Size = new System.Drawing.Size(112, 21);
			this.txt制单人.TabIndex = 1;
			this.txt制单人.Text = "";
			// 
			// txt备注
			// 
			this.txt备注.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt备注.BackColor = System.Drawing.Color.White;
			this.txt备注.Enabled = false;
			this.txt备注.Location = new System.Drawing.Point(584, 176);
			this.txt备注.Name = "txt备注";
			this.txt备注.Size = new System.Drawing.Size(136, 21);
			this.txt备注.TabIndex = 1;
			this.txt备注.Text = "";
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
			// da3
			// 
			this.da3.DataSetName = "NewDataSet";
			this.da3.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form部门退还
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(784, 549);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form部门退还";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "部门退还信息";
			this.Resize += new System.EventHandler(this.Form部门退还_Resize);
			this.Load += new System.EventHandler(this.Form部门退还_Load);
			this.Activated += new System.EventHandler(this.Form部门退还_Activated);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form部门退还_Load(object sender, System.EventArgs e)
		{
			// Department names from 部门 fill the combo. The chosen name is also used as a column of
			// 数量商品 when a slip becomes effective.
			adapter1=new System.Data.SqlClient.SqlDataAdapter("select * from 部门",conn);
			adapter1.Fill(da1,"部门");
			System.Data.DataTable Table1=da1.Tables["部门"];
			// Names are added in the order the rows come back, one entry per row, so a repeated
			// 部门名称 appears twice.
			foreach (System.Data.DataRow myrow1 in Table1.Rows)
			{
				comboBox1.Items.AddRange(new object[]{myrow1["部门名称"].ToString()});
			}
			// Save and cancel in both sections start off. Add, modify, delete, effective, print
			// and quit stay available; with no slip selected, the ones that need a slip refuse
			// through their own checks.
			btncancel.Enabled=false;
			btncancel1.Enabled=false;
			btnsave.Enabled=false;
			btnsave1.Enabled=false;
			txt单据编号.Enabled=false;
			dateTimePicker1.Enabled=false;
			comboBox1.Enabled=false;
			txt合计金额.Enabled=false;
			txt制单人.Enabled=false;
			txt是否生效.Enabled=false;
			txt备注.Enabled=false;
			txt商品编号.Enabled=false;
			txt商品名称.Enabled=false;
			txt规格型号.Enabled=false;
			txt计量单位.Enabled=false;
			txt单价.Enabled=false;
			txt数量.Enabled=false;
			txt金额.Enabled=false;
			txt备注1.Enabled=false;

			// Every field is blanked so nothing shows before a slip is picked.
			txt单据编号.Text="";
			dateTimePicker1.Text="";
			comboBox1.Text="";
			txt合计金额.Text="";
			txt制单人.Text="";
			txt是否生效.Text="";
			txt备注.Text="";
			txt商品编号.Text="";
			txt商品名称.Text="";
			txt规格型号.Text="";
			txt计量单位.Text="";
			txt单价.Text="";
			txt数量.Text="";
			txt金额.Text="";
			txt备注1.Text="";

			// Other handlers call Open on this same connection, so it must be closed again after
			// every use; Open on an open connection throws.
			conn.Open();
			// The query has no ORDER BY, so rows arrive in whatever order the server returns.
			// listView1 sorts its items itself.
			adapter=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 退还",conn);
			da.Clear();
			adapter.Fill(da,"退还");
			conn.Close();
			System.Data.DataTable myTable=da.Tables["退还"];
			// This loop builds the same items that View1 builds.
			foreach (System.Data.DataRow myrow in myTable.Rows)
			{
				System.Windows.Forms.ListViewItem myItem=new System.Windows.Forms.ListViewItem();
				myItem.Text=myrow["单据编号"].ToString();
				// A NULL 退还日期 becomes an empty string, which Convert.ToDateTime cannot parse, so
				// every slip row needs a date.
				myItem.SubItems.Add(Convert.ToDateTime(myrow["退还日期"].ToString()).ToShortDateString());
				myItem.SubItems.Add(myrow["退还部门"].ToString());
				myItem.SubItems.Add(myrow["合计金额"].ToString());
				myItem.SubItems.Add(myrow["制单人"].ToString());
				myItem.SubItems.Add(myrow["是否生效"].ToString());
				myItem.SubItems.Add(myrow["备注"].ToString());
				listView1.Items.Add(myItem);
			}
			
			// The detail adapter is built once, and its 单据编号 parameter is set before each Fill.
			adapter3=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 退还明细  WHERE 单据编号=@单据编号",conn);
			adapter3.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
			
			// The header fields are blanked after binding, so the empty 单据编号 checks apply until a
			// slip is clicked in the list.
			DataBinding();
			txt单据编号.Text="";
			comboBox1.Text="";
			txt合计金额.Text="";
			txt制单人.Text="";
			txt是否生效.Text="";
			txt备注.Text="";


		}
		private void  DataBinding()
		{
			// Each Clear comes before its Add so this can run any number of times. A second Text
			// binding on the same control without Clear would throw.
			txt单据编号.DataBindings.Clear();
			txt单据编号.DataBindings.Add("Text",da,"退还.单据编号");
			dateTimePicker1.DataBindings.Clear();
			dateTimePicker1.DataBindings.Add("Value",da,"退还.退还日期");
			comboBox1.DataBindings.Clear();
			comboBox1.DataBindings.Add("Text",da,"退还.退还部门");
			txt合计金额.DataBindings.Clear();
			txt合计金额.DataBindings.Add("Text",da,"退还.合计金额");
			txt制单人.DataBindings.Clear();
			txt制单人.DataBindings.Add("Text",da,"退还.制单人");
			txt是否生效.DataBindings.Clear();
			txt是否生效.DataBindings.Add("Text",da,"退还.是否生效");
			txt备注.DataBindings.Clear();
			txt备注.DataBindings.Add("Text",da,"退还.备注");
			// BindingContext returns the same manager for the same da and member, so moving its
			// Position moves all the fields bound above.
			myBind=this.BindingContext[da,"退还"];
		}
		//退还明细数据绑定
		private void  DataBinding1()
		{
			// This is the line counterpart of DataBinding and binds the eight line fields to da3's
			// 退还明细 table.
			txt商品编号.DataBindings.Clear();
			txt商品编号.DataBindings.Add("Text",da3,"退还明细.商品编号");
			txt商品名称.DataBindings.Clear();
			txt商品名称.DataBindings.Add("Text",da3,"退还明细.商品名称");
			txt计量单位.DataBindings.Clear();
			txt计量单位.DataBindings.Add("Text",da3,"退还明细.计量单位");
			txt规格型号.DataBindings.Clear();
			txt规格型号.DataBindings.Add("Text",da3,"退还明细.规格型号");
			txt单价.DataBindings.Clear();
			txt单价.DataBindings.Add("Text",da3,"退还明细.单价");
			txt数量.DataBindings.Clear();
			txt数量.DataBindings.Add("Text",da3,"退还明细.数量");
			txt金额.DataBindings.Clear();
			txt金额.DataBindings.Add("Text",da3,"退还明细.金额");
			txt备注1.DataBindings.Clear();
			txt备注1.DataBindings.Add("Text",da3,"退还明细.备注");
			myBind1=this.BindingContext[da3,"退还明细"];
		}
		public void View1() //显示退还单据
		{
			// This rebuilds the slip list from da; it is called after each reload of da.
			listView1.Items.Clear();
			System.Data.DataTable myTable=da.Tables["退还"];
			// BeginUpdate holds redrawing until EndUpdate, so the list repaints once after all
			// rows are added.
			listView1.BeginUpdate();
			foreach (System.Data.DataRow myrow in myTable.Rows)
			{
				System.Windows.Forms.ListViewItem myItem=new System.Windows.Forms.ListViewItem();
				myItem.Text=myrow["单据编号"].ToString();
				// Dates show in the short format of the current culture, without the time.
				myItem.SubItems.Add(Convert.ToDateTime(myrow["退还日期"].ToString()).ToShortDateString());
				myItem.SubItems.Add(myrow["退还部门"].ToString());
				myItem.SubItems.Add(myrow["合计金额"].ToString());
				myItem.SubItems.Add(myrow["制单人"].ToString());
				myItem.SubItems.Add(myrow["是否生效"].ToString());
				myItem.SubItems.Add(myrow["备注"].ToString());
				listView1.Items.Add(myItem);
			}
			listView1.EndUpdate();
		}
		
		public void View2() //显示退还明细
		{
			// This rebuilds the line list from da3; it is called after each reload of da3.
			listView2.Items.Clear();
			System.Data.DataTable myTable=da3.Tables["退还明细"];
			listView2.BeginUpdate();
			foreach (System.Data.DataRow myrow in myTable.Rows)
			{
				System.Windows.Forms.ListViewItem myItem=new System.Windows.Forms.ListViewItem();
				// Subitems follow listView2's column order, where 计量单位 comes before 规格型号, which
				// differs from the order of the text boxes.
				myItem.Text=myrow["商品编号"].ToString();
				myItem.SubItems.Add(myrow["商品名称"].ToString());
				myItem.SubItems.Add(myrow["计量单位"].ToString());
				myItem.SubItems.Add(myrow["规格型号"].ToString());
				myItem.SubItems.Add(myrow["单价"].ToString());
				myItem.SubItems.Add(myrow["数量"].ToString());
				myItem.SubItems.Add(myrow["金额"].ToString());
				myItem.SubItems.Add(myrow["备注"].ToString());
				listView2.Items.Add(myItem);
			}
			listView2.EndUpdate();
		}
		private void btnadd_Click(object sender, System.EventArgs e)//添加记录
		{
			// An enabled btnsave1 is taken as the sign that a line edit is open, and header
			// actions wait until it is finished.
			if ( btnsave1.Enabled==true)
				MessageBox.Show("请先完成退还单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				// bNewRecord tells btnsave_Click to insert. btnsave is now enabled, so the line
				// buttons refuse until the slip is saved or cancelled.
				bNewRecord=true;
				btncancel.Enabled=true;
				btnsave.Enabled=true;
				btnadd.Enabled=false;
				btnmod.Enabled=false;
				btndel.Enabled=false;
				btnshx.Enabled=false;
				// Quit is off while a new slip is open; a modify leaves it on.
				btnquit.Enabled=false;
			
				// Only the department and note become editable. The date picker stays disabled,
				// and the insert later stores the date part of its value.
				comboBox1.Enabled=true;
				txt备注.Enabled=true;
				// Bindings are dropped before the fields are blanked, so the blank values do not
				// go into the currently bound 退还 row.
				txt单据编号.DataBindings.Clear();
				dateTimePicker1.DataBindings.Clear();
				comboBox1.DataBindings.Clear();
				txt合计金额.DataBindings.Clear();
				txt制单人.DataBindings.Clear();
				txt是否生效.DataBindings.Clear();
				txt备注.DataBindings.Clear();

				txt单据编号.Text="";
				comboBox1.Text="";
				dateTimePicker1.Value=System.DateTime.Now;
				// A new slip shows a total of 0.00, the current ID as 制单人, and 否 for not yet
				// effective. Its number is assigned on save.
				txt合计金额.Text="0.00";
				txt制单人.Text=ID;
				txt是否生效.Text="否";
				txt备注.Text="";

				comboBox1.Focus();
				// listView2 and da3 still hold the previous slip's lines here; only the caption
				// changes. The empty 单据编号 keeps btnadd1 from adding lines before the save.
				groupBox2.Text="单据明细";
			}
		}
		private void btnmod_Click(object sender, System.EventArgs e)//修改
		{
			// Checks run in this order: open line edit, no slip selected, slip already effective.
			if ( btnsave1.Enabled==true)
				MessageBox.Show("请先完成退还单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt单据编号.Text=="")
				MessageBox.Show("请先选择要修改的退还单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt是否生效.Text=="是")
				MessageBox.Show("已经生效的单据不能修改！","提示提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				// With bNewRecord false, btnsave_Click takes its UPDATE branch.
				bNewRecord=false;
				btncancel.Enabled=true;
				btnsave.Enabled=true;
				btnadd.Enabled=false;
				btnmod.Enabled=false;
				btndel.Enabled=false;
				btnshx.Enabled=false;
				
				comboBox1.Enabled=true;
				txt备注.Enabled=true;
				// Only 部门 and 备注 are editable, so only their bindings are dropped. The other
				// fields keep following the bound row.
				comboBox1.DataBindings.Clear();
				txt备注.DataBindings.Clear();
				comboBox1.Focus();
			}
		}

		private void btncancel_Click(object sender, System.EventArgs e)//取消
		{
			// Cancel does not read bNewRecord, so it ends an add and a modify the same way.
			btncancel.Enabled=false;
			btnsave.Enabled=false;
			btnadd.Enabled=true;
			btnmod.Enabled=true;
			btndel.Enabled=true;
			btnshx.Enabled=true;
			// Rebinding restores the stored values over whatever was typed. The position is saved
			// first and put back so the same slip stays shown.
			nowPosition = myBind.Position;
			DataBinding();
			myBind.Position=nowPosition;
			// All header fields go back to read-only.
			txt单据编号.Enabled=false;
			dateTimePicker1.Enabled=false;
			comboBox1.Enabled=false;
			txt合计金额.Enabled=false;
			txt制单人.Enabled=false;
			txt是否生效.Enabled=false;
			txt备注.Enabled=false;
		}

		private void btndel_Click(object sender, System.EventArgs e)//删除
		{
			if (btnsave1.Enabled==true)
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt单据编号.Text=="")
				MessageBox.Show("请先选择要删除的单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt是否生效.Text=="是")
				MessageBox.Show("已经生效的单据不能删除！","提示提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				try
				{	
					// Nothing is deleted unless the user confirms with OK.
					if(MessageBox.Show("确实要删除该退还单据吗？","删除确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
					{
						// The slip goes first, then its lines. The same command and its 单据编号
						// parameter are reused for both statements.
						string cmdstr="DELETE FROM 退还 WHERE 单据编号=@单据编号";
						string cmdstr1="DELETE FROM 退还明细 WHERE 单据编号=@单据编号";
						// CreateCommand ties the command to conn, so no Connection assignment is
						// needed.
						SqlCommand mycmd=conn.CreateCommand();
						mycmd.CommandText=cmdstr;
						mycmd.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
						conn.Open();
						mycmd.ExecuteNonQuery();
						conn.Close();

						mycmd.CommandText=cmdstr1;
						conn.Open();
						mycmd.ExecuteNonQuery();
						conn.Close();

						// The local row is removed and committed so the table holds no pending
						// delete. The table is then reloaded from the database.
						da.Tables["退还"].Rows[myBind.Position].Delete();
						da.AcceptChanges();
				
						MessageBox.Show("退还单据删除成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// The reload replaces the local rows with the database state after the
						// delete.
						da.Clear();
						adapter.Fill(da,"退还");

						// da3 is refilled with the number adapter3 last received. When that is the
						// deleted slip, the refill returns no lines.
						da3.Clear();
						adapter3.Fill(da3,"退还明细");
						// Unbinding and then blanking leaves no slip selected. The empty 单据编号
						// makes modify, delete, effective, line add and print refuse until another
						// slip is clicked.
						txt单据编号.DataBindings.Clear();
						dateTimePicker1.DataBindings.Clear();
						comboBox1.DataBindings.Clear();
						txt合计金额.DataBindings.Clear();
						txt制单人.DataBindings.Clear();
						txt是否生效.DataBindings.Clear();
						txt备注.DataBindings.Clear();
						txt单据编号.Text="";
						comboBox1.Text="";
						txt合计金额.Text="";
						txt制单人.Text="";
						txt是否生效.Text="";
						txt备注.Text="";
						groupBox2.Text="单据编号";
						View1();
						View2();
						// The log row is written only after the deletes and reloads succeed. An
						// exception earlier jumps to the catch and skips it.
						string sqlstr="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
						System.Data.SqlClient.SqlCommand mycmd1=new System.Data.SqlClient.SqlCommand();
						mycmd1.CommandText=sqlstr;
						// Only the date goes into 时间; the full date and time are written into the
						// log text.
						mycmd1.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
						mycmd1.Parameters.AddWithValue("@系统日志","删除部门退还单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
						mycmd1.Connection=conn;
						conn.Open();
						mycmd1.ExecuteNonQuery();
						conn.Close();
					}
				}
				catch 
				{
					// Any failure lands here. The connection is closed if still open so later Open
					// calls do not throw.
					System.Windows.Forms.MessageBox.Show("删除退还记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (conn.State==System.Data.ConnectionState.Open)
						conn.Close();
					
				}
			}
		}

		private void btnsave_Click(object sender, System.EventArgs e)//保存
		{
			// The next number is worked out on every save, but only the add branch uses it. A
			// modify keeps the number already shown in txt单据编号.
			string 单据编号="";
			string str="";
			string s="";
			int dh,a,b;
			string dh3="";

			conn.Open();
			adapter2=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 退还 WHERE 单据编号 LIKE @单据编号",conn);
			adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
			// The LIKE pattern matches only numbers issued today, so the sequence restarts at 0001
			// each day. HH plus 8 plus 4 digits is 14 characters, within the VarChar 15 parameter.
			adapter2.SelectCommand.Parameters[0].Value = "HH" + System.DateTime.Now.ToString("yyyyMMdd") +"%";
			da2.Clear();
			adapter2.Fill(da2,"退还");
			conn.Close();
			
			System.Data.DataTable myTable=da2.Tables["退还"];
			// count ends as the number of slips returned for today's prefix.
			int count=0;
			foreach (System.Data.DataRow myrow in myTable.Rows)
			{
				str=myrow["单据编号"].ToString();
				count++;
			}
			// With none issued today, the sequence starts at 0001 after HH and today's date.
			if (count==0)
				单据编号="HH"+System.DateTime.Now.ToString("yyyyMMdd")+"0001";
			else if (count>0)
			{
				System.Data.DataTable myTable2=da2.Tables["退还"];
				foreach (System.Data.DataRow myrow2 in myTable2.Rows)	
					s=myrow2["单据编号"].ToString();
				// The number is "HH", eight date digits, then a four-digit sequence, so the
				// sequence starts at index 10. s holds the number of the last row the query
				// returned: from HHyyyyMMdd0007 the next number is HHyyyyMMdd0008.
				System.String s2=s.Substring(10,4);
				dh=Convert.ToInt32(s2)+1;
				// a is the count of zeros that pads dh to four digits: 8 gives a=3 and "0008", 123
				// gives a=1 and "0123". From 10000 on, a is negative, the loop adds nothing, and
				// the sequence grows to five digits.
				a=4-dh.ToString().Length;
				for (b=0;b<a;b++)
					dh3=dh3+"0";
				// dh3 is local and starts empty on each call, so padding does not carry over
				// between saves.
				单据编号="HH"+System.DateTime.Now.ToString("yyyyMMdd")+dh3+dh.ToString();
			}


			// The next number is already computed at this point, even when the department check
			// below stops the save.
			if (bNewRecord)//添加
			{
				// With no department chosen, nothing is written and the form stays in edit mode.
				if(comboBox1.Text=="")
				{
					MessageBox.Show("请选择部门！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					comboBox1.Focus();
				}
				else
				{
					string str5="INSERT INTO 退还(单据编号,退还日期,退还部门,合计金额,制单人,是否生效,备注) VALUES (@单据编号,@退还日期,@退还部门,@合计金额,@制单人,@是否生效,@备注)";
					System.Data.SqlClient.SqlCommand mycmd=new System.Data.SqlClient.SqlCommand();
					mycmd.CommandText=str5;
					mycmd.Parameters.AddWithValue("@单据编号",单据编号);
					// Only the date part of the picker value is stored, passed as a string.
					mycmd.Parameters.AddWithValue("@退还日期",dateTimePicker1.Value.Date.ToString());
					mycmd.Parameters.AddWithValue("@退还部门",comboBox1.Text);
					// A new slip always starts at total 0.00 and 否. The total is rewritten
					// whenever one of its lines is saved or deleted.
					mycmd.Parameters.AddWithValue("@合计金额","0.00");
					mycmd.Parameters.AddWithValue("@制单人",ID ?? "");
					mycmd.Parameters.AddWithValue("@是否生效","否");
					mycmd.Parameters.AddWithValue("@备注",txt备注.Text);
					mycmd.Connection=conn;
					conn.Open();
					mycmd.ExecuteNonQuery();
					conn.Close();
				
					// The new number is shown right away, before da is refilled and rebound.
					txt单据编号.Text=单据编号;

					groupBox2.Text="单据编号：" +单据编号;

					MessageBox.Show("新退还单据添加成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					da.Clear();
					adapter.Fill(da,"退还");
					DataBinding();
					// After the reload, the last row read is shown as the new slip.
					myBind.Position = myBind.Count - 1;
					// View1 rebuilds listView1 so the new slip appears in the list.
					View1();
			
				
					string str4="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
					System.Data.SqlClient.SqlCommand mycmd1=new System.Data.SqlClient.SqlCommand();
					mycmd1.CommandText=str4;
					mycmd1.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
					mycmd1.Parameters.AddWithValue("@系统日志","添加部门退还单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					mycmd1.Connection=conn;
					conn.Open();
					mycmd1.ExecuteNonQuery();
					conn.Close();
		
					// Header buttons return to browse mode. This includes quit, which btnadd
					// turned off.
					btncancel.Enabled=false;
					btnsave.Enabled=false;
					btnadd.Enabled=true;
					btndel.Enabled=true;
					btnshx.Enabled=true;
					btnmod.Enabled=true;
					btnquit.Enabled=true;
					 
					txt单据编号.Enabled=false;
					dateTimePicker1.Enabled=false;
					comboBox1.Enabled=false;
					txt合计金额.Enabled=false;
					txt制单人.Enabled=false;
					txt是否生效.Enabled=false;
					txt备注.Enabled=false;

					// Focus moves to the line add button, the next step for a slip with no lines
					// yet.
					btnadd1.Focus();
				}
			}
			// This is a separate if, not an else. The add branch leaves bNewRecord true, so only
			// one of the two branches runs per click.
			if (!bNewRecord)//修改
			{
				// This try covers the modify branch only.
				try
				{
					if(comboBox1.Text=="")
					{
						MessageBox.Show("请选择部门！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						comboBox1.Focus();
					}
					else
					{
						string str2=" UPDATE 退还 SET ";
						str2=str2+" 退还部门=@退还部门, 备注=@备注 WHERE 单据编号=@单据编号";
						System.Data.SqlClient.SqlCommand mycmd2=new System.Data.SqlClient.SqlCommand();
						mycmd2.CommandText=str2;
						mycmd2.Parameters.AddWithValue("@退还部门",comboBox1.Text);
						mycmd2.Parameters.AddWithValue("@备注",txt备注.Text);
						// txt单据编号 keeps its binding during a modify, so it still shows the number
						// of the slip being edited.
						mycmd2.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
						mycmd2.Connection=conn;
						conn.Open();
						mycmd2.ExecuteNonQuery();
						conn.Close();
						// The position is saved before the refill so it can be restored after
						// DataBinding.
						nowPosition = myBind.Position;
						// BeginEdit/EndEdit with AcceptChanges leaves the local row without
						// pending changes before the table is reloaded.
						da.Tables["退还"].Rows[myBind.Position].BeginEdit();
						da.Tables["退还"].Rows[myBind.Position].EndEdit();
						da.AcceptChanges();
						MessageBox.Show("退还单据修改成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						da.Clear();
						adapter.Fill(da,"退还");
						DataBinding();
						myBind.Position = nowPosition;
						View1();
						string sqlstr3="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
						System.Data.SqlClient.SqlCommand mycmd3=new System.Data.SqlClient.SqlCommand();
						mycmd3.CommandText=sqlstr3;
						mycmd3.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
						mycmd3.Parameters.AddWithValue("@系统日志","修改部门退还单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
						mycmd3.Connection=conn;
						conn.Open();
						mycmd3.ExecuteNonQuery();
						conn.Close();
		
						// As after an add, the header returns to browse mode and its fields become
						// read-only.
						btncancel.Enabled=false;
						btnsave.Enabled=false;
						btnadd.Enabled=true;
						btndel.Enabled=true;
						btnshx.Enabled=true;
						btnmod.Enabled=true;
						btnquit.Enabled=true;
				
					txt单据编号.Enabled=false;
					dateTimePicker1.Enabled=false;
					comboBox1.Enabled=false;
					txt合计金额.Enabled=false;
					txt制单人.Enabled=false;
					txt是否生效.Enabled=false;
					txt备注.Enabled=false;
					}
				}
				catch
				{
					MessageBox.Show("修改退还单据发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (conn.State==System.Data.ConnectionState.Open)
						conn.Close();
					
				}
			}
		}

		private void btnquit_Click(object sender, System.EventArgs e)//退出
		{
			// Close also runs when Esc is pressed, because btnquit is the form's CancelButton.
			this.Close();
		}

		private void btnshx_Click(object sender, System.EventArgs e)//退还审核
		{
			if (btnsave1.Enabled==true)
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				//检查明细表中是否存在该单据
				System.Data.SqlClient.SqlCommand mycmd0=conn.CreateCommand();
				mycmd0.CommandText="SELECT COUNT(*) FROM 退还明细 WHERE 单据编号=@单据编号";
				mycmd0.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
				// The count uses the number shown in the header, so the header must show the slip
				// to be made effective.
				mycmd0.Parameters[0].Value=txt单据编号.Text;
				conn.Open();
				// COUNT(*) comes back as int, so the direct cast holds. It runs before the
				// empty-number check; an empty number just counts 0 lines.
				int yz_dhm=(int)mycmd0.ExecuteScalar();
				conn.Close();

				// Checks run in this order: no slip chosen, slip without lines, already effective,
				// then confirmation.
				if (txt单据编号.Text=="")
					MessageBox.Show("请先选择要生效的退还单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				else if(yz_dhm==0)
					MessageBox.Show("这是一份空白单据，请先录入明细！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				else if(txt是否生效.Text=="是")
					MessageBox.Show("该单据已经生效！","信息提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				else if(MessageBox.Show("确实单据生效吗？","生效确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
				{
					// The department name is used as a column name of 数量商品. It is bracketed, with
					// any "]" doubled, so it stays one identifier: A]B becomes [A]]B].
					string dm="["+comboBox1.Text.Replace("]","]]")+"]";//要退还的部门
					System.Data.SqlClient.SqlCommand mycmd=conn.CreateCommand();
					// Each line moves its quantity. 数量 goes up by the line's quantity, and the
					// returning department's column goes down by the same amount.
					mycmd.CommandText="UPDATE 数量商品 SET 数量=数量+@数量, "+dm+"="+dm+"-@数量 WHERE 商品编号=@商品编号";
					// The parameters are created once, outside the loop, and only their values
					// change for each line.
					mycmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@数量",System.Data.SqlDbType.Decimal,9,"数量"));
					mycmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@商品编号",System.Data.SqlDbType.VarChar,10,"商品编号"));


					// The value 是 is written as a literal in the SQL, and only the slip number is
					// a parameter.
					string shstr3=" UPDATE 退还 SET ";
					shstr3=shstr3+" 是否生效='";
					shstr3=shstr3+ "是' WHERE 单据编号=@单据编号";

					string shstr4=" UPDATE 退还明细 SET ";
					shstr4=shstr4+" 是否生效='";
					shstr4=shstr4+ "是' WHERE 单据编号=@单据编号";
					System.Data.SqlClient.SqlCommand mycmd3=conn.CreateCommand();
					// One parameter on mycmd3 serves both UPDATE statements; only CommandText is
					// switched.
					mycmd3.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
				
					// The slip and then its lines are set to 是 first. Stock is changed afterwards,
					// line by line, and each statement opens and closes the connection on its own.
					mycmd3.CommandText=shstr3;
					conn.Open();
					mycmd3.ExecuteNonQuery();
					conn.Close();

					mycmd3.CommandText=shstr4;
					conn.Open();
					mycmd3.ExecuteNonQuery();
					conn.Close();

					// This Fill loads the lines of the slip shown, which the updates above marked.
					adapter3.SelectCommand.Parameters[0].Value=txt单据编号.Text;
					da3.Clear();
					adapter3.Fill(da3,"退还明细");
					System.Data.DataTable myTable=da3.Tables["退还明细"];
					foreach (System.Data.DataRow myrow in myTable.Rows)
					{
						// The quantity passes through its string form into the Decimal parameter,
						// and one UPDATE runs per line.
						mycmd.Parameters[0].Value=Convert.ToDecimal(myrow["数量"].ToString());
						// 商品编号 selects the 数量商品 row. A product with no row there matches nothing,
						// and that UPDATE changes no stock.
						mycmd.Parameters[1].Value=myrow["商品编号"].ToString();
						conn.Open();
						mycmd.ExecuteNonQuery();
						conn.Close();
					}
					// The slip list is reloaded so its 是否生效 column shows 是. The saved position
					// keeps the same slip on screen.
					nowPosition = myBind.Position;
					da.Clear();
					adapter.Fill(da,"退还");
					myBind.Position = nowPosition;
					View1();
					//已生效的单据不能再改明细
					btnadd1.Enabled=false;
					btnmod1.Enabled=false;
					btndel1.Enabled=false;
					// The log row is written last, after the stock updates.
					string sqlstr4="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
					System.Data.SqlClient.SqlCommand mycmd4=new System.Data.SqlClient.SqlCommand();
					mycmd4.CommandText=sqlstr4;
					mycmd4.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
					mycmd4.Parameters.AddWithValue("@系统日志","部门退还单据生效。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					mycmd4.Connection=conn;
					conn.Open();
					mycmd4.ExecuteNonQuery();
					conn.Close();
				}
			
			}
		}

		private void listView2_Click(object sender, System.EventArgs e)//拖移明细
		{
			// The line fields only follow a clicked row while no line edit is open.
			bool zhuang_tai=btnsave1.Enabled;
		
			// When zhuang_tai is true, a line edit is open and the click does nothing.
			if (zhuang_tai==false)
			{
				DataBinding1();
				// The search starts again from row 0 on each click.
				myBind1.Position=0;
				int jlt1=this.BindingContext[da3,"退还明细"].Count;
				// This is the same lookup for lines: the detail binding steps from row 0 until
				// 商品编号 matches the clicked item.
				for (int i=0;i<jlt1;i++)
				{
					// If no row matches, the position stops at the last row, because the manager
					// does not move past Count - 1, and that row's values stay shown.
					if (listView2.SelectedItems[0].Text==txt商品编号.Text)
					{
						break;
					}
					myBind1.Position=myBind1.Position+1;
				}
				txt单价.Focus();
		
			}
		}

		private void listView1_Click(object sender, System.EventArgs e)//拖移退还单据
		{
			// The header fields only follow a clicked slip while no slip edit or line edit is
			// open.
			bool zhuang_tai2=btnsave.Enabled;
		
			// An open line edit is reported first. An open slip edit makes the click do nothing,
			// with no message.
			if (btnsave1.Enabled==true)
				MessageBox.Show("请先完成退还单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if (zhuang_tai2==false)
			{
				DataBinding();
				myBind.Position=0;
				int jlt=this.BindingContext[da,"退还"].Count;
				// listView1 sorts ascending, so the clicked item's index need not match the row
				// position. The binding is stepped from row 0 until the bound number equals the
				// clicked text.
				for (int i=0;i<jlt;i++)
				{
					// If no row matches, the binding ends on the last row and groupBox2 keeps its
					// old caption.
					if (listView1.SelectedItems[0].Text==txt单据编号.Text)
					{
						groupBox2.Text="单据编号：" +txt单据编号.Text;
						break;
					}
					myBind.Position=myBind.Position+1;
				}
				//显示单据明细
				adapter3.SelectCommand.Parameters[0].Value=txt单据编号.Text;
				da3.Clear();
				adapter3.Fill(da3,"退还明细");
				View2();
				
				
				// The line fields are set read-only for the newly selected slip.
				txt商品编号.Enabled=false;
				txt商品名称.Enabled=false;
				txt规格型号.Enabled=false;
				txt计量单位.Enabled=false;
				txt单价.Enabled=false;
				txt数量.Enabled=false;
				txt金额.Enabled=false;
				txt备注1.Enabled=false;
				
				// Rebinding makes the line fields follow da3 again after View2 has reloaded it.
				DataBinding1();
				// Effective slips get no line add, modify or delete. Any value other than 是 or 否
				// leaves the buttons as they were.
				if (txt是否生效.Text=="是")
				{
					btnadd1.Enabled=false;
					btnmod1.Enabled=false;
					btndel1.Enabled=false;
				}
				else if (txt是否生效.Text=="否")
				{
					btnadd1.Enabled=true;
					btnmod1.Enabled=true;
					btndel1.Enabled=true;
				}
				
			}
		}

		private void btnadd1_Click(object sender, System.EventArgs e)//新增退还明细
		{
			// A new line needs a saved, selected slip. An open slip edit or an empty number stops
			// it.
			if(btnsave.Enabled==true)
				MessageBox.Show("请先完成退还单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt单据编号.Text=="")
				MessageBox.Show("请先选择退还单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				// The picker receives the connection, slip number, detail adapter and this form
				// through its fields, and runs modally.
				Form商品选择 mysp=new Form商品选择();
				mysp.conn=conn;
				mysp.djbh=txt单据编号.Text;
				mysp.adapter3=adapter3;
				mysp.huanhuo=true;
				mysp.f4=this;
				mysp.ShowDialog();
				
				// bNewRecord1 is set after ShowDialog returns, whatever the dialog result was.
				bNewRecord1=true;
				// After the picker closes, the line fields are unbound so typed values do not go
				// into the bound 退还明细 row. 数量, 金额 and 备注 start empty.
				txt商品编号.DataBindings.Clear();
				txt商品名称.DataBindings.Clear();
				txt规格型号.DataBindings.Clear();
				txt计量单位.DataBindings.Clear();
				txt单价.DataBindings.Clear();
				txt数量.DataBindings.Clear();
				txt金额.DataBindings.Clear();
				txt备注1.DataBindings.Clear();

				txt数量.Text="";
				txt金额.Text="";
				txt备注1.Text="";
				
			}
		}
		/// <summary>
		/// This fills the line fields from the public spbh, spmc, ggxh, jldw and cbj values and
		/// switches the line buttons into edit mode. The price starts at cbj and is selected for
		/// overtyping.
		/// </summary>
		public void spxz()
		{
			txt商品编号.Text=spbh;
			txt商品名称.Text=spmc;
			txt规格型号.Text=ggxh;
			txt计量单位.Text=jldw;
			// Only 单价, 数量 and 备注 become editable; the product fields stay read-only.
			txt单价.Enabled=true;
			txt单价.Text=cbj;
			txt单价.Focus();
			txt单价.SelectAll();
			txt数量.Enabled=true;
			txt备注1.Enabled=true;


			// Enabling btnsave1 opens line-edit mode. While it lasts, header add, modify, delete,
			// effective, print and list clicks refuse.
			btnadd1.Enabled=false;
			btnmod1.Enabled=false;
			btndel1.Enabled=false;
			btnsave1.Enabled=true;
			btncancel1.Enabled=true;

		}
		private void btndel1_Click(object sender, System.EventArgs e)//删除退还明细
		{
			// Deleting a line needs no open slip edit and a product number in the line fields. No
			// confirmation is asked.
			if(btnsave.Enabled==true)
				MessageBox.Show("请先完成退还单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt商品编号.Text=="")
				MessageBox.Show("请先选择要删除的商品记录！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				try
				{
					System.Data.SqlClient.SqlCommand mycmd5=conn.CreateCommand();
					// Lines are matched by 单据编号 and 商品编号 together, so every line of this slip with
					// that product is removed.
					mycmd5.CommandText="DELETE FROM 退还明细 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
					mycmd5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
					mycmd5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@商品编号",System.Data.SqlDbType.VarChar,10,"商品编号"));
					mycmd5.Parameters[0].Value=txt单据编号.Text;
					mycmd5.Parameters[1].Value=txt商品编号.Text;
					conn.Open();
					mycmd5.ExecuteNonQuery();
					conn.Close();

					// The remaining line count decides below whether SUM may be read.
					System.Data.SqlClient.SqlCommand mycmd8=conn.CreateCommand();
					mycmd8.CommandText="SELECT COUNT(*) FROM 退还明细 WHERE 单据编号=@单据编号";
					mycmd8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
					mycmd8.Parameters[0].Value=txt单据编号.Text;
					conn.Open();
					int yz_dhm=(int)mycmd8.ExecuteScalar();
					conn.Close();

					System.Data.SqlClient.SqlCommand mycmd9=conn.CreateCommand();
					mycmd9.CommandText="SELECT SUM(金额) FROM 退还明细 WHERE 单据编号=@单据编号";
					mycmd9.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
					mycmd9.Parameters[0].Value=txt单据编号.Text;
					conn.Open();
					decimal hj;
					// SUM over no rows returns NULL, which would fail the decimal cast. So the
					// line count is read first, and an emptied slip gets a total of 0.
					if (yz_dhm>0)
						hj=(decimal)mycmd9.ExecuteScalar();
					else
						hj=0;
					conn.Close();
				
					// The slip total is rewritten from the recomputed sum, or set to 0 when the
					// last line was removed.
					string dhstr=" UPDATE 退还 SET ";
					dhstr=dhstr+" 合计金额=@合计金额 WHERE 单据编号=@单据编号";
					System.Data.SqlClient.SqlCommand mycmd10=new System.Data.SqlClient.SqlCommand();
					mycmd10.CommandText=dhstr;
					mycmd10.Parameters.AddWithValue("@合计金额",hj);
					mycmd10.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
					mycmd10.Connection=conn;
					conn.Open();
					mycmd10.ExecuteNonQuery();
					conn.Close();
			
					// da3 and listView2 are refilled so the deleted line disappears.
					adapter3.SelectCommand.Parameters[0].Value=txt单据编号.Text;
					da3.Clear();
					adapter3.Fill(da3,"退还明细");
					View2();

				
				
					//显示退还单据
					nowPosition = myBind.Position;
					// da is refilled so listView1 shows the new 合计金额.
					da.Clear();
					adapter.Fill(da,"退还");
					myBind.Position = nowPosition;
					View1();
				
				
				
				
					string str4="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
					System.Data.SqlClient.SqlCommand mycmd7=new System.Data.SqlClient.SqlCommand();
					mycmd7.CommandText=str4;
					mycmd7.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
					mycmd7.Parameters.AddWithValue("@系统日志","删除部门退还单据明细。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					mycmd7.Connection=conn;
					conn.Open();
					mycmd7.ExecuteNonQuery();
					conn.Close();
				}
				catch 
				{
					System.Windows.Forms.MessageBox.Show("删除退还商品记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (conn.State==System.Data.ConnectionState.Open)
						conn.Close();
					
				}
			}
		}

		private void btnmod1_Click(object sender, System.EventArgs e)//修改退还明细
		{
			if(btnsave.Enabled==true)
				MessageBox.Show("请先完成退还单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt商品编号.Text=="")
				MessageBox.Show("请先选择要修改的商品记录！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				// A modify keeps the product fields bound and unbinds only price, quantity and
				// note, the values the user can edit.
				bNewRecord1=false;
				btncancel1.Enabled=true;
				btnsave1.Enabled=true;
				btnadd1.Enabled=false;
				btnmod1.Enabled=false;
				btndel1.Enabled=false;

				txt单价.Enabled=true;
				txt数量.Enabled=true;
				txt备注1.Enabled=true;
				txt单价.DataBindings.Clear();
				txt数量.DataBindings.Clear();
				txt备注1.DataBindings.Clear();
				txt单价.Focus();
			}
		}

		private void btnsave1_Click(object sender, System.EventArgs e)//保存退还明细
		{
			// panduan and panduan1 record whether the price and the quantity parsed.
			bool panduan=false;
			bool panduan1=false;
			decimal shuliang=0;
			decimal danjia=0;
			if (bNewRecord1)//添加退还明细
			{
				try
				{
					// Convert.ToDecimal throws on empty or non-numeric text, and the catch turns
					// that into panduan false.
					danjia=Convert.ToDecimal(txt单价.Text);
					panduan=true;
				}
				catch
				{
					panduan=false;
				}
					
				try
				{
					shuliang=Convert.ToDecimal(txt数量.Text);
					panduan1=true;
				}
				catch
				{
					panduan1=false;
				}

				// On add, a price of 0 passes and only a negative price is refused. The quantity
				// must be above 0.
				if (!panduan)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt单价.Focus();
					txt单价.SelectAll();
				}
				else if(danjia<0)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt单价.Focus();
					txt单价.SelectAll();
				}
				else if(!panduan1)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt数量.Focus();
					txt数量.SelectAll();
				}
				else if(shuliang<=0)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt数量.Focus();
					txt数量.SelectAll();
				}
				else
				{
				
					decimal jje=0;
					// 金额 is 数量 × 单价 kept to two places: 3 × 12.50 gives 37.50.
					jje=shuliang*danjia;
					txt金额.Text=jje.ToString("0.00");
					// Each new line is inserted with 是否生效 set to 否, and btnshx later sets it to 是.
					string str8="INSERT INTO 退还明细(单据编号,商品编号,商品名称,计量单位,规格型号,单价,数量,金额,是否生效,备注) VALUES (@单据编号,@商品编号,@商品名称,@计量单位,@规格型号,@单价,@数量,@金额,@是否生效,@备注)";
					System.Data.SqlClient.SqlCommand mycmd6=new System.Data.SqlClient.SqlCommand();
					mycmd6.CommandText=str8;
					mycmd6.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
					mycmd6.Parameters.AddWithValue("@商品编号",txt商品编号.Text);
					mycmd6.Parameters.AddWithValue("@商品名称",txt商品名称.Text);
					mycmd6.Parameters.AddWithValue("@计量单位",txt计量单位.Text);
					mycmd6.Parameters.AddWithValue("@规格型号",txt规格型号.Text);
					// Price, quantity and amount are sent as the text-box strings, after the
					// checks above have parsed them.
					mycmd6.Parameters.AddWithValue("@单价",txt单价.Text);
					mycmd6.Parameters.AddWithValue("@数量",txt数量.Text);
					mycmd6.Parameters.AddWithValue("@金额",txt金额.Text);
					mycmd6.Parameters.AddWithValue("@是否生效","否");
					mycmd6.Parameters.AddWithValue("@备注",txt备注1.Text);
					mycmd6.Connection=conn;
					conn.Open();
					mycmd6.ExecuteNonQuery();
					conn.Close();

					// The total is recomputed from the database rather than from the list, so it
					// includes lines saved earlier.
					System.Data.SqlClient.SqlCommand mycmd9=conn.CreateCommand();
					mycmd9.CommandText="SELECT SUM(金额) FROM 退还明细 WHERE 单据编号=@单据编号";
					mycmd9.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
					mycmd9.Parameters[0].Value=txt单据编号.Text;
					conn.Open();
					// The line just inserted guarantees at least one row, so SUM is not NULL here.
					decimal hj=(decimal)mycmd9.ExecuteScalar();
					conn.Close();
				
					string dhstr=" UPDATE 退还 SET ";
					dhstr=dhstr+" 合计金额=@合计金额 WHERE 单据编号=@单据编号";
					System.Data.SqlClient.SqlCommand mycmd10=new System.Data.SqlClient.SqlCommand();
					mycmd10.CommandText=dhstr;
					mycmd10.Parameters.AddWithValue("@合计金额",hj);
					mycmd10.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
					mycmd10.Connection=conn;
					conn.Open();
					mycmd10.ExecuteNonQuery();
					conn.Close();
			
					// da3 is refilled for the same slip and rebound, and the binding moves to the
					// last row read.
					adapter3.SelectCommand.Parameters[0].Value=txt单据编号.Text;
					da3.Clear();
					adapter3.Fill(da3,"退还明细");
					DataBinding1();
					myBind1.Position = myBind1.Count - 1;
					View2();
				
					//显示退还单据
					nowPosition = myBind.Position;
					da.Clear();
					adapter.Fill(da,"退还");
					myBind.Position = nowPosition;
					View1();
				
				
				
					string str4="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
					System.Data.SqlClient.SqlCommand mycmd7=new System.Data.SqlClient.SqlCommand();
					mycmd7.CommandText=str4;
					mycmd7.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
					mycmd7.Parameters.AddWithValue("@系统日志","添加部门退还单据明细。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					mycmd7.Connection=conn;
					conn.Open();
					mycmd7.ExecuteNonQuery();
					conn.Close();
		
					// Line buttons return to browse mode, which frees the header actions that
					// check btnsave1.
					btncancel1.Enabled=false;
					btnsave1.Enabled=false;
					btnadd1.Enabled=true;
					btndel1.Enabled=true;
					btnmod1.Enabled=true;
					txt商品编号.Enabled=false;
					txt商品名称.Enabled=false;
					txt规格型号.Enabled=false;
					txt计量单位.Enabled=false;
					txt单价.Enabled=false;
					txt数量.Enabled=false;
					txt金额.Enabled=false;
					txt备注1.Enabled=false;
					btnadd1.Focus();

				}
			}


			// This is a separate if, as in btnsave_Click. The add branch leaves bNewRecord1 true,
			// so only one branch runs.
			if (!bNewRecord1)//修改退还明细
			{
				try
				{
					danjia=Convert.ToDecimal(txt单价.Text);
					panduan=true;
				}
				catch
				{
					panduan=false;
				}
					
				try
				{
					shuliang=Convert.ToDecimal(txt数量.Text);
					panduan1=true;
				}
				catch
				{
					panduan1=false;
				}

				// On modify, the price must be above 0, and so must the quantity.
				if (!panduan)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt单价.Focus();
					txt单价.SelectAll();
				}
				else if(danjia<=0)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt单价.Focus();
					txt单价.SelectAll();
				}
				else if(!panduan1)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt数量.Focus();
					txt数量.SelectAll();
				}
				else if(shuliang<=0)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt数量.Focus();
					txt数量.SelectAll();
				}
				else
				{
					try
					{
				
						decimal jje=0;
						// The amount is rounded as on add: 2 × 9.999 gives 19.998, shown and
						// stored as 20.00.
						jje=shuliang*danjia;
						txt金额.Text=jje.ToString("0.00");
						string str2=" UPDATE 退还明细 SET ";
						// Only 单价, 数量 and 金额 change; the product details stay as first saved.
						str2=str2+" 单价=@单价, 数量=@数量, 金额=@金额 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
						System.Data.SqlClient.SqlCommand mycmd2=new System.Data.SqlClient.SqlCommand();
						mycmd2.CommandText=str2;
						mycmd2.Parameters.AddWithValue("@单价",txt单价.Text);
						mycmd2.Parameters.AddWithValue("@数量",txt数量.Text);
						mycmd2.Parameters.AddWithValue("@金额",txt金额.Text);
						mycmd2.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
						// The row is matched by slip and product numbers, so every line of the
						// slip with that product gets the same values.
						mycmd2.Parameters.AddWithValue("@商品编号",txt商品编号.Text);
						mycmd2.Connection=conn;
						conn.Open();
						mycmd2.ExecuteNonQuery();
						conn.Close();
						// Rebinding puts the line fields back on da3 at the same position.
						nowPosition1 = myBind1.Position;
						DataBinding1();
						myBind1.Position = nowPosition1;

						System.Data.SqlClient.SqlCommand mycmd9=conn.CreateCommand();
						mycmd9.CommandText="SELECT SUM(金额) FROM 退还明细 WHERE 单据编号=@单据编号";
						mycmd9.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
						mycmd9.Parameters[0].Value=txt单据编号.Text;
						conn.Open();
						// The line being modified still exists, so SUM has at least one row to
						// add.
						decimal hj=(decimal)mycmd9.ExecuteScalar();
						conn.Close();
				
						string dhstr=" UPDATE 退还 SET ";
						dhstr=dhstr+" 合计金额=@合计金额 WHERE 单据编号=@单据编号";
						System.Data.SqlClient.SqlCommand mycmd10=new System.Data.SqlClient.SqlCommand();
						mycmd10.CommandText=dhstr;
						mycmd10.Parameters.AddWithValue("@合计金额",hj);
						mycmd10.Parameters.AddWithValue("@单据编号",txt单据编号.Text);
						mycmd10.Connection=conn;
						conn.Open();
						mycmd10.ExecuteNonQuery();
						conn.Close();
			
						// da3 and listView2 are refilled after the total update so they show the
						// saved values.
						adapter3.SelectCommand.Parameters[0].Value=txt单据编号.Text;
						da3.Clear();
						adapter3.Fill(da3,"退还明细");
						View2();


						//显示退还单据
						nowPosition = myBind.Position;
						da.Clear();
						adapter.Fill(da,"退还");
						myBind.Position = nowPosition;
						View1();
				



						string str4="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
						System.Data.SqlClient.SqlCommand mycmd7=new System.Data.SqlClient.SqlCommand();
						mycmd7.CommandText=str4;
						mycmd7.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
						mycmd7.Parameters.AddWithValue("@系统日志","修改部门退还单据明细。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
						mycmd7.Connection=conn;
						conn.Open();
						mycmd7.ExecuteNonQuery();
						conn.Close();
		
						btncancel1.Enabled=false;
						btnsave1.Enabled=false;
						btnadd1.Enabled=true;
						btndel1.Enabled=true;
						btnmod1.Enabled=true;
						txt商品编号.Enabled=false;
						txt商品名称.Enabled=false;
						txt规格型号.Enabled=false;
						txt计量单位.Enabled=false;
						txt单价.Enabled=false;
						txt数量.Enabled=false;
						txt金额.Enabled=false;
						txt备注1.Enabled=false;
					}
					catch 
					{
						System.Windows.Forms.MessageBox.Show("修改退还商品发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						if (conn.State==System.Data.ConnectionState.Open)
							conn.Close();
					
					}
				}
			}

		}

		private void btncancel1_Click(object sender, System.EventArgs e)//放弃操作
		{
			if (!bNewRecord1)
			{
				// In both branches the line buttons return to browse mode. bNewRecord1 only
				// decides how the fields are restored.
				btncancel1.Enabled=false;
				btnsave1.Enabled=false;
				btnadd1.Enabled=true;
				btnmod1.Enabled=true;
				btndel1.Enabled=true;
				// A cancelled modify rebinds to bring back the stored values at the same position.
				// A cancelled add has no row yet, so the fields are simply cleared.
				nowPosition1 = myBind1.Position;
				DataBinding1();
				myBind1.Position=nowPosition1;

				txt商品编号.Enabled=false;
				txt商品名称.Enabled=false;
				txt规格型号.Enabled=false;
				txt计量单位.Enabled=false;
				txt单价.Enabled=false;
				txt数量.Enabled=false;
				txt金额.Enabled=false;
				txt备注1.Enabled=false;
			}
			else if (bNewRecord1)
			{
				btncancel1.Enabled=false;
				btnsave1.Enabled=false;
				btnadd1.Enabled=true;
				btnmod1.Enabled=true;
				btndel1.Enabled=true;

				txt商品编号.Enabled=false;
				txt商品名称.Enabled=false;
				txt规格型号.Enabled=false;
				txt计量单位.Enabled=false;
				txt单价.Enabled=false;
				txt数量.Enabled=false;
				txt金额.Enabled=false;
				txt备注1.Enabled=false;


				txt商品编号.Text="";
				txt商品名称.Text="";
				txt规格型号.Text="";
				txt计量单位.Text="";
				txt单价.Text="";
				txt数量.Text="";
				txt金额.Text="";
				txt备注1.Text="";
			}

		}

		private void txt单价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Return)
			{
				// Enter moves focus along 单价, 数量, 备注1 and the save button. Handled keeps the key
				// from being processed further.
				e.Handled=true;
				txt数量.Focus();
				txt数量.SelectAll();
				
			}
			// base.OnKeyDown passes the text box's key event on to the form's own KeyDown
			// handling, whether or not Enter was pressed.
			base.OnKeyDown(e);
		
		}

		private void txt数量_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Return)
			{
				e.Handled=true;
				txt备注1.Focus();
				// 金额 is only previewed here; btnsave1 recalculates and rounds it before saving.
				try
				{
					decimal shuliang=0;
					decimal danjia=0;
					danjia=Convert.ToDecimal(txt单价.Text);
					shuliang=Convert.ToDecimal(txt数量.Text);
					// Here the product keeps its decimal scale unrounded: 2.5 × 12.50 shows
					// 31.250, while a save writes 31.25.
					decimal jje=danjia*shuliang;
					txt金额.Text=jje.ToString();
				}
				catch
				{
					// On a parse failure, focus returns to 数量 and 金额 keeps its previous text.
					MessageBox.Show("商品单价或数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					txt数量.Focus();
				}

			}
			base.OnKeyDown(e);
		}

		private void txt备注1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Return)
			{
				e.Handled=true;
				// Enter on the note only moves focus; the line is saved when btnsave1 itself is
				// pressed.
				btnsave1.Focus();
			}
			base.OnKeyDown(e);
		}

		private void btnprint_Click(object sender, System.EventArgs e)
		{
			System.Data.SqlClient.SqlCommand mycmd=conn.CreateCommand();
			mycmd.CommandText="SELECT COUNT(*) FROM 退还明细 WHERE 单据编号=@单据编号";
			mycmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
			mycmd.Parameters[0].Value=txt单据编号.Text;
			conn.Open();
			// Lines are counted before the guards run, and a slip without lines is not printed.
			int yz_dhm=(int)mycmd.ExecuteScalar();
			conn.Close();

			// Guards run in this order: open slip edit, open line edit, no slip selected, no
			// lines.
			if (btnsave.Enabled==true)
				MessageBox.Show("请先完成退还单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(btnsave1.Enabled==true)
				MessageBox.Show("请先完成退还单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(txt单据编号.Text=="")
				MessageBox.Show("请先选择要打印的退还单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(yz_dhm==0)
				MessageBox.Show("这是一份空白单据，无法打印！","信息提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			else
			{
				// The print is logged before the report form opens.
				string sqlstr_rz="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";
				System.Data.SqlClient.SqlCommand mycmd_rz=new System.Data.SqlClient.SqlCommand();
				mycmd_rz.CommandText=sqlstr_rz;
				mycmd_rz.Parameters.AddWithValue("@时间",System.DateTime.Now.Date.ToString());
				mycmd_rz.Parameters.AddWithValue("@系统日志","打印部门退还单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
				mycmd_rz.Connection=conn;
				conn.Open();
				mycmd_rz.ExecuteNonQuery();
				conn.Close();

				Form报表退还单据 myform=new Form报表退还单据();
				myform.conn=conn;
				// adapter3's parameter is set to this slip before it is handed over, so a Fill
				// through it returns these lines.
				adapter3.SelectCommand.Parameters[0].Value=txt单据编号.Text;
				myform.adapter=adapter3;
				myform.djbh=txt单据编号.Text;
				// ShowDialog keeps this form waiting until the report form closes.
				myform.ShowDialog();
			}
			
		}

		private void Form部门退还_Activated(object sender, System.EventArgs e)
		{
			// Focus goes to 数量 each time the form is activated.
			txt数量.Focus();
		}

		private void Form部门退还_Resize(object sender, System.EventArgs e)
		{
			// Positions and sizes are recomputed from the form size on every resize, which
			// overrides the designer layout.
			groupBox1.Left=30;
			groupBox1.Top=30;
			// Each group box takes about half the form height, with 30-pixel margins.
			groupBox1.Height=this.Height/2-70;
			groupBox1.Width=this.Width-60;
			groupBox2.Left=30;
			// For a form height of 600, groupBox1 is 230 high, and groupBox2 starts at 290 and is
			// 260 high.
			groupBox2.Top=groupBox1.Top+groupBox1.Height+30;
			groupBox2.Height=this.Height/2-40;
			groupBox2.Width=this.Width-60;

			// A zero width would give a ratio of 0 and shrink every column to nothing, and later
			// ratios could not bring them back.
			if (listView1.Width!=0)
			{
				// Column widths scale with listView1's width against its last width. Going from
				// 480 to 720 gives 1.5, so an 80-wide column becomes 120.
				decimal bi=(Convert.ToDecimal(listView1.Width))/(Convert.ToDecimal(tempwidth));
				// Convert.ToInt32 rounds halves to even: a 50-wide column at ratio 1.25 gives 62.5
				// and becomes 62, so widths can drift over many resizes.
				listView1.Columns[0].Width=Convert.ToInt32(listView1.Columns[0].Width*bi);
				listView1.Columns[1].Width=Convert.ToInt32(listView1.Columns[1].Width*bi);
				listView1.Columns[2].Width=Convert.ToInt32(listView1.Columns[2].Width*bi);
				listView1.Columns[3].Width=Convert.ToInt32(listView1.Columns[3].Width*bi);
				listView1.Columns[4].Width=Convert.ToInt32(listView1.Columns[4].Width*bi);
				listView1.Columns[5].Width=Convert.ToInt32(listView1.Columns[5].Width*bi);
				listView1.Columns[6].Width=Convert.ToInt32(listView1.Columns[6].Width*bi);

				// listView2 is scaled by listView1's ratio, not by a change in its own width.
				listView2.Columns[0].Width=Convert.ToInt32(listView2.Columns[0].Width*bi);
				listView2.Columns[1].Width=Convert.ToInt32(listView2.Columns[1].Width*bi);
				listView2.Columns[2].Width=Convert.ToInt32(listView2.Columns[2].Width*bi);
				listView2.Columns[3].Width=Convert.ToInt32(listView2.Columns[3].Width*bi);
				listView2.Columns[4].Width=Convert.ToInt32(listView2.Columns[4].Width*bi);
				listView2.Columns[5].Width=Convert.ToInt32(listView2.Columns[5].Width*bi);
				listView2.Columns[6].Width=Convert.ToInt32(listView2.Columns[6].Width*bi);
				listView2.Columns[7].Width=Convert.ToInt32(listView2.Columns[7].Width*bi);
				// The new width becomes the base for the next resize.
				tempwidth=listView1.Width;
			}
		}
	}
}
