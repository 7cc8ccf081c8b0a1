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
	/// Shows an 易耗品领用 slip: its header texts and its lines. The caller sets conn, adapter, djbh and gsmc.
	/// </summary>
	public class Form报表易耗品单据 : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;
		public string djbh;
		public string gsmc;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form报表易耗品单据()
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
			// Form报表易耗品单据
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(664, 431);
			this.Controls.Add(this.crystalReportViewer1);
			this.Name = "Form报表易耗品单据";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "易耗品领用单据";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form报表易耗品单据_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The lines are those the caller's adapter returns (its 易耗品明细 query still holds the slip it
		/// last showed); the header texts are the slip's 易耗品 row, read by djbh.
		/// </summary>
		private void Form报表易耗品单据_Load(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			adapter.Fill(ds,"易耗品明细");
			SqlDataAdapter adapter1=new SqlDataAdapter("SELECT 单据编号,领用日期,领用人,合计金额,制单人,是否生效,备注 FROM 易耗品 WHERE 单据编号=@单据编号",conn);
			adapter1.SelectCommand.Parameters.Add(new SqlParameter("@单据编号",SqlDbType.NVarChar,15,"单据编号"));
			adapter1.SelectCommand.Parameters[0].Value=djbh;
			adapter1.Fill(ds,"易耗品");

			CrystalReport易耗品明细 rpt=new CrystalReport易耗品明细();
			rpt.SetParameterValue("公司名称",gsmc);
			DataRow dr=ds.Tables["易耗品"].Rows[0];
			foreach(DataColumn dc in ds.Tables["易耗品"].Columns)
				rpt.SetParameterValue(dc.ColumnName,dr[dc]);
			rpt.SetDataSource(new DataView(ds.Tables["易耗品明细"]).ToTable(false,"商品编号","商品名称","计量单位","规格","单价","数量","金额","备注"));
			this.crystalReportViewer1.ReportSource=rpt;
		}
	}
}
