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
	/// Shows the caller's 营业情况统计 result. The caller sets conn, adapter, qsrq, jzrq and gsmc.
	/// </summary>
	public class Form报表营业情况统计 : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;
		public string qsrq;
		public string jzrq;
		public string gsmc;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form报表营业情况统计()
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
			// Form报表营业情况统计
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(664, 431);
			this.Controls.Add(this.crystalReportViewer1);
			this.Name = "Form报表营业情况统计";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "营业情况统计";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form报表营业情况统计_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lists what the caller's adapter returns (历史营业 with the counter and times of its last
		/// statistic) and its net total, computed as the caller's caption does.
		/// </summary>
		private void Form报表营业情况统计_Load(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			adapter.Fill(ds,"历史营业");
			DataTable table=ds.Tables["历史营业"];
			// Every 小计, less 抹零金额 and 经理签单 taken once per 单号 (the rows come ORDER BY 单号).
			decimal sje=0;
			decimal ml=0;
			decimal jl=0;
			string dh="";
			foreach(DataRow row in table.Rows)
			{
				sje+=Convert.ToDecimal(row["小计"]);
				if(dh!=row["单号"].ToString())
				{
					ml+=Convert.ToDecimal(row["抹零金额"]);
					jl+=Convert.ToDecimal(row["经理签单"]);
					dh=row["单号"].ToString();
				}
			}

			CrystalReport营业情况统计 rpt=new CrystalReport营业情况统计();
			rpt.SetParameterValue("公司名称",gsmc);
			rpt.SetParameterValue("起始日期",qsrq);
			rpt.SetParameterValue("截止日期",jzrq);
			rpt.SetParameterValue("合计总金额",(sje-ml-jl).ToString("0.00")+"元");
			rpt.SetDataSource(new DataView(table).ToTable(false,"前台编号","单号","操作人","开始时间","商品名称","单价","数量","小计","抹零金额","经理签单"));
			this.crystalReportViewer1.ReportSource=rpt;
		}
	}
}
