/*
 * This dialog edits the 指名 settings held on f1. Load copies them into the controls and OK writes
 * them back, so f1 must be set before the form is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 会员管理系统
{
	/// <summary>
	/// 指名 (F6 in Form加单): the customer names the technician and/or the assistant of the next
	/// line. OK writes f1.dianke1, dianke2, xingbie and nianling, which Form加单 stores with the
	/// next inserted line; Cancel leaves them as they were.
	/// </summary>
	public class Form点客 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button btnok;
		private System.Windows.Forms.Button btncancel;

		public Form加单 f1;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form点客()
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
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.btnok = new System.Windows.Forms.Button();
			this.btncancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(24, 16);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(120, 24);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "指名技师";
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point(152, 16);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(120, 24);
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "指名助理";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "性别：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
														   "",
														   "男",
														   "女"});
			this.comboBox1.Location = new System.Drawing.Point(64, 52);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(64, 20);
			this.comboBox1.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(144, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "年龄：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(192, 52);
			this.textBox1.MaxLength = 10;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(64, 21);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "";
			// 
			// btnok
			// 
			this.btnok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnok.Location = new System.Drawing.Point(104, 96);
			this.btnok.Name = "btnok";
			this.btnok.Size = new System.Drawing.Size(73, 32);
			this.btnok.TabIndex = 6;
			this.btnok.Text = "确定 &O";
			this.btnok.Click += new System.EventHandler(this.btnok_Click);
			// 
			// btncancel
			// 
			this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btncancel.Location = new System.Drawing.Point(192, 96);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(73, 32);
			this.btncancel.TabIndex = 7;
			this.btncancel.Text = "取消 &C";
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// Form点客
			// 
			this.AcceptButton = this.btnok;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btncancel;
			this.ClientSize = new System.Drawing.Size(282, 141);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btnok);
			this.Controls.Add(this.btncancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form点客";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "指名";
			this.Load += new System.EventHandler(this.Form点客_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each box is checked unless its value is exactly "否", so an unset value shows as checked.
		/// </summary>
		private void Form点客_Load(object sender, System.EventArgs e)
		{
			//显示下一条加单已有的指名设置
			checkBox1.Checked=(f1.dianke1!="否");
			checkBox2.Checked=(f1.dianke2!="否");
			// A value other than "", "男" or "女" makes IndexOf return -1, which leaves no
			// selection.
			comboBox1.SelectedIndex=comboBox1.Items.IndexOf(f1.xingbie);
			textBox1.Text=f1.nianling;
		}

		private void btnok_Click(object sender, System.EventArgs e)
		{
			f1.dianke1=checkBox1.Checked?"是":"否";
			f1.dianke2=checkBox2.Checked?"是":"否";
			// With no selection Text is empty, so "" is stored. The age is kept as trimmed text
			// with no check that it is a number.
			f1.xingbie=comboBox1.Text;
			f1.nianling=textBox1.Text.Trim();
			this.Close();
		}

		private void btncancel_Click(object sender, System.EventArgs e)
		{
			// This button is also the form's CancelButton with DialogResult Cancel, so Esc ends
			// here too and leaves f1 unchanged.
			this.Close();
		}
	}
}
