/*
 * Keeps 易耗品 issue slips and their lines in a SQL Server database. All slips are loaded into da and
 * listed in listView1. Clicking a slip binds the upper boxes to it and loads that slip's lines
 * into da3 through adapter3. Each save or delete writes through its own SqlCommand, rewrites the
 * slip's 合计金额 where lines change, refills da and da3, rebuilds both lists, and adds a 系统日志 row.
 * Activating a slip marks it and its lines 是, deducts each line's 数量 from 数量商品, and locks the line
 * buttons. The caller must set conn before the form loads, and should set ID and gsmc, which go
 * into 制单人, the log text and the printed report.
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
	/// Issue slip form: the upper group edits slips (易耗品) and the lower group edits the lines
	/// (易耗品明细) of the selected slip. An enabled btnsave means a slip is being edited, and an
	/// enabled btnsave1 means a line is being edited. Most handlers refuse to act while the other
	/// one is set.
	/// </summary>
	public class Form易耗品领用 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ListView listView2;
		private System.Windows.Forms.Button btnprint;
		private System.Windows.Forms.Button btnsave1;
		private System.Windows.Forms.Button btncancel1;
		private System.Windows.Forms.Button btnadd1;
		private System.Windows.Forms.Button btndel1;
		private System.Windows.Forms.Button btnmod1;
		private System.Windows.Forms.TextBox txt商品编号;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txt商品名称;
		private System.Windows.Forms.TextBox txt规格型号;
		private System.Windows.Forms.TextBox txt计量单位;
		private System.Windows.Forms.TextBox txt单价;
		public System.Windows.Forms.TextBox txt数量;
		private System.Windows.Forms.TextBox txt金额;
		private System.Windows.Forms.TextBox txt备注1;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;
		private System.Windows.Forms.ColumnHeader columnHeader13;
		private System.Windows.Forms.ColumnHeader columnHeader14;
		private System.Windows.Forms.ColumnHeader columnHeader15;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.TextBox txt单据编号;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt合计金额;
		private System.Windows.Forms.TextBox txt制单人;
		private System.Windows.Forms.TextBox txt备注;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.Button btnshx;
		/// <summary>
		/// Handlers open this connection just before each statement or fill and close it right
		/// after, so it is closed between user actions and one statement's failure leaves earlier
		/// ones committed.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Replaced in the load handler by a query over the whole 易耗品 table; every later refill of
		/// da goes through it.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Built anew on each slip save to find the slips already numbered today; its rows go into
		/// da2.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		/// <summary>
		/// Selects the lines of one slip; the slip number in its only parameter decides which lines
		/// da3 receives on the next Fill.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		/// <summary>
		/// Shown as 制单人 for a new slip, stored in that column, and appended to every log message.
		/// </summary>
		public string ID;
		/// <summary>
		/// Not used on this form except to be handed to the report form when printing.
		/// </summary>
		public string gsmc;
		/// <summary>
		/// Currency manager over da's 易耗品 table. Its Position is the index of the slip the upper
		/// boxes show, and deletes and updates use it to reach the matching DataRow.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;
		private System.Windows.Forms.TextBox txt领用人; 
		private System.Windows.Forms.TextBox txt是否生效;
		/// <summary>
		/// Every slip row, refilled after each change; the slip list and the slip boxes both read
		/// from it.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Lines of the slip last selected or saved, under the table name 易耗品明细.
		/// </summary>
		private System.Data.DataSet da3;
		/// <summary>
		/// Only used while numbering a new slip, to count the slips numbered today.
		/// </summary>
		private System.Data.DataSet da2;
		/// <summary>
		/// Currency manager over da3's 易耗品明细 table, followed by the line boxes.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind1;
		/// <summary>
		/// Chooses insert or update when a slip is saved; bNewRecord1 does the same for lines.
		/// </summary>
		public bool bNewRecord = false; 
        public bool bNewRecord1 = false; 
        /// <summary>
        /// Holds myBind.Position across a refill or rebinding, so the same index can be selected
        /// again afterwards.
        /// </summary>
        private int nowPosition; 
        /// <summary>
        /// Same role as nowPosition, for myBind1 and the line boxes.
        /// </summary>
        private int nowPosition1; 
		/// <summary>
		/// Product values that spxz copies into the line boxes. cbj becomes the starting 单价.
		/// </summary>
		public string spbh;
		public string spmc;
		public string ggxh;
		public string jldw;
		public string cbj;
		/// <summary>
		/// Last listView1 width used to scale columns on resize; 480 is the list's designer width.
		/// </summary>
		private int tempwidth=480;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form易耗品领用()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form易耗品领用));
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
			this.btnprint = new System.Windows.Forms.Button();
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnshx = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.btnsave = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.btnadd = new System.Windows.Forms.Button();
			this.btndel = new System.Windows.Forms.Button();
			this.btnmod = new System.Windows.Forms.Button();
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
			this.txt领用人 = new System.Windows.Forms.TextBox();
			this.txt合计金额 = new System.Windows.Forms.TextBox();
			this.txt制单人 = new System.Windows.Forms.TextBox();
			this.txt备注 = new System.Windows.Forms.TextBox();
			this.txt是否生效 = new System.Windows.Forms.TextBox();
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
			this.groupBox2.Location = new System.Drawing.Point(23, 253);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(736, 272);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "单据明细";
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
			this.listView2.Location = new System.Drawing.Point(233, 19);
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(480, 205);
			this.listView2.TabIndex = 51;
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
			// btnprint
			// 
			this.btnprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
			this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnprint.Location = new System.Drawing.Point(624, 232);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new System.Drawing.Size(66, 30);
			this.btnprint.TabIndex = 45;
			this.btnprint.Text = "打印 &P";
			this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
			// 
			// btnsave1
			// 
			this.btnsave1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnsave1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnsave1.Image = ((System.Drawing.Image)(resources.GetObject("btnsave1.Image")));
			this.btnsave1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave1.Location = new System.Drawing.Point(480, 232);
			this.btnsave1.Name = "btnsave1";
			this.btnsave1.Size = new System.Drawing.Size(66, 30);
			this.btnsave1.TabIndex = 43;
			this.btnsave1.Text = "保存 &S";
			this.btnsave1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave1.Click += new System.EventHandler(this.btnsave1_Click);
			// 
			// btncancel1
			// 
			this.btncancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btncancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel1.Image = ((System.Drawing.Image)(resources.GetObject("btncancel1.Image")));
			this.btncancel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel1.Location = new System.Drawing.Point(552, 232);
			this.btncancel1.Name = "btncancel1";
			this.btncancel1.Size = new System.Drawing.Size(66, 30);
			this.btncancel1.TabIndex = 44;
			this.btncancel1.Text = "放弃 &C ";
			this.btncancel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel1.Click += new System.EventHandler(this.btncancel1_Click);
			// 
			// btnadd1
			// 
			this.btnadd1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnadd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnadd1.Image = ((System.Drawing.Image)(resources.GetObject("btnadd1.Image")));
			this.btnadd1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd1.Location = new System.Drawing.Point(264, 232);
			this.btnadd1.Name = "btnadd1";
			this.btnadd1.Size = new System.Drawing.Size(66, 30);
			this.btnadd1.TabIndex = 40;
			this.btnadd1.Text = "增加 &A";
			this.btnadd1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd1.Click += new System.EventHandler(this.btnadd1_Click);
			// 
			// btndel1
			// 
			this.btndel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btndel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btndel1.Image = ((System.Drawing.Image)(resources.GetObject("btndel1.Image")));
			this.btndel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel1.Location = new System.Drawing.Point(336, 232);
			this.btndel1.Name = "btndel1";
			this.btndel1.Size = new System.Drawing.Size(66, 30);
			this.btndel1.TabIndex = 41;
			this.btndel1.Text = "删除 &D";
			this.btndel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel1.Click += new System.EventHandler(this.btndel1_Click);
			// 
			// btnmod1
			// 
			this.btnmod1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnmod1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnmod1.Image = ((System.Drawing.Image)(resources.GetObject("btnmod1.Image")));
			this.btnmod1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod1.Location = new System.Drawing.Point(408, 232);
			this.btnmod1.Name = "btnmod1";
			this.btnmod1.Size = new System.Drawing.Size(66, 30);
			this.btnmod1.TabIndex = 42;
			this.btnmod1.Text = "修改 &E";
			this.btnmod1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod1.Click += new System.EventHandler(this.btnmod1_Click);
			// 
			// txt商品编号
			// 
			this.txt商品编号.BackColor = System.Drawing.Color.White;
			this.txt商品编号.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt商品编号.Enabled = false;
			this.txt商品编号.Location = new System.Drawing.Point(87, 20);
			this.txt商品编号.Name = "txt商品编号";
			this.txt商品编号.Size = new System.Drawing.Size(73, 21);
			this.txt商品编号.TabIndex = 3;
			this.txt商品编号.Text = "";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(16, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(66, 17);
			this.label8.TabIndex = 2;
			this.label8.Text = "商品编号：";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(16, 52);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(66, 17);
			this.label9.TabIndex = 2;
			this.label9.Text = "商品名称：";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(16, 80);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 17);
			this.label10.TabIndex = 2;
			this.label10.Text = "规格型号：";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(16, 108);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 17);
			this.label11.TabIndex = 2;
			this.label11.Text = "计量单位：";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(16, 136);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(66, 17);
			this.label12.TabIndex = 2;
			this.label12.Text = "单    价：";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(16, 164);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(66, 17);
			this.label13.TabIndex = 2;
			this.label13.Text = "数    量：";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(16, 192);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(66, 17);
			this.label14.TabIndex = 2;
			this.label14.Text = "金    额：";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(16, 220);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(66, 17);
			this.label15.TabIndex = 2;
			this.label15.Text = "备    注：";
			// 
			// txt商品名称
			// 
			this.txt商品名称.BackColor = System.Drawing.Color.White;
			this.txt商品名称.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt商品名称.Enabled = false;
			this.txt商品名称.Location = new System.Drawing.Point(87, 48);
			this.txt商品名称.Name = "txt商品名称";
			this.txt商品名称.Size = new System.Drawing.Size(112, 21);
			this.txt商品名称.TabIndex = 3;
			this.txt商品名称.Text = "";
			// 
			// txt规格型号
			// 
			this.txt规格型号.BackColor = System.Drawing.Color.White;
			this.txt规格型号.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt规格型号.Enabled = false;
			this.txt规格型号.Location = new System.Drawing.Point(87, 76);
			this.txt规格型号.Name = "txt规格型号";
			this.txt规格型号.Size = new System.Drawing.Size(112, 21);
			this.txt规格型号.TabIndex = 3;
			this.txt规格型号.Text = "";
			// 
			// txt计量单位
			// 
			this.txt计量单位.BackColor = System.Drawing.Color.White;
			this.txt计量单位.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt计量单位.Enabled = false;
			this.txt计量单位.Location = new System.Drawing.Point(87, 104);
			this.txt计量单位.Name = "txt计量单位";
			this.txt计量单位.Size = new System.Drawing.Size(73, 21);
			this.txt计量单位.TabIndex = 3;
			this.txt计量单位.Text = "";
			// 
			// txt单价
			// 
			this.txt单价.BackColor = System.Drawing.Color.White;
			this.txt单价.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt单价.Enabled = false;
			this.txt单价.Location = new System.Drawing.Point(87, 132);
			this.txt单价.Name = "txt单价";
			this.txt单价.Size = new System.Drawing.Size(73, 21);
			this.txt单价.TabIndex = 3;
			this.txt单价.Text = "";
			this.txt单价.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt单价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt单价_KeyDown);
			// 
			// txt数量
			// 
			this.txt数量.BackColor = System.Drawing.Color.White;
			this.txt数量.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt数量.Enabled = false;
			this.txt数量.Location = new System.Drawing.Point(87, 160);
			this.txt数量.Name = "txt数量";
			this.txt数量.Size = new System.Drawing.Size(73, 21);
			this.txt数量.TabIndex = 3;
			this.txt数量.Text = "";
			this.txt数量.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt数量.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt数量_KeyDown);
			// 
			// txt金额
			// 
			this.txt金额.BackColor = System.Drawing.Color.White;
			this.txt金额.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt金额.Enabled = false;
			this.txt金额.Location = new System.Drawing.Point(87, 189);
			this.txt金额.Name = "txt金额";
			this.txt金额.Size = new System.Drawing.Size(73, 21);
			this.txt金额.TabIndex = 3;
			this.txt金额.Text = "";
			this.txt金额.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt备注1
			// 
			this.txt备注1.BackColor = System.Drawing.Color.White;
			this.txt备注1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt备注1.Enabled = false;
			this.txt备注1.Location = new System.Drawing.Point(87, 216);
			this.txt备注1.Name = "txt备注1";
			this.txt备注1.Size = new System.Drawing.Size(136, 21);
			this.txt备注1.TabIndex = 3;
			this.txt备注1.Text = "";
			this.txt备注1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注1_KeyDown);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnshx);
			this.groupBox1.Controls.Add(this.listView1);
			this.groupBox1.Controls.Add(this.btnsave);
			this.groupBox1.Controls.Add(this.btncancel);
			this.groupBox1.Controls.Add(this.btnadd);
			this.groupBox1.Controls.Add(this.btndel);
			this.groupBox1.Controls.Add(this.btnmod);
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
			this.groupBox1.Controls.Add(this.txt领用人);
			this.groupBox1.Controls.Add(this.txt合计金额);
			this.groupBox1.Controls.Add(this.txt制单人);
			this.groupBox1.Controls.Add(this.txt备注);
			this.groupBox1.Controls.Add(this.txt是否生效);
			this.groupBox1.Location = new System.Drawing.Point(23, 21);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(736, 216);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "易耗品领用单据";
			// 
			// btnshx
			// 
			this.btnshx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnshx.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnshx.Image = ((System.Drawing.Image)(resources.GetObject("btnshx.Image")));
			this.btnshx.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnshx.Location = new System.Drawing.Point(578, 176);
			this.btnshx.Name = "btnshx";
			this.btnshx.Size = new System.Drawing.Size(66, 30);
			this.btnshx.TabIndex = 40;
			this.btnshx.Text = "生效 &F";
			this.btnshx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnshx.Click += new System.EventHandler(this.btnshx_Click);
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
			this.listView1.Location = new System.Drawing.Point(232, 19);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(480, 149);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 35;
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
			// btnsave
			// 
			this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
			this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave.Location = new System.Drawing.Point(440, 176);
			this.btnsave.Name = "btnsave";
			this.btnsave.Size = new System.Drawing.Size(66, 30);
			this.btnsave.TabIndex = 36;
			this.btnsave.Text = "保存 &S";
			this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
			// 
			// btncancel
			// 
			this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
			this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel.Location = new System.Drawing.Point(509, 176);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(66, 30);
			this.btncancel.TabIndex = 37;
			this.btncancel.Text = "放弃 &C ";
			this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// btnadd
			// 
			this.btnadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
			this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd.Location = new System.Drawing.Point(233, 176);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(66, 30);
			this.btnadd.TabIndex = 33;
			this.btnadd.Text = "增加 &A";
			this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btndel
			// 
			this.btndel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
			this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel.Location = new System.Drawing.Point(302, 176);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(66, 30);
			this.btndel.TabIndex = 34;
			this.btndel.Text = "删除 &D";
			this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// btnmod
			// 
			this.btnmod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
			this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod.Location = new System.Drawing.Point(371, 176);
			this.btnmod.Name = "btnmod";
			this.btnmod.Size = new System.Drawing.Size(66, 30);
			this.btnmod.TabIndex = 35;
			this.btnmod.Text = "修改 &E";
			this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
			// 
			// btnquit
			// 
			this.btnquit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Location = new System.Drawing.Point(647, 176);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(66, 30);
			this.btnquit.TabIndex = 39;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.CalendarMonthBackground = System.Drawing.Color.White;
			this.dateTimePicker1.Enabled = false;
			this.dateTimePicker1.Location = new System.Drawing.Point(88, 46);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
			this.dateTimePicker1.TabIndex = 2;
			// 
			// txt单据编号
			// 
			this.txt单据编号.BackColor = System.Drawing.Color.White;
			this.txt单据编号.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt单据编号.Enabled = false;
			this.txt单据编号.Location = new System.Drawing.Point(88, 20);
			this.txt单据编号.Name = "txt单据编号";
			this.txt单据编号.Size = new System.Drawing.Size(112, 21);
			this.txt单据编号.TabIndex = 1;
			this.txt单据编号.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "单据编号：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "领用日期：";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "领用人：";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 102);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 17);
			this.label4.TabIndex = 0;
			this.label4.Text = "合计金额：";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(18, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 17);
			this.label5.TabIndex = 0;
			this.label5.Text = "制单人：";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(18, 154);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 17);
			this.label6.TabIndex = 0;
			this.label6.Text = "是否生效：";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(18, 180);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(66, 17);
			this.label7.TabIndex = 0;
			this.label7.Text = "备    注：";
			// 
			// txt领用人
			// 
			this.txt领用人.BackColor = System.Drawing.Color.White;
			this.txt领用人.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt领用人.Enabled = false;
			this.txt领用人.Location = new System.Drawing.Point(88, 72);
			this.txt领用人.Name = "txt领用人";
			this.txt领用人.Size = new System.Drawing.Size(112, 21);
			this.txt领用人.TabIndex = 1;
			this.txt领用人.Text = "";
			this.txt领用人.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt领用人_KeyDown);
			// 
			// txt合计金额
			// 
			this.txt合计金额.BackColor = System.Drawing.Color.White;
			this.txt合计金额.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt合计金额.Enabled = false;
			this.txt合计金额.Location = new System.Drawing.Point(88, 98);
			this.txt合计金额.Name = "txt合计金额";
			this.txt合计金额.Size = new System.Drawing.Size(112, 21);
			this.txt合计金额.TabIndex = 1;
			this.txt合计金额.Text = "";
			this.txt合计金额.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txt制单人
			// 
			this.txt制单人.BackColor = System.Drawing.Color.White;
			this.txt制单人.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt制单人.Enabled = false;
			this.txt制单人.Location = new System.Drawing.Point(88, 124);
			this.txt制单人.Name = "txt制单人";
			this.txt制单人.Size = new System.Drawing.Size(112, 21);
			this.txt制单人.TabIndex = 1;
			this.txt制单人.Text = "";
			// 
			// txt备注
			// 
			this.txt备注.BackColor = System.Drawing.Color.White;
			this.txt备注.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt备注.Enabled = false;
			this.txt备注.Location = new System.Drawing.Point(88, 176);
			this.txt备注.Name = "txt备注";
			this.txt备注.Size = new System.Drawing.Size(136, 21);
			this.txt备注.TabIndex = 1;
			this.txt备注.Text = "";
			// 
			// txt是否生效
			// 
			this.txt是否生效.BackColor = System.Drawing.Color.White;
			this.txt是否生效.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt是否生效.Enabled = false;
			this.txt是否生效.Location = new System.Drawing.Point(88, 150);
			this.txt是否生效.Name = "txt是否生效";
			this.txt是否生效.Size = new System.Drawing.Size(40, 21);
			this.txt是否生效.TabIndex = 1;
			this.txt是否生效.Text = "";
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
			// Form易耗品领用
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(782, 547);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form易耗品领用";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "易耗品领用";
			this.Resize += new System.EventHandler(this.Form易耗品领用_Resize);
			this.Load += new System.EventHandler(this.Form易耗品领用_Load);
			this.Activated += new System.EventHandler(this.Form易耗品领用_Activated);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private void Form易耗品领用_Load(object sender, System.EventArgs e)
		{
			// Both save buttons start disabled. The guards in the other handlers read a disabled
			// btnsave and btnsave1 as no slip and no line being edited.
			this.btncancel.Enabled = false;
			this.btncancel1.Enabled = false;
			this.btnsave.Enabled = false;
			this.btnsave1.Enabled = false;

			// Every entry box starts read-only; the add and modify handlers enable only the boxes
			// their SQL writes.
			this.txt单据编号.Enabled = false;
			this.dateTimePicker1.Enabled = false; 
			this.txt领用人.Enabled = false;
			this.txt合计金额.Enabled = false;
			this.txt制单人.Enabled=false;
			this.txt是否生效.Enabled = false;
			this.txt备注.Enabled = false;
			this.txt商品编号.Enabled = false;
			this.txt商品名称.Enabled = false;
			this.txt规格型号.Enabled = false;
			this.txt计量单位.Enabled = false;
			this.txt单价.Enabled = false;
			this.txt数量.Enabled = false;
			this.txt金额.Enabled = false;
			this.txt备注1.Enabled = false;

			// Boxes are blanked before the data is loaded, so nothing from the designer shows if
			// the table is empty.
			this.txt单据编号.Text = "";
			this.dateTimePicker1.Text = "";
			this.txt领用人.Text = "";
			this.txt合计金额.Text = "";
			this.txt制单人.Text = "";
			this.txt是否生效.Text = "";
			this.txt备注.Text = "";
			this.txt商品编号.Text = "";
			this.txt商品名称.Text = "";
			this.txt规格型号.Text = "";
			this.txt计量单位.Text = "";
			this.txt单价.Text = "";
			this.txt数量.Text = "";
			this.txt金额.Text = "";
			this.txt备注1.Text = "";

			// conn must be assigned by the caller before the form loads, because this handler
			// opens it.
			this.conn.Open();
			// Whatever adapter the caller assigned is replaced here, so slips always come from
			// this query.
			this.adapter=new SqlDataAdapter("SELECT * FROM 易耗品",conn);
			// Fill appends rows to an existing table, so clearing first keeps a reload from
			// listing each slip twice.
			this.da.Clear();
			this.adapter.Fill(da,"易耗品");
			this.conn.Close();	
			System.Data.DataTable dt=da.Tables["易耗品"];
			ListViewItem Item;
			// Builds the same rows as View1, without holding off redraws.
			foreach (System.Data.DataRow nRow in dt.Rows)
			{
				Item=new ListViewItem();
				Item.Text=nRow["单据编号"].ToString();
				// 领用日期 is parsed from its string form and shown as a short date in the current
				// culture.
				Item.SubItems.Add(Convert.ToDateTime(nRow["领用日期"].ToString()).ToShortDateString());
				Item.SubItems.Add(nRow["领用人"].ToString());
				Item.SubItems.Add(nRow["合计金额"].ToString());
				Item.SubItems.Add(nRow["制单人"].ToString());
				Item.SubItems.Add(nRow["是否生效"].ToString());
				Item.SubItems.Add(nRow["备注"].ToString());
				listView1.Items.Add(Item);
			}
			// The parameter takes its source column from 单据编号 but has no value until one is set
			// before each Fill.
			this.adapter3=new SqlDataAdapter("SELECT * FROM 易耗品明细  WHERE 单据编号=@单据编号",conn);
			this.adapter3.SelectCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
			// Only the slip boxes are bound at load; the line boxes stay unbound until a slip is
			// clicked and da3 has been filled.
			DataBinding();
		}
		
        private void DataBinding() 
        { 
            // Each box's bindings are cleared before its binding is added, because a second Text
            // binding on the same control throws; this lets the method run again after every
            // refill or edit.
            this.txt单据编号.DataBindings.Clear(); 
            // The navigation path is the table name then the column, so it must match the name
            // "易耗品" used when filling da.
            this.txt单据编号.DataBindings.Add("Text", da,"易耗品.单据编号" ); 
			this.dateTimePicker1.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Add("Value", da,"易耗品.领用日期");
			this.txt领用人.DataBindings.Clear();
			this.txt领用人.DataBindings.Add("Text", da, "易耗品.领用人");
			this.txt合计金额.DataBindings.Clear();
			this.txt合计金额.DataBindings.Add("Text", da, "易耗品.合计金额");
			this.txt制单人.DataBindings.Clear();
			this.txt制单人.DataBindings.Add("Text", da, "易耗品.制单人");
			this.txt是否生效.DataBindings.Clear();
			this.txt是否生效.DataBindings.Add("Text", da, "易耗品.是否生效"); 
			this.txt备注.DataBindings.Clear();
			this.txt备注.DataBindings.Add("Text", da, "易耗品.备注");
            // This binding manager is the one the slip text boxes use, so changing myBind.Position
            // moves all of them to that row.
            myBind = this.BindingContext[da, "易耗品"]; 
        }

        /// <summary>
        /// Binds the line boxes to da3 the way DataBinding binds the slip boxes. It is called again
        /// after each line fill, save or cancel to reattach boxes that an edit detached.
        /// </summary>
        private void DataBinding1() 
        { 
            this.txt商品编号.DataBindings.Clear(); 
            this.txt商品编号.DataBindings.Add("Text", da3,"易耗品明细.商品编号" ); 
			this.txt商品名称.DataBindings.Clear();
			this.txt商品名称.DataBindings.Add("Text", da3,"易耗品明细.商品名称");
			this.txt计量单位.DataBindings.Clear();
			this.txt计量单位.DataBindings.Add("Text", da3, "易耗品明细.计量单位");
			this.txt规格型号.DataBindings.Clear();
			// The 规格型号 box is bound to the column 规格.
			this.txt规格型号.DataBindings.Add("Text", da3, "易耗品明细.规格");
			this.txt单价.DataBindings.Clear();
			this.txt单价.DataBindings.Add("Text", da3, "易耗品明细.单价");
			this.txt数量.DataBindings.Clear();
			this.txt数量.DataBindings.Add("Text", da3, "易耗品明细.数量"); 
			this.txt金额.DataBindings.Clear();
			this.txt金额.DataBindings.Add("Text", da3, "易耗品明细.金额");
			this.txt备注1.DataBindings.Clear();
			this.txt备注1.DataBindings.Add("Text", da3, "易耗品明细.备注");
            myBind1 = this.BindingContext[da3, "易耗品明细"]; 
        }

		/// <summary>
		/// Rebuilds the slip list from da. BeginUpdate and EndUpdate stop it redrawing for each
		/// row.
		/// </summary>
		public void View1()
        {
			// The list is emptied first because the loop only appends.
			this.listView1.Items.Clear();
			System.Data.DataTable dt=da.Tables["易耗品"];
			listView1.BeginUpdate();
			ListViewItem Item;
			foreach (System.Data.DataRow nRow in dt.Rows)
			{
				Item=new ListViewItem();
				Item.Text=nRow["单据编号"].ToString();
				// 领用日期 is shown as a short date, matching the load handler.
				Item.SubItems.Add(Convert.ToDateTime(nRow["领用日期"].ToString()).ToShortDateString());
				Item.SubItems.Add(nRow["领用人"].ToString());
				Item.SubItems.Add(nRow["合计金额"].ToString());
				Item.SubItems.Add(nRow["制单人"].ToString());
				Item.SubItems.Add(nRow["是否生效"].ToString());
				Item.SubItems.Add(nRow["备注"].ToString());
				listView1.Items.Add(Item);
			}
            listView1.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the line list from da3, with redrawing held off until all rows are added.
        /// </summary>
        public void View2()
        {
			// Emptied first so the rebuild does not add to the previous slip's lines.
			this.listView2.Items.Clear();
			System.Data.DataTable dt=da3.Tables["易耗品明细"];
			listView2.BeginUpdate();
			ListViewItem Item;
			foreach (System.Data.DataRow nRow in dt.Rows)
			{
				Item=new ListViewItem();
				Item.Text=nRow["商品编号"].ToString();
				Item.SubItems.Add(nRow["商品名称"].ToString());
				Item.SubItems.Add(nRow["计量单位"].ToString());
				// The 规格型号 column is filled from the table column 规格.
				Item.SubItems.Add(nRow["规格"].ToString());
				Item.SubItems.Add(nRow["单价"].ToString());
				Item.SubItems.Add(nRow["数量"].ToString());
				Item.SubItems.Add(nRow["金额"].ToString());
				Item.SubItems.Add(nRow["备注"].ToString());
				listView2.Items.Add(Item);
			}
            listView2.EndUpdate();
        }
		
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			// No new slip can be started while a line is being edited.
			if (this.btnsave1.Enabled==true)
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
			{
			// True here makes btnsave insert a new row instead of updating the selected one.
			bNewRecord = true;
			this.btncancel.Enabled = true;
			this.btnsave.Enabled =true;
                // All other slip actions are locked until save or cancel re-enables them.
                this.btnadd.Enabled = false;
                    this.btnmod.Enabled = false;
                    this.btndel.Enabled = false;
					this.btnshx.Enabled=false;
			// Only 领用人 and 备注 can be typed into; the other values are fixed by the INSERT or
			// computed later.
			this.txt领用人.Enabled = true;
			this.txt备注.Enabled = true;

			// Bindings are cleared before the boxes are blanked. Otherwise blanking them would
			// write empty values into the row of da that is currently bound.
			this.txt单据编号.DataBindings.Clear(); 
			this.dateTimePicker1.DataBindings.Clear();
			this.txt领用人.DataBindings.Clear();
			this.txt合计金额.DataBindings.Clear();
			this.txt制单人.DataBindings.Clear();
			this.txt是否生效.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();

			// The number stays empty here; btnsave works out the real number when the slip is
			// saved.
			this.txt单据编号.Text="";
			this.txt领用人.Text="";
			this.dateTimePicker1.Value=System.DateTime.Now;
			// These defaults show the same constant values the INSERT writes for 合计金额 and 是否生效.
			this.txt合计金额.Text="0.00";
			this.txt制单人.Text=this.ID;
			this.txt是否生效.Text="否";
			this.txt备注.Text="";
			this.txt领用人.Focus();
			// The line group loses the previous slip number, since no saved slip is selected yet.
			this.groupBox2.Text="单据明细";
			}
		}

		private void btnmod_Click(object sender, System.EventArgs e)
		{
			// Checks run in order and stop at the first that fails: a line edit open, no slip
			// selected, then a slip that is already active.
			if (this.btnsave1.Enabled==true)
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if (this.txt单据编号.Text=="")
				MessageBox.Show("请先选择要修改的领用单据！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if(this.txt是否生效.Text=="是")
				MessageBox.Show("已经生效的单据不能修改！","提示提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
			{
			// False here makes btnsave run the UPDATE keyed by the 单据编号 still shown in the bound
			// box.
			bNewRecord = false;
			this.btncancel.Enabled = true;
			this.btnsave.Enabled =true;
                this.btnadd.Enabled = false;
                    this.btnmod.Enabled = false;
                    this.btndel.Enabled = false;
					this.btnshx.Enabled=false;
			this.txt领用人.Enabled = true;
			this.txt备注.Enabled = true;

			// Only the two editable boxes are detached. The others stay bound to the selected row,
			// so the number and status still show.
			this.txt领用人.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();
			this.txt领用人.Focus();
			}
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
			// No guard is needed here: cancelling works the same after an add and after a modify,
			// since both are undone by rebinding all slip boxes.
			this.btncancel.Enabled = false;
			this.btnsave.Enabled = false;
			this.btnadd.Enabled = true;
			this.btnmod.Enabled = true;
			this.btndel.Enabled = true;
			this.btnshx.Enabled=true;
			// DataBinding replaces myBind, so the position is read first and put back afterwards.
			// Rebinding also restores any values typed since the bindings were cleared.
			nowPosition = myBind .Position; 
            this.DataBinding();
			myBind .Position = nowPosition; 
			// All slip boxes go back to read-only, as after load.
			this.txt单据编号.Enabled = false;
			this.dateTimePicker1.Enabled = false; 
			this.txt领用人.Enabled = false;
			this.txt合计金额.Enabled = false;
			this.txt制单人.Enabled=false;
			this.txt是否生效.Enabled = false;
			this.txt备注.Enabled = false;			
		}

		private void btndel_Click(object sender, System.EventArgs e)
		{
			// Same guard order as the modify handler: line edit open, no slip selected, slip
			// already active.
			if (this.btnsave1.Enabled==true)
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if (this.txt单据编号.Text=="")
				MessageBox.Show("请先选择要删除的单据！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if(this.txt是否生效.Text=="是")
				MessageBox.Show("已经生效的单据不能删除！","提示提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
			{
				try
				{
					// Nothing is deleted unless the user confirms with OK.
					if(MessageBox.Show("确实要删除该领用单据吗？","删除确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
					{
						// The slip row is deleted first, then its lines, using the same command
						// and parameter value with a new CommandText.
						string strSqlDelete="DELETE FROM 易耗品 WHERE 单据编号=@单据编号";

						string strSqlDelete2="DELETE FROM 易耗品明细 WHERE 单据编号=@单据编号";

						// One command object carries both deletes; its parameter value is set once
						// and reused when the CommandText changes.
						SqlCommand cmdDelete=conn.CreateCommand();
						cmdDelete.CommandText=strSqlDelete;
						cmdDelete.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
						cmdDelete.Parameters[0].Value=this.txt单据编号.Text;
						this.conn.Open();
						cmdDelete.ExecuteNonQuery();
						this.conn.Close();

						cmdDelete.CommandText=strSqlDelete2;
						this.conn.Open();
						cmdDelete.ExecuteNonQuery();
						this.conn.Close();

						// The local row at the current position is removed and the change
						// accepted, so da holds no pending delete before it is cleared and
						// refilled.
						da.Tables["易耗品"].Rows[myBind.Position].Delete();
						da.AcceptChanges(); 
						MessageBox.Show("领用单据删除成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// da3 is refilled with adapter3's previous parameter value, which is the
						// slip just deleted, so the line list comes back empty.
						this.da.Clear();
                        this.adapter.Fill(da, "易耗品");
						this.da3.Clear();
                        this.adapter3.Fill(da3, "易耗品明细");


						// Bindings are detached before blanking so the empty text is not written
						// into whatever row da now puts first.
						this.txt单据编号.DataBindings.Clear();
						this.dateTimePicker1.DataBindings.Clear();
						this.txt领用人.DataBindings.Clear();
						this.txt合计金额.DataBindings.Clear();
						this.txt制单人.DataBindings.Clear();
						this.txt是否生效.DataBindings.Clear();
						this.txt备注.DataBindings.Clear();
						this.txt单据编号.Text="";
						this.txt领用人.Text="";
						this.txt合计金额.Text="";
						this.txt制单人.Text="";
						this.txt是否生效.Text="";
						this.txt备注.Text="";
						this.groupBox2.Text="单据编号";
						this.View1();
						this.View2();

						// The log row is added only after both deletes and the refills succeed.
						string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

						SqlCommand cmdSql=new SqlCommand();
						cmdSql.CommandText=sqlString;
						cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
						cmdSql.Parameters.Add(new SqlParameter("@系统日志","删除易耗品领用单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
						cmdSql.Connection=this.conn;
						this.conn.Open();
						cmdSql.ExecuteNonQuery();
						this.conn.Close();

					}
				}
				catch
				{
					MessageBox.Show("删除领用记录发生错误！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					if(this.conn.State==System.Data.ConnectionState.Open)this.conn.Close();
				}
			}		
		}

		private void btnsave_Click(object sender, System.EventArgs e)
		{
			string strBH="";
			string bh="";
			string strzero="";
			string strSqlInsert,strSqlUpdate;

			// The next slip number is worked out before the bNewRecord check, so this query runs
			// on both the add and the edit path. Only the add path uses strBH.
			this.conn.Open();
			this.adapter2=new SqlDataAdapter("SELECT * FROM 易耗品 WHERE 单据编号 LIKE @单据编号",conn);
			this.adapter2.SelectCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar ,15,"单据编号"));
			// Matches every slip numbered today: "LY" + yyyyMMdd + "%". A full number is 14
			// characters, within the 15 declared for the parameter.
			this.adapter2.SelectCommand.Parameters[0].Value="LY"+System.DateTime.Now.ToString("yyyyMMdd")+"%";
			// Clearing da2 keeps the count to the rows this query returns and drops those from an
			// earlier save.
			this.da2.Clear();
			this.adapter2.Fill(da2,"易耗品");
			this.conn.Close();

			System.Data.DataTable dt=da2.Tables["易耗品"];
			// Counts the rows of today's slips; only zero versus more than zero is used.
			int conut=0;
			string bh1;
			foreach (System.Data.DataRow nRow in dt.Rows)
			{
				bh1=nRow["单据编号"].ToString();
				conut++;
			}
			// With no slip numbered today the sequence starts at 0001.
			if(conut==0)
				strBH="LY"+System.DateTime.Now.ToString("yyyyMMdd")+"0001";
			else if(conut>0)
			{
				// After this loop bh holds the 单据编号 of the last row the LIKE query returned, and
				// that row's sequence is the one incremented.
				foreach (System.Data.DataRow nRow in dt.Rows)
					bh=nRow["单据编号"].ToString();
				// A slip number is "LY", eight date digits and a four-digit sequence, so the
				// sequence starts at index 10 (2 + 8) and is 4 characters long.
				string strxh=bh.Substring(10,4);
				// The four sequence characters are parsed as a number, so "0007" gives 7 before
				// the increment.
				int nwxh=Convert.ToInt32(strxh)+1;
				// Left-pads the sequence to four digits. Sequence 7 becomes 8, giving num = 3 and
				// "0008"; sequence 11 becomes 12, giving "0012".
				int num=4-nwxh.ToString().Length;
				// A sequence of 10000 or more makes num negative, so no zeros are added and the
				// number grows to 15 characters: 9999 becomes "LY" + date + "10000".
				for(int j=0;j<num;j++)
					strzero+="0";
				strBH="LY"+System.DateTime.Now.ToString("yyyyMMdd")+strzero+nwxh.ToString();
			}


			// An add saves a new row under strBH; a modify updates the row whose number is shown.
			if (this.bNewRecord == true) 
			{
				// With no 领用人 the message is shown and edit mode stays open, so the user can type
				// and save again; nothing is written.
				if (this.txt领用人.Text=="")
				{
					MessageBox.Show("请输入领用人！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.txt领用人.Focus();
				}
				else
				{
				strSqlInsert="INSERT INTO 易耗品(单据编号,领用日期,领用人,合计金额,制单人,是否生效,备注) VALUES (";
				// A new slip always starts with 合计金额 0.00 and 是否生效 否. The total changes only
				// through line saves and deletes.
				strSqlInsert+="@单据编号, @领用日期, @领用人,'0.00',@制单人,'否',@备注) ";
				SqlCommand cmdInsert=conn.CreateCommand();
				cmdInsert.CommandText=strSqlInsert;
				cmdInsert.Parameters.Add(new SqlParameter("@单据编号",strBH));
				// The date is sent as the string form of the chosen day at midnight, so any time
				// of day is dropped.
				cmdInsert.Parameters.Add(new SqlParameter("@领用日期",this.dateTimePicker1.Value.Date.ToString()));
				cmdInsert.Parameters.Add(new SqlParameter("@领用人",this.txt领用人.Text));
				// Appending "" turns a null ID into an empty string, so the parameter always has a
				// value.
				cmdInsert.Parameters.Add(new SqlParameter("@制单人",this.ID+""));
				cmdInsert.Parameters.Add(new SqlParameter("@备注",this.txt备注.Text));
				this.conn.Open();
				cmdInsert.ExecuteNonQuery();
				this.conn.Close();

				// The number box is unbound at this point, so this text only shows the new number
				// until DataBinding rebinds it.
				this.txt单据编号.Text=strBH;
				this.groupBox2.Text="单据编号："+strBH;

				MessageBox.Show("领用单据添加成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// The local table is reloaded from the database so that it holds the row just
				// inserted.
				this.da.Clear();
                this.adapter.Fill(da, "易耗品");
				this.DataBinding();
				// Moves to the last row returned by the refill, which is taken to be the slip just
				// inserted.
				myBind .Position =myBind .Count-1; 
				this.View1();

				string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

				SqlCommand cmdSql=new SqlCommand();
				cmdSql.CommandText=sqlString;
				// @时间 holds the date only; the time of day goes into the message text.
				cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
				cmdSql.Parameters.Add(new SqlParameter("@系统日志","添加易耗品领用单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmdSql.Connection=this.conn;
				this.conn.Open();
				cmdSql.ExecuteNonQuery();
				this.conn.Close();


				// Restores the state the load handler sets: slip buttons usable, no save or
				// cancel, all slip boxes read-only.
				this.btncancel.Enabled = false;
				this.btnsave.Enabled = false;
				this.btnadd.Enabled = true;
				this.btndel.Enabled = true;
				this.btnshx.Enabled=true;
				this.btnmod.Enabled = true;
				this.btnquit.Enabled = true;
				this.txt单据编号.Enabled = false;
				this.dateTimePicker1.Enabled =false; 
				this.txt领用人.Enabled = false;
				this.txt合计金额.Enabled = false;
				this.txt制单人.Enabled = false;
				this.txt是否生效.Enabled = false;
				this.txt备注.Enabled = false;
				}
			}
			else if (this.bNewRecord == false)
			{
				// Only the update path is wrapped in try; a failure while inserting a new slip is
				// not caught in this handler.
				try
				{
					if (this.txt领用人.Text=="")
					{
						MessageBox.Show("请输入领用人！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
						this.txt领用人.Focus();
					}
					else
					{
					// Only 领用人 and 备注 change, the two boxes the modify handler enabled; number,
					// date, total and status stay as stored.
					strSqlUpdate=" UPDATE 易耗品 SET ";
					strSqlUpdate+=" 领用人=@领用人, 备注=@备注 WHERE 单据编号=@单据编号";
					SqlCommand cmdUpdate=conn.CreateCommand();
					cmdUpdate.CommandText=strSqlUpdate;
					cmdUpdate.Parameters.Add(new SqlParameter("@领用人",this.txt领用人.Text));
					cmdUpdate.Parameters.Add(new SqlParameter("@备注",this.txt备注.Text));
					cmdUpdate.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					this.conn.Open();
					cmdUpdate.ExecuteNonQuery(); 
					this.conn.Close();

					// The row is closed off and its changes accepted before da is cleared and
					// refilled, and the refill brings in the updated values from the database.
					this.nowPosition = this.myBind.Position;
					this.da.Tables["易耗品"].Rows[myBind.Position].BeginEdit();
					this.da.Tables["易耗品"].Rows[myBind.Position].EndEdit();
					da.AcceptChanges(); 
					MessageBox.Show("领用单据修改成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information); 
					this.da.Clear();
                    this.adapter.Fill(da, "易耗品");
					this.DataBinding();
					// The slip is selected again by index, which assumes the refill returns the
					// slips in the same order.
					myBind .Position = nowPosition;
					this.View1();

					string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

					SqlCommand cmdSql=new SqlCommand();
					cmdSql.CommandText=sqlString;
					cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
					cmdSql.Parameters.Add(new SqlParameter("@系统日志","修改易耗品领用单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
					cmdSql.Connection=this.conn;
					this.conn.Open();
					cmdSql.ExecuteNonQuery();
					this.conn.Close();

					this.btncancel.Enabled = false;
					this.btnsave.Enabled = false;
					this.btnadd.Enabled = true;
					this.btndel.Enabled = true;
					this.btnshx.Enabled=true;
					this.btnmod.Enabled = true;
					this.btnquit.Enabled = true;
					this.txt单据编号.Enabled = false;
					this.dateTimePicker1.Enabled =false; 
					this.txt领用人.Enabled = false;
					this.txt合计金额.Enabled = false;
					this.txt制单人.Enabled = false;
					this.txt是否生效.Enabled = false;
					this.txt备注.Enabled = false;
					}
				}
				catch
				{
					MessageBox.Show("修改领用单据发生错误！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					if(this.conn.State==System.Data.ConnectionState.Open)this.conn.Close();
				}
			}
		}

		private void btnquit_Click(object sender, System.EventArgs e)
		{
			// btnquit is also the form's CancelButton, so Esc reaches this handler as well.
			this.Close();
		}

		
		private void btnshx_Click(object sender, System.EventArgs e)
		{
			// Activation is refused while a line is being edited.
			if (this.btnsave1.Enabled==true)
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
			{
			SqlCommand myCommand=this.conn.CreateCommand();
			myCommand.CommandText="SELECT COUNT(*) FROM 易耗品明细 WHERE 单据编号=@单据编号";
			myCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
			myCommand.Parameters[0].Value=this.txt单据编号.Text;
			this.conn.Open();
			// COUNT(*) runs before the empty-number check. With an empty number it returns 0, but
			// the empty-number message is shown first.
			int y=(int)myCommand.ExecuteScalar();
			this.conn.Close();

			if (this.txt单据编号.Text=="")
				MessageBox.Show("请先选择要生效的领用单据！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if (y==0)
				MessageBox.Show("这是一份空白单据，请先录入明细！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if(this.txt是否生效.Text=="是")
				MessageBox.Show("该单据已经生效！","信息提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
			else if(MessageBox.Show("确实单据生效吗？","生效确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
			{
				// The log entry is written before any update, so it is recorded even if a later
				// statement fails.
				string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

				SqlCommand cmdSql=new SqlCommand();
				cmdSql.CommandText=sqlString;
				cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
				cmdSql.Parameters.Add(new SqlParameter("@系统日志","易耗品领用单据生效。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmdSql.Connection=this.conn;
				this.conn.Open();
				cmdSql.ExecuteNonQuery();
				this.conn.Close();


				SqlCommand myCommand10=this.conn.CreateCommand();//放入更新易耗品数量命令
				myCommand10.CommandText="UPDATE 数量商品 SET 数量=数量-@数量 WHERE 商品编号=@商品编号";
				// Both parameters get their values per line inside the loop below; only the types
				// and sizes are fixed here.
				myCommand10.Parameters.Add(new SqlParameter("@数量",SqlDbType.Decimal,9,"数量"));
				myCommand10.Parameters.Add(new SqlParameter("@商品编号",SqlDbType.NVarChar,10,"商品编号"));

				// The slip and its lines are both marked 是 before stock is deducted. Each
				// statement commits on its own, because the connection is opened and closed around
				// it.
				string strSqlUpdate=" UPDATE 易耗品 SET ";
				strSqlUpdate+=" 是否生效='";
				strSqlUpdate+="是' WHERE 单据编号=@单据编号";

				string strSqlUpdate1=" UPDATE 易耗品明细 SET ";
				strSqlUpdate1+=" 是否生效='";
				strSqlUpdate1+="是' WHERE 单据编号=@单据编号";

				SqlCommand cmdUpdate=conn.CreateCommand();
				cmdUpdate.CommandText=strSqlUpdate;
				cmdUpdate.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
				cmdUpdate.Parameters[0].Value=this.txt单据编号.Text;
				this.conn.Open();
				cmdUpdate.ExecuteNonQuery();
				this.conn.Close();

				cmdUpdate.CommandText=strSqlUpdate1;
				this.conn.Open();
				cmdUpdate.ExecuteNonQuery();
				this.conn.Close();

				// Reloads the lines of the slip shown, which the updates above marked.
				this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
				this.da3.Clear();
				this.adapter3.Fill(da3, "易耗品明细");
				System.Data.DataTable dt=da3.Tables["易耗品明细"];

				// Each line deducts its 数量 from 数量商品 for its 商品编号, one statement per line. A 商品编号
				// that appears on two lines is deducted twice.
				foreach (System.Data.DataRow nRow in dt.Rows)
				{
					// 数量 is converted through its string form to the decimal the parameter
					// expects.
					myCommand10.Parameters[0].Value=Convert.ToDecimal(nRow["数量"].ToString());
					myCommand10.Parameters[1].Value=nRow["商品编号"].ToString();
					this.conn.Open();
					myCommand10.ExecuteNonQuery(); 
					this.conn.Close();
				}
				// The same index is selected again after the refill, so the boxes show the
				// activated slip with its new 是否生效.
				nowPosition = myBind.Position;
				this.da.Clear();
                this.adapter.Fill(da, "易耗品");
				myBind.Position = nowPosition;
				this.View1();
				//已生效的单据不能再改明细
				this.btnadd1.Enabled=false;
				this.btnmod1.Enabled=false;
				this.btndel1.Enabled=false;
				}
			}
		}
		
		

		private void btnadd1_Click(object sender, System.EventArgs e)
		{
			// A new line can't be added while a slip add or edit is open, or before a slip is
			// selected.
			if (this.btnsave.Enabled==true)
				MessageBox.Show("请先完成领用总单据操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
				if (this.txt单据编号.Text=="")
				MessageBox.Show("请先选择领用单据！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
			{
				// The product picker receives the connection, the slip number, adapter3 and this
				// form as f5.
				Form商品选择 f=new Form商品选择();
				f.conn=this.conn;
				f.djbh=this.txt单据编号.Text;
				f.adapter3=this.adapter3;
				f.lingyong=true;
				f.f5=this;
				// ShowDialog blocks, so the lines below run only after the picker has closed.
				f.ShowDialog();
			// Marks the next line save as an INSERT; it is set once the picker has closed,
			// whatever was chosen there.
			this.bNewRecord1 = true;
			// Detaches the line boxes so that values entered for the new line do not overwrite the
			// bound row in da3.
			this.txt商品编号.DataBindings.Clear();
			this.txt商品名称.DataBindings.Clear();
			this.txt规格型号.DataBindings.Clear();
			this.txt计量单位.DataBindings.Clear();
			this.txt单价.DataBindings.Clear();
			this.txt数量.DataBindings.Clear();
			this.txt金额.DataBindings.Clear();
			this.txt备注1.DataBindings.Clear();

			
			// Clearing bindings leaves each box's text as it is, so product values already placed
			// in the boxes stay; only 数量, 金额 and 备注1 are blanked here.
			this.txt数量.Text="";
			this.txt金额.Text="";
			this.txt备注1.Text="";

			}
		}
		//选择商品
		public void spxz()
		{
			// Copies the public product fields into the line boxes and starts line entry. Enabling
			// btnsave1 is what makes the slip handlers refuse to act until the line is saved or
			// cancelled. 商品编号, 名称, 规格 and 单位 stay read-only, so only 单价, 数量 and 备注1 can be typed
			// into.
			this.txt商品编号.Text=spbh;
			this.txt商品名称.Text=spmc;
			this.txt规格型号.Text=ggxh;
			this.txt计量单位.Text=jldw;
			// The box is enabled before Focus, since a disabled box cannot take focus.
			this.txt单价.Enabled=true;
			this.txt单价.Text=cbj;
			this.txt单价.Focus();
			this.txt单价.SelectAll();
			this.txt数量.Enabled=true;
			this.txt备注1.Enabled=true;
			// The line buttons are locked while this line is open; save or cancel unlocks them.
			this.btnadd1.Enabled=false;
			this.btnmod1.Enabled=false;
			this.btndel1.Enabled=false;
			this.btnsave1.Enabled=true;
			this.btncancel1.Enabled=true;
		}
		private void btndel1_Click(object sender, System.EventArgs e)
		{
			// Refuses while a slip add or edit is open, or when no line is shown in the boxes.
			if (this.btnsave.Enabled==true)
				MessageBox.Show("请先完成领用总单据操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if (this.txt商品编号.Text=="")
				MessageBox.Show("请先选择要删除的商品记录！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
			{
				try
				{
					// The log entry is written before the delete runs.
					string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

					SqlCommand cmdSql=new SqlCommand();
					cmdSql.CommandText=sqlString;
					cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
					cmdSql.Parameters.Add(new SqlParameter("@系统日志","删除易耗品单据明细。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
					cmdSql.Connection=this.conn;
					this.conn.Open();
					cmdSql.ExecuteNonQuery();
					this.conn.Close();


					SqlCommand myCommand=this.conn.CreateCommand();
					// Deletes by slip and 商品编号 together, so every line of that slip with this 商品编号
					// is removed at once.
					myCommand.CommandText="DELETE FROM 易耗品明细 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
					myCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号")); 
					myCommand.Parameters.Add(new SqlParameter("@商品编号",SqlDbType.NVarChar,10,"商品编号"));

					// Both values come from the bound boxes, so the line removed is the one last
					// selected in listView2 or bound after a save.
					myCommand.Parameters[0].Value=this.txt单据编号.Text;
					myCommand.Parameters[1].Value=this.txt商品编号.Text;
					this.conn.Open();
					myCommand.ExecuteNonQuery();
					this.conn.Close();

					SqlCommand myCommand9=this.conn.CreateCommand();
					myCommand9.CommandText="SELECT COUNT(*) FROM 易耗品明细 WHERE 单据编号=@单据编号";
					myCommand9.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号")); 
					myCommand9.Parameters[0].Value=this.txt单据编号.Text;
					this.conn.Open();
					// Number of lines left on the slip after the delete.
					int x = (int)myCommand9.ExecuteScalar();
					this.conn.Close();

					SqlCommand myCommand10=this.conn.CreateCommand();
					myCommand10.CommandText="SELECT SUM(金额) FROM 易耗品明细 WHERE 单据编号=@单据编号";
					myCommand10.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号")); 
					myCommand10.Parameters[0].Value=this.txt单据编号.Text;
					this.conn.Open();
					decimal je;
					// SUM over no rows returns NULL, which the decimal cast cannot take. The count
					// therefore decides whether to read the sum or use 0 once the last line of a
					// slip is removed.
					if(x>0)
						je=(decimal)myCommand10.ExecuteScalar();
					else
						je=0;
					this.conn.Close();

					// Writes the new total back to the slip, so 合计金额 drops by the removed lines'
					// 金额, or to 0 when none are left.
					string strSqlUpdate=" UPDATE 易耗品 SET ";
					strSqlUpdate+=" 合计金额=@合计金额 WHERE 单据编号=@单据编号";

					SqlCommand cmdUpdate=conn.CreateCommand();
					cmdUpdate.CommandText=strSqlUpdate;
					cmdUpdate.Parameters.Add(new SqlParameter("@合计金额",je));
					cmdUpdate.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					this.conn.Open();
					cmdUpdate.ExecuteNonQuery();
					this.conn.Close();

					// Lines are reloaded before slips, so both lists show the state after the
					// delete and the new total.
					this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
					this.da3.Clear();
                    this.adapter3.Fill(da3, "易耗品明细");
					this.View2();
					// The slip list is refilled to show the new 合计金额, keeping the same slip
					// selected by index.
					this.nowPosition = this.myBind .Position; 
					this.da.Clear();
                    this.adapter.Fill(da, "易耗品");
					this.myBind.Position = nowPosition; 
					this.View1();
				}
				catch
				{
					MessageBox.Show("删除易耗品领用商品记录发生错误！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					if(this.conn.State==System.Data.ConnectionState.Open)this.conn.Close();
				}
			}		
		}

		private void btnmod1_Click(object sender, System.EventArgs e)
		{
			// Same guards as the line delete: no slip edit open, and a line must be shown in the
			// boxes.
			if (this.btnsave.Enabled==true)
				MessageBox.Show("请先完成领用总单据操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if (this.txt商品编号.Text=="")
				MessageBox.Show("请先选择要修改的商品记录！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else
			{
			// False here makes btnsave1 run the UPDATE keyed by 单据编号 and 商品编号.
			this.bNewRecord1 = false; 
			this.btncancel1.Enabled = true;
			this.btnsave1.Enabled =true;
                this.btnadd1.Enabled = false;
                    this.btnmod1.Enabled = false;
                    this.btndel1.Enabled = false;
			this.txt单价.Enabled = true;
			this.txt数量.Enabled = true;
			this.txt备注1.Enabled = true;
			// Only the three editable boxes are detached; 商品编号 stays bound and still names the
			// line the UPDATE targets.
			this.txt单价.DataBindings.Clear();
			this.txt数量.DataBindings.Clear();
			this.txt备注1.DataBindings.Clear();
			this.txt单价.Focus();
			}

		}

		private void btnsave1_Click(object sender, System.EventArgs e)
		{
			// s1 and s2 record whether 单价 and 数量 parsed. The checks below stop at the first
			// failure, in the order 单价 parse, 单价 range, 数量 parse, 数量 range.
			Boolean s1=false; 
			Boolean s2=false; 
			decimal ss=new decimal(0);
			decimal dj=new decimal(0);
			decimal sl=new decimal(0);
			// A new line is inserted; an existing line is updated in the branch further down.
			if (this.bNewRecord1 == true) 
				{
				try
				{
					dj=Convert.ToDecimal(this.txt单价.Text);
					s1=true;
				}
				catch
				{
					s1=false;
				}
				try
				{
					sl=Convert.ToDecimal(this.txt数量.Text);
					s2=true;
				}
				catch
				{
					s2=false;
				}

				if(s1==false)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
				}
				else if (dj<0)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
				}
				else if(s2==false)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
				}
				else if (sl<=0)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
				}
				else 
				{
					// 金额 is stored rounded to two places: 单价 1.333 × 数量 3 = 3.999 is saved as
					// "4.00".
					ss=sl*dj;
					this.txt金额.Text=ss.ToString("0.00");


				// A new line is stored as 否 whatever the slip's status is; activation later marks
				// all of the slip's lines 是.
				string strSqlInsert="INSERT INTO 易耗品明细(单据编号,商品编号,商品名称,计量单位,规格,单价,数量,金额,是否生效,备注) VALUES (";
				strSqlInsert+="@单据编号, @商品编号, @商品名称,@计量单位,@规格,@单价,@数量,@金额,'否',@备注) ";
				SqlCommand cmdInsert=conn.CreateCommand();
				cmdInsert.CommandText=strSqlInsert;
				cmdInsert.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
				cmdInsert.Parameters.Add(new SqlParameter("@商品编号",this.txt商品编号.Text));
				cmdInsert.Parameters.Add(new SqlParameter("@商品名称",this.txt商品名称.Text));
				cmdInsert.Parameters.Add(new SqlParameter("@计量单位",this.txt计量单位.Text));
				cmdInsert.Parameters.Add(new SqlParameter("@规格",this.txt规格型号.Text));
				// 单价 and 数量 are sent as the text typed, and 金额 as the rounded text shown in the
				// box.
				cmdInsert.Parameters.Add(new SqlParameter("@单价",this.txt单价.Text));
				cmdInsert.Parameters.Add(new SqlParameter("@数量",this.txt数量.Text));
				cmdInsert.Parameters.Add(new SqlParameter("@金额",this.txt金额.Text));
				cmdInsert.Parameters.Add(new SqlParameter("@备注",this.txt备注1.Text));
				this.conn.Open();
				cmdInsert.ExecuteNonQuery();
				this.conn.Close();

				SqlCommand myCommand9=this.conn.CreateCommand();
				myCommand9.CommandText="SELECT SUM(金额) FROM 易耗品明细 WHERE 单据编号=@单据编号";
				myCommand9.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号")); 
				myCommand9.Parameters[0].Value=this.txt单据编号.Text;
				this.conn.Open();
				// The line just inserted belongs to this slip, so SUM has at least one row here.
				decimal j1 = (decimal)myCommand9.ExecuteScalar();
				this.conn.Close();

				// A slip's 合计金额 is kept equal to the sum of its lines' 金额. Every line insert,
				// update and delete rewrites it.
				string strSqlUpdate=" UPDATE 易耗品 SET ";
				strSqlUpdate+=" 合计金额=@合计金额 WHERE 单据编号=@单据编号";

				SqlCommand cmdUpdate=conn.CreateCommand();
				cmdUpdate.CommandText=strSqlUpdate;
				cmdUpdate.Parameters.Add(new SqlParameter("@合计金额",j1));
				cmdUpdate.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
				this.conn.Open();
				cmdUpdate.ExecuteNonQuery();
				this.conn.Close();

				this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
				this.da3.Clear();
                this.adapter3.Fill(da3, "易耗品明细");
				// Rebinding reattaches the line boxes that btnadd1 detached.
				this.DataBinding1();
				this.myBind1 .Position =myBind1 .Count-1;  //设置新记录位置 
				this.View2();

				// The slips are refilled so the list and the bound 合计金额 show the new total.
				this.nowPosition = this.myBind .Position; 
				this.da.Clear();
                this.adapter.Fill(da, "易耗品");
				this.myBind.Position = nowPosition; 
				this.View1();

				string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

				SqlCommand cmdSql=new SqlCommand();
				cmdSql.CommandText=sqlString;
				cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
				cmdSql.Parameters.Add(new SqlParameter("@系统日志","添加易耗品领用单据明细。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmdSql.Connection=this.conn;
				this.conn.Open();
				cmdSql.ExecuteNonQuery();
				this.conn.Close();

				// Leaves line entry: line buttons usable again and every line box read-only.
				this.btncancel1.Enabled = false;
				this.btnsave1.Enabled = false;
				this.btnadd1.Enabled = true;
				this.btndel1.Enabled = true;
				this.btnmod1.Enabled = true; 
				this.txt商品编号.Enabled = false;
				this.txt商品名称.Enabled = false;
				this.txt规格型号.Enabled = false;
				this.txt计量单位.Enabled = false;
				this.txt单价.Enabled = false;
				this.txt数量.Enabled = false;
				this.txt金额.Enabled = false;
				this.txt备注1.Enabled = false;
				}
						
			}
				else if (this.bNewRecord1 == false)
				{
					try
					{
					dj=Convert.ToDecimal(this.txt单价.Text);
					s1=true;
				}
				catch
				{
					s1=false;
				}
				try
				{
					sl=Convert.ToDecimal(this.txt数量.Text);
					s2=true;
				}
				catch
				{
					s2=false;
				}

				if(s1==false)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
				}
				else if (dj<=0)
				{
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
				}
				else if(s2==false)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
				}
				else if (sl<=0)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
				}
				else
				{
				try
				{
					// 金额 is recomputed from the parsed values and rounded, as for a new line: 2.5
					// × 4 is stored as "10.00".
					decimal jin=sl*dj;
					this.txt金额.Text=jin.ToString("0.00");

					string strSqlUpdate=" UPDATE 易耗品明细 SET ";
					// Every line of this slip with the same 商品编号 gets these values, because the
					// WHERE clause has no other key.
					strSqlUpdate+=" 单价=@单价, 数量=@数量, 金额=@金额 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";

					SqlCommand cmdUpdate=conn.CreateCommand();
					cmdUpdate.CommandText=strSqlUpdate;
					cmdUpdate.Parameters.Add(new SqlParameter("@单价",this.txt单价.Text));
					cmdUpdate.Parameters.Add(new SqlParameter("@数量",this.txt数量.Text));
					cmdUpdate.Parameters.Add(new SqlParameter("@金额",this.txt金额.Text));
					cmdUpdate.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					cmdUpdate.Parameters.Add(new SqlParameter("@商品编号",this.txt商品编号.Text));
					this.conn.Open();
					cmdUpdate.ExecuteNonQuery();
					this.conn.Close();

					// Rebinding reattaches the three detached boxes at the same line before da3 is
					// refilled.
					this.nowPosition1 = myBind1.Position; 
					this.DataBinding1();
					myBind1 .Position = nowPosition1; 

					SqlCommand myCommand9=this.conn.CreateCommand();
					myCommand9.CommandText="SELECT SUM(金额) FROM 易耗品明细 WHERE 单据编号=@单据编号";
					myCommand9.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号")); 
					myCommand9.Parameters[0].Value=this.txt单据编号.Text;
					this.conn.Open();
					// The edited line is still on the slip, so SUM has a row to add.
					decimal j1 = (decimal)myCommand9.ExecuteScalar();
					this.conn.Close();

					string strSqlUpdate1=" UPDATE 易耗品 SET ";
					strSqlUpdate1+=" 合计金额=@合计金额 WHERE 单据编号=@单据编号";

					SqlCommand cmdUpdate1=conn.CreateCommand();
					cmdUpdate1.CommandText=strSqlUpdate1;
					cmdUpdate1.Parameters.Add(new SqlParameter("@合计金额",j1));
					cmdUpdate1.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					this.conn.Open();
					cmdUpdate1.ExecuteNonQuery();
					this.conn.Close();

					this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
					this.da3.Clear();
                    this.adapter3.Fill(da3, "易耗品明细");
					this.View2();
					this.nowPosition = this.myBind .Position; 
					this.da.Clear();
                    this.adapter.Fill(da, "易耗品");
					this.myBind.Position = nowPosition; 
					this.View1();

					string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

					SqlCommand cmdSql=new SqlCommand();
					cmdSql.CommandText=sqlString;
					cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
					cmdSql.Parameters.Add(new SqlParameter("@系统日志","修改易耗品领用单据明细。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
					cmdSql.Connection=this.conn;
					this.conn.Open();
					cmdSql.ExecuteNonQuery();
					this.conn.Close();

					this.btncancel1.Enabled = false;
					this.btnsave1.Enabled = false;
					this.btnadd1.Enabled = true;
					this.btndel1.Enabled = true;
					this.btnmod1.Enabled = true; 
					this.txt商品编号.Enabled = false;
					this.txt商品名称.Enabled = false;
					this.txt规格型号.Enabled = false;
					this.txt计量单位.Enabled = false;
					this.txt单价.Enabled = false;
					this.txt数量.Enabled = false;
					this.txt金额.Enabled = false;
					this.txt备注1.Enabled = false;
				}
				catch
				{
					MessageBox.Show("修改领用商品明细发生错误！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
					if(this.conn.State==System.Data.ConnectionState.Open)this.conn.Close();
				}
				}
			}
		}

		private void btncancel1_Click(object sender, System.EventArgs e)
		{
			// Cancelling an edit rebinds the line boxes, which puts back the stored values of the
			// selected line.
			if (this.bNewRecord1 == false) 
			{
				this.btncancel1.Enabled = false;
				this.btnsave1.Enabled = false;
				this.btnadd1.Enabled = true;
				this.btnmod1.Enabled = true;
				this.btndel1.Enabled = true;
				this.nowPosition1 = myBind1.Position;
				this.DataBinding1();
				myBind1 .Position = nowPosition1; 
				this.txt商品编号.Enabled = false;
				this.txt商品名称.Enabled = false;
				this.txt规格型号.Enabled = false;
				this.txt计量单位.Enabled = false;
				this.txt单价.Enabled = false;
				this.txt数量.Enabled = false;
				this.txt金额.Enabled = false;
				this.txt备注1.Enabled = false;
			}
			else if (this.bNewRecord1 == true) 
			{
				// Cancelling a new line just blanks the unbound boxes; they are bound again the
				// next time a slip or line is clicked.
				this.btncancel1.Enabled = false;
				this.btnsave1.Enabled = false;
				this.btnadd1.Enabled = true;
				this.btnmod1.Enabled = true;
				this.btndel1.Enabled = true;
				this.txt商品编号.Enabled = false;
				this.txt商品名称.Enabled = false;
				this.txt规格型号.Enabled = false;
				this.txt计量单位.Enabled = false;
				this.txt单价.Enabled = false;
				this.txt数量.Enabled = false;
				this.txt金额.Enabled = false;
				this.txt备注1.Enabled = false;
				this.txt商品编号.Text="";
				this.txt商品名称.Text="";
				this.txt规格型号.Text="";
				this.txt计量单位.Text="";
				this.txt单价.Text="";
				this.txt数量.Text="";
				this.txt金额.Text="";
				this.txt备注1.Text="";
			}
		}

		private void listView1_Click(object sender, System.EventArgs e)
		{
			// The slip list responds only when neither a slip nor a line is being edited.
			if(this.btnsave1.Enabled==true)
				MessageBox.Show("请先完成领用单据明细操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if(this.btnsave.Enabled==false)
			{
                // Rebinding here also drops any detached state left by an earlier add or cancel.
                this.DataBinding();
				// The walk below starts from the first row.
				myBind.Position = 0;
				int Count = this.BindingContext[da,"易耗品"].Count;
				for(int i=0;i<Count;i++)
				{
					// listView1 sorts ascending, so its order can differ from the table's. The
					// binding position is therefore walked from 0 until the bound 单据编号 matches the
					// clicked row's text.
					if(this.listView1.SelectedItems[0].Text==this.txt单据编号.Text)
					{
						this.groupBox2.Text="单据编号："+this.txt单据编号.Text;
						break;
					}
					// If no row matches, the position stops at the last row, since it cannot go
					// past the end.
					this.myBind.Position+=1;
				}
				// Every da3 fill needs this parameter set first, because the adapter was built in
				// the load handler with no value.
				this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
				// Lines of the previous slip are cleared before the new slip's lines are filled.
				this.da3.Clear();
                this.adapter3.Fill(da3, "易耗品明细");
				this.View2();

				this.txt商品编号.Enabled = false;
				this.txt商品名称.Enabled = false;
				this.txt规格型号.Enabled = false;
				this.txt计量单位.Enabled = false;
				this.txt单价.Enabled = false;
				this.txt数量.Enabled = false;
				this.txt金额.Enabled = false;
				this.txt备注1.Enabled = false;

				// Binds the line boxes to the freshly filled da3, at its first line.
				this.DataBinding1();
				// Only an activated slip (是) locks the line buttons. 否 unlocks them, and any other
				// text leaves them as they were.
				if(this.txt是否生效.Text=="是")
				{
					this.btnadd1.Enabled=false;
					this.btnmod1.Enabled=false;
					this.btndel1.Enabled=false;
				}
				else if(this.txt是否生效.Text=="否")
				{
					this.btnadd1.Enabled=true;
					this.btnmod1.Enabled=true;
					this.btndel1.Enabled=true;
				}
			}
		}

		private void txt单价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves on to 数量 with its text selected, so a new value replaces it.
			if(e.KeyCode == Keys.Enter)
			{
				this.txt数量.Focus();
				this.txt数量.SelectAll();
			}
		}

		private void txt数量_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Focus moves to 备注1 first. On bad input the message is shown and focus goes back to
			// 数量.
			if(e.KeyCode == Keys.Enter)
			{
				this.txt备注1.Focus();
				try
				{
				decimal dj=Convert.ToDecimal(this.txt单价.Text);
				decimal sl=Convert.ToDecimal(this.txt数量.Text);
				decimal je=dj*sl;
				// Shown here with full precision (1.333 × 3 shows 3.999). The save handlers
				// recompute the amount and round it to "0.00".
				this.txt金额.Text=je.ToString();
				}
				catch
				{
					MessageBox.Show("商品单价或数量输入不合法！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
					this.txt数量.Focus();
				}
			}
		}

		private void txt备注1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter on the note moves to the line save button, so the next Enter saves the line.
			if(e.KeyCode == Keys.Enter)
			{
				this.btnsave1.Focus();
			}		
		}

		private void btnprint_Click(object sender, System.EventArgs e)
		{
			// Printing requires a saved slip with at least one line. The report receives adapter3
			// and the slip number.
			SqlCommand myCommand=this.conn.CreateCommand();
			myCommand.CommandText="SELECT COUNT(*) FROM 易耗品明细 WHERE 单据编号=@单据编号";
			myCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
			myCommand.Parameters[0].Value=this.txt单据编号.Text;
			this.conn.Open();
			// The count runs before the guards below, so it also runs when they go on to refuse
			// printing.
			int y=(int)myCommand.ExecuteScalar();
			this.conn.Close();

			// Printing is refused while a slip or a line edit is open, when no slip is selected,
			// or when the slip has no lines.
			if (this.btnsave.Enabled==true)
				MessageBox.Show("请先完成领用总单据操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if (this.btnsave1.Enabled==true)
				MessageBox.Show("请先完成领用单据明细操作！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if(this.txt单据编号.Text=="")
				MessageBox.Show("请先选择要打印的领用单据！","错误提示",MessageBoxButtons.OK ,MessageBoxIcon.Warning);
			else if (y==0)
				MessageBox.Show("这是一份空白单据，无法打印！","信息提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
			else
			{
				// A print is logged before the report form is shown.
				string sqlString="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志)";

				SqlCommand cmdSql=new SqlCommand();
				cmdSql.CommandText=sqlString;
				cmdSql.Parameters.Add(new SqlParameter("@时间",System.DateTime.Now.Date.ToString()));
				cmdSql.Parameters.Add(new SqlParameter("@系统日志","打印易耗品领用单据。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmdSql.Connection=this.conn;
				this.conn.Open();
				cmdSql.ExecuteNonQuery();
				this.conn.Close();

				Form报表易耗品单据 f=new Form报表易耗品单据();
				f.conn=this.conn;
				// The parameter is set here so adapter3 selects this slip's lines when it is
				// filled.
				this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
				f.adapter=this.adapter3;
				f.djbh=this.txt单据编号.Text;
				f.gsmc=gsmc;
				f.ShowDialog();
			}
		}

		private void listView2_Click(object sender, System.EventArgs e)
		{
			// Line clicks are ignored while a line is being added or edited, so the boxes keep the
			// values being typed.
			if(this.btnsave1.Enabled==false)
			{
                this.DataBinding1();
				// As in listView1_Click, the walk starts from the first line and stops at the last
				// if nothing matches.
				myBind1.Position = 0;
				int Count = this.BindingContext[da3,"易耗品明细"].Count;
				for(int i=0;i<Count;i++)
				{
					// Lines are matched by 商品编号 alone, so when a slip holds the same 商品编号 twice
					// the first one is selected.
					if(this.listView2.SelectedItems[0].Text==this.txt商品编号.Text)
					{
						break;
					}
					this.myBind1.Position+=1;
				}
				// Focus is requested on 单价 even though the line boxes stay read-only until modify
				// is clicked; a disabled box does not take it.
				this.txt单价.Focus();
			}
		}

		private void Form易耗品领用_Activated(object sender, System.EventArgs e)
		{			
			// Each activation asks for focus on 数量; outside line entry the box is disabled and
			// keeps no focus.
			this.txt数量.Focus();
		}

		private void Form易耗品领用_Resize(object sender, System.EventArgs e)
		{
			// Both groups are placed 30 pixels from the left and 30 narrower on each side than the
			// form.
			this.groupBox1.Left = 30;
			this.groupBox1.Top = 30; 
			// Splits the form height roughly in half: the slip group gets half minus 70, the line
			// group half minus 40, with a 30-pixel gap between them.
			this.groupBox1.Height = this.Height / 2 - 70;
			this.groupBox1.Width = this.Width - 60;
			this.groupBox2.Left = 30;
			// The line group starts 30 pixels below the slip group's bottom edge.
			this.groupBox2.Top = this.groupBox1.Top + this.groupBox1.Height + 30;
			this.groupBox2.Height = this.Height / 2 - 40;
			this.groupBox2.Width = this.Width - 60;
			// A zero width would set every column to 0 and would then be divided by on the next
			// resize, so it is skipped.
			if (this.listView1.Width != 0)
			{
				// Column widths scale with listView1's width relative to the width seen last time,
				// starting from its designer width of 480. Growing from 480 to 720 gives a ratio
				// of 1.5, so an 80-wide column becomes 120. listView2 uses the same ratio because
				// both lists were laid out 480 wide.
				decimal kuan=Convert.ToDecimal(this.listView1.Width)/Convert.ToDecimal(tempwidth);
				// Each Convert.ToInt32 rounds the scaled width, so repeated resizes can drift by a
				// pixel from exact proportions.
				listView1.Columns[0].Width=Convert.ToInt32(listView1.Columns[0].Width*kuan);
				listView1.Columns[1].Width=Convert.ToInt32(listView1.Columns[1].Width*kuan);
				listView1.Columns[2].Width=Convert.ToInt32(listView1.Columns[2].Width*kuan);
				listView1.Columns[3].Width=Convert.ToInt32(listView1.Columns[3].Width*kuan);
				listView1.Columns[4].Width=Convert.ToInt32(listView1.Columns[4].Width*kuan);
				listView1.Columns[5].Width=Convert.ToInt32(listView1.Columns[5].Width*kuan);
				listView1.Columns[6].Width=Convert.ToInt32(listView1.Columns[6].Width*kuan);
				listView2.Columns[0].Width=Convert.ToInt32(listView2.Columns[0].Width*kuan);
				listView2.Columns[1].Width=Convert.ToInt32(listView2.Columns[1].Width*kuan);
				listView2.Columns[2].Width=Convert.ToInt32(listView2.Columns[2].Width*kuan);
				listView2.Columns[3].Width=Convert.ToInt32(listView2.Columns[3].Width*kuan);
				listView2.Columns[4].Width=Convert.ToInt32(listView2.Columns[4].Width*kuan);
				listView2.Columns[5].Width=Convert.ToInt32(listView2.Columns[5].Width*kuan);
				listView2.Columns[6].Width=Convert.ToInt32(listView2.Columns[6].Width*kuan);
				listView2.Columns[7].Width=Convert.ToInt32(listView2.Columns[7].Width*kuan);
				// The current width becomes the base for the next ratio, so each resize scales
				// from the previous size rather than from 480.
				tempwidth = this.listView1.Width;
			}
		
		}

		private void txt领用人_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in 领用人 moves straight to the slip save button.
			if(e.KeyCode == Keys.Enter)
			{
				this.btnsave.Focus();
			}		
		}
	}
}
