/*
 * Runs one member-card purchase that can be split between cash and the card balance. Load copies
 * caller-set public fields into the text boxes and fills four cached tables: members, the
 * deposit/spend ledger, the settings table and the card levels. Pressing Enter on a card number
 * looks the member up in the cache and may ask for the password. Further Enters open the amount,
 * cash and card fields in turn and then enable the purchase button. The button checks the figures
 * and works out points and card level, then writes a ledger row and a balance update in one
 * transaction, refills the caches and adds a system log entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace 会员管理系统
{
    /// <summary>
    /// Form会员现金消费 的摘要说明。
    /// </summary>
    public class Form会员现金消费 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnquit;
        private System.Windows.Forms.Button btn消费;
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
        private System.Windows.Forms.TextBox txt消费金额;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.TextBox txtpassword;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txt现金支付;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txt卡支付;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// da holds 会员信息, da1 会员支存, da2 其它设置 and da3 会员卡级; Load fills each one, and da and da1 are
        /// filled again after a committed purchase.
        /// </summary>
        private System.Data.DataSet da;
        private System.Data.DataSet da1;
        private System.Data.DataSet da2;
        private System.Data.DataSet da3;
        /// <summary>
        /// All four adapters and every command in this form use this connection, and each Open here
        /// is paired with a Close, so the caller must hand it over closed; Open throws on a
        /// connection that is already open.
        /// </summary>
        public SqlConnection conn;
        public SqlDataAdapter adapter;
        public SqlDataAdapter adapter1;
        public SqlDataAdapter adapter2;
        public SqlDataAdapter adapter3;
        /// <summary>
        /// Load copies these into the text boxes, and a card lookup overwrites them from the
        /// matching row. password is the value typed passwords are compared with, knje is the
        /// balance shown after the password step, and ID is stored as 操作人 and appended to the log
        /// text.
        /// </summary>
        public string password, hyxm, kzt, klx, zjhm, dz, lxdh, lxr, fkrq, jzrq, hykh, knje, ID;
        string jfcs;//积分参数
        int csjfcs;//按次数记分参数
        decimal jejfcs;//按金额记分参数
        string mmsz; //密码设置参数
        private System.ComponentModel.Container components = null;

        public Form会员现金消费()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// The amount, cash and card fields and the purchase button start disabled, and each
        /// KeyDown handler below enables the next one. btnquit is the CancelButton, so Esc closes
        /// the dialog too.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form会员现金消费));
            this.label15 = new System.Windows.Forms.Label();
            this.btnquit = new System.Windows.Forms.Button();
            this.btn消费 = new System.Windows.Forms.Button();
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
            this.label = new System.Windows.Forms.Label();
            this.txtpassword = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txt现金支付 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txt卡支付 = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.da = new System.Data.DataSet();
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
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(248, 73);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(112, 16);
            this.label15.TabIndex = 51;
            this.label15.Text = "直接按回车键放弃";
            // 
            // btnquit
            // 
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnquit.Location = new System.Drawing.Point(344, 362);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(70, 30);
            this.btnquit.TabIndex = 50;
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
            this.btn消费.Location = new System.Drawing.Point(264, 362);
            this.btn消费.Name = "btn消费";
            this.btn消费.Size = new System.Drawing.Size(70, 30);
            this.btn消费.TabIndex = 49;
            this.btn消费.Text = "消费 &B";
            this.btn消费.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn消费.Click += new System.EventHandler(this.btn消费_Click);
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
            this.groupBox1.Size = new System.Drawing.Size(424, 220);
            this.groupBox1.TabIndex = 46;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "会员信息";
            // 
            // txt会员姓名
            // 
            this.txt会员姓名.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt会员姓名.Location = new System.Drawing.Point(83, 28);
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
            this.label3.Location = new System.Drawing.Point(8, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "状    态：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "类    型：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "证件号码：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 160);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "地    址：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(208, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "联系电话：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(227, 64);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "联系人：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(207, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "发卡日期：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(207, 128);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(72, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "截止日期：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(7, 188);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 16);
            this.label11.TabIndex = 0;
            this.label11.Text = "卡内金额：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txt卡状态
            // 
            this.txt卡状态.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt卡状态.Location = new System.Drawing.Point(83, 59);
            this.txt卡状态.Name = "txt卡状态";
            this.txt卡状态.ReadOnly = true;
            this.txt卡状态.Size = new System.Drawing.Size(120, 21);
            this.txt卡状态.TabIndex = 1;
            this.txt卡状态.Text = "";
            // 
            // txt卡类型
            // 
            this.txt卡类型.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt卡类型.Location = new System.Drawing.Point(83, 91);
            this.txt卡类型.Name = "txt卡类型";
            this.txt卡类型.ReadOnly = true;
            this.txt卡类型.Size = new System.Drawing.Size(120, 21);
            this.txt卡类型.TabIndex = 1;
            this.txt卡类型.Text = "";
            // 
            // txt证件号码
            // 
            this.txt证件号码.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt证件号码.Location = new System.Drawing.Point(83, 124);
            this.txt证件号码.Name = "txt证件号码";
            this.txt证件号码.ReadOnly = true;
            this.txt证件号码.Size = new System.Drawing.Size(120, 21);
            this.txt证件号码.TabIndex = 1;
            this.txt证件号码.Text = "";
            // 
            // txt地址
            // 
            this.txt地址.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt地址.Location = new System.Drawing.Point(83, 155);
            this.txt地址.Name = "txt地址";
            this.txt地址.ReadOnly = true;
            this.txt地址.Size = new System.Drawing.Size(325, 21);
            this.txt地址.TabIndex = 1;
            this.txt地址.Text = "";
            // 
            // txt联系电话
            // 
            this.txt联系电话.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt联系电话.Location = new System.Drawing.Point(288, 28);
            this.txt联系电话.Name = "txt联系电话";
            this.txt联系电话.ReadOnly = true;
            this.txt联系电话.Size = new System.Drawing.Size(120, 21);
            this.txt联系电话.TabIndex = 1;
            this.txt联系电话.Text = "";
            // 
            // txt联系人
            // 
            this.txt联系人.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt联系人.Location = new System.Drawing.Point(288, 59);
            this.txt联系人.Name = "txt联系人";
            this.txt联系人.ReadOnly = true;
            this.txt联系人.Size = new System.Drawing.Size(120, 21);
            this.txt联系人.TabIndex = 1;
            this.txt联系人.Text = "";
            // 
            // txt发卡日期
            // 
            this.txt发卡日期.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt发卡日期.Location = new System.Drawing.Point(288, 91);
            this.txt发卡日期.Name = "txt发卡日期";
            this.txt发卡日期.ReadOnly = true;
            this.txt发卡日期.Size = new System.Drawing.Size(120, 21);
            this.txt发卡日期.TabIndex = 1;
            this.txt发卡日期.Text = "";
            // 
            // txt截止日期
            // 
            this.txt截止日期.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt截止日期.Location = new System.Drawing.Point(288, 122);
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
            this.txt卡内金额.ForeColor = System.Drawing.Color.Black;
            this.txt卡内金额.Location = new System.Drawing.Point(83, 184);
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
            this.txt刷卡.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txt刷卡.Location = new System.Drawing.Point(168, 14);
            this.txt刷卡.Name = "txt刷卡";
            this.txt刷卡.Size = new System.Drawing.Size(176, 23);
            this.txt刷卡.TabIndex = 42;
            this.txt刷卡.Text = "";
            this.txt刷卡.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt刷卡_KeyDown);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(96, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 18);
            this.label1.TabIndex = 41;
            this.label1.Text = "请刷卡：";
            // 
            // txt消费金额
            // 
            this.txt消费金额.BackColor = System.Drawing.Color.LightBlue;
            this.txt消费金额.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt消费金额.Enabled = false;
            this.txt消费金额.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txt消费金额.Location = new System.Drawing.Point(102, 318);
            this.txt消费金额.Name = "txt消费金额";
            this.txt消费金额.Size = new System.Drawing.Size(104, 23);
            this.txt消费金额.TabIndex = 44;
            this.txt消费金额.Text = "";
            this.txt消费金额.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt消费金额_KeyDown);
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(8, 320);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(72, 24);
            this.label12.TabIndex = 40;
            this.label12.Text = "总消费：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("隶书", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(78, 320);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(16, 19);
            this.label13.TabIndex = 47;
            this.label13.Text = "￥";
            // 
            // label
            // 
            this.label.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label.Location = new System.Drawing.Point(56, 48);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(112, 24);
            this.label.TabIndex = 42;
            this.label.Text = "请输入密码：";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtpassword
            // 
            this.txtpassword.BackColor = System.Drawing.Color.LightBlue;
            this.txtpassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtpassword.Font = new System.Drawing.Font("宋体", 10.5F);
            this.txtpassword.Location = new System.Drawing.Point(168, 46);
            this.txtpassword.Name = "txtpassword";
            this.txtpassword.PasswordChar = '*';
            this.txtpassword.Size = new System.Drawing.Size(176, 23);
            this.txtpassword.TabIndex = 43;
            this.txtpassword.Text = "";
            this.txtpassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtpassword_KeyDown);
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(228, 320);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(80, 24);
            this.label16.TabIndex = 40;
            this.label16.Text = "现金支付：";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt现金支付
            // 
            this.txt现金支付.BackColor = System.Drawing.Color.LightBlue;
            this.txt现金支付.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt现金支付.Enabled = false;
            this.txt现金支付.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txt现金支付.Location = new System.Drawing.Point(328, 318);
            this.txt现金支付.Name = "txt现金支付";
            this.txt现金支付.Size = new System.Drawing.Size(104, 23);
            this.txt现金支付.TabIndex = 44;
            this.txt现金支付.Text = "";
            this.txt现金支付.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt现金支付_KeyDown);
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("隶书", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(304, 320);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(16, 19);
            this.label17.TabIndex = 47;
            this.label17.Text = "￥";
            // 
            // txt卡支付
            // 
            this.txt卡支付.BackColor = System.Drawing.Color.LightBlue;
            this.txt卡支付.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt卡支付.Enabled = false;
            this.txt卡支付.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.txt卡支付.Location = new System.Drawing.Point(102, 366);
            this.txt卡支付.Name = "txt卡支付";
            this.txt卡支付.Size = new System.Drawing.Size(104, 23);
            this.txt卡支付.TabIndex = 44;
            this.txt卡支付.Text = "";
            this.txt卡支付.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt卡支付_KeyDown);
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("隶书", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(78, 370);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(16, 19);
            this.label18.TabIndex = 47;
            this.label18.Text = "￥";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(16, 368);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(64, 24);
            this.label19.TabIndex = 40;
            this.label19.Text = "卡支付：";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // Form会员现金消费
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnquit;
            this.ClientSize = new System.Drawing.Size(456, 415);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.btn消费);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txt刷卡);
            this.Controls.Add(this.txt消费金额);
            this.Controls.Add(this.txtpassword);
            this.Controls.Add(this.txt现金支付);
            this.Controls.Add(this.txt卡支付);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form会员现金消费";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员现金消费";
            this.Load += new System.EventHandler(this.Form会员现金消费_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Load reads the public fields, so they must be set before the form is shown, and conn
        /// must be set as well. Tables are filled one after another, each between its own Open and
        /// Close.
        /// </summary>
        private void Form会员现金消费_Load(object sender, System.EventArgs e)
        {
            // If the caller passes a password, the box starts with it filled in, so Enter in the
            // box matches at once.
            txtpassword.Text = password;
            txt会员姓名.Text = hyxm;
            txt刷卡.Text = hykh;
            txt卡内金额.Text = knje;
            txt卡状态.Text = kzt;
            txt卡类型.Text = klx;
            txt发卡日期.Text = fkrq;
            txt地址.Text = dz;
            txt截止日期.Text = jzrq;
            txt联系人.Text = lxr;
            txt联系电话.Text = lxdh;
            txt证件号码.Text = zjhm;

            // conn must be assigned by the caller before the form loads.
            conn.Open();
            adapter = new SqlDataAdapter("SELECT * FROM 会员信息", conn);
            // 创建表和列的映射。
            adapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
				new System.Data.Common.DataTableMapping("Table", "会员信息", 
					new System.Data.Common.DataColumnMapping[] {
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
			// 为"会员信息"表创建更新语句。
			SqlCommand  updateCommand3 = conn.CreateCommand();
			// 创建更新命令。
			updateCommand3.CommandText = "Update 会员信息 SET 金额=@金额,累计消费金额=@累计消费金额";
			updateCommand3.Parameters.Add(new SqlParameter("@金额", System.Data.SqlDbType.Decimal, 9, "金额"));
			updateCommand3.Parameters.Add(new SqlParameter("@累计消费金额", System.Data.SqlDbType.Decimal, 9, "累计消费金额"));
			// 将更新命令映射到适配器。
			adapter.UpdateCommand = updateCommand3;
			// Each data set is cleared before Fill because these tables get no primary key here,
			// and Fill would otherwise add a second copy of every row.
			da.Clear();
			// 填充 会员数据集(DataSet)。
			adapter.Fill(da, "会员信息");
			conn.Close();

			// 获取所有相关连接的数据库中的记录。
			adapter1 = new SqlDataAdapter("SELECT * FROM 会员支存", conn);
			// 创建表和列的映射。
			adapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
				new System.Data.Common.DataTableMapping("Table", "会员支存", 
					new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("卡号", "卡号"),
						new System.Data.Common.DataColumnMapping("会员名", "会员名"),
						new System.Data.Common.DataColumnMapping("操作日期", "操作日期"),
						new System.Data.Common.DataColumnMapping("支存金额", "支存金额"),
						new System.Data.Common.DataColumnMapping("操作人", "操作人"),
						new System.Data.Common.DataColumnMapping("注释", "注释"),
						new System.Data.Common.DataColumnMapping("赠送金额", "赠送金额")})});
			// 为"会员支存"表创建插入语句。
			SqlCommand  updateCommand4 = conn.CreateCommand();
			// 创建插入命令。
			updateCommand4.CommandText = "Insert into 会员支存(卡号,会员名,操作日期,支存金额,操作人,注释,赠送金额) VALUES(@卡号,@会员名,@操作日期,@支存金额,@操作人,@注释,@赠送金额)";
			updateCommand4.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
			updateCommand4.Parameters.Add(new SqlParameter("@会员名", System.Data.SqlDbType.VarChar, 30, "会员名"));
			updateCommand4.Parameters.Add(new SqlParameter("@操作日期", System.Data.SqlDbType.DateTime, 8, "操作日期"));
			updateCommand4.Parameters.Add(new SqlParameter("@支存金额", System.Data.SqlDbType.Decimal, 9, "支存金额"));
			updateCommand4.Parameters.Add(new SqlParameter("@操作人", System.Data.SqlDbType.VarChar, 10, "操作人"));
			updateCommand4.Parameters.Add(new SqlParameter("@注释", System.Data.SqlDbType.VarChar, 20, "注释"));
			updateCommand4.Parameters.Add(new SqlParameter("@赠送金额", System.Data.SqlDbType.Decimal, 9, "赠送金额"));
			// 将插入命令映射到适配器。
			adapter1.InsertCommand = updateCommand4;
			conn.Open();
			da1.Clear();
			// 填充 会员数据集(DataSet)。
			adapter1.Fill(da1, "会员支存");
			conn.Close();

			// This Focus is overridden just below when the caller has already supplied a card
			// number.
			txt刷卡.Focus();			//光标悬停在 刷卡 双宽文本框中
			// When the caller supplies a card number, swiping is locked and focus goes straight to
			// the amount, so the password step is not run.
			if (txt刷卡.Text!="")
			{
				txt刷卡.Enabled=false;
				txt消费金额.Enabled=true;
				txt消费金额.Focus();
			}

			// 获取所有相关连接的数据库中的记录。
			adapter2 = new SqlDataAdapter("SELECT * FROM 其它设置", conn);
			// 填充 会员数据集(DataSet)。

			conn.Open();
			da2.Clear();
			adapter2.Fill(da2, "其它设置");
			conn.Close();

			// The settings decide two things for later handlers: mmsz chooses whether a password
			// is needed, and jfcs with its parameter chooses how points are earned. The flags are
			// checked in order 不记分, 按次数记分, 按金额记分, so the first "是" wins.
			DataTable dt2 = da2.Tables["其它设置"];
			// Only the first settings row is read, because the loop breaks after it. With no rows,
			// mmsz and jfcs stay null.
			foreach (DataRow w in dt2.Rows) 
			{
				mmsz=w["密码设置"].ToString();
				if (w["不记分"].ToString()=="是")
					jfcs="不记分";
				else if(w["按次数记分"].ToString()=="是")
				{
					jfcs="按次数记分";
					// Convert.ToSByte throws unless the value is between -128 and 127.
					csjfcs=Convert.ToSByte(w["次数记分参数"]);
				}
				else if(w["按金额记分"].ToString()=="是")
				{
					jfcs="按金额记分";
					jejfcs=Convert.ToDecimal(w["金额记分参数"]);
				}
				break;
			}

			// Only the purchase handler reads the card-level table, when it decides the upgrade
			// after points are added.
			adapter3 = new SqlDataAdapter("SELECT * FROM 会员卡级", conn);
			// 填充 会员数据集(DataSet)。

			conn.Open();
			da3.Clear();
			adapter3.Fill(da3, "会员卡级");
			conn.Close();
    }

    private void btnquit_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// The lookup scans the cached 会员信息 rows and compares the string form of 卡号 with the typed text
    /// exactly, so extra spaces or a different case do not match. The first match ends the search.
    /// </summary>
    private void txt刷卡_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if(e.KeyCode==System.Windows.Forms.Keys.Enter)
      {
        // Marking the key as handled keeps Enter from reaching other handlers.
        e.Handled=true;
        string zt;
        bool flag=false;
        DataTable dt1 = da.Tables["会员信息"];
        foreach (DataRow  Dr in dt1.Rows)
        {      
          if(Dr["卡号"].ToString()==txt刷卡.Text)
          {
            zt=Dr["状态"].ToString();
            if(zt=="正常")
            {  
              flag=true;
              // The row's values are kept in the public fields, so the password handler and the
              // purchase handler work from this member, not from whatever the caller passed in.
              hykh=txt刷卡.Text;
		      password=Dr["密码"].ToString();
              // Each chained assignment sets both the field and the text box to the same string.
              hyxm=txt会员姓名.Text=Dr["会员名"].ToString();
              kzt=txt卡状态.Text=Dr["状态"].ToString();
              klx=txt卡类型.Text=Dr["卡类型"].ToString();
              zjhm=txt证件号码.Text=Dr["证件号码"].ToString();
              dz=txt地址.Text=Dr["地址"].ToString();
              lxdh=txt联系电话.Text=Dr["联系电话"].ToString();
              lxr=txt联系人.Text=Dr["联系人"].ToString();
              // Substring(0,10) throws if the date's string form is shorter than 10 characters.
              fkrq=txt发卡日期.Text=Dr["发卡日期"].ToString().Substring(0,10);
              jzrq=txt截止日期.Text=Dr["截止日期"].ToString().Substring(0,10);
			  // With 密码设置 "否", the balance is shown and amount entry opens straight away. With
			  // "是", both wait for the correct password. With any other value, amount entry stays
			  // closed.
			  if (mmsz=="否")
			  {
                txt卡内金额.Text=Dr["金额"].ToString();
                txt消费金额.Enabled=true;
                txt刷卡.Enabled=false;
				}

              // The balance is kept here even when a password is needed, so the password handler
              // can show it after a correct entry.
              knje=Dr["金额"].ToString();
				if (mmsz=="是")
				{
					txtpassword.Visible=true;
					label.Visible=true;
					label15.Visible=true;
					txt刷卡.Enabled=false;
					txtpassword.Focus();
				}
      
				else if (mmsz=="否")
					txt消费金额.Focus();
            }
            else
            {
              // In this case the text boxes keep whatever an earlier lookup showed, and the swipe
              // box stays enabled for another card.
              MessageBox.Show ("该会员卡已经"+zt+"！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
              flag=true;
            }
            break;
          }
        }      
        // flag is also set for a card found in a non-normal state, so "not found" appears only
        // when no row matches.
        if (!flag)
        {
          MessageBox.Show ("找不到该会员！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
          txt刷卡.Focus();
				txt刷卡.SelectAll();
        }
      }	
      // Passing the event to the form's OnKeyDown raises the form's own KeyDown event after this
      // handler runs.
      base.OnKeyDown(e);
    }

    /// <summary>
    /// The password is compared as an exact string with the 密码 value from the looked-up row, or
    /// with the caller's password if no lookup ran.
    /// </summary>
    private void txtpassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if(e.KeyCode==System.Windows.Forms.Keys.Enter)
      {        
        e.Handled=true;
        // An empty password means the staff member gives up, as label15 tells them. The member
        // fields are cleared and swiping is enabled again.
        if (txtpassword.Text=="")
        {
					MessageBox.Show("您已放弃卡消费！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txt会员姓名.Text="";	
					txt刷卡.Text="";
					txt卡内金额.Text="";
					txt卡状态.Text="";
					txt卡类型.Text="";
					txt发卡日期.Text="";
					txt地址.Text="";
					txt截止日期.Text="";
					txt联系人.Text="";
					txt联系电话.Text="";
					txt证件号码.Text="";
					txt刷卡.Enabled=true;
					txt刷卡.Text="";
					txt刷卡.Focus();
        }
        else if(txtpassword.Text!=password)
        {
					MessageBox.Show ("您输入的密码错误，请重新输入！","密码错误",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtpassword.Text="";  			
					txtpassword.Focus ();
				}
        else
        {
					// A correct password clears the box, shows the saved balance and opens amount
					// entry.
					txtpassword.Text="";  			
					txt消费金额.Enabled=true;
					txt卡内金额.Text=knje;
					txt消费金额.Focus();
        }  
      }
      base.OnKeyDown(e);

    }

    /// <summary>
    /// Enter here only moves on to the next field; none of the amount boxes is checked until the
    /// purchase button is clicked.
    /// </summary>
    private void txt消费金额_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if(e.KeyCode==System.Windows.Forms.Keys.Enter)
      {
        e.Handled=true;
        txt现金支付.Enabled=true;
        txt现金支付.Focus();
      }
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Same step as the amount box: Enter opens the card-payment field without checking the cash
    /// value.
    /// </summary>
    private void txt现金支付_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if(e.KeyCode==System.Windows.Forms.Keys.Enter)
      {
        e.Handled=true;
        txt卡支付.Enabled=true;
        txt卡支付.Focus();
      }
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Enter in the last payment field enables and focuses the purchase button, which finishes the
    /// Enter chain.
    /// </summary>
    private void txt卡支付_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if(e.KeyCode==System.Windows.Forms.Keys.Enter)
      {
        e.Handled=true;
        btn消费.Enabled=true;
        btn消费.Focus();
      }
      base.OnKeyDown(e);
    }

    /// <summary>
    /// Checks run in a fixed order: all three boxes must parse, the amount must be above 0, neither
    /// payment may be negative, cash plus card must equal the amount, and the card part may not
    /// exceed the cached balance. Only then is anything written.
    /// </summary>
    private void btn消费_Click(object sender, System.EventArgs e)
    {
      // A blank payment field counts as 0.00, so a bill paid entirely one way only needs that one
      // field filled in.
      if(txt卡支付.Text=="") txt卡支付.Text="0.00";
      if(txt现金支付.Text=="")txt现金支付.Text="0.00";
      bool flag=false,flag1=false,flag2=false;
      try 
      {
        // Convert.ToDecimal parses with the current culture and throws on empty or non-numeric
        // text, so the catch turns that into a false flag. The parsed value itself is not kept.
        decimal test=Convert.ToDecimal(txt消费金额.Text);
        flag=true;
      }
      catch 
      {
        flag=false;
      }
      try 
      {
        decimal test=Convert.ToDecimal(txt卡支付.Text);
        flag1=true;
      }
      catch 
      {
        flag1=false;
      }
      try 
      {
        decimal test=Convert.ToDecimal(txt现金支付.Text);
        flag2=true;
      }
      catch 
      {
        flag2=false;
      }

      if(!flag)
      {
        MessageBox.Show ("请输入合法的消费金额格式！","警告",MessageBoxButtons.OK,MessageBoxIcon.Information);
        txt消费金额.Focus();
        txt消费金额.SelectAll();
      }
      else if(!flag1)
      {
        MessageBox.Show ("请输入合法的金额格式！","警告",MessageBoxButtons.OK,MessageBoxIcon.Information);
        txt卡支付.Focus();
        txt卡支付.SelectAll();
      }
      else if(!flag2)
      {
        MessageBox.Show ("请输入合法的金额格式！","警告",MessageBoxButtons.OK,MessageBoxIcon.Information);
        txt现金支付.Focus();
        txt现金支付.SelectAll();
      }
      else
      {
        //定义变量组
        string hy;
        decimal sjjs,ye;
        decimal ljxffy;
        int jifen;
        sjjs=0;
        ye=0;
        ljxffy=0;
        hy=txt刷卡.Text;

        // Setting the key on every click is needed because Fill leaves the table without one, and
        // Rows.Find needs a primary key.
        DataTable dt=da.Tables["会员信息"];	
        // 以 卡号 为关键字增加主键，作为 Find 方法对象
        DataColumn[] key = new DataColumn[1];
        key[0]=dt.Columns["卡号"];
        dt.PrimaryKey = key;	
        // Setting the key throws if 卡号 values are not unique in the cached table. Find returns
        // null when the card is not among the cached rows.
        DataRow dataRow=dt.Rows.Find(hy);
        // The balance comes from the data set as it was last filled, not from a fresh read.
        sjjs=Convert.ToDecimal(dataRow["金额"]); 
        ljxffy=Convert.ToDecimal(dataRow["累计消费金额"]); 

        // The amount is parsed again in each branch below, because only the flags were kept from
        // the checks above.
        if(Convert.ToDecimal(txt消费金额.Text)<=0)
        {
          MessageBox.Show("消费金额不能等于或小于0！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
          txt消费金额.Text="";
					txt消费金额.Focus();
				    // Disabling the button means Enter must be pressed again through the payment
				    // fields to enable it.
				    btn消费.Enabled=false;
        }
        else if(Convert.ToDecimal(txt卡支付.Text)<0)
		{
			MessageBox.Show("卡支付金额不能小于0！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
		    txt卡支付.Focus();
        	txt卡支付.SelectAll();
		    btn消费.Enabled=false;
        }
        else if(Convert.ToDecimal(txt现金支付.Text)<0)
        {
			MessageBox.Show("现金支付金额不能小于0！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
		    txt现金支付.Focus();
        	txt现金支付.SelectAll();
		    btn消费.Enabled=false;
        }
        else if(Convert.ToDecimal(txt消费金额.Text)!=Convert.ToDecimal(txt现金支付.Text)+Convert.ToDecimal(txt卡支付.Text))
        {
			MessageBox.Show("现金支付和卡支付之和不等于总消费金额！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
		    txt消费金额.Focus();
        }
        else if(sjjs<Convert.ToDecimal(txt卡支付.Text))
        {
          // Example: a cached balance of 30 with a card part of 40 is rejected, while a card part
          // of exactly 30 passes and leaves 0.
          MessageBox.Show("卡支付金额不能超过卡内金额！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
		  txt卡支付.Focus();
        }
        else
        {
		  // If no settings row set jfcs, or none of its flags was "是", no branch matches and the
		  // card earns 0 points.
		  jifen=0;
          if (jfcs=="不记分")
		    jifen=0;
          else if(jfcs=="按次数记分")
		    jifen=csjfcs;
          else if(jfcs=="按金额记分")
          {
            decimal sffd=Convert.ToDecimal(txt消费金额.Text);
            // The cast truncates toward zero, so a bill of 250 with a parameter of 100 earns 2
            // points. The parameter must be nonzero, because decimal division by zero throws.
            jifen=(int)(sffd/jejfcs);
          }
			//修改金额
		  decimal money=sjjs-Convert.ToDecimal(txt卡支付.Text);
          // The cached row changes first, so the point total and upgrade check below see the new
          // 点数. The SQL UPDATE later applies the same changes to the stored row.
          dataRow["金额"]=money;
          dataRow["累计消费金额"]=ljxffy + Convert.ToDecimal(txt消费金额.Text);
          // The row's 点数 must hold a number, because Convert.ToInt64 cannot convert DBNull.
          dataRow["点数"]=Convert.ToInt64(dataRow["点数"]) +jifen;
					//升级
          DataTable dt3 = da3.Tables["会员卡级"];
          // s starts as the member's current card type and is replaced only when a level
          // qualifies.
          string s=dataRow["卡类型"].ToString();
          foreach (DataRow  dr in dt3.Rows)
          {
            // Card upgrade: every level row whose 卡级积分 is positive and no more than the new 点数
            // qualifies, and the last qualifying row in table order wins. Rows with 卡级积分 of 0 or
            // less never qualify, and if none qualify the current 卡类型 is kept. Example: levels at
            // 100 and 500 points, in that order, with 620 points gives the second level.
            if (Convert.ToInt64(dr["卡级积分"])>0 && Convert.ToInt64(dr["卡级积分"])<=Convert.ToInt64(dataRow["点数"]))
              s=dr["会员卡级"].ToString();
          }
          // The UPDATE adds to and subtracts from the stored columns rather than writing the
          // cached totals, so it applies this purchase on top of whatever the database holds at
          // that moment.
          string b=" UPDATE 会员信息 SET ";
          b+="金额=金额-@卡支付, 累计消费金额=累计消费金额+@消费金额, 点数=点数+@点数, 卡类型=@卡类型";
          b+=" WHERE 卡号=@卡号";
          string a;
          // Each purchase adds a ledger row with the literal note '消费' and a 赠送金额 of 0.
          a="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (";
		  a+="@卡号, @会员名, @操作日期, @支存金额, '消费', @操作人, 0) ";

          SqlCommand myCommand = new SqlCommand();     
          myCommand.Connection =conn;
          conn.Open();
          // The ledger insert and the balance update share one transaction, so both commit or
          // neither does.
          SqlTransaction transaction=conn.BeginTransaction();
          // Both commands run on myCommand, so each must be bound to the transaction; SqlClient
          // throws if a command on a connection with an open transaction has none.
          myCommand.Transaction = transaction;
          string strText;
          try
          {
            myCommand.CommandText=a;
            // AddWithValue takes the SQL type from the .NET value, so text goes in as strings and
            // amounts as decimal.
            myCommand.Parameters.AddWithValue("@卡号",txt刷卡.Text);
            myCommand.Parameters.AddWithValue("@会员名",txt会员姓名.Text);
            myCommand.Parameters.AddWithValue("@操作日期",System.DateTime.Now.Date);
            // The ledger records the whole bill as a negative amount, not just the card part.
            // Example: a bill of 100 paid with 60 cash and 40 card is stored as -100.
            myCommand.Parameters.AddWithValue("@支存金额",-Convert.ToDecimal(txt消费金额.Text));
            // A null ID is stored as an empty string.
            myCommand.Parameters.AddWithValue("@操作人",(object)ID ?? "");
            myCommand.ExecuteNonQuery();
            // The parameters are cleared before the second statement because it adds @卡号 again,
            // and a second parameter with the same name would be rejected.
            myCommand.Parameters.Clear();
            myCommand.CommandText=b;
            myCommand.Parameters.AddWithValue("@卡支付",Convert.ToDecimal(txt卡支付.Text));
            myCommand.Parameters.AddWithValue("@消费金额",Convert.ToDecimal(txt消费金额.Text));
            myCommand.Parameters.AddWithValue("@点数",jifen);
            myCommand.Parameters.AddWithValue("@卡类型",s);
            myCommand.Parameters.AddWithValue("@卡号",txt刷卡.Text);
            myCommand.ExecuteNonQuery();
            // Only after Commit are both changes stored; anything that throws before this line is
            // undone by the catch.
            transaction.Commit();
            // The tables are refilled only after a commit, so the cached rows pick up the stored
            // balance, points and card type.
            da1.Clear();
            adapter1.Fill(da1,"会员支存");
            dataRow.BeginEdit();/////修改内存中的数据
            dataRow.EndEdit();
            da.Clear();
            adapter.Fill(da,"会员信息");
            // money is worked out from the cached balance before the update, so the shown figure
            // matches the stored one only if the stored balance equalled the cache.
            MessageBox.Show("该卡新的余额是人民币"+money+"元！请继续下一笔消费！","卡内余款",MessageBoxButtons.OK,MessageBoxIcon.Information);

            // Clearing every field and disabling the button puts the form back to its swipe-first
            // state for the next card.
            txt会员姓名.Text="";
            txt刷卡.Text="";
            txt卡内金额.Text="";
            txt卡状态.Text="";
            txt卡类型.Text="";
            txt发卡日期.Text="";
            txt地址.Text="";
            txt截止日期.Text="";
            txt联系人.Text="";
            txt联系电话.Text="";
            txt证件号码.Text="";
            txt消费金额.Text="";
            txt现金支付.Text="";
            txt卡支付.Text="";
            btn消费.Enabled=false;
            txt刷卡.Enabled=true;
            txt刷卡.Text="";			//清空 刷卡 双宽文本框
            txt刷卡.Focus();			//光标悬停在 刷卡 双宽文本框中
          }
          catch
          {
            // After a rollback the form fields stay as entered and a message is shown.
            transaction.Rollback();
            // RejectChanges puts back the cached 金额, 累计消费金额 and 点数 values that were changed before
            // the transaction.
            dataRow.RejectChanges();
            MessageBox.Show("消费未能完成，请重试！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
          }
          finally
          {
            // The log entry is written in finally, so it is recorded whether the transaction
            // committed or rolled back. The connection is closed first and then reopened for the
            // log insert.
            conn.Close();		
            //日志
            strText="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
            // A new command is used because myCommand is still tied to the finished transaction.
            SqlCommand updatelx = new SqlCommand();
            updatelx.CommandText =strText;
            // The 时间 column gets only the date part, while the log text carries both the long date
            // and the time.
            updatelx.Parameters.AddWithValue("@时间",System.DateTime.Now.Date);
            // If ID is null, the concatenation leaves the operator name empty.
            updatelx.Parameters.AddWithValue("@系统日志","会员现金消费。时间："+ System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ ID);
            updatelx.Connection =conn;
            conn.Open();
            updatelx.ExecuteNonQuery();
            conn.Close();                                        
          }				
        }
      }
    }
  }
}
