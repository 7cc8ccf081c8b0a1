/*
 * Lists stocked products whose quantity is above their upper limit maxsh in a read-only grid, and
 * closes when Enter is pressed. The load handler queries 数量商品 through a SqlConnection assigned by
 * the caller. It then attaches a table style whose mapping name matches the filled DataTable, so
 * six chosen columns appear with Chinese headers. Enter is caught by the form's KeyDown, the
 * grid's KeyDown and a ProcessCmdKey override, so the window closes whichever control has focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace 会员管理系统
{
	/// <summary>
	/// Formmaxbj 的摘要说明。
	/// </summary>
	public class Formmaxbj : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// Must be assigned before the form loads; SqlDataAdapter.Fill opens and closes it itself
		/// if it is closed.
		/// </summary>
		public SqlConnection conn;
		public SqlDataAdapter adapter;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public Formmaxbj()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Formmaxbj));
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.SuspendLayout();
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
            this.dataGrid1.Size = new System.Drawing.Size(522, 333);
            this.dataGrid1.TabIndex = 5;
            this.dataGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGrid1_KeyDown);
            // 
            // Formmaxbj
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(522, 333);
            this.Controls.Add(this.dataGrid1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Formmaxbj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "库存上限报警";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Formmaxbj_KeyDown);
            this.Load += new System.EventHandler(this.Formmaxbj_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		private void Formmaxbj_Load(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			// Keeps only rows marked '是' whose 数量 is strictly above maxsh: a quantity of 12 with
			// maxsh 10 is listed, while 10 with maxsh 10 is not. 是否库存 and minsh are fetched but
			// not displayed.
			adapter=new SqlDataAdapter("SELECT 商品编号,商品类别,商品名称,计量单位,数量,是否库存,maxsh,minsh" +" FROM 数量商品 WHERE 是否库存='是' and 数量>maxsh",conn);
			ds.Clear();
			adapter.Fill(ds,"数量商品");

			DataGridTableStyle dgts=new DataGridTableStyle();
			// Must equal the table name passed to Fill; otherwise the grid ignores this style and
			// shows all eight columns under their raw names.
			dgts.MappingName="数量商品";

			DataGridTextBoxColumn dgtb1=new DataGridTextBoxColumn();
			dgtb1.NullText="";
			dgtb1.HeaderText="商品编号";
			dgtb1.MappingName="商品编号";

			DataGridTextBoxColumn dgtb2=new DataGridTextBoxColumn();
			dgtb2.NullText="";
			dgtb2.HeaderText="商品名称";
			dgtb2.MappingName="商品名称";
			dgtb2.Width=110;

			DataGridTextBoxColumn dgtb3=new DataGridTextBoxColumn();
			dgtb3.NullText="";
			dgtb3.HeaderText="商品类别";
			dgtb3.MappingName="商品类别";

			DataGridTextBoxColumn dgtb5=new DataGridTextBoxColumn();
			dgtb5.NullText="";
			dgtb5.HeaderText="单位";
			dgtb5.MappingName="计量单位";

			DataGridTextBoxColumn dgtb8=new DataGridTextBoxColumn();
			dgtb8.NullText="";
			dgtb8.HeaderText="库存上限";
			dgtb8.MappingName="maxsh";

			DataGridTextBoxColumn dgtb9=new DataGridTextBoxColumn();
			dgtb9.NullText="";
			dgtb9.HeaderText="当前库存";
			dgtb9.MappingName="数量";

			dgts.GridColumnStyles.Add(dgtb1);
			dgts.GridColumnStyles.Add(dgtb2);
			dgts.GridColumnStyles.Add(dgtb3);
			dgts.GridColumnStyles.Add(dgtb5);
			dgts.GridColumnStyles.Add(dgtb8);
			dgts.GridColumnStyles.Add(dgtb9);
			//格式化DATAGRID
			dgts.AlternatingBackColor=SystemColors.Info;
			dgts.BackColor=SystemColors.Info;
			dgts.RowHeadersVisible=false;
			
			this.dataGrid1.TableStyles.Add(dgts);
			
			this.dataGrid1.DataSource=ds.Tables["数量商品"];
		}

		private void Formmaxbj_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)//按“回车”则关闭窗口
				this.Close();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)//Mono的DataGrid及其编辑框在KeyDown之前吞掉Enter
		{
			// KeyEventArgs.KeyCode strips modifier bits, so Ctrl+Enter or Shift+Enter also closes
			// the form; other keys fall through to the base handling unchanged.
			Formmaxbj_KeyDown(this,new KeyEventArgs(keyData));
			return base.ProcessCmdKey(ref msg,keyData);
		}

		private void dataGrid1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
				this.Close();
		}
	}
}
