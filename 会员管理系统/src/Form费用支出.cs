/*
 * Records expense entries in the m_out table through a fixed dialog. On load it fills a DataSet
 * with the rows dated today, shows them in a read-only grid, and binds the edit controls to the
 * same table through one currency manager, myBind. Add and Edit unbind and enable the inputs. Save
 * then runs an INSERT or UPDATE, refills the DataSet, rebinds the controls and restores a row
 * position. Delete removes a row by the id held in the hidden textBox3. Delete and Edit each also
 * write a line to the system log table; Add does not.
 */
namespace 会员管理系统 
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient ;

	/// <summary>
	/// Form费用支出 的摘要说明。
	/// </summary>
	public class Form费用支出 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.TextBox txt备注;
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter ;
		/// <summary>
		/// Chooses between INSERT and UPDATE when Save is clicked.
		/// </summary>
		public bool bNewRecord = false;
		/// <summary>
		/// Operator name, written into czr and into the system log text.
		/// </summary>
		public string ID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox2;
		/// <summary>
		/// Currency manager for da and "m_out", taken fresh in each DataBinding call; setting its
		/// Position moves every bound edit control to that row.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// Holds the single "m_out" table; save and delete clear and refill it from the database
		/// instead of updating it row by row.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Hidden box bound to the id column; Delete and the UPDATE read the target row's id from
		/// its text.
		/// </summary>
		private System.Windows.Forms.TextBox textBox3;
		/// <summary>
		/// Scratch copy of a row position, saved before a rebind or refill and assigned back
		/// afterwards.
		/// </summary>
		private int nowPosition;
		private System.ComponentModel.Container components = null;

		public Form费用支出()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form费用支出));
            this.btnadd = new System.Windows.Forms.Button();
            this.btnsave = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnquit = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.btnmod = new System.Windows.Forms.Button();
            this.txt备注 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.da = new System.Data.DataSet();
            this.textBox3 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            this.SuspendLayout();
            // 
            // btnadd
            // 
            this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
            this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnadd.Location = new System.Drawing.Point(8, 220);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(65, 28);
            this.btnadd.TabIndex = 76;
            this.btnadd.Text = "增加 &A";
            this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            // 
            // btnsave
            // 
            this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnsave.Location = new System.Drawing.Point(206, 220);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(65, 28);
            this.btnsave.TabIndex = 81;
            this.btnsave.Text = "保存 &S";
            this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btncancel
            // 
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
            this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btncancel.Location = new System.Drawing.Point(272, 220);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(65, 28);
            this.btncancel.TabIndex = 80;
            this.btncancel.Text = "放弃 &C ";
            this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnquit
            // 
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnquit.Location = new System.Drawing.Point(338, 220);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(65, 28);
            this.btnquit.TabIndex = 79;
            this.btnquit.Text = "退出 &Q";
            this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
            // 
            // btndel
            // 
            this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
            this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btndel.Location = new System.Drawing.Point(74, 220);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(65, 28);
            this.btndel.TabIndex = 78;
            this.btndel.Text = "删除 &D";
            this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // btnmod
            // 
            this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
            this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnmod.Location = new System.Drawing.Point(140, 220);
            this.btnmod.Name = "btnmod";
            this.btnmod.Size = new System.Drawing.Size(65, 28);
            this.btnmod.TabIndex = 77;
            this.btnmod.Text = "修改 &E";
            this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
            // 
            // txt备注
            // 
            this.txt备注.BackColor = System.Drawing.Color.White;
            this.txt备注.Enabled = false;
            this.txt备注.Location = new System.Drawing.Point(66, 172);
            this.txt备注.Name = "txt备注";
            this.txt备注.Size = new System.Drawing.Size(86, 21);
            this.txt备注.TabIndex = 74;
            this.txt备注.Text = "";
            this.txt备注.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt备注_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 72;
            this.label1.Text = "日  期：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 16);
            this.label3.TabIndex = 70;
            this.label3.Text = "类  别：";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(10, 176);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 16);
            this.label9.TabIndex = 71;
            this.label9.Text = "备  注：";
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.White;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.comboBox1.Items.AddRange(new object[] {
            "税金",
            "工资",
            "工具",
            "水电费",
            "消耗品",
            "产品进货",
            "其他",
            ""});
            this.comboBox1.Location = new System.Drawing.Point(66, 23);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(86, 20);
            this.comboBox1.TabIndex = 83;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CalendarMonthBackground = System.Drawing.Color.White;
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;//无CustomFormat的Custom在.NET中按短日期显示，Mono什么也不画
            this.dateTimePicker1.Location = new System.Drawing.Point(66, 59);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(86, 21);
            this.dateTimePicker1.TabIndex = 84;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 16);
            this.label2.TabIndex = 72;
            this.label2.Text = "金  额：";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(66, 96);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(86, 21);
            this.textBox1.TabIndex = 85;
            this.textBox1.Text = "";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 16);
            this.label4.TabIndex = 72;
            this.label4.Text = "支出人：";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.White;
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(66, 133);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(86, 21);
            this.textBox2.TabIndex = 74;
            this.textBox2.Text = "";
            this.textBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox2_KeyDown);
            // 
            // dataGrid1
            // 
            this.dataGrid1.CaptionVisible = false;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(160, 21);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(248, 173);
            this.dataGrid1.TabIndex = 86;
            this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // textBox3
            // 
            this.textBox3.Font = new System.Drawing.Font("宋体", 5.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.textBox3.Location = new System.Drawing.Point(65, 197);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(53, 15);
            this.textBox3.TabIndex = 87;
            this.textBox3.Text = "";
            this.textBox3.Visible = false;
            // 
            // Form费用支出
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(418, 263);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.btnadd);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.btndel);
            this.Controls.Add(this.btnmod);
            this.Controls.Add(this.txt备注);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form费用支出";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "费用支出";
            this.Load += new System.EventHandler(this.Form费用支出_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void Form费用支出_Load(object sender, System.EventArgs e)
		{
			// conn must be assigned by the caller before the form loads. Every handler opens and
			// closes it around each command, so it is expected to be closed between calls.
			adapter = new SqlDataAdapter("SELECT * FROM m_out WHERE shijian between @shijian1 and @shijian2",conn) ;
			// Both parameters take their values from the load-day bounds below. The adapter is
			// only used to Fill, so the column mapping given here plays no part in any query.
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shijian1", System.Data.SqlDbType.DateTime, 8, "shijian"));
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shijian2", System.Data.SqlDbType.DateTime, 8, "shijian"));

			// The bounds are fixed when the form loads and are reused by every later refill. After
			// a save, only records dated on the load day show up, so a record saved with another
			// date drops out of the list. The round trip through ToShortDateString relies on
			// Convert.ToDateTime parsing the same culture's format.
			string sj1=DateTime.Now.ToShortDateString()+" 00:00:00";
			string sj2=DateTime.Now.ToShortDateString()+" 23:59:59";
			adapter.SelectCommand.Parameters[0].Value = Convert.ToDateTime(sj1);
			adapter.SelectCommand.Parameters[1].Value = Convert.ToDateTime(sj2);

			//---------------网格数据绑定--------------------
			da.Clear() ;
			// The first Fill creates the "m_out" table in da from the query's columns, and the
			// grid style and bindings below find it by that name.
			adapter.Fill(da,"m_out");
			// 关闭数据库
			conn.Close() ;
			// The form opens in browse mode, with input controls disabled until Add or Edit is
			// clicked.
			btncancel.Enabled=false;
			btnsave.Enabled=false;
			// 定义网格样式
			DataGridTableStyle dts =new DataGridTableStyle();
			// The style applies only when its MappingName equals the bound table's name, so this
			// must stay "m_out".
			dts.MappingName = "m_out";
			//define the colstyle
			DataGridTextBoxColumn TextCol001 = new DataGridTextBoxColumn();
			// An empty NullText shows DBNull cells as blank. The hidden id column is the only one
			// left without it.
			TextCol001.NullText="";TextCol001.HeaderText = "支出类别";
			TextCol001.MappingName = "leibie";
			DataGridTextBoxColumn TextCol002 = new DataGridTextBoxColumn();
			TextCol002.NullText="";TextCol002.HeaderText = "时间";
			TextCol002.MappingName = "shijian";
			DataGridTextBoxColumn TextCol003 = new DataGridTextBoxColumn();
			TextCol003.NullText="";TextCol003.HeaderText ="支出金额";
			TextCol003.MappingName = "zcje";
			DataGridTextBoxColumn TextCol004 = new DataGridTextBoxColumn();
			TextCol004.NullText="";TextCol004.HeaderText = "支出人";
			TextCol004.MappingName = "ccr";
			DataGridTextBoxColumn TextCol005 = new DataGridTextBoxColumn();
			TextCol005.NullText="";TextCol005.HeaderText = "操作人";
			TextCol005.MappingName = "czr";
			DataGridTextBoxColumn TextCol006 = new DataGridTextBoxColumn();
			TextCol006.NullText="";TextCol006.HeaderText =  "备注";
			TextCol006.MappingName = "demo";
			DataGridTextBoxColumn TextCol007 = new DataGridTextBoxColumn();
			TextCol007.HeaderText = "id";
			TextCol007.MappingName = "id";
			// Width 0 hides the id column but keeps it as the seventh style. The MouseUp handler
			// reads column index 6 as the id, so the order of the Add calls must stay as it is.
			TextCol007.Width=0;
			dts.GridColumnStyles.Add( TextCol001 );
			dts.GridColumnStyles.Add( TextCol002 );
			dts.GridColumnStyles.Add( TextCol003 );
			dts.GridColumnStyles.Add( TextCol004 );
			dts.GridColumnStyles.Add( TextCol005 );
			dts.GridColumnStyles.Add( TextCol006 );
			dts.GridColumnStyles.Add( TextCol007 );
			// Giving both back colours the same value removes the alternating row stripes.
			dts.AlternatingBackColor=System.Drawing.SystemColors.Info;
			dts.BackColor=System.Drawing.SystemColors.Info;
			dts.RowHeadersVisible=false;
			dataGrid1.TableStyles.Add(dts);
			dataGrid1.DataSource =this.da.Tables["m_out"];
			//----------------------绑定控件---------------
			this.DataBinding();
		}
		
		/// <summary>
		/// 将各控件绑定到数据集中的支出记录
		/// </summary>
		private void DataBinding()
		{
			// Each control's bindings are cleared before it is bound again, because binding the
			// same property twice raises an exception. This lets the method run again after every
			// refill.
			this.comboBox1.DataBindings.Clear();
			this.comboBox1.DataBindings.Add("Text",da,"m_out.leibie");	
			this.dateTimePicker1.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Add("Value",da,"m_out.shijian");  //Mono的DateTimePicker.Text只按显示格式解析，绑定Value
			this.textBox1.DataBindings.Clear();
			this.textBox1.DataBindings.Add("Text",da,"m_out.zcje");
			this.textBox2.DataBindings.Clear();
			this.textBox2.DataBindings.Add("Text",da,"m_out.ccr");
			this.txt备注.DataBindings.Clear();
			this.txt备注.DataBindings.Add("Text",da,"m_out.demo");
			this.textBox3.DataBindings.Clear();
			// The hidden textBox3 always holds the current row's id. Add and edit never clear this
			// binding, so it still names the row that Delete and Update target by id.
			this.textBox3.DataBindings.Add("Text",da,"m_out.id");
			// The controls above all name da with member "m_out", so this is the same manager they
			// use, and its Position drives them.
			myBind = this.BindingContext[da,"m_out"];
		}

		private void btnadd_Click(object sender, System.EventArgs e)
		{
			// True sends the next Save click into the INSERT branch.
			bNewRecord=true;
			this.comboBox1.Enabled=true;
			this.dateTimePicker1.Enabled=true;
			this.textBox1.Enabled=true;
			this.textBox2.Enabled=true;
			this.txt备注.Enabled=true;
			this.btncancel.Enabled=true;
			this.btnsave.Enabled=true;
			// Add, Delete, Edit and Quit stay disabled until Save succeeds or Cancel is clicked,
			// which keeps the form in add mode.
			this.btnadd.Enabled=false;
			this.btndel.Enabled=false;
			this.btnmod.Enabled=false;
			this.btnquit.Enabled=false;

			// Clearing the bindings stops typed values from being written into the current dataset
			// row. The values reach the database only through the INSERT.
			this.comboBox1.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Clear();
			this.textBox1.DataBindings.Clear();
			this.textBox2.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();
			this.txt备注.Text="";
			// On a DropDownList combo, setting Text selects the matching item, here the first
			// category.
			this.comboBox1.Text="税金";
			// The date defaults to midnight today, which lies inside the load-day bounds, so the
			// new row appears after the refill.
			this.dateTimePicker1.Value=DateTime.Now.Date;
			this.textBox1.Text="";
			this.textBox2.Text="";
			this.txt备注.Text="";
		}

		private void btnquit_Click(object sender, System.EventArgs e)
		{
			// btnquit also carries DialogResult.Cancel, which closes a modally shown form; Close
			// covers a form that is not modal.
			Close() ;
		}

		private void btndel_Click(object sender, System.EventArgs e)
		{
			try
			{
			
				DialogResult result=MessageBox.Show("确实要删除该支出记录吗？","删除确认",System.Windows.Forms.MessageBoxButtons.OKCancel,
					MessageBoxIcon.Information);
				if (result==System.Windows.Forms.DialogResult.OK)
				{
					String strSQL="DELETE FROM m_out WHERE id='";
					// When the list is empty, textBox3 is blank and Convert.ToInt32 throws, which
					// lands in the catch before any SQL runs.
					strSQL=strSQL+Convert.ToInt32(textBox3.Text)+"'";
					// CreateCommand binds the command to conn, so no Connection assignment is
					// needed here, unlike cmd2 below.
					SqlCommand cmd=conn.CreateCommand() ;
					cmd.CommandText=strSQL;
					conn.Open() ;
					cmd.ExecuteNonQuery();
					conn.Close();
				
					// Post-decrement: nowPosition keeps the position before the move. For example,
					// at position 3, nowPosition becomes 3 and Position becomes 2.
					nowPosition=myBind.Position--;
				
					da.Tables["m_out"].Rows[myBind.Position].Delete();
					// AcceptChanges removes the row marked deleted from the table for good, before
					// the refill replaces the table's contents.
					da.AcceptChanges();
					MessageBox.Show("费用支出记录删除成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da.Clear() ;
					adapter.Fill(da,"m_out");
					DataBinding();
				
					// Position assignments are clamped into range. For example, with 3 rows and
					// position 2 deleted, nowPosition is 2 and 2 rows remain, so Position becomes
					// 1. When the table is empty the assignment is ignored and Position stays -1.
					myBind.Position=nowPosition;
					dataGrid1.DataSource =this.da.Tables["m_out"];
					// With no rows left, Position is -1, and Math.Max keeps CurrentRowIndex at 0.
					dataGrid1.CurrentRowIndex=Math.Max(myBind.Position,0);

					//保存系统日志
					strSQL="INSERT INTO 系统日志(时间,系统日志) VALUES (@shijian,@rizhi) ";
					// The log text holds the long date, the long time and the operator name; a
					// null ID joins in as an empty string.
					string snewBoxno="删除费用支出信息。时间："+DateTime.Now.ToLongDateString();
					snewBoxno=snewBoxno+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;
					
					// A bare SqlCommand has no connection, so Connection is set explicitly before
					// Open.
					SqlCommand cmd2=new SqlCommand();
					cmd2.CommandText=strSQL;
					// Only the date goes into the time column; the clock time is carried inside
					// the log text.
					cmd2.Parameters.AddWithValue("@shijian",DateTime.Now.Date);
					cmd2.Parameters.AddWithValue("@rizhi",snewBoxno);
					cmd2.Connection=conn;
					conn.Open();
					cmd2.ExecuteNonQuery();
					conn.Close();

				}
			}
			catch
			{
				// This message also appears when the row was already deleted and only the log
				// insert failed, because one catch covers both commands.
				MessageBox.Show("删除费用支出记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				// The failure can happen before Open or after Close, so the connection is closed
				// only if it is still open.
				if (conn.State ==System.Data.ConnectionState.Open)
					conn.Close();
				return;
			}
		}

		private void btnmod_Click(object sender, System.EventArgs e)
		{
			// False routes Save to the UPDATE branch. Clearing the bindings keeps edits out of the
			// DataSet row, while the controls keep the values last shown as the starting text.
			bNewRecord=false;
			this.comboBox1.Enabled=true;
			this.dateTimePicker1.Enabled=true;
			this.textBox1.Enabled=true;
			this.textBox2.Enabled=true;
			this.txt备注.Enabled=true;
			this.btncancel.Enabled=true;
			this.btnsave.Enabled=true;
			this.btnadd.Enabled=false;
			this.btndel.Enabled=false;
			this.btnmod.Enabled=false;
			this.btnquit.Enabled=false;
			this.comboBox1.DataBindings.Clear();
			this.dateTimePicker1.DataBindings.Clear();
			this.textBox1.DataBindings.Clear();
			this.textBox2.DataBindings.Clear();
			this.txt备注.DataBindings.Clear();
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
			this.comboBox1.Enabled=false;
			this.dateTimePicker1.Enabled=false;
			this.textBox1.Enabled=false;
			this.textBox2.Enabled=false;
			this.txt备注.Enabled=false;
			this.btncancel.Enabled=false;
			this.btnsave.Enabled=false;
			this.btnadd.Enabled=true;
			this.btndel.Enabled=true;
			this.btnmod.Enabled=true;
			this.btnquit.Enabled=true;
			// Rebinding reloads the controls from the dataset row, discarding unsaved text. The
			// position is saved and restored around it.
			nowPosition=myBind.Position;
			this.DataBinding();
			myBind.Position=nowPosition;
		}

		private void btnsave_Click(object sender, System.EventArgs e)
		{
			// The amount is parsed once, in the current culture. Blank or non-numeric text leaves
			// CashAmt false, and both branches return before touching the database.
			bool CashAmt=false;
			decimal di = new decimal(0 );
			try
			{
				// Convert.ToDecimal uses the current culture. For example, "12.50" gives 12.50,
				// while "" or "abc" throws and leaves CashAmt false.
				di=Convert.ToDecimal(this.textBox1.Text );
				CashAmt=true;
			}
			catch
			{
				CashAmt=false;
			}
			// bNewRecord does not change inside this method, so exactly one of the two branches
			// runs.
			if(this.bNewRecord==true)//ADD
			{
			
				try
				{
					// The check sits inside the try but returns before the connection is opened,
					// so it needs no cleanup.
					if(CashAmt==false)
					{
						MessageBox.Show("金额输入不合法！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this.textBox1.Focus();
						return;
					}
					string strSQL="INSERT INTO m_out(leibie,shijian,zcje,ccr,czr,demo) VALUES (@leibie,@shijian,@zcje,@ccr,@czr,@demo) ";
					SqlCommand cmd=conn.CreateCommand() ;
					cmd.CommandText=strSQL;
					cmd.Parameters.AddWithValue("@leibie",comboBox1.Text);
					// Value carries any time of day the picker holds; Add sets it to midnight, but
					// a picked date keeps the time already in the control.
					cmd.Parameters.AddWithValue("@shijian",dateTimePicker1.Value);
					cmd.Parameters.AddWithValue("@zcje",Convert.ToDecimal(textBox1.Text));
					cmd.Parameters.AddWithValue("@ccr",textBox2.Text);
					// AddWithValue with a null value leaves the parameter unsupplied and the
					// command fails, hence the empty-string fallback.
					cmd.Parameters.AddWithValue("@czr",this.ID ?? "");
					cmd.Parameters.AddWithValue("@demo",txt备注.Text);
					conn.Open() ;
					cmd.ExecuteNonQuery();
					conn.Close();
					//重新绑定数据库
					if(this.BindingContext[da,"m_out"].Count==0)										
						myBind.Position+=1;//判断，EDIT安放错误时控件绑定失败
					
					//add编辑后,将编辑后的数据集置为进入编辑前的状态！！
					da.AcceptChanges();
					MessageBox.Show("支出记录添加成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da.Clear() ;
					adapter.Fill(da,"m_out");
					dataGrid1.DataSource=da.Tables["m_out"];
					//调用函数绑定
					DataBinding();
					// With one row the position is already 0; with more rows, the last row is
					// selected.
					if(myBind.Count>1)	
						myBind.Position = this.myBind.Count-1;
					//调用函数进行控件的可用或者禁用
					this.txt备注.Enabled=false;
					this.comboBox1.Enabled=false;
					this.textBox1.Enabled=false;
					this.textBox2.Enabled=false;
					this.dateTimePicker1.Enabled=false;
					this.btncancel.Enabled=false;
					this.btnsave.Enabled=false;
					this.btnadd.Enabled=true;
					this.btndel.Enabled=true;
					this.btnmod.Enabled=true;
					this.btnquit.Enabled=true;		
					this.dataGrid1.Refresh();
					// Focus returns to Add, ready for the next entry.
					this.btnadd.Focus();
				}
				catch
				{
					MessageBox.Show("添加支出记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (conn.State ==System.Data.ConnectionState.Open)
						conn.Close();
					return;
				}
			}//ADD over
			
			if(this.bNewRecord==false)//EDIT
			{
				try
				{
					if(CashAmt==false)
					{
						MessageBox.Show("金额输入不合法！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
						this.textBox1.Focus();
						return;
					}
					String strSQL=" UPDATE m_out SET ";					
					strSQL+=" leibie=@leibie, shijian=@shijian, zcje=@zcje, ccr=@ccr, czr=@czr, demo=@demo WHERE id='";
					// textBox3 still carries the id of the row chosen before editing, because
					// btnmod_Click does not clear its binding.
					strSQL=strSQL+Convert.ToInt32(textBox3.Text)+"'";
					SqlCommand cmd=conn.CreateCommand();
					cmd.CommandText=strSQL;
					cmd.Parameters.AddWithValue("@leibie",comboBox1.Text);
					cmd.Parameters.AddWithValue("@shijian",dateTimePicker1.Value);
					cmd.Parameters.AddWithValue("@zcje",Convert.ToDecimal(textBox1.Text));
					cmd.Parameters.AddWithValue("@ccr",textBox2.Text);
					cmd.Parameters.AddWithValue("@czr",ID ?? "");
					cmd.Parameters.AddWithValue("@demo",txt备注.Text);
					conn.Open() ;
					cmd.ExecuteNonQuery();
					conn.Close();
					//add编辑后,将编辑后的数据集置为进入编辑前的状态！！
					nowPosition=this.myBind.Position;
					// The edit controls were unbound, so this row still holds its old values;
					// BeginEdit and EndEdit make no change, and the refill brings in the updated
					// values.
					da.Tables["m_out"].Rows[myBind.Position].BeginEdit();
					da.Tables["m_out"].Rows[myBind.Position].EndEdit();
					da.AcceptChanges();
					MessageBox.Show("支出记录修改成功！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Information);
					dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da.Clear() ;
					adapter.Fill(da,"m_out");
					dataGrid1.DataSource=da.Tables["m_out"];
					//调用函数绑定
					DataBinding();
					// The position is restored after DataBinding because DataBinding replaces
					// myBind.
					myBind.Position=nowPosition;
					//保存系统日志
					strSQL="INSERT INTO 系统日志(时间,系统日志) VALUES (@shijian,@rizhi) ";
					string snewBoxno="修改支出信息。时间："+DateTime.Now.ToLongDateString();
					snewBoxno=snewBoxno+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;
					
					SqlCommand cmd2=new SqlCommand();
					cmd2.CommandText=strSQL;
					// Only the date is stored in the log's time column; the clock time travels
					// inside the log text.
					cmd2.Parameters.AddWithValue("@shijian",DateTime.Now.Date);
					cmd2.Parameters.AddWithValue("@rizhi",snewBoxno);
					cmd2.Connection=conn;
					conn.Open();
					cmd2.ExecuteNonQuery();
					conn.Close();
					
					//调用函数进行控件的可用或者禁用
					this.txt备注.Enabled=false;
					this.comboBox1.Enabled=false;
					this.dateTimePicker1.Enabled=false;
					this.textBox1.Enabled=false;
					this.textBox2.Enabled=false;
					this.btncancel.Enabled=false;
					this.btnsave.Enabled=false;
					this.btnadd.Enabled=true;
					this.btndel.Enabled=true;
					this.btnmod.Enabled=true;
					this.btnquit.Enabled=true;	
					this.dataGrid1.Refresh();
				}
				catch
				{
					MessageBox.Show("修改支出记录发生错误！","错误提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if (conn.State ==System.Data.ConnectionState.Open)
						conn.Close();
					return;
				}
			}//EDIT END
		}

		private void dataGrid1_MouseUp(object sender, MouseEventArgs e)
		{
			// Clicks are ignored while Save is enabled, so the current row cannot change in the
			// middle of an add or edit.
			if (this.btnsave.Enabled!=true)
			{
				// The mouse coordinates are already relative to the grid, which is what HitTest
				// expects.
				System.Drawing.Point myPoint = new Point(e.X,e.Y);
				// The grid is bound to the DataTable, while the edit controls are bound to the
				// DataSet with member "m_out", so they use separate currency managers and a grid
				// click does not move the controls. The loop below walks myBind from row 0 until
				// the hidden id box matches the clicked row's id. If no id matches, it stops on
				// the last row.
				DataGrid.HitTestInfo hitTest = this.dataGrid1.HitTest(myPoint);
				if(hitTest.Type == DataGrid.HitTestType.Cell)
				{
					// Column index 6 is the zero-width id column, the seventh style added in the
					// Load handler.
					dataGrid1.Select(hitTest.Row);
					string sXuanze ="";
					sXuanze=dataGrid1[dataGrid1.CurrentCell.RowNumber,6].ToString();
					// For example, if the clicked id is 42 and the rows hold ids 40, 41 and 42,
					// positions 0 and 1 do not match, and at position 2 textBox3 reads 42, so the
					// loop returns there.
					myBind.Position = 0;
					int iPos=this.BindingContext[da,"m_out"].Count;
					for(int i=0;i<iPos;i++)
					{
						if(Convert.ToInt32(sXuanze)==Convert.ToInt32(textBox3.Text))//文本框id
						{
							return;
						}
						myBind.Position+=1;
					}
				}
			}
		}

		/// <summary>
		/// Enter moves focus from amount to payer to note and then to Save.
		/// </summary>
		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
				this.textBox2.Focus();
		}

		private void textBox2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter in the payer box moves on to the note, the next step in the entry sequence.
			if(e.KeyCode==Keys.Enter)
				this.txt备注.Focus();
		}

		private void txt备注_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
				this.btnsave.Focus();
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Choosing a category moves focus to the amount, the next field to fill in.
            this.textBox1.Focus();
		}

		private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
		{
            // Changing the date also sends focus to the amount box. Assigning Value in the Add
            // handler raises this event as well, whenever the new date differs from the one shown.
            this.textBox1.Focus();
		}
	}
}
