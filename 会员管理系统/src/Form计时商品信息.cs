/*
 * Edits the time-billed items kept in 数量商品. On load, the category names go into a drop-down list,
 * the items are read into da1, and the entry fields and grid are bound to da1 through myBind. Add,
 * edit and delete run their own parameterized SQL against conn, then refill da1 and rebind so the
 * fields and grid show the stored data. The buttons switch between a browse state and an edit
 * state, and bNewRecord, set by the add or edit button, decides which branch save takes. conn is
 * shared by every handler and is opened and closed around each command, so it has to be closed
 * whenever a handler starts. Search runs in a separate dialog, which fills adapter3 and calls back
 * into spfind.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace 会员管理系统
{
	/// <summary>
	/// Maintains time-billed items in 数量商品, with codes built from the category code plus a
	/// four-digit sequence. Every add, edit, delete and browse is logged to 系统日志.
	/// </summary>
	public class Form计时商品信息 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.Button btnfind;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txt会员价;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txt规格;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txt备注;
		private System.Windows.Forms.ComboBox com品项类别;
		private System.Windows.Forms.TextBox txt品项编号;
		private System.Windows.Forms.TextBox txt品项名称;
		private System.Windows.Forms.TextBox txt正常售价;
		private System.Windows.Forms.ComboBox com计量单位;
		private System.Windows.Forms.TextBox txt钟长度;
		/// <summary>
		/// Reads the 计时商品 categories into da. The category table stays loaded, so save can turn a
		/// category name into its code.
		/// </summary>
		public SqlDataAdapter adapter;
		/// <summary>
		/// Reads the eleven item columns of every 计时商品 row into da1. Its Fill is the only source
		/// for the grid in browse mode and for the bound fields.
		/// </summary>
		public SqlDataAdapter adapter1;
		public SqlDataAdapter adapter2;
		/// <summary>
		/// Set by the search form before it calls spfind.
		/// </summary>
		public SqlDataAdapter adapter3;
		/// <summary>
		/// Currency manager for da1's 数量商品 table. Setting its Position changes which row every
		/// bound field shows.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;
		/// <summary>
		/// Chooses the insert or the update path in btnsave_Click.
		/// </summary>
		public bool bNewRecord =false;
		/// <summary>
		/// Operator name written into every log entry.
		/// </summary>
		public string ID;
		/// <summary>
		/// Shared by this form and the dialogs it opens. Each handler opens it just before a
		/// command and closes it after.
		/// </summary>
		public SqlConnection conn;
		/// <summary>
		/// Holds the full item list that the fields are bound to, even while the grid is showing
		/// search results.
		/// </summary>
		private DataSet da1;
		/// <summary>
		/// Scratch table holding the rows of one category, used only to number a new item.
		/// </summary>
		private DataSet da2;
		/// <summary>
		/// Holds the search result that spfind shows in the grid.
		/// </summary>
		private DataSet da3;
		/// <summary>
		/// Holds the category rows filled on load.
		/// </summary>
		private DataSet da;
		/// <summary>
		/// Keeps a row position across a refill and rebind, so the same row can be made current
		/// again.
		/// </summary>
		public int nowPosition;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox com库存管理;
		private System.Windows.Forms.Button btnlook;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txt别名;
	
	private System.ComponentModel.Container components = null;
		public Form计时商品信息()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the controls. The entry fields start disabled, which is browse mode. com计量单位
		/// offers 小时 and 钟, and com库存管理 offers 是 and 否. btnquit is also the CancelButton, so Esc
		/// closes the form while btnquit is enabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form计时商品信息));
			this.com品项类别 = new System.Windows.Forms.ComboBox();
			this.txt品项编号 = new System.Windows.Forms.TextBox();
			this.btnsave = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.btnadd = new System.Windows.Forms.Button();
			this.btndel = new System.Windows.Forms.Button();
			this.btnmod = new System.Windows.Forms.Button();
			this.btnfind = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txt品项名称 = new System.Windows.Forms.TextBox();
			this.txt正常售价 = new System.Windows.Forms.TextBox();
			this.txt会员价 = new System.Windows.Forms.TextBox();
			this.com计量单位 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txt钟长度 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txt规格 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txt备注 = new System.Windows.Forms.TextBox();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			this.da2 = new System.Data.DataSet();
			this.da3 = new System.Data.DataSet();
			this.com库存管理 = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.btnlook = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.txt别名 = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).BeginInit();
			this.SuspendLayout();
			// 
			// com品项类别
			// 
			this.com品项类别.BackColor = System.Drawing.Color.White;
			this.com品项类别.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com品项类别.Location = new System.Drawing.Point(106, 24);
			this.com品项类别.Name = "com品项类别";
			this.com品项类别.Size = new System.Drawing.Size(112, 20);
			this.com品项类别.TabIndex = 64;
			this.com品项类别.KeyDown += new System.Windows.Forms.KeyEventHandler(this.com品项类别_KeyDown);
			this.com品项类别.SelectedIndexChanged += new System.EventHandler(this.com品项类别_SelectedIndexChanged);
			// 
			// txt品项编号
			// 
			this.txt品项编号.BackColor = System.Drawing.Color.White;
			this.txt品项编号.Enabled = false;
			this.txt品项编号.Location = new System.Drawing.Point(106, 55);
			this.txt品项编号.Name = "txt品项编号";
			this.txt品项编号.Size = new System.Drawing.Size(112, 21);
			this.txt品项编号.TabIndex = 61;
			this.txt品项编号.Text = "";
			// 
			// btnsave
			// 
			this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
			this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave.Location = new System.Drawing.Point(16, 408);
			this.btnsave.Name = "btnsave";
			this.btnsave.Size = new System.Drawing.Size(68, 30);
			this.btnsave.TabIndex = 57;
			this.btnsave.Text = "保存 &S";
			this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
			// 
			// btncancel
			// 
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
			this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel.Location = new System.Drawing.Point(223, 376);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(68, 30);
			this.btncancel.TabIndex = 56;
			this.btncancel.Text = "放弃 &C ";
			this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// btnadd
			// 
			this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
			this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd.Location = new System.Drawing.Point(16, 376);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(68, 30);
			this.btnadd.TabIndex = 53;
			this.btnadd.Text = "增加 &A";
			this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btndel
			// 
			this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
			this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel.Location = new System.Drawing.Point(85, 376);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(68, 30);
			this.btndel.TabIndex = 54;
			this.btndel.Text = "删除 &D";
			this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// btnmod
			// 
			this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
			this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod.Location = new System.Drawing.Point(154, 376);
			this.btnmod.Name = "btnmod";
			this.btnmod.Size = new System.Drawing.Size(68, 30);
			this.btnmod.TabIndex = 55;
			this.btnmod.Text = "修改 &E";
			this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
			// 
			// btnfind
			// 
			this.btnfind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnfind.Image = ((System.Drawing.Image)(resources.GetObject("btnfind.Image")));
			this.btnfind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfind.Location = new System.Drawing.Point(85, 408);
			this.btnfind.Name = "btnfind";
			this.btnfind.Size = new System.Drawing.Size(68, 30);
			this.btnfind.TabIndex = 58;
			this.btnfind.Text = "查找 &F";
			this.btnfind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnfind.Click += new System.EventHandler(this.btnfind_Click);
			// 
			// btnquit
			// 
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(223, 408);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(68, 30);
			this.btnquit.TabIndex = 60;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(304, 22);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(384, 418);
			this.dataGrid1.TabIndex = 61;
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(25, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 40;
			this.label1.Text = "品项类别：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(25, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 41;
			this.label2.Text = "品项编号：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(25, 91);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 38;
			this.label3.Text = "品项名称：";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(25, 153);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 45;
			this.label6.Text = "计量单位：";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(25, 215);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 46;
			this.label7.Text = "正常售价：";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(25, 246);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 43;
			this.label8.Text = "会员售价：";
			// 
			// txt品项名称
			// 
			this.txt品项名称.BackColor = System.Drawing.Color.White;
			this.txt品项名称.Enabled = false;
			this.txt品项名称.Location = new System.Drawing.Point(106, 85);
			this.txt品项名称.Name = "txt品项名称";
			this.txt品项名称.Size = new System.Drawing.Size(112, 21);
			this.txt品项名称.TabIndex = 62;
			this.txt品项名称.Text = "";
			this.txt品项名称.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt品项名称_KeyDown);
			// 
			// txt正常售价
			// 
			this.txt正常售价.BackColor = System.Drawing.Color.White;
			this.txt正常售价.Enabled = false;
			this.txt正常售价.Location = new System.Drawing.Point(106, 209);
			this.txt正常售价.Name = "txt正常售价";
			this.txt正常售价.Size = new System.Drawing.Size(64, 21);
			this.txt正常售价.TabIndex = 56;
			this.txt正常售价.Text = "";
			this.txt正常售价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt正常售价_KeyDown);
			// 
			// txt会员价
			// 
			this.txt会员价.BackColor = System.Drawing.Color.White;
			this.txt会员价.Enabled = false;
			this.txt会员价.Location = new System.Drawing.Point(106, 240);
			this.txt会员价.Name = "txt会员价";
			this.txt会员价.Size = new System.Drawing.Size(64, 21);
			this.txt会员价.TabIndex = 59;
			this.txt会员价.Text = "";
			this.txt会员价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt会员价_KeyDown);
			// 
			// com计量单位
			// 
			this.com计量单位.BackColor = System.Drawing.Color.White;
			this.com计量单位.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com计量单位.Items.AddRange(new object[] {
															 "小时",
															 "钟"});
			this.com计量单位.Location = new System.Drawing.Point(106, 146);
			this.com计量单位.Name = "com计量单位";
			this.com计量单位.Size = new System.Drawing.Size(67, 20);
			this.com计量单位.TabIndex = 64;
			this.com计量单位.SelectedIndexChanged += new System.EventHandler(this.com计量单位_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(25, 184);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 45;
			this.label4.Text = "钟长度：";
			// 
			// txt钟长度
			// 
			this.txt钟长度.BackColor = System.Drawing.Color.White;
			this.txt钟长度.Enabled = false;
			this.txt钟长度.Location = new System.Drawing.Point(106, 176);
			this.txt钟长度.Name = "txt钟长度";
			this.txt钟长度.Size = new System.Drawing.Size(64, 21);
			this.txt钟长度.TabIndex = 56;
			this.txt钟长度.Text = "";
			this.txt钟长度.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt钟长度_KeyDown);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(178, 180);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.TabIndex = 45;
			this.label5.Text = "分钟";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(25, 122);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 65;
			this.label9.Text = "规    格：";
			// 
			// txt规格
			// 
			this.txt规格.BackColor = System.Drawing.Color.White;
			this.txt规格.Enabled = false;
			this.txt规格.Location = new System.Drawing.Point(106, 115);
			this.txt规格.Name = "txt规格";
			this.txt规格.Size = new System.Drawing.Size(112, 21);
			this.txt规格.TabIndex = 66;
			this.txt规格.Text = "";
			this.txt规格.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt规格_KeyDown);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(25, 308);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 67;
			this.label10.Text = "备    注：";
			// 
			// txt备注
			// 
			this.txt备注.BackColor = System.Drawing.Color.White;
			this.txt备注.Enabled = false;
			this.txt备注.Location = new System.Drawing.Point(106, 304);
			this.txt备注.Name = "txt备注";
			this.txt备注.Size = new System.Drawing.Size(184, 21);
			this.txt备注.TabIndex = 68;
			this.txt备注.Text = "";
			this.txt备注.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注_KeyDown);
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
			// com库存管理
			// 
			this.com库存管理.BackColor = System.Drawing.Color.White;
			this.com库存管理.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com库存管理.Items.AddRange(new object[] {
															 "是",
															 "否"});
			this.com库存管理.Location = new System.Drawing.Point(105, 335);
			this.com库存管理.Name = "com库存管理";
			this.com库存管理.Size = new System.Drawing.Size(49, 20);
			this.com库存管理.TabIndex = 70;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(24, 339);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 16);
			this.label11.TabIndex = 69;
			this.label11.Text = "库存管理：";
			// 
			// btnlook
			// 
			this.btnlook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnlook.Image = ((System.Drawing.Image)(resources.GetObject("btnlook.Image")));
			this.btnlook.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnlook.Location = new System.Drawing.Point(154, 408);
			this.btnlook.Name = "btnlook";
			this.btnlook.Size = new System.Drawing.Size(68, 30);
			this.btnlook.TabIndex = 59;
			this.btnlook.Text = "浏览 &W";
			this.btnlook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnlook.Click += new System.EventHandler(this.btnlook_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(25, 278);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 16);
			this.label12.TabIndex = 71;
			this.label12.Text = "别    名：";
			// 
			// txt别名
			// 
			this.txt别名.BackColor = System.Drawing.Color.White;
			this.txt别名.Enabled = false;
			this.txt别名.Location = new System.Drawing.Point(106, 273);
			this.txt别名.Name = "txt别名";
			this.txt别名.Size = new System.Drawing.Size(112, 21);
			this.txt别名.TabIndex = 72;
			this.txt别名.Text = "";
			this.txt别名.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt别名_KeyDown);
			// 
			// Form计时商品信息
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(706, 463);
			this.Controls.Add(this.txt别名);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.btnlook);
			this.Controls.Add(this.com库存管理);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txt备注);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txt规格);
			this.Controls.Add(this.com品项类别);
			this.Controls.Add(this.txt品项编号);
			this.Controls.Add(this.btnsave);
			this.Controls.Add(this.btncancel);
			this.Controls.Add(this.btnadd);
			this.Controls.Add(this.btndel);
			this.Controls.Add(this.btnmod);
			this.Controls.Add(this.btnfind);
			this.Controls.Add(this.btnquit);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txt品项名称);
			this.Controls.Add(this.txt正常售价);
			this.Controls.Add(this.txt会员价);
			this.Controls.Add(this.com计量单位);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txt钟长度);
			this.Controls.Add(this.label5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 90);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form计时商品信息";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "计时商品信息";
			this.Load += new System.EventHandler(this.Form计时商品信息_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// The opener must set conn and leave it closed before the form loads. Categories stay in
		/// da for the code lookup on save.
		/// </summary>
		private void Form计时商品信息_Load(object sender, System.EventArgs e)
		{
			conn.Open();
			// Only categories whose 分类 is 计时商品 are loaded, so the list offers no other kind of
			// category.
			adapter=new SqlDataAdapter("SELECT * FROM 数量商品类别 WHERE 分类='计时商品'",conn);
			da.Clear();
			adapter.Fill(da, "数量商品类别");
			DataTable dtb=da.Tables["数量商品类别"];
			foreach(DataRow myrow in dtb.Rows)
			{
				// Adds each category name in the order the query returned it. The list is filled
				// only here, so categories added while the form is open do not appear until it is
				// reopened.
				com品项类别.Items.AddRange(new object[]{myrow["商品类别名称"].ToString()});
			}
			conn.Close();
			// The query is built here, but the category code is set in btnsave_Click just before
			// each Fill.
			adapter2=new SqlDataAdapter("SELECT * FROM 数量商品 WHERE LEFT(商品编号,3)=@类别代码 ORDER BY 商品编号",conn);
			adapter2.SelectCommand.Parameters.Add("@类别代码",SqlDbType.VarChar,50,"类别代码");
			adapter1=new SqlDataAdapter("SELECT 商品编号,商品类别,商品名称,规格,计量单位,钟长度,零售价,会员价,备注,是否库存,别名 FROM 数量商品 WHERE 商品分类='计时商品'",conn);
			adapter1.TableMappings.AddRange(new DataTableMapping[]{new DataTableMapping("Table","数量商品",new DataColumnMapping[] {new DataColumnMapping("商品编号","商品编号"),new DataColumnMapping("商品名称","商品名称"),new DataColumnMapping("规格","规格"),new DataColumnMapping("计量单位","计量单位"),new DataColumnMapping("钟长度","钟长度"),new DataColumnMapping("零售价","零售价"),new DataColumnMapping("会员价","会员价"),new DataColumnMapping("是否库存","是否库存"),new DataColumnMapping("备注","备注")})});
			// Each parameter takes its value from the DataRow column named in its fourth argument
			// when the adapter writes that row back.
			SqlCommand mycommand=conn.CreateCommand();
			mycommand.CommandText="Insert into 数量商品(商品编号,商品名称,规格,计量单位,钟长度,零售价,会员价,备注,商品分类) VALUES(@商品编号,@商品名称,@规格,@计量单位,@钟长度,@零售价,@会员价,@备注,@商品分类)";
			mycommand.Parameters.Add("@商品编号",SqlDbType.VarChar,6,"商品编号");
			mycommand.Parameters.Add("@商品名称",SqlDbType.VarChar,50,"商品名称");
			mycommand.Parameters.Add("@规格",SqlDbType.VarChar,50,"规格");
			mycommand.Parameters.Add("@钟长度",SqlDbType.BigInt,8,"钟长度");
			mycommand.Parameters.Add("@计量单位",SqlDbType.VarChar,10,"计量单位");
			mycommand.Parameters.Add("@零售价",SqlDbType.Decimal,9,"零售价");
			mycommand.Parameters.Add("@会员价",SqlDbType.Decimal,9,"会员价");
			mycommand.Parameters.Add("@备注",SqlDbType.VarChar,50,"备注");
			mycommand.Parameters.Add("@商品分类",SqlDbType.VarChar,20,"商品分类");
			adapter1.InsertCommand=mycommand;
			SqlCommand mycommand1=conn.CreateCommand();
			mycommand1.CommandText="Update 数量商品 SET 商品编号=@商品编号,商品名称=@商品名称,规格=@规格,钟长度=@钟长度,计量单位=@计量单位,零售价=@零售价,会员价=@会员价,备注=@备注";
			mycommand1.Parameters.Add("@商品编号",SqlDbType.VarChar,6,"商品编号");
			mycommand1.Parameters.Add("@商品名称",SqlDbType.VarChar,50,"商品名称");
			mycommand1.Parameters.Add("@规格",SqlDbType.VarChar,50,"规格");
			mycommand1.Parameters.Add("@钟长度",SqlDbType.BigInt,8,"钟长度");
			mycommand1.Parameters.Add("@计量单位",SqlDbType.VarChar,10,"计量单位");
			mycommand1.Parameters.Add("@零售价",SqlDbType.Decimal,9,"零售价");
			mycommand1.Parameters.Add("@会员价",SqlDbType.Decimal,9,"会员价");
			mycommand1.Parameters.Add("@备注",SqlDbType.VarChar,50,"备注");
			adapter1.UpdateCommand=mycommand1;
			SqlCommand mycommand2=conn.CreateCommand();
			mycommand2.CommandText="DELETE FROM 数量商品 WHERE(商品编号=@商品编号)";
			mycommand2.Parameters.Add("@商品编号",SqlDbType.VarChar,6,"商品编号");
			adapter1.DeleteCommand=mycommand2;
			conn.Open();
			// Cleared before filling so the load starts from an empty table.
			da1.Clear();
			adapter1.Fill(da1,"数量商品");
			conn.Close();
			dataGrid1.DataSource=da1.Tables["数量商品"];
			// The text boxes are already disabled by the designer. These combo boxes and the save
			// and cancel buttons are turned off here to finish browse mode.
			com品项类别.Enabled=false;
			com计量单位.Enabled=false;
			com库存管理.Enabled=false;
			btncancel.Enabled=false;
			btnsave.Enabled=false;
			SqlCommand mycommand4=conn.CreateCommand();
			// The caption count comes from the database rather than from da1's row count. The
			// delete and save paths run the same query to refresh it.
			mycommand4.CommandText="SELECT COUNT(*)FROM 数量商品 WHERE 商品分类='计时商品'";
			conn.Open();
			// COUNT(*) comes back as int and feeds the caption.
			int r=(int)mycommand4.ExecuteScalar();
			conn.Close();
			dataGrid1.CaptionText="计时商品种类： "+r+"种";
			// Binds the fields, which show da1's first row until the user picks another.
			DataBinding();
		}
	private void DataBinding()
		{
			// Each control is cleared before binding because a second binding to the same property
			// throws. myBind comes from the same BindingContext key, so moving its Position moves
			// every bound field.
			txt会员价.DataBindings.Clear();
			txt会员价.DataBindings.Add("Text",da1,"数量商品.会员价");
			txt品项名称.DataBindings.Clear();
			txt品项名称.DataBindings.Add("Text",da1,"数量商品.商品名称");
			txt品项编号.DataBindings.Clear();
			txt品项编号.DataBindings.Add("Text",da1,"数量商品.商品编号");
			com品项类别.DataBindings.Clear();
			com品项类别.DataBindings.Add("Text",da1,"数量商品.商品类别");
			txt备注.DataBindings.Clear();
			txt备注.DataBindings.Add("Text",da1,"数量商品.备注");
			txt正常售价.DataBindings.Clear();
			txt正常售价.DataBindings.Add("Text",da1,"数量商品.零售价");
			txt规格.DataBindings.Clear();
			txt规格.DataBindings.Add("Text",da1,"数量商品.规格");
			com计量单位.DataBindings.Clear();
			com计量单位.DataBindings.Add("Text",da1,"数量商品.计量单位");
			txt钟长度.DataBindings.Clear();
			txt钟长度.DataBindings.Add("Text",da1,"数量商品.钟长度");
			txt别名.DataBindings.Clear();
			txt别名.DataBindings.Add("Text",da1,"数量商品.别名");
			com库存管理.DataBindings.Clear();
			com库存管理.DataBindings.Add("Text",da1,"数量商品.是否库存");
			// Taken after the bindings are added. The other handlers read and set the current row
			// through this field.
			myBind=this.BindingContext[da1,"数量商品"];
		}
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Enters add mode. bNewRecord set to true sends the next save down the insert branch.
		/// </summary>
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			bNewRecord=true;
			txt会员价.Enabled=true;
			txt品项名称.Enabled=true;
			txt品项编号.Enabled=true;
			txt备注.Enabled=true;
			txt正常售价.Enabled=true;
			txt别名.Enabled=true;
			txt规格.Enabled=true;
			com品项类别.Enabled=true;
			com计量单位.Enabled=true;
			com库存管理.Enabled=true;
			// The unit and length set here are overwritten just below once the bindings are
			// cleared; only 钟长度 keeps its value of 60.
			com计量单位.Text="小时";
			// The length starts at 60, and txt钟长度 stays disabled on add until 钟 is picked as the
			// unit.
			txt钟长度.Text="60";
			btncancel.Enabled=true;
			btnsave.Enabled=true;
			// Every button except save and cancel is disabled, so add mode can only end through
			// one of those two.
			btnadd.Enabled=false;
			btndel.Enabled=false;
			btnfind.Enabled=false;
			btnmod.Enabled=false;
			btnquit.Enabled=false;
			btnlook.Enabled=false;
			// Unbind before blanking the fields, so the blank values are not written into the row
			// that was current.
			txt会员价.DataBindings.Clear();
			txt品项名称.DataBindings.Clear();
			txt品项编号.DataBindings.Clear();
			txt备注.DataBindings.Clear();
			txt正常售价.DataBindings.Clear();
			txt规格.DataBindings.Clear();
			com计量单位.DataBindings.Clear();
			txt钟长度.DataBindings.Clear();
			txt别名.DataBindings.Clear();
			com库存管理.DataBindings.Clear();
			com品项类别.DataBindings.Clear();
			txt会员价.Text="0.00";
			txt正常售价.Text="0.00";
			txt品项名称.Text="";
			txt备注.Text="";
			txt规格.Text="";
			com计量单位.Text="";
			com品项类别.Text="";
			// Left blank here; save fills it with the generated code just before the insert.
			txt品项编号.Text="";
			txt别名.Text="";
			// New items default to 是 for stock management.
			com库存管理.Text="是";
			txt品项名称.Focus();
		}
		/// <summary>
		/// Enters edit mode on the current row. bNewRecord set to false sends the next save down
		/// the update branch.
		/// </summary>
		private void btnmod_Click(object sender, System.EventArgs e)
		{
			bNewRecord=false;
			txt会员价.Enabled=true;
			txt品项名称.Enabled=true;
			txt备注.Enabled=true;
			txt正常售价.Enabled=true;
			txt规格.Enabled=true;
			// Unlike add, the length box is enabled whatever the unit is.
			txt钟长度.Enabled=true;
			txt别名.Enabled=true;
			com计量单位.Enabled=true;
			com库存管理.Enabled=true;
			btncancel.Enabled=true;
			btnsave.Enabled=true;
			btnadd.Enabled=false;
			btndel.Enabled=false;
			btnfind.Enabled=false;
			btnmod.Enabled=false;
			btnlook.Enabled=false;
			btnquit.Enabled=false;
			// Only the editable fields are unbound. 商品编号 and 商品类别 stay bound, so the category
			// cannot change and the update's WHERE clause uses the current row's code.
			txt会员价.DataBindings.Clear();
			txt品项名称.DataBindings.Clear();
			txt备注.DataBindings.Clear();
			txt正常售价.DataBindings.Clear();
			txt规格.DataBindings.Clear();
			com计量单位.DataBindings.Clear();
			txt钟长度.DataBindings.Clear();
			txt别名.DataBindings.Clear();
			com库存管理.DataBindings.Clear();
		}
		private void btndel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is deleted unless the user confirms with OK.
				if(MessageBox.Show("确实要删除该品项吗？","删除确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
				{
					String a="DELETE FROM 数量商品 WHERE 商品编号=@商品编号";
					SqlCommand mycommand=new SqlCommand();
					mycommand.CommandText=a;
					// Deletes by the code shown in txt品项编号, which is bound to the current row.
					mycommand.Parameters.AddWithValue("@商品编号",txt品项编号.Text);
					mycommand.Connection=conn;
					conn.Open();
					mycommand.ExecuteNonQuery();
					conn.Close();
					nowPosition=myBind.Position;
					myBind.Position=nowPosition-1;
					da1.Tables["数量商品"].Rows[myBind.Position].Delete();
					da1.AcceptChanges();
					MessageBox.Show("品项删除成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					// Reload so the grid and the item count match the database after the delete.
					dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					// The refill replaces da1's rows with the database contents, so the local
					// delete above does not have to match the server.
					da1.Clear();
					adapter1.Fill(da1,"数量商品");
					DataBinding();
					// Puts back the position saved before the delete. The CurrencyManager clamps
					// the value to the last row if the list got shorter.
					myBind.Position=nowPosition;
					dataGrid1.DataSource=this.da1.Tables["数量商品"];
					// Math.Max keeps the grid index at 0 or above when the reload leaves no rows
					// and Position is -1.
					dataGrid1.CurrentRowIndex=Math.Max(myBind.Position,0);
					dataGrid1.Refresh();
					SqlCommand mycommand4=conn.CreateCommand();
					mycommand4.CommandText="SELECT COUNT(*)FROM 数量商品 WHERE 商品分类='计时商品'";
					conn.Open();
					// Refreshes the caption with the count after the delete.
					int r=(int)mycommand4.ExecuteScalar();
					conn.Close();
					dataGrid1.CaptionText="计时商品种类： "+r+"种";
					String Sql="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
					SqlCommand mycommand1=new SqlCommand();
					mycommand1.CommandText=Sql;
					// The 时间 column gets the date only. The time of day and the operator from ID
					// go into the message text.
					mycommand1.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
					mycommand1.Parameters.AddWithValue("@系统日志","删除计时商品信息。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					mycommand1.Connection=conn;
					conn.Open();
					mycommand1.ExecuteNonQuery();
					conn.Close();
				}
			}
			catch
			{
				// Closes the shared connection if the failure left it open, so the next Open does
				// not throw.
				MessageBox.Show("删除品项记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				if(conn.State==ConnectionState.Open)
					conn.Close();
			}
		}
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			// Returns the form to browse mode. This means fields disabled, the edit buttons on,
			// and save and cancel off.
			txt会员价.Enabled=false;
			txt品项名称.Enabled=false;
			txt品项编号.Enabled=false;
			txt备注.Enabled=false;
			txt正常售价.Enabled=false;
			txt规格.Enabled=false;
			txt钟长度.Enabled=false;
			txt别名.Enabled=false;
			com品项类别.Enabled=false;
			com计量单位.Enabled=false;
			com库存管理.Enabled=false;
			btncancel.Enabled=false;
			btnsave.Enabled=false;
			btnadd.Enabled=true;
			btndel.Enabled=true;
			btnfind.Enabled=true;
			btnmod.Enabled=true;
			btnquit.Enabled=true;
			btnlook.Enabled=true;
			// Saves the position before rebinding and restores it after, so the same row stays
			// current.
			nowPosition=myBind.Position;
			// Rebinding drops the typed values and shows the current row's stored ones again.
			DataBinding();
			myBind.Position=nowPosition;
		}
		private void btnsave_Click(object sender, System.EventArgs e)
		{
			// Each flag records whether its box parsed. The matching decimal keeps 0 when parsing
			// fails.
			bool canNum=false;
			bool canNum1=false;
			bool canNum2=false;
			decimal syszd=0;
			decimal syszd1=0;
			decimal syszd2=0;
			try
			{
				// Session length must parse as a whole number; "30.5" or an empty box leaves
				// canNum false.
				syszd=Convert.ToInt32(txt钟长度.Text);
				canNum=true;
			}
			catch
			{
				canNum=false;
			}
			try
			{
				// Parsed with the current culture. With a culture that uses a dot as the decimal
				// separator, "12.50" passes and "12,50" or "abc" leaves canNum1 false.
				syszd1=Convert.ToDecimal(txt正常售价.Text);
				canNum1=true;
			}
			catch
			{
				canNum1=false;
			}
			try
			{
				// A member price of "0" parses and passes the later check, which rejects only
				// negatives.
				syszd2=Convert.ToDecimal(txt会员价.Text);
				canNum2=true;
			}
			catch
			{
				canNum2=false;
			}
			// The insert branch runs only when add mode set bNewRecord.
			if(bNewRecord)
			{
				try
				{
					// Rules on add: a category is chosen, the name is not blank, length > 0 and
					// normal price > 0. Member price may be 0 but not negative.
					if(com品项类别.Text=="")
					{
						MessageBox.Show("请选择品项类别！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						com品项类别.Focus();
					}
					else if(txt品项名称.Text.Trim()=="")
					{
						MessageBox.Show("请输入品项名称！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt品项名称.Focus();
					}
					else if(canNum==false|| syszd<=0)
					{
						MessageBox.Show("钟长度输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt钟长度.Focus();
					}
					else if(canNum1==false || syszd1<=0)
					{
						MessageBox.Show("正常售价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt正常售价.Focus();
					}
					else if(canNum2==false || syszd2<0)
					{
						MessageBox.Show("会员价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt会员价.Focus();
					}
					else
					{
						// da still holds the categories loaded when the form opened.
						DataTable dtb=da.Tables["数量商品类别"];
						// Keying the category table by name lets Rows.Find turn the chosen name
						// into its code. Find returns null for an unknown name, which throws on
						// the next line and shows up as an add error.
						dtb.PrimaryKey=new DataColumn[]{dtb.Columns["商品类别名称"]};
						DataRow myrow=dtb.Rows.Find(com品项类别.Text);
						String a=myrow["商品类别代号"].ToString();
						String b="";
						String b1="";
						String c="";
						// Items belong to a category by the first three characters of 商品编号, so the
						// category code and the code prefix have to agree.
						adapter2.SelectCommand.Parameters[0].Value=a;
						da2.Clear();
						// Fill opens and closes conn itself when it is closed.
						adapter2.Fill(da2,"数量商品");
						DataTable dtb1=da2.Tables["数量商品"];
						int myrowcount=0;
						// Only the row count is used here; it chooses between starting at 0001 and
						// continuing from the last code.
						foreach(DataRow myrow2 in dtb1.Rows)
						{
							String strb1=myrow2["商品编号"].ToString();
							myrowcount=myrowcount+1;
						}
						// An empty category starts at 0001; for example, category code 101 gives
						// 1010001.
						if(myrowcount==0)
							txt品项编号.Text=a+"0001";
						else if(myrowcount>0)
						{
							// Leaves b holding the last row's code. adapter2 orders by 商品编号, so
							// that is the highest code in string order.
							foreach(DataRow myrow3 in dtb1.Rows)
								b=myrow3["商品编号"].ToString();
							// Takes characters 3–6 of the last code in da2, adds one and left-pads
							// to four digits. If that code ends in "0009", intb1 is 10, two zeros
							// are added and the new code is the category code plus "0010". A code
							// shorter than seven characters throws here and is reported by the
							// catch below. Past 9999 no zeros are added and the code grows to
							// eight characters.
							b1=b.Substring(3,4);
							int intb1=Convert.ToInt32(b1)+1;
							int intb2=4-(intb1.ToString().Length);
							for(int m=0;m<intb2;m++)
								c=c+"0";
							txt品项编号.Text=a+c+intb1.ToString();
						}
						// The fixed literals mark the row as a time-billed item, so adapter1's
						// filter and the count query pick it up. Discount is set to 否, and
						// quantity and commission to 0.
						String Sql="INSERT INTO 数量商品(商品编号,商品类别,商品名称,别名,规格,计量单位,钟长度,零售价,会员价,商品分类,是否参与折扣,是否库存,数量,提成金额,备注) VALUES (";
						Sql=Sql+"@商品编号,@商品类别,@商品名称,@别名,@规格,@计量单位,@钟长度,@零售价,@会员价,";
						// Literal values fill the columns the form does not edit. 商品分类 is 计时商品, so
						// the new row matches adapter1's filter.
						Sql=Sql+"'计时商品','否',@是否库存,'0','0',@备注) ";
						SqlCommand mycommand=new SqlCommand();
						mycommand.CommandText=Sql;
						// The checks above only decide whether to save. The parameters carry the
						// boxes' text, and the server converts it to the column types.
						mycommand.Parameters.AddWithValue("@商品编号",txt品项编号.Text);
						mycommand.Parameters.AddWithValue("@商品类别",com品项类别.Text);
						mycommand.Parameters.AddWithValue("@商品名称",txt品项名称.Text);
						mycommand.Parameters.AddWithValue("@别名",txt别名.Text);
						mycommand.Parameters.AddWithValue("@规格",txt规格.Text);
						mycommand.Parameters.AddWithValue("@计量单位",com计量单位.Text);
						mycommand.Parameters.AddWithValue("@钟长度",txt钟长度.Text);
						mycommand.Parameters.AddWithValue("@零售价",txt正常售价.Text);
						mycommand.Parameters.AddWithValue("@会员价",txt会员价.Text);
						mycommand.Parameters.AddWithValue("@是否库存",com库存管理.Text);
						mycommand.Parameters.AddWithValue("@备注",txt备注.Text);
						mycommand.Connection=conn;
						conn.Open();
						mycommand.ExecuteNonQuery();
						conn.Close();
						// Moves the position only when da1 has no rows before the refill below.
						if(this.BindingContext[da1,"数量商品"].Count==0)
							myBind.Position=myBind.Position+1;
						da1.AcceptChanges();
						MessageBox.Show("新品项添加成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						object shown=dataGrid1.DataSource;dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
						da1.Clear();
						// The refill brings in the new row from the database, so nothing is added
						// to da1 by hand.
						adapter1.Fill(da1,"数量商品");
						dataGrid1.DataSource=shown;
						DataBinding();
						// After the reload, show the new row at the end of the list.
						if(myBind.Count>1)
							myBind.Position=myBind.Count-1;
						SqlCommand mycommand4=conn.CreateCommand();
						mycommand4.CommandText="SELECT COUNT(*)FROM 数量商品 WHERE 商品分类='计时商品'";
						conn.Open();
						// Recounts after the insert, so the caption includes the new item.
						int r=(int)mycommand4.ExecuteScalar();
						conn.Close();
						dataGrid1.CaptionText="计时商品种类： "+r+"种";
						String Sql1="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
						SqlCommand mycommand1=new SqlCommand();
						mycommand1.CommandText=Sql1;
						// Writes the add log entry only after the insert and the reload have
						// succeeded. If an earlier step throws, the catch runs and nothing is
						// logged.
						mycommand1.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
						mycommand1.Parameters.AddWithValue("@系统日志","添加计时商品信息。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
						mycommand1.Connection=conn;
						conn.Open();
						mycommand1.ExecuteNonQuery();
						conn.Close();
						// Back to browse mode, which is the same state cancel sets.
						txt会员价.Enabled=false;
						txt品项名称.Enabled=false;
						txt品项编号.Enabled=false;
						txt备注.Enabled=false;
						txt正常售价.Enabled=false;
						txt规格.Enabled=false;
						txt钟长度.Enabled=false;
						txt别名.Enabled=false;
						com品项类别.Enabled=false;
						com计量单位.Enabled=false;
						com库存管理.Enabled=false;
						btncancel.Enabled=false;
						btnsave.Enabled=false;
						btnadd.Enabled=true;
						btndel.Enabled=true;
						btnfind.Enabled=true;
						btnmod.Enabled=true;
						btnquit.Enabled=true;
						btnlook.Enabled=true;
						btnadd.Focus();
					}
				}
				catch
				{
					MessageBox.Show("添加品项记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if(conn.State==ConnectionState.Open)
						conn.Close();
				}
			}
			// bNewRecord is not changed inside the add branch, so only one of the two branches
			// runs per click.
			if(!bNewRecord)
			{
				try
				{
					// Same rules as on add, minus the category, which is fixed while editing.
					if(txt品项名称.Text.Trim()=="")
					{
						MessageBox.Show("请输入品项名称！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt品项名称.Focus();
					}
					else if(canNum==false || syszd<=0)
					{
						MessageBox.Show("钟长度输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt钟长度.Focus();
					}
					else if(canNum1==false || syszd1<=0)
					{
						MessageBox.Show("正常售价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt正常售价.Focus();
					}
					else if(canNum2==false || syszd2<0)
					{
						MessageBox.Show("会员价输入不合法！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt会员价.Focus();
					}
					else
					{
						// txt品项编号 still shows the row that was current when editing began, so that
						// is the row updated.
						String Sql=" UPDATE 数量商品 SET ";
						Sql+=" 商品名称=@商品名称, 规格=@规格, 钟长度=@钟长度, 计量单位=@计量单位, 零售价=@零售价, 会员价=@会员价, 是否库存=@是否库存, 备注=@备注, 别名=@别名 WHERE 商品编号=@商品编号";
						SqlCommand mycommand=new SqlCommand();
						mycommand.CommandText=Sql;
						mycommand.Parameters.AddWithValue("@商品名称",txt品项名称.Text);
						mycommand.Parameters.AddWithValue("@规格",txt规格.Text);
						mycommand.Parameters.AddWithValue("@钟长度",txt钟长度.Text);
						// On edit the unit can change without touching 钟长度. The 小时 handler resets
						// it to 60 only when that item is chosen in the list.
						mycommand.Parameters.AddWithValue("@计量单位",com计量单位.Text);
						mycommand.Parameters.AddWithValue("@零售价",txt正常售价.Text);
						mycommand.Parameters.AddWithValue("@会员价",txt会员价.Text);
						mycommand.Parameters.AddWithValue("@是否库存",com库存管理.Text);
						mycommand.Parameters.AddWithValue("@备注",txt备注.Text);
						mycommand.Parameters.AddWithValue("@别名",txt别名.Text);
						mycommand.Parameters.AddWithValue("@商品编号",txt品项编号.Text);
						mycommand.Connection=conn;
						conn.Open();
						mycommand.ExecuteNonQuery();
						conn.Close();
						// Taken before the refill so the edited row is current again afterwards.
						nowPosition=myBind.Position;
						// These calls leave the local row's values as they were. The refill below
						// replaces da1's rows with the saved ones.
						da1.Tables["数量商品"].Rows[myBind.Position].BeginEdit();
						da1.Tables["数量商品"].Rows[myBind.Position].EndEdit();
						da1.AcceptChanges();
						MessageBox.Show("品项记录修改成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						// Reload from the database so the grid and fields show what was saved,
						// then return to the same position.
						object shown=dataGrid1.DataSource;dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
						da1.Clear();
						adapter1.Fill(da1,"数量商品");
						dataGrid1.DataSource=shown;
						DataBinding();
						myBind.Position=nowPosition;
						String Sql1="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
						SqlCommand mycommand1=new SqlCommand();
						mycommand1.CommandText=Sql1;
						mycommand1.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
						// Log entry for the edit, written after the reload.
						mycommand1.Parameters.AddWithValue("@系统日志","修改计时商品信息。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
						mycommand1.Connection=conn;
						conn.Open();
						mycommand1.ExecuteNonQuery();
						conn.Close();
						txt会员价.Enabled=false;
						txt品项名称.Enabled=false;
						txt品项编号.Enabled=false;
						txt备注.Enabled=false;
						txt正常售价.Enabled=false;
						txt规格.Enabled=false;
						txt钟长度.Enabled=false;
						txt别名.Enabled=false;
						com品项类别.Enabled=false;
						com计量单位.Enabled=false;
						com库存管理.Enabled=false;
						btncancel.Enabled=false;
						btnsave.Enabled=false;
						btnadd.Enabled=true;
						btndel.Enabled=true;
						btnfind.Enabled=true;
						btnmod.Enabled=true;
						btnquit.Enabled=true;
						btncancel.Enabled=false;
						btnsave.Enabled=false;
						btnadd.Enabled=true;
						btndel.Enabled=true;
						btnfind.Enabled=true;
						btnmod.Enabled=true;
						btnquit.Enabled=true;
						btnlook.Enabled=true;
					}
				}
				catch
				{
					MessageBox.Show("修改商品记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if(conn.State==ConnectionState.Open)
						conn.Close();
				}
			}
		}
		/// <summary>
		/// Choosing a category moves straight on to the name field.
		/// </summary>
		private void com品项类别_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txt品项名称.Focus();
		}
		private void com品项类别_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Any key in the category box is refused and its text cleared, so a category can only
			// come from the list.
			MessageBox.Show("请用下拉箭头选择品项类别！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
			com品项类别.Text="";
		}
		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Row picking is off while an add or edit is open, so the current row cannot change
			// underneath it.
			if(btnsave.Enabled==false)
			{
				Point myPoint=new Point(e.X,e.Y);
				DataGrid.HitTestInfo hitTest =this.dataGrid1.HitTest(myPoint);
				if(hitTest.Type==DataGrid.HitTestType.Cell)
				{
					this.dataGrid1.Select(hitTest.Row);
					// Column 0 is 商品编号, the first column of adapter1's select. The bound fields
					// are moved by scanning positions from 0 until txt品项编号 matches, because the
					// grid may be showing the da3 search result, whose row numbers differ from
					// da1's.
					String a1=dataGrid1[dataGrid1.CurrentCell.RowNumber,0].ToString();
					myBind.Position=0;
					int myCount=this.BindingContext[da1,"数量商品"].Count;
					// Without a match the loop ends after myCount steps. The CurrencyManager
					// clamps Position to the last row, so the last row stays current.
					for(int m=0;m<myCount;m++)
					{
						if(a1==txt品项编号.Text)
							return;
						else
							myBind.Position=myBind.Position+1;
					}
				}
			}
		}
		/// <summary>
		/// ShowDialog blocks this form until the search dialog closes, so spfind runs while the
		/// dialog is still open.
		/// </summary>
		private void btnfind_Click(object sender, System.EventArgs e)
		{
			// The search form gets the connection, the operator and this form, so it can call
			// spfind.
			Form计时商品查找 f=new Form计时商品查找();
			f.conn=conn;
			f.ID=ID;
			f.f1=this;
			f.ShowDialog();
		}
		/// <summary>
		/// Called back by the search form after it has set adapter3. The grid switches to da3 while
		/// the fields stay bound to da1, and the scan moves myBind to the first code found. With no
		/// result sp stays empty and the scan ends on the last row.
		/// </summary>
		public void spfind()
		{
			String sp="";
			// Opening conn before Fill means Fill uses the open connection and leaves it open
			// until the Close below.
			conn.Open();
			da3.Clear();
			adapter3.Fill(da3,"数量商品");
			conn.Close();
			dataGrid1.Refresh();
			// Only the grid switches to da3. The bound fields and myBind still work on da1, and a
			// later refill after save or delete sets the grid back to da1.
			dataGrid1.DataSource=da3.Tables["数量商品"];
			myBind.Position=0;
			DataTable dtb=da3.Tables["数量商品"];
			// Only the first row of the search result is used; break stops the loop after it.
			foreach(DataRow myrow in dtb.Rows)
			{
				sp=myrow["商品编号"].ToString();
				break;
			}
			// Moves through da1 one row at a time until the bound code equals sp. For example, if
			// sp matches the row at position 5, the loop steps 0 to 5 and returns.
			int myCount=this.BindingContext[da1,"数量商品"].Count;
			for(int m=0;m<myCount;m++)
			{
				if(sp==txt品项编号.Text)
					return;
				else
					myBind.Position=myBind.Position+1;
			}
		}
		private void com计量单位_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 钟 needs a length typed by the user, so the box is cleared and enabled. 小时 fixes it
			// at 60 minutes.
			if(com计量单位.Text=="钟")
			{
				txt钟长度.Enabled=true;
				txt钟长度.Text="";
				txt钟长度.Focus();
			}
			else if(com计量单位.Text=="小时")
			{
				txt钟长度.Text="60";
				txt钟长度.Enabled=false;
			}
		}
		private void txt品项名称_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter moves focus to the next field instead of reaching the box. base.OnKeyDown also
			// raises the form's own KeyDown.
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// The Enter chain runs 品项名称, 规格, 正常售价, 会员价, 别名, 备注, then the save button.
				txt规格.Focus();
			}
			base.OnKeyDown (e);
		}
		private void txt规格_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// Enter goes past txt钟长度, which is disabled unless the unit is 钟.
				txt正常售价.Focus();
			}
			base.OnKeyDown (e);
		}
		private void txt钟长度_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// Enter in the length box moves to the normal price, as it does from 规格.
				txt正常售价.Focus();
			}
			base.OnKeyDown (e);
		}
		private void txt正常售价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// Enter in the normal price moves to the member price.
				txt会员价.Focus();
			}
			base.OnKeyDown (e);
		}
		private void txt会员价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// Enter in the member price moves to the alias, which comes before the remark.
				txt别名.Focus();
			}
			base.OnKeyDown (e);
		}
		private void txt备注_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// The remark is the last field, so Enter moves focus to save. A second Enter then
				// presses save.
				btnsave.Focus();
			}
			base.OnKeyDown (e);
		}
		private void btnlook_Click(object sender, System.EventArgs e)
		{
			// The browse is logged before the browse form opens.
			String Sql="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
			SqlCommand mycommand=new SqlCommand();
			mycommand.CommandText=Sql;
			mycommand.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
			mycommand.Parameters.AddWithValue("@系统日志","计时商品浏览。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
			mycommand.Connection=conn;
			conn.Open();
			mycommand.ExecuteNonQuery();
			conn.Close();
			// The browse dialog gets only the connection, not the operator name. This form writes
			// the browse log entry itself.
			Form计时商品浏览 f=new Form计时商品浏览();
			f.conn=conn;
			f.ShowDialog();
		}
		private void txt别名_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// Enter in the alias moves to the remark, the last field before save.
				txt备注.Focus();
			}
			base.OnKeyDown (e);
		}
	}
}
