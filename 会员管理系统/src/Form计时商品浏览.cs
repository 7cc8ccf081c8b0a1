using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace 会员管理系统
{
	/// <summary>
	/// Form计时商品浏览 只读列出计时商品，照 Form数量商品浏览 的样子。
	/// </summary>
	public class Form计时商品浏览 : System.Windows.Forms.Form
	{
		private System.Data.DataSet da;
		private System.Windows.Forms.DataGrid dataGrid1;
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form计时商品浏览()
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
			this.da = new System.Data.DataSet();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(360, 317);
			this.dataGrid1.TabIndex = 0;
			// 
			// Form计时商品浏览
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(360, 317);
			this.Controls.Add(this.dataGrid1);
			this.Name = "Form计时商品浏览";
			this.Text = "计时商品浏览";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.Form计时商品浏览_Load);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form计时商品浏览_Load(object sender, System.EventArgs e)
		{
			//列与计时商品信息窗体的列表相同
			adapter = new SqlDataAdapter("SELECT 商品编号,商品类别,商品名称,规格,计量单位,钟长度,零售价,会员价,备注,是否库存,别名 FROM 数量商品 WHERE 商品分类='计时商品'", conn);
			da.Clear();
			adapter.Fill(da, "数量商品");
			dataGrid1.DataSource = da.Tables["数量商品"];
		}
	}
}
