/*
 * Shows the 数量商品 rows whose 商品分类 is '数量商品' in a read-only grid that fills the maximized window.
 * The conn field must be set before the form loads, because Load builds the adapter on it, fills
 * da and binds the resulting table to the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace 会员管理系统
{
	/// <summary>
	/// Form数量商品浏览 的摘要说明。
	/// </summary>
	public class Form数量商品浏览 : System.Windows.Forms.Form
	{
		private System.Data.DataSet da;
		private System.Windows.Forms.DataGrid dataGrid1;
        public System.Data.SqlClient.SqlConnection conn;
		public System.Data.SqlClient.SqlDataAdapter adapter;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form数量商品浏览()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form数量商品浏览));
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
            // Form数量商品浏览
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(360, 317);
            this.Controls.Add(this.dataGrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form数量商品浏览";
            this.Text = "数量商品浏览";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form数量商品浏览_Load);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		private void Form数量商品浏览_Load(object sender, System.EventArgs e)
		{
			// Fill is called with no explicit Open, so the adapter opens conn for the query and
			// returns it to closed.
			adapter = new SqlDataAdapter("SELECT 商品编号,商品名称,规格,产地,计量单位,零售价,会员价,成本价,备注,是否库存 FROM 数量商品 WHERE 商品分类='数量商品'", conn);
			// Emptying da before Fill keeps a second load from appending duplicate rows to the
			// same table.
			da.Clear();
			adapter.Fill(da,"数量商品");
			dataGrid1.DataSource=da.Tables["数量商品"];
		}
	}
}
