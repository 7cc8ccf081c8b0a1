/*
 * A confirmation dialog that purges old or whole sets of records from the member and business
 * database. Each ticked box runs one or more DELETE statements, and most of them remove rows dated
 * before the matching picker's day. They all run through the shared public connection conn, which
 * the caller must assign, along with the operator name ID, before the delete button is clicked.
 * The purchase, return and consumable steps first load their old header rows into a DataSet
 * through a public adapter, delete the detail rows for each header's 单据编号, then delete the headers
 * by date. After a confirmed run, one entry is appended to 系统日志.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Resources;

namespace 会员管理系统
{
	/// <summary>
	/// 数据删除 的摘要说明。
	/// </summary>
	public class Form数据删除 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Member purge switch. It takes no date; comboBox1 picks which 状态 value is removed.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox1;
		/// <summary>
		/// From checkBox2 to checkBox5, each box reads the picker numbered one lower (checkBox2
		/// uses dateTimePicker1, checkBox5 uses dateTimePicker4). checkBox15 uses dateTimePicker5,
		/// and the other dated boxes use the picker with their own number.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.DateTimePicker dateTimePicker3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.DateTimePicker dateTimePicker4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Must be assigned and closed before the delete button is clicked, because every step
		/// calls Open and then Close on it.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Operator name written into the deletion log entry.
		/// </summary>
		public string ID=null;
		/// <summary>
		/// Holds the 进货 headers loaded by the purchase step; cleared before every fill so only the
		/// current cut-off's headers are walked.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Public and replaced by a new adapter each time the purchase step runs; it is only used
		/// to select headers, never to update.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.DateTimePicker dateTimePicker6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.DateTimePicker dateTimePicker7;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.DateTimePicker dateTimePicker8;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.DateTimePicker dateTimePicker9;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox checkBox10;
		private System.Windows.Forms.DateTimePicker dateTimePicker10;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.CheckBox checkBox12;
		private System.Windows.Forms.CheckBox checkBox11;
		/// <summary>
		/// Shared by the 退货 and 易耗品 steps, each under its own table name, and cleared before each
		/// fill.
		/// </summary>
		private System.Data.DataSet da1;
		/// <summary>
		/// Recreated by the 退货 step on every run that ticks checkBox8.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		private System.Windows.Forms.CheckBox checkBox13;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox checkBox14;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// Recreated by the 易耗品 step on every run that ticks checkBox19.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		private System.Windows.Forms.DateTimePicker dateTimePicker13;
		private System.Windows.Forms.DateTimePicker dateTimePicker14;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.CheckBox checkBox15;
		private System.Windows.Forms.DateTimePicker dateTimePicker5;
		private System.Windows.Forms.Label label13;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox checkBox18;
		private System.Windows.Forms.DateTimePicker dateTimePicker18;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox checkBox17;
		private System.Windows.Forms.DateTimePicker dateTimePicker17;
		private System.Windows.Forms.CheckBox checkBox20;
		private System.Windows.Forms.DateTimePicker dateTimePicker20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox checkBox19;
		private System.Windows.Forms.DateTimePicker dateTimePicker19;
		private System.Windows.Forms.Label label20;
	
		/// <summary>
		/// InitializeComponent builds the layout and wires the delete, quit and Load handlers. conn
		/// and ID are left for the caller to set after construction.
		/// </summary>
		public Form数据删除()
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
			// Only the designer container is released. conn is not closed or disposed here and
			// stays with whoever assigned it.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form数据删除));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker14 = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker13 = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker10 = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker9 = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker8 = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker7 = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker6 = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker4 = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker3 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.da = new System.Data.DataSet();
            this.btndel = new System.Windows.Forms.Button();
            this.da1 = new System.Data.DataSet();
            this.btnquit = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker18 = new System.Windows.Forms.DateTimePicker();
            this.label18 = new System.Windows.Forms.Label();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker17 = new System.Windows.Forms.DateTimePicker();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker20 = new System.Windows.Forms.DateTimePicker();
            this.label19 = new System.Windows.Forms.Label();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.dateTimePicker19 = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox19);
            this.groupBox1.Controls.Add(this.dateTimePicker19);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.checkBox20);
            this.groupBox1.Controls.Add(this.dateTimePicker20);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.checkBox15);
            this.groupBox1.Controls.Add(this.dateTimePicker5);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.checkBox14);
            this.groupBox1.Controls.Add(this.dateTimePicker14);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.checkBox13);
            this.groupBox1.Controls.Add(this.dateTimePicker13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.checkBox11);
            this.groupBox1.Controls.Add(this.checkBox12);
            this.groupBox1.Controls.Add(this.checkBox10);
            this.groupBox1.Controls.Add(this.dateTimePicker10);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.checkBox9);
            this.groupBox1.Controls.Add(this.dateTimePicker9);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.checkBox8);
            this.groupBox1.Controls.Add(this.dateTimePicker8);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.checkBox7);
            this.groupBox1.Controls.Add(this.dateTimePicker7);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.checkBox6);
            this.groupBox1.Controls.Add(this.dateTimePicker6);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.checkBox5);
            this.groupBox1.Controls.Add(this.dateTimePicker4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.checkBox2);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.checkBox4);
            this.groupBox1.Controls.Add(this.dateTimePicker3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.checkBox18);
            this.groupBox1.Controls.Add(this.dateTimePicker18);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.checkBox17);
            this.groupBox1.Controls.Add(this.dateTimePicker17);
            this.groupBox1.Location = new System.Drawing.Point(14, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(704, 329);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择要删除的数据";
            // 
            // checkBox15
            // 
            this.checkBox15.Location = new System.Drawing.Point(350, 188);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(48, 24);
            this.checkBox15.TabIndex = 36;
            this.checkBox15.Text = "删除";
            // 
            // dateTimePicker5
            // 
            this.dateTimePicker5.Location = new System.Drawing.Point(398, 190);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker5.TabIndex = 38;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(518, 197);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(184, 16);
            this.label13.TabIndex = 37;
            this.label13.Text = "以前的所有员工考勤、奖罚记录";
            // 
            // checkBox14
            // 
            this.checkBox14.Location = new System.Drawing.Point(32, 157);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(48, 24);
            this.checkBox14.TabIndex = 33;
            this.checkBox14.Text = "删除";
            // 
            // dateTimePicker14
            // 
            this.dateTimePicker14.Location = new System.Drawing.Point(79, 158);
            this.dateTimePicker14.Name = "dateTimePicker14";
            this.dateTimePicker14.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker14.TabIndex = 35;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(198, 163);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(121, 16);
            this.label12.TabIndex = 34;
            this.label12.Text = "以前的所有赠单记录";
            // 
            // checkBox13
            // 
            this.checkBox13.Location = new System.Drawing.Point(32, 128);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(48, 24);
            this.checkBox13.TabIndex = 30;
            this.checkBox13.Text = "删除";
            // 
            // dateTimePicker13
            // 
            this.dateTimePicker13.Location = new System.Drawing.Point(80, 128);
            this.dateTimePicker13.Name = "dateTimePicker13";
            this.dateTimePicker13.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker13.TabIndex = 32;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(198, 133);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(119, 16);
            this.label11.TabIndex = 31;
            this.label11.Text = "以前的所有退单记录";
            // 
            // checkBox11
            // 
            this.checkBox11.Location = new System.Drawing.Point(350, 22);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(128, 24);
            this.checkBox11.TabIndex = 29;
            this.checkBox11.Text = "删除所有前台信息";
            // 
            // checkBox12
            // 
            this.checkBox12.Location = new System.Drawing.Point(32, 22);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(128, 24);
            this.checkBox12.TabIndex = 28;
            this.checkBox12.Text = "删除所有商品信息";
            // 
            // checkBox10
            // 
            this.checkBox10.Location = new System.Drawing.Point(32, 218);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(48, 24);
            this.checkBox10.TabIndex = 22;
            this.checkBox10.Text = "删除";
            // 
            // dateTimePicker10
            // 
            this.dateTimePicker10.Location = new System.Drawing.Point(78, 218);
            this.dateTimePicker10.Name = "dateTimePicker10";
            this.dateTimePicker10.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker10.TabIndex = 24;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(198, 222);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(142, 16);
            this.label10.TabIndex = 23;
            this.label10.Text = "以前的所有系统日志记录";
            // 
            // checkBox9
            // 
            this.checkBox9.Location = new System.Drawing.Point(350, 160);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(48, 24);
            this.checkBox9.TabIndex = 19;
            this.checkBox9.Text = "删除";
            // 
            // dateTimePicker9
            // 
            this.dateTimePicker9.Location = new System.Drawing.Point(398, 161);
            this.dateTimePicker9.Name = "dateTimePicker9";
            this.dateTimePicker9.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker9.TabIndex = 21;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(518, 166);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(142, 16);
            this.label9.TabIndex = 20;
            this.label9.Text = "以前的所有盘点盈亏数据";
            // 
            // checkBox8
            // 
            this.checkBox8.Location = new System.Drawing.Point(350, 129);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(48, 24);
            this.checkBox8.TabIndex = 16;
            this.checkBox8.Text = "删除";
            // 
            // dateTimePicker8
            // 
            this.dateTimePicker8.Location = new System.Drawing.Point(398, 129);
            this.dateTimePicker8.Name = "dateTimePicker8";
            this.dateTimePicker8.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker8.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(518, 134);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(159, 16);
            this.label8.TabIndex = 17;
            this.label8.Text = "以前的所有退货单据和明细";
            // 
            // checkBox7
            // 
            this.checkBox7.Location = new System.Drawing.Point(32, 186);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(48, 24);
            this.checkBox7.TabIndex = 13;
            this.checkBox7.Text = "删除";
            // 
            // dateTimePicker7
            // 
            this.dateTimePicker7.Location = new System.Drawing.Point(80, 188);
            this.dateTimePicker7.Name = "dateTimePicker7";
            this.dateTimePicker7.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker7.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(198, 194);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(159, 16);
            this.label7.TabIndex = 14;
            this.label7.Text = "以前的所有进货单据和明细";
            // 
            // checkBox6
            // 
            this.checkBox6.Location = new System.Drawing.Point(350, 100);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(48, 24);
            this.checkBox6.TabIndex = 10;
            this.checkBox6.Text = "删除";
            // 
            // dateTimePicker6
            // 
            this.dateTimePicker6.Location = new System.Drawing.Point(398, 101);
            this.dateTimePicker6.Name = "dateTimePicker6";
            this.dateTimePicker6.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker6.TabIndex = 12;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(518, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 16);
            this.label6.TabIndex = 11;
            this.label6.Text = "以前的所有历史营业记录";
            // 
            // checkBox5
            // 
            this.checkBox5.Location = new System.Drawing.Point(32, 100);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(48, 24);
            this.checkBox5.TabIndex = 7;
            this.checkBox5.Text = "删除";
            // 
            // dateTimePicker4
            // 
            this.dateTimePicker4.Location = new System.Drawing.Point(80, 100);
            this.dateTimePicker4.Name = "dateTimePicker4";
            this.dateTimePicker4.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker4.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(198, 104);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "以前的所有支存记录";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(79, 73);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker2.TabIndex = 6;
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(32, 74);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(48, 24);
            this.checkBox3.TabIndex = 4;
            this.checkBox3.Text = "删除";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(198, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "以前的所有取款记录";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(398, 48);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(152, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "会员基本信息";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "所有",
            "正常",
            "停用",
            "挂失"});
            this.comboBox1.Location = new System.Drawing.Point(80, 48);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(64, 20);
            this.comboBox1.TabIndex = 1;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(32, 48);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(48, 24);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "删除";
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(350, 48);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(48, 24);
            this.checkBox2.TabIndex = 0;
            this.checkBox2.Text = "删除";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(518, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "以前的所有充值记录";
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(350, 74);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(48, 24);
            this.checkBox4.TabIndex = 4;
            this.checkBox4.Text = "删除";
            // 
            // dateTimePicker3
            // 
            this.dateTimePicker3.Location = new System.Drawing.Point(398, 75);
            this.dateTimePicker3.Name = "dateTimePicker3";
            this.dateTimePicker3.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker3.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(518, 77);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "以前的所有消费记录";
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // btndel
            // 
            this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
            this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btndel.Location = new System.Drawing.Point(472, 380);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(70, 30);
            this.btndel.TabIndex = 52;
            this.btndel.Text = "删除 &D";
            this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // da1
            // 
            this.da1.DataSetName = "NewDataSet";
            this.da1.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // btnquit
            // 
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnquit.Location = new System.Drawing.Point(560, 380);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(66, 30);
            this.btnquit.TabIndex = 53;
            this.btnquit.Text = "退出 &Q";
            this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(198, 254);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(142, 16);
            this.label17.TabIndex = 23;
            this.label17.Text = "以前的所有前台预订记录";
            // 
            // checkBox18
            // 
            this.checkBox18.Location = new System.Drawing.Point(32, 249);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(48, 24);
            this.checkBox18.TabIndex = 22;
            this.checkBox18.Text = "删除";
            // 
            // dateTimePicker18
            // 
            this.dateTimePicker18.Location = new System.Drawing.Point(80, 249);
            this.dateTimePicker18.Name = "dateTimePicker18";
            this.dateTimePicker18.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker18.TabIndex = 24;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(518, 222);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(142, 16);
            this.label18.TabIndex = 23;
            this.label18.Text = "以前的所有技师预约记录";
            // 
            // checkBox17
            // 
            this.checkBox17.Location = new System.Drawing.Point(350, 220);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(48, 24);
            this.checkBox17.TabIndex = 22;
            this.checkBox17.Text = "删除";
            // 
            // dateTimePicker17
            // 
            this.dateTimePicker17.Location = new System.Drawing.Point(398, 220);
            this.dateTimePicker17.Name = "dateTimePicker17";
            this.dateTimePicker17.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker17.TabIndex = 24;
            // 
            // checkBox20
            // 
            this.checkBox20.Location = new System.Drawing.Point(32, 279);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(48, 24);
            this.checkBox20.TabIndex = 39;
            this.checkBox20.Text = "删除";
            // 
            // dateTimePicker20
            // 
            this.dateTimePicker20.Location = new System.Drawing.Point(80, 279);
            this.dateTimePicker20.Name = "dateTimePicker20";
            this.dateTimePicker20.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker20.TabIndex = 41;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(198, 285);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(146, 16);
            this.label19.TabIndex = 40;
            this.label19.Text = "以前的所有费用支出记录";
            // 
            // checkBox19
            // 
            this.checkBox19.Location = new System.Drawing.Point(350, 250);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(48, 24);
            this.checkBox19.TabIndex = 42;
            this.checkBox19.Text = "删除";
            // 
            // dateTimePicker19
            // 
            this.dateTimePicker19.Location = new System.Drawing.Point(398, 250);
            this.dateTimePicker19.Name = "dateTimePicker19";
            this.dateTimePicker19.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker19.TabIndex = 44;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(518, 254);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(184, 16);
            this.label20.TabIndex = 43;
            this.label20.Text = "以前的所有易耗品单据和明细";
            // 
            // Form数据删除
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnquit;
            this.ClientSize = new System.Drawing.Size(730, 431);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.btndel);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form数据删除";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据删除";
            this.Load += new System.EventHandler(this.Form数据删除_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs each ticked purge in a fixed order, and each step opens and closes conn itself.
		/// There is no transaction, so an exception stops the run: earlier deletes stay committed
		/// and the log row is not written.
		/// </summary>
		private void btndel_Click(object sender, System.EventArgs e)
		{
			// Holds first the member DELETE text and later the log INSERT text.
			string str;
			// Cancel leaves the form open and deletes and logs nothing.
			if(MessageBox.Show("确实要删除数据吗？","删除确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
			{   
				// comboBox1 is a DropDownList set to index 0 on load, so its text is always one of
				// the four listed items. Any value other than "所有" is matched exactly against 状态.
				if(checkBox1.Checked==true && comboBox1.Text!="所有")
				{
					// The status text goes in as a parameter, so a value such as 停用 removes
					// exactly those members and leaves the others.
					str="DELETE FROM 会员信息 WHERE 状态=@状态";
					SqlCommand cmd=new SqlCommand();
					cmd.CommandText=str;
					cmd.Parameters.Add(new SqlParameter("@状态",comboBox1.Text));
					cmd.Connection=conn;
					// conn must be closed on entry, because Open on an already open connection
					// throws before anything is deleted.
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				else if(checkBox1.Checked==true && comboBox1.Text=="所有")
				{
                    // LIKE '%' matches every row whose 状态 is not null, so "所有" removes all members
                    // with any status. Rows with a null 状态 are kept.
                    string str1="DELETE FROM 会员信息 WHERE 状态 LIKE'";
					// The pattern is built from two literals with no user input, so the statement
					// text never varies.
					str1= str1 + "%'";
					SqlCommand cmd1=new SqlCommand();
					cmd1.CommandText=str1;
					cmd1.Connection=conn;
					conn.Open();
					cmd1.ExecuteNonQuery();
					conn.Close();
				}
				// Each dated block below is independent. Ticking several runs them one after
				// another in this order, each against its own picker.
				if(checkBox2.Checked==true)
				{   
					SqlCommand cmd= new SqlCommand();
					cmd.CommandText="DELETE FROM 会员支存 WHERE(注释=@注释) AND (操作日期<@操作日期)";
					// The size and source column only matter to a data adapter. For a direct
					// ExecuteNonQuery only Value is used, so the source column name has no effect
					// here.
					cmd.Parameters.Add(new SqlParameter("@注释",System.Data.SqlDbType.VarChar,20,"注释"));
					cmd.Parameters.Add(new SqlParameter("@操作日期",System.Data.SqlDbType.DateTime,8,"操作日期"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value="充值";
					// .Date sets the cut-off to midnight at the start of the chosen day with a
					// strict <. A record at 23:59 the day before is removed, while one at 00:00 on
					// the chosen day is kept. Every dated step below follows this rule.
					cmd.Parameters[1].Value=dateTimePicker1.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox3.Checked==true)
				{
					SqlCommand cmd= new SqlCommand();
					cmd.CommandText="DELETE FROM 会员支存 WHERE(注释=@注释) AND (操作日期<@操作日期)";
					cmd.Parameters.Add(new SqlParameter("@注释",System.Data.SqlDbType.VarChar,20,"注释"));
					cmd.Parameters.Add(new SqlParameter("@操作日期",System.Data.SqlDbType.DateTime,8,"操作日期"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value="取款";
					cmd.Parameters[1].Value=dateTimePicker2.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox4.Checked==true)
				{   
					SqlCommand cmd= new SqlCommand();
					cmd.CommandText="DELETE FROM 会员支存 WHERE(注释=@注释) AND (操作日期<@操作日期)";
					cmd.Parameters.Add(new SqlParameter("@注释",System.Data.SqlDbType.VarChar,20,"注释"));
					cmd.Parameters.Add(new SqlParameter("@操作日期",System.Data.SqlDbType.DateTime,8,"操作日期"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value="消费";
					cmd.Parameters[1].Value=dateTimePicker3.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				// No 注释 filter, so this removes every 会员支存 row older than its own date, including
				// the 充值, 取款 and 消费 rows covered by the three steps above.
				if(checkBox5.Checked==true)
				{   
					SqlCommand cmd= new SqlCommand();
					// If this runs with a later date than the three 注释 steps, it removes their
					// remaining older rows too. Example: 充值 cut-off on day 10, this cut-off on day
					// 20: 充值 rows from days 10 to 19 are still removed.
					cmd.CommandText="DELETE FROM 会员支存 WHERE (操作日期<@操作日期)";
					cmd.Parameters.Add(new SqlParameter("@操作日期",System.Data.SqlDbType.DateTime,8,"操作日期"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker4.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox6.Checked==true)
				{   
					SqlCommand cmd= new SqlCommand();
					// Removes the 历史营业 rows whose 时间 is before the chosen day's midnight.
					cmd.CommandText="DELETE FROM 历史营业 WHERE (时间<@时间)";
					cmd.Parameters.Add(new SqlParameter("@时间",System.Data.SqlDbType.DateTime,8,"时间"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker6.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox7.Checked==true)
				{   
					// Detail rows are found through the 单据编号 of the headers older than the
					// cut-off, so they must be deleted before the headers. Deleting the headers
					// first would leave their details with nothing to select them by.
					adapter=new SqlDataAdapter("SELECT * FROM 进货 WHERE 进货日期<@进货日期",conn);
					// Same cut-off as the header DELETE further down, so the fetched headers and
					// the deleted headers cover the same date range.
					adapter.SelectCommand.Parameters.Add(new SqlParameter("@进货日期",System.Data.SqlDbType.DateTime,8,"进货日期"));
					adapter.SelectCommand.Parameters[0].Value=dateTimePicker7.Value.Date;
					// Fill appends to an existing table, so rows from an earlier click would
					// otherwise be deleted again.
					da.Clear();
					// Fill opens and closes conn itself when it finds it closed, so conn is still
					// closed when the detail loop starts.
					adapter.Fill(da,"进货");
					// CreateCommand binds the command to conn, so no separate Connection
					// assignment is needed.
					SqlCommand cmd=conn.CreateCommand();
					cmd.CommandText="DELETE FROM 进货明细 WHERE 单据编号=@单据编号";
					cmd.Parameters.Add(new SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
					System.Data.DataTable dt=da.Tables["进货"];
					// One round trip per header, each with its own Open/Close. With no old headers
					// the loop does nothing and only the header DELETE runs.
					foreach(System.Data.DataRow dr1 in dt.Rows)
					{   
						// ToString turns a DBNull 单据编号 into an empty string, which matches only
						// details whose number is empty.
						cmd.Parameters[0].Value=dr1["单据编号"].ToString();
						conn.Open();
						cmd.ExecuteNonQuery();
						conn.Close();
					}
					SqlCommand cmd4=new SqlCommand();
					// Headers are removed by the date condition again, not by the list just
					// fetched.
					cmd4.CommandText="DELETE FROM 进货 WHERE (进货日期<@进货日期)";
					cmd4.Parameters.Add(new SqlParameter("@进货日期",System.Data.SqlDbType.DateTime,8,"进货日期"));
					cmd4.Connection=conn;
					conn.Open();
					cmd4.Parameters[0].Value=dateTimePicker7.Value.Date;
					cmd4.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox8.Checked==true)
				{   
					// Same header-then-detail order as the purchase step, using da1 and the 退货
					// table.
					adapter1=new SqlDataAdapter("SELECT * FROM 退货 WHERE 退货日期<@退货日期",conn); 
					adapter1.SelectCommand.Parameters.Add(new SqlParameter("@退货日期",System.Data.SqlDbType.DateTime,8,"退货日期"));
					adapter1.SelectCommand.Parameters[0].Value=dateTimePicker8.Value.Date;
					da1.Clear();
					adapter1.Fill(da1,"退货");
					SqlCommand cmd=conn.CreateCommand();
					cmd.CommandText="DELETE FROM 退货明细 WHERE 单据编号=@单据编号";
					cmd.Parameters.Add(new SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
					System.Data.DataTable dt=da1.Tables["退货"];
					foreach(System.Data.DataRow dr1 in dt.Rows)
					{   
						cmd.Parameters[0].Value=dr1["单据编号"].ToString();
						conn.Open();
						cmd.ExecuteNonQuery();
						conn.Close();
					}

					// The cut-off repeats dateTimePicker8, so headers and fetched details stay
					// aligned.
					SqlCommand cmd4=new SqlCommand();
					cmd4.CommandText="DELETE FROM 退货 WHERE (退货日期<@退货日期)";
					cmd4.Parameters.Add(new SqlParameter("@退货日期",System.Data.SqlDbType.DateTime,8,"退货日期"));
					cmd4.Connection=conn;
					conn.Open();
					cmd4.Parameters[0].Value=dateTimePicker8.Value.Date;
					cmd4.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox9.Checked==true)
				{   
					// Removes stock-take rows dated before the chosen day. There is no detail
					// table step for 盘点.
					SqlCommand cmd=new SqlCommand();
					cmd.CommandText="DELETE FROM 盘点 WHERE (盘点日期<@盘点日期)";
					cmd.Parameters.Add(new SqlParameter("@盘点日期",System.Data.SqlDbType.DateTime,8,"盘点日期"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker9.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox10.Checked==true)
				{   
					SqlCommand cmd=new SqlCommand();
					// Runs before the log INSERT at the end, so the new entry survives. Example:
					// with today chosen, the new row's 时间 is today's midnight, which is not below
					// the cut-off; any later cut-off would also miss it because it is written
					// afterwards.
					cmd.CommandText="DELETE FROM 系统日志 WHERE (时间<@时间)";
					cmd.Parameters.Add(new SqlParameter("@时间",System.Data.SqlDbType.DateTime,8,"时间"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker10.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				// No date filter; this empties the whole table.
				if(checkBox11.Checked==true)
				{   
					SqlCommand cmd=new SqlCommand();
					// Removes every 前台信息 row, whatever the picker values.
					cmd.CommandText="DELETE FROM 前台信息";
					cmd.Connection=conn;
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				// No date filter; this empties the whole table.
				if(checkBox12.Checked==true)
				{   
					SqlCommand cmd=new SqlCommand();
					// Removes every 数量商品 row, whatever the picker values.
					cmd.CommandText="DELETE FROM 数量商品";
					cmd.Connection=conn;
					conn.Open();
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox13.Checked==true)
				{   
					SqlCommand cmd=new SqlCommand();
					// The parameter is named @时间, but the column it filters is 退单时间.
					cmd.CommandText="DELETE FROM 营业退单 WHERE (退单时间<@时间)";
					cmd.Parameters.Add(new SqlParameter("@时间",System.Data.SqlDbType.DateTime,8,"退单时间"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker13.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox14.Checked==true)
				{   
					SqlCommand cmd=new SqlCommand();
					cmd.CommandText="DELETE FROM 营业赠单 WHERE (赠单时间<@时间)";
					cmd.Parameters.Add(new SqlParameter("@时间",System.Data.SqlDbType.DateTime,8,"赠单时间"));
					cmd.Connection=conn;
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker14.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				// A single date drives both the attendance and the reward/penalty deletes.
				if(checkBox15.Checked==true)
				{   
					SqlCommand cmd1=new SqlCommand();
					// Both tables use dateTimePicker5, but they are filtered on different columns:
					// 日期 here and 时间 in 员工奖罚.
					cmd1.CommandText="DELETE FROM 员工考勤 WHERE (日期<@日期)";
					cmd1.Parameters.Add(new SqlParameter("@日期",System.Data.SqlDbType.DateTime,8,"日期"));
					cmd1.Connection=conn;
					conn.Open();
					cmd1.Parameters[0].Value=dateTimePicker5.Value.Date;
					cmd1.ExecuteNonQuery();
					conn.Close();
				
					SqlCommand cmd2=new SqlCommand();
					// The second table is emptied under the same cut-off as the attendance rows
					// above it.
					cmd2.CommandText="DELETE FROM 员工奖罚 WHERE (时间<@时间)";
					cmd2.Parameters.Add(new SqlParameter("@时间",System.Data.SqlDbType.DateTime,8,"时间"));
					cmd2.Connection=conn;
					conn.Open();
					cmd2.Parameters[0].Value=dateTimePicker5.Value.Date;
					cmd2.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox17.Checked==true)
				{   
					// Filters 预约 on 预约时间 with the same strict before-midnight rule.
					SqlCommand cmd=conn.CreateCommand();
					cmd.CommandText="DELETE FROM 预约 WHERE (预约时间<@时间)";
					cmd.Parameters.Add(new SqlParameter("@时间",System.Data.SqlDbType.DateTime,8,"预约时间"));
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker17.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox18.Checked==true)
				{   
					SqlCommand cmd=conn.CreateCommand();
					cmd.CommandText="DELETE FROM 预订 WHERE (预订时间<@时间)";
					cmd.Parameters.Add(new SqlParameter("@时间",System.Data.SqlDbType.DateTime,8,"预订时间"));
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker18.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox20.Checked==true)
				{   
					SqlCommand cmd=conn.CreateCommand();
					// m_out is filtered on its shijian column with the same before-midnight
					// cut-off.
					cmd.CommandText="DELETE FROM m_out WHERE (shijian<@shijian)";
					cmd.Parameters.Add(new SqlParameter("@shijian",System.Data.SqlDbType.DateTime,8,"shijian"));
					conn.Open();
					cmd.Parameters[0].Value=dateTimePicker20.Value.Date;
					cmd.ExecuteNonQuery();
					conn.Close();
				}
				if(checkBox19.Checked==true)
				{   
					// Consumable headers are selected by 领用日期, and their details are removed
					// before the headers.
					adapter2=new SqlDataAdapter("SELECT * FROM 易耗品 WHERE 领用日期<@领用日期",conn); 
					adapter2.SelectCommand.Parameters.Add(new SqlParameter("@领用日期",System.Data.SqlDbType.DateTime,8,"退货日期"));
					adapter2.SelectCommand.Parameters[0].Value=dateTimePicker19.Value.Date;
					// da1 is also filled by the 退货 step. Clearing it drops those rows, which that
					// step has already used.
					da1.Clear();
					// Fill adds a 易耗品 table to da1 next to any 退货 table; only the 易耗品 table is
					// read below.
					adapter2.Fill(da1,"易耗品");
					SqlCommand cmd=conn.CreateCommand();
					cmd.CommandText="DELETE FROM 易耗品明细 WHERE 单据编号=@单据编号";
					cmd.Parameters.Add(new SqlParameter("@单据编号",System.Data.SqlDbType.VarChar,15,"单据编号"));
					System.Data.DataTable dt=da1.Tables["易耗品"];
					foreach(System.Data.DataRow dr1 in dt.Rows)
					{   
						cmd.Parameters[0].Value=dr1["单据编号"].ToString();
						conn.Open();
						cmd.ExecuteNonQuery();
						conn.Close();
					}

					// Deletes the headers by the same 领用日期 condition used for the fetch.
					SqlCommand cmd4=conn.CreateCommand();
					cmd4.CommandText="DELETE FROM 易耗品 WHERE (领用日期<@领用日期)";
					cmd4.Parameters.Add(new SqlParameter("@领用日期",System.Data.SqlDbType.DateTime,8,"领用日期"));
					conn.Open();
					cmd4.Parameters[0].Value=dateTimePicker19.Value.Date;
					cmd4.ExecuteNonQuery();
					conn.Close();
				}
				// Written whenever the user confirms, even when no box is ticked. 时间 holds only
				// the date; the full time is part of the text.
				str="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
				// Runs after every ticked step succeeds. Any earlier exception skips this INSERT.
				SqlCommand cmd5= new SqlCommand();
				cmd5.CommandText=str;
				// DateTime.Now.Date drops the clock. A run at 14:30 stores that day's 00:00 in 时间.
				cmd5.Parameters.Add(new SqlParameter("@时间",DateTime.Now.Date));
				// If ID is null, string concatenation treats it as empty, and the entry ends with
				// no operator name.
				cmd5.Parameters.Add(new SqlParameter("@系统日志","数据删除。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.ID));
				cmd5.Connection=conn;
				// This Open also requires conn to be closed, which every step above ensures.
				conn.Open();
				cmd5.ExecuteNonQuery();
				conn.Close();

			}		
		}
 

		/// <summary>
		/// Runs once when the form first loads, before the user can tick anything.
		/// </summary>
		private void Form数据删除_Load(object sender, System.EventArgs e)
		{
			// Index 0 is "所有", so ticking checkBox1 without changing the list removes every member
			// that has a status.
			comboBox1.SelectedIndex=0;
		}

		/// <summary>
		/// Close ends the dialog without touching conn or the data sets.
		/// </summary>
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			// btnquit is also the form's CancelButton, so Esc takes this same path.
			this.Close();
		}

	}
}
