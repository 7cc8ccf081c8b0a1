/*
 * Starts the program and acts as its main window. Main reads a database name from the
 * configuration file beside the program, builds SQL Server connections for that database and for
 * master, hands them to the login form and runs the message loop on it. On Load the window reads
 * the company name and counts goods above their stock limit. On Shown it shows the birthday
 * reminder and, when that count is above zero, the over-stock form. Each menu item opens a module
 * modally and passes it the shared conn, the operator ID and, for some modules, the company name.
 * Closing the window goes through Formclose unless the program is exiting or Windows is shutting
 * down.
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
	/// Form主界面 主界面：登录后打开，菜单打开各模块，关闭时由Formclose决定退出方式。
	/// </summary>
	public class Form主界面 : System.Windows.Forms.Form
	{
		public string password;
		public string ID;
		/// <summary>
		/// The connection shared with every module; Load opens and closes it, so it must be set
		/// before the window loads.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlConnection connmaster;
		public bool close=true;  //Formclose取消时置为false
		private string gsmc="";  //公司名称
		private int maxbj=0;  //超过库存上限的商品数
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menu系统;
		private System.Windows.Forms.MenuItem menu退出;
		private System.Windows.Forms.MenuItem menu前台;
		private System.Windows.Forms.MenuItem menu前台营业;
		private System.Windows.Forms.MenuItem menu预订;
		private System.Windows.Forms.MenuItem menu预约;
		private System.Windows.Forms.MenuItem menu历史结帐单据;
		private System.Windows.Forms.MenuItem menu会员;
		private System.Windows.Forms.MenuItem menu储值卡消费;
		private System.Windows.Forms.MenuItem menu储值卡取款;
		private System.Windows.Forms.MenuItem menu会员卡转帐;
		private System.Windows.Forms.MenuItem menu生日提醒;
		private System.Windows.Forms.MenuItem menu库存;
		private System.Windows.Forms.MenuItem menu进货;
		private System.Windows.Forms.MenuItem menu退货;
		private System.Windows.Forms.MenuItem menu部门领取;
		private System.Windows.Forms.MenuItem menu部门退还;
		private System.Windows.Forms.MenuItem menu易耗品领用;
		private System.Windows.Forms.MenuItem menu部门退还信息浏览;
		private System.Windows.Forms.MenuItem menu资料;
		private System.Windows.Forms.MenuItem menu员工信息;
		private System.Windows.Forms.MenuItem menu客户档案;
		private System.Windows.Forms.MenuItem menu数量商品信息;
		private System.Windows.Forms.MenuItem menu计时商品信息;
		private System.Windows.Forms.MenuItem menu商品折扣设置;
		private System.Windows.Forms.MenuItem menu统计;
		private System.Windows.Forms.MenuItem menu费用支出;
		private System.Windows.Forms.MenuItem menu营业情况统计;
		private System.Windows.Forms.MenuItem menu提成情况统计;
		private System.Windows.Forms.MenuItem menu退单情况统计;
		private System.Windows.Forms.MenuItem menu客户记帐管理;
		private System.Windows.Forms.MenuItem menu维护;
		private System.Windows.Forms.MenuItem menu数据删除;
		private System.Windows.Forms.Label label1;

		public Form主界面()
		{
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menu系统 = new System.Windows.Forms.MenuItem();
			this.menu退出 = new System.Windows.Forms.MenuItem();
			this.menu前台 = new System.Windows.Forms.MenuItem();
			this.menu前台营业 = new System.Windows.Forms.MenuItem();
			this.menu预订 = new System.Windows.Forms.MenuItem();
			this.menu预约 = new System.Windows.Forms.MenuItem();
			this.menu历史结帐单据 = new System.Windows.Forms.MenuItem();
			this.menu会员 = new System.Windows.Forms.MenuItem();
			this.menu储值卡消费 = new System.Windows.Forms.MenuItem();
			this.menu储值卡取款 = new System.Windows.Forms.MenuItem();
			this.menu会员卡转帐 = new System.Windows.Forms.MenuItem();
			this.menu生日提醒 = new System.Windows.Forms.MenuItem();
			this.menu库存 = new System.Windows.Forms.MenuItem();
			this.menu进货 = new System.Windows.Forms.MenuItem();
			this.menu退货 = new System.Windows.Forms.MenuItem();
			this.menu部门领取 = new System.Windows.Forms.MenuItem();
			this.menu部门退还 = new System.Windows.Forms.MenuItem();
			this.menu易耗品领用 = new System.Windows.Forms.MenuItem();
			this.menu部门退还信息浏览 = new System.Windows.Forms.MenuItem();
			this.menu资料 = new System.Windows.Forms.MenuItem();
			this.menu员工信息 = new System.Windows.Forms.MenuItem();
			this.menu客户档案 = new System.Windows.Forms.MenuItem();
			this.menu数量商品信息 = new System.Windows.Forms.MenuItem();
			this.menu计时商品信息 = new System.Windows.Forms.MenuItem();
			this.menu商品折扣设置 = new System.Windows.Forms.MenuItem();
			this.menu统计 = new System.Windows.Forms.MenuItem();
			this.menu费用支出 = new System.Windows.Forms.MenuItem();
			this.menu营业情况统计 = new System.Windows.Forms.MenuItem();
			this.menu提成情况统计 = new System.Windows.Forms.MenuItem();
			this.menu退单情况统计 = new System.Windows.Forms.MenuItem();
			this.menu客户记帐管理 = new System.Windows.Forms.MenuItem();
			this.menu维护 = new System.Windows.Forms.MenuItem();
			this.menu数据删除 = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menu系统, this.menu前台, this.menu会员, this.menu库存, this.menu资料, this.menu统计, this.menu维护});
			this.menu系统.Text = "系统(&S)";
			this.menu系统.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menu退出});
			this.menu退出.Text = "退出(&X)";
			this.menu退出.Click += new System.EventHandler(this.menu退出_Click);
			this.menu前台.Text = "前台(&F)";
			this.menu前台.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menu前台营业, this.menu预订, this.menu预约, this.menu历史结帐单据});
			this.menu前台营业.Text = "前台营业";
			this.menu前台营业.Click += new System.EventHandler(this.menu前台营业_Click);
			this.menu预订.Text = "前台预订";
			this.menu预订.Click += new System.EventHandler(this.menu预订_Click);
			this.menu预约.Text = "美容美发师预约";
			this.menu预约.Click += new System.EventHandler(this.menu预约_Click);
			this.menu历史结帐单据.Text = "历史结帐单据";
			this.menu历史结帐单据.Click += new System.EventHandler(this.menu历史结帐单据_Click);
			this.menu会员.Text = "会员(&M)";
			this.menu会员.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menu储值卡消费, this.menu储值卡取款, this.menu会员卡转帐, this.menu生日提醒});
			this.menu储值卡消费.Text = "储值卡消费";
			this.menu储值卡消费.Click += new System.EventHandler(this.menu储值卡消费_Click);
			this.menu储值卡取款.Text = "储值卡取款";
			this.menu储值卡取款.Click += new System.EventHandler(this.menu储值卡取款_Click);
			this.menu会员卡转帐.Text = "会员卡转帐";
			this.menu会员卡转帐.Click += new System.EventHandler(this.menu会员卡转帐_Click);
			this.menu生日提醒.Text = "生日提醒";
			this.menu生日提醒.Click += new System.EventHandler(this.menu生日提醒_Click);
			this.menu库存.Text = "库存(&K)";
			this.menu库存.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menu进货, this.menu退货, this.menu部门领取, this.menu部门退还, this.menu易耗品领用, this.menu部门退还信息浏览});
			this.menu进货.Text = "进货";
			this.menu进货.Click += new System.EventHandler(this.menu进货_Click);
			this.menu退货.Text = "退货";
			this.menu退货.Click += new System.EventHandler(this.menu退货_Click);
			this.menu部门领取.Text = "部门领取";
			this.menu部门领取.Click += new System.EventHandler(this.menu部门领取_Click);
			this.menu部门退还.Text = "部门退还";
			this.menu部门退还.Click += new System.EventHandler(this.menu部门退还_Click);
			this.menu易耗品领用.Text = "易耗品领用";
			this.menu易耗品领用.Click += new System.EventHandler(this.menu易耗品领用_Click);
			this.menu部门退还信息浏览.Text = "部门退还信息浏览";
			this.menu部门退还信息浏览.Click += new System.EventHandler(this.menu部门退还信息浏览_Click);
			this.menu资料.Text = "资料(&D)";
			this.menu资料.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menu员工信息, this.menu客户档案, this.menu数量商品信息, this.menu计时商品信息, this.menu商品折扣设置});
			this.menu员工信息.Text = "员工信息";
			this.menu员工信息.Click += new System.EventHandler(this.menu员工信息_Click);
			this.menu客户档案.Text = "客户档案";
			this.menu客户档案.Click += new System.EventHandler(this.menu客户档案_Click);
			this.menu数量商品信息.Text = "数量商品信息";
			this.menu数量商品信息.Click += new System.EventHandler(this.menu数量商品信息_Click);
			this.menu计时商品信息.Text = "计时商品信息";
			this.menu计时商品信息.Click += new System.EventHandler(this.menu计时商品信息_Click);
			this.menu商品折扣设置.Text = "商品折扣设置";
			this.menu商品折扣设置.Click += new System.EventHandler(this.menu商品折扣设置_Click);
			this.menu统计.Text = "统计(&T)";
			this.menu统计.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menu费用支出, this.menu营业情况统计, this.menu提成情况统计, this.menu退单情况统计, this.menu客户记帐管理});
			this.menu费用支出.Text = "费用支出";
			this.menu费用支出.Click += new System.EventHandler(this.menu费用支出_Click);
			this.menu营业情况统计.Text = "营业情况统计";
			this.menu营业情况统计.Click += new System.EventHandler(this.menu营业情况统计_Click);
			this.menu提成情况统计.Text = "提成情况统计";
			this.menu提成情况统计.Click += new System.EventHandler(this.menu提成情况统计_Click);
			this.menu退单情况统计.Text = "退单情况统计";
			this.menu退单情况统计.Click += new System.EventHandler(this.menu退单情况统计_Click);
			this.menu客户记帐管理.Text = "客户记帐管理";
			this.menu客户记帐管理.Click += new System.EventHandler(this.menu客户记帐管理_Click);
			this.menu维护.Text = "维护(&W)";
			this.menu维护.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menu数据删除});
			this.menu数据删除.Text = "数据删除";
			this.menu数据删除.Click += new System.EventHandler(this.menu数据删除_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(792, 20);
			this.label1.TabIndex = 0;
			// 
			// Form主界面
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(792, 541);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Name = "Form主界面";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "会员管理系统";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form主界面_Load);
			this.Shown += new System.EventHandler(this.Form主界面_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form主界面_FormClosing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 程序入口：从配置数据库取数据库名，建立连接后打开登录窗体。
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The configuration file sits beside the executable; ExecuteScalar returns the first
			// column of the first row of denglu.
			string str=Application.StartupPath+"\\slhy_config.mdb";
			OleDbConnection conn1=new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+str);
			OleDbCommand odbc=conn1.CreateCommand();
			odbc.CommandText="SELECT dataname FROM denglu";
			conn1.Open();
			string dataname=(string)odbc.ExecuteScalar();
			conn1.Close();

			Form用户登录 f=new Form用户登录();
			// Both connections use Windows authentication on the local server and differ only in
			// their database.
			f.conn=new SqlConnection("server=(local);database="+dataname+";Integrated Security=SSPI");
			f.connmaster=new SqlConnection("server=(local);database=master;Integrated Security=SSPI");
			// Attached before Application.Run so that an Application.Exit call reaches the handler
			// below while the login form still owns the loop.
			f.FormClosing+=new FormClosingEventHandler(login_FormClosing);
			MonoBindings.Install();
			Application.Run(f);
		}

		/// <summary>
		/// Application.Exit（退出选项）：Mono会释放仍在模态循环中的窗体，这些循环不再结束；
		/// 改为从最上层关闭窗体，各ShowDialog依次返回，主界面关闭后登录窗体随之关闭。
		/// </summary>
		private static void login_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closes for any other reason pass through unchanged.
			if(e.CloseReason!=CloseReason.ApplicationExitCall)
				return;
			// Cancelling keeps the login form, and with it the message loop that Application.Run
			// started on it, alive while the dialogs unwind.
			e.Cancel=true;
			Form login=(Form)sender;
			// Posted so the forms are closed after the current closing event returns, not inside
			// it.
			login.BeginInvoke(new MethodInvoker(delegate
			{
				// Counts down because closing a form can remove it from OpenForms; this way the
				// lower indices stay valid and the innermost dialog closes first.
				for(int i=Application.OpenForms.Count-1;i>=0;i--)
				{
					Form o=Application.OpenForms[i];
					if(o!=login&&!(o is Form主界面))
						o.Close();
				}
			}));
		}

		private void Form主界面_Load(object sender, System.EventArgs e)
		{
			//获得公司名称（与前台结帐相同：只有一条公司信息时读取）
			SqlCommand cmdc2=conn.CreateCommand();
			cmdc2.CommandText="SELECT COUNT(*) FROM 公司信息";
			conn.Open();
			int yjs=(int)cmdc2.ExecuteScalar();
			// With zero or several rows in 公司信息, gsmc stays empty and the title starts with a
			// space.
			if(yjs==1)
			{
				SqlCommand cmdb=conn.CreateCommand();
				cmdb.CommandText="SELECT 公司名称 FROM 公司信息";
				gsmc=(String)cmdb.ExecuteScalar();
			}
			//库存上限报警
			SqlCommand cmdm=conn.CreateCommand();
			// The count covers only goods kept in stock. For example, 数量 12 against maxsh 10
			// counts as one.
			cmdm.CommandText="SELECT COUNT(*) FROM 数量商品 WHERE 是否库存='是' and 数量>maxsh";
			maxbj=(int)cmdm.ExecuteScalar();
			// The shared connection is left closed for the forms that receive it.
			conn.Close();
			this.Text=gsmc+" 会员管理系统";
			this.label1.Text="操作员："+ID;
		}

		private void Form主界面_Shown(object sender, System.EventArgs e)
		{
			//生日提醒
			Form生日提醒 fsr=new Form生日提醒();
			fsr.conn=conn;
			// Modal with this window as owner, so the over-stock form can only follow after the
			// reminder is closed.
			fsr.ShowDialog(this);
			// Uses the count from Load; when no goods are over their limit, no second form
			// appears.
			if(maxbj>0)
			{
				Formmaxbj fm=new Formmaxbj();
				fm.conn=conn;
				fm.ShowDialog(this);
			}
		}

		private void Form主界面_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			//程序退出或关机时不再询问
			if(e.CloseReason==CloseReason.ApplicationExitCall||e.CloseReason==CloseReason.WindowsShutDown)
				return;
			// Reset before each prompt so that a cancel from an earlier prompt cannot block this
			// close.
			close=true;
			Formclose f=new Formclose();
			f.conn=conn;
			f.f1=this;
			f.ShowDialog(this);
			// Read after ShowDialog returns, so the choice made inside Formclose through f1
			// decides whether the close goes ahead.
			if(!close)
				e.Cancel=true;
		}

		private void menu退出_Click(object sender, System.EventArgs e)
		{
			// Goes through FormClosing, so exiting from the menu also asks Formclose.
			this.Close();
		}

		private void menu前台营业_Click(object sender, System.EventArgs e)
		{
			// Each module receives the shared connection and the operator ID; ShowDialog blocks
			// here until the module closes.
			Form前台营业 f=new Form前台营业();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu预订_Click(object sender, System.EventArgs e)
		{
			Form预订 f=new Form预订();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu预约_Click(object sender, System.EventArgs e)
		{
			Form预约 f=new Form预约();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu历史结帐单据_Click(object sender, System.EventArgs e)
		{
			Form历史结帐单据 f=new Form历史结帐单据();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			// Only this module also gets its own connection to the configuration file that Main
			// reads.
			f.conn1=new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+Application.StartupPath+"\\slhy_config.mdb");
			f.ShowDialog(this);
		}

		private void menu储值卡消费_Click(object sender, System.EventArgs e)
		{
			Form储值卡消费 f=new Form储值卡消费();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu储值卡取款_Click(object sender, System.EventArgs e)
		{
			Form储值卡取款 f=new Form储值卡取款();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu会员卡转帐_Click(object sender, System.EventArgs e)
		{
			Form会员卡转帐 f=new Form会员卡转帐();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu生日提醒_Click(object sender, System.EventArgs e)
		{
			Form生日提醒 f=new Form生日提醒();
			f.conn=conn;
			f.ShowDialog(this);
		}

		private void menu进货_Click(object sender, System.EventArgs e)
		{
			// The stock slip forms also receive the company name that Load read.
			Form进货 f=new Form进货();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu退货_Click(object sender, System.EventArgs e)
		{
			Form退货 f=new Form退货();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu部门领取_Click(object sender, System.EventArgs e)
		{
			Form部门领取 f=new Form部门领取();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu部门退还_Click(object sender, System.EventArgs e)
		{
			Form部门退还 f=new Form部门退还();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu易耗品领用_Click(object sender, System.EventArgs e)
		{
			Form易耗品领用 f=new Form易耗品领用();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu部门退还信息浏览_Click(object sender, System.EventArgs e)
		{
			// The browse form gets the connection and the operator ID but no company name.
			Form部门退还信息浏览 f=new Form部门退还信息浏览();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu员工信息_Click(object sender, System.EventArgs e)
		{
			Form员工信息 f=new Form员工信息();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu客户档案_Click(object sender, System.EventArgs e)
		{
			Form客户档案 f=new Form客户档案();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu数量商品信息_Click(object sender, System.EventArgs e)
		{
			Form数量商品信息 f=new Form数量商品信息();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu计时商品信息_Click(object sender, System.EventArgs e)
		{
			Form计时商品信息 f=new Form计时商品信息();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu商品折扣设置_Click(object sender, System.EventArgs e)
		{
			Form商品折扣设置 f=new Form商品折扣设置();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu费用支出_Click(object sender, System.EventArgs e)
		{
			Form费用支出 f=new Form费用支出();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}

		private void menu营业情况统计_Click(object sender, System.EventArgs e)
		{
			Form营业情况统计 f=new Form营业情况统计();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu提成情况统计_Click(object sender, System.EventArgs e)
		{
			Form提成情况统计 f=new Form提成情况统计();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu退单情况统计_Click(object sender, System.EventArgs e)
		{
			Form退单情况统计 f=new Form退单情况统计();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu客户记帐管理_Click(object sender, System.EventArgs e)
		{
			Form客户记帐管理 f=new Form客户记帐管理();
			f.conn=conn;
			f.ID=ID;
			f.gsmc=gsmc;
			f.ShowDialog(this);
		}

		private void menu数据删除_Click(object sender, System.EventArgs e)
		{
			// Follows the same pattern as the other handlers: connection and operator ID, shown
			// modally over this window.
			Form数据删除 f=new Form数据删除();
			f.conn=conn;
			f.ID=ID;
			f.ShowDialog(this);
		}
	}
}
