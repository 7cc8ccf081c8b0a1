/*
 * Lists charge slips from 客户明细, filtered by settlement status and a 开始时间 date range, and shows the
 * row count and 金额 total in the grid caption. It can also mark the chosen slip as settled. Load
 * builds one SqlDataAdapter with three positional parameters. btnfind_Click sets their values and
 * fills the grid, btncheck_Click refills with whatever values they still hold after its UPDATE,
 * and btnprint_Click hands the same adapter to the report dialog. Each query, settlement and print
 * adds a row to 系统日志 with the operator in ID. Each handler opens the shared connection around each
 * command and closes it right after.
 */
namespace 会员管理系统
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Screen for settling charge slips in 客户明细. The caller must set conn before showing it,
    /// because Load builds the adapter on it. gsmc is only passed on to the report.
    /// </summary>
    public class Form客户记帐管理 : Form
    {
        private Button btncheck;
        private Button btnfind;
        private Button btnprint;
        private Button button2;
        private ComboBox comboBox1;
        /// <summary>
        /// Handlers open this just before each command and close it right after. SqlConnection.Open
        /// throws if the connection is already open, so it must be closed whenever a button is
        /// clicked.
        /// </summary>
        public SqlConnection conn;
        private IContainer components = null;
        /// <summary>
        /// Holds the single table 客户明细 that the grid binds to. It is cleared and refilled on every
        /// query and every settlement.
        /// </summary>
        private DataSet da;
        private DataGrid dataGrid1;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private GroupBox groupBox1;
        public string gsmc;
        /// <summary>
        /// Operator name that goes into every 系统日志 row written by this form.
        /// </summary>
        public string ID;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        /// <summary>
        /// Created in Load and shared. btnfind_Click writes its parameter values, btncheck_Click
        /// refills with them, and the report form receives this same object.
        /// </summary>
        public SqlDataAdapter adapter;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;

        public Form客户记帐管理()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Settles the slip whose number is in textBox1. It stops if no slip is chosen or the shown
        /// status is already 是. Otherwise it asks for confirmation, updates that row, refills the
        /// grid and logs. Cancelling the confirmation changes nothing.
        /// </summary>
        private void btncheck_Click(object sender, EventArgs e)
        {
            if (this.textBox1.Text == "")
            {
                MessageBox.Show("请在表中选择单据！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (this.textBox4.Text == "是")
            {
                MessageBox.Show("该单据已经结算！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (MessageBox.Show("确实该操作吗？", "操作确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                // One UPDATE sets both 是否结算 and 结算时间. Only the slip number is passed as a
                // parameter.
                string cmdText = " UPDATE 客户明细 SET ";
                cmdText = cmdText + " 是否结算='";
                cmdText = cmdText + "是', 结算时间='";
                // 结算时间 gets today's date with no time part.
                cmdText = cmdText + DateTime.Now.Date + "'WHERE 单据编号=@单据编号";
                // The command is created from conn, so it is already bound to the connection
                // opened below.
                SqlCommand command = this.conn.CreateCommand();
                command.Parameters.AddWithValue("@单据编号", this.textBox1.Text);
                this.conn.Open();
                command.CommandText = cmdText;
                command.ExecuteNonQuery();
                this.conn.Close();
                // Refills using the filter values left in the select command by the last query, so
                // the settled row shows its new status.
                this.dataGrid1.DataSource = null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                this.da.Clear();
                this.adapter.Fill(this.da, "客户明细");
                this.dataGrid1.DataSource = this.da.Tables["客户明细"];
                // Marks the shown slip as settled so a second click is stopped by the check above
                // without reselecting.
                this.textBox4.Text = "是";
                // 时间 receives only the date. The message text carries the full long date and time
                // of the action.
                string str2 = "INSERT INTO 系统日志(时间,系统日志) VALUES ('";
                str2 = str2 + DateTime.Now.Date + "', '";
                // The SQL closes the literal and appends @操作人员, so the operator name goes in as a
                // parameter. A null ID is logged as empty.
                str2 = str2 + "客户记帐结算。时间：" + DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString() + "。操作人员姓名： ' + @操作人员) ";
                SqlCommand command2 = new SqlCommand();
                command2.CommandText = str2;
                command2.Parameters.AddWithValue("@操作人员", this.ID ?? "");
                command2.Connection = this.conn;
                this.conn.Open();
                command2.ExecuteNonQuery();
                this.conn.Close();
            }
        }

        /// <summary>
        /// Checks the date range, sets the three filter values, refills the grid, updates the
        /// caption totals, enables printing and writes a log row.
        /// </summary>
        private void btnfind_Click(object sender, EventArgs e)
        {
            // Compares the full picker values, including time of day, while the query below uses
            // only their dates.
            int num = DateTime.Compare(this.dateTimePicker1.Value, this.dateTimePicker2.Value);
            if (num > 0)
            {
                MessageBox.Show("启始日期不得大于截止日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // comboBox1 is a DropDownList whose items are exactly these three texts. Load
                // selects "所有".
                if (this.comboBox1.Text == "所有")
                {
                    // With LIKE, "%" matches both 是 and 否, so "所有" lists every status.
                    this.adapter.SelectCommand.Parameters[0].Value = "%";
                    // Both bounds are cut to midnight, and BETWEEN includes both ends.
                    this.adapter.SelectCommand.Parameters[1].Value = this.dateTimePicker1.Value.Date;
                    this.adapter.SelectCommand.Parameters[2].Value = this.dateTimePicker2.Value.Date;
                }
                else if (this.comboBox1.Text == "未结算")
                {
                    // With no wildcard, LIKE '否' matches only rows whose status is exactly 否.
                    this.adapter.SelectCommand.Parameters[0].Value = "否";
                    this.adapter.SelectCommand.Parameters[1].Value = this.dateTimePicker1.Value.Date;
                    this.adapter.SelectCommand.Parameters[2].Value = this.dateTimePicker2.Value.Date;
                }
                else if (this.comboBox1.Text == "已结算")
                {
                    // Likewise, LIKE '是' keeps only settled slips.
                    this.adapter.SelectCommand.Parameters[0].Value = "是";
                    this.adapter.SelectCommand.Parameters[1].Value = this.dateTimePicker1.Value.Date;
                    this.adapter.SelectCommand.Parameters[2].Value = this.dateTimePicker2.Value.Date;
                }
                this.dataGrid1.DataSource = null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                this.da.Clear();
                this.adapter.Fill(this.da, "客户明细");
                this.dataGrid1.DataSource = this.da.Tables["客户明细"];
                // Count and sum for the caption. For example, rows with 金额 12.5 and 7 give
                // "单据记录2条；总金额19.50元".
                int num2 = 0;
                decimal num3 = new decimal(0);
                // Walks every filled row, so the totals cover exactly what the grid shows.
                foreach (DataRow row in this.da.Tables["客户明细"].Rows)
                {
                    num2++;
                    num3 += Convert.ToDecimal(row["金额"]);
                }
                // The total uses the "0.00" format, so it always shows two decimal places.
                this.dataGrid1.CaptionText = "统计结果：单据记录" + num2 + "条；总金额" + num3.ToString("0.00") + "元。";
                this.dataGrid1.Refresh();
                // Printing waits for a query, because the report reuses this adapter and its last
                // filter values.
                this.btnprint.Enabled = true;
                // Log row for the query, built the same way as in btncheck_Click.
                string cmdText = "INSERT INTO 系统日志(时间,系统日志) VALUES ('";
                cmdText = cmdText + DateTime.Now.Date + "', '";
                cmdText = cmdText + "客户记帐信息查询。时间：" + DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString() + "。操作人员姓名： ' + @操作人员) ";
                SqlCommand command = new SqlCommand();
                command.CommandText = cmdText;
                command.Parameters.AddWithValue("@操作人员", this.ID ?? "");
                command.Connection = this.conn;
                this.conn.Open();
                command.ExecuteNonQuery();
                this.conn.Close();
            }
        }

        /// <summary>
        /// Shows the report modally. After it returns, writes a log row and closes this form. The
        /// button stays disabled until a query has run.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            // Shares this form's connection and adapter. The report's date labels are the pickers'
            // short-date text.
            Form报表客户记帐管理 form = new Form报表客户记帐管理 {
                conn = this.conn,
                adapter = this.adapter,
                qsrq = this.dateTimePicker1.Value.ToShortDateString(),
                jzrq = this.dateTimePicker2.Value.ToShortDateString(),
                gsmc = this.gsmc
            };
            form.ShowDialog();
            // The log row is written no matter how the report dialog was closed.
            string cmdText = "INSERT INTO 系统日志(时间,系统日志) VALUES ('";
            cmdText = cmdText + DateTime.Now.Date + "', '";
            cmdText = cmdText + "客户记帐信息报表打印。时间：" + DateTime.Now.ToLongDateString() + DateTime.Now.ToLongTimeString() + "。操作人员姓名： ' + @操作人员) ";
            SqlCommand command = new SqlCommand();
            command.CommandText = cmdText;
            command.Parameters.AddWithValue("@操作人员", this.ID ?? "");
            command.Connection = this.conn;
            this.conn.Open();
            command.ExecuteNonQuery();
            this.conn.Close();
            // This form closes after the report dialog returns and the log row is written.
            base.Close();
        }

        /// <summary>
        /// This button is also the form's CancelButton, so pressing Esc triggers it too.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// After a filter change, focus moves to the query button, so pressing Enter runs the query
        /// next.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnfind.Focus();
        }

        /// <summary>
        /// Copies the clicked row into the four read-only boxes. Clicks on headers, the caption or
        /// empty space do nothing.
        /// </summary>
        private void dataGrid1_MouseUp(object sender, MouseEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);
            DataGrid.HitTestInfo info = this.dataGrid1.HitTest(pt);
            if (info.Type == DataGrid.HitTestType.Cell)
            {
                // Highlights the whole row. The values below are read through CurrentCell's row
                // number, which the click has set.
                this.dataGrid1.Select(info.Row);
                // Column 2 (单据编号) is the key that btncheck_Click settles by. The text boxes are
                // disabled, so this handler is the only place that fills them.
                this.textBox1.Text = this.dataGrid1[this.dataGrid1.CurrentCell.RowNumber, 2].ToString();
                this.textBox2.Text = this.dataGrid1[this.dataGrid1.CurrentCell.RowNumber, 1].ToString();
                this.textBox3.Text = this.dataGrid1[this.dataGrid1.CurrentCell.RowNumber, 4].ToString();
                this.textBox4.Text = this.dataGrid1[this.dataGrid1.CurrentCell.RowNumber, 5].ToString();
            }
        }

        /// <summary>
        /// Same focus move as for the type selector.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            this.btnfind.Focus();
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            this.btnfind.Focus();
        }

        /// <summary>
        /// Disposes the designer container when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the adapter and the grid's column layout. It runs no query, so the grid stays
        /// empty until the query button is pressed.
        /// </summary>
        private void Form客户记帐管理_Load(object sender, EventArgs e)
        {
            // LIKE on 是否结算 lets one statement serve all three type choices. BETWEEN filters on
            // 开始时间.
            this.adapter = new SqlDataAdapter("SELECT * FROM 客户明细 WHERE 是否结算 LIKE @是否结算 AND 开始时间 between @开始时间1 and @开始时间2", this.conn);
            // btnfind_Click sets these by position: 0 is the status pattern, 1 and 2 are the date
            // bounds. Keep this order.
            this.adapter.SelectCommand.Parameters.Add(new SqlParameter("@是否结算", SqlDbType.VarChar, 10, "是否结算"));
            this.adapter.SelectCommand.Parameters.Add(new SqlParameter("@开始时间1", SqlDbType.DateTime, 9, "开始时间"));
            this.adapter.SelectCommand.Parameters.Add(new SqlParameter("@开始时间2", SqlDbType.DateTime, 9, "开始时间"));
            // MappingName must equal the table name "客户明细" used in Fill. Otherwise the grid
            // ignores this style and shows the raw columns.
            DataGridTableStyle style = new DataGridTableStyle {
                MappingName = "客户明细",
                RowHeadersVisible = false
            };
            DataGridTextBoxColumn column = new DataGridTextBoxColumn {
                HeaderText = "客户编号",
                MappingName = "客户编号"
            };
            DataGridTextBoxColumn column2 = new DataGridTextBoxColumn {
                HeaderText = "客户名称",
                MappingName = "客户名称",
                Width = 160
            };
            // An empty NullText shows a missing slip number as blank instead of the grid's default
            // "(null)".
            DataGridTextBoxColumn column3 = new DataGridTextBoxColumn {
                NullText = "",
                Width = 120,
                HeaderText = "单据编号",
                MappingName = "单据编号"
            };
            DataGridTextBoxColumn column4 = new DataGridTextBoxColumn {
                HeaderText = "开始时间",
                MappingName = "开始时间"
            };
            DataGridTextBoxColumn column5 = new DataGridTextBoxColumn {
                HeaderText = "金额",
                MappingName = "金额"
            };
            DataGridTextBoxColumn column6 = new DataGridTextBoxColumn {
                HeaderText = "是否结算",
                MappingName = "是否结算"
            };
            // The order added here sets the grid column indexes read in dataGrid1_MouseUp: 0 客户编号,
            // 1 客户名称, 2 单据编号, 3 开始时间, 4 金额, 5 是否结算. Reordering these changes what lands in the
            // text boxes.
            style.GridColumnStyles.Add(column);
            style.GridColumnStyles.Add(column2);
            style.GridColumnStyles.Add(column3);
            style.GridColumnStyles.Add(column4);
            style.GridColumnStyles.Add(column5);
            style.GridColumnStyles.Add(column6);
            // Both colors are the same, so rows are not striped.
            style.AlternatingBackColor = SystemColors.Info;
            style.BackColor = SystemColors.Info;
            style.RowHeadersVisible = false;
            this.dataGrid1.TableStyles.Add(style);
            // Selecting the item raises SelectedIndexChanged, which moves focus to the query
            // button.
            this.comboBox1.Text = "所有";
        }

        /// <summary>
        /// Builds the layout and wires the handlers. The grid is read-only, the four detail boxes
        /// are disabled, and the type selector only allows its three items. Printing starts
        /// disabled. 所有 is not selected here; that happens in Load.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(Form客户记帐管理));
            this.da = new DataSet();
            this.groupBox1 = new GroupBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.comboBox1 = new ComboBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.dateTimePicker2 = new DateTimePicker();
            this.label1 = new Label();
            this.dataGrid1 = new DataGrid();
            this.label4 = new Label();
            this.textBox1 = new TextBox();
            this.label5 = new Label();
            this.textBox2 = new TextBox();
            this.label6 = new Label();
            this.textBox3 = new TextBox();
            this.label7 = new Label();
            this.textBox4 = new TextBox();
            this.btnfind = new Button();
            this.button2 = new Button();
            this.btnprint = new Button();
            this.btncheck = new Button();
            ((ISupportInitialize) this.da).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.dataGrid1).BeginInit();
            base.SuspendLayout();
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new CultureInfo("zh-CN");
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(0x18, 0x10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x2e8, 0x40);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设定查询条件";
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { "所有", "未结算", "已结算" });
            this.comboBox1.Location = new Point(0x228, 0x19);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(0x58, 0x14);
            this.comboBox1.TabIndex = 2;
            this.comboBox1.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.dateTimePicker1.Location = new Point(0x98, 0x18);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(0x70, 0x15);
            this.dateTimePicker1.TabIndex = 1;
            this.dateTimePicker1.ValueChanged += new EventHandler(this.dateTimePicker1_ValueChanged);
            this.label2.Location = new Point(80, 0x1d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x48, 0x10);
            this.label2.TabIndex = 0;
            this.label2.Text = "发生日期：";
            this.label3.Location = new Point(0x110, 0x1d);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x18, 0x10);
            this.label3.TabIndex = 0;
            this.label3.Text = "至";
            this.dateTimePicker2.Location = new Point(0x128, 0x18);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new Size(0x70, 0x15);
            this.dateTimePicker2.TabIndex = 1;
            this.dateTimePicker2.ValueChanged += new EventHandler(this.dateTimePicker2_ValueChanged);
            this.label1.Location = new Point(504, 0x1d);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x48, 0x10);
            this.label1.TabIndex = 0;
            this.label1.Text = "类型：";
            this.dataGrid1.CaptionText = "统计结果";
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = SystemColors.ControlText;
            this.dataGrid1.Location = new Point(0x10, 0x58);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new Size(0x248, 0x188);
            this.dataGrid1.TabIndex = 8;
            this.dataGrid1.MouseUp += new MouseEventHandler(this.dataGrid1_MouseUp);
            this.label4.Location = new Point(0x270, 0x73);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x48, 0x10);
            this.label4.TabIndex = 0;
            this.label4.Text = "单据编号：";
            this.textBox1.Enabled = false;
            this.textBox1.Location = new Point(640, 0x83);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(0x80, 0x15);
            this.textBox1.TabIndex = 9;
            this.textBox1.Text = "";
            this.label5.Location = new Point(0x270, 160);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x48, 0x10);
            this.label5.TabIndex = 0;
            this.label5.Text = "客户名称：";
            this.textBox2.Enabled = false;
            this.textBox2.Location = new Point(640, 0xb3);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(0x80, 0x15);
            this.textBox2.TabIndex = 9;
            this.textBox2.Text = "";
            this.label6.Location = new Point(0x270, 0xd1);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x48, 0x10);
            this.label6.TabIndex = 0;
            this.label6.Text = "记帐金额：";
            this.textBox3.Enabled = false;
            this.textBox3.Location = new Point(640, 0xe1);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(0x80, 0x15);
            this.textBox3.TabIndex = 9;
            this.textBox3.Text = "";
            this.label7.Location = new Point(0x270, 0x102);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x48, 0x10);
            this.label7.TabIndex = 0;
            this.label7.Text = "是否结算：";
            this.textBox4.Enabled = false;
            this.textBox4.Location = new Point(640, 0x112);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(0x80, 0x15);
            this.textBox4.TabIndex = 9;
            this.textBox4.Text = "";
            this.btnfind.FlatStyle = FlatStyle.Popup;
            this.btnfind.Image = (Image) manager.GetObject("btnfind.Image");
            this.btnfind.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnfind.Location = new Point(0x290, 0x150);
            this.btnfind.Name = "btnfind";
            this.btnfind.Size = new Size(0x4b, 30);
            this.btnfind.TabIndex = 0x3a;
            this.btnfind.Text = "查询 &F";
            this.btnfind.TextAlign = ContentAlignment.MiddleRight;
            this.btnfind.Click += new EventHandler(this.btnfind_Click);
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.FlatStyle = FlatStyle.Popup;
            this.button2.Image = (Image) manager.GetObject("button2.Image");
            this.button2.ImageAlign = ContentAlignment.MiddleLeft;
            this.button2.Location = new Point(0x290, 0x1b6);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x4b, 30);
            this.button2.TabIndex = 0x3d;
            this.button2.Text = "退出 &Q";
            this.button2.TextAlign = ContentAlignment.MiddleRight;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.btnprint.Enabled = false;
            this.btnprint.FlatStyle = FlatStyle.Popup;
            this.btnprint.Image = (Image) manager.GetObject("btnprint.Image");
            this.btnprint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnprint.Location = new Point(0x290, 370);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new Size(0x4b, 30);
            this.btnprint.TabIndex = 0x3b;
            this.btnprint.Text = "打印 &P";
            this.btnprint.TextAlign = ContentAlignment.MiddleRight;
            this.btnprint.Click += new EventHandler(this.btnprint_Click);
            this.btncheck.FlatStyle = FlatStyle.Popup;
            this.btncheck.Image = (Image) manager.GetObject("btncheck.Image");
            this.btncheck.ImageAlign = ContentAlignment.MiddleLeft;
            this.btncheck.Location = new Point(0x290, 0x194);
            this.btncheck.Name = "btncheck";
            this.btncheck.Size = new Size(0x4b, 30);
            this.btncheck.TabIndex = 60;
            this.btncheck.Text = "结算 &C";
            this.btncheck.TextAlign = ContentAlignment.MiddleRight;
            this.btncheck.Click += new EventHandler(this.btncheck_Click);
            base.AutoScaleBaseSize = new Size(6, 14);
            base.CancelButton = this.button2;
            base.ClientSize = new Size(0x318, 0x1fd);
            base.Controls.Add(this.btncheck);
            base.Controls.Add(this.btnprint);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.dataGrid1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.textBox2);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.textBox3);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.textBox4);
            base.Controls.Add(this.btnfind);
            base.Controls.Add(this.button2);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "Form客户记帐管理";
            this.Text = "客户记帐管理";
            base.WindowState = FormWindowState.Maximized;
            base.Load += new EventHandler(this.Form客户记帐管理_Load);
            ((ISupportInitialize) this.da).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize) this.dataGrid1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
