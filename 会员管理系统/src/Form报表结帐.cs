/*
 * Prints one checkout receipt in a Crystal report viewer. All the work happens in the Load
 * handler. It reads the bill's lines from 历史营业 by lsh over conn and takes the receipt time from
 * the first line. It then passes the caller's strings to the report as parameters and binds four
 * columns of the lines as the data source. The public fields are read only at Load, so the caller
 * sets them before showing the form. They are printed as given, with no arithmetic here.
 */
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
	/// Shows a checkout receipt. The checkout (Form前台结帐) and Form历史结帐单据 set the fields.
	/// </summary>
	public class Form报表结帐 : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// lsh keys the line query and also prints as 票据编号; ID prints as 收款员.
		/// </summary>
		public string gsmc,qtbh,lsh,ID;
		public string xjfk,czkfk,jzxffk,jlqdfk,xjjfk,xykfk,qtfsfk;
		public string xszk,mlje,yjhj,yfje,zlje,hyxf,dhhm,txdz;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form报表结帐()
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
			this.crystalReportViewer1.Size = new System.Drawing.Size(360, 560);
			this.crystalReportViewer1.TabIndex = 0;
			// 
			// Form报表结帐
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(360, 560);
			this.Controls.Add(this.crystalReportViewer1);
			this.Name = "Form报表结帐";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "结帐单据";
			this.Load += new System.EventHandler(this.Form报表结帐_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The receipt: the bill's lines read from 历史营业 by lsh (the checkout has written them
		/// already), the amounts as the caller passes them, and the company's phone and address.
		/// </summary>
		private void Form报表结帐_Load(object sender, System.EventArgs e)
		{
			// The query is parameterized on 单号 as varchar(18); Fill opens and closes conn itself
			// when it is closed.
			SqlDataAdapter adapter1=new SqlDataAdapter("SELECT 时间,商品名称,单价,数量,小计 FROM 历史营业 WHERE 单号=@单号",conn);
			adapter1.SelectCommand.Parameters.Add(new SqlParameter("@单号",SqlDbType.VarChar,18,"单号"));
			adapter1.SelectCommand.Parameters[0].Value=lsh;
			DataSet ds=new DataSet();
			adapter1.Fill(ds,"历史营业");
			DataTable table=ds.Tables["历史营业"];

			ReportClass rpt=new ReportClass();
			rpt.SetParameterValue("单据",gsmc+"单据");
			rpt.SetParameterValue("票据编号",lsh);
			// The time comes from the first line, so a bill with no rows in 历史营业 makes Rows[0]
			// throw.
			rpt.SetParameterValue("结帐时间",table.Rows[0]["时间"]);
			rpt.SetParameterValue("前台号",qtbh);
			rpt.SetParameterValue("收款员",ID);
			rpt.SetParameterValue("会员",hyxf);
			rpt.SetParameterValue("折扣",xszk);
			rpt.SetParameterValue("应付",yjhj);
			rpt.SetParameterValue("实付",yfje);
			rpt.SetParameterValue("抹零",mlje);
			rpt.SetParameterValue("找零",zlje);
			rpt.SetParameterValue("现金",xjfk);
			rpt.SetParameterValue("储值卡",czkfk);
			rpt.SetParameterValue("票券",xjjfk);
			rpt.SetParameterValue("信用卡",xykfk);
			rpt.SetParameterValue("签单",jlqdfk);
			rpt.SetParameterValue("记帐",jzxffk);
			rpt.SetParameterValue("其它",qtfsfk);
			rpt.SetParameterValue("电话",dhhm);
			rpt.SetParameterValue("地址",txdz);
			// ToTable(false, …) keeps just the four printed columns, with duplicate rows included.
			rpt.SetDataSource(new DataView(table).ToTable(false,"商品名称","单价","数量","小计"));
			this.crystalReportViewer1.ReportSource=rpt;
		}
	}
}
