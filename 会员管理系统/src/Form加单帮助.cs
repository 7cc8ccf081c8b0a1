/*
 * Shows a fixed, top-most tool window with a static list of Form加单's keyboard shortcuts. It holds
 * no data, and its only behaviour is closing, either through the button or through Esc, since
 * btnclose is the CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 会员管理系统
{
	/// <summary>
	/// Key help for Form加单, opened modeless on F1. The text follows Form加单's key handlers.
	/// </summary>
	public class Form加单帮助 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnclose;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form加单帮助()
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnclose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Lavender;
			this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "消费加单操作帮助";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Lavender;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(376, 264);
			this.label2.TabIndex = 1;
			this.label2.Text = "F1      打开本帮助\r\n" +
				"F2      输入商品编号或别名\r\n" +
				"F3      选择商品列表（↑ 或 ← 也可）\r\n" +
				"F4      选择已加单列表（→ 也可）\r\n" +
				"Enter   编号 → 数量 → 技师编号 → 助理编号，在助理编号处加单\r\n" +
				"        在商品列表中按 Enter 选中该商品\r\n" +
				"Delete  删除已加单列表中选中的一项\r\n" +
				"F6      指名（点客）\r\n" +
				"F9      取消已加单列表中选中一项的指名\r\n" +
				"F8      结束加单（同“确定”）\r\n" +
				"Esc     取消本次加单（删除本次所加的商品）\r\n\r\n" +
				"技师当天有预约时，输入技师编号后会提示。";
			// 
			// btnclose
			// 
			this.btnclose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnclose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnclose.Location = new System.Drawing.Point(311, 312);
			this.btnclose.Name = "btnclose";
			this.btnclose.Size = new System.Drawing.Size(73, 32);
			this.btnclose.TabIndex = 2;
			this.btnclose.Text = "关闭 &C";
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			// 
			// Form加单帮助
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnclose;
			this.ClientSize = new System.Drawing.Size(392, 353);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnclose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form加单帮助";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "加单帮助";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// On a form shown modeless, Close also disposes it, so this instance can't be shown again
		/// afterwards.
		/// </summary>
		private void btnclose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
