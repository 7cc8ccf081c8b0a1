/*
 * Runs a Windows Forms screen for department requisition slips in table 领取 and their lines in
 * 领取明细, working through the SqlConnection conn that the caller supplies. The upper group lists
 * slip headers in listView1 and edits the selected one. The lower group lists and edits the lines
 * of that slip in listView2. Headers sit in DataSet da, the lines of one slip in da3 (filled
 * through adapter3's single parameter), departments in da1 and today's slip numbers in da2. Text
 * boxes are bound to these tables through the position managers myBind and myBind1. Each save
 * writes parameterized SQL, then refills the DataSet, rebinds, restores the position and redraws
 * the list. The Enabled state of btnsave and btnsave1 acts as the flag for an open header edit or
 * line edit, and bNewRecord and bNewRecord1 choose between insert and update.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace 会员管理系统
{
	/// <summary>
	/// Form部门领取 的摘要说明。
	/// </summary>
	public class Form部门领取 : System.Windows.Forms.Form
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
		private System.Windows.Forms.TextBox txt是否生效;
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
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Holds table 领取 with every slip header. The upper text boxes, date picker and combo box
		/// are bound to it, and it is refilled through adapter after each change.
		/// </summary>
		private System.Data.DataSet da;
		private System.Windows.Forms.TextBox txt商品编号;
		private System.Windows.Forms.TextBox txt商品名称;
		private System.Windows.Forms.TextBox txt规格型号;
		private System.Windows.Forms.TextBox txt计量单位;
		private System.Windows.Forms.TextBox txt单价;
		private System.Windows.Forms.TextBox txt数量;
		private System.Windows.Forms.TextBox txt金额;
		private System.Windows.Forms.TextBox txt备注1;
		/// <summary>
		/// Holds table 部门, filled once in Load to supply the department list.
		/// </summary>
		private System.Data.DataSet da1;
		private System.Windows.Forms.Button btnshx;
		/// <summary>
		/// Holds only the slips whose number starts with today's prefix. btnsave_Click fills it to
		/// work out the next slip number.
		/// </summary>
		private System.Data.DataSet da2;
		/// <summary>
		/// Holds table 领取明细 for one slip at a time, whichever number adapter3's parameter held at
		/// the last fill. The lower text boxes are bound to it.
		/// </summary>
		private System.Data.DataSet da3;
		private System.Windows.Forms.TextBox txt备注;
		private System.Windows.Forms.TextBox txt单据编号;
		private System.Windows.Forms.TextBox txt合计金额;
		private System.Windows.Forms.TextBox txt制单人;
		/// <summary>
		/// Shared by every command in the form and passed on to the picker and report forms. Each
		/// method opens it just before a command and closes it just after.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// SELECT * FROM 领取. It is created in Load and reused to refill da after every header or
		/// line change.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Reads table 部门 into da1. It is used only in Load.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		/// <summary>
		/// Created anew on every slip save, with a LIKE parameter on 单据编号.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		/// <summary>
		/// Selects the lines of one slip. Callers set SelectCommand.Parameters[0].Value to a slip
		/// number before each Fill.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		/// <summary>
		/// ID is written as 制单人 on new slips and as the operator name in every audit entry.
		/// </summary>
		public string ID;
		/// <summary>
		/// Used only to pass on to the report form when printing.
		/// </summary>
		public string gsmc;
		/// <summary>
		/// The one position manager shared by every header control. Setting Position changes which
		/// 领取 row they all show.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;
		/// <summary>
		/// The shared position manager for the line controls bound to da3.领取明细.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind1;
		/// <summary>
		/// Holds myBind.Position across a clear, refill and rebind of da, so the same slip can be
		/// selected again afterwards.
		/// </summary>
		private int nowPosition;
		/// <summary>
		/// Holds myBind1.Position across a rebind of the line controls.
		/// </summary>
		private int nowPosition1;
		/// <summary>
		/// spbh, spmc, ggxh, jldw and cbj are public and are read only by spxz, which copies them
		/// into the line fields.
		/// </summary>
		public string spbh;
		public string spmc;
		public string ggxh;
		public string jldw;
		public string cbj;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True after btnadd and false after btnmod. btnsave_Click reads it to choose between
		/// INSERT and UPDATE.
		/// </summary>
		public bool  bNewRecord=false;
		/// <summary>
		/// True after btnadd1 and false after btnmod1. btnsave1_Click and btncancel1_Click read it
		/// to choose their new-line or edit-line path.
		/// </summary>
		public bool bNewRecord1=false;
		/// <summary>
		/// Starts at 480, the width both list views are given in the designer, so the first resize
		/// ratio is measured against that width.
		/// </summary>
		private int tempwidth=480;

		public Form部门领取()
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
			// Only the designer's component container is disposed here. conn comes from the caller
			// and is not closed or disposed by this form.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form部门领取));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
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
			this.groupBox2.Controls.Add(this.listView2);
			this.groupBox2.Location = new System.Drawing.Point(24, 254);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(736, 272);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			// 
			// btnprint
			// 
			this.btnprint.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
			this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnprint.Location = new System.Drawing.Point(616, 232);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new System.Drawing.Size(66, 30);
			this.btnprint.TabIndex = 45;
			this.btnprint.Text = "打印 &P";
			this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
			// 
			// btnsave1
			// 
			this.btnsave1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnsave1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnsave1.Image = ((System.Drawing.Image)(resources.GetObject("btnsave1.Image")));
			this.btnsave1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave1.Location = new System.Drawing.Point(472, 232);
			this.btnsave1.Name = "btnsave1";
			this.btnsave1.Size = new System.Drawing.Size(66, 30);
			this.btnsave1.TabIndex = 43;
			this.btnsave1.Text = "保存 &S";
			this.btnsave1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave1.Click += new System.EventHandler(this.btnsave1_Click);
			// 
			// btncancel1
			// 
			this.btncancel1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btncancel1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btncancel1.Image = ((System.Drawing.Image)(resources.GetObject("btncancel1.Image")));
			this.btncancel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel1.Location = new System.Drawing.Point(544, 232);
			this.btncancel1.Name = "btncancel1";
			this.btncancel1.Size = new System.Drawing.Size(66, 30);
			this.btncancel1.TabIndex = 44;
			this.btncancel1.Text = "放弃 &C ";
			this.btncancel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel1.Click += new System.EventHandler(this.btncancel1_Click);
			// 
			// btnadd1
			// 
			this.btnadd1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnadd1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnadd1.Image = ((System.Drawing.Image)(resources.GetObject("btnadd1.Image")));
			this.btnadd1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd1.Location = new System.Drawing.Point(256, 232);
			this.btnadd1.Name = "btnadd1";
			this.btnadd1.Size = new System.Drawing.Size(66, 30);
			this.btnadd1.TabIndex = 40;
			this.btnadd1.Text = "增加 &A";
			this.btnadd1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd1.Click += new System.EventHandler(this.btnadd1_Click);
			// 
			// btndel1
			// 
			this.btndel1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btndel1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btndel1.Image = ((System.Drawing.Image)(resources.GetObject("btndel1.Image")));
			this.btndel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel1.Location = new System.Drawing.Point(328, 232);
			this.btndel1.Name = "btndel1";
			this.btndel1.Size = new System.Drawing.Size(66, 30);
			this.btndel1.TabIndex = 41;
			this.btndel1.Text = "删除 &D";
			this.btndel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel1.Click += new System.EventHandler(this.btndel1_Click);
			// 
			// btnmod1
			// 
			this.btnmod1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnmod1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnmod1.Image = ((System.Drawing.Image)(resources.GetObject("btnmod1.Image")));
			this.btnmod1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod1.Location = new System.Drawing.Point(400, 232);
			this.btnmod1.Name = "btnmod1";
			this.btnmod1.Size = new System.Drawing.Size(66, 30);
			this.btnmod1.TabIndex = 42;
			this.btnmod1.Text = "修改 &E";
			this.btnmod1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod1.Click += new System.EventHandler(this.btnmod1_Click);
			// 
			// txt商品编号
			// 
			this.txt商品编号.BackColor = System.Drawing.Color.White;
			this.txt商品编号.Enabled = false;
			this.txt商品编号.Location = new System.Drawing.Point(87, 20);
			this.txt商品编号.Name = "txt商品编号";
			this.txt商品编号.Size = new System.Drawing.Size(73, 21);
			this.txt商品编号.TabIndex = 3;
			this.txt商品编号.Text = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 16);
			this.label8.TabIndex = 2;
			this.label8.Text = "商品编号：";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "商品名称：";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 76);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 16);
			this.label10.TabIndex = 2;
			this.label10.Text = "规格型号：";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 102);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(68, 16);
			this.label11.TabIndex = 2;
			this.label11.Text = "计量单位：";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 128);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(68, 16);
			this.label12.TabIndex = 2;
			this.label12.Text = "单    价：";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 154);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(68, 16);
			this.label13.TabIndex = 2;
			this.label13.Text = "数    量：";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 180);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(68, 16);
			this.label14.TabIndex = 2;
			this.label14.Text = "金    额：";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(16, 206);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(68, 16);
			this.label15.TabIndex = 2;
			this.label15.Text = "备    注：";
			// 
			// txt商品名称
			// 
			this.txt商品名称.BackColor = System.Drawing.Color.White;
			this.txt商品名称.Enabled = false;
			this.txt商品名称.Location = new System.Drawing.Point(87, 45);
			this.txt商品名称.Name = "txt商品名称";
			this.txt商品名称.Size = new System.Drawing.Size(112, 21);
			this.txt商品名称.TabIndex = 3;
			this.txt商品名称.Text = "";
			// 
			// txt规格型号
			// 
			this.txt规格型号.BackColor = System.Drawing.Color.White;
			this.txt规格型号.Enabled = false;
			this.txt规格型号.Location = new System.Drawing.Point(87, 71);
			this.txt规格型号.Name = "txt规格型号";
			this.txt规格型号.Size = new System.Drawing.Size(112, 21);
			this.txt规格型号.TabIndex = 3;
			this.txt规格型号.Text = "";
			// 
			// txt计量单位
			// 
			this.txt计量单位.BackColor = System.Drawing.Color.White;
			this.txt计量单位.Enabled = false;
			this.txt计量单位.Location = new System.Drawing.Point(88, 98);
			this.txt计量单位.Name = "txt计量单位";
			this.txt计量单位.Size = new System.Drawing.Size(73, 21);
			this.txt计量单位.TabIndex = 3;
			this.txt计量单位.Text = "";
			// 
			// txt单价
			// 
			this.txt单价.BackColor = System.Drawing.Color.White;
			this.txt单价.Enabled = false;
			this.txt单价.Location = new System.Drawing.Point(88, 124);
			this.txt单价.Name = "txt单价";
			this.txt单价.Size = new System.Drawing.Size(73, 21);
			this.txt单价.TabIndex = 3;
			this.txt单价.Text = "";
			this.txt单价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt单价_KeyDown);
			// 
			// txt数量
			// 
			this.txt数量.BackColor = System.Drawing.Color.White;
			this.txt数量.Enabled = false;
			this.txt数量.Location = new System.Drawing.Point(88, 151);
			this.txt数量.Name = "txt数量";
			this.txt数量.Size = new System.Drawing.Size(73, 21);
			this.txt数量.TabIndex = 3;
			this.txt数量.Text = "";
			this.txt数量.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt数量_KeyDown);
			// 
			// txt金额
			// 
			this.txt金额.BackColor = System.Drawing.Color.White;
			this.txt金额.Enabled = false;
			this.txt金额.Location = new System.Drawing.Point(88, 177);
			this.txt金额.Name = "txt金额";
			this.txt金额.Size = new System.Drawing.Size(73, 21);
			this.txt金额.TabIndex = 3;
			this.txt金额.Text = "";
			// 
			// txt备注1
			// 
			this.txt备注1.BackColor = System.Drawing.Color.White;
			this.txt备注1.Enabled = false;
			this.txt备注1.Location = new System.Drawing.Point(88, 203);
			this.txt备注1.Name = "txt备注1";
			this.txt备注1.Size = new System.Drawing.Size(136, 21);
			this.txt备注1.TabIndex = 3;
			this.txt备注1.Text = "";
			this.txt备注1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注1_KeyDown);
			// 
			// listView2
			// 
			this.listView2.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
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
			this.listView2.Location = new System.Drawing.Point(232, 18);
			this.listView2.Name = "listView2";
			this.listView2.Size = new System.Drawing.Size(480, 205);
			this.listView2.TabIndex = 52;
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
			this.groupBox1.Location = new System.Drawing.Point(24, 22);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(736, 216);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "部门领取单据";
			// 
			// listView1
			// 
			this.listView1.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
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
			this.listView1.Location = new System.Drawing.Point(232, 16);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(480, 149);
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.TabIndex = 37;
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
			this.columnHeader2.Text = "领取日期";
			this.columnHeader2.Width = 80;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "领取部门";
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
			this.txt是否生效.BackColor = System.Drawing.Color.White;
			this.txt是否生效.Enabled = false;
			this.txt是否生效.Location = new System.Drawing.Point(88, 150);
			this.txt是否生效.Name = "txt是否生效";
			this.txt是否生效.Size = new System.Drawing.Size(40, 21);
			this.txt是否生效.TabIndex = 36;
			this.txt是否生效.Text = "";
			// 
			// comboBox1
			// 
			this.comboBox1.BackColor = System.Drawing.Color.White;
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Enabled = false;
			this.comboBox1.Location = new System.Drawing.Point(88, 73);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(80, 20);
			this.comboBox1.TabIndex = 35;
			// 
			// btnsave
			// 
			this.btnsave.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
			this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave.Location = new System.Drawing.Point(440, 176);
			this.btnsave.Name = "btnsave";
			this.btnsave.Size = new System.Drawing.Size(66, 30);
			this.btnsave.TabIndex = 36;
			this.btnsave.Text = "保存 &S";
			this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
			// 
			// btncancel
			// 
			this.btncancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
			this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel.Location = new System.Drawing.Point(509, 176);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(66, 30);
			this.btncancel.TabIndex = 37;
			this.btncancel.Text = "放弃 &C ";
			this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// btnadd
			// 
			this.btnadd.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
			this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd.Location = new System.Drawing.Point(233, 176);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(66, 30);
			this.btnadd.TabIndex = 33;
			this.btnadd.Text = "增加 &A";
			this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btndel
			// 
			this.btndel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
			this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel.Location = new System.Drawing.Point(302, 176);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(66, 30);
			this.btndel.TabIndex = 34;
			this.btndel.Text = "删除 &D";
			this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// btnmod
			// 
			this.btnmod.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
			this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod.Location = new System.Drawing.Point(371, 176);
			this.btnmod.Name = "btnmod";
			this.btnmod.Size = new System.Drawing.Size(66, 30);
			this.btnmod.TabIndex = 35;
			this.btnmod.Text = "修改 &E";
			this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
			// 
			// btnshx
			// 
			this.btnshx.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnshx.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnshx.Image = ((System.Drawing.Image)(resources.GetObject("btnshx.Image")));
			this.btnshx.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnshx.Location = new System.Drawing.Point(578, 176);
			this.btnshx.Name = "btnshx";
			this.btnshx.Size = new System.Drawing.Size(66, 30);
			this.btnshx.TabIndex = 38;
			this.btnshx.Text = "生效 &F";
			this.btnshx.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnshx.Click += new System.EventHandler(this.btnshx_Click);
			// 
			// btnquit
			// 
			this.btnquit.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(647, 176);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(66, 30);
			this.btnquit.TabIndex = 39;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Enabled = false;
			this.dateTimePicker1.Location = new System.Drawing.Point(88, 46);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
			this.dateTimePicker1.TabIndex = 2;
			// 
			// txt单据编号
			// 
			this.txt单据编号.BackColor = System.Drawing.Color.White;
			this.txt单据编号.Enabled = false;
			this.txt单据编号.Location = new System.Drawing.Point(88, 20);
			this.txt单据编号.Name = "txt单据编号";
			this.txt单据编号.Size = new System.Drawing.Size(112, 21);
			this.txt单据编号.TabIndex = 1;
			this.txt单据编号.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(18, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "单据编号：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(18, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "领取日期：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(18, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "领取部门：";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(18, 102);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "合计金额：";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(18, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "制单人：";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(18, 154);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "是否生效：";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(18, 180);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "备    注：";
			// 
			// txt合计金额
			// 
			this.txt合计金额.BackColor = System.Drawing.Color.White;
			this.txt合计金额.Enabled = false;
			this.txt合计金额.Location = new System.Drawing.Point(88, 98);
			this.txt合计金额.Name = "txt合计金额";
			this.txt合计金额.Size = new System.Drawing.Size(112, 21);
			this.txt合计金额.TabIndex = 1;
			this.txt合计金额.Text = "";
			// 
			// txt制单人
			// 
			this.txt制单人.BackColor = System.Drawing.Color.White;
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
			this.txt备注.Enabled = false;
			this.txt备注.Location = new System.Drawing.Point(88, 176);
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
			// Form部门领取
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(784, 549);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form部门领取";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "部门领取信息";
			this.Resize += new System.EventHandler(this.Form部门领取_Resize);
			this.Load += new System.EventHandler(this.Form部门领取_Load);
			this.Activated += new System.EventHandler(this.Form部门领取_Activated);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// conn must be set by the caller before the form loads. It stays closed between commands
		/// and is opened only around each one.
		/// </summary>
		private void Form部门领取_Load(object sender, System.EventArgs e)
		{
			//加载部门
			adapter1=new SqlDataAdapter("select * from 部门",conn);
			// Fill opens the closed connection itself and closes it again afterwards, so no
			// explicit Open is needed here.
			adapter1.Fill(da1,"部门");
			DataTable dt1=da1.Tables["部门"];
			// Each department name becomes one item. Because comboBox1 is a drop-down list, a slip
			// can only be given one of these names.
			foreach(DataRow dr in dt1.Rows)
			{
				// Department names fill the list. The same names serve as column names of 数量商品
				// when a slip is confirmed.
				this.comboBox1.Items.AddRange(new object[]{dr["部门名称"].ToString()});
			}

			//控件备用
			this.btncancel.Enabled=false;
			this.btncancel1.Enabled=false;
			this.btnsave.Enabled=false;
			this.btnsave1.Enabled=false;
			this.txt单据编号.Enabled=false;
			this.dateTimePicker1.Enabled=false;
			this.comboBox1.Enabled=false;
			this.txt合计金额.Enabled=false;
			this.txt制单人.Enabled=false;
			this.txt是否生效.Enabled=false;
			this.txt备注.Enabled=false;
			this.txt商品编号.Enabled=false;
			this.txt商品名称.Enabled=false;
			this.txt规格型号.Enabled=false;
			this.txt计量单位.Enabled=false;
			this.txt单价.Enabled=false;
			this.txt数量.Enabled=false;
			this.txt金额.Enabled=false;
			this.txt备注1.Enabled=false;
			this.txt单据编号.Text="";
			txt制单人.Text="";
			this.dateTimePicker1.Text="";
			this.comboBox1.Text="";
			this.txt合计金额.Text="";
			this.txt是否生效.Text="";
			this.txt备注.Text="";
			this.txt商品编号.Text="";
			this.txt商品名称.Text="";
			this.txt规格型号.Text="";
			this.txt计量单位.Text="";
			this.txt单价.Text="";
			this.txt数量.Text="";
			this.txt金额.Text="";
			this.txt备注1.Text="";
			// The connection is opened by hand here. Fill then finds it open and leaves it open
			// until the Close that follows.
			conn.Open();
			adapter=new SqlDataAdapter("SELECT * FROM 领取",conn);
			// Clearing first means that running the load again does not add every slip a second
			// time.
			da.Clear();
			adapter.Fill(da,"领取");
			conn.Close();
			DataTable dt=da.Tables["领取"];
			ListViewItem item;
			// This loop produces the same rows as View1, and each row's 领取日期 must parse as a date.
			foreach(DataRow dr in dt.Rows)
			{
				item=new ListViewItem();
				item.Text=dr["单据编号"].ToString();
				// The date is turned into a string and parsed back, then shown as a short date.
				item.SubItems.Add(Convert.ToDateTime(dr["领取日期"].ToString()).ToShortDateString());
				item.SubItems.Add(dr["领取部门"].ToString());
				item.SubItems.Add(dr["合计金额"].ToString());
				item.SubItems.Add(dr["制单人"].ToString());
				item.SubItems.Add(dr["是否生效"].ToString());		
				item.SubItems.Add(dr["备注"].ToString());
				this.listView1.Items.Add(item);
			}
			//构造SqlDataAdapter对象
			adapter3=new SqlDataAdapter("SELECT * FROM 领取明细  WHERE 单据编号=@单据编号",conn);
			// The parameter value is filled in before each refill. adapter3 is also handed to the
			// product picker and the report form.
			adapter3.SelectCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
			// After binding, the header controls show row 0 of 领取, or nothing if the table is
			// empty.
			DataBinding();
			// Fields are blanked after binding so no slip appears selected until one is clicked in
			// the list.
			this.txt单据编号.Text="";
			this.comboBox1.Text="";
			this.txt合计金额.Text="";
			this.txt制单人.Text="";
			this.txt是否生效.Text="";
			this.txt备注.Text="";
		}

		/// <summary>
		/// Binds each header control to a column of da.领取 and then fetches the shared position
		/// manager.
		/// </summary>
		private void DataBinding()
		{
			// Each property is cleared before it is bound, because adding a second binding to the
			// same property of a control throws.
			this.txt单据编号.DataBindings.Clear();
			this.txt单据编号.DataBindings.Add("Text",da,"领取.单据编号");
			this.dateTimePicker1.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Add("Value",da,"领取.领取日期");
			this.comboBox1.DataBindings.Clear();
			this.comboBox1.DataBindings.Add("Text",da,"领取.领取部门");
			this.txt合计金额.DataBindings.Clear();
			this.txt合计金额.DataBindings.Add("Text",da,"领取.合计金额");
			this.txt制单人.DataBindings.Clear();
			this.txt制单人.DataBindings.Add("Text",da,"领取.制单人");
			this.txt是否生效.DataBindings.Clear();
			this.txt是否生效.DataBindings.Add("Text",da,"领取.是否生效");
			this.txt备注.DataBindings.Clear();
			this.txt备注.DataBindings.Add("Text",da,"领取.备注");
			// Every control above uses the same data source and member, so this one manager moves
			// them all together.
			this.myBind=this.BindingContext[da,"领取"];
		}

		/// <summary>
		/// Binds the eight line controls to da3.领取明细 in the same way as DataBinding. The header
		/// bindings are left as they are.
		/// </summary>
		private void DataBinding1()
		{
			this.txt商品编号.DataBindings.Clear();
			this.txt商品编号.DataBindings.Add("Text",da3,"领取明细.商品编号");
			this.txt商品名称.DataBindings.Clear();
			this.txt商品名称.DataBindings.Add("Text",da3,"领取明细.商品名称");
			this.txt计量单位.DataBindings.Clear();
			this.txt计量单位.DataBindings.Add("Text",da3,"领取明细.计量单位");
			this.txt规格型号.DataBindings.Clear();
			this.txt规格型号.DataBindings.Add("Text",da3,"领取明细.规格型号");
			this.txt单价.DataBindings.Clear();
			this.txt单价.DataBindings.Add("Text",da3,"领取明细.单价");
			this.txt数量.DataBindings.Clear();
			this.txt数量.DataBindings.Add("Text",da3,"领取明细.数量");
			this.txt金额.DataBindings.Clear();
			this.txt金额.DataBindings.Add("Text",da3,"领取明细.金额");
			this.txt备注1.DataBindings.Clear();
			this.txt备注1.DataBindings.Add("Text",da3,"领取明细.备注");
			// Position starts at the first line of whichever slip da3 holds at the time.
			this.myBind1=this.BindingContext[da3,"领取明细"];
		}

		//查看领取记录
		public void View1()
		{
			// Rebuilds listView1 from da.领取. It must run after each refill of da, because the list
			// is not bound and keeps old rows until it is cleared.
			this.listView1.Items.Clear();
			DataTable dt=da.Tables["领取"];
			// Redrawing is suspended while the items are added and resumes at EndUpdate.
			this.listView1.BeginUpdate();
			ListViewItem item;
			foreach(DataRow dr in dt.Rows)
			{
				item=new ListViewItem();
				item.Text=dr["单据编号"].ToString();
				// The date column must hold a value that parses after ToString. A DBNull gives an
				// empty string, and Convert.ToDateTime rejects that.
				item.SubItems.Add(Convert.ToDateTime(dr["领取日期"].ToString()).ToShortDateString());
				item.SubItems.Add(dr["领取部门"].ToString());
				item.SubItems.Add(dr["合计金额"].ToString());
				item.SubItems.Add(dr["制单人"].ToString());
				item.SubItems.Add(dr["是否生效"].ToString());		
				item.SubItems.Add(dr["备注"].ToString());
				this.listView1.Items.Add(item);
			}
			this.listView1.EndUpdate();
		}

		//查看领取表明细
		public void View2()
		{
			// Rebuilds listView2 from whatever rows da3.领取明细 holds at the time. Callers refill da3
			// for the right slip first.
			this.listView2.Items.Clear();
			DataTable dt=da3.Tables["领取明细"];
			this.listView2.BeginUpdate();
			ListViewItem item;
			foreach(DataRow dr in dt.Rows)
			{
				item=new ListViewItem();
				item.Text=dr["商品编号"].ToString();
				item.SubItems.Add(dr["商品名称"].ToString());
				item.SubItems.Add(dr["计量单位"].ToString());
				item.SubItems.Add(dr["规格型号"].ToString());
				item.SubItems.Add(dr["单价"].ToString());
				item.SubItems.Add(dr["数量"].ToString());
				item.SubItems.Add(dr["金额"].ToString());
				item.SubItems.Add(dr["备注"].ToString());
				this.listView2.Items.Add(item);
			}
			this.listView2.EndUpdate();
		}

		#region 单据记录操作
		/// <summary>
		/// Opens a new header for input. The row is written only when btnsave is clicked, and
		/// btncancel puts the bindings back.
		/// </summary>
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			// btnsave1.Enabled marks a line edit in progress and btnsave.Enabled marks a slip edit
			// in progress. Neither side starts while the other is open.
			if(this.btnsave1.Enabled)
			{
				MessageBox.Show("请先完成领取单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// This makes the next btnsave click take the INSERT path.
			bNewRecord=true;
			this.btncancel.Enabled=true;
			this.btnsave.Enabled=true;
			this.btnadd.Enabled=false;			
			this.btnmod.Enabled=false;
			this.btndel.Enabled=false;
			this.btnshx.Enabled=false;
			this.comboBox1.Enabled=true;
			this.txt备注.Enabled=true;
			// Bindings are dropped before the fields are blanked, so the new slip's values go into
			// free controls and not into the currently bound 领取 row.
			this.txt单据编号.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Clear();
			this.comboBox1.DataBindings.Clear();
			this.txt合计金额.DataBindings.Clear();
			this.txt制单人.DataBindings.Clear();
			this.txt是否生效.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();
			this.txt单据编号.Text="";
			this.comboBox1.Text="";
			// Only the date part of this value is stored by the INSERT.
			this.dateTimePicker1.Value=System.DateTime.Now;
			// These defaults are for display only. The INSERT writes '0.00' and '否' itself.
			this.txt合计金额.Text="0.00";
			this.txt制单人.Text=this.ID;
			this.txt是否生效.Text="否"; 
			this.txt备注.Text="";
			this.comboBox1.Focus();
			// Until the slip is saved it has no number, so the lower group shows a plain caption.
			this.groupBox2.Text="单据明细";
		}

		/// <summary>
		/// Opens the selected slip's department and remark for editing. The remaining fields stay
		/// bound and read-only.
		/// </summary>
		private void btnmod_Click(object sender, System.EventArgs e)
		{
			if(this.btnsave1.Enabled)
			{
				MessageBox.Show("请先完成领取单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// An empty number means no slip is selected, for example right after Load or a delete,
			// which blank the fields.
			if(this.txt单据编号.Text=="")
			{
				MessageBox.Show("请先选择要修改的领取单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// 是否生效 holds 是 or 否. Confirmed slips cannot be changed or deleted.
			if(this.txt是否生效.Text=="是")
			{
				MessageBox.Show("已经生效的单据不能修改！","提示提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// This makes the next btnsave click take the UPDATE path.
			bNewRecord=false;
			this.btncancel.Enabled=true;
			this.btnsave.Enabled=true;
			this.btnadd.Enabled=false;			
			this.btnmod.Enabled=false;
			this.btndel.Enabled=false;
			this.btnshx.Enabled=false;
			this.comboBox1.Enabled=true;
			this.txt备注.Enabled=true;
			// Only department and remark are editable on an existing slip, so only their bindings
			// are dropped. The UPDATE writes only these two.
			this.comboBox1.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();
			this.comboBox1.Focus();
		}
            
		/// <summary>
		/// Ends an add or a modify without writing anything. It rebinds every header control, so
		/// values typed into unbound fields are replaced by the stored row's values.
		/// </summary>
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			// All four header action buttons are switched back on, and save and cancel are
			// switched off. This also clears the open-edit flag that btnsave.Enabled represents.
			this.btncancel.Enabled=false;
			this.btnsave.Enabled=false;
			this.btnadd.Enabled=true;
			this.btnmod.Enabled=true;
			this.btndel.Enabled=true;
			this.btnshx.Enabled=true;
			// The position is saved before rebinding and restored after, so cancelling returns to
			// the same slip showing its stored values.
			nowPosition=this.myBind.Position;
			DataBinding();
			this.myBind.Position=nowPosition;
			// These disable calls only apply after an add or a modify, since Load and the save
			// paths disable the same fields.
			this.txt单据编号.Enabled=false;
			this.dateTimePicker1.Enabled=false;
			this.comboBox1.Enabled=false;
			this.txt合计金额.Enabled=false;
			this.txt制单人.Enabled=false;
			this.txt是否生效.Enabled=false;
			this.txt备注.Enabled=false;
		}
        
		/// <summary>
		/// Deletes the selected slip and its lines after the checks and a confirmation. It then
		/// blanks the header fields so that no slip is left selected.
		/// </summary>
		private void btndel_Click(object sender, System.EventArgs e)
		{
			// A line edit in progress blocks the delete, as it does every other header action.
			if(this.btnsave1.Enabled)
			{
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(this.txt单据编号.Text=="")
			{
				MessageBox.Show("请先选择要删除的单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(this.txt是否生效.Text=="是")
			{
				MessageBox.Show("已经生效的单据不能删除！","提示提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// A failure in any step inside lands in the catch below. Steps that already ran are
			// not undone.
			try
			{
				if(MessageBox.Show("确实要删除该领取单据吗？","删除确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
				{
					string sql="DELETE FROM 领取 WHERE 单据编号=@单据编号";
					//删除单据明细
					string sql1="DELETE FROM 领取明细 WHERE 单据编号=@单据编号";
					// CreateCommand ties the command to conn, so no separate Connection assignment
					// is needed.
					SqlCommand cmd=conn.CreateCommand();
					cmd.CommandText=sql;
					// The same command and parameter serve both deletes: the header first, then
					// its lines.
					cmd.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
					//删除单据明细
					cmd.CommandText=sql1;
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
					//修改ADO中记录
					da.Tables["领取"].Rows[myBind.Position].Delete();
					//更新ADO中数据源
					da.AcceptChanges();
					MessageBox.Show("领取单据删除成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					// The table is cleared and refilled from the server anyway, so the local
					// delete above only changes rows that are about to be replaced.
					da.Clear();
					adapter.Fill(da,"领取");
					// The lines refill uses adapter3's current parameter. If that is still the
					// deleted slip, the line list comes back empty.
					da3.Clear();
					adapter3.Fill(da3,"领取明细");
					// The bindings are dropped so that the blanked fields are not attached to
					// whatever row the refill put at the current position.
					this.txt单据编号.DataBindings.Clear();
					this.dateTimePicker1.DataBindings.Clear();
					this.comboBox1.DataBindings.Clear();
					this.txt合计金额.DataBindings.Clear();
					this.txt制单人.DataBindings.Clear();
					this.txt是否生效.DataBindings.Clear();
					this.txt备注.DataBindings.Clear();
					this.txt单据编号.Text="";
					this.comboBox1.Text="";
					this.txt合计金额.Text="";
					this.txt制单人.Text="";
					this.txt是否生效.Text="";
					this.txt备注.Text="";
					// With no slip selected, the lower group's caption loses the number.
					this.groupBox2.Text="单据编号";
					View1();
					View2();
					//添加系统日志
					string sql2="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
					SqlCommand cmd1;
					cmd1=new SqlCommand();
					cmd1.CommandText=sql2;
					cmd1.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
					cmd1.Parameters.Add(new SqlParameter("@系统日志","删除部门领取单据。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
					cmd1.Connection=conn;
					conn.Open();
					cmd1.ExecuteNonQuery();
					conn.Close();
				}
			}
			catch
			{		
				MessageBox.Show("删除领取记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// The connection is closed only if a failure left it open.
				if(conn.State==ConnectionState.Open)
					conn.Close();
			}
		}
		
		/// <summary>
		/// Works out the next slip number, then inserts a new header or updates the department and
		/// remark of an existing one. The choice depends on bNewRecord.
		/// </summary>
		private void btnsave_Click(object sender, System.EventArgs e)
		{
			//求一个单据编号
			string i="",m,djbh="";
			// j is the next sequence number and k is how many leading zeros it needs.
			int j,k;
			conn.Open();
			// A new adapter and parameter are built on every click. Each fill of da2 therefore
			// starts from a fresh command.
			this.adapter2=new SqlDataAdapter("SELECT * FROM 领取 WHERE 单据编号 LIKE @单据编号",conn);
			this.adapter2.SelectCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));			
			// The LIKE pattern matches every number issued today: "LH", today's yyyyMMdd, then
			// "%". An empty result starts the day at 0001.
			this.adapter2.SelectCommand.Parameters[0].Value="LH"+DateTime.Now.ToString("yyyyMMdd")+"%";
			da2.Clear();
			// The connection was opened just above, so Fill leaves it open until the Close that
			// follows.
			adapter2.Fill(da2,"领取");
			conn.Close();
			DataTable dt4=da2.Tables["领取"];
			int temp=0;
			// The loop only counts the rows. temp is zero exactly when no slip has yet used
			// today's prefix.
			foreach(DataRow dr4 in dt4.Rows)
			{
				m=dr4["单据编号"].ToString();
				temp++;
			}
			//当天没有单据时从0001开始，否则取最后一张单据的序号加一
			if(temp==0) 
				i="LH"+DateTime.Now.ToString("yyyyMMdd")+"0001";			
			else if(temp>0)
			{
				// i ends as the number of the last row the query returns, and that row's sequence
				// is the one incremented.
				foreach(DataRow dr4 in dt4.Rows)				
					i=dr4["单据编号"].ToString();
				// The slip number is "LH", eight date digits, then a four-digit sequence, so the
				// sequence starts at index 10. If the last number ends 0007, j is 8, k is 3 and
				// the new number ends 0008. After 9999, k goes negative, no zeros are added and
				// the sequence runs to five digits.
				m=i.Substring(10,4);		//由L、h、及yyyymmdd共10位取余
				j=Convert.ToInt32(m)+1;
				k=4-j.ToString().Length;
				for(int n=0;n<k;n++)
					djbh=djbh+"0";
				i="LH"+DateTime.Now.ToString("yyyyMMdd")+djbh+j.ToString();
			}

			// The number is worked out before the department check, so a save refused for a
			// missing department discards it without using it.
			if (bNewRecord)
			{
				//检查必要的字段内容
				if(this.comboBox1.Text=="")
				{
					MessageBox.Show("请选择部门！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.comboBox1.Focus();
					return;
				}

				string sql;
				sql= "INSERT INTO 领取(单据编号,领取日期,领取部门,合计金额,制单人,是否生效,备注) VALUES (";
				// A new slip starts with 合计金额 at 0.00 and 是否生效 at 否. The line save and delete
				// paths keep the total current.
				sql=sql+"@单据编号,@领取日期,@领取部门,'0.00',@制单人,'否',@备注) ";
				SqlCommand cmd1;
				cmd1=new SqlCommand();
				cmd1.CommandText=sql;
				cmd1.Parameters.Add(new SqlParameter("@单据编号",i));
				// The picker's date part is stored. The default is today from btnadd, but the
				// picker is never enabled in this code.
				cmd1.Parameters.Add(new SqlParameter("@领取日期",this.dateTimePicker1.Value.Date));
				cmd1.Parameters.Add(new SqlParameter("@领取部门",this.comboBox1.Text));
				// A null ID is stored as an empty 制单人.
				cmd1.Parameters.Add(new SqlParameter("@制单人",this.ID==null?"":this.ID));
				cmd1.Parameters.Add(new SqlParameter("@备注",this.txt备注.Text));
				cmd1.Connection=conn;
				conn.Open();
				cmd1.ExecuteNonQuery();
				conn.Close();
				// At this point the field is unbound, so this only displays the number assigned.
				// The refill below brings back the stored row.
				this.txt单据编号.Text=i;
				this.groupBox2.Text="单据编号："+i;
				MessageBox.Show("新领取单据添加成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// The refill brings in the new row from the server, and DataBinding then restores
				// the bindings that btnadd dropped.
				da.Clear();
				adapter.Fill(da,"领取");
				DataBinding();
				// The new slip is taken to be the last row of the refill, so the binding moves to
				// the end.
				this.myBind.Position=myBind.Count-1;
				View1();
				//添加系统日志
				string sql2="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
				SqlCommand cmd2;
				cmd2=new SqlCommand();
				cmd2.CommandText=sql2;
				cmd2.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
				cmd2.Parameters.Add(new SqlParameter("@系统日志","添加部门领取单据。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmd2.Connection=conn;
				conn.Open();
				cmd2.ExecuteNonQuery();
				conn.Close();
				btncancel.Enabled=false;
				this.btnsave.Enabled=false;
				this.btnadd.Enabled=true;
				this.btndel.Enabled=true;
				this.btnshx.Enabled=true;
				this.btnmod.Enabled=true;
				this.btnquit.Enabled=true;
				this.txt单据编号.Enabled=false;
				this.dateTimePicker1.Enabled=false;
				this.comboBox1.Enabled=false;
				this.txt合计金额.Enabled=false;
				this.txt制单人.Enabled=false;
				this.txt是否生效.Enabled=false;
				this.txt备注.Enabled=false;
				return;
			}
			else if(!bNewRecord)
			{
				//检查必要的字段内容
				if(this.comboBox1.Text=="")
				{
					MessageBox.Show("请选择部门！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.comboBox1.Focus();
					return;
				}
				// Only the update path is guarded. A failure on the insert path is not caught in
				// this method.
				try
				{
					string sql;
					sql=" UPDATE 领取 SET ";
					sql=sql+" 领取部门=@领取部门, 备注=@备注";
					sql=sql+" WHERE 单据编号=@单据编号";
					SqlCommand cmd3;
					cmd3=new SqlCommand();
					cmd3.CommandText=sql;
					cmd3.Parameters.Add(new SqlParameter("@领取部门",this.comboBox1.Text));
					cmd3.Parameters.Add(new SqlParameter("@备注",this.txt备注.Text));
					cmd3.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					cmd3.Connection=conn;
					conn.Open();
					cmd3.ExecuteNonQuery();
					conn.Close();
					//修改ADO中记录
					nowPosition=myBind.Position;
					da.Tables["领取"].Rows[myBind.Position].BeginEdit();
					da.Tables["领取"].Rows[myBind.Position].EndEdit();
					//更新ADO中数据源
					da.AcceptChanges();						
					MessageBox.Show("领取单据修改成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					da.Clear();
					adapter.Fill(da,"领取");
					// Rebinding reattaches comboBox1 and txt备注, which btnmod had unbound, so they
					// now show the values just stored.
					DataBinding();
					this.myBind.Position=nowPosition;
					View1();
					//添加系统日志
					string sql2="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
					SqlCommand cmd4;
					cmd4=new SqlCommand();
					cmd4.CommandText=sql2;
					cmd4.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
					cmd4.Parameters.Add(new SqlParameter("@系统日志","修改部门领取单据。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
					cmd4.Connection=conn;
					conn.Open();
					cmd4.ExecuteNonQuery();
					conn.Close();
					this.btncancel.Enabled=false;
					this.btnsave.Enabled=false;
					this.btnadd.Enabled=true;
					this.btndel.Enabled=true;
					this.btnshx.Enabled=true;
					this.btnmod.Enabled=true;
					this.btnquit.Enabled=true;
					this.txt单据编号.Enabled=false;
					this.dateTimePicker1.Enabled=false;
					this.comboBox1.Enabled=false;
					this.txt合计金额.Enabled=false;
					this.txt制单人.Enabled=false;
					this.txt是否生效.Enabled=false;
					this.txt备注.Enabled=false;
				}
				catch
				{		
					// The fields stay enabled and btnsave stays on, so the user can correct the
					// input and save again or cancel.
					MessageBox.Show("修改领取单据发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if(conn.State==ConnectionState.Open)
						conn.Close();
				}
			}
		}

        private void btnquit_Click(object sender, System.EventArgs e)
		{
			// The same close also happens on Esc, because the designer sets btnquit as the form's
			// CancelButton.
			this.Close();
		}

		#endregion

		/// <summary>
		/// Confirms a slip. It marks the header and all its lines as 是 and then, for each line,
		/// subtracts the quantity from 数量 and adds it to the department's column in 数量商品.
		/// </summary>
		private void btnshx_Click(object sender, System.EventArgs e)
		{
			if(this.btnsave1.Enabled)
			{
				MessageBox.Show("请先完成单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// The line count is taken with the number shown in the header, which is the selected
			// slip.
			SqlCommand sqlcom=conn.CreateCommand();
			sqlcom.CommandText="SELECT COUNT(*) FROM 领取明细 WHERE 单据编号=@单据编号";
			sqlcom.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
			sqlcom.Parameters[0].Value=this.txt单据编号.Text;
			conn.Open();
			// The count runs before the empty-number check. With no slip selected, the check below
			// returns before the count is used.
			int j=(int)sqlcom.ExecuteScalar();
			conn.Close();
			if(this.txt单据编号.Text=="")
			{
				MessageBox.Show("请先选择要生效的领取单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// A slip with no lines cannot be confirmed.
			if(j==0)
			{
				MessageBox.Show("这是一份空白单据，请先录入明细！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(this.txt是否生效.Text=="是")
			{
				MessageBox.Show("该单据已经生效！","信息提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			if(MessageBox.Show("确实单据生效吗？","生效确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
			{
				//添加系统日志
				string sql5="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
				// The log entry is written before any of the updates, so it is recorded even if a
				// later step fails. This method has no try block.
				SqlCommand cmd5;
				cmd5=new SqlCommand();
				cmd5.CommandText=sql5;
				cmd5.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
				cmd5.Parameters.Add(new SqlParameter("@系统日志","部门领取单据生效。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmd5.Connection=conn;
				conn.Open();
				cmd5.ExecuteNonQuery();
				conn.Close();
				// The department name is used as a column name of 数量商品, so it is bracket-quoted
				// with any ']' doubled. The names come from the 部门 table loaded at startup.
				string sql6="["+this.comboBox1.Text.Replace("]","]]")+"]";
				SqlCommand sql7,sql8;
				sql7=conn.CreateCommand();
				// Stock for the product is reduced by the line quantity. Here 数量 is the column in
				// 数量商品, not the line's own column.
				sql7.CommandText="UPDATE 数量商品 SET 数量=数量-@数量 WHERE 商品编号=@商品编号";
				sql7.Parameters.Add(new SqlParameter("@数量",SqlDbType.Decimal,9,"数量"));
				sql7.Parameters.Add(new SqlParameter("@商品编号",SqlDbType.NVarChar,10,"商品编号"));
				// The department column must exist in 数量商品 for this UPDATE to run. The names it
				// can take come from comboBox1, which is filled from the 部门 table.
				sql8=conn.CreateCommand();
				// Confirming moves each line's quantity out of the 数量 column and into the column
				// named after the slip's department.
				sql8.CommandText="UPDATE 数量商品 SET "+sql6+"="+sql6+"+@数量 WHERE 商品编号=@商品编号";
				sql8.Parameters.Add(new SqlParameter("@数量",SqlDbType.Decimal,9,"数量"));
				sql8.Parameters.Add(new SqlParameter("@商品编号",SqlDbType.NVarChar,10,"商品编号"));						
				// The header and line flags are set to 是 before the stock moves, and each is done
				// with its own open and close.
				string sql1=" UPDATE 领取 SET ";
				sql1=sql1+" 是否生效='";
				sql1=sql1+"是' WHERE 单据编号=@单据编号";

				string sql2=" UPDATE 领取明细 SET ";
				sql2=sql2+" 是否生效='";
				sql2=sql2+"是' WHERE 单据编号=@单据编号";
				SqlCommand cmd1=conn.CreateCommand();
				cmd1.CommandText=sql1;
				cmd1.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
				conn.Open();
				cmd1.ExecuteNonQuery();
				conn.Close();
				// The same command and its @单据编号 parameter are reused for the line table. Only the
				// text changes.
				cmd1.CommandText=sql2;
				conn.Open();
				cmd1.ExecuteNonQuery();
				conn.Close();
				//更新库存
				adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
				da3.Clear();
				adapter3.Fill(da3,"领取明细");
				DataTable dt4=da3.Tables["领取明细"];
				// Each line runs one subtraction and one addition of the same amount. For a line
				// with 数量 5, 数量 drops by 5 and the department column rises by 5.
				foreach(DataRow dr in dt4.Rows)
				{
					sql7.Parameters[0].Value=Convert.ToDecimal(dr["数量"].ToString());
					sql7.Parameters[1].Value=dr["商品编号"].ToString();
					sql8.Parameters[0].Value=Convert.ToDecimal(dr["数量"].ToString());
					sql8.Parameters[1].Value=dr["商品编号"].ToString();
					// Both stock updates for a line run inside one open and close of the
					// connection.
					conn.Open();
					sql7.ExecuteNonQuery();
					sql8.ExecuteNonQuery();
					conn.Close();
				}
				// The position is restored after the refill, so the bound 是否生效 box now shows the
				// stored 是 for the same slip.
				nowPosition=this.myBind.Position;
				da.Clear();
				adapter.Fill(da,"领取");
				myBind.Position=nowPosition;
				View1();
				//已生效的单据不能再改明细
				this.btnadd1.Enabled=false;
				this.btnmod1.Enabled=false;
				this.btndel1.Enabled=false;
			}
		}

		#region 单据明细操作

		/// <summary>
		/// Starts a new line on the selected slip by opening the product picker as a modal dialog.
		/// </summary>
		private void btnadd1_Click(object sender, System.EventArgs e)
		{
			if(this.btnsave.Enabled)
			{
				MessageBox.Show("请先完成领取单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(this.txt单据编号.Text=="")
			{
				MessageBox.Show("请先选择领取单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			//调用选择商品窗体进行选择商品数据
			Form商品选择 b=new Form商品选择();
			// The picker receives the connection, the slip number and adapter3, so it works
			// against the same slip and the same line query as this form.
			b.conn=this.conn;
			b.djbh=this.txt单据编号.Text;
			b.adapter3=this.adapter3;			//用于刷新显示领取单据明细			
			b.linghuo=true;
			b.f3=this ;
			// ShowDialog blocks until the picker closes, so the statements below run only
			// afterwards.
			b.ShowDialog();
			// This is set after the picker closes, whatever happened in it, so the next save or
			// cancel takes the new-line path.
			bNewRecord1=true;
			// Line bindings are dropped so values typed for the new line do not overwrite the line
			// row currently bound.
			this.txt商品编号.DataBindings.Clear();
			this.txt商品名称.DataBindings.Clear();
			this.txt规格型号.DataBindings.Clear();
			this.txt计量单位.DataBindings.Clear();
			this.txt单价.DataBindings.Clear();
			this.txt数量.DataBindings.Clear();
			this.txt金额.DataBindings.Clear();
			this.txt备注1.DataBindings.Clear();
			// Only quantity, amount and remark are blanked. The product, spec, unit and price
			// fields are left holding whatever they held when the picker closed.
			this.txt数量.Text="";
			this.txt金额.Text="";
			this.txt备注1.Text="";										
		}

		/// <summary>
		/// Copies spbh, spmc, ggxh, jldw and cbj into the line fields, so those must be set before
		/// the call. It opens price, quantity and remark for input and switches the line buttons to
		/// save/cancel.
		/// </summary>
		public void spxz()				//从选定的商品资料中获取商品编号和商品名称
		{
			this.txt商品编号.Text=spbh;
			this.txt商品名称.Text=spmc;
			this.txt规格型号.Text=ggxh;
			this.txt计量单位.Text=jldw;
			// The price box is filled from cbj and its text selected, so typing replaces the
			// suggested price.
			this.txt单价.Enabled=true;
			this.txt单价.Text=cbj;
			this.txt单价.Focus();
			this.txt单价.SelectAll();
			this.txt数量.Enabled=true;
			this.txt备注1.Enabled=true;
			// Once btnsave1 is enabled, header actions and list clicks are refused until the line
			// is saved or cancelled.
			this.btnadd1.Enabled=false;
			this.btnmod1.Enabled=false;
			this.btndel1.Enabled=false;
			this.btnsave1.Enabled=true;
			this.btncancel1.Enabled=true;							
		}

		/// <summary>
		/// Deletes the selected line from the slip. It then recomputes the slip's 合计金额 from the
		/// lines that remain and refreshes both lists.
		/// </summary>
		private void btndel1_Click(object sender, System.EventArgs e)
		{
			if(this.btnsave.Enabled)
			{
				MessageBox.Show("请先完成领取单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// The product code comes from the line fields, which listView2_Click binds to the
			// clicked line.
			if(this.txt商品编号.Text=="")
			{
				MessageBox.Show("请先选择要删除的商品记录！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}		
			try
			{
				//添加系统日志
				string sql4="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
				// The log entry is written before the delete itself.
				SqlCommand cmd4;
				cmd4=new SqlCommand();
				cmd4.CommandText=sql4;
				cmd4.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
				cmd4.Parameters.Add(new SqlParameter("@系统日志","删除部门领取单据明细。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmd4.Connection=conn;
				conn.Open();
				cmd4.ExecuteNonQuery();
				conn.Close();
				//删除领取单据明细
				SqlCommand sqlcom=conn.CreateCommand();
				// Every line of this slip with that product code matches, so all such lines are
				// removed together.
				sqlcom.CommandText="DELETE FROM 领取明细 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
				sqlcom.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
				sqlcom.Parameters.Add(new SqlParameter("@商品编号",SqlDbType.NVarChar,10,"商品编号"));
				sqlcom.Parameters[0].Value=this.txt单据编号.Text;
				sqlcom.Parameters[1].Value=this.txt商品编号.Text;
				conn.Open();
				sqlcom.ExecuteNonQuery();
				conn.Close();
				//修改领取记录的合计金额
				SqlCommand sqlcom2=conn.CreateCommand();
				sqlcom2.CommandText="SELECT COUNT(*) FROM 领取明细 WHERE 单据编号=@单据编号";
				sqlcom2.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
				sqlcom2.Parameters[0].Value=this.txt单据编号.Text;
				conn.Open();
				// Counting the remaining lines lets the next query skip reading a SUM that would
				// be DBNull.
				int i=(int)sqlcom2.ExecuteScalar();
				conn.Close();
				decimal hjje;
				SqlCommand sqlcom1=conn.CreateCommand();
				sqlcom1.CommandText="SELECT SUM(金额) FROM 领取明细 WHERE 单据编号=@单据编号";
				sqlcom1.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
				sqlcom1.Parameters[0].Value=this.txt单据编号.Text;
				conn.Open();
				// SUM over no rows gives DBNull, which cannot be cast to decimal. The count taken
				// just before decides whether to read the sum or use zero.
				if(i>0)
					hjje=(decimal)sqlcom1.ExecuteScalar();
				else
					hjje=0;
				conn.Close();
				//更新领取记录的合计金额
				string sql3=" UPDATE 领取 SET ";
				sql3=sql3+" 合计金额=@合计金额";
				sql3=sql3+" WHERE 单据编号=@单据编号";
				SqlCommand cmd3=new SqlCommand();
				cmd3.CommandText=sql3;
				cmd3.Parameters.Add(new SqlParameter("@合计金额",hjje));
				cmd3.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
				cmd3.Connection=conn;
				conn.Open();
				cmd3.ExecuteNonQuery();
				conn.Close();
                // Refilling da3 and da brings both lists up to date with the new line set and
                // total. The slip position is kept.
                this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
				da3.Clear();
				adapter3.Fill(da3,"领取明细");
				View2();
				nowPosition=this.myBind.Position;
				da.Clear();
				adapter.Fill(da,"领取");
				myBind.Position=nowPosition;
				View1();
			}
			catch
			{		
				MessageBox.Show("删除领取商品记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				if(conn.State==ConnectionState.Open)
					conn.Close();
			}
		}

		/// <summary>
		/// Opens the selected line's price, quantity and remark for editing. Product, spec and unit
		/// stay bound and read-only.
		/// </summary>
		private void btnmod1_Click(object sender, System.EventArgs e)
		{
			if(this.btnsave.Enabled)
			{
				MessageBox.Show("请先完成领取单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(this.txt商品编号.Text=="")
			{
				MessageBox.Show("请先选择要修改的商品记录！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// This makes the next btnsave1 or btncancel1 click take its edit-line path.
			bNewRecord1=false;
			this.btncancel1.Enabled=true;
			this.btnsave1.Enabled=true;
			this.btnadd1.Enabled=false;			
			this.btnmod1.Enabled=false;
			this.btndel1.Enabled=false;
			this.txt单价.Enabled=true;
			this.txt数量.Enabled=true;
			this.txt备注1.Enabled=true;
			// Only these three boxes are unbound, so that typing into them does not write into the
			// da3 row until the save.
			this.txt单价.DataBindings.Clear();
			this.txt数量.DataBindings.Clear();
			this.txt备注1.DataBindings.Clear();
			this.txt单价.Focus();
		}
        
		/// <summary>
		/// Validates price and quantity, computes the amount and either inserts a line or updates
		/// one, depending on bNewRecord1. Both paths then store the slip's total again and refresh
		/// both lists.
		/// </summary>
		private void btnsave1_Click(object sender, System.EventArgs e)
		{
			// bl1 and bl2 record whether price and quantity parsed. Parse failures are caught
			// locally and turned into these flags.
			bool bl1=false,bl2=false;
			decimal sl=0,dj=0;
			if (bNewRecord1)
			{
				//检查必要的字段内容
				decimal je;
				// Convert.ToDecimal uses the current culture and throws on empty or non-numeric
				// text. Either case leaves bl1 false.
				try
				{
					 dj=Convert.ToDecimal(this.txt单价.Text);
					 bl1=true;
				}
				catch
				{
					bl1=false;
				}
				try
				{
					sl=Convert.ToDecimal(this.txt数量.Text);
					bl2=true;
				}
				catch
				{
					bl2=false;
				}
				if(!bl1)
				{		
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
					return;
				}
				// A new line accepts a price of zero and refuses only negative prices. Quantity
				// must be above zero.
				if(dj<0)
				{		
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
					return;
				}
				if(!bl2)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
					return;
				}
				if(sl<=0)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
					return;
				}
				// The amount is quantity times price shown to two places. For example, 3 × 1.237 =
				// 3.711 is shown as "3.71".
				je=sl*dj;
				this.txt金额.Text=je.ToString("0.00");
				
				//添加领取明细记录
				string sql1;
				sql1="INSERT INTO 领取明细(单据编号,商品编号,商品名称,计量单位,规格型号,单价,数量,金额,是否生效,备注) VALUES (";
				sql1=sql1+"@单据编号,@商品编号,@商品名称,@计量单位,@规格型号,@单价,@数量,@金额,'否',@备注) ";
				SqlCommand sqlcom1=new SqlCommand();
				sqlcom1.CommandText=sql1;
				// The line is attached to the slip shown in the header, which is the slip selected
				// in listView1.
				sqlcom1.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
				sqlcom1.Parameters.Add(new SqlParameter("@商品编号",this.txt商品编号.Text));
				sqlcom1.Parameters.Add(new SqlParameter("@商品名称",this.txt商品名称.Text));
				sqlcom1.Parameters.Add(new SqlParameter("@计量单位",this.txt计量单位.Text));
				sqlcom1.Parameters.Add(new SqlParameter("@规格型号",this.txt规格型号.Text));
				// Price, quantity and amount go to the server as the text in the boxes, not as the
				// parsed dj and sl. The stored amount is therefore the two-place string set above.
				sqlcom1.Parameters.Add(new SqlParameter("@单价",this.txt单价.Text));
				sqlcom1.Parameters.Add(new SqlParameter("@数量",this.txt数量.Text));
				sqlcom1.Parameters.Add(new SqlParameter("@金额",this.txt金额.Text));
				sqlcom1.Parameters.Add(new SqlParameter("@备注",this.txt备注1.Text));
				sqlcom1.Connection=conn;
				conn.Open();
				sqlcom1.ExecuteNonQuery();
				conn.Close();
				//修改领取记录的合计金额
				SqlCommand sqlcom=conn.CreateCommand();
				// The total is always recomputed on the server from every line's 金额. It is never
				// adjusted by adding the new amount.
				sqlcom.CommandText="SELECT SUM(金额) FROM 领取明细 WHERE 单据编号=@单据编号";
				sqlcom.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
				sqlcom.Parameters[0].Value=this.txt单据编号.Text;
				conn.Open();
				// The line just inserted guarantees at least one row, so SUM here is not DBNull.
				decimal hjje=(decimal)sqlcom.ExecuteScalar();
				conn.Close();
				string sql2=" UPDATE 领取 SET ";
				sql2=sql2+" 合计金额=@合计金额";
				sql2=sql2+" WHERE 单据编号=@单据编号";
				SqlCommand sqlcom2=new SqlCommand();
				sqlcom2.CommandText=sql2;
				sqlcom2.Parameters.Add(new SqlParameter("@合计金额",hjje));
				sqlcom2.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
				sqlcom2.Connection=conn;
				conn.Open();
				sqlcom2.ExecuteNonQuery();
				conn.Close();
				// The line list is reloaded for the current slip, so the inserted row appears in
				// da3 before DataBinding1 rebinds.
				adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
				da3.Clear();
				adapter3.Fill(da3,"领取明细");
				// Rebinding restores the bindings that btnadd1 dropped for the new line.
				DataBinding1();
				// The new line is taken to be the last row of the refill, so the line binding
				// moves to the end.
				this.myBind1.Position=myBind1.Count-1;
				View2();
				// The header refill brings in the new 合计金额 and keeps the same slip selected.
				nowPosition=this.myBind.Position;
				da.Clear();
				adapter.Fill(da,"领取");
				myBind.Position=nowPosition;
				View1();
				//添加系统日志
				string sql3="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
				SqlCommand cmd3;
				cmd3=new SqlCommand();
				cmd3.CommandText=sql3;
				cmd3.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
				cmd3.Parameters.Add(new SqlParameter("@系统日志","添加部门领取单据明细。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmd3.Connection=conn;
				conn.Open();
				cmd3.ExecuteNonQuery();
				conn.Close();
				this.btncancel1.Enabled=false;
				this.btnsave1.Enabled=false;
				this.btnadd1.Enabled=true;
				this.btndel1.Enabled=true;
				this.btnmod1.Enabled=true;
                this.txt商品编号.Enabled=false;
				this.txt商品名称.Enabled=false;
				this.txt规格型号.Enabled=false;
				this.txt计量单位.Enabled=false;
				this.txt单价.Enabled=false;
				this.txt数量.Enabled=false;
				this.txt金额.Enabled=false;
				this.txt备注1.Enabled=false;
				return;
			}
			else if(!bNewRecord1)
			{
				//检查必要的字段内容
				try
				{
					 // This is the same parse as in the new-line branch, using the values now in
					 // the unbound price and quantity boxes.
					 dj=Convert.ToDecimal(this.txt单价.Text);
					 bl1=true;
				}
				catch
				{
					bl1=false;
				}
				try
				{
					sl=Convert.ToDecimal(this.txt数量.Text);
					bl2=true;
				}
				catch
				{
					bl2=false;
				}
				if(!bl1)
				{		
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
					return;
				}
				// When an existing line is edited, a zero price is refused as well.
				if(dj<=0)
				{		
					MessageBox.Show("商品单价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt单价.Focus();
					this.txt单价.SelectAll();
					return;
				}
				if(!bl2)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
					return;
				}
				if(sl<=0)
				{
					MessageBox.Show("商品数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt数量.Focus();
					this.txt数量.SelectAll();
					return;
				}
				// Unlike the new-line branch, failures from here on are caught and reported. The
				// line fields stay open for another try.
				try
				{
					decimal je;
					je=sl*dj;
					this.txt金额.Text=je.ToString("0.00");
					string sql1;
					sql1=" UPDATE 领取明细 SET ";
					// The line is found by slip number and product code. The columns written are
					// 单价, 数量 and 金额.
					sql1=sql1+" 单价=@单价, 数量=@数量, 金额=@金额";
					sql1=sql1+" WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
					SqlCommand sqlcom;
					sqlcom=new SqlCommand();
					sqlcom.CommandText=sql1;
					sqlcom.Parameters.Add(new SqlParameter("@单价",this.txt单价.Text));
					sqlcom.Parameters.Add(new SqlParameter("@数量",this.txt数量.Text));
					sqlcom.Parameters.Add(new SqlParameter("@金额",this.txt金额.Text));
					sqlcom.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					sqlcom.Parameters.Add(new SqlParameter("@商品编号",this.txt商品编号.Text));
					sqlcom.Connection=conn;
					conn.Open();
					sqlcom.ExecuteNonQuery();
					conn.Close();
					// The line position is kept so that, after rebinding, the same line is shown
					// again.
					nowPosition1=myBind1.Position;
					this.DataBinding1();
					this.myBind1.Position=nowPosition1;
					//修改领取记录的合计金额
					SqlCommand sqlcom1=conn.CreateCommand();
					sqlcom1.CommandText="SELECT SUM(金额) FROM 领取明细 WHERE 单据编号=@单据编号";
					sqlcom1.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
					sqlcom1.Parameters[0].Value=this.txt单据编号.Text;
					conn.Open();
					// The updated line still exists, so SUM here is not DBNull.
					decimal hjje=(decimal)sqlcom1.ExecuteScalar();
					conn.Close();
					string sql2=" UPDATE 领取 SET ";
					sql2=sql2+" 合计金额=@合计金额";
					sql2=sql2+" WHERE 单据编号=@单据编号";
					SqlCommand sqlcom2=new SqlCommand();
					sqlcom2.CommandText=sql2;
					sqlcom2.Parameters.Add(new SqlParameter("@合计金额",hjje));
					sqlcom2.Parameters.Add(new SqlParameter("@单据编号",this.txt单据编号.Text));
					sqlcom2.Connection=conn;
					conn.Open();
					sqlcom2.ExecuteNonQuery();
					conn.Close();
					// The lines are reloaded for the current slip so listView2 shows the new
					// amount.
					adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
					da3.Clear();
					adapter3.Fill(da3,"领取明细");
					View2();
					nowPosition=this.myBind.Position;
					da.Clear();
					adapter.Fill(da,"领取");
					myBind.Position=nowPosition;
					View1();
					//添加系统日志
					string sql3="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
					SqlCommand cmd3;
					cmd3=new SqlCommand();
					cmd3.CommandText=sql3;
					cmd3.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
					cmd3.Parameters.Add(new SqlParameter("@系统日志","修改部门领取单据明细。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
					cmd3.Connection=conn;
					conn.Open();
					cmd3.ExecuteNonQuery();
					conn.Close();
					this.btncancel1.Enabled=false;
					this.btnsave1.Enabled=false;
					this.btnadd1.Enabled=true;
					this.btndel1.Enabled=true;
					this.btnmod1.Enabled=true;
					this.txt商品编号.Enabled=false;
					this.txt商品名称.Enabled=false;
					this.txt规格型号.Enabled=false;
					this.txt计量单位.Enabled=false;
					this.txt单价.Enabled=false;
					this.txt数量.Enabled=false;
					this.txt金额.Enabled=false;
					this.txt备注1.Enabled=false;
				}
				catch
				{		
					// The connection is closed only if a failure left it open.
					MessageBox.Show("修改领取商品发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if(conn.State==ConnectionState.Open)
						conn.Close();
				}
			}
		}

		/// <summary>
		/// Ends a line add or line edit without saving. The branch taken depends on bNewRecord1.
		/// </summary>
		private void btncancel1_Click(object sender, System.EventArgs e)
		{            
			if(!bNewRecord1)
			{
				this.btncancel1.Enabled=false;
				this.btnsave1.Enabled=false;
				this.btnadd1.Enabled=true;
				this.btnmod1.Enabled=true;
				this.btndel1.Enabled=true;
				// Rebinding discards edits typed into the unbound price, quantity and remark
				// boxes. The saved position keeps the same line selected.
				nowPosition1=this.myBind1.Position;
				DataBinding1();
				this.myBind1.Position=nowPosition1;
				this.txt商品编号.Enabled=false;
				this.txt商品名称.Enabled=false;
				this.txt规格型号.Enabled=false;
				this.txt计量单位.Enabled=false;
				this.txt单价.Enabled=false;
				this.txt数量.Enabled=false;
				this.txt金额.Enabled=false;
				this.txt备注1.Enabled=false;
			}
			else if(bNewRecord1)
			{
				// On a cancelled new line the fields are only blanked. They stay unbound until the
				// next listView2 click or line save calls DataBinding1.
				this.btncancel1.Enabled=false;
				this.btnsave1.Enabled=false;
				this.btnadd1.Enabled=true;
				this.btnmod1.Enabled=true;
				this.btndel1.Enabled=true;
				this.txt商品编号.Enabled=false;
				this.txt商品名称.Enabled=false;
				this.txt规格型号.Enabled=false;
				this.txt计量单位.Enabled=false;
				this.txt单价.Enabled=false;
				this.txt数量.Enabled=false;
				this.txt金额.Enabled=false;
				this.txt备注1.Enabled=false;	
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
             		
		/// <summary>
		/// Selects a slip from the list. It moves the header binding to that slip, loads its lines
		/// into da3 and listView2, and sets the line buttons from its confirmed state.
		/// </summary>
		private void listView1_Click(object sender, System.EventArgs e)
		{
			// A click during a line edit is refused with a message.
			if(this.btnsave1.Enabled)
			{
				MessageBox.Show("请先完成领取单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			// During a header edit the click is ignored without a message, so the edited fields
			// keep their values.
			if(this.btnsave.Enabled)			//如果没有点击放弃按钮
				return ;
			// Rebinding first restores any header bindings that were dropped, so the walk below
			// compares against bound values.
			this.DataBinding();
			// The binding is walked from row 0 until the bound 单据编号 equals the clicked item's
			// text. This finds the slip whatever the list's sort order, since listView1 sorts
			// ascending while the table keeps query order. If nothing matches, the position is
			// left on the last row.
			this.myBind.Position=0;
			int i=this.BindingContext[da,"领取"].Count;
			for(int j=0;j<i;j++)
			{	
				if(this.listView1.SelectedItems[0].Text==this.txt单据编号.Text)
				{
					this.groupBox2.Text="单据编号："+this.txt单据编号.Text;
					break;
				}
				this.myBind.Position=this.myBind.Position+1;				
			}
			// The number the walk found becomes adapter3's parameter, and later line saves,
			// deletes and confirms reuse it.
			adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
			da3.Clear();
			adapter3.Fill(da3,"领取明细");		
			View2();			
            this.txt商品编号.Enabled=false;
            this.txt商品名称.Enabled=false;
            this.txt规格型号.Enabled=false;
            this.txt计量单位.Enabled=false;
            this.txt单价.Enabled=false;
            this.txt数量.Enabled=false;
            this.txt金额.Enabled=false;
            this.txt备注1.Enabled=false;
			// The line controls are bound to the first line of the newly loaded slip, or to
			// nothing if it has no lines.
			DataBinding1();
			// Confirmed slips lock their lines. Any value other than 是 or 否 leaves the line
			// buttons as they were.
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
		#endregion
		/// <summary>
		/// When Enter is pressed in the price box, focus moves to the quantity box with its text
		/// selected, ready to be overwritten.
		/// </summary>
		private void txt单价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.Enter)
			{
				// Setting Handled stops Enter from being processed further by the text box.
				e.Handled=true;			
                this.txt数量.Focus();
				this.txt数量.SelectAll();
			}
			// This calls the form's own OnKeyDown, which raises the form's KeyDown event with the
			// same arguments.
			base.OnKeyDown(e);
		}

		/// <summary>
		/// When Enter is pressed in the quantity box, focus moves to the remark box and the amount
		/// box shows a preview of price times quantity.
		/// </summary>
		private void txt数量_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.Enter)
			{
				e.Handled=true;	
				this.txt备注1.Focus();
				// If either box does not parse, a warning is shown, focus goes back to quantity
				// and the amount box keeps its old text.
				try
				{
					decimal je;
					je=Convert.ToDecimal(this.txt单价.Text)*Convert.ToDecimal(this.txt数量.Text);
					// The preview amount is unformatted. For example, 3 × 1.237 shows "3.711"
					// until saving rewrites it to two places.
					this.txt金额.Text=je.ToString();
				}
				catch
				{					
					MessageBox.Show("商品单价或数量输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					this.txt数量.Focus();
				}
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// When Enter is pressed in the remark box, focus moves to btnsave1. A further Enter then
		/// clicks that button.
		/// </summary>
		private void txt备注1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==System.Windows.Forms.Keys.Enter)
			{
				e.Handled=true;
				this.btnsave1.Focus();
			}
			base.OnKeyDown(e);
		
		}

		/// <summary>
		/// Logs the action and opens the report form for the selected slip. This is refused during
		/// an open edit or for a slip with no lines.
		/// </summary>
		private void btnprint_Click(object sender, System.EventArgs e)
		{
			SqlCommand sqlcom=conn.CreateCommand();
			sqlcom.CommandText="SELECT COUNT(*) FROM 领取明细 WHERE 单据编号=@单据编号";
			sqlcom.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
			sqlcom.Parameters[0].Value=this.txt单据编号.Text;
			conn.Open();
			// The count is taken before the other checks. An empty slip number is caught below
			// before the count is used.
			int i=(int)sqlcom.ExecuteScalar();
			conn.Close();
			// Header and line edits in progress are checked first. Each produces its own message.
			if(this.btnsave.Enabled)
			{
				MessageBox.Show("请先完成领取单据操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(this.btnsave1.Enabled)
			{
				MessageBox.Show("请先完成领取单据明细操作！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(this.txt单据编号.Text=="")
			{
				MessageBox.Show("请先选择要打印的领取单据！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			if(i==0)
			{
				MessageBox.Show("这是一份空白单据，无法打印！","信息提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			
			//添加系统日志
			string sql5="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
			// The log entry is written before the report form is shown.
			SqlCommand cmd5;
			cmd5=new SqlCommand();
			cmd5.CommandText=sql5;
			cmd5.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
			cmd5.Parameters.Add(new SqlParameter("@系统日志","打印部门领取单据。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
			cmd5.Connection=conn;
			conn.Open();
			cmd5.ExecuteNonQuery();
			conn.Close();
			//进行报表预览
			Form报表领取单据 f=new Form报表领取单据();
			// The report form is given the shared connection, so it works on the same database as
			// this form.
			f.conn=this.conn;
			// The report receives adapter3, set to this slip, and the slip number. A slip with no
			// lines does not reach this point.
			this.adapter3.SelectCommand.Parameters[0].Value=this.txt单据编号.Text;
			f.adapter=this.adapter3;
			f.djbh=this.txt单据编号.Text;
			// The value in gsmc is passed on unchanged. Nothing else in this form uses it.
			f.gsmc=gsmc;
			f.ShowDialog();
		}

		/// <summary>
		/// Selects a line from listView2 by moving the line binding to the clicked product.
		/// </summary>
		private void listView2_Click(object sender, System.EventArgs e)
		{
			// During a line edit the click is ignored without a message, so the fields being
			// edited keep their values.
			if(this.btnsave1.Enabled)			//如果没有点击放弃按钮
				return ;
			this.DataBinding1();
			// This is the same walk as for slips, matching on 商品编号, so two lines with the same
			// product code stop at the first.
			this.myBind1.Position=0;
			int i=this.BindingContext[da3,"领取明细"].Count;
			for(int j=0;j<i;j++)
			{	
				if(this.listView2.SelectedItems[0].Text==this.txt商品编号.Text)
					break;
				this.myBind1.Position=this.myBind1.Position+1;				
			}
			// Focus goes to the price box, although that box is only enabled while a line is being
			// added or edited.
			this.txt单价.Focus();
		}

		/// <summary>
		/// Every time the form is activated, it tries to focus the quantity box. While that box is
		/// disabled, Focus has no effect.
		/// </summary>
		private void Form部门领取_Activated(object sender, System.EventArgs e)
		{
			this.txt数量.Focus();
		}

		#region 调整窗体与控件的自动适应控制

		/// <summary>
		/// Lays out the two group boxes to fill the form, then scales every list column by how much
		/// listView1's width changed since the last resize.
		/// </summary>
		private void Form部门领取_Resize(object sender, System.EventArgs e)
		{
			this.groupBox1.Left=30;
			this.groupBox1.Top=30;
			// Each group box takes about half the form height, with 30-pixel margins.
			this.groupBox1.Height=this.Height/2-70;
			this.groupBox1.Width=this.Width-60;

			this.groupBox2.Left=30;
			this.groupBox2.Top=this.groupBox1.Top+this.groupBox1.Height+30;
			// For a form 600 pixels high, groupBox1 is 230 high, groupBox2 starts at 30+230+30=290
			// and is 260 high.
			this.groupBox2.Height=this.Height/2-40;
			this.groupBox2.Width=this.Width-60;
			// A zero width is skipped, so the ratio is never zero and tempwidth never becomes a
			// zero divisor.
			if(this.listView1.Width!=0)
			{					
				// Columns scale by the ratio of the new list width to the width last seen.
				// Starting from 480, a list grown to 600 gives 1.25, and an 80-wide column becomes
				// 100. listView2 uses listView1's ratio.
				decimal w=Convert.ToDecimal(this.listView1.Width)/Convert.ToDecimal(tempwidth);
				// Convert.ToInt32 rounds a decimal to the nearest even integer at .5. For example,
				// an 80-wide column at a ratio of 1.03125 gives 82.5 and becomes 82, so small
				// errors can build up over many resizes.
				this.listView1.Columns[0].Width=Convert.ToInt32(this.listView1.Columns[0].Width*w);
				this.listView1.Columns[1].Width=Convert.ToInt32(this.listView1.Columns[1].Width*w);
				this.listView1.Columns[2].Width=Convert.ToInt32(this.listView1.Columns[2].Width*w);
				this.listView1.Columns[3].Width=Convert.ToInt32(this.listView1.Columns[3].Width*w);
				this.listView1.Columns[4].Width=Convert.ToInt32(this.listView1.Columns[4].Width*w);
				this.listView1.Columns[5].Width=Convert.ToInt32(this.listView1.Columns[5].Width*w);
				this.listView1.Columns[6].Width=Convert.ToInt32(this.listView1.Columns[6].Width*w);
				this.listView2.Columns[0].Width=Convert.ToInt32(this.listView2.Columns[0].Width*w);
				this.listView2.Columns[1].Width=Convert.ToInt32(this.listView2.Columns[1].Width*w);
				this.listView2.Columns[2].Width=Convert.ToInt32(this.listView2.Columns[2].Width*w);
				this.listView2.Columns[3].Width=Convert.ToInt32(this.listView2.Columns[3].Width*w);
				this.listView2.Columns[4].Width=Convert.ToInt32(this.listView2.Columns[4].Width*w);
				this.listView2.Columns[5].Width=Convert.ToInt32(this.listView2.Columns[5].Width*w);
				this.listView2.Columns[6].Width=Convert.ToInt32(this.listView2.Columns[6].Width*w);
				this.listView2.Columns[7].Width=Convert.ToInt32(this.listView2.Columns[7].Width*w);
				// This width becomes the base for the next resize.
				tempwidth=this.listView1.Width;
			}		
        }

		#endregion
	}
}
