/*
 * Shows a login dialog that fades in, fills the user list with employees flagged for system
 * operation, and checks the chosen name and typed password against rows held in the shared
 * DataSet. The caller must assign conn before the form loads, since Load queries through it at
 * once; connmaster is only passed on. Every attempt, wrong or right, is written to the system log
 * table, and a third wrong password closes the form. On success the form hides, records the user
 * in a local Access config file if its user table is empty, and opens the main form modally,
 * closing itself once that returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace 会员管理系统
{
	/// <summary>
	/// Form用户登录 的摘要说明。
	/// </summary>
	public class Form用户登录 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Holds the 员工信息 table filled in Load and refilled on each selection; the login click
		/// reads names and passwords from it rather than querying again.
		/// </summary>
		private System.Data.DataSet da;
		/// <summary>
		/// Wrong tries so far for this form instance; the click handler closes the form when a
		/// wrong password arrives with this already at 2, so the third miss ends the session.
		/// </summary>
		private int i =0;  //密码错误次数
		public System.Data.SqlClient.SqlConnection  conn;
		public System.Data.SqlClient.SqlConnection  connmaster;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox1;
		private MyXPButton.MyXPButton myXPButton1;
		private MyXPButton.MyXPButton myXPButton2;
		/// <summary>
		/// Set in Load to point at slhy_config.mdb in the startup folder; it is opened only briefly
		/// around each command.
		/// </summary>
		public System.Data.OleDb.OleDbConnection conn1;  //配置数据库连接
		public System.Data.SqlClient.SqlDataAdapter adapter;
		private System.ComponentModel.IContainer components;

		public Form用户登录()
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form用户登录));
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.da = new System.Data.DataSet();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.myXPButton1 = new MyXPButton.MyXPButton();
            this.myXPButton2 = new MyXPButton.MyXPButton();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Location = new System.Drawing.Point(110, 52);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(112, 20);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox1_KeyDown);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "用户名称：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(38, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "登录密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(110, 87);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(112, 21);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.Text = "";
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(38, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "用户编号：";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(110, 15);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(112, 21);
            this.textBox1.TabIndex = 7;
            this.textBox1.Text = "";
            // 
            // myXPButton1
            // 
            this.myXPButton1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.myXPButton1.BtnShape = MyXPButton.emunType.BtnShape.Rectangle;
            this.myXPButton1.BtnStyle = MyXPButton.emunType.XPStyle.FadeBitton;
            this.myXPButton1.Image = ((System.Drawing.Image)(resources.GetObject("myXPButton1.Image")));
            this.myXPButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myXPButton1.Location = new System.Drawing.Point(59, 127);
            this.myXPButton1.Name = "myXPButton1";
            this.myXPButton1.Size = new System.Drawing.Size(70, 33);
            this.myXPButton1.TabIndex = 8;
            this.myXPButton1.Text = "登录";
            this.myXPButton1.Click += new System.EventHandler(this.myXPButton1_Click);
            // 
            // myXPButton2
            // 
            this.myXPButton2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.myXPButton2.BtnShape = MyXPButton.emunType.BtnShape.Rectangle;
            this.myXPButton2.BtnStyle = MyXPButton.emunType.XPStyle.FadeBitton;
            this.myXPButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myXPButton2.Image = ((System.Drawing.Image)(resources.GetObject("myXPButton2.Image")));
            this.myXPButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myXPButton2.Location = new System.Drawing.Point(144, 127);
            this.myXPButton2.Name = "myXPButton2";
            this.myXPButton2.Size = new System.Drawing.Size(70, 33);
            this.myXPButton2.TabIndex = 8;
            this.myXPButton2.Text = "退出";
            this.myXPButton2.Click += new System.EventHandler(this.myXPButton2_Click);
            // 
            // Form用户登录
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.CancelButton = this.myXPButton2;
            this.ClientSize = new System.Drawing.Size(274, 175);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.myXPButton1,
                                                                          this.textBox1,
                                                                          this.txtPassword,
                                                                          this.label3,
                                                                          this.comboBox1,
                                                                          this.label1,
                                                                          this.label2,
                                                                          this.myXPButton2});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form用户登录";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.Load += new System.EventHandler(this.Form用户登录_Load);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


		private void Form用户登录_Load(object sender, System.EventArgs e)
		{
			// Opacity starts at 0 here and the timer raises it by 0.05 per tick, so the form is
			// fully opaque after about 20 ticks.
			timer1.Enabled=true;
			this.Opacity=0;
			adapter=new SqlDataAdapter("select * from 员工信息 WHERE 系统操作='是'",conn);
			adapter.Fill(da,"员工信息");
			DataTable dt=da.Tables["员工信息"];
			
			foreach(DataRow dr in dt.Rows)
			{
				// Names are added in row order, which SelectedIndexChanged relies on to map a list
				// index back to a row.
				this.comboBox1.Items.AddRange(new object[]{dr["姓名"].ToString()});
			}
			SqlCommand myc=conn.CreateCommand();//检查系统是否初始化
			// Counts every employee row, not only those flagged for system operation, to tell
			// whether the database has been set up.
			myc.CommandText="SELECT COUNT(*)FROM 员工信息";
			conn.Open();
			int numw=(int)myc.ExecuteScalar();
			conn.Close();
			if (numw>0)
			{
				// Selecting the first name fires SelectedIndexChanged, which fills the employee
				// number box.
				this.comboBox1.SelectedIndex=0;
			}
			else if (numw==0) 
			{
				MessageBox.Show("系统没有初始化，请先运行Connect.exe初始化数据库！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Warning );
				this.Close();
			}
	

			//配置数据库路径
			string paress=Application .StartupPath;
			string paass=paress+"\\slhy_config.mdb";
			string cjt="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+paass;
			conn1=new OleDbConnection (cjt);

		}

		/// <summary>
		/// The timer interval is left at its default of 100 ms, so the fade takes around two
		/// seconds.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (this.Opacity<1) 
			this.Opacity+=0.05;
			else
				timer1.Enabled=false;
		}

		private void comboBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter)
			{
				e.Handled = true;
				this.txtPassword.Focus();
			}			
			// The key event is passed on to the form's own KeyDown handling whether or not Enter
			// was pressed.
			this.OnKeyDown(e);
		}

		private void txtPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode ==Keys.Enter)
			{
				this.myXPButton1.Focus();
				// Pressing Enter in the password box acts as a click on the login button.
				this.myXPButton1.PerformClick();
			}	
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Clearing first keeps Fill from appending duplicate rows; the table is then re-read,
            // and the row at the selected index gives the employee number.
            da.Clear();
			adapter.Fill(da,"员工信息");
			DataTable dt=da.Tables["员工信息"];
			System.Data.DataRow dd;
		    dd= dt.Rows[this.comboBox1.SelectedIndex];//按下拉列表顺序取对应记录
			this.textBox1.Text=dd["员工编号"].ToString();
			this.txtPassword.Focus();
		}

		private void myXPButton1_Click(object sender, System.EventArgs e)
		{
			if (this.comboBox1.Text=="" ) 
			{
				MessageBox.Show("请选择用户名！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Warning );
				comboBox1.Focus();
			}
				DataTable dt=da.Tables["员工信息"];
				bool bj=false; 
				// Looks for a row whose name exactly matches the combo box text.
				foreach(DataRow dr in dt.Rows)
				{
					if (this.comboBox1.Text==dr["姓名"].ToString() ) 
					{
                        bj = true;
						break;
					}
				}
				if(!bj)
				{
					MessageBox.Show("请选择或输入正确的用户名！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Warning );
					comboBox1.Focus();
				}

			
			// Only rows whose name matches act, and the branch taken depends on the password and
			// on i. For example, misses with i at 0 and then 1 log and raise i to 2, and the third
			// miss logs and closes.
			foreach(DataRow dr in dt.Rows)
			{
				if(this.txtPassword.Text!=dr["登录密码"].ToString()&&this.comboBox1.Text==dr["姓名"].ToString()&&i<2) 
				{
					string sql;//对密码错误记录日志
					sql= "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
					SqlCommand myc=new SqlCommand();
					myc.CommandText =sql;
					// The time column gets only the date part; the full date and time go into the
					// log text.
					myc.Parameters.AddWithValue("@time", System.DateTime.Now.Date.ToString());
					myc.Parameters.AddWithValue("@log", "登录系统密码错误。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.comboBox1.Text);
					myc.Connection =this.conn; 
					conn.Open();
					myc.ExecuteNonQuery();
					conn.Close();

					MessageBox.Show("密码错误！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Warning );
					i=i+1;
					this.txtPassword.Focus();
					this.txtPassword.SelectAll();
				}
					//输入密码错误，记日志并退出系统
				else if(this.txtPassword.Text!=dr["登录密码"].ToString()&&this.comboBox1.Text==dr["姓名"].ToString()&&i>=2) 
				{
					string sql;//对密码错误记录日志
					sql= "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
					SqlCommand myc=new SqlCommand();
					myc.CommandText =sql;
					myc.Parameters.AddWithValue("@time", System.DateTime.Now.Date.ToString());
					myc.Parameters.AddWithValue("@log", "登录系统密码错误。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.comboBox1.Text);
					myc.Connection =this.conn; 
					conn.Open();
					myc.ExecuteNonQuery();
					conn.Close();
					
					MessageBox.Show("密码三次输入错误，程序将退出！","消息框标题",MessageBoxButtons.OK,MessageBoxIcon.Warning ); 
					this.Close();
				}
				else if(this.txtPassword.Text==dr["登录密码"].ToString()&&this.comboBox1.Text ==dr["姓名"].ToString())
				{
					string sql;//对登录系统记录时间
					sql= "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
					SqlCommand myc=new SqlCommand();
					myc.CommandText =sql;
					myc.Parameters.AddWithValue("@time", System.DateTime.Now.Date.ToString());
					myc.Parameters.AddWithValue("@log", "系统登录。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+this.comboBox1.Text);
					myc.Connection =this.conn; 
					conn.Open();
					myc.ExecuteNonQuery();
					conn.Close();
					//在配置数据子表中加入操作人员 
					OleDbCommand cmd=conn1.CreateCommand();//检查操作人员记录是否存在
					string tmp1="SELECT COUNT(*) FROM sys_user";
					cmd.CommandText =tmp1;
					conn1.Open();
					int num=(int)cmd.ExecuteScalar(); 
					conn1.Close();
					// A row with the employee number and current time is added only when sys_user
					// is empty, so an existing entry is left as it is.
					if(num==0)//如果操作人员表为空
					{
						string stra2="";
						stra2="INSERT INTO sys_user(编号,时间) VALUES (?, ?) ";
						OleDbCommand myc1=conn1.CreateCommand();
						myc1.CommandText =stra2;
						myc1.Parameters.AddWithValue("p1", this.textBox1.Text);
						myc1.Parameters.AddWithValue("p2", System.DateTime.Now.ToString());
						conn1.Open();
						myc1.ExecuteNonQuery();
						conn1.Close();
						
					}

					// The form is hidden rather than closed so it stays alive while the main form
					// runs modally; it closes after ShowDialog returns.
					this.Visible=false;
					Form主界面 f=new Form主界面();
					f.password =this.txtPassword.Text;
					// The main form receives the selected name as its ID, not the employee number.
					f.ID=this.comboBox1.Text ; 
					f.conn=this.conn;
					f.connmaster=connmaster;
					f.ShowDialog();
					this.Close();
				}
			}
		}

		/// <summary>
		/// This button is also the form's CancelButton, so pressing Esc closes the form the same
		/// way.
		/// </summary>
		private void myXPButton2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
