/*
 * Shows the members whose birthday falls on today's month and day. On load, the form queries the
 * 会员信息 table through the public conn, which the caller must set before the form loads. It fills
 * the designer-created DataSet and then either binds the grid under a caption with the member
 * count or shows only a no-birthday caption. Escape closes the form from the form itself, from the
 * grid, or during command-key processing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace 会员管理系统
{
	/// <summary>
	/// Form生日提醒 的摘要说明。
	/// </summary>
	public class Form生日提醒 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;

        /// <summary>
        /// Holds the query result; it is created in InitializeComponent and cleared before the
        /// fill.
        /// </summary>
        System.Data.DataSet  da;

        public System.Data.SqlClient.SqlConnection conn;

        public System.Data.SqlClient.SqlDataAdapter adapter;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

		public Form生日提醒()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form生日提醒));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.da = new System.Data.DataSet();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(639, 373);
			this.dataGrid1.TabIndex = 1;
			this.dataGrid1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGrid1_KeyDown);
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form生日提醒
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(639, 373);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 90);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form生日提醒";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "会员生日提醒";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form生日提醒_KeyDown);
			this.Load += new System.EventHandler(this.Form生日提醒_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form生日提醒_Load(object sender, System.EventArgs e)
		{
         // Only month and day are compared, so the birth year never matters: someone born
         // 1990-03-05 matches on any March 5.
         adapter =new System.Data.SqlClient.SqlDataAdapter("SELECT 卡号,状态,卡类型,会员名,地址,联系电话,证件号码,联系人,发卡日期,截止日期,生日,点数,金额,累计消费金额,剩余次数 FROM 会员信息 WHERE month(生日)=@月份 and day(生日)=@日",conn);

         // Names the result table 会员信息 in the DataSet and renames 金额 to 卡内金额 and 点数 to 积分, so the
         // grid shows those headers.
         adapter.TableMappings.AddRange( new System.Data.Common.DataTableMapping[] {new System.Data.Common.DataTableMapping("Table","会员信息",new System.Data.Common.DataColumnMapping[] {
 new System.Data.Common.DataColumnMapping ("卡号","卡号"),
 new System.Data.Common.DataColumnMapping ("状态","状态"),
 new System.Data.Common.DataColumnMapping ("卡类型","卡类型"),
 new System.Data.Common.DataColumnMapping ("会员名","会员名"),
 new System.Data.Common.DataColumnMapping ("地址","地址"),
 new System.Data.Common.DataColumnMapping ("联系电话","联系电话"),
 new System.Data.Common.DataColumnMapping ("证件号码","证件号码"),
 new System.Data.Common.DataColumnMapping ("联系人","联系人"),
 new System.Data.Common.DataColumnMapping ("发卡日期","发卡日期"),
 new System.Data.Common.DataColumnMapping ("截止日期","截止日期"),
 new System.Data.Common.DataColumnMapping ("金额","卡内金额"),
 new System.Data.Common.DataColumnMapping ("生日","生日"),
 new System.Data.Common.DataColumnMapping ("点数","积分"),
 new System.Data.Common.DataColumnMapping ("累计消费金额","累计消费金额"),
 new System.Data.Common.DataColumnMapping ("剩余次数","剩余次数")})});

         adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@月份",System.Data.SqlDbType.NVarChar,2,"生日"));
         adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@日",System.Data.SqlDbType.NVarChar,2,"生日"));

         // The values are unpadded strings; March 5 gives "3" and "5", which fit the two-character
         // parameters.
         string month =System.DateTime.Now.Month.ToString();
         string day =System.DateTime.Now .Day.ToString();

         adapter.SelectCommand.Parameters[0].Value =month;
         adapter.SelectCommand.Parameters[1].Value =day;

         conn.Open();
         // Clearing removes old rows so that a repeated fill does not stack duplicates.
         da.Clear();

         adapter.Fill(da);

         conn.Close();

         System.Data.DataTable table_birthday=da.Tables["会员信息"];

         int count=0; string cardno="";

            foreach (System.Data.DataRow row in table_birthday .Rows )
            {

                count=count+1;

                cardno=row["卡号"].ToString();
          }

            // With no rows, the grid stays unbound and only the caption changes.
            if(count==0)
            {

                dataGrid1.CaptionText="今天没有会员过生日！";
            }

            if(count>0)
            {

                dataGrid1.CaptionText="今天是以下"+count.ToString()+"位会员的生日！";
                dataGrid1.DataSource = da.Tables["会员信息"];
            }




		}

		private void Form生日提醒_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if(e.KeyCode==System.Windows.Forms.Keys.Escape )
            {this.Close();}
		}

		/// <summary>
		/// Every command key is also fed to the form's KeyDown handler before normal processing
		/// continues.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)//Mono的DataGrid及其编辑框在KeyDown之前吞掉Escape
		{
			Form生日提醒_KeyDown(this,new KeyEventArgs(keyData));
			return base.ProcessCmdKey(ref msg,keyData);
		}

		private void dataGrid1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if(e.KeyCode==System.Windows.Forms.Keys.Escape )
            {
                e.Handled=true;

                this.Close();
            }

            // Passes the key on to the form's own KeyDown event, so the form handler also runs for
            // grid keys.
            base.OnKeyDown (e);
		}
	}
}
