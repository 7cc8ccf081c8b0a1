/*
 * Moves money from one member card to another through a step-by-step dialog. Entering the source
 * card reads the whole 会员信息 table into da, keeps that card's password, name and balance, and
 * unlocks the password box. A matching password unlocks the target card box. Looking up the target
 * keeps its balance and pre-fills the amount, and confirming the amount enables the transfer
 * button. That button validates the amount, writes the two ledger rows and the new balances in one
 * SQL transaction, then adds a system log row. conn must be assigned before the form loads,
 * because Load builds the adapter on it.
 */
namespace 会员管理系统
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Data.SqlClient;
    /// <summary>
    /// Form会员卡转帐 的摘要说明。
    /// </summary>
    public class Form会员卡转帐 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnquit;
        private System.Windows.Forms.Button btnzz;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtkh1;
        private System.Windows.Forms.TextBox txtkmm;
        private System.Windows.Forms.TextBox txtkh2;
        private System.Windows.Forms.TextBox txtje;
        private System.Data.DataSet da;
        /// <summary>
        /// Supplied by the caller; every query in this form runs on this connection, which is
        /// opened and closed around each write.
        /// </summary>
        public SqlConnection conn;
        public SqlDataAdapter adapter;
        /// <summary>
        /// Source and target member names, copied from the looked-up rows into the ledger inserts.
        /// </summary>
        public string hym1 = "";
        public string hym2 = "";
        /// <summary>
        /// Operator identifier, written as 操作人 in both ledger rows and appended to the log text.
        /// </summary>
        public string ID;
        /// <summary>
        /// Stored password of the source card, compared as plain text with txtkmm.
        /// </summary>
        public string password;
        /// <summary>
        /// Source balance as read at lookup time; it caps the transfer amount and is the base for
        /// the new source balance.
        /// </summary>
        public decimal knje;
        /// <summary>
        /// Target balance as read at lookup time; the new target balance is this plus the amount.
        /// </summary>
        public decimal knje2;
        /// <summary>
        /// Target card number captured only when the lookup finds a normal card, so later edits to
        /// txtkh2 do not change which card is credited.
        /// </summary>
        private string kh2 = "";
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Form会员卡转帐()
        {
            //将Windows Form 设计器支持所需
            InitializeComponent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form 设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form会员卡转帐));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtkmm = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtkh1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtje = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtkh2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnquit = new System.Windows.Forms.Button();
            this.btnzz = new System.Windows.Forms.Button();
            this.da = new System.Data.DataSet();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtkmm);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtkh1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(24, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 92);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "转出会员";
            // 
            // txtkmm
            // 
            this.txtkmm.BackColor = System.Drawing.Color.LightBlue;
            this.txtkmm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtkmm.Enabled = false;
            this.txtkmm.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.txtkmm.Location = new System.Drawing.Point(104, 54);
            this.txtkmm.Name = "txtkmm";
            this.txtkmm.PasswordChar = '*';
            this.txtkmm.Size = new System.Drawing.Size(176, 23);
            this.txtkmm.TabIndex = 2;
            this.txtkmm.Text = "";
            this.txtkmm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtkmm_KeyDown);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(25, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "会员密码：";
            // 
            // txtkh1
            // 
            this.txtkh1.BackColor = System.Drawing.Color.LightBlue;
            this.txtkh1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtkh1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.txtkh1.Location = new System.Drawing.Point(104, 24);
            this.txtkh1.Name = "txtkh1";
            this.txtkh1.Size = new System.Drawing.Size(176, 23);
            this.txtkh1.TabIndex = 1;
            this.txtkh1.Text = "";
            this.txtkh1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtkh1_KeyDown);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(25, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "会员刷卡：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtje);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtkh2);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(24, 107);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(312, 92);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "转入会员";
            // 
            // txtje
            // 
            this.txtje.BackColor = System.Drawing.Color.LightBlue;
            this.txtje.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtje.Enabled = false;
            this.txtje.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.txtje.Location = new System.Drawing.Point(104, 53);
            this.txtje.Name = "txtje";
            this.txtje.Size = new System.Drawing.Size(176, 23);
            this.txtje.TabIndex = 4;
            this.txtje.Text = "";
            this.txtje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtje_KeyDown);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(24, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "转入金额：";
            // 
            // txtkh2
            // 
            this.txtkh2.BackColor = System.Drawing.Color.LightBlue;
            this.txtkh2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtkh2.Enabled = false;
            this.txtkh2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.txtkh2.Location = new System.Drawing.Point(104, 23);
            this.txtkh2.Name = "txtkh2";
            this.txtkh2.Size = new System.Drawing.Size(176, 23);
            this.txtkh2.TabIndex = 3;
            this.txtkh2.Text = "";
            this.txtkh2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtkh2_KeyDown);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(24, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 16);
            this.label3.TabIndex = 5;
            this.label3.Text = "会员刷卡：";
            // 
            // btnquit
            // 
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnquit.Location = new System.Drawing.Point(256, 216);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(67, 30);
            this.btnquit.TabIndex = 38;
            this.btnquit.Text = "退出 &Q";
            this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
            // 
            // btnzz
            // 
            this.btnzz.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnzz.Enabled = false;
            this.btnzz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnzz.Image = ((System.Drawing.Image)(resources.GetObject("btnzz.Image")));
            this.btnzz.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnzz.Location = new System.Drawing.Point(176, 216);
            this.btnzz.Name = "btnzz";
            this.btnzz.Size = new System.Drawing.Size(67, 30);
            this.btnzz.TabIndex = 37;
            this.btnzz.Text = "转帐 &Z";
            this.btnzz.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnzz.Click += new System.EventHandler(this.btnzz_Click);
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // Form会员卡转帐
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnquit;
            this.ClientSize = new System.Drawing.Size(362, 263);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.btnzz);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form会员卡转帐";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员卡转帐";
            this.Load += new System.EventHandler(this.Form会员卡转帐_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void Form会员卡转帐_Load(object sender, System.EventArgs e)
        {
            // Selects every member row; the key handlers refill da from this adapter and scan the
            // rows in memory.
            adapter = new SqlDataAdapter("SELECT * FROM 会员信息",conn);	
        }

        private void txtkmm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The check only runs on Enter, and a mismatch keeps the user on this box with the
                // text selected for retyping.
                if (txtkmm.Text != password)
                {
                    MessageBox.Show("您输入的密码错误，请重新输入！", "密码错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtkmm.SelectAll();
                    this.txtkmm.Focus();
                }
                else
                {
                    // The target card box stays disabled until the password matches, so the flow
                    // cannot skip this step.
                    this.txtkh2.Enabled = true;
                    this.txtkh2.Focus();
                }
            }
        }

        private void txtkh2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string zt;
                bool find = false;

                // Clearing first makes each lookup see fresh rows instead of appending them to
                // rows from an earlier Fill.
                da.Clear();
                adapter.Fill(da, "会员信息");
                System.Data.DataTable dtb = da.Tables["会员信息"];
                foreach (System.Data.DataRow dr in dtb.Rows)
                {
                    // The scan stops at the first row whose card number matches the typed text
                    // exactly.
                    if (dr["卡号"].ToString() == txtkh2.Text)
                    {
                        zt = dr["状态"].ToString();
                        // Only status 正常 is accepted; any other status is shown in the message,
                        // and find is still set so the not-found message is not added.
                        if (zt == "正常")
                        {
                            find = true;
                            knje2 = Convert.ToDecimal(dr["金额"]);
                            kh2 = txtkh2.Text;
                            hym2= dr["会员名"].ToString();
                            // The amount box is pre-filled with the full source balance knje, not
                            // the target balance, and selected so typing replaces it.
                            this.txtje.Text = knje.ToString("0.00");
                            this.txtje.Enabled = true;
                            this.txtje.Focus();
                            txtje.SelectAll();
                            break;
                        }
                        else
                        {
                            MessageBox.Show("该会员卡已经" + zt + "！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            find = true;
                            break;
                        }
                    }
                }
                if (find == false)
                {
                    MessageBox.Show("找不到该会员！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    txtkh2.Focus();
                    txtkh2.SelectAll();
                }
            }
        }

        private void txtje_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The transfer button only becomes usable after Enter here, which follows the
                // target lookup.
                this.btnzz.Enabled = true;
                this.btnzz.Focus();                
            }
        }

        private void btnzz_Click(object sender, System.EventArgs e)
        {
            bool f = false;
            decimal je = 0;
            try
            {
                // Any parse failure, including empty text, leaves f false and is reported below
                // instead of throwing.
                je = Convert.ToDecimal(txtje.Text);
                f = true;
            }
            catch
            {
                f = false;
            }

            // Checks run in order: format, positive, not above the source balance, different
            // cards. Only the first failing check is reported.
            if (f == false)
            {
                MessageBox.Show("请输入合法的金额格式！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtje.Focus();
            }
            else if (je <= 0)
            {
                MessageBox.Show("转帐金额不能等于或小于0！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtje.Focus();
            }
            else if (je > knje)
            {
                MessageBox.Show("转帐金额大于卡内金额！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtje.Focus();
            }
            else if (kh2 == txtkh1.Text)
            {
                MessageBox.Show("转出和转入不能是同一张会员卡！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtkh2.Focus();
            }
            else
            {

                // Each ledger insert uses a fixed note and a zero 赠送金额. The source row records the
                // amount as a negative value.
                string xf ="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@kh1, @hym1, @rq, @zcje, '转出', @czr, 0) ";
                string cz = "INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@kh2, @hym2, @rq, @zrje, '转入', @czr, 0) ";
                string gx = " UPDATE 会员信息 SET 金额=@ye1 WHERE 卡号=@kh1";
                string zx = " UPDATE 会员信息 SET 金额=@ye2 WHERE 卡号=@kh2";

                // One command object is reused for all statements; it carries every parameter, and
                // each statement uses only the ones it names.
                SqlCommand myCommand = conn.CreateCommand();
                myCommand.Parameters.AddWithValue("@kh1", txtkh1.Text);
                myCommand.Parameters.AddWithValue("@hym1", hym1);
                myCommand.Parameters.AddWithValue("@kh2", kh2);
                myCommand.Parameters.AddWithValue("@hym2", hym2);
                // Only the date part is stored, so the time of day is dropped.
                myCommand.Parameters.AddWithValue("@rq", System.DateTime.Now.Date);
                // The amount is parsed again from txtje. Example: knje 100, knje2 20 and amount 30
                // give @zcje -30, @zrje 30, @ye1 70 and @ye2 50.
                myCommand.Parameters.AddWithValue("@zcje", -Convert.ToDecimal(txtje.Text));
                myCommand.Parameters.AddWithValue("@zrje", Convert.ToDecimal(txtje.Text));
                // A null ID is passed as DBNull, so the parameter still carries a database value.
                myCommand.Parameters.AddWithValue("@czr", (object)ID ?? DBNull.Value);
                myCommand.Parameters.AddWithValue("@ye1", knje - Convert.ToDecimal(txtje.Text));
                myCommand.Parameters.AddWithValue("@ye2", knje2 + Convert.ToDecimal(txtje.Text));
                conn.Open();
                // Every statement below runs in this transaction, so ledger rows and balance
                // updates are committed together or rolled back together.
                SqlTransaction myTrans = conn.BeginTransaction();
                myCommand.Transaction = myTrans;   
                try
                {
                    myCommand.CommandText = xf;
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = cz;
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = gx;
                    myCommand.ExecuteNonQuery();//原卡扣款
                    myCommand.CommandText = gx;
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = zx;
                    myCommand.ExecuteNonQuery(); //另一卡充值

                    // After the commit the form returns to its starting state, with only the
                    // source card box enabled and the button disabled.
                    myTrans.Commit();
                    MessageBox.Show("转帐完毕！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtkh1.Enabled = true;
                    this.txtkh1.Text = "";
                    this.txtkh2.Text = "";
                    this.txtkmm.Text = "";
                    this.txtje.Text = "";
                    this.txtkh1.Focus();
                    this.txtkmm.Enabled = false;
                    this.txtkh2.Enabled = false;
                    this.txtje.Enabled = false;
                    this.btnzz.Enabled = false;
                }
                catch 
                {
                    // The changes are undone and no message is shown; the finally block still
                    // runs.
                    myTrans.Rollback();
                }
                finally
                {
                    // The log is written on a separate open of the same connection, outside the
                    // transaction, whether the transfer committed or rolled back.
                    conn.Close();
                    string czrz;
                    czrz = "INSERT INTO 系统日志(时间,系统日志) VALUES (@sj, @rz) ";
                    // The log text joins the current long date, long time and operator ID. The 时间
                    // column gets only the date.
                    string rz = "会员卡转帐。时间：" + System.DateTime.Now.ToLongDateString() + System.DateTime.Now.ToLongTimeString() + "。操作人员姓名： " + ID;

                    SqlCommand myCommand1 = new SqlCommand();
                    myCommand1.CommandText = czrz;
                    myCommand1.Parameters.AddWithValue("@sj", System.DateTime.Now.Date);
                    myCommand1.Parameters.AddWithValue("@rz", rz);
                    myCommand1.Connection = conn;
                    conn.Open();
                    myCommand1.ExecuteNonQuery();
                    conn.Close();

                }
            }
        }

        private void btnquit_Click(object sender, System.EventArgs e)
        {
            // The same action is bound to Esc, because this button is the form's CancelButton.
            this.Close();
        }

        private void txtkh1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                string zt;
                bool find = false;

                // Same lookup as for the target card, but on success it locks this box so the
                // source cannot change after its balance is captured.
                da.Clear();
                adapter.Fill(da, "会员信息");
                System.Data.DataTable dtb = da.Tables["会员信息"];
                foreach (System.Data.DataRow dr in dtb.Rows)
                {
                    if (dr["卡号"].ToString() == txtkh1.Text)
                    {
                        zt = dr["状态"].ToString();
                        if (zt == "正常")
                        {
                            find = true;
                            // Password, name and balance are kept for the password check and the
                            // transfer that follow.
                            password = dr["密码"].ToString();
                            hym1 = dr["会员名"].ToString();
                            knje = Convert.ToDecimal(dr["金额"]);
                            txtkh1.Enabled = false;
                            txtkmm.Enabled = true;
                            txtkmm.Focus();
                            break;
                        }
                        else
                        {
                            MessageBox.Show("该会员卡已经" + zt + "！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            find = true;
                            break;
                        }
                    }
                }
                if (find == false)
                {
                    MessageBox.Show("找不到该会员！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
                    txtkh1.Focus();
                    txtkh1.SelectAll();
                }
            }        
        }
	}
}
