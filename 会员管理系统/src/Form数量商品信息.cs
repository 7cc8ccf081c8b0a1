/*
 * Maintains the products whose 商品分类 is '数量商品' on a Windows Forms screen. A read-only grid lists
 * them, and a column of text boxes and combos bound to the same DataSet shows one product at a
 * time. Add, Edit, Delete, Save and Cancel switch the fields and buttons between a browse state
 * and an edit state. Save checks the three prices, runs a parameterised INSERT or UPDATE, then
 * refills da1, rebinds and restores the shown row. New product numbers are built from the chosen
 * category's code plus the next sequence in that category. Each command opens and closes the
 * shared conn itself, and delete, add, edit and browse each append a row to 系统日志.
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
	/// Form数量商品信息 的摘要说明。
	/// </summary>
	public class Form数量商品信息 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.Button btnfind;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.TextBox txt规格;
		private System.Windows.Forms.TextBox txt产地;
		private System.Windows.Forms.TextBox txt计量单位;
		private System.Windows.Forms.TextBox txt零售价;
		private System.Windows.Forms.TextBox txt会员价;
		private System.Windows.Forms.TextBox txt成本价;
		private System.Windows.Forms.TextBox txt商品编号;
		private System.Windows.Forms.ComboBox com商品类别;
		private System.Windows.Forms.TextBox txt商品名称;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txt备注;
		/// <summary>
		/// Must be set by the caller before the form loads. Each command opens and closes it, and
		/// it is handed on to the find and browse dialogs.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Holds the category names and codes read at load; save looks the chosen category name up
		/// here to get its code.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Holds the full product list; the grid and every edit field are bound to its 数量商品 table.
		/// </summary>
		private System.Data.DataSet da1;
		/// <summary>
		/// Chooses the branch of btnsave_Click: true after Add, false after Edit.
		/// </summary>
		public bool bNewRecord = false;
		/// <summary>
		/// Reads the full product list, and is reused to refill da1 after every delete, add and
		/// edit.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		/// <summary>
		/// Not assigned in this class; spfind fills da3 from it, so it must be set before spfind
		/// runs.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		/// <summary>
		/// Used only at load, to read the category list into da.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Holds the products of one category while save works out the next number.
		/// </summary>
		private System.Data.DataSet da2;
		/// <summary>
		/// Holds the search result that spfind puts in the grid.
		/// </summary>
		private System.Data.DataSet da3;
		/// <summary>
		/// Currency manager for (da1, "数量商品"). Its Position picks the row every bound field shows.
		/// It stays null until DataBinding first runs, and each DataBinding call replaces it.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox com库存管理;
		private System.Windows.Forms.Button btnlook;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txt别名;
		/// <summary>
		/// Operator name appended to every system log entry written here.
		/// </summary>
		public string ID;
		/// <summary>
		/// Keeps a row position across a refill and rebind, so the same index can be shown again
		/// afterwards.
		/// </summary>
		public int nowPosition;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; conn must be assigned before the form is shown, because the
		/// load handler opens it at once.
		/// </summary>
		public Form数量商品信息()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form数量商品信息));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.btnsave = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.btnadd = new System.Windows.Forms.Button();
			this.btndel = new System.Windows.Forms.Button();
			this.btnmod = new System.Windows.Forms.Button();
			this.btnfind = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.txt规格 = new System.Windows.Forms.TextBox();
			this.txt产地 = new System.Windows.Forms.TextBox();
			this.txt计量单位 = new System.Windows.Forms.TextBox();
			this.txt零售价 = new System.Windows.Forms.TextBox();
			this.txt会员价 = new System.Windows.Forms.TextBox();
			this.txt成本价 = new System.Windows.Forms.TextBox();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			this.txt商品编号 = new System.Windows.Forms.TextBox();
			this.com商品类别 = new System.Windows.Forms.ComboBox();
			this.txt商品名称 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txt备注 = new System.Windows.Forms.TextBox();
			this.da2 = new System.Data.DataSet();
			this.da3 = new System.Data.DataSet();
			this.label11 = new System.Windows.Forms.Label();
			this.com库存管理 = new System.Windows.Forms.ComboBox();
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
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "商品类别：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "商品编号：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "商品名称：";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 127);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "规    格：";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 158);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "产    地：";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(24, 189);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "计量单位：";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(24, 220);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "零售价：";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(24, 251);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "会员价：";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(24, 282);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "成本价：";
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(300, 27);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RowHeadersVisible = false;
			this.dataGrid1.Size = new System.Drawing.Size(434, 445);
			this.dataGrid1.TabIndex = 60;
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
			// 
			// btnsave
			// 
			this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
			this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnsave.Location = new System.Drawing.Point(16, 440);
			this.btnsave.Name = "btnsave";
			this.btnsave.Size = new System.Drawing.Size(68, 30);
			this.btnsave.TabIndex = 30;
			this.btnsave.Text = "保存 &S";
			this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
			// 
			// btncancel
			// 
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
			this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel.Location = new System.Drawing.Point(223, 408);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(68, 30);
			this.btncancel.TabIndex = 29;
			this.btncancel.Text = "放弃 &C ";
			this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// btnadd
			// 
			this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
			this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnadd.Location = new System.Drawing.Point(16, 408);
			this.btnadd.Name = "btnadd";
			this.btnadd.Size = new System.Drawing.Size(68, 30);
			this.btnadd.TabIndex = 26;
			this.btnadd.Text = "增加 &A";
			this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
			// 
			// btndel
			// 
			this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
			this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btndel.Location = new System.Drawing.Point(85, 408);
			this.btndel.Name = "btndel";
			this.btndel.Size = new System.Drawing.Size(68, 30);
			this.btndel.TabIndex = 27;
			this.btndel.Text = "删除 &D";
			this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btndel.Click += new System.EventHandler(this.btndel_Click);
			// 
			// btnmod
			// 
			this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
			this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnmod.Location = new System.Drawing.Point(154, 408);
			this.btnmod.Name = "btnmod";
			this.btnmod.Size = new System.Drawing.Size(68, 30);
			this.btnmod.TabIndex = 28;
			this.btnmod.Text = "修改 &E";
			this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
			// 
			// btnfind
			// 
			this.btnfind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnfind.Image = ((System.Drawing.Image)(resources.GetObject("btnfind.Image")));
			this.btnfind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfind.Location = new System.Drawing.Point(85, 440);
			this.btnfind.Name = "btnfind";
			this.btnfind.Size = new System.Drawing.Size(68, 30);
			this.btnfind.TabIndex = 31;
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
			this.btnquit.Location = new System.Drawing.Point(223, 440);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(68, 30);
			this.btnquit.TabIndex = 33;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// txt规格
			// 
			this.txt规格.BackColor = System.Drawing.Color.White;
			this.txt规格.Enabled = false;
			this.txt规格.Location = new System.Drawing.Point(96, 123);
			this.txt规格.Name = "txt规格";
			this.txt规格.Size = new System.Drawing.Size(112, 21);
			this.txt规格.TabIndex = 36;
			this.txt规格.Text = "";
			this.txt规格.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt规格_KeyDown);
			// 
			// txt产地
			// 
			this.txt产地.BackColor = System.Drawing.Color.White;
			this.txt产地.Enabled = false;
			this.txt产地.Location = new System.Drawing.Point(96, 154);
			this.txt产地.Name = "txt产地";
			this.txt产地.Size = new System.Drawing.Size(112, 21);
			this.txt产地.TabIndex = 36;
			this.txt产地.Text = "";
			this.txt产地.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt产地_KeyDown);
			// 
			// txt计量单位
			// 
			this.txt计量单位.BackColor = System.Drawing.Color.White;
			this.txt计量单位.Enabled = false;
			this.txt计量单位.Location = new System.Drawing.Point(96, 185);
			this.txt计量单位.Name = "txt计量单位";
			this.txt计量单位.Size = new System.Drawing.Size(112, 21);
			this.txt计量单位.TabIndex = 36;
			this.txt计量单位.Text = "";
			this.txt计量单位.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt计量单位_KeyDown);
			// 
			// txt零售价
			// 
			this.txt零售价.BackColor = System.Drawing.Color.White;
			this.txt零售价.Enabled = false;
			this.txt零售价.Location = new System.Drawing.Point(96, 216);
			this.txt零售价.Name = "txt零售价";
			this.txt零售价.Size = new System.Drawing.Size(112, 21);
			this.txt零售价.TabIndex = 36;
			this.txt零售价.Text = "";
			this.txt零售价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt零售价_KeyDown);
			// 
			// txt会员价
			// 
			this.txt会员价.BackColor = System.Drawing.Color.White;
			this.txt会员价.Enabled = false;
			this.txt会员价.Location = new System.Drawing.Point(96, 247);
			this.txt会员价.Name = "txt会员价";
			this.txt会员价.Size = new System.Drawing.Size(112, 21);
			this.txt会员价.TabIndex = 36;
			this.txt会员价.Text = "";
			this.txt会员价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt会员价_KeyDown);
			// 
			// txt成本价
			// 
			this.txt成本价.BackColor = System.Drawing.Color.White;
			this.txt成本价.Enabled = false;
			this.txt成本价.Location = new System.Drawing.Point(96, 277);
			this.txt成本价.Name = "txt成本价";
			this.txt成本价.Size = new System.Drawing.Size(112, 21);
			this.txt成本价.TabIndex = 36;
			this.txt成本价.Text = "";
			this.txt成本价.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt成本价_KeyDown);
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
			// txt商品编号
			// 
			this.txt商品编号.BackColor = System.Drawing.Color.White;
			this.txt商品编号.Enabled = false;
			this.txt商品编号.Location = new System.Drawing.Point(96, 61);
			this.txt商品编号.Name = "txt商品编号";
			this.txt商品编号.Size = new System.Drawing.Size(112, 21);
			this.txt商品编号.TabIndex = 36;
			this.txt商品编号.Text = "";
			// 
			// com商品类别
			// 
			this.com商品类别.BackColor = System.Drawing.Color.White;
			this.com商品类别.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com商品类别.Location = new System.Drawing.Point(96, 30);
			this.com商品类别.Name = "com商品类别";
			this.com商品类别.Size = new System.Drawing.Size(112, 20);
			this.com商品类别.TabIndex = 37;
			this.com商品类别.SelectedIndexChanged += new System.EventHandler(this.com商品类别_SelectedIndexChanged);
			// 
			// txt商品名称
			// 
			this.txt商品名称.BackColor = System.Drawing.Color.White;
			this.txt商品名称.Enabled = false;
			this.txt商品名称.Location = new System.Drawing.Point(96, 92);
			this.txt商品名称.Name = "txt商品名称";
			this.txt商品名称.Size = new System.Drawing.Size(112, 21);
			this.txt商品名称.TabIndex = 36;
			this.txt商品名称.Text = "";
			this.txt商品名称.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt商品名称_KeyDown);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(24, 344);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "备    注：";
			// 
			// txt备注
			// 
			this.txt备注.BackColor = System.Drawing.Color.White;
			this.txt备注.Enabled = false;
			this.txt备注.Location = new System.Drawing.Point(96, 339);
			this.txt备注.Name = "txt备注";
			this.txt备注.Size = new System.Drawing.Size(192, 21);
			this.txt备注.TabIndex = 36;
			this.txt备注.Text = "";
			this.txt备注.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注_KeyDown);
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
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(24, 375);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "库存管理：";
			// 
			// com库存管理
			// 
			this.com库存管理.BackColor = System.Drawing.Color.White;
			this.com库存管理.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.com库存管理.Items.AddRange(new object[] {
															 "是",
															 "否"});
			this.com库存管理.Location = new System.Drawing.Point(96, 371);
			this.com库存管理.Name = "com库存管理";
			this.com库存管理.Size = new System.Drawing.Size(49, 20);
			this.com库存管理.TabIndex = 38;
			this.com库存管理.SelectedIndexChanged += new System.EventHandler(this.com库存管理_SelectedIndexChanged);
			// 
			// btnlook
			// 
			this.btnlook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnlook.Image = ((System.Drawing.Image)(resources.GetObject("btnlook.Image")));
			this.btnlook.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnlook.Location = new System.Drawing.Point(154, 440);
			this.btnlook.Name = "btnlook";
			this.btnlook.Size = new System.Drawing.Size(68, 30);
			this.btnlook.TabIndex = 32;
			this.btnlook.Text = "浏览 &W";
			this.btnlook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnlook.Click += new System.EventHandler(this.btnlook_Click);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(24, 314);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(72, 16);
			this.label12.TabIndex = 61;
			this.label12.Text = "别    名：";
			// 
			// txt别名
			// 
			this.txt别名.BackColor = System.Drawing.Color.White;
			this.txt别名.Enabled = false;
			this.txt别名.Location = new System.Drawing.Point(96, 308);
			this.txt别名.Name = "txt别名";
			this.txt别名.Size = new System.Drawing.Size(112, 21);
			this.txt别名.TabIndex = 62;
			this.txt别名.Text = "";
			this.txt别名.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt别名_KeyDown);
			// 
			// Form数量商品信息
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(752, 493);
			this.Controls.Add(this.txt别名);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.btnlook);
			this.Controls.Add(this.com库存管理);
			this.Controls.Add(this.com商品类别);
			this.Controls.Add(this.txt商品编号);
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
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txt商品名称);
			this.Controls.Add(this.txt规格);
			this.Controls.Add(this.txt产地);
			this.Controls.Add(this.txt计量单位);
			this.Controls.Add(this.txt零售价);
			this.Controls.Add(this.txt会员价);
			this.Controls.Add(this.txt成本价);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txt备注);
			this.Controls.Add(this.label11);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 90);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form数量商品信息";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "数量商品信息";
			this.Load += new System.EventHandler(this.Form数量商品信息_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the categories into the combo and the products into the grid, styles the grid and
		/// binds the edit fields. Nothing here is inside a try, so a failure to open conn or run a
		/// query leaves the handler with an exception.
		/// </summary>
		private void Form数量商品信息_Load(object sender, System.EventArgs e)
		{
			#region 数量商品6个表格中的项目
			conn.Open();
			adapter=new SqlDataAdapter("SELECT 商品类别名称,商品类别代号 FROM 数量商品类别 WHERE 分类='数量商品'",conn);
			da.Clear();
			// The category names fill the combo, and da keeps both names and codes so that save
			// can map the chosen name to its number prefix.
			adapter.Fill(da,"数量商品类别");
			DataTable dt=da.Tables["数量商品类别"];
			foreach(DataRow dr in dt.Rows)
			{
				// Names are added in the order the query returns them; the codes stay only in da.
				com商品类别.Items.AddRange(new object[]{dr["商品类别名称"].ToString()});
			}
			conn.Close();

			// Filled in btnsave_Click to list the products already numbered under one category
			// code. The first three characters of 商品编号 are that code.
			adapter2=new SqlDataAdapter("SELECT * FROM 数量商品 WHERE LEFT(商品编号,3)=@类别代码 ORDER BY 商品编号",conn);
			adapter2.SelectCommand.Parameters.Add(new SqlParameter ("@类别代码", SqlDbType.VarChar, 50,"类别代码"));
			#endregion
			#region 数量商品
			// The column names in this SELECT are the ones the table style and DataBinding refer
			// to. Binding a text box to a column missing from da1 throws, so a column dropped here
			// breaks DataBinding.
			adapter1=new SqlDataAdapter("SELECT 商品编号,商品类别,商品名称,规格,产地,计量单位,零售价,会员价,成本价,备注,是否库存,别名 FROM 数量商品 WHERE 商品分类='数量商品'",conn);
			conn.Open();
			da1.Clear();
			adapter1.Fill(da1,"数量商品");
			conn.Close();

			// The grid uses these column styles only because MappingName equals the DataTable name
			// "数量商品". 产地 gets no column, so it is seen only in the edit field.
			DataGridTableStyle dgts=new DataGridTableStyle();
			dgts.MappingName="数量商品";
			DataGridTextBoxColumn c1=new DataGridTextBoxColumn();
			c1.NullText="";
			c1.HeaderText="商品编号";
			c1.MappingName="商品编号";
			DataGridTextBoxColumn c2=new DataGridTextBoxColumn();
			c2.NullText="";
			c2.HeaderText="商品类别";
			c2.MappingName="商品类别";
			DataGridTextBoxColumn c3=new DataGridTextBoxColumn();
			c3.NullText="";
			c3.HeaderText="商品名称";
			c3.MappingName="商品名称";
			c3.Width=110;
			DataGridTextBoxColumn c4=new DataGridTextBoxColumn();
			c4.NullText="";
			c4.HeaderText="规格";
			c4.MappingName="规格";
			DataGridTextBoxColumn c5=new DataGridTextBoxColumn();
			c5.NullText="";
			c5.HeaderText="计量单位";
			c5.MappingName="计量单位";
			DataGridTextBoxColumn c7=new DataGridTextBoxColumn();
			c7.NullText="";
			c7.HeaderText="零售价";
			c7.MappingName="零售价";
			DataGridTextBoxColumn c8=new DataGridTextBoxColumn();
			c8.NullText="";
			c8.HeaderText="会员价";
			c8.MappingName="会员价";
			DataGridTextBoxColumn c9=new DataGridTextBoxColumn();
			c9.NullText="";
			c9.HeaderText="成本价";
			c9.MappingName="成本价";
			DataGridTextBoxColumn c10=new DataGridTextBoxColumn();
			c10.NullText="";
			c10.Width=80;
			c10.HeaderText="别名";
			c10.MappingName="别名";
			DataGridTextBoxColumn c11=new DataGridTextBoxColumn();
			c11.NullText="";
			c11.HeaderText="是否库存";
			c11.MappingName="是否库存";
			DataGridTextBoxColumn c12=new DataGridTextBoxColumn();
			c12.NullText="";
			c12.HeaderText="备注";
			c12.MappingName="备注";
			dgts.GridColumnStyles.Add(c1);
			dgts.GridColumnStyles.Add(c2);
			dgts.GridColumnStyles.Add(c3);
			dgts.GridColumnStyles.Add(c4);
			dgts.GridColumnStyles.Add(c5);
			dgts.GridColumnStyles.Add(c7);
			dgts.GridColumnStyles.Add(c8);
			dgts.GridColumnStyles.Add(c9);
			dgts.GridColumnStyles.Add(c10);
			dgts.GridColumnStyles.Add(c11);
			dgts.GridColumnStyles.Add(c12);
			dgts.AlternatingBackColor=SystemColors.Info;
			dgts.BackColor=SystemColors.Info;
			dgts.RowHeadersVisible=false;
			dataGrid1.TableStyles.Add(dgts);
			// The grid is bound to the DataTable itself while the edit fields bind through (da1,
			// "数量商品"). BindingContext gives these two separate currency managers, so clicking a
			// grid row does not move the fields; dataGrid1_MouseUp does that by hand.
			dataGrid1.DataSource=da1.Tables["数量商品"];
			#endregion

			// The text boxes start disabled from InitializeComponent; this disables the two combos
			// and Save/Cancel as well, so the form opens in the browse state.
			com商品类别.Enabled=false;
			com库存管理.Enabled=false;
			btncancel.Enabled=false;
			btnsave.Enabled=false;

			SqlCommand count=conn.CreateCommand();
			count.CommandText="SELECT COUNT(*)FROM 数量商品 WHERE 商品分类='数量商品'";
			conn.Open();
			// COUNT(*) comes back as an int, so the direct cast holds.
			int count1=(int)count.ExecuteScalar();
			conn.Close();
			// The caption counts rows in the database with the same filter as adapter1, not the
			// rows in the grid, which differ after a search.
			dataGrid1.CaptionText="数量商品种类： "+count1+"种";
			// Must run last: myBind is null until this call, and the grid click and every button
			// use it.
			DataBinding();	
		}

		/// <summary>
		/// Rebinds every edit field to the current row of da1's 数量商品 table and refreshes myBind.
		/// Called after each refill so the fields show the new rows and drop any text typed but not
		/// saved.
		/// </summary>
		private void DataBinding()
		{
			#region 数量商品
			// Each Clear comes before its Add because binding the same property of a control twice
			// throws.
			txt产地.DataBindings.Clear();
			txt产地.DataBindings.Add("Text",da1,"数量商品.产地");
			txt会员价.DataBindings.Clear();
			txt会员价.DataBindings.Add("Text",da1,"数量商品.会员价");
			txt商品名称.DataBindings.Clear();
			txt商品名称.DataBindings.Add("Text",da1,"数量商品.商品名称");
			txt商品编号.DataBindings.Clear();
			txt商品编号.DataBindings.Add("Text",da1,"数量商品.商品编号");
			com商品类别.DataBindings.Clear();
			com商品类别.DataBindings.Add("Text",da1,"数量商品.商品类别");
			txt备注.DataBindings.Clear();
			txt备注.DataBindings.Add("Text",da1,"数量商品.备注");
			txt成本价.DataBindings.Clear();
			txt成本价.DataBindings.Add("Text",da1,"数量商品.成本价");
			txt规格.DataBindings.Clear();
			txt规格.DataBindings.Add("Text",da1,"数量商品.规格");
			txt计量单位.DataBindings.Clear();
			txt计量单位.DataBindings.Add("Text",da1,"数量商品.计量单位");
			txt零售价.DataBindings.Clear();
			txt零售价.DataBindings.Add("Text",da1,"数量商品.零售价");
			com库存管理.DataBindings.Clear();
			com库存管理.DataBindings.Add("Text",da1,"数量商品.是否库存");
			txt别名.DataBindings.Clear();
			txt别名.DataBindings.Add("Text",da1,"数量商品.别名");
			// Built from the same (da1, "数量商品") pair as the bindings above, so setting
			// myBind.Position moves every field together.
			myBind=this.BindingContext[da1,"数量商品"];
			#endregion
		}

		/// <summary>
		/// Also the form's CancelButton, set in InitializeComponent.
		/// </summary>
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			Close ();
		}

		/// <summary>
		/// Switches to the add state: every field unlocks, including the category combo, while 商品编号
		/// stays disabled because save generates it.
		/// </summary>
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			bNewRecord=true;
			txt产地.Enabled=true;
			txt会员价.Enabled=true;
			txt商品名称.Enabled=true;
			txt备注.Enabled=true;
			txt成本价.Enabled=true;
			txt规格.Enabled=true;
			txt计量单位.Enabled=true;
			txt零售价.Enabled=true;
			txt别名.Enabled=true;
			com商品类别.Enabled=true;
			com库存管理.Enabled=true;
			btncancel.Enabled=true;
			btnsave.Enabled=true;

			btnadd.Enabled=false;
			btndel.Enabled=false;
			btnfind.Enabled=false;
			btnmod.Enabled=false;
			// Quit stays disabled until Save or Cancel ends the edit.
			btnquit.Enabled=false;
			btnlook.Enabled=false;

			// Bindings are dropped before the fields are blanked so that the empty values are not
			// written back into the row currently shown.
			txt产地.DataBindings.Clear();
			txt会员价.DataBindings.Clear();
			txt商品名称.DataBindings.Clear();
			txt商品编号.DataBindings.Clear();
			txt备注.DataBindings.Clear();
			txt成本价.DataBindings.Clear();
			txt规格.DataBindings.Clear();
			txt计量单位.DataBindings.Clear();
			txt零售价.DataBindings.Clear();
			txt别名.DataBindings.Clear();
			com商品类别.DataBindings.Clear();
			com库存管理.DataBindings.Clear();

			// Prices start at 0.00. Cost may stay 0 because save only needs it to be non-negative,
			// but the retail and member prices must be changed, since save rejects anything not
			// above zero.
			txt会员价.Text="0.00";
			txt成本价.Text="0.00";
			txt零售价.Text="0.00";
			
			txt产地.Text="";
			txt商品名称.Text="";
			txt备注.Text="";
			txt规格.Text="";
			txt计量单位.Text="";
			com商品类别.Text="";
			// "是" is one of the two fixed items of com库存管理.
			com库存管理.Text="是";
			txt商品编号.Text="";
			txt别名.Text="";
			
			txt商品名称.Focus();
		}

		/// <summary>
		/// Switches to the edit state for the product currently shown, the current row of myBind.
		/// Unlike add, the category combo stays disabled.
		/// </summary>
		private void btnmod_Click(object sender, System.EventArgs e)
		{
			bNewRecord=false;

			txt产地.Enabled=true;
			txt会员价.Enabled=true;
			txt商品名称.Enabled=true;
			txt备注.Enabled=true;
			txt成本价.Enabled=true;
			txt规格.Enabled=true;
			txt计量单位.Enabled=true;
			txt零售价.Enabled=true;
			txt别名.Enabled=true;
			com库存管理.Enabled=true;
		
			btncancel.Enabled=true;
			btnsave.Enabled=true;

			btnadd.Enabled=false;
			btndel.Enabled=false;
			btnfind.Enabled=false;
			btnmod.Enabled=false;
			btnquit.Enabled=false;
			btnfind.Enabled=false;
			btnlook.Enabled=false;
		
			// 商品编号 and 商品类别 stay bound and disabled: the number is the key of the UPDATE, and an
			// edit never changes the category.
			txt产地.DataBindings.Clear();
			txt会员价.DataBindings.Clear();
			txt商品名称.DataBindings.Clear();
			txt备注.DataBindings.Clear();
			txt成本价.DataBindings.Clear();
			txt规格.DataBindings.Clear();
			txt计量单位.DataBindings.Clear();
			txt零售价.DataBindings.Clear();
			com库存管理.DataBindings.Clear();
			txt别名.DataBindings.Clear();

			txt商品名称.Focus();
			// Selects the whole name so typing replaces it.
			txt商品名称.SelectAll ();
		}

		/// <summary>
		/// Deletes the shown product from the database after the user confirms. It then refills the
		/// list, restores the position, updates the caption and logs the delete.
		/// </summary>
		private void btndel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Cancel in the message box leaves everything as it was.
				if(MessageBox.Show("确实要删除该商品吗？","删除确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
				{
					string s="DELETE FROM 数量商品 WHERE 商品编号=@商品编号";
					SqlCommand myCommand=new SqlCommand();
					myCommand.CommandText=s;
					// Deletes the product shown in the edit fields. That is the current row of
					// myBind, which can differ from the row highlighted in the grid.
					myCommand.Parameters.AddWithValue("@商品编号",txt商品编号.Text);
					myCommand.Connection =conn;
					conn.Open();
					myCommand.ExecuteNonQuery ();
					conn.Close();
					// The post-decrement stores the position from before the delete in nowPosition
					// and moves the binding one row back.
					nowPosition=myBind.Position--;
					da1.Tables["数量商品"].Rows[myBind.Position].Delete(); 
					da1.AcceptChanges();
					MessageBox.Show("商品删除成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da1.Clear();
					adapter1.Fill(da1,"数量商品");
					DataBinding();
					// The pre-delete index is set again after the refill, so the fields show
					// whichever product now sits at that index.
					myBind.Position =nowPosition;
					dataGrid1.DataSource=da1.Tables["数量商品"];
					// myBind.Position is -1 when the table has no rows, and Math.Max keeps the
					// grid index at 0 in that case.
					dataGrid1.CurrentRowIndex=Math.Max(myBind.Position,0);
					dataGrid1.Refresh ();
					// Recounts from the database so the caption follows the delete.
					SqlCommand count=conn.CreateCommand();
					count.CommandText="SELECT COUNT(*)FROM 数量商品 WHERE 商品分类='数量商品'";
					conn.Open();
					int count1=(int)count.ExecuteScalar();
					conn.Close();
					dataGrid1.CaptionText="数量商品种类： "+count1+"种";

					// Each log row stores the date in 时间, and the message carries the full time
					// and the operator in ID.
					string sqlrizhi="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
					SqlCommand addrizhi=new SqlCommand();
					addrizhi.CommandText=sqlrizhi;
					addrizhi.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
					addrizhi.Parameters.AddWithValue("@系统日志","删除数量商品信息。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					addrizhi.Connection =conn;
					conn.Open();
					addrizhi.ExecuteNonQuery ();
					conn.Close();
				}
			}
			catch
			{
				// Any failure in the block lands here, including a failed log insert after the
				// DELETE has already run, so this message can appear for a product that is gone.
				MessageBox.Show("删除商品记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// Closes a connection left open by the failing step, so the next command's Open
				// does not throw.
				if(conn.State==ConnectionState.Open)
					conn.Close();
			}				
		}

		/// <summary>
		/// Returns to the browse state without saving; the fields go back to the stored values of
		/// the row.
		/// </summary>
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			txt产地.Enabled=false;
			txt会员价.Enabled=false;
			txt商品名称.Enabled=false;
			txt备注.Enabled=false;
			txt成本价.Enabled=false;
			txt规格.Enabled=false;
			txt计量单位.Enabled=false;
			txt零售价.Enabled=false;
			txt别名.Enabled=false;
			com商品类别.Enabled=false;
			com库存管理.Enabled=false;
			btncancel.Enabled=false;
			btnsave.Enabled=false;

			btnadd.Enabled=true;
			btndel.Enabled=true;
			btnfind.Enabled=true;
			btnmod.Enabled=true;
			btnquit.Enabled=true;
			btnlook.Enabled=true;
			// Rebinding throws away the typed values, so the position is saved and put back to
			// keep the same row shown.
			nowPosition=myBind.Position;
			DataBinding();
			myBind.Position =nowPosition;
		}

		/// <summary>
		/// Saves the product in the fields: an INSERT with a generated number when bNewRecord is
		/// true, or an UPDATE keyed by 商品编号 otherwise. A validation failure shows a message,
		/// focuses the field in question and returns with the form still in edit state.
		/// </summary>
		private void btnsave_Click(object sender, System.EventArgs e)
		{
			// b1, b2 and b3 record whether the retail, member and cost price text parsed as a
			// decimal.
			bool b1=false;
			bool b2=false;
			bool b3=false;
			decimal _decimal1=0;
			decimal _decimal2=0;
			decimal _decimal3=0;

			try
			{
				// Parsing happens before the mode check because both branches validate the same
				// three prices. Convert.ToDecimal follows the current culture, and text that does
				// not parse leaves its flag false.
				_decimal1=Convert.ToDecimal(txt零售价.Text);
				b1=true;
			}
			catch
			{
				b1=false;
			}
			try
			{
				_decimal2=Convert.ToDecimal(txt会员价.Text);
				b2=true;
			}
			catch
			{
				b2=false;
			}
			try
			{
				_decimal3=Convert.ToDecimal(txt成本价.Text);
				b3=true;
			}
			catch
			{
				b3=false;
			}
			if(bNewRecord)
			{
				try
				{
					// Only an add checks the category, because an edit cannot change it.
					if(com商品类别.Text=="")
					{
						MessageBox.Show("请选择商品类别！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						com商品类别.Focus();
						return;
					}
					else if(b1==false||_decimal1<=0)
					{
						MessageBox.Show("零售价输入不合法！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						txt零售价.Focus();
						return;
					}
					else if(b2==false||_decimal2<=0)
					{
						MessageBox.Show("会员价输入不合法！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						txt会员价.Focus();
						return;
					}
					else if(b3==false||_decimal3<0)
					{
						MessageBox.Show("成本价输入不合法！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						txt成本价.Focus();
						return;
					}
					else if(txt商品名称.Text.Trim()=="")
					{
						MessageBox.Show("请输入商品名称！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						txt商品名称.Focus();
						return;
					}

					// Filled once at load; setting PrimaryKey again on a later save is harmless
					// when the key is the same.
					DataTable dt=da.Tables["数量商品类别"];
					// Rows.Find needs a primary key, and setting it throws if two categories share
					// a name. An unknown name gives a null row, and the NullReferenceException
					// lands in the catch below.
					dt.PrimaryKey =new DataColumn []{dt.Columns["商品类别名称"]};
					DataRow dr;
					dr=dt.Rows.Find(com商品类别.Text);
					string 代号=dr["商品类别代号"].ToString();
					string str1="";
					string str2="";
					string strfinal="";
					// Parameter 0 is @类别代码, the only parameter adapter2's query declares.
					adapter2.SelectCommand.Parameters[0].Value=代号;
					da2.Clear();
					adapter2.Fill(da2,"数量商品");
					DataTable dt1=da2.Tables["数量商品"];
					// After the loop i equals the number of products already in the category.
					int i=0;
					foreach(DataRow drw in dt1.Rows)
					{
						string no=drw["商品编号"].ToString();
						i=i+1;
						
					}
					// With no product yet in the category, numbering starts at 0001.
					if(i==0)
						txt商品编号.Text=代号+"0001";
					else if(i>0)
					{
						// adapter2 sorts by 商品编号 ascending, so the row this loop ends on carries
						// the largest number by string order.
						foreach(DataRow dr1 in dt1.Rows)
						{
							str1=dr1["商品编号"].ToString();
						}
						// A number is the three-character category code followed by a four-digit
						// sequence. The sequence is the one on the last row the query returned,
						// plus one, padded with zeros to four digits. For example, a last number
						// ending in 0041 gives j=42, k=2 and a new number ending in 0042. Past
						// 9999, k goes negative and no padding is added, so the sequence has five
						// digits. A stored number shorter than seven characters makes Substring
						// throw, and the catch below reports that as an add error.
						str2=str1.Substring(3,4);
						int j=Convert.ToInt32(str2)+1;
						int k=4-j.ToString().Length ;
						for(int m=0;m<k;m++)
						{
							strfinal=strfinal+"0";
						}
						txt商品编号.Text=代号+strfinal+j.ToString();
					}
					// The INSERT lists seventeen columns; the fixed values below fill the ones the
					// form has no field for.
					string sql1="INSERT INTO 数量商品(商品编号,商品类别,商品名称,别名,规格,产地,计量单位,零售价,会员价,成本价,商品分类,是否参与折扣,是否库存,数量,钟长度,提成金额,备注) VALUES (";
					sql1=sql1+"@商品编号, @商品类别, @商品名称,@别名,@规格,@产地,@计量单位,@零售价,@会员价,@成本价,";
					// 商品分类 is fixed to '数量商品', the value the list and count queries filter on. The
					// other fixed columns get '否' and '0'.
					sql1=sql1+"'数量商品','否',@是否库存,'0','0','0',@备注) ";
					SqlCommand myCommand1=new SqlCommand();
					myCommand1.CommandText=sql1;
					myCommand1.Parameters.AddWithValue("@商品编号",txt商品编号.Text);
					myCommand1.Parameters.AddWithValue("@商品类别",com商品类别.Text);
					myCommand1.Parameters.AddWithValue("@商品名称",txt商品名称.Text);
					myCommand1.Parameters.AddWithValue("@别名",txt别名.Text);
					myCommand1.Parameters.AddWithValue("@规格",txt规格.Text);
					myCommand1.Parameters.AddWithValue("@产地",txt产地.Text);
					myCommand1.Parameters.AddWithValue("@计量单位",txt计量单位.Text);
					// The prices are sent as the typed strings, not the parsed decimals.
					myCommand1.Parameters.AddWithValue("@零售价",txt零售价.Text);
					myCommand1.Parameters.AddWithValue("@会员价",txt会员价.Text);
					myCommand1.Parameters.AddWithValue("@成本价",txt成本价.Text);
					myCommand1.Parameters.AddWithValue("@是否库存",com库存管理.Text);
					myCommand1.Parameters.AddWithValue("@备注",txt备注.Text);
					myCommand1.Connection =conn;
					conn.Open();
					myCommand1.ExecuteNonQuery ();
					if(this.BindingContext[da1,"数量商品"].Count==0)
						myBind.Position =myBind.Position +1;
					da1.AcceptChanges();
					object shown=dataGrid1.DataSource;dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da1.Clear();
					adapter1.Fill(da1,"数量商品");
					dataGrid1.DataSource=shown;
					conn.Close();
					// Rebinds after conn is closed, so the fields now read from the refilled
					// table.
					DataBinding();
					// Shows the last row of the refilled table. With a single row, position 0 is
					// already that row, so nothing moves.
					if(myBind.Count >1)
						myBind.Position =myBind.Count -1;
					SqlCommand count=conn.CreateCommand();
					count.CommandText="SELECT COUNT(*)FROM 数量商品 WHERE 商品分类='数量商品'";
					conn.Open();
					int count1=(int)count.ExecuteScalar();
					conn.Close();
					dataGrid1.CaptionText="数量商品种类： "+count1+"种";

					string sqlrizhi="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
					SqlCommand addrizhi=new SqlCommand();
					addrizhi.CommandText=sqlrizhi;
					// 时间 holds the date only; the exact time goes into the message text.
					addrizhi.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
					addrizhi.Parameters.AddWithValue("@系统日志","添加数量商品信息。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					addrizhi.Connection =conn;
					conn.Open();
					addrizhi.ExecuteNonQuery ();
					conn.Close();

					txt产地.Enabled=false;
					txt会员价.Enabled=false;
					txt商品名称.Enabled=false;
					txt备注.Enabled=false;
					txt成本价.Enabled=false;
					txt规格.Enabled=false;
					txt计量单位.Enabled=false;
					txt零售价.Enabled=false;
					txt别名.Enabled=false;
					com商品类别.Enabled=false;
					com库存管理.Enabled=false;
					btncancel.Enabled=false;
					btnsave.Enabled=false;
					btnadd.Enabled=true;
					btndel.Enabled=true;
					btnfind.Enabled=true;
					btnmod.Enabled=true;
					btnquit.Enabled=true;
					btnlook.Enabled=true;
					// Focus goes back to Add, ready for the next product.
					btnadd.Focus();
				}
				catch
				{
					// The connection is shared with the find and browse dialogs, so it is closed
					// here; a later Open on a connection left open would throw.
					MessageBox.Show("添加商品记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					// Leaves conn closed after a failed add, as the delete catch does.
					if(conn.State==ConnectionState.Open)
						conn.Close();
				}
			}
			// This is a separate if rather than an else. The add branch never changes bNewRecord,
			// so only one branch runs per click.
			if(!bNewRecord)
			{
				try
				{
					// Edit validation checks the name first and then the prices, with the same
					// price rules as add.
					if(txt商品名称.Text.Trim()=="")
					{
						MessageBox.Show("商品名称不能为空！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt商品名称.Focus();
						return;
					}
					else if(b1==false||_decimal1<=0)
					{
						MessageBox.Show("零售价输入不合法！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						txt零售价.Focus();
						return;
					}
					else if(b2==false||_decimal2<=0)
					{
						MessageBox.Show("会员价输入不合法！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						txt会员价.Focus();
						return;
					}
					else if(b3==false||_decimal3<0)
					{
						MessageBox.Show("成本价输入不合法！","错误提示",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
						txt成本价.Focus();
						return;
					}
					string sql2=" UPDATE 数量商品 SET ";
					sql2=sql2+" 商品名称=@商品名称, 规格=@规格, 产地=@产地, 计量单位=@计量单位, 零售价=@零售价, 会员价=@会员价, 成本价=@成本价, 是否库存=@是否库存, 备注=@备注, 别名=@别名";
					sql2=sql2+" WHERE 商品编号=@商品编号";
					SqlCommand myCommand2=new SqlCommand();
					myCommand2.CommandText=sql2;
					myCommand2.Parameters.AddWithValue("@商品名称",txt商品名称.Text);
					myCommand2.Parameters.AddWithValue("@规格",txt规格.Text);
					myCommand2.Parameters.AddWithValue("@产地",txt产地.Text);
					myCommand2.Parameters.AddWithValue("@计量单位",txt计量单位.Text);
					myCommand2.Parameters.AddWithValue("@零售价",txt零售价.Text);
					myCommand2.Parameters.AddWithValue("@会员价",txt会员价.Text);
					myCommand2.Parameters.AddWithValue("@成本价",txt成本价.Text);
					myCommand2.Parameters.AddWithValue("@是否库存",com库存管理.Text);
					myCommand2.Parameters.AddWithValue("@备注",txt备注.Text);
					myCommand2.Parameters.AddWithValue("@别名",txt别名.Text);
					// The key comes from the still-bound number box, which is the current row of
					// myBind.
					myCommand2.Parameters.AddWithValue("@商品编号",txt商品编号.Text);
					myCommand2.Connection =conn;
					conn.Open();
					myCommand2.ExecuteNonQuery ();
					conn.Close();
					// Saved so the refill below can show the same index again.
					nowPosition=myBind.Position;
					da1.Tables["数量商品"].Rows[myBind.Position].BeginEdit();
					da1.Tables["数量商品"].Rows[myBind.Position].EndEdit();

					da1.AcceptChanges();
					MessageBox.Show("商品记录修改成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					object shown=dataGrid1.DataSource;dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da1.Clear();
					adapter1.Fill(da1,"数量商品");
					dataGrid1.DataSource=shown;
					DataBinding();
					// Restored by index, so it shows the edited product only if the refill returns
					// the rows in the same order.
					myBind.Position =nowPosition;

					string sqlrizhi="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
					SqlCommand addrizhi=new SqlCommand();
					addrizhi.CommandText=sqlrizhi;
					addrizhi.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
					addrizhi.Parameters.AddWithValue("@系统日志","修改数量商品信息。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
					addrizhi.Connection =conn;
					conn.Open();
					addrizhi.ExecuteNonQuery ();
					conn.Close();
					
					txt产地.Enabled=false;
					txt会员价.Enabled=false;
					txt商品名称.Enabled=false;
					txt备注.Enabled=false;
					txt成本价.Enabled=false;
					txt规格.Enabled=false;
					txt计量单位.Enabled=false;
					txt零售价.Enabled=false;
					txt别名.Enabled=false;
					com商品类别.Enabled=false;
					com库存管理.Enabled=false;
					btncancel.Enabled=false;
					btnsave.Enabled=false;
					btnadd.Enabled=true;
					btndel.Enabled=true;
					btnfind.Enabled=true;
					btnmod.Enabled=true;
					btnquit.Enabled=true;
					btnlook.Enabled=true;
				}
				catch
				{
					// Any failure in the UPDATE, refill or log step shows this message, and the
					// form stays in edit state.
					MessageBox.Show("修改商品记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if(conn.State==ConnectionState.Open)
						conn.Close();
				}
			}
		}
		/// <summary>
		/// Picking a category moves the cursor to the name field.
		/// </summary>
		private void com商品类别_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txt商品名称.Focus();
		}

		/// <summary>
		/// Moves the edit fields to the row clicked in the grid, but only while no add or edit is
		/// open. It walks myBind from the first row until txt商品编号 shows the clicked number, so the
		/// cost grows with the row count.
		/// </summary>
		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Save is enabled only during an add or edit. Moving the row then would change which
			// product the UPDATE targets, because txt商品编号 stays bound during an edit.
			if(btnsave.Enabled==false)
			{
				Point hitpoint=new Point(e.X,e.Y);
				DataGrid.HitTestInfo hit=dataGrid1.HitTest(hitpoint);
				if(hit.Type==DataGrid.HitTestType.Cell)
				{
					dataGrid1.Select(hit.Row);
					string 商品编号;
					
					// Column 0 is 商品编号 only because c1 is added first to the table style in the
					// load handler.
					商品编号=dataGrid1[dataGrid1.CurrentCell.RowNumber,0].ToString();
				
					// The check comes before each move. For example, with three rows and a match
					// at index 2, the checks at 0 and 1 fail and move on, the check at 2 matches,
					// and the handler returns with the fields on that product.
					myBind.Position =0;
					int icount=this.BindingContext[da1,"数量商品"].Count;
					for(int i=0;i<icount;i++)
					{
						if(商品编号==txt商品编号.Text)
							return;
						myBind.Position =myBind.Position +1;
					}
				}
			}
		}

		/// <summary>
		/// Opens the find dialog modally and passes it conn, the operator ID and this form.
		/// </summary>
		private void btnfind_Click(object sender, System.EventArgs e)
		{
			Form数量商品查找 f2=new Form数量商品查找();
			f2.conn =conn;
			f2.ID=ID;
			f2.f1=this;
			f2.ShowDialog();
		}

		/// <summary>
		/// Shows a search result in the grid and moves the edit fields to its first product.
		/// adapter3 is never set in this class and must be assigned before this runs. An empty
		/// result leaves s empty.
		/// </summary>
		public void spfind()
		{
			string s="";
			conn.Open();
			da3.Clear();
			adapter3.Fill(da3,"数量商品");
			conn.Close();
			dataGrid1.Refresh();
			// From here the grid shows the search result, while the caption still holds the
			// database total.
			dataGrid1.DataSource=da3.Tables["数量商品"];
			myBind.Position =0;
			DataTable dt1=da3.Tables["数量商品"];
				
			// Only the first result row's number is taken; the fields are moved to that product
			// alone.
			foreach(DataRow dr in dt1.Rows)
			{
				s=dr["商品编号"].ToString();
				break;
			}
			// The fields stay bound to da1, so this is the same linear walk as dataGrid1_MouseUp,
			// over da1 rather than the da3 rows now in the grid.
			int icount=this.BindingContext[da1,"数量商品"].Count;
			for(int i=0;i<icount;i++)
			{
				if(s==txt商品编号.Text)
					return;
				myBind.Position =myBind.Position +1;
			}
		}

		/// <summary>
		/// Enter moves from field to field, and any other key is left to the text box.
		/// </summary>
		private void txt商品名称_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt规格.Focus();
			}
			// Passes the key on to the form's own OnKeyDown. Enter moves through the fields in
			// screen order and ends on Save.
			base.OnKeyDown (e);
		}

		private void txt规格_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt产地.Focus();
			}
			base.OnKeyDown (e);

		}

		private void txt产地_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt计量单位.Focus();
			}
			base.OnKeyDown (e);

		}

		private void txt计量单位_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt零售价.Focus();
			}
			base.OnKeyDown (e);

		}

		private void txt零售价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt会员价.Focus();
			}
			base.OnKeyDown (e);

		}

		private void txt会员价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt成本价.Focus();
			}
			base.OnKeyDown (e);

		}

		/// <summary>
		/// Enter goes from 成本价 to 别名, which sits just below it on screen, and then on to 备注.
		/// </summary>
		private void txt成本价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt别名.Focus();
			}
			base.OnKeyDown (e);

		}

		/// <summary>
		/// Enter on 备注 goes straight to Save, so the 库存管理 combo stays outside the Enter chain.
		/// </summary>
		private void txt备注_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				btnsave.Focus();
			}
			base.OnKeyDown (e);

		}

		/// <summary>
		/// The browse is logged before the dialog opens.
		/// </summary>
		private void btnlook_Click(object sender, System.EventArgs e)
		{
			// The log row is written even if the dialog is closed straight away.
			string sqlrizhi="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
			SqlCommand addrizhi=new SqlCommand();
			addrizhi.CommandText=sqlrizhi;
			addrizhi.Parameters.AddWithValue("@时间",DateTime.Now.Date.ToString());
			addrizhi.Parameters.AddWithValue("@系统日志","数量商品浏览。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
			addrizhi.Connection =conn;
			conn.Open();
			addrizhi.ExecuteNonQuery ();
			conn.Close();

			// The browse dialog gets only conn, not the operator ID.
			Form数量商品浏览 f4=new Form数量商品浏览();
			f4.conn=conn;
			f4.ShowDialog();
		}

		/// <summary>
		/// Choosing 是 or 否 moves focus to Save, the last step after 备注.
		/// </summary>
		private void com库存管理_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnsave.Focus();
		}

		/// <summary>
		/// Enter on 别名 moves on to 备注.
		/// </summary>
		private void txt别名_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter )
			{
				e.Handled =true;
				txt备注.Focus();
			}
			base.OnKeyDown (e);
		}
	}
}
