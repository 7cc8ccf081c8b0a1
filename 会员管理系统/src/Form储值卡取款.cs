/*
 * Withdraws money from a member's stored-value card and can print a receipt. Load caches the
 * member, transaction log and settings tables. Enter in the swipe box finds the card in the cached
 * member table, shows its details and withdrawal history, and keeps its number, password and
 * balance in fields. The 密码设置 setting decides whether a password is asked for before the amount
 * box opens. Enter in that box enables the button, whose click checks the cached balance, writes a
 * negative log row and the balance update in one transaction, refreshes the caches, optionally
 * prints, resets the form and logs the action.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Runtime.InteropServices;


namespace 会员管理系统
{
	/// <summary>
	/// Form储值卡取款 的摘要说明。
	/// </summary>
	public class Form储值卡取款 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txt取款金额;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.Button btn取款;
		/// <summary>
		/// da holds the whole 会员支存 table and is refilled after each withdrawal.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// da1 is the cached 会员信息 table. The swipe lookup and the balance check both read from it
		/// instead of querying the database.
		/// </summary>
		private System.Data.DataSet da1;
		/// <summary>
		/// da2 holds only the swiped card's withdrawal rows and is the data source of dataGrid1.
		/// </summary>
		private System.Data.DataSet da2;

		/// <summary>
		/// The connection is used only briefly. Each load step, the withdrawal transaction and the
		/// log insert open it and close it again.
		/// </summary>
		public SqlConnection conn;
		/// <summary>
		/// This connection points at the local Access configuration file. Only the printer-mode
		/// query uses it.
		/// </summary>
		public OleDbConnection conn1;
		/// <summary>
		/// adapter fills da, adapter1 fills da1, adapter2 fills da2 per card, and adapter3 fills
		/// da3 with the settings table.
		/// </summary>
		public SqlDataAdapter adapter;
		public SqlDataAdapter adapter1;
		public SqlDataAdapter adapter2;
		public SqlDataAdapter adapter3;
		/// <summary>
		/// ID is the operator name written into 操作人, the system log text and both receipt layouts.
		/// Only the transaction insert turns a null ID into an empty string.
		/// </summary>
		public string ID;
		/// <summary>
		/// mmsz holds the 密码设置 value read at load and selects the password, direct or fallback mode
		/// at each swipe.
		/// </summary>
		public string mmsz;
		/// <summary>
		/// password is the card's 密码 value taken at the last valid swipe, and txtpassword_KeyDown
		/// compares against it.
		/// </summary>
		public string password;
		/// <summary>
		/// knje is the balance text taken at the swipe. It is shown after the password step, and
		/// both receipts compute the remaining balance from it.
		/// </summary>
		public string knje;
		/// <summary>
		/// 已刷卡号 is set only when a card with status "正常" is swiped. btn取款_Click refuses to run when
		/// txt刷卡 no longer matches it.
		/// </summary>
		private string 已刷卡号;
		private System.Windows.Forms.TextBox txt会员姓名;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txt卡状态;
		private System.Windows.Forms.TextBox txt卡类型;
		private System.Windows.Forms.TextBox txt证件号码;
		private System.Windows.Forms.TextBox txt地址;
		private System.Windows.Forms.TextBox txt联系电话;
		private System.Windows.Forms.TextBox txt联系人;
		private System.Windows.Forms.TextBox txt发卡日期;
		private System.Windows.Forms.TextBox txt截止日期;
		private System.Windows.Forms.TextBox txt卡内金额;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txt刷卡;
		/// <summary>
		/// da3 receives the 其它设置 table, and only its first row is read.
		/// </summary>
		private System.Data.DataSet da3;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label;
		/// <summary>
		/// txtpassword is made visible at a swipe in password mode, and Enter in it is handled by
		/// txtpassword_KeyDown.
		/// </summary>
		private System.Windows.Forms.TextBox txtpassword;
		/// <summary>
		/// printDocument1 draws the receipt in printDocument1_PrintPage when the printer mode is
		/// not "a".
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form储值卡取款()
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
			// The Dispose call covers only designer components. conn and conn1 are not disposed
			// here.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form储值卡取款));
			this.label14 = new System.Windows.Forms.Label();
			this.txt取款金额 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnquit = new System.Windows.Forms.Button();
			this.btn取款 = new System.Windows.Forms.Button();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			this.da2 = new System.Data.DataSet();
			this.txt会员姓名 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.txt卡状态 = new System.Windows.Forms.TextBox();
			this.txt卡类型 = new System.Windows.Forms.TextBox();
			this.txt证件号码 = new System.Windows.Forms.TextBox();
			this.txt地址 = new System.Windows.Forms.TextBox();
			this.txt联系电话 = new System.Windows.Forms.TextBox();
			this.txt联系人 = new System.Windows.Forms.TextBox();
			this.txt发卡日期 = new System.Windows.Forms.TextBox();
			this.txt截止日期 = new System.Windows.Forms.TextBox();
			this.txt卡内金额 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.label1 = new System.Windows.Forms.Label();
			this.txt刷卡 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label = new System.Windows.Forms.Label();
			this.txtpassword = new System.Windows.Forms.TextBox();
			this.da3 = new System.Data.DataSet();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).BeginInit();
			this.SuspendLayout();
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label14.ForeColor = System.Drawing.Color.Black;
			this.label14.Location = new System.Drawing.Point(88, 380);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(16, 19);
			this.label14.TabIndex = 34;
			this.label14.Text = "￥";
			// 
			// txt取款金额
			// 
			this.txt取款金额.BackColor = System.Drawing.Color.LightBlue;
			this.txt取款金额.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt取款金额.Enabled = false;
			this.txt取款金额.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txt取款金额.Location = new System.Drawing.Point(112, 374);
			this.txt取款金额.Name = "txt取款金额";
			this.txt取款金额.Size = new System.Drawing.Size(128, 26);
			this.txt取款金额.TabIndex = 33;
			this.txt取款金额.Text = "";
			this.txt取款金额.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt取款金额_KeyDown);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label12.ForeColor = System.Drawing.Color.Black;
			this.label12.Location = new System.Drawing.Point(24, 381);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(80, 18);
			this.label12.TabIndex = 32;
			this.label12.Text = "取款金额：";
			// 
			// btnquit
			// 
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(373, 372);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(67, 30);
			this.btnquit.TabIndex = 36;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// btn取款
			// 
			this.btn取款.Enabled = false;
			this.btn取款.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn取款.Image = ((System.Drawing.Image)(resources.GetObject("btn取款.Image")));
			this.btn取款.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn取款.Location = new System.Drawing.Point(297, 372);
			this.btn取款.Name = "btn取款";
			this.btn取款.Size = new System.Drawing.Size(67, 30);
			this.btn取款.TabIndex = 35;
			this.btn取款.Text = "取款 &C";
			this.btn取款.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn取款.Click += new System.EventHandler(this.btn取款_Click);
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
			// txt会员姓名
			// 
			this.txt会员姓名.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt会员姓名.Location = new System.Drawing.Point(88, 21);
			this.txt会员姓名.Name = "txt会员姓名";
			this.txt会员姓名.ReadOnly = true;
			this.txt会员姓名.Size = new System.Drawing.Size(120, 21);
			this.txt会员姓名.TabIndex = 1;
			this.txt会员姓名.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "会员姓名：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "状    态：";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 81);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "类    型：";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 109);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "证件号码：";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 138);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "地    址：";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(224, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "联系电话：";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(232, 53);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "联系人：";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(224, 81);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "发卡日期：";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(224, 109);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "截止日期：";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 166);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "卡内金额：";
			// 
			// txt卡状态
			// 
			this.txt卡状态.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt卡状态.Location = new System.Drawing.Point(88, 49);
			this.txt卡状态.Name = "txt卡状态";
			this.txt卡状态.ReadOnly = true;
			this.txt卡状态.Size = new System.Drawing.Size(120, 21);
			this.txt卡状态.TabIndex = 1;
			this.txt卡状态.Text = "";
			// 
			// txt卡类型
			// 
			this.txt卡类型.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt卡类型.Location = new System.Drawing.Point(88, 77);
			this.txt卡类型.Name = "txt卡类型";
			this.txt卡类型.ReadOnly = true;
			this.txt卡类型.Size = new System.Drawing.Size(120, 21);
			this.txt卡类型.TabIndex = 1;
			this.txt卡类型.Text = "";
			// 
			// txt证件号码
			// 
			this.txt证件号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt证件号码.Location = new System.Drawing.Point(88, 105);
			this.txt证件号码.Name = "txt证件号码";
			this.txt证件号码.ReadOnly = true;
			this.txt证件号码.Size = new System.Drawing.Size(120, 21);
			this.txt证件号码.TabIndex = 1;
			this.txt证件号码.Text = "";
			// 
			// txt地址
			// 
			this.txt地址.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt地址.Location = new System.Drawing.Point(88, 133);
			this.txt地址.Name = "txt地址";
			this.txt地址.ReadOnly = true;
			this.txt地址.Size = new System.Drawing.Size(328, 21);
			this.txt地址.TabIndex = 1;
			this.txt地址.Text = "";
			// 
			// txt联系电话
			// 
			this.txt联系电话.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt联系电话.Location = new System.Drawing.Point(296, 21);
			this.txt联系电话.Name = "txt联系电话";
			this.txt联系电话.ReadOnly = true;
			this.txt联系电话.Size = new System.Drawing.Size(120, 21);
			this.txt联系电话.TabIndex = 1;
			this.txt联系电话.Text = "";
			// 
			// txt联系人
			// 
			this.txt联系人.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt联系人.Location = new System.Drawing.Point(296, 49);
			this.txt联系人.Name = "txt联系人";
			this.txt联系人.ReadOnly = true;
			this.txt联系人.Size = new System.Drawing.Size(120, 21);
			this.txt联系人.TabIndex = 1;
			this.txt联系人.Text = "";
			// 
			// txt发卡日期
			// 
			this.txt发卡日期.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt发卡日期.Location = new System.Drawing.Point(296, 76);
			this.txt发卡日期.Name = "txt发卡日期";
			this.txt发卡日期.ReadOnly = true;
			this.txt发卡日期.Size = new System.Drawing.Size(120, 21);
			this.txt发卡日期.TabIndex = 1;
			this.txt发卡日期.Text = "";
			// 
			// txt截止日期
			// 
			this.txt截止日期.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt截止日期.Location = new System.Drawing.Point(296, 103);
			this.txt截止日期.Name = "txt截止日期";
			this.txt截止日期.ReadOnly = true;
			this.txt截止日期.Size = new System.Drawing.Size(120, 21);
			this.txt截止日期.TabIndex = 1;
			this.txt截止日期.Text = "";
			// 
			// txt卡内金额
			// 
			this.txt卡内金额.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt卡内金额.Location = new System.Drawing.Point(88, 161);
			this.txt卡内金额.Name = "txt卡内金额";
			this.txt卡内金额.ReadOnly = true;
			this.txt卡内金额.Size = new System.Drawing.Size(120, 21);
			this.txt卡内金额.TabIndex = 1;
			this.txt卡内金额.Text = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txt会员姓名);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.txt卡状态);
			this.groupBox1.Controls.Add(this.txt卡类型);
			this.groupBox1.Controls.Add(this.txt证件号码);
			this.groupBox1.Controls.Add(this.txt地址);
			this.groupBox1.Controls.Add(this.txt联系电话);
			this.groupBox1.Controls.Add(this.txt联系人);
			this.groupBox1.Controls.Add(this.txt发卡日期);
			this.groupBox1.Controls.Add(this.txt截止日期);
			this.groupBox1.Controls.Add(this.txt卡内金额);
			this.groupBox1.Location = new System.Drawing.Point(16, 78);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 192);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "会员信息";
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid1.CaptionForeColor = System.Drawing.SystemColors.InfoText;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 272);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(432, 88);
			this.dataGrid1.TabIndex = 37;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(104, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "请刷卡：";
			// 
			// txt刷卡
			// 
			this.txt刷卡.BackColor = System.Drawing.Color.LightBlue;
			this.txt刷卡.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt刷卡.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txt刷卡.Location = new System.Drawing.Point(168, 10);
			this.txt刷卡.Name = "txt刷卡";
			this.txt刷卡.Size = new System.Drawing.Size(176, 26);
			this.txt刷卡.TabIndex = 3;
			this.txt刷卡.Text = "";
			this.txt刷卡.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt刷卡_KeyDown);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(317, 67);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(112, 16);
			this.label15.TabIndex = 42;
			this.label15.Text = "直接按回车键放弃";
			// 
			// label
			// 
			this.label.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label.Location = new System.Drawing.Point(56, 43);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(112, 24);
			this.label.TabIndex = 40;
			this.label.Text = "请输入密码：";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtpassword
			// 
			this.txtpassword.BackColor = System.Drawing.Color.LightBlue;
			this.txtpassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtpassword.Font = new System.Drawing.Font("宋体", 10.5F);
			this.txtpassword.Location = new System.Drawing.Point(168, 41);
			this.txtpassword.Name = "txtpassword";
			this.txtpassword.PasswordChar = '*';
			this.txtpassword.Size = new System.Drawing.Size(176, 23);
			this.txtpassword.TabIndex = 41;
			this.txtpassword.Text = "";
			this.txtpassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpassword_KeyDown);
			// 
			// da3
			// 
			this.da3.DataSetName = "NewDataSet";
			this.da3.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// printDocument1
			// 
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// Form储值卡取款
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(464, 415);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label);
			this.Controls.Add(this.txtpassword);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.btnquit);
			this.Controls.Add(this.btn取款);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.txt取款金额);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.txt刷卡);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form储值卡取款";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "储值卡取款";
			this.Load += new System.EventHandler(this.Form储值卡取款_Load);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// btnquit is also the form's CancelButton, so Esc closes the form the same way.
		/// </summary>
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Form储值卡取款_Load(object sender, System.EventArgs e)
		{
			// The Access file is expected next to the executable, in the application's startup
			// folder.
			string path=System.Windows.Forms.Application.StartupPath;
			string dbfilepath=path+"\\slhy_config.mdb";
			string strconn1="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+dbfilepath;
			// The config connection is created here but opened only when a receipt is printed.
			conn1=new OleDbConnection(strconn1);

			// conn is never created in this form, so the caller must assign an SqlConnection
			// before the form loads. Each block opens and closes it around its own fill.
			conn.Open();
			this.adapter1=new SqlDataAdapter("SELECT * FROM 会员信息",conn);
            this.adapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							  new System.Data.Common.DataTableMapping("Table", "会员信息", new System.Data.Common.DataColumnMapping[] {
																																														  new System.Data.Common.DataColumnMapping("卡号", "卡号"),
																																														  new System.Data.Common.DataColumnMapping("状态", "状态"),
																																														  new System.Data.Common.DataColumnMapping("会员名", "会员名"),
																																														  new System.Data.Common.DataColumnMapping("地址", "地址"),
																																														  new System.Data.Common.DataColumnMapping("联系电话", "联系电话"),
																																														  new System.Data.Common.DataColumnMapping("证件号码", "证件号码"),
																																														  new System.Data.Common.DataColumnMapping("联系人", "联系人"),
																																														  new System.Data.Common.DataColumnMapping("发卡日期", "发卡日期"),
																																														  new System.Data.Common.DataColumnMapping("截止日期", "截止日期"),
																																														  new System.Data.Common.DataColumnMapping("金额", "金额"),
																																														  new System.Data.Common.DataColumnMapping("密码", "密码"),
																																														  new System.Data.Common.DataColumnMapping("生日", "生日"),
																																														  new System.Data.Common.DataColumnMapping("点数", "点数"),
																																														  new System.Data.Common.DataColumnMapping("累计消费金额", "累计消费金额"),
																																														  new System.Data.Common.DataColumnMapping("剩余次数", "剩余次数"),
																																														  new System.Data.Common.DataColumnMapping("卡类型", "卡类型")})});

			SqlCommand sqlCommand7=conn.CreateCommand();
			sqlCommand7.CommandText="Update 会员信息 SET 金额=@金额";
			sqlCommand7.Parameters.Add(new SqlParameter("@金额", SqlDbType.Decimal, 9, "金额"));
			this.adapter1.UpdateCommand=sqlCommand7;
			// Clear runs before Fill so that any reload replaces the cached rows instead of adding
			// a second copy of them.
			da1.Clear();
			// The source table name "会员信息" passed here becomes the table name that the swipe and
			// click handlers look up in da1.
			this.adapter1.Fill(da1,"会员信息");
			conn.Close();

			// The card number and 注释 parameters are filled at each swipe before Fill runs.
			this.adapter2=new SqlDataAdapter("SELECT 卡号,会员名,操作日期,支存金额,操作人 FROM 会员支存 where 卡号=@卡号 and 注释=@注释",conn);

			// Fill(da2) at the swipe passes no table name. The default source "Table" is therefore
			// mapped to "会员支存", which is the table the grid binds to, and its 支存金额 column is
			// renamed.
			this.adapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							  new System.Data.Common.DataTableMapping("Table", "会员支存", new System.Data.Common.DataColumnMapping[] {
																																														  new System.Data.Common.DataColumnMapping("卡号", "卡号"),
																																														  new System.Data.Common.DataColumnMapping("会员名", "会员名"),
																																														  new System.Data.Common.DataColumnMapping("操作日期", "操作日期"),
																																														  new System.Data.Common.DataColumnMapping("支存金额", "取款金额"),
																																														  new System.Data.Common.DataColumnMapping("操作人", "操作人"),
																																														  new System.Data.Common.DataColumnMapping("注释", "注释"),
																																														  new System.Data.Common.DataColumnMapping("赠送金额", "赠送金额")})});
			// The source-column names do not matter for a select. Only the values assigned at each
			// swipe are sent.
			this.adapter2.SelectCommand.Parameters.Add(new SqlParameter("@卡号", SqlDbType.VarChar, 20, "卡号"));
			this.adapter2.SelectCommand.Parameters.Add(new SqlParameter("@注释", SqlDbType.VarChar, 20, "注释"));
			conn.Open();
			this.adapter=new SqlDataAdapter("SELECT * FROM 会员支存",conn);
            this.adapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							  new System.Data.Common.DataTableMapping("Table", "充值", new System.Data.Common.DataColumnMapping[] {
																																													  new System.Data.Common.DataColumnMapping("卡号", "卡号"),
																																													  new System.Data.Common.DataColumnMapping("会员名", "会员名"),
																																													  new System.Data.Common.DataColumnMapping("操作日期", "操作日期"),
																																													  new System.Data.Common.DataColumnMapping("支存金额", "支存金额"),
																																													  new System.Data.Common.DataColumnMapping("操作人", "操作人"),
																																													  new System.Data.Common.DataColumnMapping("注释", "注释"),
																																													  new System.Data.Common.DataColumnMapping("赠送金额", "赠送金额")})});
			// This insert command is set up but not executed by the code in this form. Withdrawals
			// are written by btn取款_Click through its own command.
			SqlCommand cm=conn.CreateCommand();
			cm.CommandText="Insert into 会员支存(卡号,会员名,操作日期,支存金额,操作人,注释,赠送金额) VALUES(@卡号,@会员名,@操作日期,@支存金额,@操作人,@注释,@赠送金额)";
			cm.Parameters.Add(new SqlParameter("@卡号", SqlDbType.VarChar, 20, "卡号"));
			cm.Parameters.Add(new SqlParameter("@会员名", SqlDbType.VarChar, 30, "会员名"));
			cm.Parameters.Add(new SqlParameter("@操作日期", SqlDbType.DateTime, 8, "操作日期"));
			cm.Parameters.Add(new SqlParameter("@支存金额", SqlDbType.Decimal, 9, "支存金额"));
			cm.Parameters.Add(new SqlParameter("@操作人", SqlDbType.VarChar, 10, "操作人"));
			cm.Parameters.Add(new SqlParameter("@注释", SqlDbType.VarChar, 20, "注释"));
			cm.Parameters.Add(new SqlParameter("@赠送金额", SqlDbType.Decimal, 9, "赠送金额"));
			this.adapter.InsertCommand=cm;
			da.Clear();
			// The source table name "会员支存" names the cached table in da.
			this.adapter.Fill(da,"会员支存");
			conn.Close();

			conn.Open();
			this.adapter3=new SqlDataAdapter("SELECT * FROM 其它设置",conn);
			this.da3.Clear();
			// The settings table is read once here. A change made elsewhere takes effect only the
			// next time the form is opened.
			this.adapter3.Fill(da3,"其它设置");
			conn.Close();
			System.Data.DataTable tab1=da3.Tables["其它设置"];
			foreach(System.Data.DataRow rowa in tab1.Rows)
			{
				// Only the first row of 其它设置 is read. "是" requires the card password before the
				// amount can be entered. "否" shows the balance right after the swipe. Any other
				// value, or an empty table that leaves mmsz null, enables the amount but never
				// shows the balance.
				mmsz=rowa["密码设置"].ToString();
                break;
			}
			this.txt刷卡.Focus();

		}

		/// <summary>
		/// Handles Enter in the swipe box. It looks the typed number up in the cached member table
		/// and prepares the form for the mode in mmsz.
		/// </summary>
		private void txt刷卡_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string faying;
			// noyes records whether any row matched the card number, usable or not, and so decides
			// whether the "not found" message appears.
			bool noyes=false;
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				DataTable tab1=da1.Tables["会员信息"];
				foreach(DataRow rowa in tab1.Rows)
				{
					// This is a linear scan of the cached member table by exact card-number text.
					// Only a card whose status is "正常" loads its details.
					if(rowa["卡号"].ToString()==this.txt刷卡.Text)
					{
						faying=rowa["状态"].ToString();
						if(faying=="正常")
						{
							noyes=true;
							已刷卡号=this.txt刷卡.Text;
							// The password and balance are captured here because the later steps
							// read them from fields, not from the row.
							password=rowa["密码"].ToString();
							this.txt会员姓名.Text=rowa["会员名"].ToString();
							this.txt卡状态.Text=rowa["状态"].ToString();
							this.txt卡类型.Text=rowa["卡类型"].ToString();
							this.txt证件号码.Text=rowa["证件号码"].ToString();
							this.txt地址.Text=rowa["地址"].ToString();
							this.txt联系电话.Text=rowa["联系电话"].ToString();
							this.txt联系人.Text=rowa["联系人"].ToString();
							// Both dates must be convertible values in the row. They are displayed
							// in the current culture's short date format.
							this.txt发卡日期.Text=System.Convert.ToDateTime(rowa["发卡日期"]).ToShortDateString();
							this.txt截止日期.Text=System.Convert.ToDateTime(rowa["截止日期"]).ToShortDateString();
							if(mmsz=="否")
								this.txt卡内金额.Text=rowa["金额"].ToString();
							// knje is captured in every mode, even when the balance is not
							// displayed yet.
							knje=rowa["金额"].ToString();
							// Any mode other than "是", including the fallback where mmsz is null,
							// opens the amount box at once.
							if(mmsz!="是")
							{
								this.txt取款金额.Enabled=true;
								this.txt取款金额.Focus();
							}

							// The history grid shows only this card's rows with 注释 "取款". The
							// adapter maps 支存金额 to a column named 取款金额 for display.
							adapter2.SelectCommand.Parameters[0].Value=this.txt刷卡.Text;
							adapter2.SelectCommand.Parameters[1].Value="取款";
							this.dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
							// da2 is cleared first so that the grid holds only this card's rows
							// and not those of the previous swipe.
							da2.Clear();
							this.adapter2.Fill(da2);
							this.dataGrid1.DataSource=da2.Tables["会员支存"];
							// In password mode the amount box and withdraw button stay disabled
							// until txtpassword_KeyDown accepts the password.
							if(mmsz=="是")
							{
								this.txt取款金额.Enabled=false;
								this.btn取款.Enabled=false;
								this.txtpassword.Visible=true;
								this.label.Visible=true;
								this.label15.Visible=true;
								txtpassword.Focus();
							}
							else if(mmsz=="否")
							{
								this.txt取款金额.Focus();
								txt取款金额.Enabled=true;
							}
							// The scan stops at the first matching row, so a duplicate card number
							// further down the table is never examined.
							break;
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("该会员卡已经"+faying+"！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
							// noyes is set here too so that a card that was found but is not
							// usable does not also get the "not found" message.
							noyes=true;
							break;
						}
					}
				}
				// The message appears only when no row's 卡号 equals the typed text exactly. Any
				// extra spaces or a different case therefore count as a miss.
				if(noyes==false)
				{
					System.Windows.Forms.MessageBox.Show("找不到该会员！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt刷卡.Focus();
					this.txt刷卡.SelectAll();
				}
			}
			// This raises the form's own KeyDown event with the same arguments, and
			// InitializeComponent attaches no handler to it.
			base.OnKeyDown (e);
		}

		private void txt取款金额_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The withdraw button starts disabled and is enabled only by pressing Enter in the
			// amount box.
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				this.btn取款.Enabled=true;
				this.btn取款.Focus();
			}
			base.OnKeyDown (e);
		}

		/// <summary>
		/// The click runs these checks in order: the amount parses, the card is unchanged, the
		/// amount is above zero, and the amount does not exceed the cached balance. Only then is
		/// the database written.
		/// </summary>
		private void btn取款_Click(object sender, System.EventArgs e)
		{
			bool noyes=false;
			try
			{
				// This only checks that the text parses as a decimal. Zero, negative amounts and
				// amounts over the balance are rejected further down.
				System.Convert.ToDecimal(this.txt取款金额.Text);
				// noyes here means only that the amount text parsed as a decimal.
				noyes=true;
			}
			catch
			{
				noyes=false;
			}
			if(noyes==false)
			{
				System.Windows.Forms.MessageBox.Show("请输入合法的取款金额格式！","警告",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.txt取款金额.Focus();
				this.txt取款金额.SelectAll();
			}
			else
			{
				string cck=this.txt刷卡.Text;
				// This stops a withdrawal from being booked against a number typed into the swipe
				// box after the card details were loaded.
				if(cck!=已刷卡号)
				{
					System.Windows.Forms.MessageBox.Show("卡号已更改，请重新刷卡！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt刷卡.Focus();
					return;
				}
				decimal cy;
				DataTable dt=da1.Tables["会员信息"];
				// Setting the key requires every cached 卡号 to be unique and non-null. Otherwise
				// the assignment throws before any lookup.
				dt.PrimaryKey=new DataColumn[]{dt.Columns["卡号"]};
				// The primary key is set on every click so Find can look up the swiped card. The
				// balance checked against comes from the cached da1 copy filled at load or after
				// the last withdrawal, not from a fresh query.
				System.Data.DataRow rowa=dt.Rows.Find(cck);
				cy=System.Convert.ToDecimal(rowa["金额"]);
				if(System.Convert.ToDecimal(this.txt取款金额.Text)<=0)
				{
					System.Windows.Forms.MessageBox.Show("取款金额不能等于或小于0！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt取款金额.Focus();
					this.txt取款金额.SelectAll();
				}
				else if(cy<System.Convert.ToDecimal(this.txt取款金额.Text))
				{
					System.Windows.Forms.MessageBox.Show("卡内金额不足,超过取款金额！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt取款金额.Focus();
					this.txt取款金额.SelectAll();
				}
				else
				{
					string yuh;
					yuh="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@卡号,@会员名,@操作日期,@支存金额,@注释,@操作人,@赠送金额) ";
					SqlCommand sqlCommand1=new SqlCommand();
					sqlCommand1.Connection=conn;
					sqlCommand1.Parameters.AddWithValue("@卡号",this.txt刷卡.Text);
					sqlCommand1.Parameters.AddWithValue("@会员名",this.txt会员姓名.Text);
					// 操作日期 gets today's date with the time part set to midnight.
					sqlCommand1.Parameters.AddWithValue("@操作日期",DateTime.Now.Date);
					// A withdrawal is stored as a negative 支存金额, with 注释 "取款" and no bonus. For
					// example, entering 50 stores -50.
					sqlCommand1.Parameters.AddWithValue("@支存金额",0-System.Convert.ToDecimal(this.txt取款金额.Text));
					sqlCommand1.Parameters.AddWithValue("@注释","取款");
					sqlCommand1.Parameters.AddWithValue("@操作人",ID==null?"":ID);
					sqlCommand1.Parameters.AddWithValue("@赠送金额",0m);
					// The cached balance is lowered before the database is written, so the failure
					// path further down restores it from cy.
					rowa["金额"]=cy-System.Convert.ToDecimal(this.txt取款金额.Text);
					string sql2;
					// The update subtracts from the balance stored in the database, not from the
					// cached one. For example, a stored 200 with an amount of 50 becomes 150 even
					// if da1 held an older value.
					sql2=" UPDATE 会员信息 SET 金额=金额-@取款额 WHERE 卡号=@卡号";
					// One command carries every parameter for both statements. The INSERT ignores
					// @金额 and @取款额, and the UPDATE uses only @取款额 and @卡号, so the parameters must be added
					// before either runs.
					sqlCommand1.Parameters.AddWithValue("@金额",rowa["金额"]);
					sqlCommand1.Parameters.AddWithValue("@取款额",System.Convert.ToDecimal(this.txt取款金额.Text));
					// The connection is opened here, outside the try, so the finally block below
					// is the only place it is closed again.
					conn.Open();
					// The log row and the new balance are written in one transaction, so either
					// both land or neither does.
					System.Data.SqlClient.SqlTransaction ssa=conn.BeginTransaction();
					sqlCommand1.Transaction=ssa;
					bool committed=false;
					try
					{
						sqlCommand1.CommandText=yuh;
						// The log row is inserted first and the balance is updated second, both
						// inside the same transaction.
						sqlCommand1.ExecuteNonQuery();
						sqlCommand1.CommandText=sql2;
						sqlCommand1.ExecuteNonQuery();
						ssa.Commit();
						// committed is set right after Commit. Any exception after this point is
						// treated as a post-save problem and does not trigger a rollback.
						committed=true;
						// da is refilled so that the cached transaction table includes the row
						// just inserted.
						da.Clear();
						this.adapter.Fill(da,"会员支存");
						rowa.BeginEdit();
						rowa.EndEdit();
						// Refilling da1 after the commit makes the next swipe and balance check
						// use the balance just saved.
						da1.Clear();
						this.adapter1.Fill(da1,"会员信息");
						System.Windows.Forms.MessageBox.Show("取款完毕！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
                        // Choosing Cancel skips printing and goes straight to the form reset.
                        if(System.Windows.Forms.MessageBox.Show("是否打印取款记录？", "打印确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
						{
							string pdprint="";
							
							// The printer mode comes from the local Access file opened at load,
							// not from the SQL database.
							conn1.Open();
							OleDbCommand con1=conn1.CreateCommand();
							con1.CommandText="SELECT 打印机 FROM POS";
							// The cast expects the first row's 打印机 value to be a string, and it is
							// compared with "a" to choose the print path.
							pdprint=(string)con1.ExecuteScalar();
							conn1.Close();
					
							// The value "a" sends fixed-width text straight to the spooler as raw
							// data. Any other value prints through printDocument1 instead.
							if(pdprint=="a")
							{
								// h receives the printer handle from OpenPrinter and is passed to
								// every later spooler call.
								IntPtr h = new IntPtr(0);

								DOCINFO di = new DOCINFO();    
								int pcWritten=0;
								di.pDocName = "my test document";    
								di.pDataType = "RAW";  
								PrintDocument pd = new PrintDocument(); 
								// The job goes to the default printer name taken from a new
								// PrintDocument's settings.
								PrintDirect.OpenPrinter(pd.PrinterSettings.PrinterName, ref h, 0); 
								PrintDirect.StartDocPrinter(h, 1, ref di);  
								PrintDirect.StartPagePrinter(h); 
								string ss1=Convert.ToChar(10).ToString();
								String m;
								m=((char)27).ToString()+"p"+((char)0).ToString()+((char)60).ToString()+((char)255).ToString();
								// Every raw line is padded to 32 characters before it is written.
								// Line feeds are written separately as ss1.
								m=jisuankg(m, 32);
								PrintDirect.WritePrinter(h,m, m.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
						
								String pp="         储值卡取款单据";
								pp=jisuankg(pp, 32);
								PrintDirect.WritePrinter(h, pp,pp.Length, ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								// ppp is a line of 32 spaces. It is written as a blank separator
								// here and reused at the end to print seven more blank lines.
								String ppp="                                ";
								ppp=jisuankg(ppp, 32);
								PrintDirect.WritePrinter(h,ppp,ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								String pppp="取款时间:"+DateTime.Now.ToString();
								pppp=jisuankg(pppp, 32);
								PrintDirect.WritePrinter(h,pppp,pppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								String ppppp="操作员:"+ID;
								ppppp=jisuankg(ppppp, 32);
								PrintDirect.WritePrinter(h,ppppp,ppppp.Length,ref pcWritten);
								String pppppp="会员卡号:"+this.txt刷卡.Text;
								pppppp=jisuankg(pppppp, 32);
								PrintDirect.WritePrinter(h,pppppp,pppppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								String ppppppp="会员姓名:"+this.txt会员姓名.Text;
								ppppppp=jisuankg(ppppppp, 32);
								PrintDirect.WritePrinter(h,ppppppp,ppppppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								// The amount is parsed again from the text box, which still holds
								// the value that was withdrawn.
								decimal iu=System.Convert.ToDecimal(this.txt取款金额.Text);
								String pppppppp="取款金额:"+iu.ToString("0.00");
								pppppppp=jisuankg(pppppppp, 32);
								PrintDirect.WritePrinter(h,pppppppp,pppppppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								// The printed balance is the balance captured at the swipe minus
								// the amount. For example, 200.00 − 50.00 prints 150.00.
								decimal uio=System.Convert.ToDecimal(knje)-iu;
								String ppppppppp="卡内余额:"+uio.ToString("0.00");
								ppppppppp=jisuankg(ppppppppp, 32);
								PrintDirect.WritePrinter(h,ppppppppp,ppppppppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ppp, ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ppp, ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ppp, ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ppp, ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ppp, ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ppp, ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ppp, ppp.Length,ref pcWritten);
								PrintDirect.WritePrinter(h,ss1, ss1.Length,ref pcWritten);

								// The page, the document and the handle are closed in the reverse
								// order of opening.
								PrintDirect.EndPagePrinter(h); 
								PrintDirect.EndDocPrinter(h); 
								PrintDirect.ClosePrinter(h);
							}
							else
							{
								try
								{
									// Print raises PrintPage synchronously. The receipt is
									// therefore drawn from the text boxes before the reset below
									// clears them.
									printDocument1.Print();
								}
								catch
								{
									System.Windows.Forms.MessageBox.Show("打印失败！请检查打印机是否可用...........","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
									// Returning here skips the form reset below, so the card
									// details and amount stay on screen.
									return;
								}
							}
						}
						// The reset clears every detail box and the amount so that the next card
						// starts from an empty form.
						this.txt刷卡.Enabled=true;
						this.txt刷卡.Text="";
						this.txt刷卡.Focus();
						this.txt会员姓名.Text="";
						this.txt卡内金额.Text="";
						this.txt卡状态.Text="";
						this.txt卡类型.Text="";
						this.txt发卡日期.Text="";
						this.txt地址.Text="";
						this.txt截止日期.Text="";
						this.txt联系人.Text="";
						this.txt联系电话.Text="";
						this.txt证件号码.Text="";
						this.txt取款金额.Text="";
						// Clearing da2 empties the history grid, since the grid is bound to da2's
						// 会员支存 table.
						da2.Clear();
						this.dataGrid1.DataSource=da2.Tables["会员支存"];
					}
					catch
					{
						// Before the commit, any failure rolls back and restores the cached
						// balance. After the commit, an exception from refilling, printing or the
						// reset is caught here with no message, and the saved withdrawal stays.
						if(!committed)
						{
							ssa.Rollback();
							// This puts back the pre-withdrawal balance. For example, a cached 200
							// that was lowered to 150 returns to 200.
							rowa["金额"]=cy;
							System.Windows.Forms.MessageBox.Show("取款失败！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
					finally
					{
						// The finally block runs after a commit, after a rollback and after the
						// early return on a print failure. The system log entry is written only
						// once the transaction has committed.
						conn.Close();
						if(committed)
						{
							string tim;
							string liu;
							tim="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间,@系统日志) ";
							// The log text joins the long date and the long time with no
							// separator, followed by the operator name.
							liu="储值卡取款。时间："+DateTime.Now.ToLongDateString();
							liu=liu+DateTime.Now.ToLongTimeString();
							liu=liu+"。操作人员姓名： "+ID;
							SqlCommand sqlCommand106=new SqlCommand();
							sqlCommand106.CommandText=tim;
							// The 时间 column gets only the date. The full date and time are written
							// into the log text.
							sqlCommand106.Parameters.AddWithValue("@时间",DateTime.Now.Date);
							sqlCommand106.Parameters.AddWithValue("@系统日志",liu);
							sqlCommand106.Connection=conn;
							// The connection was closed at the start of this finally block, so it
							// is reopened just for the log insert.
							conn.Open();
							sqlCommand106.ExecuteNonQuery();
							conn.Close();
						}
					}

				}
			}
		}

		/// <summary>
		/// Handles Enter in the password box, which is reached only in password mode after a valid
		/// swipe.
		/// </summary>
		private void txtpassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				// An empty password means the withdrawal is abandoned, which matches the on-screen
				// hint. The card fields are cleared so the next card can be swiped.
				if(this.txtpassword.Text=="")
				{
					// The amount box stays disabled in this branch, so no withdrawal can be made
					// until another card is swiped.
					System.Windows.Forms.MessageBox.Show("您已放弃取款！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txt会员姓名.Text="";
					this.txt刷卡.Text="";
					this.txt卡内金额.Text="";
					this.txt卡状态.Text="";
					this.txt卡类型.Text="";
					this.txt发卡日期.Text="";
					this.txt地址.Text="";
					this.txt截止日期.Text="";
					this.txt联系人.Text="";
					this.txt联系电话.Text="";
					this.txt证件号码.Text="";
					this.txt刷卡.Enabled=true;
					this.txt刷卡.Text="";
					this.txt刷卡.Focus();
				}
				else if(this.txtpassword.Text!=password)
				{
					System.Windows.Forms.MessageBox.Show("您输入的密码错误，请重新输入！","密码错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
					this.txtpassword.SelectAll();
					txtpassword.Focus();
				}
				else
				{
					// The box is cleared so that the correct password is not left in it for the
					// next card.
					this.txtpassword.Text="";
					this.txt取款金额.Enabled=true;
					// In password mode the balance is shown only after the correct password.
					this.txt卡内金额.Text=knje;
					this.txt取款金额.Focus();
				}
			}
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Right-pads st1 with spaces to n characters, for example ("abc", 5) → "abc  ". When st1
		/// is already n or longer, the loop does not run and st1 is returned unchanged.
		/// </summary>
		public string jisuankg(string st1, int n)
		{
			int n1=0;
			string pp="";
			n1=n-st1.Length;
			for(int i=0;i<n1;i++)
				pp+=" ";
			string st2=st1+pp;
			return st2;
		}

		/// <summary>
		/// Draws the receipt for printDocument1 from the form's current text boxes, ID and knje. It
		/// must run before the form reset.
		/// </summary>
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Font font=new Font("黑体",12);
			Font font1=new Font("新宋体",10);
			string str1 = "    储 值 卡 取 款 单 据";
			string str2 = "取款时间：" + DateTime.Now.ToString();
			float fx,fy;
			int line=0;
			// ds keeps every row at the same x offset of 0.
			float ds=0;
			// Each row's y position is its line index times a font height. The title and the time
			// row use the larger font's height, and later rows use font1's.
			float dst=0;fx=dst+((float)line++ * font.GetHeight(e.Graphics));
			e.Graphics.DrawString(str1, font, System.Drawing.Brushes.Black,ds,fx, new StringFormat());
			e.Graphics.DrawString(str2, font1, System.Drawing.Brushes.Black, ds,(float)line++ * font.GetHeight(e.Graphics), new StringFormat());
			string str3 = "  操作员：" + ID;
			e.Graphics.DrawString(str3, font1, System.Drawing.Brushes.Black, ds,(float) line++ * font1.GetHeight(e.Graphics), new StringFormat());
			string str4 = "会员卡号:" + this.txt刷卡.Text;
			e.Graphics.DrawString(str4, font1, System.Drawing.Brushes.Black, ds, (float)line++ * font1.GetHeight(e.Graphics), new StringFormat());
			string str5 = "会员姓名:" + this.txt会员姓名.Text;
			e.Graphics.DrawString(str5, font1, System.Drawing.Brushes.Black, ds, (float)line++ * font1.GetHeight(e.Graphics), new StringFormat());
			// The amount and remaining balance are computed the same way as on the raw receipt, as
			// knje minus the amount.
			decimal l=System.Convert.ToDecimal(this.txt取款金额.Text);
			string str6 = "取款金额:" + l.ToString("0.00");
			e.Graphics.DrawString(str6, font1, System.Drawing.Brushes.Black, ds, (float)line++ * font1.GetHeight(e.Graphics), new StringFormat());
			decimal ktt=System.Convert.ToDecimal(knje)-l;
			string str10 = "卡内余额:" + ktt.ToString("0.00");
			e.Graphics.DrawString(str10, font1, System.Drawing.Brushes.Black, ds, (float)line++ * font1.GetHeight(e.Graphics), new StringFormat());
		}
		/// <summary>
		/// Declares the winspool.drv spooler functions for the raw print path. They are called as
		/// OpenPrinter, StartDocPrinter, StartPagePrinter, then repeated WritePrinter calls, then
		/// EndPagePrinter, EndDocPrinter and ClosePrinter.
		/// </summary>
		public class PrintDirect
		{
			/// <summary>
			/// With CharSet Unicode and ExactSpelling false, the runtime binds to the
			/// wide-character entry point. A pDefault of 0 passes no default settings.
			/// </summary>
			[DllImport("winspool.drv",CharSet=CharSet.Unicode,ExactSpelling=false,CallingConvention=CallingConvention.StdCall)]
			public static extern long OpenPrinter(string pPrinterName,ref IntPtr phPrinter, int pDefault);
			/// <summary>
			/// Level 1 tells the spooler that pDocInfo has the DOC_INFO_1 layout of DOCINFO.
			/// </summary>
			[DllImport("winspool.drv",CharSet=CharSet.Unicode,ExactSpelling=false,
				 CallingConvention=CallingConvention.StdCall)]
			public static extern long StartDocPrinter(IntPtr hPrinter, 
				Int32 Level, 
				ref DOCINFO pDocInfo);
			/// <summary>
			/// These functions take no string arguments, so the exact entry-point name is used
			/// without a character-set suffix.
			/// </summary>
			[DllImport("winspool.drv",CharSet=CharSet.Unicode,ExactSpelling=true,
				 CallingConvention=CallingConvention.StdCall)]
			public static extern long StartPagePrinter(IntPtr hPrinter);
			/// <summary>
			/// Unlike the other imports, data is marshaled as ANSI text for the raw print stream.
			/// </summary>
			[DllImport("winspool.drv",CharSet=CharSet.Ansi,ExactSpelling=true,
				 CallingConvention=CallingConvention.StdCall)]
			public static extern long WritePrinter(IntPtr hPrinter,
				 string data,
				 int buf,
				 ref int pcWritten);
			[DllImport("winspool.drv",CharSet=CharSet.Unicode,ExactSpelling=true,
				 CallingConvention=CallingConvention.StdCall)]
			public static extern long EndPagePrinter(IntPtr hPrinter);
			[DllImport("winspool.drv",CharSet=CharSet.Unicode,ExactSpelling=true,
				 CallingConvention=CallingConvention.StdCall)]
			public static extern long EndDocPrinter(IntPtr hPrinter);
			[DllImport("winspool.drv",CharSet=CharSet.Unicode,ExactSpelling=true,
				 CallingConvention=CallingConvention.StdCall)]
			public static extern long ClosePrinter(IntPtr hPrinter);
		}
		/// <summary>
		/// The fields follow DOC_INFO_1 as passed with Level 1 to StartDocPrinter. A null
		/// pOutputFile sends the job to the printer rather than a file.
		/// </summary>
		public struct DOCINFO
		{
			/// <summary>
			/// Each string is marshaled as a wide-character pointer to match the Unicode binding of
			/// StartDocPrinter.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pDocName;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pOutputFile;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pDataType;
		}
	}
}
