/*
 * A stored-value card checkout dialog that reads a swiped card number, checks its cached member
 * row and, if the 密码设置 setting is "是", its password, then deducts an entered amount from the
 * balance. Load fills four DataSets (members, deposit/withdrawal records, settings and card
 * levels) through the caller-supplied conn. The swipe, password and amount boxes are chained by
 * Enter-key handlers that enable each next step. The consume button computes points and a possibly
 * upgraded card level, then writes a 会员支存 row and a 会员信息 update in one transaction and reloads the
 * caches. A balance that is too low hands all member fields to Form会员现金消费 instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace 会员管理系统
{
	/// <summary>
	/// Form储值卡消费 的摘要说明。
	/// </summary>
	public class Form储值卡消费 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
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
		private System.Windows.Forms.TextBox txt刷卡;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.TextBox txtpassword;
		private System.Windows.Forms.Button btn消费;
		/// <summary>
		/// Cached 会员信息 table, filled in Load and after each successful sale; the swipe handler
		/// searches it and the consume handler edits one of its rows.
		/// </summary>
		private System.Data.DataSet da;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txt消费金额;
		/// <summary>
		/// Cached 会员支存 records, refilled after each committed sale.
		/// </summary>
		private System.Data.DataSet da1;
		/// <summary>
		/// Holds 其它设置; only its first row is read, in Load.
		/// </summary>
		private System.Data.DataSet da2;
		/// <summary>
		/// Cached 会员卡级 rows, scanned after each sale to choose the card level.
		/// </summary>
		private System.Data.DataSet da3;
		/// <summary>
		/// Must be assigned by the opener before the form loads, because Load calls conn.Open
		/// directly; it is also passed on to the cash form.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		/// <summary>
		/// Operator identity, written as 操作人, put into the log text and passed to the cash form.
		/// </summary>
		public string ID;
		private string jfcs;//记分参数
		private int csjfcs;//次数记分
		private decimal jejfcs;//金额记分
		/// <summary>
		/// Copy of 密码设置: "是" requires the card password before the amount box opens, and "否" opens
		/// it straight away. With any other value, neither branch in the swipe handler enables the
		/// amount box.
		/// </summary>
		private string mmsz;

		#region   字段属性
		/// <summary>
		/// Member data captured on a successful swipe and copied field by field to Form会员现金消费;
		/// password is the stored 密码, compared as plain text.
		/// </summary>
		public string password;
		public string hyxm;
		public string kzt;
		public string klx;
		public string zjhm;
		public string dz;
		public string lxdh;
		public string lxr;
		public string fkrq;
		public string jzrq;
		/// <summary>
		/// Card number of the current swipe, used as the lookup key for the consume step.
		/// </summary>
		public string hykh;
		/// <summary>
		/// Balance text kept even when a password is required, so it can be shown after the
		/// password matches.
		/// </summary>
		public string knje;
		#endregion
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public Form储值卡消费()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form储值卡消费));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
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
			this.txt刷卡 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txt消费金额 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.btnquit = new System.Windows.Forms.Button();
			this.btn消费 = new System.Windows.Forms.Button();
			this.label = new System.Windows.Forms.Label();
			this.txtpassword = new System.Windows.Forms.TextBox();
			this.da = new System.Data.DataSet();
			this.label15 = new System.Windows.Forms.Label();
			this.da1 = new System.Data.DataSet();
			this.da2 = new System.Data.DataSet();
			this.da3 = new System.Data.DataSet();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).BeginInit();
			this.SuspendLayout();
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
			this.groupBox1.Location = new System.Drawing.Point(16, 84);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 228);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "会员信息";
			// 
			// txt会员姓名
			// 
			this.txt会员姓名.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt会员姓名.Location = new System.Drawing.Point(90, 29);
			this.txt会员姓名.Name = "txt会员姓名";
			this.txt会员姓名.ReadOnly = true;
			this.txt会员姓名.Size = new System.Drawing.Size(120, 21);
			this.txt会员姓名.TabIndex = 1;
			this.txt会员姓名.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "会员姓名：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "状    态：";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "类    型：";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(17, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "证件号码：";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "地    址：";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(224, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "联系电话：";
			this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(240, 64);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "联系人：";
			this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(224, 96);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "发卡日期：";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(224, 128);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "截止日期：";
			this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.Black;
			this.label11.Location = new System.Drawing.Point(16, 193);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(72, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "卡内金额：";
			// 
			// txt卡状态
			// 
			this.txt卡状态.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt卡状态.Location = new System.Drawing.Point(90, 60);
			this.txt卡状态.Name = "txt卡状态";
			this.txt卡状态.ReadOnly = true;
			this.txt卡状态.Size = new System.Drawing.Size(120, 21);
			this.txt卡状态.TabIndex = 1;
			this.txt卡状态.Text = "";
			// 
			// txt卡类型
			// 
			this.txt卡类型.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt卡类型.Location = new System.Drawing.Point(90, 92);
			this.txt卡类型.Name = "txt卡类型";
			this.txt卡类型.ReadOnly = true;
			this.txt卡类型.Size = new System.Drawing.Size(120, 21);
			this.txt卡类型.TabIndex = 1;
			this.txt卡类型.Text = "";
			// 
			// txt证件号码
			// 
			this.txt证件号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt证件号码.Location = new System.Drawing.Point(90, 124);
			this.txt证件号码.Name = "txt证件号码";
			this.txt证件号码.ReadOnly = true;
			this.txt证件号码.Size = new System.Drawing.Size(120, 21);
			this.txt证件号码.TabIndex = 1;
			this.txt证件号码.Text = "";
			// 
			// txt地址
			// 
			this.txt地址.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt地址.Location = new System.Drawing.Point(90, 155);
			this.txt地址.Name = "txt地址";
			this.txt地址.ReadOnly = true;
			this.txt地址.Size = new System.Drawing.Size(326, 21);
			this.txt地址.TabIndex = 1;
			this.txt地址.Text = "";
			// 
			// txt联系电话
			// 
			this.txt联系电话.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt联系电话.Location = new System.Drawing.Point(296, 29);
			this.txt联系电话.Name = "txt联系电话";
			this.txt联系电话.ReadOnly = true;
			this.txt联系电话.Size = new System.Drawing.Size(120, 21);
			this.txt联系电话.TabIndex = 1;
			this.txt联系电话.Text = "";
			// 
			// txt联系人
			// 
			this.txt联系人.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt联系人.Location = new System.Drawing.Point(296, 60);
			this.txt联系人.Name = "txt联系人";
			this.txt联系人.ReadOnly = true;
			this.txt联系人.Size = new System.Drawing.Size(120, 21);
			this.txt联系人.TabIndex = 1;
			this.txt联系人.Text = "";
			// 
			// txt发卡日期
			// 
			this.txt发卡日期.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt发卡日期.Location = new System.Drawing.Point(296, 91);
			this.txt发卡日期.Name = "txt发卡日期";
			this.txt发卡日期.ReadOnly = true;
			this.txt发卡日期.Size = new System.Drawing.Size(120, 21);
			this.txt发卡日期.TabIndex = 1;
			this.txt发卡日期.Text = "";
			// 
			// txt截止日期
			// 
			this.txt截止日期.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt截止日期.Location = new System.Drawing.Point(296, 122);
			this.txt截止日期.Name = "txt截止日期";
			this.txt截止日期.ReadOnly = true;
			this.txt截止日期.Size = new System.Drawing.Size(120, 21);
			this.txt截止日期.TabIndex = 1;
			this.txt截止日期.Text = "";
			// 
			// txt卡内金额
			// 
			this.txt卡内金额.BackColor = System.Drawing.SystemColors.Control;
			this.txt卡内金额.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt卡内金额.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txt卡内金额.Location = new System.Drawing.Point(88, 188);
			this.txt卡内金额.Name = "txt卡内金额";
			this.txt卡内金额.ReadOnly = true;
			this.txt卡内金额.Size = new System.Drawing.Size(120, 21);
			this.txt卡内金额.TabIndex = 1;
			this.txt卡内金额.Text = "";
			// 
			// txt刷卡
			// 
			this.txt刷卡.BackColor = System.Drawing.Color.LightBlue;
			this.txt刷卡.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt刷卡.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txt刷卡.Location = new System.Drawing.Point(176, 14);
			this.txt刷卡.Name = "txt刷卡";
			this.txt刷卡.Size = new System.Drawing.Size(176, 26);
			this.txt刷卡.TabIndex = 6;
			this.txt刷卡.Text = "";
			this.txt刷卡.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt刷卡_KeyDown);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(104, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 18);
			this.label1.TabIndex = 5;
			this.label1.Text = "请刷卡：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txt消费金额
			// 
			this.txt消费金额.BackColor = System.Drawing.Color.LightBlue;
			this.txt消费金额.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt消费金额.Enabled = false;
			this.txt消费金额.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txt消费金额.Location = new System.Drawing.Point(143, 334);
			this.txt消费金额.Name = "txt消费金额";
			this.txt消费金额.Size = new System.Drawing.Size(112, 23);
			this.txt消费金额.TabIndex = 6;
			this.txt消费金额.Text = "";
			this.txt消费金额.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt消费金额_KeyDown);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label12.Location = new System.Drawing.Point(13, 336);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(112, 24);
			this.label12.TabIndex = 5;
			this.label12.Text = "本次消费金额：";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("隶书", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label13.ForeColor = System.Drawing.Color.Black;
			this.label13.Location = new System.Drawing.Point(119, 338);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(16, 19);
			this.label13.TabIndex = 32;
			this.label13.Text = "￥";
			// 
			// btnquit
			// 
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(368, 329);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(70, 30);
			this.btnquit.TabIndex = 38;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// btn消费
			// 
			this.btn消费.Enabled = false;
			this.btn消费.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btn消费.Image = ((System.Drawing.Image)(resources.GetObject("btn消费.Image")));
			this.btn消费.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btn消费.Location = new System.Drawing.Point(288, 329);
			this.btn消费.Name = "btn消费";
			this.btn消费.Size = new System.Drawing.Size(70, 30);
			this.btn消费.TabIndex = 37;
			this.btn消费.Text = "消费 &B";
			this.btn消费.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btn消费.Click += new System.EventHandler(this.btn消费_Click);
			// 
			// label
			// 
			this.label.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label.Location = new System.Drawing.Point(64, 48);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(112, 24);
			this.label.TabIndex = 5;
			this.label.Text = "请输入密码：";
			this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtpassword
			// 
			this.txtpassword.BackColor = System.Drawing.Color.LightBlue;
			this.txtpassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtpassword.Font = new System.Drawing.Font("宋体", 10.5F);
			this.txtpassword.Location = new System.Drawing.Point(176, 46);
			this.txtpassword.Name = "txtpassword";
			this.txtpassword.PasswordChar = '*';
			this.txtpassword.Size = new System.Drawing.Size(176, 23);
			this.txtpassword.TabIndex = 6;
			this.txtpassword.Text = "";
			this.txtpassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpassword_KeyDown);
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(256, 73);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(112, 16);
			this.label15.TabIndex = 39;
			this.label15.Text = "直接按回车键放弃";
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
			// Form储值卡消费
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(464, 381);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.btnquit);
			this.Controls.Add(this.btn消费);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txt刷卡);
			this.Controls.Add(this.txt消费金额);
			this.Controls.Add(this.txtpassword);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form储值卡消费";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "储值卡消费";
			this.Load += new System.EventHandler(this.Form储值卡消费_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		//退出
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Each table is filled in its own Open/Fill/Close pair, so conn is closed again when Load
		/// returns.
		/// </summary>
		private void Form储值卡消费_Load(object sender, System.EventArgs e)
		{
			conn.Open();
			adapter = new SqlDataAdapter("SELECT * FROM 会员信息", conn);
			// Maps the default "Table" result onto the 会员信息 DataTable with same-named columns.
			adapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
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

			SqlCommand updateCommand = conn.CreateCommand();
			updateCommand.CommandText = "Update 会员信息 SET 金额=@金额,累计消费金额=@累计消费金额";
			updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@金额", System.Data.SqlDbType.Decimal, 9, "金额"));
			updateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@累计消费金额", System.Data.SqlDbType.Decimal, 9, "累计消费金额"));
			adapter.UpdateCommand = updateCommand;
			// Clear comes before Fill because Fill on a table without a primary key appends rows,
			// and repeated fills would duplicate members.
			da.Clear();
			adapter.Fill(da, "会员信息");
			conn.Close();

			adapter1 = new SqlDataAdapter("SELECT * FROM 会员支存", conn);
			adapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						   new System.Data.Common.DataTableMapping("Table", "会员支存", new System.Data.Common.DataColumnMapping[] {
																																																	new System.Data.Common.DataColumnMapping("卡号", "卡号"),
																																																	new System.Data.Common.DataColumnMapping("会员名", "会员名"),
																																																	new System.Data.Common.DataColumnMapping("操作日期", "操作日期"),
																																																	new System.Data.Common.DataColumnMapping("支存金额", "支存金额"),
																																																	new System.Data.Common.DataColumnMapping("操作人", "操作人"),
																																																	new System.Data.Common.DataColumnMapping("注释", "注释"),
																																																	new System.Data.Common.DataColumnMapping("赠送金额", "赠送金额")})});

			//添加会员消费信息
			SqlCommand insertCommand1 = conn.CreateCommand();
			insertCommand1.CommandText = "Insert into 会员支存(卡号,会员名,操作日期,支存金额,操作人,注释,赠送金额) VALUES(@卡号,@会员名,@操作日期,@支存金额,@操作人,@注释,@赠送金额)";
			insertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
			insertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@会员名", System.Data.SqlDbType.VarChar, 30, "会员名"));
			insertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@操作日期", System.Data.SqlDbType.DateTime, 8, "操作日期"));
			insertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@支存金额", System.Data.SqlDbType.Decimal, 9, "支存金额"));
			insertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@操作人", System.Data.SqlDbType.VarChar, 10, "操作人"));
			insertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@注释", System.Data.SqlDbType.VarChar, 20, "注释"));
			insertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@赠送金额", System.Data.SqlDbType.Decimal, 9, "赠送金额"));
			adapter1.InsertCommand = insertCommand1;
			conn.Open();
			da1.Clear();
			adapter1.Fill(da1, "会员支存");
			conn.Close();
			this.txt刷卡.Focus();

			adapter2 = new SqlDataAdapter("SELECT * FROM 其它设置", conn);
			conn.Open();
			da2.Clear();
			adapter2.Fill(da2, "其它设置");
			conn.Close();
			System.Data.DataTable dtb1 = da2.Tables["其它设置"];
			// The break at the end means only the first settings row is ever used.
			foreach (System.Data.DataRow dr in dtb1.Rows)
			{
				mmsz = dr["密码设置"].ToString();
				// The three flags are tested in order and the first "是" wins. If none is "是", jfcs
				// stays null and the consume step awards 0 points.
				if (dr["不记分"].ToString() == "是")
				{
					jfcs = "不记分";
				}
				else if (dr["按次数记分"].ToString() == "是")
				{
					jfcs = "按次数记分";
					// Fixed number of points added per sale.
					csjfcs = System.Convert.ToSByte(dr["次数记分参数"]);
				}
				else if (dr["按金额记分"].ToString() == "是")
				{
					jfcs = "按金额记分";
					// Amount of money per point, used as a divisor in the consume step.
					jejfcs = System.Convert.ToDecimal(dr["金额记分参数"]);
				}
				break;
			}

			adapter3 = new SqlDataAdapter("SELECT * FROM 会员卡级", conn);
			conn.Open();
			da3.Clear();
			adapter3.Fill(da3, "会员卡级");
			conn.Close();
		}

		/// <summary>
		/// The lookup runs against the cached table, so it sees data as of the last Fill. bcz ends
		/// true whenever the number matches, active or not, so the not-found message appears only
		/// when no row matches.
		/// </summary>
		private void txt刷卡_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			string zt = "";
			bool bcz = false;
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				System.Data.DataTable dtb = da.Tables["会员信息"];
				foreach (System.Data.DataRow dr in dtb.Rows)
				{
					if (dr["卡号"].ToString() == txt刷卡.Text)
					{
						zt = dr["状态"].ToString();
						// Only the state "正常" loads the member; any other state is reported by its
						// own text and nothing is loaded.
						if (zt == "正常")
						{
							bcz = true;
							hykh = txt刷卡.Text;
							password = dr["密码"].ToString();
							hyxm = txt会员姓名.Text = dr["会员名"].ToString();
							kzt = txt卡状态.Text = dr["状态"].ToString();
							klx = txt卡类型.Text = dr["卡类型"].ToString();
							zjhm = txt证件号码.Text = dr["证件号码"].ToString();
							dz = txt地址.Text = dr["地址"].ToString();
							lxdh = txt联系电话.Text = dr["联系电话"].ToString();
							lxr = txt联系人.Text = dr["联系人"].ToString();
							// Keeps the first ten characters of the date's string form, dropping
							// the time part.
							fkrq = txt发卡日期.Text = dr["发卡日期"].ToString().Substring(0, 10);
							jzrq = txt截止日期.Text = dr["截止日期"].ToString().Substring(0, 10);
							// Without a password the balance is shown and the amount box enabled
							// at once; otherwise both wait for txtpassword_KeyDown.
							if (mmsz == "否")
							{
								txt卡内金额.Text = dr["金额"].ToString();
								txt消费金额.Enabled = true;
							}
							knje = dr["金额"].ToString();
							if (mmsz == "是")
							{
								this.txt消费金额.Enabled = false;
								this.btn消费.Enabled = false;
								this.txtpassword.Visible = true;
								this.label.Visible = true;
								this.label15.Visible = true;
								this.txtpassword.Focus();
							}
							else if (mmsz == "否")
							{
								this.txt消费金额.Focus();
							}
							break;
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("该会员卡已经" + zt + "！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
							bcz = true;
							break;
						}
					}
				}
				if (!bcz)
				{
					System.Windows.Forms.MessageBox.Show("找不到该会员！", "错误提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					this.txt刷卡.Focus();
					txt刷卡.SelectAll();
				}
			}
			// Forwards the key event to the form's own OnKeyDown handling.
			base.OnKeyDown(e);
		}

		private void txtpassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				// An empty password on Enter means the user gives up: every member field is
				// cleared and focus returns to the swipe box.
				if (this.txtpassword.Text == "")
				{
					MessageBox.Show("您已放弃卡消费！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.txt会员姓名.Text = "";
					this.txt刷卡.Text = "";
					this.txt卡内金额.Text = "";
					this.txt卡状态.Text = "";
					this.txt卡类型.Text = "";
					this.txt发卡日期.Text = "";
					this.txt地址.Text = "";
					this.txt截止日期.Text = "";
					this.txt联系人.Text = "";
					this.txt联系电话.Text = "";
					this.txt证件号码.Text = "";
					this.txt刷卡.Enabled = true;
					this.txt刷卡.Text = "";
					this.txt刷卡.Focus();
				}
				else if (this.txtpassword.Text != this.password)
				{
					MessageBox.Show("您输入的密码错误，请重新输入！", "密码错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.txtpassword.Text = "";
					this.txtpassword.Focus();
				}
				else
				{
					// Only a matching password reveals the cached balance and enables the amount
					// box.
					this.txtpassword.Text = "";
					this.txt消费金额.Enabled = true;
					this.txt卡内金额.Text = knje;
					this.txt消费金额.Focus();
				}
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Enter only enables and focuses the consume button; the amount is validated when the
		/// button is clicked.
		/// </summary>
		private void txt消费金额_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
				this.btn消费.Enabled = true;
				this.btn消费.Focus();
			}
			base.OnKeyDown(e);
		}

		private void btn消费_Click(object sender, System.EventArgs e)
		{
			bool bZfxzJys = false;
			try
			{
				// A parse test only: any exception from the conversion marks the text invalid and
				// stops the sale.
				System.Convert.ToDecimal(this.txt消费金额.Text);
				bZfxzJys = true;
			}
			catch
			{
				bZfxzJys = false;
			}
			if (!bZfxzJys)
			{
				System.Windows.Forms.MessageBox.Show("请输入合法的消费金额格式！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txt消费金额.Focus();
				this.txt消费金额.SelectAll();
				return;
			}
			string str卡号 = this.hykh;
			System.Data.DataTable dtb = da.Tables["会员信息"];
			System.Data.DataRow dr1, dr2;
			// Rows.Find needs a primary key, so 卡号 is made the key on each click. If the cached
			// table holds duplicate card numbers, setting the key throws.
			System.Data.DataColumn[] pk = new System.Data.DataColumn[1];
			pk[0] = dtb.Columns["卡号"];
			dtb.PrimaryKey = pk;
			dr1 = dtb.Rows.Find(str卡号);
			System.Decimal amount1 = System.Convert.ToDecimal(dr1["金额"]);
			System.Decimal amount2 = System.Convert.ToDecimal(dr1["累计消费金额"]);
			if (this.txt消费金额.Text == "")
			{
				MessageBox.Show("请输入消费金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txt消费金额.Focus();
				btn消费.Enabled = false;
				return;
			}
			else if (System.Convert.ToDecimal(this.txt消费金额.Text) <= 0)
			{
				MessageBox.Show("消费金额不能等于或小于0！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.txt消费金额.Text = "";
				this.txt消费金额.Focus();
				btn消费.Enabled = false;
				return;
			}
			else if (amount1 < System.Convert.ToDecimal(this.txt消费金额.Text))
			{
				if (System.Windows.Forms.MessageBox.Show("消费金额不能超过卡内金额！是否由现金消费？", "现金消费确认", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information) == DialogResult.OK)
				{
					// Hides this form, copies the member fields and connection to the cash form,
					// waits for it modally, then closes this form.
					this.Hide();
					Form会员现金消费 frm = new Form会员现金消费();
					frm.conn = this.conn;
					frm.hykh = this.hykh;
					frm.hyxm = this.hyxm;
					frm.password = this.password;
					frm.kzt = this.kzt;
					frm.klx = this.klx;
					frm.knje = this.knje;
					frm.zjhm = this.zjhm;
					frm.dz = this.dz;
					frm.lxdh = this.lxdh;
					frm.lxr = this.lxr;
					frm.fkrq = this.fkrq;
					frm.jzrq = this.jzrq;
					frm.ID = ID;
					frm.ShowDialog();
					this.Close();
				}
				else
				{
					this.txt消费金额.Focus();
					this.btn消费.Enabled = false;
				}
				return;
			}
			int j = 0;
			if (jfcs == "不记分")
			{
				j = 0;
			}
			else if (jfcs == "按次数记分")
			{
				j = csjfcs;
			}
			else if (jfcs == "按金额记分")
			{
				// The division result is truncated. Example: amount 250 with jejfcs 100 gives 2.5,
				// cast to 2 points.
				j = (int)(System.Convert.ToDecimal(this.txt消费金额.Text) / jejfcs);
			}
			// Example: balance 300 and amount 120 give yue 180 for the final message.
			System.Decimal yue = amount1 - System.Convert.ToDecimal(this.txt消费金额.Text);
			// Updates the cached row so the level loop below can read the new 点数. RejectChanges in
			// the catch block undoes these edits if the database write fails.
			dr1["金额"] = amount1 - System.Convert.ToDecimal(this.txt消费金额.Text);
			dr1["累计消费金额"] = amount2 + System.Convert.ToDecimal(this.txt消费金额.Text);
			dr1["点数"] = System.Convert.ToInt64(dr1["点数"]) + j;
			System.Data.DataTable dt1 = da3.Tables["会员卡级"];
			string strksdj = dr1["卡类型"].ToString();
			// Every level whose positive 卡级积分 is at or below the new points overwrites strksdj, so
			// the last qualifying row in table order wins. Example: with 120 points and rows at
			// 100 and 200, only the 100 row qualifies. If no row qualifies, the current card type
			// is kept.
			foreach (System.Data.DataRow dr in dt1.Rows)
			{
				if (System.Convert.ToInt64(dr["卡级积分"]) > 0 && System.Convert.ToInt64(dr["卡级积分"]) <= System.Convert.ToInt64(dr1["点数"]))
				{
					strksdj = dr["会员卡级"].ToString();
				}
			}
			//修改会员信息
			string strSqlHYXX = " UPDATE 会员信息 SET ";
			// The database update is relative to the stored values (金额-@消费金额), not to the cached
			// amount1.
			strSqlHYXX += "金额=金额-@消费金额, 累计消费金额=累计消费金额+@消费金额, 点数=点数+@点数, 卡类型=@卡类型 ";
			strSqlHYXX += "WHERE 卡号=@卡号";

			string strInsUsed = "INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (";
			// The withdrawal is stored as a negative 支存金额 with the fixed note '消费' and a gift
			// amount of '0'.
			strInsUsed += "@卡号, @会员名, @操作日期, @支存金额, '消费', @操作人, '0') ";

			System.Data.SqlClient.SqlCommand myCmd = new SqlCommand();
			myCmd.Connection = conn;
			myCmd.Parameters.AddWithValue("@卡号", str卡号);
			myCmd.Parameters.AddWithValue("@会员名", this.txt会员姓名.Text);
			// Only the date part of the current time is stored.
			myCmd.Parameters.AddWithValue("@操作日期", System.DateTime.Now.Date);
			myCmd.Parameters.AddWithValue("@支存金额", -System.Convert.ToDecimal(this.txt消费金额.Text));
			// A null ID is written as an empty string.
			myCmd.Parameters.AddWithValue("@操作人", ID ?? "");
			myCmd.Parameters.AddWithValue("@消费金额", System.Convert.ToDecimal(this.txt消费金额.Text));
			myCmd.Parameters.AddWithValue("@点数", j);
			myCmd.Parameters.AddWithValue("@卡类型", strksdj);
			// The insert runs first and the update second; both share one transaction, so either
			// both persist or neither does.
			conn.Open();
            System.Data.SqlClient.SqlTransaction tran;
			tran = conn.BeginTransaction();
			myCmd.Transaction = tran;
			bool bOk = false;
			try
			{
				myCmd.CommandText = strInsUsed;
				myCmd.ExecuteNonQuery();
				myCmd.CommandText = strSqlHYXX;
				myCmd.ExecuteNonQuery();
				tran.Commit();
				// bOk is set right after Commit, so an exception during the refills or the message
				// below skips the rollback and shows no error.
				bOk = true;
				// Both caches are refilled from the database after the commit so the next swipe
				// sees the new balance and records.
				da1.Clear();
				adapter1.Fill(da1, "会员支存");
				dr1.BeginEdit();
				dr1.EndEdit();
				da.Clear();
				adapter.Fill(da, "会员信息");
				System.Windows.Forms.MessageBox.Show("该卡新的余额是人民币" + yue + "元！请继续下一笔消费！", "卡内余款", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				this.txt会员姓名.Text = "";
				this.txt刷卡.Text = "";
				this.txt卡内金额.Text = "";
				this.txt卡状态.Text = "";
				this.txt卡类型.Text = "";
				this.txt发卡日期.Text = "";
				this.txt地址.Text = "";
				this.txt截止日期.Text = "";
				this.txt联系人.Text = "";
				this.txt联系电话.Text = "";
				this.txt证件号码.Text = "";
				this.txt消费金额.Text = "";
				this.btn消费.Enabled = false;
				this.txt刷卡.Enabled = true;
				this.txt刷卡.Text = "";
				this.txt刷卡.Focus();
			}
			catch (Exception ex)
			{
				// Rollback and RejectChanges run only if the commit was not reached.
				if (!bOk)
				{
					tran.Rollback();
					dr1.RejectChanges();
					System.Windows.Forms.MessageBox.Show("储值卡消费失败：" + ex.Message, "错误提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
			finally
			{
				// The connection is closed first; the log row is then written on a fresh open,
				// outside the sale's transaction, and only after a commit.
				conn.Close();

				if (bOk)
				{
					string strLog;
					strLog = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) ";
					System.Data.SqlClient.SqlCommand myCmd2 = new SqlCommand();
					myCmd2.CommandText = strLog;
					myCmd2.Parameters.AddWithValue("@时间", System.DateTime.Now.Date);
					// The log text holds the long date and time strings and the operator ID.
					myCmd2.Parameters.AddWithValue("@系统日志", "储值卡消费。时间：" + System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + "。操作人员姓名： " + ID);
					myCmd2.Connection = conn;
					conn.Open();
					myCmd2.ExecuteNonQuery();
					conn.Close();
				}
			}
		}
	}
}
