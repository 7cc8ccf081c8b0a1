using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;

namespace 会员管理系统
{
	/// <summary>
	/// Shows the caller's 退单情况统计 result. The caller sets conn, adapter, gsmc, qsrq and jzrq.
	/// </summary>
	public class Form报表退单统计 : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;
		public string gsmc;
		public System.DateTime qsrq;
		public System.DateTime jzrq;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form报表退单统计()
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
		private void InitializeComponent()
		{
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.Size = new System.Drawing.Size(664, 431);
			this.crystalReportViewer1.TabIndex = 0;
			// 
			// Form报表退单统计
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(664, 431);
			this.Controls.Add(this.crystalReportViewer1);
			this.Name = "Form报表退单统计";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "退单情况统计";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form报表退单统计_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lists what the caller's adapter returns (营业退单 between the dates of its last query),
		/// with the count and total the caller's caption shows.
		/// </summary>
		private void Form报表退单统计_Load(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			adapter.Fill(ds,"营业退单");
			DataTable table=ds.Tables["营业退单"];
			decimal sumje=0;
			foreach(DataRow dr in table.Rows)
				sumje+=Convert.ToDecimal(dr["小计"]);

			ReportClass rpt=new ReportClass();
			rpt.SetParameterValue("公司名称",gsmc);
			rpt.SetParameterValue("起始日期",qsrq.ToShortDateString());
			rpt.SetParameterValue("截止日期",jzrq.ToShortDateString());
			rpt.SetParameterValue("退单记录",table.Rows.Count+"条");
			rpt.SetParameterValue("退单总金额",sumje.ToString("0.00")+"元");
			rpt.SetDataSource(table);
			this.crystalReportViewer1.ReportSource=rpt;
		}
	}
}
