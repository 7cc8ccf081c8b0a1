/*
 * Maintains purchase documents (the 进货 table) and their detail lines (进货明细) in one window, and
 * posts a finished document into stock. Header rows are loaded into da and listed in listView1.
 * Choosing a header loads its lines into da3 through adapter3 and shows them in listView2, with
 * text boxes bound to the current row of each DataSet through myBind and myBind1. Each change is
 * written straight to the database with its own command, then the affected DataSet is refilled,
 * the lists are redrawn and the action is logged through xrz. The Enabled state of btnsave and
 * btnsave1 doubles as the flag that a header or detail edit is in progress, so the two panels are
 * never edited at once.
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
	/// Form进货 进货单据（入库）：照 Form退货 的样子处理 进货、进货明细 两表。
	/// </summary>
	public class Form进货 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.TextBox txt商品编号;
		private System.Windows.Forms.TextBox txt商品名称;
		private System.Windows.Forms.TextBox txt规格型号;
		private System.Windows.Forms.TextBox txt计量单位;
		private System.Windows.Forms.TextBox txt单价;
		private System.Windows.Forms.TextBox txt数量;
		private System.Windows.Forms.TextBox txt金额;
		private System.Windows.Forms.TextBox txt备注1;
		private System.Windows.Forms.TextBox txt单据编号;
		private System.Windows.Forms.TextBox txt供货单位;
		private System.Windows.Forms.TextBox txt合计金额;
		private System.Windows.Forms.TextBox txt制单人;
		private System.Windows.Forms.TextBox txt备注;
		private System.Windows.Forms.TextBox txt是否入库;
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
		private System.Windows.Forms.Button btnsave1;
		private System.Windows.Forms.Button btncancel1;
		private System.Windows.Forms.Button btnadd1;
		private System.Windows.Forms.Button btndel1;
		private System.Windows.Forms.Button btnmod1;
		private System.Windows.Forms.Button btnruku;
		/// <summary>
		/// Holds the 进货 table filled by adapter; the header text boxes and myBind are bound to it.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Holds only the 进货明细 rows of the document whose number is in txt单据编号, filled by mx
		/// through adapter3.
		/// </summary>
		private System.Data.DataSet da3;
		/// <summary>
		/// Scratch set used by btnsave_Click to find the highest document number of the current
		/// day.
		/// </summary>
		private System.Data.DataSet da2;
		public System.Data.SqlClient.SqlConnection conn;    //由主窗体传入，各处理函数前后自行打开、关闭
		/// <summary>
		/// Created in Form进货_Load with a select of all 进货 rows; every header refresh refills da
		/// through it.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Rebuilt on each new-document save to run the numbering query.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		/// <summary>
		/// Selects detail rows by document number; mx sets its only parameter from txt单据编号 before
		/// each fill, and the same adapter is handed to the product selection window.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		public String ID;    //操作人员姓名
		public String gsmc;    //公司名称
		/// <summary>
		/// Currency manager for da's 进货 table; moving its Position moves all header boxes together.
		/// It is read again each time DataBinding runs.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;
		private System.Windows.Forms.BindingManagerBase myBind1;
		/// <summary>
		/// Keeps myBind.Position across a refill and rebind so the same row index is current again
		/// afterwards; nowPosition1 does the same for myBind1.
		/// </summary>
		private int nowPosition;
		private int nowPosition1;
		//由商品选择窗体填写，再调用 spxz()
		public String spbh;
		public String spmc;
		public String ggxh;
		public String jldw;
		public String cbj;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public bool bNewRecord = false;    //记录是进货单据新增还是修改
		public bool bNewRecord1 = false;    //记录是进货明细新增还是修改
		private int tempwidth = 480;    //listView1 上次的宽度，用于按比例调整列宽

		public Form进货()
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
			if (disposing && components != null) 
			{
				components.Dispose();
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
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnsave1 = new System.Windows.Forms.Button();
			this.btncancel1 = new System.Windows.Forms.Button();
			this.btnadd1 = new System.Windows.Forms.Button();
			this.btndel1 = new System.Windows.Forms.Button();
			this.btnmod1 = new System.Windows.Forms.Button();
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
			this.listView2 = new System.Windows.Forms.ListView();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txt是否入库 = new System.Windows.Forms.TextBox();
			this.btnsave = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.btnadd = new System.Windows.Forms.Button();
			this.btndel = new System.Windows.Forms.Button();
			this.btnmod = new System.Windows.Forms.Button();
			this.btnruku = new System.Windows.Forms.Button();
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
			this.txt供货单位 = new System.Windows.Forms.TextBox();
			this.txt合计金额 = new System.Windows.Forms.TextBox();
			this.txt制单人 = new System.Windows.Forms.TextBox();
			this.txt备注 = new System.Windows.Forms.TextBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.da = new System.Data.DataSet();
			this.da3 = new System.Data.DataSet();
			this.da2 = new System.Data.DataSet();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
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
			this.groupBox2.Controls.Add(this.listView2);
			this.groupBox2.Location = new System.Drawing.Point(24, 244);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(736, 282);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "单据明细";
			// 
			// btnsave1
			// 
			this.btnsave1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnsave1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnsave1.Location = new System.Drawing.Point(258, 236);
			this.btnsave1.Name = "btnsave1";
			this.btnsave1.Size = new System.Drawing.Size(66, 30);
			this.btnsave1.TabIndex = 50;
			this.btnsave1.Text = "保存 &S";
			this.btnsave1.Click += new System.EventHandler(this.btnsave1_Click);
			// 
			// btncancel1
			// 
			this.btncancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btncancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel1.Location = new System.Drawing.Point(330, 236);
			this.btncancel1.Name = "btncancel1";
			this.btncancel1.Size = new System.Drawing.Size(66, 30);
			this.btncancel1.TabIndex = 51;
			this.btncancel1.Text = "放弃 &C ";
			this.btncancel1.Click += new System.EventHandler(this.btncancel1_Click);
			// 
			// btnadd1
			// 
			this.btnadd1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnadd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnadd1.Location = new System.Drawing.Point(42, 236);
			this.btnadd1.Name = "btnadd1";
			this.btnadd1.Size = new System.Drawing.Size(66, 30);
			this.btnadd1.TabIndex = 47;
			this.btnadd1.Text = "增加 &A";
			this.btnadd1.Click += new System.EventHandler(this.btnadd1_Click);
			// 
			// btndel1
			// 
			this.btndel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btndel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btndel1.Location = new System.Drawing.Point(114, 236);
			this.btndel1.Name = "btndel1";
			this.btndel1.Size = new System.Drawing.Size(66, 30);
			this.btndel1.TabIndex = 48;
			this.btndel1.Text = "删除 &D";
			this.btndel1.Click += new System.EventHandler(this.btndel1_Click);
			// 
			// btnmod1
			// 
			this.btnmod1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnmod1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnmod1.Location = new System.Drawing.Point(186, 236);
			this.btnmod1.Name = "btnmod1";
			this.btnmod1.Size = new System.Drawing.Size(66, 30);
			this.btnmod1.TabIndex = 49;
			this.btnmod1.Text = "修改 &E";
			this.btnmod1.Click += new System.EventHandler(this.btnmod1_Click);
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
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.Location = new System.Drawing.Point(512, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 16);
			this.label8.TabIndex = 2;
			this.label8.Text = "商品编号：";
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.Location = new System.Drawing.Point(512, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "商品名称：";
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label10.Location = new System.Drawing.Point(512, 76);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 16);
			this.label10.TabIndex = 2;
			this.label10.Text = "规格型号：";
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label11.Location = new System.Drawing.Point(512, 102);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(68, 16);
			this.label11.TabIndex = 2;
			this.label11.Text = "计量单位：";
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label12.Location = new System.Drawing.Point(512, 128);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(68, 16);
			this.label12.TabIndex = 2;
			this.label12.Text = "单    价：";
			// 
			// label13
			// 
			this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label13.Location = new System.Drawing.Point(512, 154);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(68, 16);
			this.label13.TabIndex = 2;
			this.label13.Text = "数    量：";
			// 
			// label14
			// 
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label14.Location = new System.Drawing.Point(512, 180);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(68, 16);
			this.label14.TabIndex = 2;
			this.label14.Text = "金    额：";
			// 
			// label15
			// 
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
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
			// listView2
			// 
			this.listView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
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
			this.listView2.Location = new System.Drawing.Point(18, 22);
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(480, 205);
			this.listView2.TabIndex = 59;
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txt是否入库);
			this.groupBox1.Controls.Add(this.btnsave);
			this.groupBox1.Controls.Add(this.btncancel);
			this.groupBox1.Controls.Add(this.btnadd);
			this.groupBox1.Controls.Add(this.btndel);
			this.groupBox1.Controls.Add(this.btnmod);
			this.groupBox1.Controls.Add(this.btnruku);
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
			this.groupBox1.Controls.Add(this.txt供货单位);
			this.groupBox1.Controls.Add(this.txt合计金额);
			this.groupBox1.Controls.Add(this.txt制单人);
			this.groupBox1.Controls.Add(this.txt备注);
			this.groupBox1.Controls.Add(this.listView1);
			this.groupBox1.Location = new System.Drawing.Point(24, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(736, 224);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "进货单据";
			// 
			// txt是否入库
			// 
			this.txt是否入库.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt是否入库.BackColor = System.Drawing.Color.White;
			this.txt是否入库.Enabled = false;
			this.txt是否入库.Location = new System.Drawing.Point(584, 150);
			this.txt是否入库.Name = "txt是否入库";
			this.txt是否入库.Size = new System.Drawing.Size(40, 21);
			this.txt是否入库.TabIndex = 43;
			this.txt是否入库.Text = "";
			// 
			// btnsave
			// 
			this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnsave.Location = new System.Drawing.Point(220, 182);
			this.btnsave.Name = "btnsave";
			this.btnsave.Size = new System.Drawing.Size(66, 30);
			this.btnsave.TabIndex = 43;
			this.btnsave.Text = "保存 &S";
			this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
			// 
			// btncancel
			// 
			this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel.Location = new System.Drawing.Point(288, 182);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(66, 30);
			this.btncancel.TabIndex = 44;
			this.btncancel.Text = "放弃 &C ";
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// btnadd
			// 
			this.btnadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnadd.Location = new System.Drawing.Point(16, 182);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(66, 30);
			this.btnadd.TabIndex = 40;
			this.btnadd.Text = "增加 &A";
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btndel
			// 
			this.btndel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btndel.Location = new System.Drawing.Point(84, 182);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(66, 30);
			this.btndel.TabIndex = 41;
			this.btndel.Text = "删除 &D";
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// btnmod
			// 
			this.btnmod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnmod.Location = new System.Drawing.Point(152, 182);
			this.btnmod.Name = "btnmod";
			this.btnmod.Size = new System.Drawing.Size(66, 30);
			this.btnmod.TabIndex = 42;
			this.btnmod.Text = "修改 &E";
			this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
			// 
			// btnruku
			// 
			this.btnruku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnruku.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnruku.Location = new System.Drawing.Point(356, 182);
			this.btnruku.Name = "btnruku";
			this.btnruku.Size = new System.Drawing.Size(66, 30);
			this.btnruku.TabIndex = 45;
			this.btnruku.Text = "入库 &F";
			this.btnruku.Click += new System.EventHandler(this.btnruku_Click);
			// 
			// btnquit
			// 
			this.btnquit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnquit.Location = new System.Drawing.Point(424, 182);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(66, 30);
			this.btnquit.TabIndex = 46;
			this.btnquit.Text = "退出 &Q";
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
			this.label2.Text = "进货日期：";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Location = new System.Drawing.Point(512, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "供货单位：";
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
			this.label6.Text = "是否入库：";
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
			// txt供货单位
			// 
			this.txt供货单位.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txt供货单位.BackColor = System.Drawing.Color.White;
			this.txt供货单位.Enabled = false;
			this.txt供货单位.Location = new System.Drawing.Point(584, 72);
			this.txt供货单位.Name = "txt供货单位";
			this.txt供货单位.Size = new System.Drawing.Size(112, 21);
			this.txt供货单位.TabIndex = 1;
			this.txt供货单位.Text = "";
			this.txt供货单位.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt供货单位_KeyDown);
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
			this.txt备注.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注_KeyDown);
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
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
			this.listView1.Location = new System.Drawing.Point(19, 22);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(480, 149);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 58;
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
			this.columnHeader2.Text = "进货日期";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "供货单位";
			this.columnHeader3.Width = 160;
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
			this.columnHeader6.Text = "是否入库";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "备注";
			this.columnHeader7.Width = 100;
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// da3
			// 
			this.da3.DataSetName = "NewDataSet";
			this.da3.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// da2
			// 
			this.da2.DataSetName = "NewDataSet";
			this.da2.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form进货
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(784, 549);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "Form进货";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "进货信息";
			this.Resize += new System.EventHandler(this.Form进货_Resize);
			this.Load += new System.EventHandler(this.Form进货_Load);
			this.Activated += new System.EventHandler(this.Form进货_Activated);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs when the window loads, and conn must already be assigned because it is opened here
		/// first. Save and cancel start disabled because no edit is in progress.
		/// </summary>
		private void Form进货_Load(object sender, System.EventArgs e)
		{
			//初始化各控件状态
			this.btncancel.Enabled = false;
			this.btncancel1.Enabled = false;
			this.btnsave.Enabled = false;
			this.btnsave1.Enabled = false;
			//将进货表的内容添加到listview1中
			conn.Open();
			adapter = new SqlDataAdapter("SELECT * FROM 进货", conn);
			da.Clear();
			adapter.Fill(da, "进货");
			conn.Close();
			this.View1();
			//为进货明细表新建DataAdapter，选中单据时设置参数
			adapter3 = new SqlDataAdapter("SELECT * FROM 进货明细 WHERE 单据编号=@单据编号", conn);
			adapter3.SelectCommand.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
			// DataBinding must run after da is filled so the bindings find the 进货 table; the boxes
			// stay bound while the lines below blank their text.
			DataBinding();
			//打开窗体时不选中任何单据
			this.txt单据编号.Text = "";
			this.txt供货单位.Text = "";
			this.txt合计金额.Text = "";
			this.txt制单人.Text = "";
			this.txt是否入库.Text = "";
			this.txt备注.Text = "";
		}

		//视图刷新函数
		public void View1()
		{
			// Rebuilds listView1 from da's 进货 table, one item per row, in the order of
			// columnHeader1 to 7. The date goes through a string and back to DateTime so only its
			// short date part is shown. Clearing first lets it be called after every refill.
			this.listView1.Items.Clear();
			DataTable dt = da.Tables["进货"];
			this.listView1.BeginUpdate();
			ListViewItem item;
			foreach (DataRow row in dt.Rows)
			{
				item = new ListViewItem();
				item.Text = row["单据编号"].ToString();
				item.SubItems.Add(Convert.ToDateTime(row["进货日期"].ToString()).ToShortDateString());
				item.SubItems.Add(row["供货单位"].ToString());
				item.SubItems.Add(row["合计金额"].ToString());
				item.SubItems.Add(row["制单人"].ToString());
				item.SubItems.Add(row["是否入库"].ToString());
				item.SubItems.Add(row["备注"].ToString());
				this.listView1.Items.Add(item);
			}
			this.listView1.EndUpdate();
		}

		//进货明细视图刷新函数
		public void View2()
		{
			// Rebuilds listView2 from da3; 计量单位 comes before 规格型号 here to match the column headers
			// of listView2.
			this.listView2.Items.Clear();
			DataTable dt = da3.Tables["进货明细"];
			this.listView2.BeginUpdate();
			ListViewItem item;
			foreach (DataRow row in dt.Rows)
			{
				item = new ListViewItem();
				item.Text = row["商品编号"].ToString();
				item.SubItems.Add(row["商品名称"].ToString());
				item.SubItems.Add(row["计量单位"].ToString());
				item.SubItems.Add(row["规格型号"].ToString());
				item.SubItems.Add(row["单价"].ToString());
				item.SubItems.Add(row["数量"].ToString());
				item.SubItems.Add(row["金额"].ToString());
				item.SubItems.Add(row["备注"].ToString());
				this.listView2.Items.Add(item);
			}
			this.listView2.EndUpdate();
		}

		//进货数据绑定函数
		private void DataBinding()
		{
			// Each box's bindings are cleared before adding, because binding the same property
			// twice throws; this lets the method be called again to restore boxes that an edit had
			// unbound.
			this.txt单据编号.DataBindings.Clear();
			this.txt单据编号.DataBindings.Add("Text", this.da, "进货.单据编号");
			this.dateTimePicker1.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Add("Value", this.da, "进货.进货日期");    //Mono 的 DateTimePicker 设置 Text 时解析不了日期文本，所以绑定 Value
			this.txt供货单位.DataBindings.Clear();
			this.txt供货单位.DataBindings.Add("Text", this.da, "进货.供货单位");
			this.txt合计金额.DataBindings.Clear();
			this.txt合计金额.DataBindings.Add("Text", this.da, "进货.合计金额");
			this.txt制单人.DataBindings.Clear();
			this.txt制单人.DataBindings.Add("Text", this.da, "进货.制单人");
			this.txt是否入库.DataBindings.Clear();
			this.txt是否入库.DataBindings.Add("Text", this.da, "进货.是否入库");
			this.txt备注.DataBindings.Clear();
			this.txt备注.DataBindings.Add("Text", this.da, "进货.备注");
			// myBind is read again after rebinding, and callers set its Position right after this
			// call.
			this.myBind = this.BindingContext[this.da, "进货"];
		}

		//进货明细数据绑定函数
		private void DataBinding1()
		{
			this.txt商品编号.DataBindings.Clear();
			this.txt商品编号.DataBindings.Add("Text", this.da3, "进货明细.商品编号");
			this.txt商品名称.DataBindings.Clear();
			this.txt商品名称.DataBindings.Add("Text", this.da3, "进货明细.商品名称");
			this.txt计量单位.DataBindings.Clear();
			this.txt计量单位.DataBindings.Add("Text", this.da3, "进货明细.计量单位");
			this.txt规格型号.DataBindings.Clear();
			this.txt规格型号.DataBindings.Add("Text", this.da3, "进货明细.规格型号");
			this.txt单价.DataBindings.Clear();
			this.txt单价.DataBindings.Add("Text", this.da3, "进货明细.单价");
			this.txt数量.DataBindings.Clear();
			this.txt数量.DataBindings.Add("Text", this.da3, "进货明细.数量");
			this.txt金额.DataBindings.Clear();
			this.txt金额.DataBindings.Add("Text", this.da3, "进货明细.金额");
			this.txt备注1.DataBindings.Clear();
			this.txt备注1.DataBindings.Add("Text", this.da3, "进货明细.备注");
			// Callers set myBind1.Position after this call, in the same way as for myBind.
			this.myBind1 = this.BindingContext[this.da3, "进货明细"];
		}

		//进货单据编辑状态切换函数
		private void Edit(bool bj)
		{
			// True enters header editing: only save, cancel and the supplier and remark boxes are
			// usable; false reverses every setting. The date picker is never enabled here, so a
			// new document keeps the date set in btnadd_Click.
			this.btncancel.Enabled = bj;
			this.btnsave.Enabled = bj;
			this.btnadd.Enabled = !bj;
			this.btnmod.Enabled = !bj;
			this.btndel.Enabled = !bj;
			this.btnruku.Enabled = !bj;
			this.txt供货单位.Enabled = bj;
			this.txt备注.Enabled = bj;
		}

		//进货明细编辑状态切换函数
		private void Edit1(bool bj)
		{
			// The detail panel follows the same pattern. Only price, quantity and remark become
			// editable, because the product fields come from the selection window.
			this.btncancel1.Enabled = bj;
			this.btnsave1.Enabled = bj;
			this.btnadd1.Enabled = !bj;
			this.btnmod1.Enabled = !bj;
			this.btndel1.Enabled = !bj;
			this.txt单价.Enabled = bj;
			this.txt数量.Enabled = bj;
			this.txt备注1.Enabled = bj;
		}

		//写系统日志函数
		private void xrz(string cz)
		{
			// Appends one row to 系统日志 with the current date and a message built from cz, the long
			// date and time, and the operator name in ID. It opens conn itself, so it must be
			// called while conn is closed, since Open on an already open SqlConnection throws.
			SqlCommand sqlcomm = new SqlCommand();
			sqlcomm.CommandText = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
			sqlcomm.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
			sqlcomm.Parameters.AddWithValue("@系统日志", cz + "。时间：" + System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + "。操作人员姓名： " + ID);
			sqlcomm.Connection = conn;
			conn.Open();
			sqlcomm.ExecuteNonQuery();
			conn.Close();
		}

		//刷新 ListView 2 中当前单据的进货明细
		private void mx()
		{
			// The document number is read from txt单据编号, so that box must show the wanted document
			// first. With an empty or deleted number the fill returns no rows and listView2 ends
			// up empty.
			adapter3.SelectCommand.Parameters[0].Value = this.txt单据编号.Text;
			// Clearing first removes the previous document's lines, which Fill would otherwise
			// keep alongside the new ones.
			da3.Clear();
			adapter3.Fill(da3, "进货明细");
			this.View2();
		}

		//按明细重算合计金额（没有明细时为0），并刷新两个列表
		private void hjje()
		{
			// Recomputes the total from the database rather than from da3, so it includes the
			// change just executed. Example: lines of 10.00 and 25.50 give 35.50, and after the
			// last line is deleted SUM returns NULL and the total is set to 0.
			SqlCommand comm = conn.CreateCommand();
			comm.CommandText = "SELECT SUM(金额) FROM 进货明细 WHERE 单据编号=@单据编号";
			comm.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
			comm.Parameters[0].Value = this.txt单据编号.Text;
			conn.Open();
			object sum = comm.ExecuteScalar();
			conn.Close();
			// The same command is reused, so the @单据编号 parameter added above still applies to the
			// UPDATE.
			comm.CommandText = "UPDATE 进货 SET 合计金额=@合计金额 WHERE 单据编号=@单据编号";
			comm.Parameters.Add(new SqlParameter("@合计金额", sum == DBNull.Value ? 0 : Convert.ToDecimal(sum)));
			conn.Open();
			comm.ExecuteNonQuery();
			conn.Close();
			// mx refreshes da3 and listView2. da is then refilled with its row index kept, so the
			// header boxes stay on the same row and show the new total.
			this.mx();
			nowPosition = myBind.Position;
			da.Clear();
			adapter.Fill(da, "进货");
			myBind.Position = nowPosition;
			this.View1();
		}

		//添加进货单据函数
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			//要先完成进货单据明细操作
			if (btnsave1.Enabled)
			{
				MessageBox.Show("请先完成进货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// bNewRecord makes btnsave_Click insert instead of update.
			bNewRecord = true;
			this.Edit(true);
			//将进货信息绑定清空，再初始显示区
			this.txt单据编号.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Clear();
			this.txt供货单位.DataBindings.Clear();
			this.txt合计金额.DataBindings.Clear();
			this.txt制单人.DataBindings.Clear();
			this.txt是否入库.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();
			// The number stays empty until saving, where it is generated. The total and entry flag
			// shown here match the literals that the insert writes.
			this.txt单据编号.Text = "";
			this.dateTimePicker1.Value = System.DateTime.Now;
			this.txt供货单位.Text = "";
			this.txt合计金额.Text = "0.00";
			this.txt制单人.Text = ID;
			this.txt是否入库.Text = "否";
			this.txt备注.Text = "";
			this.txt供货单位.Focus();    //光标定位到供货单位
			// Resets the detail caption, which otherwise still names the previously selected
			// document.
			this.groupBox2.Text = "单据明细";
		}

		//修改进货单据函数
		private void btnmod_Click(object sender, System.EventArgs e)
		{
			if (btnsave1.Enabled)
			{
				MessageBox.Show("请先完成进货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (txt单据编号.Text == "")
			{
				MessageBox.Show("请先选择要修改的进货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			//已经入库的进货单据不能修改
			if (txt是否入库.Text == "是")
			{
				MessageBox.Show("已经入库进货单据不能修改！", "提示提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Only supplier and remark are unbound, so typing in them does not write into da's
			// current row, while the other header boxes keep following myBind; btncancel_Click
			// rebinds them to show the stored values again.
			bNewRecord = false;
			this.Edit(true);
			//与数据源绑定中断
			this.txt供货单位.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();
			this.txt供货单位.Focus();
		}

		//取消进货数据添加或修改函数
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			// Rebinding drops whatever was typed, because the boxes show da's values again; the
			// position is saved and set back so the same row stays current.
			this.Edit(false);
			nowPosition = myBind.Position;
			this.DataBinding();
			myBind.Position = nowPosition;
		}

		//删除进货单据函数
		private void btndel_Click(object sender, System.EventArgs e)
		{
			if (btnsave1.Enabled)
			{
				MessageBox.Show("请先完成进货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (txt单据编号.Text == "")
			{
				MessageBox.Show("请先选择要删除的进货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (txt是否入库.Text == "是")
			{
				MessageBox.Show("已经入库进货单据不能删除！", "提示提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				if (MessageBox.Show("确实要删除该进货单据吗？", "删除确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
					//先删除进货表数据，再删除进货明细表数据
					SqlCommand mycommand = this.conn.CreateCommand();
					// One command and its @单据编号 parameter serve both DELETE statements; only
					// CommandText changes between them.
					mycommand.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
					mycommand.Parameters[0].Value = txt单据编号.Text;
					mycommand.CommandText = "DELETE FROM 进货 WHERE 单据编号=@单据编号";
					conn.Open();
					mycommand.ExecuteNonQuery();
					conn.Close();
					mycommand.CommandText = "DELETE FROM 进货明细 WHERE 单据编号=@单据编号";
					conn.Open();
					mycommand.ExecuteNonQuery();
					conn.Close();
					MessageBox.Show("进货单据删除成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
					//重新填充“进货”、“进货明细”，并清空显示区
					da.Clear();
					adapter.Fill(da, "进货");
					// mx runs with the deleted number still in txt单据编号, which returns no rows and
					// so empties listView2.
					this.mx();
					// Bindings are cleared before blanking, so the boxes show nothing until the
					// user picks a document again.
					this.txt单据编号.DataBindings.Clear();
					this.dateTimePicker1.DataBindings.Clear();
					this.txt供货单位.DataBindings.Clear();
					this.txt合计金额.DataBindings.Clear();
					this.txt制单人.DataBindings.Clear();
					this.txt是否入库.DataBindings.Clear();
					this.txt备注.DataBindings.Clear();
					this.txt单据编号.Text = "";
					this.txt供货单位.Text = "";
					this.txt合计金额.Text = "";
					this.txt制单人.Text = "";
					this.txt是否入库.Text = "";
					this.txt备注.Text = "";
					this.groupBox2.Text = "单据明细";
					this.View1();
					this.xrz("删除进货单据");
				}
			}
			catch
			{
				// Any exception in the block ends here; closing conn if it is still open lets
				// later handlers call Open again.
				MessageBox.Show("删除进货记录发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		//保存添加或修改的进货单据函数
		private void btnsave_Click(object sender, System.EventArgs e)
		{
			if (bNewRecord)
			{
				//自动生成单据编号：JH + 日期 + 当天4位顺序号
				string rq = System.DateTime.Now.ToString("yyyyMMdd");
				conn.Open();
				// LIKE with JH, today's date and % returns today's documents ordered by number, so
				// the last row carries the highest sequence.
				adapter2 = new SqlDataAdapter("SELECT * FROM 进货 WHERE 单据编号 LIKE @单据编号 ORDER BY 单据编号", conn);
				adapter2.SelectCommand.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
				adapter2.SelectCommand.Parameters[0].Value = "JH" + rq + "%";
				da2.Clear();
				adapter2.Fill(da2, "进货");
				conn.Close();
				DataTable dt2 = da2.Tables["进货"];
				int sxh = 1;
				if (dt2.Rows.Count > 0)
				{
					// JH plus eight date digits is ten characters, so Substring(10, 4) reads the
					// four-digit sequence. If today's last number ends in 0007 the new one ends in
					// 0008, and with no rows today it starts at 0001.
					sxh = Convert.ToInt32(dt2.Rows[dt2.Rows.Count - 1]["单据编号"].ToString().Substring(10, 4)) + 1;
				}
				// The format 0000 pads the sequence, so 12 becomes 0012.
				string djbh = "JH" + rq + sxh.ToString("0000");
				SqlCommand comm1 = new SqlCommand();
				// Total and entry flag are written as literals, not from the boxes, and the date
				// is stored without its time part.
				comm1.CommandText = "INSERT INTO 进货(单据编号,进货日期,供货单位,合计金额,制单人,是否入库,备注) VALUES (@单据编号, @进货日期, @供货单位, '0.00', @制单人, '否', @备注) ";
				comm1.Parameters.AddWithValue("@单据编号", djbh);
				comm1.Parameters.AddWithValue("@进货日期", dateTimePicker1.Value.Date);
				comm1.Parameters.AddWithValue("@供货单位", this.txt供货单位.Text);
				// A null ID becomes an empty string, because AddWithValue with null leaves the
				// parameter without a value and the command then throws.
				comm1.Parameters.AddWithValue("@制单人", ID == null ? "" : ID);
				comm1.Parameters.AddWithValue("@备注", this.txt备注.Text);
				comm1.Connection = this.conn;
				conn.Open();
				comm1.ExecuteNonQuery();
				conn.Close();
				// Number and caption are set before the refill so the detail panel names the new
				// document at once.
				this.txt单据编号.Text = djbh;
				this.groupBox2.Text = "单据编号：" + djbh;
				MessageBox.Show("新进货单据添加成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
				//重新填充“进货”，并重新绑定，定位到新单据
				da.Clear();
				adapter.Fill(da, "进货");
				DataBinding();
				// Moves to the last row of the refilled table; mx below loads the lines of
				// whatever number that row binds into txt单据编号.
				myBind.Position = myBind.Count - 1;
				this.View1();
				this.mx();
				// Binding the detail boxes to the refilled da3 and leaving edit mode in both
				// panels readies the form for btnadd1.
				this.DataBinding1();
				this.xrz("添加进货单据");
				this.Edit(false);
				this.Edit1(false);
				btnadd1.Focus();
			}
			else
			{
				try
				{
					// The update writes only supplier and remark, the two fields btnmod_Click
					// unbinds; the row index is kept across the refill so the edited document
					// stays current.
					SqlCommand comm2 = new SqlCommand();
					comm2.CommandText = "UPDATE 进货 SET 供货单位=@供货单位, 备注=@备注 WHERE 单据编号=@单据编号";
					comm2.Parameters.AddWithValue("@供货单位", this.txt供货单位.Text);
					comm2.Parameters.AddWithValue("@备注", this.txt备注.Text);
					comm2.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
					comm2.Connection = this.conn;
					conn.Open();
					comm2.ExecuteNonQuery();
					conn.Close();
					nowPosition = myBind.Position;
					MessageBox.Show("进货单据修改成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
					da.Clear();
					adapter.Fill(da, "进货");
					DataBinding();
					myBind.Position = nowPosition;
					this.View1();
					this.xrz("修改进货单据");
					this.Edit(false);
				}
				catch
				{
					MessageBox.Show("修改进货单据发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					if (conn.State == System.Data.ConnectionState.Open)
					{
						conn.Close();
					}
				}
			}
		}

		//退出按钮函数
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//按商品编号汇总：SUM 没有行时返回 NULL，此时按0计
		private decimal hz(string sql, string bh)
		{
			// sql must use @商品编号 as its only parameter. Each call opens and closes conn on its
			// own, so btnruku_Click makes up to four such calls for each detail line.
			SqlCommand comm = conn.CreateCommand();
			comm.CommandText = sql;
			comm.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
			comm.Parameters[0].Value = bh;
			conn.Open();
			object sum = comm.ExecuteScalar();
			conn.Close();
			return sum == DBNull.Value ? 0 : Convert.ToDecimal(sum);
		}

		//进货单据入库函数
		private void btnruku_Click(object sender, System.EventArgs e)
		{
			if (btnsave1.Enabled)    //如果还没完成进货单据明细操作，则不允许入库
			{
				MessageBox.Show("请先完成进货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (txt单据编号.Text == "")
			{
				MessageBox.Show("请先选择要入库的进货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Detail rows are counted in the database, not in da3.
			SqlCommand mycom = conn.CreateCommand();
			mycom.CommandText = "SELECT COUNT(*) FROM 进货明细 WHERE 单据编号=@单据编号";
			mycom.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
			mycom.Parameters[0].Value = txt单据编号.Text;
			conn.Open();
			// COUNT(*) returns an int, so the direct cast holds.
			int cnt1 = (int)mycom.ExecuteScalar();
			conn.Close();
			if (cnt1 == 0)
			{
				MessageBox.Show("这是一份空白单据，请先录入进货明细！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			else if (txt是否入库.Text == "是")
			{
				MessageBox.Show("该单据已经入库！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (MessageBox.Show("确实要入库吗？", "入库确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
			{
				//先把单据和明细标为已入库，成本价的计算要算上本单
				mycom.CommandText = "UPDATE 进货 SET 是否入库='是' WHERE 单据编号=@单据编号";
				conn.Open();
				mycom.ExecuteNonQuery();
				conn.Close();
				// mycom keeps its @单据编号 value, so both updates touch only this document.
				mycom.CommandText = "UPDATE 进货明细 SET 是否入库='是' WHERE 单据编号=@单据编号";
				conn.Open();
				mycom.ExecuteNonQuery();
				conn.Close();
				SqlCommand mycom2 = conn.CreateCommand();
				// Stock quantity grows by the line quantity, and the cost price is replaced by the
				// average computed below rather than by this line's price.
				mycom2.CommandText = "UPDATE 数量商品 SET 数量=数量+@数量,成本价=@成本价 WHERE 商品编号=@商品编号";
				mycom2.Parameters.Add(new SqlParameter("@数量", SqlDbType.Decimal, 9, "数量"));
				mycom2.Parameters.Add(new SqlParameter("@成本价", SqlDbType.Decimal, 9, "成本价"));
				mycom2.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
				// mx reloads da3 for the current document so the loop walks its rows as stored.
				this.mx();
				foreach (DataRow row in da3.Tables["进货明细"].Rows)
				{
					//成本价=（已入库进货金额－已出库退货金额）/（已入库进货数量－已出库退货数量）
					string bh = row["商品编号"].ToString();
					// Net quantity is entered minus returned, so 10 units entered and 2 returned
					// give 8.
					decimal sl = hz("SELECT SUM(数量) FROM 进货明细 WHERE 商品编号=@商品编号 AND 是否入库='是'", bh)
						- hz("SELECT SUM(数量) FROM 退货明细 WHERE 商品编号=@商品编号 AND 是否出库='是'", bh);
					decimal newcbj = 0;
					// With a net quantity of zero, newcbj stays 0 instead of dividing by zero.
					// Amounts of 50 entered and 10 returned over 8 units give a cost price of 5.
					if (sl != 0)
					{
						newcbj = (hz("SELECT SUM(金额) FROM 进货明细 WHERE 商品编号=@商品编号 AND 是否入库='是'", bh)
							- hz("SELECT SUM(金额) FROM 退货明细 WHERE 商品编号=@商品编号 AND 是否出库='是'", bh)) / sl;
					}
					mycom2.Parameters[0].Value = Convert.ToDecimal(row["数量"].ToString());
					mycom2.Parameters[1].Value = newcbj;
					mycom2.Parameters[2].Value = bh;
					conn.Open();
					mycom2.ExecuteNonQuery();
					conn.Close();
				}
				// The refill makes the header boxes and listView1 show 是 for this document.
				nowPosition = myBind.Position;
				da.Clear();
				adapter.Fill(da, "进货");
				myBind.Position = nowPosition;
				this.View1();
				//已入库的单据不能再改明细
				btnadd1.Enabled = false;
				btnmod1.Enabled = false;
				btndel1.Enabled = false;
				this.xrz("进货单据入库");
			}
		}

		//文本框回车移位处理
		private void txt供货单位_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves focus to the remark box instead of staying in the supplier box; the
			// event is then also passed to the form's OnKeyDown.
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				txt备注.Focus();
			}
			base.OnKeyDown(e);
		}

		//文本框回车移位处理
		private void txt备注_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the header remark box moves focus to the save button.
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				btnsave.Focus();
			}
			base.OnKeyDown(e);
		}

		//选择进货单据函数
		private void listView1_Click(object sender, System.EventArgs e)
		{
			if (btnsave1.Enabled)
			{
				MessageBox.Show("请先完成进货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			//修改进货单据时不切换当前记录
			if (!btnsave.Enabled)
			{
				//listView1 排过序，按单据编号找到对应的行
				this.DataBinding();
				// Rebinds, then steps myBind from 0 until txt单据编号 equals the clicked item's text.
				// A search is needed because listView1 sorts its items, so list order need not
				// match row order in da. Each Position change updates the bound box before the
				// next comparison.
				myBind.Position = 0;
				int i = this.BindingContext[this.da, "进货"].Count;
				for (int j = 0; j < i; j++)
				{
					if (this.listView1.SelectedItems[0].Text == this.txt单据编号.Text)
					{
						this.groupBox2.Text = "单据编号：" + this.txt单据编号.Text;
						break;
					}
					myBind.Position = myBind.Position + 1;
				}
				// mx uses the number the loop left in txt单据编号.
				this.mx();
				this.DataBinding1();
				//已经入库的单据不能增加、修改、删除明细
				if (this.txt是否入库.Text == "是")
				{
					btnadd1.Enabled = false;
					btnmod1.Enabled = false;
					btndel1.Enabled = false;
				}
				else if (this.txt是否入库.Text == "否")
				{
					btnadd1.Enabled = true;
					btnmod1.Enabled = true;
					btndel1.Enabled = true;
				}
			}
		}

		//增加进货明细函数
		private void btnadd1_Click(object sender, System.EventArgs e)
		{
			if (btnsave.Enabled)    //如果正在编辑进货单据，则不允许明细数据操作
			{
				MessageBox.Show("请先完成进货单据操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (this.txt单据编号.Text == "")
			{
				MessageBox.Show("请先选择进货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Form商品选择 dlg1 = new Form商品选择();  //弹出商品选择对话框，选中后调用 spxz()
			dlg1.conn = conn;
			dlg1.djbh = this.txt单据编号.Text;
			dlg1.adapter3 = adapter3;
			dlg1.jinhuo = true;
			dlg1.f1 = this;
			// ShowDialog blocks until the selection window closes. If that window called spxz, the
			// product boxes are filled and detail editing is on by the time the code below runs.
			dlg1.ShowDialog();
			// Clearing the bindings keeps the product text spxz placed but detaches every detail
			// box from da3, so the values become a row only through btnsave1_Click; quantity,
			// amount and remark are blanked for entry.
			bNewRecord1 = true;
			this.txt商品编号.DataBindings.Clear();    //将进货明细的一些值清空
			this.txt商品名称.DataBindings.Clear();
			this.txt规格型号.DataBindings.Clear();
			this.txt计量单位.DataBindings.Clear();
			this.txt单价.DataBindings.Clear();
			this.txt数量.DataBindings.Clear();
			this.txt金额.DataBindings.Clear();
			this.txt备注1.DataBindings.Clear();
			this.txt数量.Text = "";
			this.txt金额.Text = "";
			this.txt备注1.Text = "";
		}

		//商品选择函数，由商品选择窗体调用
		public void spxz()
		{
			// Copies the five public fields into the product boxes, opens the detail editor and
			// selects the price so that typing replaces it.
			this.txt商品编号.Text = spbh;
			this.txt商品名称.Text = spmc;
			this.txt规格型号.Text = ggxh;
			this.txt计量单位.Text = jldw;
			this.txt单价.Text = cbj;    //成本价作为默认单价
			this.Edit1(true);
			this.txt单价.Focus();
			this.txt单价.SelectAll();
		}

		//删除进货商品函数
		private void btndel1_Click(object sender, System.EventArgs e)
		{
			if (btnsave.Enabled)
			{
				MessageBox.Show("请先完成进货单据操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (this.txt商品编号.Text == "")
			{
				MessageBox.Show("请先选择要删除的商品记录！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				// Deletes by document and product number together, so every line of this product
				// in the document is removed.
				SqlCommand comm1 = conn.CreateCommand();
				comm1.CommandText = "DELETE FROM 进货明细 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
				comm1.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
				comm1.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
				comm1.Parameters[0].Value = this.txt单据编号.Text;
				comm1.Parameters[1].Value = this.txt商品编号.Text;
				conn.Open();
				comm1.ExecuteNonQuery();
				conn.Close();
				// hjje then recomputes the total and refreshes da3 and both lists; conn is closed
				// by then, because hjje opens it itself.
				this.xrz("删除进货单据明细");
				this.hjje();
			}
			catch
			{
				MessageBox.Show("删除进货商品记录发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				if (conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		//修改进货商品函数
		private void btnmod1_Click(object sender, System.EventArgs e)
		{
			if (btnsave.Enabled)
			{
				MessageBox.Show("请先完成进货单据操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (this.txt商品编号.Text == "")
			{
				MessageBox.Show("请先选择要修改的商品记录！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			//只能修改单价、数量、备注
			bNewRecord1 = false;
			this.Edit1(true);
			// Unbinding the three editable boxes keeps typed values out of da3's current row; the
			// product fields stay bound to it.
			this.txt单价.DataBindings.Clear();
			this.txt数量.DataBindings.Clear();
			this.txt备注1.DataBindings.Clear();
			this.txt单价.Focus();
		}

		//保存进货商品添加或修改函数
		private void btnsave1_Click(object sender, System.EventArgs e)
		{
			decimal dj;
			decimal sl;
			try
			{
				dj = Convert.ToDecimal(this.txt单价.Text);
			}
			catch
			{
				// An unparsable price becomes -1 and an unparsable quantity 0, so both fall into
				// the rejection checks below.
				dj = -1;
			}
			try
			{
				sl = Convert.ToDecimal(this.txt数量.Text);
			}
			catch
			{
				sl = 0;
			}
			//新增时单价可以为0，修改时单价要大于0；数量都要大于0
			if (dj < 0 || (dj == 0 && !bNewRecord1))
			{
				MessageBox.Show("商品单价输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txt单价.Focus();
				this.txt单价.SelectAll();
				return;
			}
			if (sl <= 0)
			{
				MessageBox.Show("商品数量输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txt数量.Focus();
				this.txt数量.SelectAll();
				return;
			}
			// The amount is computed again here whatever the preview in txt数量_KeyDown showed, so
			// 2.5 × 4 shows 10.00.
			this.txt金额.Text = (dj * sl).ToString("0.00");
			if (bNewRecord1)
			{
				// The line is inserted with 是否入库 fixed to 否. hjje must run after the insert so the
				// new amount is summed, and DataBinding1 after hjje because hjje refilled da3.
				SqlCommand comm1 = new SqlCommand();
				comm1.CommandText = "INSERT INTO 进货明细(单据编号,商品编号,商品名称,计量单位,规格型号,单价,数量,金额,是否入库,备注) VALUES (@单据编号, @商品编号, @商品名称, @计量单位, @规格型号, @单价, @数量, @金额, '否', @备注) ";
				comm1.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
				comm1.Parameters.AddWithValue("@商品编号", this.txt商品编号.Text);
				comm1.Parameters.AddWithValue("@商品名称", this.txt商品名称.Text);
				comm1.Parameters.AddWithValue("@计量单位", this.txt计量单位.Text);
				comm1.Parameters.AddWithValue("@规格型号", this.txt规格型号.Text);
				comm1.Parameters.AddWithValue("@单价", dj);
				comm1.Parameters.AddWithValue("@数量", sl);
				comm1.Parameters.AddWithValue("@金额", dj * sl);
				comm1.Parameters.AddWithValue("@备注", this.txt备注1.Text);
				comm1.Connection = this.conn;
				conn.Open();
				comm1.ExecuteNonQuery();
				conn.Close();
				this.hjje();
				DataBinding1();
				// Moves to the last row of da3 as filled.
				myBind1.Position = myBind1.Count - 1;
				this.xrz("添加进货单据明细");
				this.Edit1(false);
				btnadd1.Focus();
			}
			else
			{
				try
				{
					// Updates by document and product number. The position is read before
					// rebinding and set again after hjje refilled da3, so the same row index is
					// current.
					SqlCommand comm1 = new SqlCommand();
					comm1.CommandText = "UPDATE 进货明细 SET 单价=@单价, 数量=@数量, 金额=@金额, 备注=@备注 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
					comm1.Parameters.AddWithValue("@单价", dj);
					comm1.Parameters.AddWithValue("@数量", sl);
					comm1.Parameters.AddWithValue("@金额", dj * sl);
					comm1.Parameters.AddWithValue("@备注", this.txt备注1.Text);
					comm1.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
					comm1.Parameters.AddWithValue("@商品编号", this.txt商品编号.Text);
					comm1.Connection = this.conn;
					conn.Open();
					comm1.ExecuteNonQuery();
					conn.Close();
					nowPosition1 = myBind1.Position;
					DataBinding1();
					this.hjje();
					myBind1.Position = nowPosition1;
					this.xrz("修改进货单据明细");
					this.Edit1(false);
				}
				catch
				{
					MessageBox.Show("修改进货商品发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					if (conn.State == System.Data.ConnectionState.Open)
					{
						conn.Close();
					}
				}
			}
		}

		//取消进货商品添加或修改函数
		private void btncancel1_Click(object sender, System.EventArgs e)
		{
			this.Edit1(false);
			// For a modification, rebinding gives the three unbound boxes their stored values
			// back. For a new line nothing was saved, so all boxes are blanked and stay unbound
			// until a line is selected again.
			if (!bNewRecord1)
			{
				//重新绑定，恢复原值
				nowPosition1 = myBind1.Position;
				DataBinding1();
				myBind1.Position = nowPosition1;
			}
			else
			{
				this.txt商品编号.Text = "";
				this.txt商品名称.Text = "";
				this.txt规格型号.Text = "";
				this.txt计量单位.Text = "";
				this.txt单价.Text = "";
				this.txt数量.Text = "";
				this.txt金额.Text = "";
				this.txt备注1.Text = "";
			}
		}

		//选择进货明细函数
		private void listView2_Click(object sender, System.EventArgs e)
		{
			if (!btnsave1.Enabled)    //明细编辑中不切换当前记录
			{
				this.DataBinding1();
				// Same search as in listView1_Click, matching the clicked item's product number
				// against txt商品编号; when a product appears on several lines, the first match is
				// taken.
				myBind1.Position = 0;
				int i = this.BindingContext[this.da3, "进货明细"].Count;
				for (int j = 0; j < i; j++)
				{
					if (this.listView2.SelectedItems[0].Text == this.txt商品编号.Text)
					{
						break;
					}
					myBind1.Position = myBind1.Position + 1;
				}
				// Focus on the price box has no effect while it is disabled outside editing.
				this.txt单价.Focus();
			}
		}

		//文本框回车移位处理
		private void txt单价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves to quantity and selects its text so typing replaces it.
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				txt数量.Focus();
				txt数量.SelectAll();
			}
			base.OnKeyDown(e);
		}

		//文本框回车移位处理，并预算金额
		private void txt数量_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter shows an unformatted preview of price × quantity, so 2.5 and 4 give 10.0. A
			// parse failure shows a warning and puts focus back on quantity.
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				txt备注1.Focus();
				try
				{
					decimal sum = Convert.ToDecimal(this.txt单价.Text) * Convert.ToDecimal(this.txt数量.Text);
					this.txt金额.Text = sum.ToString();
				}
				catch
				{
					MessageBox.Show("商品单价或数量输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.txt数量.Focus();
				}
			}
			base.OnKeyDown(e);
		}

		//文本框回车移位处理
		private void txt备注1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the detail remark box moves focus to the detail save button.
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				btnsave1.Focus();
			}
			base.OnKeyDown(e);
		}

		private void Form进货_Activated(object sender, System.EventArgs e)
		{
			// Focus is tried on each activation; while the quantity box is disabled the call does
			// nothing, so it only takes effect during detail editing.
			this.txt数量.Focus();
		}

		//窗体自适应大小变化函数
		private void Form进货_Resize(object sender, System.EventArgs e)
		{
			// Splits the form into two group boxes. With an 800×600 form, groupBox1 is 740 wide
			// and 230 high at top 30, and groupBox2 starts at 290 with height 260.
			this.groupBox1.Left = 30;
			this.groupBox1.Top = 30;
			this.groupBox1.Height = this.Height / 2 - 70;
			this.groupBox1.Width = this.Width - 60;
			this.groupBox2.Left = 30;
			this.groupBox2.Top = this.groupBox1.Top + this.groupBox1.Height + 30;
			this.groupBox2.Height = this.Height / 2 - 40;
			this.groupBox2.Width = this.Width - 60;
			//列宽按 listView1 宽度变化的比例缩放，最小化时宽度为0则跳过
			if (this.listView1.Width != 0)
			{
				// Column widths scale by the ratio of listView1's new width to tempwidth, so going
				// from 480 to 600 gives 1.25 and an 80-wide column becomes 100. Both lists use
				// listView1's ratio.
				decimal blength = Convert.ToDecimal(this.listView1.Width) / Convert.ToDecimal(this.tempwidth);
				foreach (ColumnHeader ch in this.listView1.Columns)
				{
					ch.Width = Convert.ToInt32(ch.Width * blength);
				}
				foreach (ColumnHeader ch in this.listView2.Columns)
				{
					ch.Width = Convert.ToInt32(ch.Width * blength);
				}
				// Storing the new width makes the next resize scale against this one rather than
				// the starting size.
				tempwidth = this.listView1.Width;
			}
		}
	}
}
