/*
 * Runs a name-based search for goods in the 数量商品 table and hands the result to the caller's form.
 * Load builds a parameterised adapter on the caller-supplied conn. The Find button and the Enter
 * key each fill da and count the rows. When any row matches, they give the adapter to f1, call
 * f1.spfind() and close the dialog. Only the button path also writes a 系统日志 entry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace 会员管理系统
{
	/// <summary>
	/// Form数量商品查找 的摘要说明。
	/// </summary>
	public class Form数量商品查找 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtname;
		private System.Windows.Forms.Button btnfind;
		private System.Windows.Forms.Button btnquit;
		private System.Data.DataSet da;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Must be set by the opening code before the form loads, because Load builds the adapter
		/// on it and both search paths open and close it explicitly.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Used only as the operator name appended to the log message.
		/// </summary>
		public string ID;
		/// <summary>
		/// Must be set before a search finds rows; it then receives the adapter with its search
		/// value already bound.
		/// </summary>
		public Form数量商品信息 f1;

		public Form数量商品查找()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form数量商品查找));
			this.label2 = new System.Windows.Forms.Label();
			this.txtname = new System.Windows.Forms.TextBox();
			this.btnfind = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.da = new System.Data.DataSet();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(30, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 16);
			this.label2.TabIndex = 30;
			this.label2.Text = "商品名称：";
			// 
			// txtname
			// 
			this.txtname.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtname.Location = new System.Drawing.Point(94, 33);
			this.txtname.Name = "txtname";
			this.txtname.Size = new System.Drawing.Size(128, 21);
			this.txtname.TabIndex = 29;
			this.txtname.Text = "";
			this.txtname.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtname_KeyDown);
			// 
			// btnfind
			// 
			this.btnfind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnfind.Image = ((System.Drawing.Image)(resources.GetObject("btnfind.Image")));
			this.btnfind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfind.Location = new System.Drawing.Point(56, 80);
			this.btnfind.Name = "btnfind";
			this.btnfind.Size = new System.Drawing.Size(67, 30);
			this.btnfind.TabIndex = 32;
			this.btnfind.Text = "查找 &F";
			this.btnfind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnfind.Click += new System.EventHandler(this.btnfind_Click);
			// 
			// btnquit
			// 
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(135, 80);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(67, 30);
			this.btnquit.TabIndex = 49;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form数量商品查找
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnquit;
			this.ClientSize = new System.Drawing.Size(250, 133);
			this.Controls.Add(this.txtname);
			this.Controls.Add(this.btnquit);
			this.Controls.Add(this.btnfind);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form数量商品查找";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "按照商品名称模糊查找";
			this.Load += new System.EventHandler(this.Form数量商品查找_Load);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnquit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Form数量商品查找_Load(object sender, System.EventArgs e)
		{
			txtname.Focus();
			// The LIKE parameter stays unset here and gets its value only when a search runs; the
			// 商品分类 filter is fixed in the SQL.
			adapter = new SqlDataAdapter("SELECT * FROM 数量商品 where 商品名称 like @商品名称 and 商品分类='数量商品' ",conn);
			adapter.SelectCommand.Parameters.Add(new SqlParameter("@商品名称", System.Data.SqlDbType.VarChar,50,"商品名称"));

		}

		private void btnfind_Click(object sender, System.EventArgs e)
		{
			if (txtname.Text=="")
			{
				MessageBox.Show("查询条件为空，请重新输入","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				txtname.Focus();
			}
			else
			{
				// Wrapping the text in % matches it anywhere in the name, e.g. "奶" becomes "%奶%"
				// and matches "牛奶粉".
				adapter.SelectCommand.Parameters[0].Value="%"+ txtname.Text+"%";
				conn.Open();
				adapter.Fill(da,"数量商品");
				conn.Close();
				DataTable dt=da.Tables["数量商品"];
				string a;
				int  i=0;
				// The loop only counts rows, so i ends equal to dt.Rows.Count and zero selects the
				// not-found message.
				foreach(DataRow dr in dt.Rows)
				{
					a=dr["商品编号"].ToString();
					i++;
				}
				if (i==0)
				{
					MessageBox.Show("没有找到相关商品！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtname.Focus();
				}
				else
				{
					f1.adapter3=adapter;
					f1.spfind();
					// The 时间 column gets today's date as a string, while the message carries the
					// long date, the long time and ID.
					string strlog = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) ";
					string strmsg ="数量商品查找。时间："; 
					strmsg+= DateTime.Now.ToLongDateString(); 
					strmsg+= DateTime.Now.ToLongTimeString();
					strmsg+="。操作人员姓名： "; 
					strmsg+= ID;
					SqlCommand cmd1 =new SqlCommand();
					cmd1.CommandText=strlog;
					cmd1.Parameters.AddWithValue("@时间", DateTime.Now.Date.ToString());
					cmd1.Parameters.AddWithValue("@系统日志", strmsg);
					cmd1.Connection =conn;
					conn.Open(); 
					cmd1.ExecuteNonQuery();//insert into  日志
					conn.Close();
					this.Close();
				}
			}	
		}

		private void txtname_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode==Keys.Enter)
			{
				// Marks the Enter key as processed before running the same search the Find button
				// runs.
				e.Handled=true;
				if (txtname.Text=="")
				{
					MessageBox.Show("查询条件为空，请重新输入","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
					txtname.Focus();
				}
				else
				{
					adapter.SelectCommand.Parameters[0].Value="%"+ txtname.Text+"%";
					conn.Open();
					adapter.Fill(da,"数量商品");
					conn.Close();
					DataTable dt=da.Tables["数量商品"];
					string a;
					int  i=0;
					foreach(DataRow dr in dt.Rows)
					{
						a=dr["商品编号"].ToString();
						i++;
					}
					if (i==0)
					{
						MessageBox.Show("没有找到相关商品！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
						txtname.Focus();
					}
					else
					{
						// Unlike the button path, a match found by pressing Enter closes the
						// dialog without inserting a log entry.
						f1.adapter3=adapter;
						f1.spfind();
						this.Close();
					}
				}
			}
			
			base.OnKeyDown (e);
		}

	}
}
