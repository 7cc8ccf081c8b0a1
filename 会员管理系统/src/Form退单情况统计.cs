/*
 * Shows the return-order lines from 营业退单 that fall between two picked dates in a read-only grid,
 * with a caption giving their count and money total, and passes the same query to a report form
 * for printing. Load builds the parameterized adapter on the caller-supplied connection and sets
 * up the grid's column style. The 统计 button writes a system-log row, then refills the shared
 * DataSet and recomputes the caption. The 打印 button logs again and hands the adapter, company name
 * and dates to Form报表退单统计. Printing stays disabled until a query has run, so the report always
 * receives an adapter that Load has configured.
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
    /// Lists and totals returned-order lines between two chosen dates. The caller must set conn, ID
    /// and gsmc before the form loads.
    /// </summary>
    public class Form退单情况统计 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
   
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        
        private System.Windows.Forms.DataGrid dataGrid1;
        /// <summary>
        /// Holds the single table "营业退单" that each query refills and that the grid is bound to.
        /// </summary>
        private System.Data.DataSet da;
   
        private System.Windows.Forms.Button btnquit;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Button btnfind;

        public System.Data.SqlClient.SqlConnection conn ;
        /// <summary>
        /// Created in Load, reused by every query, and lent to the report form.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adapter;
        /// <summary>
        /// Written into each log row as the operator name.
        /// </summary>
        public string ID;
        /// <summary>
        /// Only passed on to the report form.
        /// </summary>
        public string gsmc;

   
      
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Form退单情况统计()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form退单情况统计));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.btnprint = new System.Windows.Forms.Button();
            this.btnfind = new System.Windows.Forms.Button();
            this.btnquit = new System.Windows.Forms.Button();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.da = new System.Data.DataSet();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.btnprint);
            this.groupBox1.Controls.Add(this.btnfind);
            this.groupBox1.Controls.Add(this.btnquit);
            this.groupBox1.Location = new System.Drawing.Point(12, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(636, 68);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设定统计条件";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(88, 28);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "退单日期：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(208, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "至";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(232, 28);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(112, 21);
            this.dateTimePicker2.TabIndex = 1;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
            this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnprint.Location = new System.Drawing.Point(438, 24);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(70, 30);
            this.btnprint.TabIndex = 52;
            this.btnprint.Text = "打印 &P";
            this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            // 
            // btnfind
            // 
            this.btnfind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfind.Image = ((System.Drawing.Image)(resources.GetObject("btnfind.Image")));
            this.btnfind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnfind.Location = new System.Drawing.Point(362, 24);
            this.btnfind.Name = "btnfind";
            this.btnfind.Size = new System.Drawing.Size(70, 30);
            this.btnfind.TabIndex = 51;
            this.btnfind.Text = "统计 &T";
            this.btnfind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnfind.Click += new System.EventHandler(this.btnfind_Click);
            // 
            // btnquit
            // 
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnquit.Location = new System.Drawing.Point(514, 24);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(70, 30);
            this.btnquit.TabIndex = 53;
            this.btnquit.Text = "退出 &Q";
            this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
            // 
            // dataGrid1
            // 
            this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
            this.dataGrid1.BackColor = System.Drawing.SystemColors.Info;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(11, 85);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(637, 321);
            this.dataGrid1.TabIndex = 14;
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // Form退单情况统计
            // 
            this.AutoScale = false;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnquit;
            this.ClientSize = new System.Drawing.Size(664, 431);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form退单情况统计";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "退单情况统计";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.Form退单情况统计_Resize);
            this.Load += new System.EventHandler(this.Form退单情况统计_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The grid stays empty until the first query, because nothing is filled here.
        /// </summary>
        private void Form退单情况统计_Load(object sender, System.EventArgs e)
        {
             // conn must already be assigned here, because the adapter keeps this reference for
             // every later query.
             adapter =new System.Data.SqlClient.SqlDataAdapter("SELECT 前台编号,退单时间,商品编号,商品名称,计量单位,单价,数量,小计,操作人 FROM 营业退单 WHERE 退单时间 between @退单时间1 and @退单时间2",conn);
            // The order of these two parameters matters, because the query code sets them by index
            // 0 and 1.
            adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@退单时间1", SqlDbType.DateTime, 8, "退单时间"));
            adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@退单时间2", SqlDbType.DateTime, 8, "退单时间"));
            

            // Without this style the grid would show every column of the table with default
            // headers and widths.
            DataGridTableStyle dataGridTableStyle=new DataGridTableStyle();
			// This must equal the table name passed to Fill, or the grid ignores this style and
			// shows the raw columns.
			dataGridTableStyle.MappingName ="营业退单";
			dataGridTableStyle.RowHeadersVisible =false;
			DataGridTextBoxColumn LSBH= new DataGridTextBoxColumn();
			LSBH.Width=60;
			LSBH.HeaderText="前台编号";
			LSBH.MappingName = "前台编号";
			DataGridTextBoxColumn TKSJ= new DataGridTextBoxColumn();
			TKSJ.HeaderText="退单时间";
			TKSJ.MappingName = "退单时间";
            TKSJ.Width =120;
			DataGridTextBoxColumn SPDM= new DataGridTextBoxColumn();
			SPDM.Width=100;
			SPDM.HeaderText="商品编号";
			SPDM.MappingName = "商品编号";
			DataGridTextBoxColumn SPMC= new DataGridTextBoxColumn();
			SPMC.Width=170;
			SPMC.HeaderText="商品名称";
			SPMC.MappingName = "商品名称";
			// No width is set here, so this column takes the grid's default width.
			DataGridTextBoxColumn JLDW= new DataGridTextBoxColumn();
			JLDW.HeaderText="计量单位";
			JLDW.MappingName = "计量单位";
			DataGridTextBoxColumn DJ= new DataGridTextBoxColumn();
			DJ.Width=100;
			DJ.HeaderText="单价";
			DJ.MappingName = "单价";
			DataGridTextBoxColumn SL= new DataGridTextBoxColumn();
			SL.Width=100;
			SL.HeaderText="数量";
			SL.MappingName = "数量";
			DataGridTextBoxColumn XJ= new DataGridTextBoxColumn();
			XJ.Width=100;
			XJ.HeaderText="小计";
			XJ.MappingName = "小计";
			DataGridTextBoxColumn CZR= new DataGridTextBoxColumn();
			CZR.Width=100;
			CZR.HeaderText="操作人";
			CZR.MappingName = "操作人";


			// The order of these Add calls sets the left-to-right column order in the grid.
			dataGridTableStyle.GridColumnStyles.Add(LSBH);
			dataGridTableStyle.GridColumnStyles.Add(TKSJ);
			dataGridTableStyle.GridColumnStyles.Add(SPDM);
			dataGridTableStyle.GridColumnStyles.Add(SPMC);
			dataGridTableStyle.GridColumnStyles.Add(JLDW);
			dataGridTableStyle.GridColumnStyles.Add(DJ);
			dataGridTableStyle.GridColumnStyles.Add(SL);
			dataGridTableStyle.GridColumnStyles.Add(XJ);
			dataGridTableStyle.GridColumnStyles.Add(CZR);
			dataGridTableStyle.AlternatingBackColor =System.Drawing.SystemColors.Info;
			dataGridTableStyle.BackColor =System.Drawing.SystemColors.Info;
			dataGrid1.TableStyles.Add(dataGridTableStyle);
           
        }

        /// <summary>
        /// The same button is also CancelButton with DialogResult Cancel, so pressing Esc closes
        /// the form as well.
        /// </summary>
        private void btnquit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnfind_Click(object sender, System.EventArgs e)
        {
            // The log row is written before the dates are checked, so a refused query is logged as
            // well.
            string s="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) ";
            string log="退单情况统计。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString();
            log=log+"。操作人员姓名： "+ID;
            System.Data.SqlClient.SqlCommand cmd=new System.Data.SqlClient.SqlCommand();
            cmd.CommandText=s;
            // The time column receives today's date at midnight as text, while the full date and
            // time are written into the message.
            cmd.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
            cmd.Parameters.AddWithValue("@系统日志", log);
            // Each log insert opens and closes the shared connection around the one command, so it
            // is never left open between clicks.
            cmd.Connection=conn;
            // The connection is closed again here because Fill opens and closes a closed
            // connection by itself.
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
            //执行查询
            int q=System.DateTime.Compare(this.dateTimePicker1.Value,this.dateTimePicker2.Value);
            // Equal dates pass; only a start date later than the end date is refused.
            if (q>0)
                System.Windows.Forms.MessageBox.Show("启始日期不得大于截止日期！","提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
            else
            {
                // Both bounds are cut to midnight, so BETWEEN runs from the start of the first day
                // up to exactly 00:00 of the last day, inclusive.
                adapter.SelectCommand.Parameters[0].Value=this.dateTimePicker1.Value.Date;
		        adapter.SelectCommand.Parameters[1].Value=this.dateTimePicker2.Value.Date;
                // Clearing first stops a repeated query from merging its rows into the previous
                // result.
                dataGrid1.DataSource=null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                da.Clear();
		        // Fill uses the name "营业退单", which must match MappingName in Load for the custom
		        // columns to apply.
		        adapter.Fill(da,"营业退单");
                DataTable dtb=da.Tables["营业退单"];
                // After the loop, shlx equals the number of rows returned, and sumje is the sum of
                // their 小计 values.
                int shlx=0;
                decimal sumje=new decimal(0);
                foreach( DataRow dr in dtb.Rows )
                {
                    // Every 小计 must be non-null, since Convert.ToDecimal throws on DBNull. Rows
                    // with 12.5 and 30 give a caption of 2条 and 42.5元.
                    sumje=sumje+System.Convert.ToDecimal(dr["小计"]);
                    shlx=shlx+1;
                }
                dataGrid1.CaptionText="统计结果：退单记录 "+shlx+"条，退单总金额 "+sumje+"元";
			    dataGrid1.Refresh();
                // Rebinding only after the caption is set shows the new rows together with the new
                // totals.
                dataGrid1.DataSource=da.Tables["营业退单"];
                // Printing becomes available only after a query has run.
                this.btnprint.Enabled=true;
            }

        }

        private void dateTimePicker2_ValueChanged(object sender, System.EventArgs e)
        {
            // Focus moves so that Enter runs the query right after the end date is picked.
            this.btnfind.Focus();
        }

        /// <summary>
        /// Logs the print request in the same way as the query, then opens the report with the
        /// current settings.
        /// </summary>
        private void btnprint_Click(object sender, System.EventArgs e)
        {
            string s="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) ";
            string log="退单情况统计报表打印。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString();
            log=log+"。操作人员姓名： "+ID;
            System.Data.SqlClient.SqlCommand cmd=new System.Data.SqlClient.SqlCommand();
            cmd.CommandText=s;
            cmd.Parameters.AddWithValue("@时间", System.DateTime.Now.Date.ToString());
            cmd.Parameters.AddWithValue("@系统日志", log);
            cmd.Connection=conn;
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();

            Form报表退单统计 f=new Form报表退单统计();
            f.conn =conn;
            // The report gets the shared adapter with the parameters from the last query, plus the
            // dates now in the pickers.
            f.adapter=adapter;
            
            f.gsmc=this.gsmc;
            // Both dates are cut to midnight, just as the query bounds are, so the report range
            // matches what the grid would show for the same pickers.
            f.qsrq=this.dateTimePicker1.Value.Date;
            f.jzrq=this.dateTimePicker2.Value.Date;
            // ShowDialog blocks this form until the report is closed, so the shared adapter is not
            // used by both forms at once.
            f.ShowDialog();
        }

        /// <summary>
        /// Keeps a fixed 35-pixel margin on each side. A form 800 wide gives both controls a width
        /// of 730.
        /// </summary>
        private void Form退单情况统计_Resize(object sender, System.EventArgs e)
        {
            this.groupBox1.Left=35;
            this.groupBox1.Top=30;
            this.groupBox1.Width=this.Width-70;
            this.dataGrid1.Left=35;
            this.dataGrid1.Top=this.groupBox1.Bottom+15;
            this.dataGrid1.Width = this.Width-70;
            // The grid fills the remaining height. A form 600 high with the 68-pixel group box
            // gives a grid height of 600 - 68 - 150 = 382.
            this.dataGrid1.Height=this.Height-this.groupBox1.Height-150;

        }    

  

      
    }
}
