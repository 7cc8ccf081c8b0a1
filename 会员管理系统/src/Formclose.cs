/*
 * Shows an exit dialog whose drop-down offers four ways to leave: quit, quit and shut the computer
 * down, back up the SQL Server database and quit, or back up and shut down. On load it builds an
 * OLE DB connection to slhy_config.mdb in the executable's folder, and the backup paths read the
 * database name from that file. The confirm handler branches on the selected index. Each backup
 * path registers a timestamped disk dump device through the SQL connection given by the caller and
 * then backs up into it. Cancel writes false to the close field of the Form主界面 in f1 and then
 * closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace 会员管理系统
{
	/// <summary>
	/// Formclose 的摘要说明。
	/// </summary>
	public class Formclose : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Items 0–3 drive both the description text and the confirm action, so reordering the
		/// items changes what each choice does.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// Holds the description of the currently selected option and is rewritten on every
		/// selection change.
		/// </summary>
		private System.Windows.Forms.Label label;
		/// <summary>
		/// Not created here; the caller must assign it before a backup option is confirmed, because
		/// both backup branches open it.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Built in Formclose_Load and opened only long enough to read the database name.
		/// </summary>
		public System.Data.OleDb.OleDbConnection conn1;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Read only by the cancel handler, which needs it set before Cancel is clicked.
        /// </summary>
        public Form主界面 f1;
		
		public Formclose()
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
				if(components != null)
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
		private MyXPButton.MyXPButton myXPButton1;
        /// <summary>
        /// The cancel button is also the form's CancelButton, so Esc is routed to it, and it
        /// carries DialogResult.Cancel.
        /// </summary>
        private MyXPButton.MyXPButton myXPButton2;
        private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Formclose));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.myXPButton1 = new MyXPButton.MyXPButton();
            this.myXPButton2 = new MyXPButton.MyXPButton();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(15, 26);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(52, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "希望计算机做什么？";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "关闭应用程序",
            "关闭应用程序后关闭计算机",
            "备份数据后关闭应用程序",
            "备份数据后关闭计算机"});
            this.comboBox1.Location = new System.Drawing.Point(52, 42);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(168, 20);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(52, 74);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(192, 24);
            this.label.TabIndex = 4;
            this.label.Text = "结束会话，并关闭该管理系统。";
            // 
            // myXPButton1
            // 
            this.myXPButton1.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.myXPButton1.BtnShape = MyXPButton.emunType.BtnShape.Rectangle;
            this.myXPButton1.BtnStyle = MyXPButton.emunType.XPStyle.Normal;
            this.myXPButton1.Location = new System.Drawing.Point(62, 100);
            this.myXPButton1.Name = "myXPButton1";
            this.myXPButton1.Size = new System.Drawing.Size(64, 26);
            this.myXPButton1.TabIndex = 1;
            this.myXPButton1.Text = "确定 &O";
            this.myXPButton1.Click += new System.EventHandler(this.myXPButton1_Click);
            // 
            // myXPButton2
            // 
            this.myXPButton2.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.myXPButton2.BtnShape = MyXPButton.emunType.BtnShape.Rectangle;
            this.myXPButton2.BtnStyle = MyXPButton.emunType.XPStyle.Normal;
            this.myXPButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myXPButton2.Location = new System.Drawing.Point(134, 100);
            this.myXPButton2.Name = "myXPButton2";
            this.myXPButton2.Size = new System.Drawing.Size(64, 26);
            this.myXPButton2.TabIndex = 7;
            this.myXPButton2.Text = "取消 &C";
            this.myXPButton2.Click += new System.EventHandler(this.myXPButton2_Click);
            // 
            // Formclose
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.myXPButton2;
            this.ClientSize = new System.Drawing.Size(234, 138);
            this.Controls.Add(this.myXPButton2);
            this.Controls.Add(this.myXPButton1);
            this.Controls.Add(this.label);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Formclose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "退出系统";
            this.Load += new System.EventHandler(this.Formclose_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void btnok_Click(object sender, System.EventArgs e)
		{
			//直接退出程序
			if(this.comboBox1.SelectedIndex==0)
			{
				Application.Exit();
			}
                //直接退出后关闭计算机
			else if(this.comboBox1.SelectedIndex==1)
			{
				this.Close();
				ClassExitWindow.ShutDown();
			}
			else if(this.comboBox1.SelectedIndex==2)//备份后退出程序
			{
				//获取数据库名
				OleDbCommand odbc=conn1.CreateCommand();
				odbc.CommandText="SELECT dataname FROM denglu";
				conn1.Open();
				string dataname=(string)odbc.ExecuteScalar();
				conn1.Close();

				//备份数据库
				string time=DateTime.Now.ToString("yyyyMMddHHmmss");
				SqlCommand sqlcmd=new SqlCommand("sp_addumpdevice",conn);
				sqlcmd.CommandType=CommandType.StoredProcedure;
				SqlParameter sqlpara=sqlcmd.Parameters.Add("@devtype",SqlDbType.VarChar,20);
				sqlpara.Value="disk";

				sqlpara=sqlcmd.Parameters.Add("@logicalname",SqlDbType.VarChar);
				sqlpara.Value="Backup"+time;

				sqlpara=sqlcmd.Parameters.Add("@physicalname",SqlDbType.VarChar);
				sqlpara.Value=Application.StartupPath+"\\Backup\\"+time+".dat";

				conn.Open();
				sqlcmd.ExecuteNonQuery();

				SqlCommand sqlcmd1=new SqlCommand("BACKUP DATABASE @data " +" TO Backup"+time,conn);

				sqlcmd1.Parameters.Add(new SqlParameter("@data",SqlDbType.VarChar,100));
				sqlcmd1.Parameters[0].Value=dataname;
				sqlcmd1.ExecuteNonQuery();
				conn.Close();
				Application.Exit();
			}
			else if(this.comboBox1.SelectedIndex==3)
			{
				//获取数据库名
				OleDbCommand odbc=conn1.CreateCommand();
				odbc.CommandText="SELECT dataname FROM denglu";
				conn1.Open();
				string dataname=(string)odbc.ExecuteScalar();
				conn1.Close();

				//备份数据库
				string time=DateTime.Now.ToString("yyyyMMddHHmmss");
				SqlCommand sqlcmd=new SqlCommand("sp_addumpdevice",conn);
				sqlcmd.CommandType=CommandType.StoredProcedure;
				SqlParameter sqlpara=sqlcmd.Parameters.Add("@devtype",SqlDbType.VarChar,20);
				sqlpara.Value="disk";

				sqlpara=sqlcmd.Parameters.Add("@logicalname",SqlDbType.VarChar);
				sqlpara.Value="Backup"+time;

				sqlpara=sqlcmd.Parameters.Add("@physicalname",SqlDbType.VarChar);
				sqlpara.Value=Application.StartupPath+"\\Backup\\"+time+".dat";

				conn.Open();
				sqlcmd.ExecuteNonQuery();

				SqlCommand sqlcmd1=new SqlCommand("BACKUP DATABASE @data " +" TO Backup"+time,conn);

				sqlcmd1.Parameters.Add(new SqlParameter("@data",SqlDbType.VarChar,100));
				sqlcmd1.Parameters[0].Value=dataname;
				sqlcmd1.ExecuteNonQuery();
				conn.Close();
				this.Close();
				ClassExitWindow.ShutDown();
			}
		}

		/// <summary>
		/// Only builds the OLE DB connection here and does not open it; the backup branches open
		/// and close it around a single query.
		/// </summary>
		private void Formclose_Load(object sender, System.EventArgs e)
		{
			//获取目录路径
			string path=Application.StartupPath;
			string str=path+"\\slhy_config.mdb";
			//设置连接字符串
			string getdataname="Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+str;
			//新建连接对象
			conn1=new OleDbConnection(getdataname);

			// On a DropDownList, setting Text to a matching item selects it, so SelectedIndex
			// becomes 0. Without this it would stay -1, and the confirm handler would match no
			// branch and do nothing.
			this.comboBox1.Text="关闭应用程序";//设置默认选项
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any index other than 0–2, including -1 when nothing is selected, falls through to
			// the description for the backup-and-shut-down option.
			if(this.comboBox1.SelectedIndex==0)
				this.label.Text="结束会话，并关闭该管理系统。";
			else if(this.comboBox1.SelectedIndex==1)
				this.label.Text="结束会话，退出该管理系统后关闭计算机。";
			else if(this.comboBox1.SelectedIndex==2)
				this.label.Text="结束会话，备份数据后关闭该管理系统。";
			else
				this.label.Text="结束会话，备份数据后退出该管理系统，然后后关闭计算机。";
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
			f1.close=false;
			this.Close();
		}

		/// <summary>
		/// Confirm handler for the four choices, which are keyed by index, so the combo's item
		/// order must match these branches.
		/// </summary>
		private void myXPButton1_Click(object sender, System.EventArgs e)
		{
            //直接退出程序
            if (this.comboBox1.SelectedIndex == 0)
            {
                Application.Exit();
            }
            //直接退出后关闭计算机
            else if (this.comboBox1.SelectedIndex == 1)
            {
                // The dialog is closed first and the shutdown is then requested through
                // ClassExitWindow.
                this.Close();
                ClassExitWindow.ShutDown();
            }
            else if (this.comboBox1.SelectedIndex == 2)//备份后退出程序
            {
                //获取数据库名
                OleDbCommand odbc = conn1.CreateCommand();
                odbc.CommandText = "SELECT dataname FROM denglu";
                // ExecuteScalar returns the first column of the first row, so only the first
                // record in denglu names the database to back up.
                conn1.Open();
                string dataname = (string)odbc.ExecuteScalar();
                conn1.Close();

                //备份数据库
                string time = DateTime.Now.ToString("yyyyMMddHHmmss");
                // sp_addumpdevice registers a named disk backup device on the server, which the
                // BACKUP statement below must refer to by name.
                SqlCommand sqlcmd = new SqlCommand("sp_addumpdevice", conn);
                sqlcmd.CommandType = CommandType.StoredProcedure;
                SqlParameter sqlpara = sqlcmd.Parameters.Add("@devtype", SqlDbType.VarChar, 20);
                sqlpara.Value = "disk";

                sqlpara = sqlcmd.Parameters.Add("@logicalname", SqlDbType.VarChar);
                sqlpara.Value = "Backup" + time;

                sqlpara = sqlcmd.Parameters.Add("@physicalname", SqlDbType.VarChar);
                // The file goes into a Backup folder under the executable's directory, named after
                // the stamp, for example Backup\<14 digits>.dat.
                sqlpara.Value = Application.StartupPath + "\\Backup\\" + time + ".dat";

                // Opened once and kept open for both commands, so the device registration and the
                // backup run on the same connection.
                conn.Open();
                sqlcmd.ExecuteNonQuery();

                // The device name is spliced in from the same time value used for @logicalname; if
                // the two differed, the backup would target a device that was never registered.
                SqlCommand sqlcmd1 = new SqlCommand("BACKUP DATABASE @data " + " TO Backup" + time, conn);

                // The database name is passed as a variable, which BACKUP DATABASE accepts in
                // place of a literal name; the parameter size is 100 characters.
                sqlcmd1.Parameters.Add(new SqlParameter("@data", SqlDbType.VarChar, 100));
                sqlcmd1.Parameters[0].Value = dataname;
                sqlcmd1.ExecuteNonQuery();
                conn.Close();
                // The process exits only after the backup has finished and the connection is
                // closed.
                Application.Exit();
            }
            else if (this.comboBox1.SelectedIndex == 3)
            {
                //获取数据库名
                OleDbCommand odbc = conn1.CreateCommand();
                odbc.CommandText = "SELECT dataname FROM denglu";
                conn1.Open();
                string dataname = (string)odbc.ExecuteScalar();
                conn1.Close();

                //备份数据库
                string time = DateTime.Now.ToString("yyyyMMddHHmmss");
                SqlCommand sqlcmd = new SqlCommand("sp_addumpdevice", conn);
                sqlcmd.CommandType = CommandType.StoredProcedure;
                SqlParameter sqlpara = sqlcmd.Parameters.Add("@devtype", SqlDbType.VarChar, 20);
                sqlpara.Value = "disk";

                sqlpara = sqlcmd.Parameters.Add("@logicalname", SqlDbType.VarChar);
                sqlpara.Value = "Backup" + time;

                sqlpara = sqlcmd.Parameters.Add("@physicalname", SqlDbType.VarChar);
                sqlpara.Value = Application.StartupPath + "\\Backup\\" + time + ".dat";

                conn.Open();
                sqlcmd.ExecuteNonQuery();

                SqlCommand sqlcmd1 = new SqlCommand("BACKUP DATABASE @data " + " TO Backup" + time, conn);

                sqlcmd1.Parameters.Add(new SqlParameter("@data", SqlDbType.VarChar, 100));
                sqlcmd1.Parameters[0].Value = dataname;
                sqlcmd1.ExecuteNonQuery();
                conn.Close();
                this.Close();
                ClassExitWindow.ShutDown();
            }
        }

        private void myXPButton2_Click(object sender, System.EventArgs e)
        {
            // Also runs for Esc, since this button is the form's CancelButton.
            f1.close = false;
            this.Close();
        }

	}
}
