/*
 * Lists department return slips (退还) dated between two picked days, shows the lines (退还明细) of a
 * clicked slip, and can cancel a slip that is in effect. Load opens `conn` and builds the
 * date-range adapter and the per-slip adapter, so the caller must assign `conn` before the form
 * loads. Either date picker re-runs the range query into `da`. A list click copies the slip's
 * fields into the read-only text boxes, loads its lines into `da1` and enables cancelling.
 * Cancelling sets both tables' 是否生效 to 否, moves each line's 数量 back into the department's stock
 * column, reloads the list and adds a 系统日志 row.
 */
namespace 会员管理系统
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class Form部门退还信息浏览 : Form
    {
        private GroupBox groupBox3;
        private DateTimePicker dateTimePicker1;
        private Label label1;
        private Label label2;
        private DateTimePicker dateTimePicker2;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private Button btnquit;
        private TextBox txt单据编号;
        private Label label3;
        private Label label4;
        private Label label5;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private TextBox txt合计金额;
        private Label label6;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private TextBox txt是否生效;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private GroupBox groupBox2;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ColumnHeader columnHeader15;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private GroupBox groupBox1;
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// `da` holds the 退还 table filled by `adapter`. `da1` holds the 退还明细 rows of the slip that
        /// was last clicked.
        /// </summary>
        private DataSet da;
        private DataSet da1;
        private TextBox txt部门名称;
        private Button btncancel;
        /// <summary>
        /// This form never assigns `conn`. Each handler opens it just around its own statements and
        /// closes it afterwards.
        /// </summary>
        public SqlConnection conn;
        /// <summary>
        /// Created in Load. Select parameter 0 is the start day and parameter 1 is the end day, and
        /// the picker handlers set them by index.
        /// </summary>
        public SqlDataAdapter adapter;
        public SqlDataAdapter adapter1;
        /// <summary>
        /// Read only as the operator name written into the 系统日志 text.
        /// </summary>
        public string ID;
        private System.ComponentModel.Container components = null;

        public Form部门退还信息浏览()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(typeof(Form部门退还信息浏览));
            this.groupBox3 = new GroupBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dateTimePicker2 = new DateTimePicker();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.btnquit = new Button();
            this.btncancel = new Button();
            this.txt单据编号 = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txt部门名称 = new TextBox();
            this.label5 = new Label();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.txt合计金额 = new TextBox();
            this.label6 = new Label();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.txt是否生效 = new TextBox();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new GroupBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader15 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.da = new DataSet();
            this.da1 = new DataSet();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.da.BeginInit();
            this.da1.BeginInit();
            base.SuspendLayout();
            this.groupBox3.Controls.Add(this.dateTimePicker1);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.dateTimePicker2);
            this.groupBox3.Location = new Point(0x240, 0x12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0xd0, 0x68);
            this.groupBox3.TabIndex = 0x3a;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "日期选择";
            this.dateTimePicker1.Location = new Point(0x53, 0x18);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(0x71, 0x15);
            this.dateTimePicker1.TabIndex = 8;
            this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
            this.label1.Location = new Point(12, 0x1d);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x43, 0x10);
            this.label1.TabIndex = 6;
            this.label1.Text = "启始日期：";
            this.label2.Location = new Point(12, 0x45);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x43, 0x10);
            this.label2.TabIndex = 5;
            this.label2.Text = "截止日期：";
            this.dateTimePicker2.Location = new Point(0x54, 0x40);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new Size(0x71, 0x15);
            this.dateTimePicker2.TabIndex = 7;
            this.dateTimePicker2.ValueChanged += new EventHandler(this.dateTimePicker2_ValueChanged);
            this.columnHeader5.Text = "制单人";
            this.columnHeader5.Width = 80;
            this.columnHeader4.Text = "合计金额";
            this.columnHeader7.Text = "备注";
            this.columnHeader7.Width = 0x24;
            this.columnHeader6.Text = "是否出库";
            this.btnquit.DialogResult = DialogResult.Cancel;
            this.btnquit.FlatStyle = FlatStyle.Flat;
            this.btnquit.Image = (Image) manager.GetObject("btnquit.Image");
            this.btnquit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnquit.Location = new Point(0x26a, 0x170);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new Size(0x5e, 0x24);
            this.btnquit.TabIndex = 0x44;
            this.btnquit.Text = "退    出 &Q";
            this.btnquit.TextAlign = ContentAlignment.MiddleRight;
            this.btnquit.Click += new EventHandler(this.btnquit_Click);
            this.btncancel.Enabled = false;
            this.btncancel.FlatStyle = FlatStyle.Flat;
            this.btncancel.Image = (Image) manager.GetObject("btncancel.Image");
            this.btncancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btncancel.Location = new Point(0x26a, 320);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new Size(0x5e, 0x24);
            this.btncancel.TabIndex = 0x43;
            this.btncancel.Text = "单据取消 &C";
            this.btncancel.TextAlign = ContentAlignment.MiddleRight;
            this.btncancel.Click += new EventHandler(this.btncancel_Click);
            this.txt单据编号.BorderStyle = BorderStyle.FixedSingle;
            this.txt单据编号.Enabled = false;
            this.txt单据编号.Location = new Point(650, 0xa4);
            this.txt单据编号.Name = "txt单据编号";
            this.txt单据编号.Size = new Size(0x80, 0x15);
            this.txt单据编号.TabIndex = 0x41;
            this.txt单据编号.Text = "";
            this.label3.Location = new Point(0x242, 0xa8);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x44, 0x10);
            this.label3.TabIndex = 0x3e;
            this.label3.Text = "单据编号：";
            this.label4.Location = new Point(0x242, 0xc8);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x44, 0x10);
            this.label4.TabIndex = 0x3b;
            this.label4.Text = "部门名称：";
            this.txt部门名称.BorderStyle = BorderStyle.FixedSingle;
            this.txt部门名称.Enabled = false;
            this.txt部门名称.Location = new Point(650, 0xc5);
            this.txt部门名称.Name = "txt部门名称";
            this.txt部门名称.Size = new Size(0x80, 0x15);
            this.txt部门名称.TabIndex = 0x42;
            this.txt部门名称.Text = "";
            this.label5.Location = new Point(0x242, 0xe8);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x44, 0x10);
            this.label5.TabIndex = 60;
            this.label5.Text = "合计金额：";
            this.columnHeader2.Text = "退还日期";
            this.columnHeader2.Width = 80;
            this.columnHeader9.Text = "商品名称";
            this.columnHeader9.Width = 80;
            this.txt合计金额.BorderStyle = BorderStyle.FixedSingle;
            this.txt合计金额.Enabled = false;
            this.txt合计金额.Location = new Point(650, 0xe4);
            this.txt合计金额.Name = "txt合计金额";
            this.txt合计金额.Size = new Size(0x80, 0x15);
            this.txt合计金额.TabIndex = 0x40;
            this.txt合计金额.Text = "";
            this.label6.Location = new Point(0x242, 0x108);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x44, 0x10);
            this.label6.TabIndex = 0x3d;
            this.label6.Text = "是否生效：";
            this.columnHeader10.Text = "计量单位";
            this.txt是否生效.BorderStyle = BorderStyle.FixedSingle;
            this.txt是否生效.Enabled = false;
            this.txt是否生效.Location = new Point(650, 0x102);
            this.txt是否生效.Name = "txt是否生效";
            this.txt是否生效.Size = new Size(0x80, 0x15);
            this.txt是否生效.TabIndex = 0x3f;
            this.txt是否生效.Text = "";
            this.columnHeader8.Text = "商品编号";
            this.columnHeader8.Width = 80;
            this.groupBox2.Controls.Add(this.listView2);
            this.groupBox2.Location = new Point(8, 0xe2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(560, 240);
            this.groupBox2.TabIndex = 0x39;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "单据明细";
            this.listView2.BackColor = SystemColors.Info;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader8, this.columnHeader9, this.columnHeader10, this.columnHeader11, this.columnHeader12, this.columnHeader13, this.columnHeader14, this.columnHeader15 });
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.Location = new Point(0x10, 0x19);
            this.listView2.Name = "listView2";
            this.listView2.Size = new Size(530, 0xcb);
            this.listView2.TabIndex = 0x33;
            this.listView2.View = View.Details;
            this.columnHeader11.Text = "规格型号";
            this.columnHeader12.Text = "单价";
            this.columnHeader12.Width = 50;
            this.columnHeader13.Text = "数量";
            this.columnHeader14.Text = "金额";
            this.columnHeader15.Text = "备注";
            this.columnHeader15.Width = 0x4c;
            this.columnHeader1.Text = "单据编号";
            this.columnHeader1.Width = 110;
            this.columnHeader3.Text = "退还部门";
            this.columnHeader3.Width = 100;
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Location = new Point(8, 0x12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(560, 200);
            this.groupBox1.TabIndex = 0x38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "部门退还单据";
            this.listView1.BackColor = SystemColors.Info;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7 });
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new Point(0x10, 0x18);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(530, 0xa5);
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 0x23;
            this.listView1.View = View.Details;
            this.listView1.Click += new EventHandler(this.listView1_Click);
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new CultureInfo("zh-CN");
            this.da1.DataSetName = "NewDataSet";
            this.da1.Locale = new CultureInfo("zh-CN");
            base.AutoScaleBaseSize = new Size(6, 14);
            base.CancelButton = this.btnquit;
            base.ClientSize = new Size(0x318, 0x1e5);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.btnquit);
            base.Controls.Add(this.btncancel);
            base.Controls.Add(this.txt单据编号);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.txt部门名称);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.txt合计金额);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.txt是否生效);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form部门退还信息浏览";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "部门退还信息浏览";
            base.Load += new EventHandler(this.Form部门退还信息浏览_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.da.EndInit();
            this.da1.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs three checks in turn: a slip must be selected, it must not already be 否, and the
        /// user must confirm. It then updates the header and lines, reverses stock line by line,
        /// refreshes the list and logs the cancel.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            // Only listView1_Click fills this disabled box, so an empty value means no slip has
            // been clicked yet.
            if (this.txt单据编号.Text == "")
            {
                MessageBox.Show("请选择单据！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (this.txt是否生效.Text == "否")
            {
                // Only the exact text 否 is refused here. Any other value goes on to the confirm
                // box.
                MessageBox.Show("该单据没有生效！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (MessageBox.Show("你的确要将退还单据" + this.txt单据编号.Text + "取消吗？", "信息提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // The department name is used as a column name of 数量商品. Doubling ] keeps it inside
                // the bracketed identifier; for example a name of a]b becomes [a]]b].
                string text = this.txt部门名称.Text.Replace("]", "]]");
                SqlCommand command = this.conn.CreateCommand();
                // Reverses one return line: it takes the quantity off 数量 and puts it back in the
                // department's column. It runs once per detail row, so two rows for the same 商品编号
                // both apply; rows of 3 and 2 move 5 in total.
                command.CommandText = "UPDATE 数量商品 SET 数量=数量-@数量,[" + text + "]=[" + text + "]+@数量 WHERE 商品编号=@商品编号";
                // The loop sets these parameters by index (0 = 数量, 1 = 商品编号), so they must stay in
                // this order.
                command.Parameters.Add(new SqlParameter("@数量", SqlDbType.Decimal, 9, "数量"));
                command.Parameters.Add(new SqlParameter("@商品编号", SqlDbType.VarChar, 10, "商品编号"));
                string str2 = " UPDATE 退还 SET ";
                str2 = (str2 + " 是否生效='") + "否' WHERE 单据编号=@单据编号";
                string str3 = " UPDATE 退还明细 SET ";
                str3 = (str3 + " 是否生效='") + "否' WHERE 单据编号=@单据编号";
                SqlCommand command2 = this.conn.CreateCommand();
                // One command carries the same @单据编号 for both statements. The header is updated
                // first, then its lines.
                command2.Parameters.AddWithValue("@单据编号", this.txt单据编号.Text);
                command2.CommandText = str2;
                this.conn.Open();
                command2.ExecuteNonQuery();
                this.conn.Close();
                command2.CommandText = str3;
                this.conn.Open();
                command2.ExecuteNonQuery();
                this.conn.Close();
                // Setting the box at once means a second cancel click hits the 否 check without the
                // slip being selected again.
                this.txt是否生效.Text = "否";
                // `adapter1` still holds the 单据编号 set by the last list click, which is the value
                // in txt单据编号, so this reloads that slip's lines.
                this.da1.Clear();
                this.adapter1.Fill(this.da1, "退还明细");
                DataTable table = this.da1.Tables["退还明细"];
                foreach (DataRow row in table.Rows)
                {
                    // The quantity passes through its string form, for example "3.00" becomes
                    // 3.00m.
                    command.Parameters[0].Value = Convert.ToDecimal(row["数量"].ToString());
                    command.Parameters[1].Value = row["商品编号"].ToString();
                    this.conn.Open();
                    command.ExecuteNonQuery();
                    this.conn.Close();
                }
                // The list is reloaded with the date parameters left from Load or the last picker
                // change, so the cancelled slip now shows 否.
                this.da.Clear();
                this.adapter.Fill(this.da, "退还");
                this.listView1.Items.Clear();
                this.listView1.BeginUpdate();
                DataTable table2 = this.da.Tables["退还"];
                foreach (DataRow row2 in table2.Rows)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = row2["单据编号"].ToString();
                    item.SubItems.Add(Convert.ToDateTime(row2["退还日期"].ToString()).ToShortDateString());
                    item.SubItems.Add(row2["退还部门"].ToString());
                    item.SubItems.Add(row2["合计金额"].ToString());
                    item.SubItems.Add(row2["制单人"].ToString());
                    item.SubItems.Add(row2["是否生效"].ToString());
                    item.SubItems.Add(row2["备注"].ToString());
                    this.listView1.Items.Add(item);
                }
                this.listView1.EndUpdate();
                // The log text joins the long date and long time directly, then the operator ID.
                string str4 = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) ";
                string str5 = (("取消部门退还单据。时间：" + DateTime.Now.ToLongDateString()) + DateTime.Now.ToLongTimeString()) + "。操作人员姓名： " + this.ID;
                SqlCommand command3 = new SqlCommand();
                command3.CommandText = str4;
                // Only the date part is stored, rendered as a string in the current culture at
                // midnight.
                command3.Parameters.AddWithValue("@时间", DateTime.Now.Date.ToString());
                command3.Parameters.AddWithValue("@系统日志", str5);
                command3.Connection = this.conn;
                this.conn.Open();
                command3.ExecuteNonQuery();
                this.conn.Close();
            }
        }

        /// <summary>
        /// This button is also the form's CancelButton, so pressing Esc runs the same close.
        /// </summary>
        private void btnquit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Both pickers are read whichever one changed. `.Date` drops the time, so BETWEEN compares
        /// from the start day at 00:00 to the end day at 00:00. A 退还日期 on the end day at 10:00, for
        /// example, is outside the range.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // The parameters are set by index in Load's add order: 0 is @日期1 and 1 is @日期2.
            this.adapter.SelectCommand.Parameters[0].Value = this.dateTimePicker1.Value.Date;
            this.adapter.SelectCommand.Parameters[1].Value = this.dateTimePicker2.Value.Date;
            this.da.Clear();
            this.adapter.Fill(this.da, "退还");
            this.conn.Close();
            this.listView1.Items.Clear();
            this.listView1.BeginUpdate();
            DataTable table = this.da.Tables["退还"];
            foreach (DataRow row in table.Rows)
            {
                ListViewItem item = new ListViewItem();
                item.Text = row["单据编号"].ToString();
                item.SubItems.Add(Convert.ToDateTime(row["退还日期"].ToString()).ToShortDateString());
                item.SubItems.Add(row["退还部门"].ToString());
                item.SubItems.Add(row["合计金额"].ToString());
                item.SubItems.Add(row["制单人"].ToString());
                item.SubItems.Add(row["是否生效"].ToString());
                item.SubItems.Add(row["备注"].ToString());
                this.listView1.Items.Add(item);
            }
            this.listView1.EndUpdate();
        }

        /// <summary>
        /// Does the same as dateTimePicker1_ValueChanged, so changing either bound gives the same
        /// query.
        /// </summary>
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            this.adapter.SelectCommand.Parameters[0].Value = this.dateTimePicker1.Value.Date;
            this.adapter.SelectCommand.Parameters[1].Value = this.dateTimePicker2.Value.Date;
            this.da.Clear();
            this.adapter.Fill(this.da, "退还");
            this.conn.Close();
            this.listView1.Items.Clear();
            this.listView1.BeginUpdate();
            DataTable table = this.da.Tables["退还"];
            foreach (DataRow row in table.Rows)
            {
                ListViewItem item = new ListViewItem();
                item.Text = row["单据编号"].ToString();
                item.SubItems.Add(Convert.ToDateTime(row["退还日期"].ToString()).ToShortDateString());
                item.SubItems.Add(row["退还部门"].ToString());
                item.SubItems.Add(row["合计金额"].ToString());
                item.SubItems.Add(row["制单人"].ToString());
                item.SubItems.Add(row["是否生效"].ToString());
                item.SubItems.Add(row["备注"].ToString());
                this.listView1.Items.Add(item);
            }
            this.listView1.EndUpdate();
        }

        private void Form部门退还信息浏览_Load(object sender, EventArgs e)
        {
            // `conn` is opened before Fill, and Fill leaves an already open connection open, so it
            // is closed explicitly after the fill.
            this.conn.Open();
            this.adapter = new SqlDataAdapter("SELECT * FROM 退还 WHERE 退还日期 BETWEEN @日期1 AND @日期2", this.conn);
            this.adapter.SelectCommand.Parameters.Add(new SqlParameter("@日期1", SqlDbType.DateTime, 8, "退还日期"));
            this.adapter.SelectCommand.Parameters.Add(new SqlParameter("@日期2", SqlDbType.DateTime, 8, "退还日期"));
            // At first load both pickers hold the current day by default, so only slips dated that
            // day at 00:00 match.
            this.adapter.SelectCommand.Parameters[0].Value = this.dateTimePicker1.Value.Date;
            this.adapter.SelectCommand.Parameters[1].Value = this.dateTimePicker2.Value.Date;
            this.da.Clear();
            this.adapter.Fill(this.da, "退还");
            this.conn.Close();
            DataTable table = this.da.Tables["退还"];
            foreach (DataRow row in table.Rows)
            {
                ListViewItem item = new ListViewItem();
                // The column order here (0 单据编号, 2 退还部门, 3 合计金额, 5 是否生效) is the order
                // listView1_Click reads by index.
                item.Text = row["单据编号"].ToString();
                item.SubItems.Add(Convert.ToDateTime(row["退还日期"].ToString()).ToShortDateString());
                item.SubItems.Add(row["退还部门"].ToString());
                item.SubItems.Add(row["合计金额"].ToString());
                item.SubItems.Add(row["制单人"].ToString());
                item.SubItems.Add(row["是否生效"].ToString());
                item.SubItems.Add(row["备注"].ToString());
                this.listView1.Items.Add(item);
            }
            // This adapter is built without a parameter value. listView1_Click supplies the slip
            // number before each fill.
            this.adapter1 = new SqlDataAdapter("SELECT * FROM 退还明细  WHERE 单据编号=@单据编号", this.conn);
            this.adapter1.SelectCommand.Parameters.Add(new SqlParameter("@单据编号", SqlDbType.VarChar, 15, "单据编号"));
        }

        /// <summary>
        /// Copies the selected row's sub-items 2, 3 and 5 into the text boxes, then loads that
        /// slip's lines. The number stored in `adapter1` here is reused later by btncancel_Click.
        /// </summary>
        private void listView1_Click(object sender, EventArgs e)
        {
            this.txt单据编号.Text = this.listView1.SelectedItems[0].Text;
            this.txt部门名称.Text = this.listView1.SelectedItems[0].SubItems[2].Text;
            this.txt合计金额.Text = this.listView1.SelectedItems[0].SubItems[3].Text;
            this.txt是否生效.Text = this.listView1.SelectedItems[0].SubItems[5].Text;
            // The lines panel title shows which slip's lines are listed.
            this.groupBox2.Text = "单据编号：" + this.txt单据编号.Text;
            this.adapter1.SelectCommand.Parameters[0].Value = this.txt单据编号.Text;
            this.da1.Clear();
            this.adapter1.Fill(this.da1, "退还明细");
            this.listView2.Items.Clear();
            DataTable table = this.da1.Tables["退还明细"];
            this.listView2.BeginUpdate();
            foreach (DataRow row in table.Rows)
            {
                ListViewItem item = new ListViewItem();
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
            // The cancel button starts disabled and is enabled here. Nothing in this form disables
            // it again.
            this.btncancel.Enabled = true;
        }
    }
}
