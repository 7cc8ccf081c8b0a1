/*
 * Manages return slips: a header table 退货 and its line table 退货明细, shown in two list views with
 * bound edit boxes under each. The caller sets conn, ID and gsmc before showing the form.
 * Form退货_Load then fills da with every slip, and a click in listView1 loads that slip's lines into
 * da3 through adapter3. Header and line edits run as separate modes, and the Enabled state of
 * btnsave and btnsave1 is the flag each handler checks before it acts. Posting a slip marks it 出库,
 * lowers stock in 数量商品 and rewrites each product's cost price. Every change, and every print, also
 * writes a row to 系统日志.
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
	/// Form退货 的摘要说明。
	/// </summary>
	public class Form退货 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Detail area: listView2, the eight line fields and the six line buttons, including print.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Header area: listView1, the seven slip fields and the seven slip buttons, including post
        /// and quit.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnquit;
        /// <summary>
        /// Bound to 退货.退货日期 through Value. It stays disabled, so a new slip always takes the date
        /// set in btnadd_Click.
        /// </summary>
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
        private System.Windows.Forms.Button btnprint;
        /// <summary>
        /// Line key. Together with txt单据编号 it selects the 退货明细 rows that the line delete and update
        /// commands touch. An empty value means no line is selected.
        /// </summary>
        private System.Windows.Forms.TextBox txt商品编号;
        private System.Windows.Forms.TextBox txt商品名称;
        private System.Windows.Forms.TextBox txt规格型号;
        private System.Windows.Forms.TextBox txt计量单位;
        private System.Windows.Forms.TextBox txt单价;
        private System.Windows.Forms.TextBox txt数量;
        /// <summary>
        /// Never typed into. It is filled from price times quantity by the quantity Enter handler
        /// and by btnsave1_Click.
        /// </summary>
        private System.Windows.Forms.TextBox txt金额;
        private System.Windows.Forms.TextBox txt备注1;
        /// <summary>
        /// An empty Text means no slip is selected. Modify, delete, post, print and add-line all
        /// refuse on that value.
        /// </summary>
        private System.Windows.Forms.TextBox txt单据编号;
        private System.Windows.Forms.TextBox txt退货单位;
        private System.Windows.Forms.TextBox txt合计金额;
        private System.Windows.Forms.TextBox txt制单人;
        private System.Windows.Forms.TextBox txt备注;
        /// <summary>
        /// Compared only with the literal strings "是" and "否". These decide whether the slip may be
        /// changed or posted, and whether the line buttons are enabled.
        /// </summary>
        private System.Windows.Forms.TextBox txt是否出库;
        /// <summary>
        /// Header list. It is rebuilt from da's 退货 table by Form退货_Load and View1. The first column
        /// holds 单据编号, which listView1_Click matches against the bound field.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        /// <summary>
        /// Line list. View2 rebuilds it from da3's 退货明细 table.
        /// </summary>
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        /// <summary>
        /// Apart from saving, its Enabled state marks a line add or modify in progress. The
        /// slip-side handlers refuse to run while it is true.
        /// </summary>
        private System.Windows.Forms.Button btnsave1;
        private System.Windows.Forms.Button btncancel1;
        private System.Windows.Forms.Button btnadd1;
        private System.Windows.Forms.Button btndel1;
        private System.Windows.Forms.Button btnmod1;
        /// <summary>
        /// Posts the selected slip; see btnchuku_Click.
        /// </summary>
        private System.Windows.Forms.Button btnchuku;
        /// <summary>
        /// Holds table 退货 with every slip, filled by adapter. The header fields and myBind are
        /// bound to this dataset.
        /// </summary>
        private System.Data.DataSet da;
        /// <summary>
        /// Holds table 退货明细 with the lines of one slip only, filled by adapter3 for the slip number
        /// in its parameter.
        /// </summary>
        private System.Data.DataSet da3;
        /// <summary>
        /// Scratch dataset that btnsave_Click uses to read today's slip numbers when it generates
        /// the next one.
        /// </summary>
        private System.Data.DataSet da2;
        /// <summary>
        /// Assigned by the caller before the form is shown. It is opened and closed around each
        /// command, so it must be closed between handlers.
        /// </summary>
        public System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// SELECT * FROM 退货. It is built in Form退货_Load and reused for every later refill of da.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adapter;
        /// <summary>
        /// Built anew on each save, for the LIKE query that finds today's slip numbers.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adapter2;
        /// <summary>
        /// Parameterized line query for one slip. It is also handed to the product picker and the
        /// report dialog.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adapter3;
        /// <summary>
        /// Operator name, written into 制单人 and into every log message.
        /// </summary>
        public String ID;
        /// <summary>
        /// Not used on this form. It is only passed on to the report dialog in btnprint_Click.
        /// </summary>
        public String gsmc;    //公司名称
        /// <summary>
        /// Binding manager over da's 退货 table. Its Position is used as a row index into
        /// da.Tables["退货"].Rows by delete and modify.
        /// </summary>
        private System.Windows.Forms.BindingManagerBase myBind;
        /// <summary>
        /// Binding manager over da3's 退货明细, set by DataBinding1.
        /// </summary>
        private System.Windows.Forms.BindingManagerBase myBind1;
        /// <summary>
        /// Scratch copy of myBind.Position. Handlers save it before clearing and refilling da, then
        /// write it back so the same row index stays current.
        /// </summary>
        private int nowPosition;
        /// <summary>
        /// Same role as nowPosition, for myBind1 around line rebinds.
        /// </summary>
        private int nowPosition1;
        /// <summary>
        /// spbh through cbj are filled in before spxz is called and copied into the detail fields
        /// by it.
        /// </summary>
        public String spbh;
        public String spmc;
        public String ggxh;
        public String jldw;
        /// <summary>
        /// Copied into txt单价 by spxz as the default unit price, so it is kept as text.
        /// </summary>
        public String cbj;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// btnadd_Click sets it and btnmod_Click clears it, and btnsave_Click branches on it. It is
        /// not reset after a save.
        /// </summary>
        public bool bNewRecord = false;    //记录是退货单据新增还是修改
        /// <summary>
        /// Set to true in btnadd1_Click after the picker closes, and to false in btnmod1_Click.
        /// Both btnsave1_Click and btncancel1_Click branch on it.
        /// </summary>
        public bool bNewRecord1 = false;    //记录是退货明细修改
        /// <summary>
        /// Holds listView1's previous width. Form退货_Resize divides the new width by it to scale the
        /// columns.
        /// </summary>
        private int tempwidth = 480;    //使listview初始值变大

        /// <summary>
        /// Only builds the controls. No data is read until Load, which needs conn to be assigned
        /// first.
        /// </summary>
        public Form退货()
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
            // components is only disposed when it was created and disposal is explicit; the base
            // class disposes the child controls.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form退货));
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
            this.txt是否出库 = new System.Windows.Forms.TextBox();
            this.btnsave = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnadd = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.btnmod = new System.Windows.Forms.Button();
            this.btnchuku = new System.Windows.Forms.Button();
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
            this.txt退货单位 = new System.Windows.Forms.TextBox();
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
            this.groupBox2.Location = new System.Drawing.Point(24, 244);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(736, 282);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "单据明细";
            // 
            // btnprint
            // 
            this.btnprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
            this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnprint.Location = new System.Drawing.Point(402, 236);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(66, 30);
            this.btnprint.TabIndex = 52;
            this.btnprint.Text = "打印 &P";
            this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // btnsave1
            // 
            this.btnsave1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnsave1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsave1.Image = ((System.Drawing.Image)(resources.GetObject("btnsave1.Image")));
            this.btnsave1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnsave1.Location = new System.Drawing.Point(258, 236);
            this.btnsave1.Name = "btnsave1";
            this.btnsave1.Size = new System.Drawing.Size(66, 30);
            this.btnsave1.TabIndex = 50;
            this.btnsave1.Text = "保存 &S";
            this.btnsave1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnsave1.Click += new System.EventHandler(this.btnsave1_Click);
            // 
            // btncancel1
            // 
            this.btncancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btncancel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncancel1.Image = ((System.Drawing.Image)(resources.GetObject("btncancel1.Image")));
            this.btncancel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btncancel1.Location = new System.Drawing.Point(330, 236);
            this.btncancel1.Name = "btncancel1";
            this.btncancel1.Size = new System.Drawing.Size(66, 30);
            this.btncancel1.TabIndex = 51;
            this.btncancel1.Text = "放弃 &C ";
            this.btncancel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btncancel1.Click += new System.EventHandler(this.btncancel1_Click);
            // 
            // btnadd1
            // 
            this.btnadd1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnadd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnadd1.Image = ((System.Drawing.Image)(resources.GetObject("btnadd1.Image")));
            this.btnadd1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnadd1.Location = new System.Drawing.Point(42, 236);
            this.btnadd1.Name = "btnadd1";
            this.btnadd1.Size = new System.Drawing.Size(66, 30);
            this.btnadd1.TabIndex = 47;
            this.btnadd1.Text = "增加 &A";
            this.btnadd1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnadd1.Click += new System.EventHandler(this.btnadd1_Click);
            // 
            // btndel1
            // 
            this.btndel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btndel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndel1.Image = ((System.Drawing.Image)(resources.GetObject("btndel1.Image")));
            this.btndel1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btndel1.Location = new System.Drawing.Point(114, 236);
            this.btndel1.Name = "btndel1";
            this.btndel1.Size = new System.Drawing.Size(66, 30);
            this.btndel1.TabIndex = 48;
            this.btndel1.Text = "删除 &D";
            this.btndel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btndel1.Click += new System.EventHandler(this.btndel1_Click);
            // 
            // btnmod1
            // 
            this.btnmod1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnmod1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnmod1.Image = ((System.Drawing.Image)(resources.GetObject("btnmod1.Image")));
            this.btnmod1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnmod1.Location = new System.Drawing.Point(186, 236);
            this.btnmod1.Name = "btnmod1";
            this.btnmod1.Size = new System.Drawing.Size(66, 30);
            this.btnmod1.TabIndex = 49;
            this.btnmod1.Text = "修改 &E";
            this.btnmod1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.groupBox1.Controls.Add(this.txt是否出库);
            this.groupBox1.Controls.Add(this.btnsave);
            this.groupBox1.Controls.Add(this.btncancel);
            this.groupBox1.Controls.Add(this.btnadd);
            this.groupBox1.Controls.Add(this.btndel);
            this.groupBox1.Controls.Add(this.btnmod);
            this.groupBox1.Controls.Add(this.btnchuku);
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
            this.groupBox1.Controls.Add(this.txt退货单位);
            this.groupBox1.Controls.Add(this.txt合计金额);
            this.groupBox1.Controls.Add(this.txt制单人);
            this.groupBox1.Controls.Add(this.txt备注);
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Location = new System.Drawing.Point(24, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(736, 224);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "退货单据";
            // 
            // txt是否出库
            // 
            this.txt是否出库.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt是否出库.BackColor = System.Drawing.Color.White;
            this.txt是否出库.Enabled = false;
            this.txt是否出库.Location = new System.Drawing.Point(584, 150);
            this.txt是否出库.Name = "txt是否出库";
            this.txt是否出库.Size = new System.Drawing.Size(40, 21);
            this.txt是否出库.TabIndex = 43;
            this.txt是否出库.Text = "";
            // 
            // btnsave
            // 
            this.btnsave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnsave.Location = new System.Drawing.Point(220, 182);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(66, 30);
            this.btnsave.TabIndex = 43;
            this.btnsave.Text = "保存 &S";
            this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
            this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btncancel.Location = new System.Drawing.Point(288, 182);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(66, 30);
            this.btncancel.TabIndex = 44;
            this.btncancel.Text = "放弃 &C ";
            this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnadd
            // 
            this.btnadd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
            this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnadd.Location = new System.Drawing.Point(16, 182);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(66, 30);
            this.btnadd.TabIndex = 40;
            this.btnadd.Text = "增加 &A";
            this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            // 
            // btndel
            // 
            this.btndel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
            this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btndel.Location = new System.Drawing.Point(84, 182);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(66, 30);
            this.btndel.TabIndex = 41;
            this.btndel.Text = "删除 &D";
            this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // btnmod
            // 
            this.btnmod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
            this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnmod.Location = new System.Drawing.Point(152, 182);
            this.btnmod.Name = "btnmod";
            this.btnmod.Size = new System.Drawing.Size(66, 30);
            this.btnmod.TabIndex = 42;
            this.btnmod.Text = "修改 &E";
            this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
            // 
            // btnchuku
            // 
            this.btnchuku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnchuku.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnchuku.Image = ((System.Drawing.Image)(resources.GetObject("btnchuku.Image")));
            this.btnchuku.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnchuku.Location = new System.Drawing.Point(356, 182);
            this.btnchuku.Name = "btnchuku";
            this.btnchuku.Size = new System.Drawing.Size(66, 30);
            this.btnchuku.TabIndex = 45;
            this.btnchuku.Text = "出库 &F";
            this.btnchuku.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnchuku.Click += new System.EventHandler(this.btnchuku_Click);
            // 
            // btnquit
            // 
            this.btnquit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnquit.Location = new System.Drawing.Point(424, 182);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(66, 30);
            this.btnquit.TabIndex = 46;
            this.btnquit.Text = "退出 &Q";
            this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.label2.Text = "退货日期：";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(512, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "退货单位：";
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
            this.label6.Text = "是否出库：";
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
            // txt退货单位
            // 
            this.txt退货单位.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt退货单位.BackColor = System.Drawing.Color.White;
            this.txt退货单位.Enabled = false;
            this.txt退货单位.Location = new System.Drawing.Point(584, 72);
            this.txt退货单位.Name = "txt退货单位";
            this.txt退货单位.Size = new System.Drawing.Size(112, 21);
            this.txt退货单位.TabIndex = 1;
            this.txt退货单位.Text = "";
            this.txt退货单位.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt退货单位_KeyDown);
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
            this.columnHeader2.Text = "退货日期";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "退货单位";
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
            this.columnHeader6.Text = "是否出库";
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
            // Form退货
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnquit;
            this.ClientSize = new System.Drawing.Size(784, 549);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form退货";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "退货信息";
            this.Resize += new System.EventHandler(this.Form退货_Resize);
            this.Load += new System.EventHandler(this.Form退货_Load);
            this.Activated += new System.EventHandler(this.Form退货_Activated);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Resets every control to read-only and blank, and loads all slips into listView1. It then
        /// prepares adapter3, binds the header fields, and blanks them again so no slip appears
        /// selected.
        /// </summary>
        private void Form退货_Load(object sender, System.EventArgs e)
        {
            //初始化各控件状态
            this.btncancel.Enabled = false;
            // Both save buttons start disabled. Their Enabled flags act as the header and line
            // edit-mode markers that other handlers test, so they must be false here.
            this.btncancel1.Enabled = false;
            this.btnsave.Enabled = false;
            this.btnsave1.Enabled = false;
            this.txt单据编号.Enabled = false;
            this.dateTimePicker1.Enabled = false;
            this.txt退货单位.Enabled = false;
            this.txt合计金额.Enabled = false;
            this.txt制单人.Enabled = false;
            this.txt是否出库.Enabled = false;
            this.txt备注.Enabled = false;
            this.txt商品编号.Enabled = false;
            this.txt商品名称.Enabled = false;
            this.txt规格型号.Enabled = false;
            this.txt计量单位.Enabled = false;
            this.txt单价.Enabled = false;
            this.txt数量.Enabled = false;
            this.txt金额.Enabled = false;
            this.txt备注1.Enabled = false;
            // These blanks are set before any binding exists. The second set of blanks at the end
            // of Load is needed because DataBinding fills the fields from the first row.
            this.txt单据编号.Text = "";
            this.dateTimePicker1.Text = "";
            this.txt退货单位.Text = "";
            this.txt合计金额.Text = "";
            this.txt制单人.Text = "";
            this.txt是否出库.Text = "";
            this.txt备注.Text = "";
            this.txt商品编号.Text = "";
            this.txt商品名称.Text = "";
            this.txt规格型号.Text = "";
            this.txt计量单位.Text = "";
            this.txt单价.Text = "";
            this.txt数量.Text = "";
            this.txt金额.Text = "";
            this.txt备注1.Text = "";
            //将退货表的内容添加到listview1中
            conn.Open();
            // conn must already be set and closed before the form loads. Every handler opens it
            // just before a command and closes it right after.
            adapter = new SqlDataAdapter("SELECT * FROM 退货", conn);
            // Fill appends to an existing table, so the table is cleared first to keep only the
            // current rows.
            da.Clear();
            adapter.Fill(da, "退货");
            conn.Close();
            // The table name matches the one passed to Fill and the "退货.column" paths used by
            // DataBinding.
            DataTable dt = da.Tables["退货"];
            ListViewItem item;
            // One list item per slip row, with columns in the order of columnHeader1 to
            // columnHeader7. View1 repeats this loop for later refreshes.
            foreach (DataRow row in dt.Rows)
            {
                item = new ListViewItem();
                // The item text is the slip number. listView1_Click compares against it to find
                // the matching bound row.
                item.Text = row["单据编号"].ToString();
                // The date column is round-tripped through its string form and shown as a short
                // date in the current culture.
                item.SubItems.Add(Convert.ToDateTime(row["退货日期"].ToString()).ToShortDateString());
                item.SubItems.Add(row["退货单位"].ToString());
                item.SubItems.Add(row["合计金额"].ToString());
                item.SubItems.Add(row["制单人"].ToString());
                item.SubItems.Add(row["是否出库"].ToString());
                item.SubItems.Add(row["备注"].ToString());
                this.listView1.Items.Add(item);
            }
            //为退货明细表新建DataAdapter
            adapter3 = new SqlDataAdapter("SELECT * FROM 退货明细  WHERE 单据编号=@单据编号", conn);
            // adapter3 is created once here and shared with the picker and report dialogs. Its
            // parameter has no value until a slip is selected or saved.
            adapter3.SelectCommand.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
            //显示退货前设置绑定
            DataBinding();
            //清空绑定
            this.txt单据编号.Text = "";
            // With 单据编号 already blanked above, the form opens with no slip selected. The
            // empty-number checks in modify, delete, post and print then refuse until a slip is
            // clicked.
            this.txt退货单位.Text = "";
            this.txt合计金额.Text = "";
            this.txt制单人.Text = "";
            this.txt是否出库.Text = "";
            this.txt备注.Text = "";
        }

        //视图刷新函数
        public void View1()
        {
            // Rebuilds listView1 from the in-memory da only and runs no query. Callers refill da
            // first.
            this.listView1.Items.Clear();
            DataTable dt = da.Tables["退货"];
            // BeginUpdate and EndUpdate stop the list from repainting once per added item.
            this.listView1.BeginUpdate();
            ListViewItem item;
            foreach (DataRow row in dt.Rows)
            {
                item = new ListViewItem();
                item.Text = row["单据编号"].ToString();
                // Each 退货日期 value must parse as a date once it is turned into a string; otherwise
                // Convert.ToDateTime throws here.
                item.SubItems.Add(Convert.ToDateTime(row["退货日期"].ToString()).ToShortDateString());
                item.SubItems.Add(row["退货单位"].ToString());
                item.SubItems.Add(row["合计金额"].ToString());
                item.SubItems.Add(row["制单人"].ToString());
                item.SubItems.Add(row["是否出库"].ToString());
                item.SubItems.Add(row["备注"].ToString());
                this.listView1.Items.Add(item);
            }
            this.listView1.EndUpdate();
        }

        //退货明细视图刷新函数
        public void View2()
        {
            // Rebuilds listView2 from da3. The order 商品编号, 商品名称, 计量单位, 规格型号, 单价, 数量, 金额, 备注
            // matches columnHeader8 to columnHeader15.
            this.listView2.Items.Clear();
            DataTable dt = da3.Tables["退货明细"];
            this.listView2.BeginUpdate();
            ListViewItem item;
            foreach (DataRow row in dt.Rows)
            {
                item = new ListViewItem();
                // The product number is the item text that listView2_Click matches against
                // txt商品编号.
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

        //退货数据绑定函数
        private void DataBinding()
        {
            // WinForms does not allow two bindings on the same control property. Clearing each
            // collection before adding lets this method run again after every refill or edit.
            this.txt单据编号.DataBindings.Clear();
            // The data member is "table.column" inside da. It only resolves once a table named 退货
            // exists there.
            this.txt单据编号.DataBindings.Add("Text", this.da, "退货.单据编号");
            this.dateTimePicker1.DataBindings.Clear();
            // The picker is bound through Value, so it receives a DateTime rather than text.
            this.dateTimePicker1.DataBindings.Add("Value", this.da, "退货.退货日期");
            this.txt退货单位.DataBindings.Clear();
            this.txt退货单位.DataBindings.Add("Text", this.da, "退货.退货单位");
            this.txt合计金额.DataBindings.Clear();
            this.txt合计金额.DataBindings.Add("Text", this.da, "退货.合计金额");
            this.txt制单人.DataBindings.Clear();
            this.txt制单人.DataBindings.Add("Text", this.da, "退货.制单人");
            this.txt是否出库.DataBindings.Clear();
            this.txt是否出库.DataBindings.Add("Text", this.da, "退货.是否出库");
            this.txt备注.DataBindings.Clear();
            this.txt备注.DataBindings.Add("Text", this.da, "退货.备注");
            // Every control bound to da's "退货" shares this manager, so changing myBind.Position
            // moves all header fields together.
            this.myBind = this.BindingContext[this.da, "退货"];
        }

        //退货明细数据绑定函数
        private void DataBinding1()
        {
            // Needs da3 to already hold a 退货明细 table. listView1_Click makes the first call right
            // after filling it.
            this.txt商品编号.DataBindings.Clear();
            this.txt商品编号.DataBindings.Add("Text", this.da3, "退货明细.商品编号");
            this.txt商品名称.DataBindings.Clear();
            this.txt商品名称.DataBindings.Add("Text", this.da3, "退货明细.商品名称");
            this.txt计量单位.DataBindings.Clear();
            this.txt计量单位.DataBindings.Add("Text", this.da3, "退货明细.计量单位");
            this.txt规格型号.DataBindings.Clear();
            this.txt规格型号.DataBindings.Add("Text", this.da3, "退货明细.规格型号");
            this.txt单价.DataBindings.Clear();
            this.txt单价.DataBindings.Add("Text", this.da3, "退货明细.单价");
            this.txt数量.DataBindings.Clear();
            this.txt数量.DataBindings.Add("Text", this.da3, "退货明细.数量");
            this.txt金额.DataBindings.Clear();
            this.txt金额.DataBindings.Add("Text", this.da3, "退货明细.金额");
            this.txt备注1.DataBindings.Clear();
            this.txt备注1.DataBindings.Add("Text", this.da3, "退货明细.备注");
            // All detail fields share this manager over da3's "退货明细", so changing myBind1.Position
            // moves them together.
            this.myBind1 = this.BindingContext[this.da3, "退货明细"];
        }

        //添加退货单据函数
        private void btnadd_Click(object sender, System.EventArgs e)
        {
            //要先完成退货单据明细操作
            if (btnsave1.Enabled)
            {
                // Header and line edits are kept apart. A pending line edit blocks starting a new
                // slip.
                MessageBox.Show("请先完成退货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //进入退货信息数据编辑状态
            bNewRecord = true;
            // Enters add mode. bNewRecord tells btnsave_Click to INSERT. btnquit stays disabled
            // until the save succeeds, because btncancel_Click does not re-enable it.
            this.btncancel.Enabled = true;
            // Only save and cancel stay active. Add, modify, delete and post are disabled until
            // the edit ends.
            this.btnsave.Enabled = true;
            this.btnadd.Enabled = false;
            this.btnmod.Enabled = false;
            this.btndel.Enabled = false;
            this.btnchuku.Enabled = false;
            this.btnquit.Enabled = false;
            this.txt退货单位.Enabled = true;
            // Only these two fields can be typed into. The number is generated at save time, and
            // the date picker stays disabled.
            this.txt备注.Enabled = true;
            //将退货信息绑定清空
            this.txt单据编号.DataBindings.Clear();
            // The bindings are dropped before the fields are blanked, so the blanks are not pushed
            // into the 退货 row that is currently bound.
            this.dateTimePicker1.DataBindings.Clear();
            // Once this runs, the header fields no longer follow myBind until DataBinding runs
            // again in save or cancel.
            this.txt退货单位.DataBindings.Clear();
            this.txt合计金额.DataBindings.Clear();
            this.txt制单人.DataBindings.Clear();
            this.txt是否出库.DataBindings.Clear();
            this.txt备注.DataBindings.Clear();
            //退货信息显示区初始
            this.txt单据编号.Text = "";
            // Display values only. The INSERT writes '0.00' and '否' itself and takes 制单人 from ID,
            // not from these boxes.
            this.txt退货单位.Text = "";
            // The picker is set to the current moment. The INSERT later sends only its date part.
            this.dateTimePicker1.Value = System.DateTime.Now;
            this.txt合计金额.Text = "0.00";
            this.txt制单人.Text = ID;
            this.txt是否出库.Text = "否";
            this.txt备注.Text = "";
            this.txt退货单位.Focus();    //光标定位到退货单位
            // No number exists yet, so the detail title goes back to the plain label. listView2
            // still shows the lines of the slip selected before.
            this.groupBox2.Text = "单据明细";    //退货单据明细标题
        }

        //修改退货单据函数
        private void btnmod_Click(object sender, System.EventArgs e)
        {
            //要先完成退货单据明细编辑操作
            if (btnsave1.Enabled)
            {
                // A pending line edit blocks modifying the header.
                MessageBox.Show("请先完成退货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Checked after the line-edit guard, so the line-edit message takes priority.
            if (txt单据编号.Text == "")
            {
                MessageBox.Show("请先选择要修改的退货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //已经出库的退货单据不能修改
            if (txt是否出库.Text == "是")
            {
                // Posted slips are locked against header changes, just as they are against
                // deletion.
                MessageBox.Show("已经出库退货单据不能修改！", "提示提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Modify mode. Save will UPDATE the row named by the current 单据编号 text.
            bNewRecord = false;
            //更改控件状态
            this.btncancel.Enabled = true;
            // Unlike add, quit stays enabled, and cancel restores the buttons without touching it.
            this.btnsave.Enabled = true;
            this.btnadd.Enabled = false;
            this.btnmod.Enabled = false;
            this.btndel.Enabled = false;
            this.btnchuku.Enabled = false;
            // Only 退货单位 and 备注 become editable and unbound, matching the two columns the UPDATE
            // writes.
            this.txt退货单位.Enabled = true;
            this.txt备注.Enabled = true;
            //与数据源绑定中断
            this.txt退货单位.DataBindings.Clear();
            this.txt备注.DataBindings.Clear();
            // The other header fields stay bound, so they keep showing the selected row during the
            // edit.
            this.txt退货单位.Focus();    //光标定位到退货单位
        }

        //取消退货数据添加或修改函数
        private void btncancel_Click(object sender, System.EventArgs e)
        {
            // Leaves header edit mode in both add and modify. The line buttons are not touched
            // here.
            this.btncancel.Enabled = false;
            this.btnsave.Enabled = false;
            this.btnadd.Enabled = true;
            this.btnmod.Enabled = true;
            this.btndel.Enabled = true;
            this.btnchuku.Enabled = true;
            // Rebinding makes the fields show the stored values again, which discards anything
            // typed. The position is saved and restored around it.
            nowPosition = myBind.Position;
            this.DataBinding();
            myBind.Position = nowPosition;
            // All header inputs go back to read-only, whichever ones the add or modify step had
            // enabled.
            this.txt单据编号.Enabled = false;
            this.dateTimePicker1.Enabled = false;
            this.txt退货单位.Enabled = false;
            this.txt合计金额.Enabled = false;
            this.txt制单人.Enabled = false;
            this.txt是否出库.Enabled = false;
            this.txt备注.Enabled = false;
        }

        //删除退货单据函数
        private void btndel_Click(object sender, System.EventArgs e)
        {
            // Guards run in order: no line edit pending, a slip selected, and the slip not yet
            // posted.
            if (btnsave1.Enabled)    //如果还没完成退货单据明细操作，则不允许删除
            {
                MessageBox.Show("请先完成退货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txt单据编号.Text == "")    //如果没选中退货单据，则提示
            {
                MessageBox.Show("请先选择要删除的退货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (txt是否出库.Text == "是")
            {
                MessageBox.Show("已经出库退货单据不能删除！", "提示提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Nothing is deleted unless the user answers OK.
                if (MessageBox.Show("确实要删除该退货单据吗？", "删除确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    //删除退货表数据
                    string commText1 = "DELETE FROM 退货 WHERE 单据编号=@单据编号";
                    //删除退货明细表数据
                    string commText2 = "DELETE FROM 退货明细 WHERE 单据编号=@单据编号";
                    // Header and details are deleted as two independent commands. If the second
                    // one fails, the header is already gone and the catch only shows a message.
                    SqlCommand mycommand = this.conn.CreateCommand();
                    // One command object serves both deletes. Only CommandText changes, and the
                    // parameter value set here carries over.
                    mycommand.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
                    mycommand.Parameters[0].Value = txt单据编号.Text;
                    mycommand.CommandText = commText1;
                    conn.Open();
                    mycommand.ExecuteNonQuery();
                    conn.Close();
                    mycommand.CommandText = commText2;
                    conn.Open();
                    mycommand.ExecuteNonQuery();
                    conn.Close();
                    //删除退货表数据表
                    da.Tables["退货"].Rows[myBind.Position].Delete();
                    da.AcceptChanges();
                    MessageBox.Show("退货单据删除成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //重新填充“退货”、“退货明细”，并清空显示区
                    da.Clear();
                    adapter.Fill(da, "退货");
                    da3.Clear();
                    // adapter3 still points at the deleted slip, so this refill leaves the detail
                    // list empty.
                    adapter3.Fill(da3, "退货明细");
                    // With the header fields unbound and blank, txt单据编号 is empty, so the other
                    // slip actions refuse until a slip is clicked again.
                    this.txt单据编号.DataBindings.Clear();
                    this.dateTimePicker1.DataBindings.Clear();
                    this.txt退货单位.DataBindings.Clear();
                    this.txt合计金额.DataBindings.Clear();
                    this.txt制单人.DataBindings.Clear();
                    this.txt是否出库.DataBindings.Clear();
                    this.txt备注.DataBindings.Clear();
                    this.txt单据编号.Text = "";
                    this.txt退货单位.Text = "";
                    this.txt合计金额.Text = "";
                    this.txt制单人.Text = "";
                    this.txt是否出库.Text = "";
                    this.txt备注.Text = "";
                    // The detail title is set to the bare label text, since no slip is selected.
                    this.groupBox2.Text = "单据编号";
                    // Both lists are redrawn from the refilled datasets: the slip list without the
                    // deleted slip, and the line list empty.
                    this.View1();
                    this.View2();
                    //写系统日志代码
                    string sql = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
                    string rz = "删除退货单据。时间：";
                    // The long date and long time strings are joined with no separator, both in
                    // the current culture's format.
                    rz += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
                    rz += "。操作人员姓名： " + ID;
                    SqlCommand sqlcomm = new SqlCommand();
                    sqlcomm.CommandText = sql;
                    sqlcomm.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
                    sqlcomm.Parameters.AddWithValue("@系统日志", rz);
                    sqlcomm.Connection = conn;
                    conn.Open();
                    sqlcomm.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch
            {
                // Any failure in the try, whether a delete, the refill or the log insert, ends
                // here with one message. The connection is closed if it was left open, so the next
                // handler's Open can succeed.
                MessageBox.Show("删除退货记录发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        //保存添加或修改的退货单据函数
        private void btnsave_Click(object sender, System.EventArgs e)
        {
            // A number is generated on every save, but only the new-slip branch uses it. The
            // modify branch keys its UPDATE on the existing 单据编号 text.
            string djbh = "";
            // Generation reads every number already issued today and builds the next one from the
            // last of them.
            string newdjbh = "";
            //自动生成单据编号
            conn.Open();
            // Built on each save with conn already open. Fill does not close a connection it did
            // not open, so the Close below is still needed.
            adapter2 = new SqlDataAdapter("SELECT * FROM 退货 WHERE 单据编号 LIKE @单据编号", conn);
            adapter2.SelectCommand.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
            // Slip numbers have the form "TH" + yyyyMMdd + a four-digit daily sequence, 14
            // characters in all, which fits VarChar 15. The LIKE pattern selects every slip made
            // today.
            adapter2.SelectCommand.Parameters[0].Value = "TH" + System.DateTime.Now.ToString("yyyyMMdd") + "%";
            da2.Clear();
            // da2 is cleared first so that only today's matching slips are counted.
            adapter2.Fill(da2, "退货");
            conn.Close();
            DataTable dt2 = da2.Tables["退货"];
            // cnt is the number of slips already issued today and only chooses between the two
            // branches below.
            int cnt = 0;
            foreach (DataRow row in dt2.Rows)
            {
                newdjbh = row["单据编号"].ToString();
                cnt++;
            }
            // The first slip of a day gets sequence 0001, so the number is "TH", then the date,
            // then "0001".
            if (cnt == 0)
            {
            	djbh = "TH" + System.DateTime.Now.ToString("yyyyMMdd") + "0001";
            }
            else if (cnt > 0)
            {
                // djbh ends up holding the number in the last row the adapter returned. That row's
                // sequence is the one incremented.
                foreach (DataRow row in dt2.Rows)
                {
                    djbh = row["单据编号"].ToString();
                }
                // Characters 10–13 are the sequence, after 2 for "TH" and 8 for the date. For
                // example, "…0007" gives 7 + 1 = 8, padded to "0008".
                string sxh = djbh.Substring(10, 4);
                // The four characters at index 10 must be digits. This part of the handler has no
                // try, so a non-numeric sequence would throw out of the save.
                int newint = Convert.ToInt32(sxh) + 1;
                string sxh2 = "";
                // Left-pads the sequence with zeros up to four digits. At 9999 the next value,
                // 10000, gets no padding and the number becomes 15 characters long.
                int subint = 4 - newint.ToString().Length;
                // For example, newint 8 has one digit, so subint is 3 and the prefix becomes
                // "000", giving "0008".
                for (int i = 0; i < subint; i++)
                {
                    sxh2 = sxh2 + "0";
                }
                // The date is read again here. A save that crosses midnight could combine the new
                // date with a sequence counted for the day before.
                djbh = "TH" + System.DateTime.Now.ToString("yyyyMMdd") + sxh2 + newint.ToString();
            }
            // The add branch has no catch. An exception from the INSERT, the refill or the log
            // leaves the handler with edit mode still on.
            if (bNewRecord) //退货多单数据添加处理
            {
                //添加退货数据的SQL语句
                string commText1 = "INSERT INTO 退货(单据编号,退货日期,退货单位,合计金额,制单人,是否出库,备注) VALUES (@单据编号, @退货日期, @退货单位, '0.00', @制单人, '否', @备注) ";
                SqlCommand comm1 = new SqlCommand();
                comm1.CommandText = commText1;
                comm1.Parameters.AddWithValue("@单据编号", djbh);
                // Only the date part of the picker value is sent, as a string the server converts
                // to its column type.
                comm1.Parameters.AddWithValue("@退货日期", dateTimePicker1.Value.Date.ToString());
                comm1.Parameters.AddWithValue("@退货单位", this.txt退货单位.Text);
                // Passing null to AddWithValue would leave the parameter without a value, so an
                // unset ID is sent as an empty string.
                comm1.Parameters.AddWithValue("@制单人", ID == null ? "" : ID);
                comm1.Parameters.AddWithValue("@备注", this.txt备注.Text);
                comm1.Connection = this.conn;
                conn.Open();
                comm1.ExecuteNonQuery();
                conn.Close();
                // The new number is shown at once, and the detail title names it so lines can be
                // added to this slip.
                this.txt单据编号.Text = djbh;
                this.groupBox2.Text = "单据编号：" + djbh;
                MessageBox.Show("新退货单据添加成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //重新填充“退货”，并重新绑定
                da.Clear();
                adapter.Fill(da, "退货");
                DataBinding();
                // After a new slip is saved, the binding moves to the last row of the refilled
                // table.
                myBind.Position = myBind.Count - 1;
                // The slip list is redrawn so the new slip appears among the others.
                this.View1();
                //写系统日志代码
                string sql1 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
                string rz1 = "添加退货单据。时间：";
                rz1 += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
                rz1 += "。操作人员姓名： " + ID;
                SqlCommand sqlcomm1 = new SqlCommand();
                sqlcomm1.CommandText = sql1;
                sqlcomm1.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
                sqlcomm1.Parameters.AddWithValue("@系统日志", rz1);
                sqlcomm1.Connection = conn;
                conn.Open();
                sqlcomm1.ExecuteNonQuery();
                conn.Close();
                //撤销编辑状态
                this.btncancel.Enabled = false;
                this.btnsave.Enabled = false;
                this.btnadd.Enabled = true;
                this.btndel.Enabled = true;
                this.btnchuku.Enabled = true;
                this.btnmod.Enabled = true;
                this.btnquit.Enabled = true;
                this.txt单据编号.Enabled = false;
                this.dateTimePicker1.Enabled = false;
                this.txt退货单位.Enabled = false;
                this.txt合计金额.Enabled = false;
                this.txt制单人.Enabled = false;
                this.txt是否出库.Enabled = false;
                this.txt备注.Enabled = false;
                // Focus moves to the add-line button, since a new slip has no lines yet.
                btnadd1.Focus();    //光标定位
            }
            else if (!bNewRecord)    //退货单据修改处理
            {
                // Modify branch. Every database step and refresh is inside the try, so a failure
                // only shows the message below.
                try
                {
                    //修改退货数据的SQL语句
                    string commText2 = " UPDATE 退货 SET ";
                    commText2 = commText2 + " 退货单位=@退货单位,";
                    commText2 = commText2 + " 备注=@备注";
                    commText2 = commText2 + " WHERE 单据编号=@单据编号";
                    SqlCommand comm2 = new SqlCommand();
                    comm2.CommandText = commText2;
                    comm2.Parameters.AddWithValue("@退货单位", this.txt退货单位.Text);
                    comm2.Parameters.AddWithValue("@备注", this.txt备注.Text);
                    comm2.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
                    comm2.Connection = this.conn;
                    conn.Open();
                    comm2.ExecuteNonQuery();
                    conn.Close();
                    //修改退货数据表对应行
                    nowPosition = myBind.Position;
                    // BeginEdit and EndEdit touch the row without changing any value. The Clear
                    // and Fill below reload the table anyway.
                    this.da.Tables["退货"].Rows[myBind.Position].BeginEdit();
                    this.da.Tables["退货"].Rows[myBind.Position].EndEdit();
                    this.da.AcceptChanges();
                    MessageBox.Show("退货单据修改成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //重新填充“退货”，并重新绑定退货信息
                    da.Clear();
                    adapter.Fill(da, "退货");
                    // Rebinding reattaches 退货单位 and 备注, which btnmod_Click had unbound.
                    DataBinding();
                    // Clearing and refilling da resets the binding manager's position, so the row
                    // shown before the save is restored by index.
                    myBind.Position = nowPosition;
                    this.View1();
                    //写系统日志代码
                    string sql2 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
                    string rz2 = "修改退货单据。时间：";
                    rz2 += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
                    rz2 += "。操作人员姓名： " + ID;
                    SqlCommand sqlcomm2 = new SqlCommand();
                    sqlcomm2.CommandText = sql2;
                    sqlcomm2.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
                    sqlcomm2.Parameters.AddWithValue("@系统日志", rz2);
                    sqlcomm2.Connection = conn;
                    conn.Open();
                    sqlcomm2.ExecuteNonQuery();
                    conn.Close();
                    //撤销编辑状态
                    this.btncancel.Enabled = false;
                    this.btnsave.Enabled = false;
                    this.btnadd.Enabled = true;
                    this.btndel.Enabled = true;
                    this.btnchuku.Enabled = true;
                    this.btnmod.Enabled = true;
                    this.btnquit.Enabled = true;
                    this.txt单据编号.Enabled = false;
                    this.dateTimePicker1.Enabled = false;
                    this.txt退货单位.Enabled = false;
                    this.txt合计金额.Enabled = false;
                    this.txt制单人.Enabled = false;
                    this.txt是否出库.Enabled = false;
                    this.txt备注.Enabled = false;
                }
                catch
                {
                    // The connection is closed only when a command failed while it was open.
                    MessageBox.Show("修改退货单据发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
            // btnquit is also the form's CancelButton and has DialogResult Cancel, so pressing Esc
            // runs this too.
            Close();
        }

        //退货单据出库函数
        private void btnchuku_Click(object sender, System.EventArgs e)
        {
            // btnsave1.Enabled marks a detail edit in progress, and btnsave.Enabled marks a header
            // edit in progress. Each handler checks the other's flag so that a header and a detail
            // line are never edited at once.
            if (btnsave1.Enabled)    //如果还没完成退货单据明细操作，则不允许出库
            {
                // Posting is refused while a line edit is pending.
                MessageBox.Show("请先完成退货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Counts the lines of the selected slip. Zero lines means posting is refused.
            SqlCommand mycom = conn.CreateCommand();
            mycom.CommandText = "SELECT COUNT(*) FROM 退货明细 WHERE 单据编号=@单据编号";
            mycom.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
            mycom.Parameters[0].Value = txt单据编号.Text;
            conn.Open();
            // The count runs before the slip-number check, so it also runs when nothing is
            // selected. The checks below only pick which message to show.
            int cnt1 = (int)mycom.ExecuteScalar();
            conn.Close();
            // Checks run in order: a slip selected, at least one line, then not already posted.
            if (txt单据编号.Text == "")    //如果没选中退货单据，则提示
            {
                MessageBox.Show("请先选择要出库的退货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (cnt1 == 0)
            {
                MessageBox.Show("这是一份空白单据，请先录入退货明细！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (txt是否出库.Text == "是")
            {
                MessageBox.Show("该单据已经出库！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Nothing is changed unless the user confirms.
            if (MessageBox.Show("确实要出库吗？", "出库确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // Posting runs as separate commands, each on its own open and close of conn, with
                // no surrounding transaction. If a later command fails, the header and detail
                // flags and any stock rows already updated stay changed.
                SqlCommand mycom2 = conn.CreateCommand();
                // Subtracts one line's quantity from stock and writes the new cost price. It is
                // prepared once and its three parameters are reset for each line.
                mycom2.CommandText = "UPDATE 数量商品 SET 数量=数量-@数量,成本价=@成本价 WHERE 商品编号=@商品编号";
                mycom2.Parameters.Add(new SqlParameter("@数量", SqlDbType.Decimal, 9, "数量"));
                mycom2.Parameters.Add(new SqlParameter("@成本价", SqlDbType.Decimal, 9, "成本价"));
                mycom2.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                SqlCommand mycom3 = conn.CreateCommand();
                // Counts the product's purchase lines in 进货明细 whose 是否入库 is '是'.
                mycom3.CommandText = "SELECT COUNT(*) FROM 进货明细 WHERE 商品编号=@商品编号 AND 是否入库='是'";
                mycom3.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                SqlCommand mycom6 = conn.CreateCommand();
                // Counts the product's return lines already posted, which after the updates below
                // include this slip's own lines.
                mycom6.CommandText = "SELECT COUNT(*) FROM 退货明细 WHERE 商品编号=@商品编号 AND 是否出库='是'";
                mycom6.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                SqlCommand mycom4 = conn.CreateCommand();
                // Total posted purchase amount for the product. It is read only when the count
                // above is non-zero.
                mycom4.CommandText = "SELECT SUM(金额) FROM 进货明细 WHERE 商品编号=@商品编号 AND 是否入库='是'";
                mycom4.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                SqlCommand mycom5 = conn.CreateCommand();
                // Total posted purchase quantity for the product.
                mycom5.CommandText = "SELECT SUM(数量) FROM 进货明细 WHERE 商品编号=@商品编号 AND 是否入库='是'";
                mycom5.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                SqlCommand mycom7 = conn.CreateCommand();
                // Total posted return amount for the product.
                mycom7.CommandText = "SELECT SUM(金额) FROM 退货明细 WHERE 商品编号=@商品编号 AND 是否出库='是'";
                mycom7.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                SqlCommand mycom8 = conn.CreateCommand();
                // Total posted return quantity for the product.
                mycom8.CommandText = "SELECT SUM(数量) FROM 退货明细 WHERE 商品编号=@商品编号 AND 是否出库='是'";
                mycom8.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                //进行出库的SQL语句
                string commText1 = " UPDATE 退货 SET ";
                // The flag value is a literal in the SQL. Only the slip number is a parameter.
                commText1 += " 是否出库='" + "是" + "' WHERE 单据编号=@单据编号";
                string commText2 = " UPDATE 退货明细 SET ";
                commText2 += " 是否出库='" + "是" + "' WHERE 单据编号=@单据编号";
                // One command runs both flag updates. CommandText is swapped and the slip-number
                // parameter is kept.
                SqlCommand comm1 = conn.CreateCommand();
                comm1.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
                comm1.Parameters[0].Value = this.txt单据编号.Text;
                comm1.CommandText = commText1;
                conn.Open();
                // The header row is marked posted first, on its own open and close.
                comm1.ExecuteNonQuery();
                conn.Close();
                // The detail rows must be marked '是' before the cost loop runs. mycom6, mycom7 and
                // mycom8 only count rows with 是否出库='是', so this slip's own quantities and amounts
                // are part of the returned totals.
                comm1.CommandText = commText2;
                conn.Open();
                comm1.ExecuteNonQuery();
                conn.Close();
                // Reloads the detail rows that the loop walks: the lines of the slip shown, which
                // the updates above marked.
                adapter3.SelectCommand.Parameters[0].Value = this.txt单据编号.Text;
                this.da3.Clear();
                this.adapter3.Fill(da3, "退货明细");
                // The loop walks the lines as reloaded just now. It does not use listView2 or the
                // bound fields.
                DataTable dt = da3.Tables["退货明细"];
                // These totals carry over between loop iterations. A product whose cnt3 is 0
                // resets them, and one whose cnt2 is 0 skips them.
                decimal newcbj = 0;
                decimal inmoney = 0;
                decimal inamount = 0;
                decimal outmoney = 0;
                decimal outamount = 0;
                // Each line runs two counts, up to four sums and one stock update, each on its own
                // open and close of conn.
                foreach (DataRow row in dt.Rows)
                {
                    mycom3.Parameters[0].Value = row["商品编号"].ToString();
                    conn.Open();
                    // COUNT(*) comes back as an int, so the direct cast holds.
                    int cnt2 = (int)mycom3.ExecuteScalar();
                    conn.Close();
                    mycom6.Parameters[0].Value = row["商品编号"].ToString();
                    conn.Open();
                    int cnt3 = (int)mycom6.ExecuteScalar();
                    conn.Close();
                    // SUM over no rows returns NULL, which the decimal casts below cannot take.
                    // The COUNT queries come first so that SUM is read only when at least one
                    // posted row exists. With no posted inbound rows, the cost price written is 0.
                    if (cnt2 == 0)
                    {
                        newcbj = 0;
                    }
                    else
                    {
                        // One open covers both purchase sums.
                        conn.Open();
                        mycom4.Parameters[0].Value = row["商品编号"].ToString();
                        // The direct casts assume 金额 and 数量 come back from SQL Server as decimal
                        // values.
                        inmoney = (decimal)mycom4.ExecuteScalar();
                        mycom5.Parameters[0].Value = row["商品编号"].ToString();
                        inamount = (decimal)mycom5.ExecuteScalar();
                        conn.Close();
                        // There are no posted returns for this product yet, so the return side of
                        // the average counts as zero instead of reading a NULL SUM.
                        if (cnt3 == 0)
                        {
                            // With no posted returns, the average uses the purchase totals alone.
                            outmoney = 0;
                            outamount = 0;
                        }
                        else
                        {
                            // One open covers both return sums.
                            conn.Open();
                            mycom7.Parameters[0].Value = row["商品编号"].ToString();
                            outmoney = (decimal)mycom7.ExecuteScalar();
                            mycom8.Parameters[0].Value = row["商品编号"].ToString();
                            outamount = (decimal)mycom8.ExecuteScalar();
                            conn.Close();
                        }
                        // Moving-average cost price: posted inbound money minus posted return
                        // money, divided by posted inbound quantity minus posted return quantity.
                        // For example, 100 units bought in for 1000.00 and 10 units returned for
                        // 100.00 give 900 / 90 = 10.00 per unit. The return figures already
                        // include this slip's lines, because they were marked '是' before the loop.
                        newcbj = inamount == outamount ? 0 : (inmoney - outmoney) / (inamount - outamount);    //全部退完时没有库存，成本价记0
                    }
                    // Stock drops by the line quantity, and the cost price is overwritten, never
                    // averaged with the stored value. Each detail row runs its own UPDATE, so a
                    // product that appears twice in a slip is reduced twice.
                    mycom2.Parameters[0].Value = Convert.ToDecimal(row["数量"].ToString());
                    // The newcbj computed for this line's product.
                    mycom2.Parameters[1].Value = newcbj;
                    // The product number selects the 数量商品 row to update. A product missing from
                    // that table updates no row.
                    mycom2.Parameters[2].Value = row["商品编号"].ToString();
                    conn.Open();
                    mycom2.ExecuteNonQuery();
                    conn.Close();
                }
                // After the refill, the saved index brings the header fields back to the posted
                // slip, which now shows 是否出库 as 是.
                nowPosition = myBind.Position;
                da.Clear();
                adapter.Fill(da, "退货");
                myBind.Position = nowPosition;
                this.View1();
                //已出库的单据不能再改明细
                btnadd1.Enabled = false;
                btnmod1.Enabled = false;
                btndel1.Enabled = false;
                //写系统日志代码
                string sql1 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
                string rz1 = "退货单据出库。时间：";
                rz1 += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
                rz1 += "。操作人员姓名： " + ID;
                SqlCommand sqlcomm1 = new SqlCommand();
                sqlcomm1.CommandText = sql1;
                sqlcomm1.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
                sqlcomm1.Parameters.AddWithValue("@系统日志", rz1);
                sqlcomm1.Connection = conn;
                conn.Open();
                sqlcomm1.ExecuteNonQuery();
                conn.Close();
            }
        }

        //文本框回车移位处理
        private void txt退货单位_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter is marked handled and focus jumps to the remark box, so Enter steps through
            // the header fields instead of doing nothing.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                txt备注.Focus();
            }
            // Passes the key on to the form's own KeyDown handling after the Enter move.
            base.OnKeyDown(e);
        }

        //文本框回车移位处理
        private void txt备注_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                btnsave.Focus();
            }
            // Same pattern as txt退货单位_KeyDown, moving from the remark box to the save button.
            base.OnKeyDown(e);
        }

        //选择退货单据函数
        private void listView1_Click(object sender, System.EventArgs e)
        {
            //要先完成退货单据编辑操作
            if (btnsave1.Enabled)
            {
                // A pending line edit blocks switching slips, so the edit cannot end up on another
                // slip.
                MessageBox.Show("请先完成退货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //退货单据修改切换当前记录时撤销编辑状态
            if (!btnsave.Enabled)
            {
                // Rebinding puts every header text box on the shared 退货 binding manager. The
                // search below then moves that manager until the bound 单据编号 equals the clicked
                // item.
                this.DataBinding();
                // The search starts at row 0 and steps forward one row at a time.
                myBind.Position = 0;
                // listView1 sorts ascending, so an item's index in the list need not match its row
                // index in da. The row is therefore found by comparing numbers, not by index. If
                // nothing matches, the position stays on the last row.
                int i = this.BindingContext[this.da, "退货"].Count;
                // The loop runs at most once per row. A break leaves the manager on the matching
                // row.
                for (int j = 0; j < i; j++)
                {
                    if (this.listView1.SelectedItems[0].Text == this.txt单据编号.Text)    //比对ListView1中退货记录与本操作的退货记录
                    {
                        // The detail title names the selected slip.
                        this.groupBox2.Text = "单据编号：" + this.txt单据编号.Text;    //填写退货单据明细标题
                        break;
                    }
                    myBind.Position = myBind.Position + 1;
                }
                // From here on, adapter3 is tied to the selected slip. Detail refreshes reuse this
                // parameter value.
                adapter3.SelectCommand.Parameters[0].Value = this.txt单据编号.Text;
                // The lines of the newly selected slip replace whatever da3 held before.
                da3.Clear();
                adapter3.Fill(da3, "退货明细");
                this.View2();
                // Line inputs are read-only when a slip is opened. Only add or modify unlocks
                // them.
                this.txt商品编号.Enabled = false;
                this.txt商品名称.Enabled = false;
                this.txt规格型号.Enabled = false;
                this.txt计量单位.Enabled = false;
                this.txt单价.Enabled = false;
                this.txt数量.Enabled = false;
                this.txt金额.Enabled = false;
                this.txt备注1.Enabled = false;
                // Binds the line fields to da3, so they show the slip's first line.
                this.DataBinding1();
                // A posted slip keeps its detail add, modify and delete buttons disabled. A slip
                // with any value other than "是" or "否" leaves the buttons as they were.
                if (this.txt是否出库.Text == "是")
                {
                    btnadd1.Enabled = false;
                    btnmod1.Enabled = false;
                    btndel1.Enabled = false;
                }
                else if (this.txt是否出库.Text == "否")
                {
                    btnadd1.Enabled = true;
                    btnmod1.Enabled = true;
                    btndel1.Enabled = true;
                }
            }
        }

        //增加退货明细函数
        private void btnadd1_Click(object sender, System.EventArgs e)
        {
            // A pending header edit blocks line changes.
            if (btnsave.Enabled)    //如果正在编辑退货单据，则不允许明细数据操作
            {
                MessageBox.Show("请先完成退货单据操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Lines need a slip number, because every line insert is keyed by txt单据编号.
            if (this.txt单据编号.Text == "")   //如果没有选择退货记录，则提示
            {
                MessageBox.Show("请先选择退货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Opens the product picker with this form as f2, the shared connection, and adapter3.
            Form商品选择 dlg1 = new Form商品选择();  //弹出商品选择对话框
            // The picker gets the shared connection, the slip number and adapter3, plus a
            // reference back to this form through f2.
            dlg1.conn = conn;
            dlg1.djbh = this.txt单据编号.Text;
            dlg1.adapter3 = adapter3;
            dlg1.tuihuo = true;
            dlg1.f2 = this;    //实参 退货 窗体;
            // ShowDialog blocks until the picker closes. spxz can be called during that time, so
            // its values are in the fields before the code below runs.
            dlg1.ShowDialog();
            // This runs after the picker closes, whether or not a product was picked. The save
            // button stays disabled unless spxz ran.
            bNewRecord1 = true;    //启动商品选择函数，启动退货明细数据添加
            // Clearing bindings keeps the text spxz wrote but detaches the boxes from da3, so the
            // new line is not written into the selected line's row.
            this.txt商品编号.DataBindings.Clear();    //将退货明细的一些值清空
            this.txt商品名称.DataBindings.Clear();
            this.txt规格型号.DataBindings.Clear();
            this.txt计量单位.DataBindings.Clear();
            this.txt单价.DataBindings.Clear();
            this.txt数量.DataBindings.Clear();
            this.txt金额.DataBindings.Clear();
            this.txt备注1.DataBindings.Clear();
            // Quantity, amount and remark are blanked for the user to fill in. The product fields
            // keep what spxz set.
            this.txt数量.Text = "";
            this.txt金额.Text = "";
            this.txt备注1.Text = "";
        }

        //商品选择函数
        public void spxz()
        {
            // Copies spbh, spmc, ggxh, jldw and cbj into the detail fields, so these must be set
            // before the call. cbj becomes the default unit price, and the form enters detail edit
            // mode.
            this.txt商品编号.Text = spbh;
            // Name, model and unit stay disabled. Only price, quantity and remark can be edited.
            this.txt商品名称.Text = spmc;
            this.txt规格型号.Text = ggxh;
            this.txt计量单位.Text = jldw;
            // The price box is enabled before Focus, because a disabled control cannot take focus.
            this.txt单价.Enabled = true;
            this.txt单价.Text = cbj;
            this.txt单价.Focus();    //变更输入光标
            this.txt单价.SelectAll();    //选中默认文本
            this.txt数量.Enabled = true;
            this.txt备注1.Enabled = true;
            // The three line buttons are locked until the new line is saved or cancelled.
            btnadd1.Enabled = false;
            btnmod1.Enabled = false;
            btndel1.Enabled = false;
            // Enabling save puts the form into line-edit mode, which the slip-side handlers check.
            btnsave1.Enabled = true;
            btncancel1.Enabled = true;
        }

        //删除退货商品函数
        private void btndel1_Click(object sender, System.EventArgs e)
        {
            // A pending header edit blocks line deletion.
            if (btnsave.Enabled)    //如果正在编辑退货单据，则不允许明细数据操作
            {
                MessageBox.Show("请先完成退货单据操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An empty product number means no line is selected.
            if (this.txt商品编号.Text == "")    //如果没有选中退货明细，则提示
            {
                MessageBox.Show("请先选择要删除的商品记录！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Unlike slip deletion there is no confirmation here. Posted slips are kept out only
            // by the disabled line buttons.
            try
            {
                //删除退货明细数据表对应数据
                SqlCommand comm1 = conn.CreateCommand();
                // Detail rows are identified by slip number plus product number. Every row with
                // both values is deleted, not just the clicked one.
                comm1.CommandText = "DELETE FROM 退货明细 WHERE 单据编号=@单据编号 AND 商品编号=@商品编号";
                comm1.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
                comm1.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                comm1.Parameters[0].Value = this.txt单据编号.Text;
                comm1.Parameters[1].Value = this.txt商品编号.Text;
                // The delete runs on its own open and close before the total is recomputed.
                conn.Open();
                comm1.ExecuteNonQuery();
                conn.Close();
                //写系统日志代码
                string sql1 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
                string rz1 = "删除退货单据明细。时间：";
                rz1 += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
                rz1 += "。操作人员姓名： " + ID;
                SqlCommand sqlcomm1 = new SqlCommand();
                sqlcomm1.CommandText = sql1;
                sqlcomm1.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
                sqlcomm1.Parameters.AddWithValue("@系统日志", rz1);
                sqlcomm1.Connection = conn;
                conn.Open();
                sqlcomm1.ExecuteNonQuery();
                conn.Close();
                // Counts the lines still on the slip. This decides whether SUM can be read below.
                SqlCommand comm2 = conn.CreateCommand();
                comm2.CommandText = "SELECT COUNT(*) FROM 退货明细 WHERE 单据编号=@单据编号";
                comm2.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
                comm2.Parameters[0].Value = this.txt单据编号.Text;
                conn.Open();
                int cnt = (int)comm2.ExecuteScalar();
                conn.Close();
                SqlCommand comm3 = conn.CreateCommand();
                // Sums the remaining line amounts to get the new slip total.
                comm3.CommandText = "SELECT SUM(金额) FROM 退货明细 WHERE 单据编号=@单据编号";
                comm3.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
                comm3.Parameters[0].Value = this.txt单据编号.Text;
                conn.Open();
                decimal sumjje;
                // After the delete the slip may have no lines left. SUM would then return NULL, so
                // the count decides, and an empty slip gets a total of 0.
                if (cnt > 0)
                {
                    sumjje = (decimal)comm3.ExecuteScalar();
                }
                else
                {
                    sumjje = 0;
                }
                conn.Close();
                //修改退货数据表对应字段
                string commText2 = " UPDATE 退货 SET ";
                commText2 += " 合计金额=@合计金额 WHERE 单据编号=@单据编号";
                SqlCommand comm4 = new SqlCommand();
                comm4.CommandText = commText2;
                comm4.Parameters.AddWithValue("@合计金额", sumjje.ToString());
                comm4.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
                comm4.Connection = conn;
                conn.Open();
                comm4.ExecuteNonQuery();
                conn.Close();
                //刷新 ListView 2 中退货明细
                adapter3.SelectCommand.Parameters[0].Value = this.txt单据编号.Text;
                da3.Clear();
                adapter3.Fill(da3, "退货明细");
                this.View2();
                //刷新 ListView 1 中退货单据
                nowPosition = myBind.Position;
                da.Clear();
                adapter.Fill(da, "退货");
                myBind.Position = nowPosition;
                this.View1();
            }
            catch
            {
                // Any failure along the way, including after the delete has already run, ends with
                // this one message.
                MessageBox.Show("删除退货商品记录发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }
        }

        //修改退货商品函数
        private void btnmod1_Click(object sender, System.EventArgs e)
        {
            // A pending header edit blocks line modification.
            if (btnsave.Enabled)    //如果正在编辑退货单据，则不允许明细数据操作
            {
                MessageBox.Show("请先完成退货单据操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // A line must be selected through listView2 first.
            if (this.txt商品编号.Text == "")    //如果没有选中退货明细，则提示
            {
                MessageBox.Show("请先选择要修改的商品记录！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //选择修改退货数据时可以修改以下3个字段
            bNewRecord1 = false;
            // Enters line-edit mode. Cancel and save become the only line actions available.
            this.btncancel1.Enabled = true;
            this.btnsave1.Enabled = true;
            this.btnadd1.Enabled = false;
            this.btnmod1.Enabled = false;
            this.btndel1.Enabled = false;
            // Only price, quantity and remark are editable. The UPDATE keys on slip and product
            // number, which stay fixed.
            this.txt单价.Enabled = true;
            this.txt数量.Enabled = true;
            this.txt备注1.Enabled = true;
            //退货明细数据绑定中断
            this.txt单价.DataBindings.Clear();
            this.txt数量.DataBindings.Clear();
            this.txt备注1.DataBindings.Clear();
            // Focus goes to price, the first editable field.
            this.txt单价.Focus();    //变更输入光标
        }

        //保存退货商品修改函数
        private void btnsave1_Click(object sender, System.EventArgs e)
        {
            // flag1 and flag2 record whether price and quantity parsed. srsl and srje keep their
            // values for the amount calculation.
            bool flag1 = false;
            bool flag2 = false;
            decimal srje = 0;
            decimal srsl = 0;
            decimal allje = 0;
            // Add branch. It runs when btnadd1_Click has set bNewRecord1.
            if (bNewRecord1) //退货明细多单数据添加处理
            {
                // A parse failure only clears the flag; the checks below then show the message.
                try
                {
                    // In this method srsl holds the unit price from txt单价 and srje holds the
                    // quantity from txt数量.
                    srsl = Convert.ToDecimal(this.txt单价.Text);
                    flag1 = true;
                }
                catch
                {
                    flag1 = false;
                }
                try
                {
                    srje = Convert.ToDecimal(this.txt数量.Text);
                    flag2 = true;
                }
                catch
                {
                    flag2 = false;
                }
                // Rules for a new line: the price must parse and be zero or more, and the quantity
                // must parse and be above zero. The first failing field gets focus with its text
                // selected.
                if (!flag1)
                {
                    MessageBox.Show("商品单价输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt单价.Focus();    //变更输入光标
                    this.txt单价.SelectAll();    //选中默认文本
                    return;
                }
                else if (srsl < 0)
                {
                    MessageBox.Show("商品单价输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt单价.Focus();    //变更输入光标
                    this.txt单价.SelectAll();    //选中默认文本
                    return;
                }
                else if (!flag2)
                {
                    MessageBox.Show("商品数量输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt数量.Focus();    //变更输入光标
                    this.txt数量.SelectAll();    //选中默认文本
                    return;
                }
                else if (srje <= 0)
                {
                    MessageBox.Show("商品数量输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt数量.Focus();    //变更输入光标
                    this.txt数量.SelectAll();    //选中默认文本
                    return;
                }
                else
                {
                    // The box shows the amount rounded to two places. For example, 2.345 × 3 =
                    // 7.035 shows as "7.04".
                    decimal sum = srje * srsl;
                    this.txt金额.Text = sum.ToString("0.00");
                    //添加退货明细数据的SQL语句
                    string commText1 = "INSERT INTO 退货明细(单据编号,商品编号,商品名称,计量单位,规格型号,单价,数量,金额,是否出库,备注) VALUES (";
                    commText1 = commText1 + "@单据编号, @商品编号, @商品名称, @计量单位, @规格型号, @单价, @数量, @金额, '否', @备注) ";
                    SqlCommand comm1 = new SqlCommand();
                    comm1.CommandText = commText1;
                    comm1.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
                    comm1.Parameters.AddWithValue("@商品编号", this.txt商品编号.Text);
                    comm1.Parameters.AddWithValue("@商品名称", this.txt商品名称.Text);
                    comm1.Parameters.AddWithValue("@计量单位", this.txt计量单位.Text);
                    comm1.Parameters.AddWithValue("@规格型号", this.txt规格型号.Text);
                    // Price and quantity go to the server as the typed text. The server converts
                    // them to the column types.
                    comm1.Parameters.AddWithValue("@单价", this.txt单价.Text);
                    comm1.Parameters.AddWithValue("@数量", this.txt数量.Text);
                    // The stored amount is the unrounded product, 7.035 in the example above,
                    // while price and quantity are sent as the text typed.
                    comm1.Parameters.AddWithValue("@金额", (srje * srsl).ToString());
                    comm1.Parameters.AddWithValue("@备注", this.txt备注1.Text);
                    comm1.Connection = this.conn;
                    conn.Open();
                    comm1.ExecuteNonQuery();
                    conn.Close();
                    //修改退货数据表对应的合计金额
                    SqlCommand comm2 = conn.CreateCommand();
                    comm2.CommandText = "SELECT SUM(金额) FROM 退货明细 WHERE 单据编号=@单据编号";
                    comm2.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
                    comm2.Parameters[0].Value = this.txt单据编号.Text;
                    conn.Open();
                    // The cast is safe to read here because a row was just inserted for this slip,
                    // so SUM has at least one row.
                    allje = (decimal)comm2.ExecuteScalar();    //ExecuteScalar()返回数据集中指定位置的对象
                    conn.Close();
                    string commText2 = " UPDATE 退货 SET ";
                    commText2 += " 合计金额=@合计金额 WHERE 单据编号=@单据编号";
                    SqlCommand comm3 = new SqlCommand();
                    comm3.CommandText = commText2;
                    comm3.Parameters.AddWithValue("@合计金额", allje.ToString());
                    comm3.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
                    comm3.Connection = this.conn;
                    conn.Open();
                    comm3.ExecuteNonQuery();
                    conn.Close();
                    //刷新 ListView 2 中的退货明细列表
                    adapter3.SelectCommand.Parameters[0].Value = this.txt单据编号.Text;
                    da3.Clear();
                    adapter3.Fill(da3, "退货明细");
                    DataBinding1();
                    // Selects the last row of the refilled detail table.
                    myBind1.Position = myBind1.Count - 1;
                    this.View2();
                    //刷新 ListView 1 中的退货单据列表
                    nowPosition = myBind.Position;
                    da.Clear();
                    adapter.Fill(da, "退货");
                    myBind.Position = nowPosition;
                    this.View1();
                    //写系统日志代码
                    string sql1 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
                    string rz1 = "添加退货单据明细。时间：";
                    rz1 += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
                    rz1 += "。操作人员姓名： " + ID;
                    SqlCommand sqlcomm1 = new SqlCommand();
                    sqlcomm1.CommandText = sql1;
                    sqlcomm1.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
                    sqlcomm1.Parameters.AddWithValue("@系统日志", rz1);
                    sqlcomm1.Connection = conn;
                    conn.Open();
                    sqlcomm1.ExecuteNonQuery();
                    conn.Close();
                    //撤销商品退货编辑状态
                    this.btncancel1.Enabled = false;
                    this.btnsave1.Enabled = false;
                    btnsave1.Focus();
                    btnadd1.Enabled = true;
                    btndel1.Enabled = true;
                    btnmod1.Enabled = true;
                    this.txt商品编号.Enabled = false;
                    this.txt商品名称.Enabled = false;
                    this.txt规格型号.Enabled = false;
                    this.txt计量单位.Enabled = false;
                    this.txt单价.Enabled = false;
                    this.txt数量.Enabled = false;
                    this.txt金额.Enabled = false;
                    this.txt备注1.Enabled = false;
                    // Focus ends on the add-line button, ready for the next line.
                    btnadd1.Focus();
                }
            }
            else if (!bNewRecord1)    //退货明细表单数据修改处理
            {
                // Modify branch. It runs after btnmod1_Click, when bNewRecord1 is false.
                try
                {
                    srsl = Convert.ToDecimal(this.txt单价.Text);
                    flag1 = true;
                }
                catch
                {
                    flag1 = false;
                }
                // Quantity is parsed separately, so each field gets its own error message.
                try
                {
                    srje = Convert.ToDecimal(this.txt数量.Text);
                    flag2 = true;
                }
                catch
                {
                    flag2 = false;
                }
                // Rules for a modified line: both price and quantity must parse and be above zero,
                // so a price of zero is refused here though adding accepts it.
                if (!flag1)
                {
                    MessageBox.Show("商品单价输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt单价.Focus();    //变更输入光标
                    this.txt单价.SelectAll();    //选中默认文本
                    return;
                }
                else if (srsl <= 0)
                {
                    MessageBox.Show("商品单价输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt单价.Focus();    //变更输入光标
                    this.txt单价.SelectAll();    //选中默认文本
                    return;
                }
                else if (!flag2)
                {
                    MessageBox.Show("商品数量输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt数量.Focus();    //变更输入光标
                    this.txt数量.SelectAll();    //选中默认文本
                    return;
                }
                else if (srje <= 0)
                {
                    MessageBox.Show("商品数量输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txt数量.Focus();    //变更输入光标
                    this.txt数量.SelectAll();    //选中默认文本
                    return;
                }
                else
                {
                    // The inner try covers the database work. A failure shows one message and
                    // closes the connection if it was left open.
                    try
                    {
                        decimal sum = srje * srsl;
                        this.txt金额.Text = sum.ToString("0.00");
                        //修改退货明细数据表对应行的金额字段
                        string commText1 = " UPDATE 退货明细 SET ";
                        commText1 += " 单价=@单价, 数量=@数量";
                        commText1 += ", 金额=@金额 WHERE 单据编号=@单据编号";
                        commText1 += " AND 商品编号=@商品编号";
                        SqlCommand comm1 = new SqlCommand();
                        comm1.CommandText = commText1;
                        comm1.Parameters.AddWithValue("@单价", this.txt单价.Text);
                        comm1.Parameters.AddWithValue("@数量", this.txt数量.Text);
                        // On modify, the stored amount is the two-decimal text from txt金额, not the
                        // exact product.
                        comm1.Parameters.AddWithValue("@金额", this.txt金额.Text);
                        comm1.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
                        comm1.Parameters.AddWithValue("@商品编号", this.txt商品编号.Text);
                        comm1.Connection = this.conn;
                        conn.Open();
                        comm1.ExecuteNonQuery();
                        conn.Close();
                        // Rebinding reconnects the three fields that were unbound for editing. The
                        // refill below then loads the updated row into them.
                        nowPosition1 = myBind1.Position;
                        DataBinding1();
                        myBind1.Position = nowPosition1;
                        //修改退货数据表对应的合计金额字段
                        SqlCommand comm2 = conn.CreateCommand();
                        comm2.CommandText = "SELECT SUM(金额) FROM 退货明细 WHERE 单据编号=@单据编号";
                        comm2.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
                        comm2.Parameters[0].Value = this.txt单据编号.Text;
                        conn.Open();
                        // The updated row still belongs to this slip, so SUM has at least one row
                        // to add.
                        allje = (decimal)comm2.ExecuteScalar();    //ExecuteScalar()返回数据集中指定位置的对象
                        conn.Close();
                        string commText2 = " UPDATE 退货 SET ";
                        commText2 += " 合计金额=@合计金额 WHERE 单据编号=@单据编号";
                        SqlCommand comm3 = new SqlCommand();
                        comm3.CommandText = commText2;
                        comm3.Parameters.AddWithValue("@合计金额", allje.ToString());
                        comm3.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
                        comm3.Connection = this.conn;
                        conn.Open();
                        comm3.ExecuteNonQuery();
                        conn.Close();
                        //刷新 ListView 2 中的退货明细列表
                        adapter3.SelectCommand.Parameters[0].Value = this.txt单据编号.Text;
                        da3.Clear();
                        adapter3.Fill(da3, "退货明细");
                        this.View2();
                        //刷新 ListView 1 中的退货单据列表
                        nowPosition = myBind.Position;
                        da.Clear();
                        adapter.Fill(da, "退货");
                        myBind.Position = nowPosition;
                        this.View1();
                        //写系统日志代码
                        string sql1 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
                        string rz1 = "修改退货单据明细。时间：";
                        rz1 += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
                        rz1 += "。操作人员姓名： " + ID;
                        SqlCommand sqlcomm1 = new SqlCommand();
                        sqlcomm1.CommandText = sql1;
                        sqlcomm1.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
                        sqlcomm1.Parameters.AddWithValue("@系统日志", rz1);
                        sqlcomm1.Connection = conn;
                        conn.Open();
                        sqlcomm1.ExecuteNonQuery();
                        conn.Close();
                        //撤销商品退货编辑状态
                        this.btncancel1.Enabled = false;
                        this.btnsave1.Enabled = false;
                        btnadd1.Enabled = true;
                        btndel1.Enabled = true;
                        btnmod1.Enabled = true;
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
                        // The connection is closed only when it was left open by a failed command.
                        MessageBox.Show("修改退货商品发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (conn.State == System.Data.ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
        }

        //取消退货商品添加或修改函数
        private void btncancel1_Click(object sender, System.EventArgs e)
        {
            // In modify mode, rebinding restores the stored values. In add mode the fields were
            // unbound by btnadd1_Click, so they are simply blanked.
            if (!bNewRecord1)
            {
                // Leaves line-edit mode and locks every line input, after restoring the saved
                // values.
                this.btncancel1.Enabled = false;
                this.btnsave1.Enabled = false;
                btnadd1.Enabled = true;
                btnmod1.Enabled = true;
                btndel1.Enabled = true;
                nowPosition1 = myBind1.Position;
                DataBinding1();
                myBind1.Position = nowPosition1;
                this.txt商品编号.Enabled = false;
                this.txt商品名称.Enabled = false;
                this.txt规格型号.Enabled = false;
                this.txt计量单位.Enabled = false;
                this.txt单价.Enabled = false;
                this.txt数量.Enabled = false;
                this.txt金额.Enabled = false;
                this.txt备注1.Enabled = false;
            }
            else if (bNewRecord1)
            {
                // In add mode the boxes stay unbound after blanking. The next listView2 click or
                // refresh calls DataBinding1 to reattach them.
                this.btncancel1.Enabled = false;
                this.btnsave1.Enabled = false;
                btnadd1.Enabled = true;
                btnmod1.Enabled = true;
                btndel1.Enabled = true;
                this.txt商品编号.Enabled = false;
                this.txt商品名称.Enabled = false;
                this.txt规格型号.Enabled = false;
                this.txt计量单位.Enabled = false;
                this.txt单价.Enabled = false;
                this.txt数量.Enabled = false;
                this.txt金额.Enabled = false;
                this.txt备注1.Enabled = false;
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

        //选择退货明细函数
        private void listView2_Click(object sender, System.EventArgs e)
        {
            // Only runs when no line edit is pending, so a click cannot move the bound row under
            // an edit.
            if (!btnsave1.Enabled)    //退货明细删除和修改切换当前记录时撤销修改状态
            {
                // Same lookup as for slips, matching on 商品编号. With duplicate products in one slip,
                // the first matching row is chosen.
                this.DataBinding1();
                // The search starts at row 0 and steps forward until the bound product number
                // matches the clicked item.
                myBind1.Position = 0;
                int i = this.BindingContext[this.da3, "退货明细"].Count;
                for (int j = 0; j < i; j++)
                {
                    if (this.listView2.SelectedItems[0].Text == this.txt商品编号.Text)    //比对ListView2中退货明细记录与本操作的退货明细记录
                    {
                        break;
                    }
                    myBind1.Position = myBind1.Position + 1;
                }
                this.txt单价.Focus();
            }
        }

        //文本框回车移位处理
        private void txt单价_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter moves through the line fields in the order price, quantity, remark, save.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                txt数量.Focus();
                txt数量.SelectAll();
            }
            base.OnKeyDown(e);
        }

        //文本框回车移位处理
        private void txt数量_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the quantity box moves on to remark and refreshes the amount preview.
                e.Handled = true;
                txt备注1.Focus();
                try
                {
                    // Preview only, shown unrounded. Saving recomputes the amount from the same
                    // two boxes.
                    decimal sum = Convert.ToDecimal(this.txt单价.Text) * Convert.ToDecimal(this.txt数量.Text);
                    this.txt金额.Text = sum.ToString();
                }
                catch
                {
                    // If price or quantity does not parse, focus goes back to the quantity box.
                    MessageBox.Show("商品单价或数量输入不合法！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txt数量.Focus();
                }
            }
            base.OnKeyDown(e);
        }

        //文本框回车移位处理
        private void txt备注1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter in the remark box moves focus to the line save button.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                btnsave1.Focus();
            }
            base.OnKeyDown(e);
        }

        //打印退货单据函数
        private void btnprint_Click(object sender, System.EventArgs e)
        {
            // Counts the selected slip's lines. A slip with no lines cannot be printed.
            SqlCommand mycom = conn.CreateCommand();
            mycom.CommandText = "SELECT COUNT(*) FROM 退货明细 WHERE 单据编号=@单据编号";
            mycom.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
            mycom.Parameters[0].Value = txt单据编号.Text;
            conn.Open();
            // The count is taken before the edit-state and selection checks. An empty slip number
            // yields some count but is stopped by the selection check first.
            int cnt1 = (int)mycom.ExecuteScalar();
            conn.Close();
            // Checks run in order: no header edit, no line edit, a slip selected, at least one
            // line.
            if (btnsave.Enabled)    //如果还没完成退货信息添加或修改，则不允许打印
            {
                MessageBox.Show("请先完成退货单据操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (btnsave1.Enabled)    //如果还没完成退货明细的添加或修改，则不允许打印
            {
                MessageBox.Show("请先完成退货单据明细操作！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (this.txt单据编号.Text == "")    //如果没选中记录，则提示
            {
                MessageBox.Show("请先选择要打印的退货单据！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (cnt1 == 0)
            {
                MessageBox.Show("这是一份空白单据，无法打印！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            //写系统日志代码
            string sql1 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志)";
            string rz1 = "打印退货单据。时间：";
            rz1 += System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString();
            rz1 += "。操作人员姓名： " + ID;
            SqlCommand sqlcomm1 = new SqlCommand();
            sqlcomm1.CommandText = sql1;
            sqlcomm1.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
            sqlcomm1.Parameters.AddWithValue("@系统日志", rz1);
            sqlcomm1.Connection = conn;
            conn.Open();
            sqlcomm1.ExecuteNonQuery();
            conn.Close();
            // The log row is written before the report opens, so a print is logged even if the
            // report dialog is closed without printing. The report gets adapter3, set to this slip.
            Form报表退货单据 dlg = new Form报表退货单据();
            // The report dialog gets the shared connection, the line adapter with its parameter
            // set, the slip number and the company name.
            dlg.conn = conn;
            // The parameter is set here as well, so the report reads the lines of the slip shown
            // even if adapter3 was last used for another slip.
            adapter3.SelectCommand.Parameters[0].Value = txt单据编号.Text;
            dlg.adapter = adapter3;
            dlg.djbh = txt单据编号.Text;
            dlg.gsmc = gsmc;    //公司名称
            dlg.ShowDialog();
        }

        /// <summary>
        /// Runs on every activation of the form, including each return from the picker or report
        /// dialog.
        /// </summary>
        private void Form退货_Activated(object sender, System.EventArgs e)
        {
            // Each time the form is activated, focus goes to the quantity box.
            this.txt数量.Focus();
        }

        //窗体自适应大小变化函数
        private void Form退货_Resize(object sender, System.EventArgs e)
        {
            // Both group boxes keep a 30-pixel left margin.
            this.groupBox1.Left = 30;
            this.groupBox1.Top = 30;
            // The header box takes half the form height minus 70, and the detail box sits 30
            // pixels below it with half the height minus 40.
            this.groupBox1.Height = this.Height / 2 - 70;
            // Width minus 60 leaves 30 pixels on each side.
            this.groupBox1.Width = this.Width - 60;
            this.groupBox2.Left = 30;
            // The detail box starts 30 pixels below the bottom of the header box.
            this.groupBox2.Top = this.groupBox1.Top + this.groupBox1.Height + 30;
            this.groupBox2.Height = this.Height / 2 - 40;
            this.groupBox2.Width = this.Width - 60;
            // A zero width, such as when the form is minimized, is skipped. Otherwise every column
            // would shrink to zero and tempwidth would become 0.
            if (this.listView1.Width != 0)
            {
                // Columns scale by the new width over the previous width. For example, a list
                // going from 480 to 720 gives a factor of 1.5, so a 110-pixel column becomes 165.
                // listView2 uses listView1's factor.
                decimal blength = Convert.ToDecimal(this.listView1.Width) / Convert.ToDecimal(this.tempwidth);
                this.listView1.Columns[0].Width = Convert.ToInt32(this.listView1.Columns[0].Width * blength);
                this.listView1.Columns[1].Width = Convert.ToInt32(this.listView1.Columns[1].Width * blength);
                this.listView1.Columns[2].Width = Convert.ToInt32(this.listView1.Columns[2].Width * blength);
                this.listView1.Columns[3].Width = Convert.ToInt32(this.listView1.Columns[3].Width * blength);
                this.listView1.Columns[4].Width = Convert.ToInt32(this.listView1.Columns[4].Width * blength);
                this.listView1.Columns[5].Width = Convert.ToInt32(this.listView1.Columns[5].Width * blength);
                this.listView1.Columns[6].Width = Convert.ToInt32(this.listView1.Columns[6].Width * blength);
                this.listView2.Columns[0].Width = Convert.ToInt32(this.listView2.Columns[0].Width * blength);
                this.listView2.Columns[1].Width = Convert.ToInt32(this.listView2.Columns[1].Width * blength);
                this.listView2.Columns[2].Width = Convert.ToInt32(this.listView2.Columns[2].Width * blength);
                this.listView2.Columns[3].Width = Convert.ToInt32(this.listView2.Columns[3].Width * blength);
                this.listView2.Columns[4].Width = Convert.ToInt32(this.listView2.Columns[4].Width * blength);
                this.listView2.Columns[5].Width = Convert.ToInt32(this.listView2.Columns[5].Width * blength);
                this.listView2.Columns[6].Width = Convert.ToInt32(this.listView2.Columns[6].Width * blength);
                this.listView2.Columns[7].Width = Convert.ToInt32(this.listView2.Columns[7].Width * blength);
                // Stores the width this resize scaled to, for the next ratio. Each scaling rounds
                // to whole pixels, so repeated resizes can drift slightly.
                tempwidth = this.listView1.Width;
            }
        }
	}
}
