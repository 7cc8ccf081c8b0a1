/*
 * Manages rows of the 员工信息 table through a SqlConnection supplied by the caller: it lists them in
 * a read-only grid and lets the user add, edit and delete them. On load it fills the DataSet da
 * and binds the detail controls to the same table through DataBinding, whose BindingManagerBase
 * myBind tracks the current row. Add and Modify unbind the fields and enable them. Save then sends
 * an INSERT or UPDATE depending on bNewRecord, and Delete sends a DELETE. After a change, the form
 * refills da from the database, rebinds, restores a position, refreshes the COUNT(*) caption and
 * appends a row to 系统日志. Cancel and a successful save disable the fields again before rebinding,
 * which returns the form to the disabled, bound browse state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace 会员管理系统
{
	/// <summary>
	/// 员工设置的摘要说明。
	/// </summary>
	public class Form员工信息 : System.Windows.Forms.Form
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
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txt编号;
		private System.Windows.Forms.TextBox txt姓名;
		private System.Windows.Forms.ComboBox com性别;
		private System.Windows.Forms.TextBox txt身份证号;
		private System.Windows.Forms.TextBox txt家庭住址;
		private System.Windows.Forms.TextBox txt家庭电话;
		private System.Windows.Forms.TextBox txt工作电话;
		private System.Windows.Forms.DateTimePicker dateTimePicker出生;
		private System.Windows.Forms.DateTimePicker dateTimePicker聘用;
		private System.Windows.Forms.ComboBox com状态;
		private System.Windows.Forms.TextBox txt备注;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnquit;
		/// <summary>
		/// Holds the single table 员工信息 that the grid and every detail binding read from; it is
		/// cleared and refilled from the database after each insert, update and delete.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Must be assigned by the caller before the form loads, because Load builds the adapter on
		/// it. Each command opens it just before its call and closes it right after.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Created in Load with SELECT * and reused by Delete and Save to refill da after each
		/// change.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Currency manager for da's 员工信息 table; its Position is the row shown in the detail
		/// fields, and it is saved and restored around each rebind.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;
		/// <summary>
		/// Chooses the branch taken in btnsave_Click: Add sets it true (INSERT), Modify sets it
		/// false (UPDATE).
		/// </summary>
		public bool bNewRecord = false;
		/// <summary>
		/// Used only as the operator text appended to each 系统日志 entry.
		/// </summary>
		public string ID;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox com系统操作;
		private System.Windows.Forms.TextBox txt登录密码;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.ComboBox com工作级别;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txt提成系数;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txt工资;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// Row index saved before a rebind or reload and written back to myBind afterwards, so the
		/// same row stays selected.
		/// </summary>
		private int nowPosition;
		/// <summary>
		/// Name shown when Modify was pressed; the update's duplicate-name check skips a match
		/// equal to it, so an employee may keep their own name.
		/// </summary>
		private string ygxm;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; no data is read until the Load event, which needs conn to be
		/// set.
		/// </summary>
		public Form员工信息()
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
			// Owned components are released only on an explicit Dispose, not when called from a
			// finalizer.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form员工信息));
            this.label1 = new System.Windows.Forms.Label();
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
            this.label12 = new System.Windows.Forms.Label();
            this.txt编号 = new System.Windows.Forms.TextBox();
            this.txt姓名 = new System.Windows.Forms.TextBox();
            this.com性别 = new System.Windows.Forms.ComboBox();
            this.txt身份证号 = new System.Windows.Forms.TextBox();
            this.txt家庭住址 = new System.Windows.Forms.TextBox();
            this.txt家庭电话 = new System.Windows.Forms.TextBox();
            this.txt工作电话 = new System.Windows.Forms.TextBox();
            this.dateTimePicker出生 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker聘用 = new System.Windows.Forms.DateTimePicker();
            this.com状态 = new System.Windows.Forms.ComboBox();
            this.txt备注 = new System.Windows.Forms.TextBox();
            this.btnadd = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.btnmod = new System.Windows.Forms.Button();
            this.btnsave = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnquit = new System.Windows.Forms.Button();
            this.da = new System.Data.DataSet();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.com系统操作 = new System.Windows.Forms.ComboBox();
            this.txt登录密码 = new System.Windows.Forms.TextBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.com工作级别 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txt工资 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txt提成系数 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(33, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "员工姓名：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(33, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "员工性别：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(33, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "员工编号：";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(258, 180);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "工作电话：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(258, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "家庭住址：";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(258, 154);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "家庭电话：";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(258, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "聘用日期：";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(258, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "出生日期：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(258, 97);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "身份证号：";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(33, 183);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "工作级别：";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(33, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "状    态：";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(258, 210);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 16);
            this.label12.TabIndex = 0;
            this.label12.Text = "备    注：";
            // 
            // txt编号
            // 
            this.txt编号.BackColor = System.Drawing.Color.White;
            this.txt编号.Enabled = false;
            this.txt编号.Location = new System.Drawing.Point(112, 16);
            this.txt编号.Name = "txt编号";
            this.txt编号.Size = new System.Drawing.Size(96, 21);
            this.txt编号.TabIndex = 1;
            this.txt编号.Text = "";
            this.txt编号.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt编号_KeyDown);
            // 
            // txt姓名
            // 
            this.txt姓名.BackColor = System.Drawing.Color.White;
            this.txt姓名.Enabled = false;
            this.txt姓名.Location = new System.Drawing.Point(112, 43);
            this.txt姓名.Name = "txt姓名";
            this.txt姓名.Size = new System.Drawing.Size(96, 21);
            this.txt姓名.TabIndex = 1;
            this.txt姓名.Text = "";
            this.txt姓名.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt姓名_KeyDown);
            // 
            // com性别
            // 
            this.com性别.BackColor = System.Drawing.Color.White;
            this.com性别.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com性别.Enabled = false;
            this.com性别.Items.AddRange(new object[] {
            "男",
            "女"});
            this.com性别.Location = new System.Drawing.Point(112, 70);
            this.com性别.Name = "com性别";
            this.com性别.Size = new System.Drawing.Size(48, 20);
            this.com性别.TabIndex = 2;
            this.com性别.SelectedIndexChanged += new System.EventHandler(this.com性别_SelectedIndexChanged);
            // 
            // txt身份证号
            // 
            this.txt身份证号.BackColor = System.Drawing.Color.White;
            this.txt身份证号.Enabled = false;
            this.txt身份证号.Location = new System.Drawing.Point(330, 93);
            this.txt身份证号.Name = "txt身份证号";
            this.txt身份证号.Size = new System.Drawing.Size(117, 21);
            this.txt身份证号.TabIndex = 1;
            this.txt身份证号.Text = "";
            this.txt身份证号.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt身份证号_KeyDown);
            // 
            // txt家庭住址
            // 
            this.txt家庭住址.BackColor = System.Drawing.Color.White;
            this.txt家庭住址.Enabled = false;
            this.txt家庭住址.Location = new System.Drawing.Point(330, 120);
            this.txt家庭住址.Name = "txt家庭住址";
            this.txt家庭住址.Size = new System.Drawing.Size(117, 21);
            this.txt家庭住址.TabIndex = 1;
            this.txt家庭住址.Text = "";
            this.txt家庭住址.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt家庭住址_KeyDown);
            // 
            // txt家庭电话
            // 
            this.txt家庭电话.BackColor = System.Drawing.Color.White;
            this.txt家庭电话.Enabled = false;
            this.txt家庭电话.Location = new System.Drawing.Point(330, 148);
            this.txt家庭电话.Name = "txt家庭电话";
            this.txt家庭电话.Size = new System.Drawing.Size(117, 21);
            this.txt家庭电话.TabIndex = 1;
            this.txt家庭电话.Text = "";
            this.txt家庭电话.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt家庭电话_KeyDown);
            // 
            // txt工作电话
            // 
            this.txt工作电话.BackColor = System.Drawing.Color.White;
            this.txt工作电话.Enabled = false;
            this.txt工作电话.Location = new System.Drawing.Point(330, 175);
            this.txt工作电话.Name = "txt工作电话";
            this.txt工作电话.Size = new System.Drawing.Size(117, 21);
            this.txt工作电话.TabIndex = 1;
            this.txt工作电话.Text = "";
            this.txt工作电话.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt工作电话_KeyDown);
            // 
            // dateTimePicker出生
            // 
            this.dateTimePicker出生.CalendarMonthBackground = System.Drawing.Color.White;
            this.dateTimePicker出生.Enabled = false;
            this.dateTimePicker出生.Location = new System.Drawing.Point(330, 41);
            this.dateTimePicker出生.Name = "dateTimePicker出生";
            this.dateTimePicker出生.Size = new System.Drawing.Size(120, 21);
            this.dateTimePicker出生.TabIndex = 3;
            // 
            // dateTimePicker聘用
            // 
            this.dateTimePicker聘用.CalendarMonthBackground = System.Drawing.Color.White;
            this.dateTimePicker聘用.Enabled = false;
            this.dateTimePicker聘用.Location = new System.Drawing.Point(330, 67);
            this.dateTimePicker聘用.Name = "dateTimePicker聘用";
            this.dateTimePicker聘用.Size = new System.Drawing.Size(120, 21);
            this.dateTimePicker聘用.TabIndex = 3;
            this.dateTimePicker聘用.ValueChanged += new System.EventHandler(this.dateTimePicker聘用_ValueChanged);
            // 
            // com状态
            // 
            this.com状态.BackColor = System.Drawing.Color.White;
            this.com状态.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com状态.Enabled = false;
            this.com状态.Items.AddRange(new object[] {
            "在职",
            "离职"});
            this.com状态.Location = new System.Drawing.Point(112, 95);
            this.com状态.Name = "com状态";
            this.com状态.Size = new System.Drawing.Size(96, 20);
            this.com状态.TabIndex = 2;
            this.com状态.SelectedIndexChanged += new System.EventHandler(this.com状态_SelectedIndexChanged);
            // 
            // txt备注
            // 
            this.txt备注.BackColor = System.Drawing.Color.White;
            this.txt备注.Enabled = false;
            this.txt备注.Location = new System.Drawing.Point(330, 204);
            this.txt备注.Name = "txt备注";
            this.txt备注.Size = new System.Drawing.Size(214, 21);
            this.txt备注.TabIndex = 1;
            this.txt备注.Text = "";
            this.txt备注.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注_KeyDown);
            // 
            // btnadd
            // 
            this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
            this.btnadd.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnadd.Location = new System.Drawing.Point(72, 381);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(68, 30);
            this.btnadd.TabIndex = 33;
            this.btnadd.Text = "增加 &A";
            this.btnadd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            // 
            // btndel
            // 
            this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
            this.btndel.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btndel.Location = new System.Drawing.Point(145, 381);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(68, 30);
            this.btndel.TabIndex = 34;
            this.btndel.Text = "删除 &D";
            this.btndel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // btnmod
            // 
            this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
            this.btnmod.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnmod.Location = new System.Drawing.Point(218, 381);
            this.btnmod.Name = "btnmod";
            this.btnmod.Size = new System.Drawing.Size(68, 30);
            this.btnmod.TabIndex = 35;
            this.btnmod.Text = "修改 &E";
            this.btnmod.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
            // 
            // btnsave
            // 
            this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnsave.Location = new System.Drawing.Point(291, 381);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(68, 30);
            this.btnsave.TabIndex = 36;
            this.btnsave.Text = "保存 &S";
            this.btnsave.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btncancel
            // 
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
            this.btncancel.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btncancel.Location = new System.Drawing.Point(364, 381);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(68, 30);
            this.btncancel.TabIndex = 37;
            this.btncancel.Text = "放弃 &C ";
            this.btncancel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnquit
            // 
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnquit.Location = new System.Drawing.Point(437, 381);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(68, 30);
            this.btnquit.TabIndex = 38;
            this.btnquit.Text = "退出 &Q";
            this.btnquit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(33, 129);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(72, 16);
            this.label13.TabIndex = 0;
            this.label13.Text = "系统操作：";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(33, 157);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(72, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "登录密码：";
            // 
            // com系统操作
            // 
            this.com系统操作.BackColor = System.Drawing.Color.White;
            this.com系统操作.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com系统操作.Enabled = false;
            this.com系统操作.Items.AddRange(new object[] {
            "是",
            "否"});
            this.com系统操作.Location = new System.Drawing.Point(112, 124);
            this.com系统操作.Name = "com系统操作";
            this.com系统操作.Size = new System.Drawing.Size(96, 20);
            this.com系统操作.TabIndex = 2;
            this.com系统操作.SelectedValueChanged += new System.EventHandler(this.com系统操作_SelectedValueChanged);
            // 
            // txt登录密码
            // 
            this.txt登录密码.BackColor = System.Drawing.Color.White;
            this.txt登录密码.Enabled = false;
            this.txt登录密码.Location = new System.Drawing.Point(112, 152);
            this.txt登录密码.MaxLength = 12;
            this.txt登录密码.Name = "txt登录密码";
            this.txt登录密码.PasswordChar = '*';
            this.txt登录密码.Size = new System.Drawing.Size(96, 21);
            this.txt登录密码.TabIndex = 1;
            this.txt登录密码.Text = "";
            this.txt登录密码.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt登录密码_KeyDown);
            // 
            // dataGrid1
            // 
            this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
            this.dataGrid1.BackColor = System.Drawing.Color.White;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(33, 231);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(511, 140);
            this.dataGrid1.TabIndex = 63;
            this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
            // 
            // com工作级别
            // 
            this.com工作级别.BackColor = System.Drawing.Color.White;
            this.com工作级别.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com工作级别.Enabled = false;
            this.com工作级别.Items.AddRange(new object[] {
            "收银员",
            "经理",
            "领班",
            "美发师",
            "美容师",
            "助理美发师",
            "其他人员"});
            this.com工作级别.Location = new System.Drawing.Point(112, 178);
            this.com工作级别.Name = "com工作级别";
            this.com工作级别.Size = new System.Drawing.Size(96, 20);
            this.com工作级别.TabIndex = 64;
            this.com工作级别.SelectedValueChanged += new System.EventHandler(this.com工作级别_SelectedValueChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(258, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(72, 16);
            this.label15.TabIndex = 65;
            this.label15.Text = "提成系数：";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label16.Location = new System.Drawing.Point(410, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 18);
            this.label16.TabIndex = 67;
            this.label16.Text = "%";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(33, 210);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(72, 16);
            this.label17.TabIndex = 68;
            this.label17.Text = "工    资：";
            // 
            // txt工资
            // 
            this.txt工资.BackColor = System.Drawing.Color.White;
            this.txt工资.Enabled = false;
            this.txt工资.Location = new System.Drawing.Point(113, 204);
            this.txt工资.MaxLength = 12;
            this.txt工资.Name = "txt工资";
            this.txt工资.Size = new System.Drawing.Size(72, 21);
            this.txt工资.TabIndex = 69;
            this.txt工资.Text = "0";
            this.txt工资.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txt工资.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt工资_KeyDown);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(191, 209);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(16, 16);
            this.label18.TabIndex = 70;
            this.label18.Text = "元";
            // 
            // txt提成系数
            // 
            this.txt提成系数.BackColor = System.Drawing.Color.White;
            this.txt提成系数.Enabled = false;
            this.txt提成系数.Location = new System.Drawing.Point(330, 15);
            this.txt提成系数.Name = "txt提成系数";
            this.txt提成系数.Size = new System.Drawing.Size(72, 21);
            this.txt提成系数.TabIndex = 71;
            this.txt提成系数.Text = "";
            this.txt提成系数.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Form员工信息
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnquit;
            this.ClientSize = new System.Drawing.Size(574, 425);
            this.Controls.Add(this.txt提成系数);
            this.Controls.Add(this.txt工资);
            this.Controls.Add(this.txt编号);
            this.Controls.Add(this.txt姓名);
            this.Controls.Add(this.txt身份证号);
            this.Controls.Add(this.txt家庭住址);
            this.Controls.Add(this.txt家庭电话);
            this.Controls.Add(this.txt工作电话);
            this.Controls.Add(this.txt备注);
            this.Controls.Add(this.txt登录密码);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.com工作级别);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnadd);
            this.Controls.Add(this.btndel);
            this.Controls.Add(this.btnmod);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.dateTimePicker出生);
            this.Controls.Add(this.com性别);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.dateTimePicker聘用);
            this.Controls.Add(this.com状态);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.com系统操作);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 90);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form员工信息";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "员工信息管理";
            this.Load += new System.EventHandler(this.Form员工信息_Load);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Loads the table, configures the grid's visible columns, shows the employee count and
		/// binds the detail fields. The form starts in browse mode.
		/// </summary>
		private void Form员工信息_Load(object sender, System.EventArgs e)
		{

				// SELECT * also returns columns missing from the mapping list below, such as qx,
				// 提成系数 and 工资. Fill adds them under their own names because the adapter's default
				// missing-mapping action passes unmapped columns through.
				adapter =new SqlDataAdapter("SELECT * FROM 员工信息",conn);

				adapter.TableMappings.AddRange(
				new System.Data.Common.DataTableMapping[] {
															  new System.Data.Common.DataTableMapping("Table", "员工信息", 
															  new System.Data.Common.DataColumnMapping[] {
																											 new System.Data.Common.DataColumnMapping("员工编号", "员工编号"),
																											 new System.Data.Common.DataColumnMapping("姓名", "姓名"),
																											 new System.Data.Common.DataColumnMapping("性别", "性别"),
																											 new System.Data.Common.DataColumnMapping("工作电话", "工作电话"),
																											 new System.Data.Common.DataColumnMapping("家庭住址", "家庭住址"),
																											 new System.Data.Common.DataColumnMapping("家庭电话", "家庭电话"),
																											 new System.Data.Common.DataColumnMapping("聘用日期", "聘用日期"),
																											 new System.Data.Common.DataColumnMapping("出生日期", "出生日期"),
																											 new System.Data.Common.DataColumnMapping("身份证号码", "身份证号码"),
																											 new System.Data.Common.DataColumnMapping("工作", "工作"),
																											 new System.Data.Common.DataColumnMapping("状态", "状态"),
																											 new System.Data.Common.DataColumnMapping("系统操作", "系统操作"),
																											 new System.Data.Common.DataColumnMapping("登录密码", "登录密码"),
																											 new System.Data.Common.DataColumnMapping("备注", "备注")})});
	

				// Clearing first keeps a repeated load from adding the same rows twice.
				da.Clear();

				adapter.Fill(da,"员工信息");

				// Browse mode: only Add, Delete, Modify and Quit are usable until Add or Modify is
				// pressed.
				btncancel.Enabled=false;
				btnsave.Enabled=false;
				
				// Marks the password and qx columns Hidden. The table style built below also
				// defines no grid column for them, nor for 提成系数 and 工资, so none of these four show
				// in the grid.
				da.Tables["员工信息"].Columns["登录密码"].ColumnMapping = System.Data.MappingType.Hidden;
                da.Tables["员工信息"].Columns["qx"].ColumnMapping = System.Data.MappingType.Hidden;

				// The style takes effect only because its MappingName equals the name of the
				// DataTable set as the grid's DataSource below.
				System.Windows.Forms.DataGridTableStyle mydata=new System.Windows.Forms.DataGridTableStyle();
				mydata.MappingName="员工信息";


				System.Windows.Forms.DataGridTextBoxColumn mytxt1=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt1.NullText="";mytxt1.HeaderText="员工编号";mytxt1.MappingName="员工编号";
				System.Windows.Forms.DataGridTextBoxColumn mytxt2=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt2.NullText="";mytxt2.HeaderText="员工姓名";mytxt2.MappingName="姓名";
				System.Windows.Forms.DataGridTextBoxColumn mytxt4=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt4.NullText="";mytxt4.HeaderText="姓别";mytxt4.MappingName="性别";
				System.Windows.Forms.DataGridTextBoxColumn mytxt5=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt5.NullText="";mytxt5.HeaderText="工作电话";mytxt5.MappingName="工作电话";
				System.Windows.Forms.DataGridTextBoxColumn mytxt6=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt6.NullText="";mytxt6.HeaderText="家庭电话";mytxt6.MappingName="家庭电话";
				System.Windows.Forms.DataGridTextBoxColumn mytxt7=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt7.NullText="";mytxt7.HeaderText="家庭住址";mytxt7.MappingName="家庭住址";
				
				System.Windows.Forms.DataGridTextBoxColumn mytxt8=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt8.NullText="";mytxt8.HeaderText="聘用日期";mytxt8.MappingName="聘用日期";
				System.Windows.Forms.DataGridTextBoxColumn mytxt9=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt9.NullText="";mytxt9.HeaderText="出生日期";mytxt9.MappingName="出生日期";
				System.Windows.Forms.DataGridTextBoxColumn mytxt10=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt10.NullText="";mytxt10.HeaderText="身份证号码";mytxt10.MappingName="身份证号码";
				System.Windows.Forms.DataGridTextBoxColumn mytxt11=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt11.NullText="";mytxt11.HeaderText="工作";mytxt11.MappingName="工作";
				System.Windows.Forms.DataGridTextBoxColumn mytxt12=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt12.NullText="";mytxt12.HeaderText="状态";mytxt12.MappingName="状态";

				System.Windows.Forms.DataGridTextBoxColumn mytxt15=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt15.NullText="";mytxt15.HeaderText="备注";mytxt15.MappingName="备注";

				System.Windows.Forms.DataGridTextBoxColumn mytxt13=new System.Windows.Forms.DataGridTextBoxColumn();
				mytxt13.NullText="";mytxt13.HeaderText="系统操作";mytxt13.MappingName="系统操作";

				// Grid column order follows these Add calls, so 员工编号 is column 0, which
				// dataGrid1_MouseUp relies on when it reads the clicked row's key.
				mydata.GridColumnStyles.Add(mytxt1);
				mydata.GridColumnStyles.Add(mytxt2);
				mydata.GridColumnStyles.Add(mytxt4);
				mydata.GridColumnStyles.Add(mytxt5);
				mydata.GridColumnStyles.Add(mytxt6);
				mydata.GridColumnStyles.Add(mytxt7);
				mydata.GridColumnStyles.Add(mytxt8);
				mydata.GridColumnStyles.Add(mytxt9);
				mydata.GridColumnStyles.Add(mytxt10);
				mydata.GridColumnStyles.Add(mytxt11);
				mydata.GridColumnStyles.Add(mytxt12);
				mydata.GridColumnStyles.Add(mytxt15);
				mydata.GridColumnStyles.Add(mytxt13);

				mydata.AlternatingBackColor=System.Drawing.SystemColors.Info;
				mydata.BackColor=System.Drawing.SystemColors.Info;
				mydata.RowHeadersVisible=false;
				dataGrid1.TableStyles.Add(mydata);
				dataGrid1.DataSource=da.Tables["员工信息"];

                // The caption count is queried from the database rather than taken from da's row
                // count.
                System.Data.SqlClient.SqlCommand mydd = conn.CreateCommand();
                mydd.CommandText = "SELECT COUNT(*)FROM 员工信息";
                conn.Open();
                int rr = (int)mydd.ExecuteScalar();
                conn.Close();
              

                dataGrid1.CaptionText = "员工总数： " + rr + "人";
			

			// Binding happens last, once the table exists and has been filled.
			DataBinding();

		}
		/// <summary>
		/// Rebinds every detail control to da's 员工信息 table and refreshes myBind. It runs after
		/// load, after each reload and on Cancel, and it also restores the displayed values after
		/// Add or Modify unbound them. Each Clear comes before its Add because binding the same
		/// property of a control twice throws.
		/// </summary>
		private void DataBinding()
		{
			txt编号.DataBindings.Clear();
			txt编号.DataBindings.Add("Text",da,"员工信息.员工编号");
			txt姓名.DataBindings.Clear();
			txt姓名.DataBindings.Add("Text",da,"员工信息.姓名");
			com性别.DataBindings.Clear();
			com性别.DataBindings.Add("Text",da,"员工信息.性别");
			txt身份证号.DataBindings.Clear();
			txt身份证号.DataBindings.Add("Text",da,"员工信息.身份证号码");
			txt家庭住址.DataBindings.Clear();
			txt家庭住址.DataBindings.Add("Text",da,"员工信息.家庭住址");
			txt家庭电话.DataBindings.Clear();
			txt家庭电话.DataBindings.Add("Text",da,"员工信息.家庭电话");
			txt工作电话.DataBindings.Clear();
			txt工作电话.DataBindings.Add("Text",da,"员工信息.工作电话");
			dateTimePicker出生.DataBindings.Clear();
			dateTimePicker出生.DataBindings.Add("Value",da,"员工信息.出生日期");  //Mono的DateTimePicker.Text只按显示格式解析，绑定Value
			dateTimePicker聘用.DataBindings.Clear();
			dateTimePicker聘用.DataBindings.Add("Value",da,"员工信息.聘用日期");  //Mono的DateTimePicker.Text只按显示格式解析，绑定Value
			com状态.DataBindings.Clear();
			com状态.DataBindings.Add("Text",da,"员工信息.状态");
			com工作级别.DataBindings.Clear();
			com工作级别.DataBindings.Add("Text",da,"员工信息.工作");
			txt备注.DataBindings.Clear();
			txt备注.DataBindings.Add("Text",da,"员工信息.备注");
			com系统操作.DataBindings.Clear();
			com系统操作.DataBindings.Add("Text",da,"员工信息.系统操作");
			txt登录密码.DataBindings.Clear();
			txt登录密码.DataBindings.Add("Text",da,"员工信息.登录密码");
			txt提成系数.DataBindings.Clear();
			txt提成系数.DataBindings.Add("Text",da,"员工信息.提成系数");
			txt工资.DataBindings.Clear();
			txt工资.DataBindings.Add("Text",da,"员工信息.工资");
			// Uses the same data source and member as the bindings above, so this is the manager
			// that moves all the detail fields together.
			myBind=this.BindingContext[da,"员工信息"];
		}

		/// <summary>
		/// Switches to insert mode. It enables every field including the key, disables every button
		/// except Save and Cancel, then unbinds and blanks the fields.
		/// </summary>
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			bNewRecord = true;

			txt备注.Enabled=true;
			txt姓名.Enabled=true;
			txt家庭住址.Enabled=true;
			txt家庭电话.Enabled=true;
			com工作级别.Enabled=true;
			txt工作电话.Enabled=true;
			txt编号.Enabled=true;
			txt身份证号.Enabled=true;
			com性别.Enabled=true;
			com状态.Enabled=true;
			com系统操作.Enabled=true;
			txt登录密码.Enabled=true;
			dateTimePicker聘用.Enabled=true;
			dateTimePicker出生.Enabled=true;
			txt提成系数.Enabled=true;
			txt工资.Enabled=true;
		
			btncancel.Enabled=true;
			btnsave.Enabled=true;
			btnadd.Enabled=false;
			btndel.Enabled=false;
			btnmod.Enabled=false;
			btnquit.Enabled=false;

			// Bindings are removed before the fields are blanked; otherwise the empty values would
			// be pushed into the row of da currently shown.
			txt编号.DataBindings.Clear();
			txt姓名.DataBindings.Clear();
			com性别.DataBindings.Clear();
			txt身份证号.DataBindings.Clear();
			txt家庭住址.DataBindings.Clear();
			txt家庭电话.DataBindings.Clear();
			txt工作电话.DataBindings.Clear();
			dateTimePicker出生.DataBindings.Clear();
			dateTimePicker聘用.DataBindings.Clear();
			com状态.DataBindings.Clear();
			com工作级别.DataBindings.Clear();
			txt备注.DataBindings.Clear();
			com系统操作.DataBindings.Clear();
			txt登录密码.DataBindings.Clear();
			txt提成系数.DataBindings.Clear();
			txt工资.DataBindings.Clear();
			
		
			txt备注.Text="";
			txt姓名.Text="";
			txt家庭住址.Text="";
			txt家庭电话.Text="";
			txt工作电话.Text="";
			txt编号.Text="";
			txt身份证号.Text="";
			txt登录密码.Text="";
			// Defaults for a new employee: the first item of each list, zero commission rate and
			// salary, and today's date for both pickers.
			com性别.Text="男";
			com状态.Text="在职";
			com工作级别.Text="收银员";
			txt提成系数.Text="0";
			txt工资.Text="0";
			dateTimePicker出生.Value=DateTime.Now.Date;
			dateTimePicker聘用.Value=DateTime.Now.Date;
		   
			
			txt编号.Focus();
			
		}

		/// <summary>
		/// btnquit is also the form's CancelButton, so Esc reaches it too; it is disabled while
		/// adding or editing.
		/// </summary>
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btndel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is deleted unless the user confirms with OK.
				if(MessageBox.Show("确实要删除该员工吗？","删除确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
				{
                    // The employee numbered 0000 is refused before any SQL is sent.
                    if (txt编号.Text == "0000")
                    {
                        MessageBox.Show("不能删除编号为0000的员工信息！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Deletes by the key in the bound txt编号, which is the row currently shown.
                        string str = "DELETE FROM 员工信息 WHERE 员工编号=@id";

                        System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = str;
                        cmd.Parameters.AddWithValue("@id", txt编号.Text);
                        cmd.Connection = conn;
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        conn.Close();

                        // Postfix decrement: nowPosition gets the position from before the step
                        // back, and that saved value is restored after the reload below.
                        nowPosition = myBind.Position--;
                        // This deletion and AcceptChanges only touch da, which is cleared and
                        // refilled from the database a few lines later.
                        da.Tables["员工信息"].Rows[myBind.Position].Delete();
                        da.AcceptChanges();

                        MessageBox.Show("员工删除成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dataGrid1.DataSource = null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                        da.Clear();
                        adapter.Fill(da, "员工信息");
                        DataBinding();
                        myBind.Position = nowPosition;

                        System.Data.SqlClient.SqlCommand mydd = conn.CreateCommand();
                        mydd.CommandText = "SELECT COUNT(*)FROM 员工信息";
                        conn.Open();
                        int rr = (int)mydd.ExecuteScalar();
                        conn.Close();
                        dataGrid1.CaptionText = "员工总数：" + rr + "人";
                        dataGrid1.DataSource = da.Tables["员工信息"];
                        // Math.Max keeps the grid index at 0 or above when the manager reports -1
                        // for an empty table.
                        dataGrid1.CurrentRowIndex = Math.Max(myBind.Position, 0);
                        dataGrid1.Refresh();

                        //记录日志
                        string syslog = "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
                        // The log entry records the action, the current long date and time, and
                        // the operator ID.
                        string logText = "删除员工信息。时间：" + System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + "。操作人员姓名： " + ID;

                        System.Data.SqlClient.SqlCommand cmd03 = new SqlCommand();
                        cmd03.CommandText = syslog;
                        // @time carries only the date part, converted to text; the full time of
                        // day is inside the log text.
                        cmd03.Parameters.AddWithValue("@time", System.DateTime.Now.Date.ToString());
                        cmd03.Parameters.AddWithValue("@log", logText);
                        cmd03.Connection = conn;

                        conn.Open();
                        cmd03.ExecuteNonQuery();
                        conn.Close();
                    }
				}

			}
			catch
			{
				// Any exception from the delete, reload or log steps lands here, and the
				// connection is closed if a step left it open.
				MessageBox.Show("删除员工记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				if (conn.State == System.Data.ConnectionState.Open)
					conn.Close();

			}

		}

		/// <summary>
		/// Validates the fields, then inserts or updates depending on bNewRecord. On success it
		/// reloads da, writes a log row, returns to browse mode and rebinds. On any failed check it
		/// shows a message and leaves edit mode active.
		/// </summary>
		private void btnsave_Click(object sender, System.EventArgs e)
		{
            

			// A blank commission rate or salary is saved as 0.
			if (txt提成系数.Text == "")
				txt提成系数.Text ="0";
			if (txt工资.Text == "")
				txt工资.Text = "0";

            //验证输入数字的合法性
            bool bNum = false,bNum02=false;
            int dCZR = 0;
            decimal dGZ = 0;

            try
            {
                // The rate must parse as a whole number: "12" passes, while "12.5" or "abc" throw
                // and leave bNum false.
                dCZR = Convert.ToInt32(txt提成系数.Text);
                bNum = true;
            }
            catch
            {
                bNum = false;
            }
            try
            {
                // The salary accepts decimals, so "3500.50" passes and "abc" leaves bNum02 false.
                dGZ = Convert.ToDecimal(txt工资.Text);
                bNum02 = true;
            }
            catch
            {
                bNum02 = false;
            }


			bool IsRepeat=false;
			bool IsNameRepeat=false;

		
			System.Data.DataTable dTable =da.Tables["员工信息"];


			if(bNewRecord==true)  //如果是增加新纪录
			{
				// Duplicates are checked against the rows already in da, not with a query. An ID
				// match takes precedence over a name match because the ID check comes first in the
				// chain below.
				foreach(System.Data.DataRow dr in dTable.Rows)
				{
					if ( dr["员工编号"].ToString()==txt编号.Text)
						IsRepeat=true;
					if( dr["姓名"].ToString()==txt姓名.Text)
						IsNameRepeat=true;

				}
				try
				{

					// Checks run in order and only the first failing one reports and focuses its
					// field. For example, rate "100" with an empty name reports the rate, because
					// the 100 check precedes the empty-name check.
					if(IsRepeat)
					{
						MessageBox.Show("该编号已经使用，请更换其它编号！","警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						txt编号.Focus();
						txt编号.SelectAll(); 
					}

					else if(IsNameRepeat)
					{
						
						MessageBox.Show("该姓名已经使用，请更换！","警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);						txt姓名.Focus();
						txt姓名.SelectAll(); 
					}
                    else if (bNum == false) //验证提成系数
                    {
                        MessageBox.Show("请输入合法的提成系数！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt提成系数.Focus();
                        txt提成系数.SelectAll();
                    }                                                            
                    else if (bNum02 == false) //验证工资数
                    {
                        MessageBox.Show("该输入合法的工资数！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt工资.Focus();
                        txt工资.SelectAll();
                    }
                    else if (dCZR >= 100)
                    {
                        MessageBox.Show("提成系数不能大于或等于100！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt提成系数.Focus();
                        txt提成系数.SelectAll();
                    }
                    else if (dGZ < 0)
                    {
                        MessageBox.Show("员工工资数不能小于0！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt工资.Focus();
                        txt工资.SelectAll();
                    }                      
					else if(txt编号.Text.Trim()=="")
					{
						MessageBox.Show("员工编号不能为空！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						txt编号.Focus();
					}
					else if(txt姓名.Text.Trim()=="")
					{
						MessageBox.Show("员工姓名不能为空！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						txt姓名.Focus();
					}
					else if(com系统操作.Text=="是" && txt登录密码.Text.Trim()=="")
					{
						MessageBox.Show("登录密码不能为空！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt登录密码.Focus();
					}
					else
					{

						// Employees marked 否 are stored with an empty password.
						if(com系统操作.Text=="否")
							txt登录密码.Text="";
						// qx depends only on the job level: 经理 and 收银员 each get their own fixed
						// string and every other level gets a third. The column is hidden and not
						// editable on this form, and the UPDATE branch never rewrites it.
						string qx="";

						if (com工作级别.Text=="经理")
							qx="111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
						else if (com工作级别.Text=="收银员")
							qx="111111111000000000001111111111111111110000000000000000000000011000111000000000000000000000000000000";
						else
							qx="000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";

						// All values are passed as parameters. The dates, rate and salary are sent
						// as strings, with the dates formatted by DateTime.ToString in the current
						// culture.
						string str = "INSERT INTO 员工信息(员工编号,姓名,性别,工作电话,家庭住址,家庭电话,聘用日期,出生日期,身份证号码,工作,状态,系统操作,登录密码,qx,提成系数,工资,备注) VALUES (";
						str = str + "@id, @name, @sex, @workphone, @address, @homephone, @hiredate, @birthdate, @idcard, @job, @state, @sysop, @password, @qx, @commission, @salary, @remark) ";

						System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
						cmd.CommandText = str;
						cmd.Parameters.AddWithValue("@id", txt编号.Text);
						cmd.Parameters.AddWithValue("@name", txt姓名.Text);
						cmd.Parameters.AddWithValue("@sex", com性别.Text);
						cmd.Parameters.AddWithValue("@workphone", txt工作电话.Text);
						cmd.Parameters.AddWithValue("@address", txt家庭住址.Text);
						cmd.Parameters.AddWithValue("@homephone", txt家庭电话.Text);
						cmd.Parameters.AddWithValue("@hiredate", dateTimePicker聘用.Value.ToString());
						cmd.Parameters.AddWithValue("@birthdate", dateTimePicker出生.Value.ToString());
						cmd.Parameters.AddWithValue("@idcard", txt身份证号.Text);
						cmd.Parameters.AddWithValue("@job", com工作级别.Text);
						cmd.Parameters.AddWithValue("@state", com状态.Text);
						cmd.Parameters.AddWithValue("@sysop", com系统操作.Text);
						cmd.Parameters.AddWithValue("@password", txt登录密码.Text);
						cmd.Parameters.AddWithValue("@qx", qx);
						cmd.Parameters.AddWithValue("@commission", txt提成系数.Text);
						cmd.Parameters.AddWithValue("@salary", txt工资.Text);
						cmd.Parameters.AddWithValue("@remark", txt备注.Text);
						cmd.Connection = conn;

						conn.Open();

                        cmd.ExecuteNonQuery();
                        // If the manager had no rows before the insert, its position is stepped
                        // forward.
                        if (BindingContext[da, "员工信息"].Count == 0)
                        { myBind.Position++; }
						da.AcceptChanges();

						MessageBox.Show("新员工添加成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
						da.Clear();
						adapter.Fill(da,"员工信息");
						dataGrid1.DataSource=da.Tables["员工信息"];
						// The connection stays open across the refill and is closed only
						// afterwards, before the log command reopens it.
						conn.Close();

                        //记录日志
                        string syslog = "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
                        string logText = "添加新员工信息。时间：" + System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + "。操作人员姓名： " + ID;


                        System.Data.SqlClient.SqlCommand cmd03 = new SqlCommand();
                        cmd03.CommandText = syslog;
                        cmd03.Parameters.AddWithValue("@time", System.DateTime.Now.Date.ToString());
                        cmd03.Parameters.AddWithValue("@log", logText);
                        cmd03.Connection = conn;

                        conn.Open();
                        cmd03.ExecuteNonQuery();
                        conn.Close();


						// Returns to browse mode before rebinding; the comment in the update
						// branch explains why that order matters.
						txt备注.Enabled=false;
						txt姓名.Enabled=false;
						txt家庭住址.Enabled=false;
						txt家庭电话.Enabled=false;
						com工作级别.Enabled=false;
						txt工作电话.Enabled=false;
						com状态.Enabled=false;
						txt登录密码.Enabled=false;
						com系统操作.Enabled = false;
						txt编号.Enabled=false;
						txt身份证号.Enabled=false;
						com性别.Enabled=false;
						dateTimePicker聘用.Enabled=false;
						dateTimePicker出生.Enabled=false;
                        txt提成系数.Enabled = false;
                        txt工资.Enabled = false;

						btncancel.Enabled=false;
						btnsave.Enabled=false;
						btnadd.Enabled=true;
						btndel.Enabled=true;
						btnmod.Enabled=true;
						btnquit.Enabled=true;
						//字段禁用后再绑定，同修改
						DataBinding();
                        // Moves to the last row of the refilled table; with a single row the
                        // position is left as it is.
                        if (myBind.Count > 1) { myBind.Position = myBind.Count - 1; }

                        System.Data.SqlClient.SqlCommand mydd = conn.CreateCommand();
                        mydd.CommandText = "SELECT COUNT(*)FROM 员工信息";
                        conn.Open();
                        int rr = (int)mydd.ExecuteScalar();
                        conn.Close();
                        dataGrid1.CaptionText = "员工总数：" + rr + "人";
                        dataGrid1.Refresh();




						btnadd.Focus();

					}

				}
				catch
				{
					// Any exception during the insert, reload or log steps lands here, and the
					// connection is closed if it was left open.
					MessageBox.Show("添加会员记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (conn.State == System.Data.ConnectionState.Open)
						conn.Close();

				}
			}
			// This is a separate if rather than an else: after a successful insert bNewRecord is
			// still true, so this block is skipped.
			if(bNewRecord==false)//如果是修改记录
			{
				foreach(System.Data.DataRow dr in dTable.Rows)
				{
					
					// A name collides only if it matches a row and also differs from ygxm, so an
					// unchanged name passes. The ID is not checked because txt编号 stays disabled
					// during Modify.
					if( dr["姓名"].ToString()==txt姓名.Text&&txt姓名.Text!=ygxm)
						IsNameRepeat=true;

				}
				
				
				try
				{

					
					// This chain checks the password first and has no empty-ID check, because the
					// key comes from the unchanged row.
					if(com系统操作.Text=="是" && txt登录密码.Text.Trim()=="")
					{
						MessageBox.Show("登录密码不能为空！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txt登录密码.Focus();
					}
					else if(IsNameRepeat)
					{
						MessageBox.Show("该姓名已经使用，请更换！","警告",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        txt姓名.Focus();
                        txt姓名.SelectAll();
					}
                    else if (bNum == false) //验证提成系数
                    {
                        MessageBox.Show("该输入合法的提成系数！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt提成系数.Focus();
                        txt提成系数.SelectAll();
                    }
                    else if (bNum02 == false) //验证工资数
                    {
                        MessageBox.Show("该输入合法的工资数！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt工资.Focus();
                        txt工资.SelectAll();
                    }
                    else if (dCZR >= 100)
                    {
                        MessageBox.Show("提成系数不能大于或等于100！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt提成系数.Focus();
                        txt提成系数.SelectAll();
                    }
                    else if (dGZ < 0)
                    {
                        MessageBox.Show("员工工资数不能小于0！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt工资.Focus();
                        txt工资.SelectAll();
                    }
                    else if (txt姓名.Text.Trim() == "")
                    {
                        MessageBox.Show("员工姓名不能为空！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txt姓名.Focus();
                    }
					else{
					if(com系统操作.Text=="否")
						txt登录密码.Text="";

					// Updated by 员工编号; qx is not in the SET list, so changing the job level leaves
					// its stored value as it was.
					string str=" UPDATE 员工信息 SET ";
					str+=" 姓名=@name, 性别=@sex, 工作电话=@workphone, 家庭住址=@address, 家庭电话=@homephone, 聘用日期=@hiredate, 出生日期=@birthdate, 身份证号码=@idcard, 工作=@job, 状态=@state, 系统操作=@sysop,登录密码=@password, 提成系数=@commission, 工资=@salary, 备注=@remark WHERE 员工编号=@id";

					System.Data.SqlClient.SqlCommand cmd=new SqlCommand();
					cmd.CommandText=str;
					cmd.Parameters.AddWithValue("@name", txt姓名.Text);
					cmd.Parameters.AddWithValue("@sex", com性别.Text);
					cmd.Parameters.AddWithValue("@workphone", txt工作电话.Text);
					cmd.Parameters.AddWithValue("@address", txt家庭住址.Text);
					cmd.Parameters.AddWithValue("@homephone", txt家庭电话.Text);
					cmd.Parameters.AddWithValue("@hiredate", dateTimePicker聘用.Value.ToString());
					cmd.Parameters.AddWithValue("@birthdate", dateTimePicker出生.Value.ToString());
					cmd.Parameters.AddWithValue("@idcard", txt身份证号.Text);
					cmd.Parameters.AddWithValue("@job", com工作级别.Text);
					cmd.Parameters.AddWithValue("@state", com状态.Text);
					cmd.Parameters.AddWithValue("@sysop", com系统操作.Text);
					cmd.Parameters.AddWithValue("@password", txt登录密码.Text);
					cmd.Parameters.AddWithValue("@commission", txt提成系数.Text);
					cmd.Parameters.AddWithValue("@salary", txt工资.Text);
					cmd.Parameters.AddWithValue("@remark", txt备注.Text);
					cmd.Parameters.AddWithValue("@id", txt编号.Text);
					cmd.Connection=conn;

					conn.Open();

					

						cmd.ExecuteNonQuery();
						conn.Close();
						// Position saved before the reload so the edited row is selected again
						// afterwards.
						nowPosition=myBind.Position;
						// BeginEdit and EndEdit with no changes, followed by AcceptChanges, leave
						// the local row as loaded; the refill below replaces it with the database
						// values.
						da.Tables["员工信息"].Rows[myBind.Position].BeginEdit();
						da.Tables["员工信息"].Rows[myBind.Position].EndEdit();
						da.AcceptChanges();

						MessageBox.Show("员工记录修改成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
						da.Clear();
						adapter.Fill(da,"员工信息");
						dataGrid1.DataSource=da.Tables["员工信息"];

                        //记录日志
                        string syslog = "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
                        string logText = "修改员工信息。时间：" + System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + "。操作人员姓名： " + ID;

                        System.Data.SqlClient.SqlCommand cmd03 = new SqlCommand();
                        cmd03.CommandText = syslog;
                        cmd03.Parameters.AddWithValue("@time", System.DateTime.Now.Date.ToString());
                        cmd03.Parameters.AddWithValue("@log", logText);
                        cmd03.Connection = conn;

                        conn.Open();
                        cmd03.ExecuteNonQuery();
                        conn.Close();

						txt备注.Enabled=false;
						txt姓名.Enabled=false;
						txt家庭住址.Enabled=false;
						txt家庭电话.Enabled=false;
						com工作级别.Enabled=false;
						txt工作电话.Enabled=false;
						com状态.Enabled=false;
						txt登录密码.Enabled=false;
						com系统操作.Enabled = false;
						txt编号.Enabled=false;
						txt身份证号.Enabled=false;
						com性别.Enabled=false;
						dateTimePicker聘用.Enabled=false;
						dateTimePicker出生.Enabled=false;
                        txt提成系数.Enabled = false;
                        txt工资.Enabled = false;

						btncancel.Enabled=false;
						btnsave.Enabled=false;
						btnadd.Enabled=true;
						btndel.Enabled=true;
						btnmod.Enabled=true;
						btnquit.Enabled=true;
						//字段禁用后再绑定：启用时绑定值的改变会移动焦点（com工作级别_SelectedValueChanged等），把未刷新的文本框验证写入当前行
						DataBinding();
						myBind.Position=nowPosition;
						dataGrid1.Refresh();

					}
				}
				catch
				{
					MessageBox.Show("修改员工记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (conn.State == System.Data.ConnectionState.Open)
						conn.Close();

				}
			}
        
		}
		

		/// <summary>
		/// Enters edit mode for the shown row. It records the name for the duplicate check and
		/// enables every field except txt编号, so the key used in the WHERE clause cannot change. It
		/// then unbinds the fields so typing does not alter da.
		/// </summary>
		private void btnmod_Click(object sender, System.EventArgs e)
		{
			
			ygxm=txt姓名.Text;

			bNewRecord=false;

		
			txt备注.Enabled=true;
			txt姓名.Enabled=true;
			txt家庭住址.Enabled=true;
			txt家庭电话.Enabled=true;
			com工作级别.Enabled=true;
			txt工作电话.Enabled=true;
		
			txt身份证号.Enabled=true;
			com性别.Enabled=true;
			com状态.Enabled=true;
			com系统操作.Enabled=true;
			txt登录密码.Enabled=true;
			dateTimePicker聘用.Enabled=true;
			dateTimePicker出生.Enabled=true;
            txt提成系数.Enabled = true;
            txt工资.Enabled = true;


			btncancel.Enabled=true;
			btnsave.Enabled=true;
			btnadd.Enabled=false;
			btndel.Enabled=false;
			btnmod.Enabled=false;
			btnquit.Enabled=false;


			// Unbinding keeps the current values displayed in the controls; Cancel brings back the
			// stored row by rebinding.
			txt编号.DataBindings.Clear();
			txt姓名.DataBindings.Clear();
			com性别.DataBindings.Clear();
			txt身份证号.DataBindings.Clear();
			txt家庭住址.DataBindings.Clear();
			txt家庭电话.DataBindings.Clear();
			txt工作电话.DataBindings.Clear();
			dateTimePicker出生.DataBindings.Clear();
			dateTimePicker聘用.DataBindings.Clear();
			com状态.DataBindings.Clear();
			com工作级别.DataBindings.Clear();
			txt备注.DataBindings.Clear();
			com系统操作.DataBindings.Clear();
			txt登录密码.DataBindings.Clear();
            txt提成系数.DataBindings.Clear();
            txt工资.DataBindings.Clear();

		}

		/// <summary>
		/// Discards edits without any database call: after the fields are disabled, rebinding makes
		/// the controls reread the row at the saved position.
		/// </summary>
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			txt备注.Enabled=false;
			txt姓名.Enabled=false;
			txt家庭住址.Enabled=false;
			txt家庭电话.Enabled=false;
			com工作级别.Enabled=false;
			txt工作电话.Enabled=false;
			com状态.Enabled=false;
			txt登录密码.Enabled=false;
			com系统操作.Enabled = false;
			txt编号.Enabled=false;
			txt身份证号.Enabled=false;
			com性别.Enabled=false;
			dateTimePicker聘用.Enabled=false;
			dateTimePicker出生.Enabled=false;
            txt提成系数.Enabled = false;
            txt工资.Enabled = false;

			btncancel.Enabled=false;
			btnsave.Enabled=false;
			btnadd.Enabled=true;
			btndel.Enabled=true;
			btnmod.Enabled=true;
			btnquit.Enabled=true;

			nowPosition=myBind.Position;
			DataBinding();
			myBind.Position=nowPosition;


		}

		/// <summary>
		/// Acts only in browse mode, while Save is disabled. It moves the detail fields to the
		/// clicked grid cell's row by searching for that row's key.
		/// </summary>
		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			
			if (!btnsave.Enabled)
			{
				Point pt = new Point(e.X,e.Y);
				System.Windows.Forms.DataGrid.HitTestInfo hti =this.dataGrid1.HitTest(pt); 
				if(hti.Type==System.Windows.Forms.DataGrid.HitTestType.Cell)
				{
					dataGrid1.Select(hti.Row);
					// Column 0 is 员工编号, following the column order set up in Load.
					string searchstr = dataGrid1[dataGrid1.CurrentCell.RowNumber,0].ToString();
					// Linear search: it starts at row 0 and steps forward until the bound txt编号
					// equals the clicked key, for at most Count steps. Matching by key means the
					// result does not depend on the grid's row index equalling myBind's position.
					myBind.Position=0;
					if (BindingContext[da, "员工信息"].Count > 0)
					{
						int i = BindingContext[da, "员工信息"].Count;
						for(int j=0;j<i;j++)
						{
							if(searchstr==txt编号.Text)
							{
								break;
							}
							else
							{
								myBind.Position++;
							}
						}
					}
				}
			txt登录密码.Enabled=false;
			}

		}


		/// <summary>
		/// Enter moves through the fields in the order 编号, 姓名, 登录密码, 身份证号, 家庭住址, 家庭电话, 工作电话, 备注,
		/// then the Save button. Handled stops the key from being processed further.
		/// </summary>
		private void txt编号_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt姓名.Focus();
			}  
			// Also raises the form's own KeyDown event with the same arguments.
			base.OnKeyDown(e);
		}

		private void txt姓名_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt登录密码.Focus();
			}  
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Picking a sex jumps to the password field.
		/// </summary>
		private void com性别_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txt登录密码.Focus();
		}

		private void txt身份证号_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt家庭住址.Focus();
			}  
			base.OnKeyDown(e);
		}

		private void txt家庭住址_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt家庭电话.Focus();
			}  
			base.OnKeyDown(e);
		}

		private void txt家庭电话_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt工作电话.Focus();
			}  
			base.OnKeyDown(e);
		}

		private void txt工作电话_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt备注.Focus();
			}  
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Picking a status jumps to the password field.
		/// </summary>
		private void com状态_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txt登录密码.Focus();
		}

		/// <summary>
		/// Both branches focus the password field; if 系统操作 is neither 是 nor 否, focus stays where it
		/// is.
		/// </summary>
		private void dateTimePicker聘用_ValueChanged(object sender, System.EventArgs e)
		{
			if(com系统操作.Text=="是")
				txt登录密码.Focus();
			else
				if(com系统操作.Text=="否")
					txt登录密码.Focus();
		}

		/// <summary>
		/// Enter moves to the remarks field.
		/// </summary>
		private void txt工作_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt备注.Focus();
			}  
			base.OnKeyDown(e);
		}

		private void txt备注_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				btnsave.Focus();
			}  
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Enter continues from the password to the ID-card field.
		/// </summary>
		private void txt登录密码_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter) 
			{
				e.Handled = true; 
				txt身份证号.Focus();

			}  
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Choosing 否 clears the password and skips past it to 身份证号; choosing 是 focuses the
		/// password for entry.
		/// </summary>
		private void com系统操作_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(com系统操作.Text=="是")
				txt登录密码.Focus();
			if(com系统操作.Text=="否")
			{
					txt登录密码.Text="";
					txt身份证号.Focus();
			}
		}

		/// <summary>
		/// Changing the job level moves focus to the salary field.
		/// </summary>
		private void com工作级别_SelectedValueChanged(object sender, System.EventArgs e)
		{
			txt工资.Focus();
		}

        /// <summary>
        /// Unlike the other Enter handlers, this one neither marks the key handled nor calls
        /// base.OnKeyDown.
        /// </summary>
        private void txt提成系数_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) txt身份证号.Focus();
        }

        /// <summary>
        /// Enter moves from the salary field to the commission-rate field.
        /// </summary>
        private void txt工资_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) txt提成系数.Focus();
        }
	}
}
