/*
 * Maintains the 客户 table in SQL Server through a fixed-size dialog. On load it fills the DataSet
 * da with every row of 客户, shows the rows in a read-only grid, and binds the text boxes and combo
 * box to the same table through the currency manager myBind. Add and Modify unbind the input
 * controls so that typing leaves the DataSet alone, enable those controls and lock the other
 * buttons. Save then runs a parameterised INSERT or UPDATE chosen by bNewRecord, while Cancel only
 * rebinds. Each successful add, modify or delete refills da from the database, restores a row
 * position and writes a line to 系统日志 that names the operator held in ID. The caller must assign
 * conn before the form loads, because Load opens it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;


namespace 会员管理系统
{
	/// <summary>
	/// Form客户档案 的摘要说明。
	/// </summary>
	public class Form客户档案 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox com记帐权;
		private System.Windows.Forms.TextBox txt客户编号;
		private System.Windows.Forms.TextBox txt客户名称;
		private System.Windows.Forms.TextBox txt记帐身份证;
		private System.Windows.Forms.Button btnsave;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Button btnadd;
		private System.Windows.Forms.Button btndel;
		private System.Windows.Forms.Button btnmod;
		private System.Windows.Forms.Button btnquit;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt客户代表;
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// Holds one table, 客户, filled by adapter; each refresh clears it and fills it again from
		/// the database.
		/// </summary>
		private System.Data.DataSet da;
		private System.Windows.Forms.TextBox txt单位性质;
		private System.Windows.Forms.TextBox txt地址;
		private System.Windows.Forms.TextBox txt联系电话;
		/// <summary>
		/// Must be assigned by the caller before the form is shown. Each method opens it for a
		/// single command and closes it afterwards, or closes it in the catch block on failure.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Created in Load with SELECT * FROM 客户 and reused by every refresh; when Fill finds conn
		/// closed, it opens and closes the connection itself.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// Appended as the operator's name to every log entry; this form only reads it.
		/// </summary>
		public string ID;
		/// <summary>
		/// Currency manager for (da, "客户"); its Position decides which row the bound controls show.
		/// DataBinding assigns it again on every call.
		/// </summary>
		private System.Windows.Forms.BindingManagerBase myBind;	//管理器

		/// <summary>
		/// Carries a row index across a refill or rebind so that the same position can be set again
		/// afterwards.
		/// </summary>
		private int nowPosition;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set true by Add and false by Modify; btnsave_Click runs the INSERT branch when it is
		/// true and the UPDATE branch otherwise. Save itself never resets it.
		/// </summary>
		public bool bNewRecord = false;

		/// <summary>
		/// Only builds the controls; no data is read until the Load event, and conn must be set by
		/// then.
		/// </summary>
		public Form客户档案()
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
				if( components != null )
					components.Dispose();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form客户档案));
            this.com记帐权 = new System.Windows.Forms.ComboBox();
            this.txt客户编号 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txt客户名称 = new System.Windows.Forms.TextBox();
            this.txt记帐身份证 = new System.Windows.Forms.TextBox();
            this.txt单位性质 = new System.Windows.Forms.TextBox();
            this.txt地址 = new System.Windows.Forms.TextBox();
            this.txt联系电话 = new System.Windows.Forms.TextBox();
            this.btnsave = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.btnadd = new System.Windows.Forms.Button();
            this.btndel = new System.Windows.Forms.Button();
            this.btnmod = new System.Windows.Forms.Button();
            this.btnquit = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txt客户代表 = new System.Windows.Forms.TextBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.da = new System.Data.DataSet();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            this.SuspendLayout();
            // 
            // com记帐权
            // 
            this.com记帐权.BackColor = System.Drawing.Color.White;
            this.com记帐权.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.com记帐权.Enabled = false;
            this.com记帐权.Items.AddRange(new object[] {
            "有",
            "无"});
            this.com记帐权.Location = new System.Drawing.Point(85, 115);
            this.com记帐权.Name = "com记帐权";
            this.com记帐权.Size = new System.Drawing.Size(56, 20);
            this.com记帐权.TabIndex = 16;
            this.com记帐权.SelectedIndexChanged += new System.EventHandler(this.com记帐权_SelectedIndexChanged);
            // 
            // txt客户编号
            // 
            this.txt客户编号.BackColor = System.Drawing.Color.White;
            this.txt客户编号.Enabled = false;
            this.txt客户编号.Location = new System.Drawing.Point(85, 23);
            this.txt客户编号.MaxLength = 4;
            this.txt客户编号.Name = "txt客户编号";
            this.txt客户编号.Size = new System.Drawing.Size(96, 21);
            this.txt客户编号.TabIndex = 14;
            this.txt客户编号.Text = "";
            this.txt客户编号.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt客户编号_KeyDown);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "客户名称：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "记帐权：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(13, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "客户编号：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 249);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "联系电话：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(13, 182);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 16);
            this.label5.TabIndex = 3;
            this.label5.Text = "单位性质：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(13, 215);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 16);
            this.label6.TabIndex = 6;
            this.label6.Text = "地    址：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 149);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 5;
            this.label9.Text = "记帐身份证：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt客户名称
            // 
            this.txt客户名称.BackColor = System.Drawing.Color.White;
            this.txt客户名称.Enabled = false;
            this.txt客户名称.Location = new System.Drawing.Point(85, 53);
            this.txt客户名称.Name = "txt客户名称";
            this.txt客户名称.Size = new System.Drawing.Size(96, 21);
            this.txt客户名称.TabIndex = 15;
            this.txt客户名称.Text = "";
            this.txt客户名称.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt客户名称_KeyDown);
            // 
            // txt记帐身份证
            // 
            this.txt记帐身份证.BackColor = System.Drawing.Color.White;
            this.txt记帐身份证.Enabled = false;
            this.txt记帐身份证.Location = new System.Drawing.Point(85, 145);
            this.txt记帐身份证.Name = "txt记帐身份证";
            this.txt记帐身份证.Size = new System.Drawing.Size(88, 21);
            this.txt记帐身份证.TabIndex = 13;
            this.txt记帐身份证.Text = "";
            this.txt记帐身份证.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt记帐身份证_KeyDown);
            // 
            // txt单位性质
            // 
            this.txt单位性质.BackColor = System.Drawing.Color.White;
            this.txt单位性质.Enabled = false;
            this.txt单位性质.Location = new System.Drawing.Point(85, 178);
            this.txt单位性质.Name = "txt单位性质";
            this.txt单位性质.Size = new System.Drawing.Size(88, 21);
            this.txt单位性质.TabIndex = 10;
            this.txt单位性质.Text = "";
            this.txt单位性质.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt单位性质_KeyDown);
            // 
            // txt地址
            // 
            this.txt地址.BackColor = System.Drawing.Color.White;
            this.txt地址.Enabled = false;
            this.txt地址.Location = new System.Drawing.Point(85, 210);
            this.txt地址.Name = "txt地址";
            this.txt地址.Size = new System.Drawing.Size(120, 21);
            this.txt地址.TabIndex = 11;
            this.txt地址.Text = "";
            this.txt地址.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt地址_KeyDown);
            // 
            // txt联系电话
            // 
            this.txt联系电话.BackColor = System.Drawing.Color.White;
            this.txt联系电话.Enabled = false;
            this.txt联系电话.Location = new System.Drawing.Point(85, 244);
            this.txt联系电话.Name = "txt联系电话";
            this.txt联系电话.Size = new System.Drawing.Size(120, 21);
            this.txt联系电话.TabIndex = 12;
            this.txt联系电话.Text = "";
            this.txt联系电话.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt联系电话_KeyDown);
            // 
            // btnsave
            // 
            this.btnsave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnsave.Image = ((System.Drawing.Image)(resources.GetObject("btnsave.Image")));
            this.btnsave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnsave.Location = new System.Drawing.Point(275, 286);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(70, 30);
            this.btnsave.TabIndex = 42;
            this.btnsave.Text = "保存 &S";
            this.btnsave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            // 
            // btncancel
            // 
            this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
            this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btncancel.Location = new System.Drawing.Point(350, 286);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(70, 30);
            this.btncancel.TabIndex = 43;
            this.btncancel.Text = "放弃 &C ";
            this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnadd
            // 
            this.btnadd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnadd.Image = ((System.Drawing.Image)(resources.GetObject("btnadd.Image")));
            this.btnadd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnadd.Location = new System.Drawing.Point(50, 286);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(70, 30);
            this.btnadd.TabIndex = 39;
            this.btnadd.Text = "增加 &A";
            this.btnadd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            // 
            // btndel
            // 
            this.btndel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndel.Image = ((System.Drawing.Image)(resources.GetObject("btndel.Image")));
            this.btndel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btndel.Location = new System.Drawing.Point(125, 286);
            this.btndel.Name = "btndel";
            this.btndel.Size = new System.Drawing.Size(70, 30);
            this.btndel.TabIndex = 40;
            this.btndel.Text = "删除 &D";
            this.btndel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btndel.Click += new System.EventHandler(this.btndel_Click);
            // 
            // btnmod
            // 
            this.btnmod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnmod.Image = ((System.Drawing.Image)(resources.GetObject("btnmod.Image")));
            this.btnmod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnmod.Location = new System.Drawing.Point(200, 286);
            this.btnmod.Name = "btnmod";
            this.btnmod.Size = new System.Drawing.Size(70, 30);
            this.btnmod.TabIndex = 41;
            this.btnmod.Text = "修改 &E";
            this.btnmod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnmod.Click += new System.EventHandler(this.btnmod_Click);
            // 
            // btnquit
            // 
            this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
            this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnquit.Location = new System.Drawing.Point(425, 286);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(70, 30);
            this.btnquit.TabIndex = 44;
            this.btnquit.Text = "退出 &Q";
            this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(13, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 16);
            this.label7.TabIndex = 41;
            this.label7.Text = "客户代表：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt客户代表
            // 
            this.txt客户代表.BackColor = System.Drawing.Color.White;
            this.txt客户代表.Enabled = false;
            this.txt客户代表.Location = new System.Drawing.Point(85, 84);
            this.txt客户代表.Name = "txt客户代表";
            this.txt客户代表.Size = new System.Drawing.Size(96, 21);
            this.txt客户代表.TabIndex = 42;
            this.txt客户代表.Text = "";
            this.txt客户代表.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt客户代表_KeyDown);
            // 
            // dataGrid1
            // 
            this.dataGrid1.DataMember = "";
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(214, 19);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(320, 248);
            this.dataGrid1.TabIndex = 43;
            this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // Form客户档案
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnquit;
            this.ClientSize = new System.Drawing.Size(550, 339);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt客户代表);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnadd);
            this.Controls.Add(this.btndel);
            this.Controls.Add(this.btnmod);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.com记帐权);
            this.Controls.Add(this.txt客户编号);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txt客户名称);
            this.Controls.Add(this.txt记帐身份证);
            this.Controls.Add(this.txt单位性质);
            this.Controls.Add(this.txt地址);
            this.Controls.Add(this.txt联系电话);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 90);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form客户档案";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客户档案维护";
            this.Load += new System.EventHandler(this.Form客户档案_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Reads the whole 客户 table, puts the form into browse mode, styles the grid, shows the row
		/// count in the caption and binds the input controls. The rows land in a table named "客户"
		/// because that name is passed to Fill.
		/// </summary>
		private void Form客户档案_Load(object sender, System.EventArgs e)
		{
			//加载数据
			conn.Open();
			adapter = new SqlDataAdapter("SELECT * FROM 客户",conn);
			//填充dataset
			adapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						 new System.Data.Common.DataTableMapping("Table", "员工信息", new System.Data.Common.DataColumnMapping[] {
																																					   new System.Data.Common.DataColumnMapping("客户编号", "客户编号"),
																																					   new System.Data.Common.DataColumnMapping("客户名称", "客户名称"),
																																					   new System.Data.Common.DataColumnMapping("客户代表", "客户代表"),
																																					   new System.Data.Common.DataColumnMapping("记帐权", "记帐权"),
																																					   new System.Data.Common.DataColumnMapping("记帐身份证", "记帐身份证"),
																																					   new System.Data.Common.DataColumnMapping("单位性质", "单位性质"),
																																					   new System.Data.Common.DataColumnMapping("地址", "地址"),
                                                                                                                                                       new System.Data.Common.DataColumnMapping("电话", "电话")})});
			da.Clear();
			adapter.Fill(da, "客户");
			conn.Close();
			//控件设置初始状态
			txt客户编号.Enabled = false;
			// Browse mode: the inputs, Save and Cancel stay disabled until Add or Modify is
			// pressed.
			txt客户名称.Enabled = false;
			txt客户代表.Enabled= false;
			txt记帐身份证.Enabled = false; 
			txt地址.Enabled = false;
			txt单位性质.Enabled = false;
			txt联系电话.Enabled = false;
			com记帐权.Enabled = false;
			btncancel.Enabled=false;
			btnsave.Enabled =false;

			//绑定表格样式
			DataGridTableStyle ts1 = new DataGridTableStyle();
			// Must equal the DataTable's name, "客户"; otherwise the grid ignores this style and
			// shows default columns.
			ts1.MappingName = "客户";
			//客户编号
			DataGridTextBoxColumn boundColumn1 = new DataGridTextBoxColumn();
			// Shows database NULLs as blank cells instead of the grid's default null text.
			boundColumn1.NullText="";
			boundColumn1.HeaderText = "客户编号";
			boundColumn1.MappingName="客户编号";
			//客户名称
			DataGridTextBoxColumn boundColumn2 = new DataGridTextBoxColumn();
			boundColumn2.NullText="";
			boundColumn2.HeaderText="客户名称";
			boundColumn2.MappingName="客户名称";
			//客户代表
			DataGridTextBoxColumn boundColumn3 = new DataGridTextBoxColumn();
			boundColumn3.NullText="";
			boundColumn3.HeaderText="客户代表";
			boundColumn3.MappingName="客户代表";
			//记帐权
			DataGridTextBoxColumn boundColumn4 = new DataGridTextBoxColumn();
			boundColumn4.NullText="";
			boundColumn4.HeaderText = "记帐权";
			boundColumn4.MappingName="记帐权";
			// 身份证
			DataGridTextBoxColumn boundColumn5 = new DataGridTextBoxColumn();
			boundColumn5.NullText="";
			boundColumn5.HeaderText = "记帐身份证";
			boundColumn5.MappingName="记帐身份证";
			//单位性质
			DataGridTextBoxColumn boundColumn6 = new DataGridTextBoxColumn();
			boundColumn6.NullText="";
			boundColumn6.HeaderText = "单位性质";
			boundColumn6.MappingName="单位性质";
			//地址
			DataGridTextBoxColumn boundColumn7 = new DataGridTextBoxColumn();
			boundColumn7.NullText="";
			boundColumn7.HeaderText = "地址";
			boundColumn7.MappingName="地址";
			//联系电话
			DataGridTextBoxColumn boundColumn8 = new DataGridTextBoxColumn();
			boundColumn8.NullText="";
			boundColumn8.HeaderText = "联系电话";
			boundColumn8.MappingName="联系电话";
			//添加表格显示样式
			ts1.GridColumnStyles.Add(boundColumn1);
			ts1.GridColumnStyles.Add(boundColumn2);
			ts1.GridColumnStyles.Add(boundColumn3);
			ts1.GridColumnStyles.Add(boundColumn4);
			ts1.GridColumnStyles.Add(boundColumn5);
			ts1.GridColumnStyles.Add(boundColumn6);
			ts1.GridColumnStyles.Add(boundColumn7);
			ts1.GridColumnStyles.Add(boundColumn8);
			//设置颜色，并隐藏RowHeader
			ts1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			ts1.BackColor = System.Drawing.SystemColors.Info;
			ts1.RowHeadersVisible = false;
			//将DataGridTableStyle添加到DataGrid的TableStyle属性。
			dataGrid1.TableStyles.Add(ts1);
      
			// The grid is bound to the DataTable object itself, not to (da, "客户"), so it tracks
			// its current row with a different currency manager from myBind. That is why clicking
			// a row does not move the bound controls by itself.
			dataGrid1.DataSource= da.Tables["客户"];

			SqlCommand myCommand =conn.CreateCommand();
			// COUNT(*) comes back as an int, so the cast holds; for twelve rows the caption reads
			// 客户总数：12个.
			myCommand.CommandText="SELECT COUNT(*)FROM 客户";
			conn.Open();
			int count=(int)myCommand.ExecuteScalar();
			conn.Close();
			dataGrid1.CaptionText="客户总数："+count+"个";
			//绑定控件
			com记帐权.Text = "有";
			// Once the bindings are added, the combo shows the current row's 记帐权 value in place of
			// the "有" set just above.
			DataBinding();
		}

		/// <summary>
		/// Each control's old Text binding is cleared before the new one is added, because a second
		/// binding to the same property on one control throws. This lets the method be called
		/// repeatedly after refills and after Add or Modify.
		/// </summary>
		private void DataBinding()
		{
			//绑定控件
			txt客户编号.DataBindings.Clear();
			txt客户编号.DataBindings.Add("Text",da,"客户.客户编号");

			txt客户名称.DataBindings.Clear();
			txt客户名称.DataBindings.Add("Text",da,"客户.客户名称");

			txt客户代表.DataBindings.Clear();
			txt客户代表.DataBindings.Add("Text",da,"客户.客户代表");

			com记帐权.DataBindings.Clear();
			com记帐权.DataBindings.Add("Text",da,"客户.记帐权");

			txt记帐身份证.DataBindings.Clear();
			txt记帐身份证.DataBindings.Add("Text",da,"客户.记帐身份证");

			txt单位性质.DataBindings.Clear();
			txt单位性质.DataBindings.Add("Text",da,"客户.单位性质");
			
			txt地址.DataBindings.Clear();
			txt地址.DataBindings.Add("Text",da,"客户.地址");
			
			txt联系电话.DataBindings.Clear();
			txt联系电话.DataBindings.Add("Text",da,"客户.联系电话");

			// This is the same manager the bindings above use, so setting myBind.Position changes
			// what every bound control shows.
			myBind = this.BindingContext[da,"客户"];
		}
		//增加新记录
		private void btnadd_Click(object sender, System.EventArgs e)
		{
			// Enters entry mode for a new customer: the inputs, Save and Cancel are enabled, and
			// Add, Delete, Modify and Quit are locked until Save succeeds or Cancel is pressed.
			bNewRecord = true;
			//取消文本框绑定，清除其值，并设置初始状态
			txt客户编号.Enabled = true;
			txt客户名称.Enabled = true;
			txt客户代表.Enabled = true;
			txt记帐身份证.Enabled = true;
			txt地址.Enabled = true;
			txt联系电话.Enabled = true;
			txt单位性质.Enabled = true;
			com记帐权.Enabled = true;
			btncancel.Enabled=true;
			btnsave.Enabled =true;
			btnadd.Enabled=false;
			btndel.Enabled =false;
			btnmod.Enabled =false;
			btnquit.Enabled=false;

			// Bindings are removed before the fields are blanked; with them in place, the blank
			// text could be pushed into the DataSet row that is currently selected.
			txt客户编号.DataBindings.Clear();
			txt客户名称.DataBindings.Clear();
			com记帐权.DataBindings.Clear();
			txt客户代表.DataBindings.Clear();
			txt记帐身份证.DataBindings.Clear();
			txt单位性质.DataBindings.Clear();
			txt地址.DataBindings.Clear();
			txt联系电话.DataBindings.Clear();
			
			txt客户编号.Text="";
	  
			txt客户名称.Text="";
			txt客户代表.Text ="";
			txt记帐身份证.Text = "";
			txt单位性质.Text = ""; 
			txt地址.Text = ""; 
			txt联系电话.Text = ""; 
			com记帐权.Text="有"; 
			txt客户编号.Focus();
		}

		/// <summary>
		/// Deletes, after confirmation, the customer whose number is shown in txt客户编号, then
		/// refreshes the grid, the count and the log. Any exception in this sequence shows the same
		/// error box and closes conn if it is still open, including one from the log insert after
		/// the delete has already run.
		/// </summary>
		private void btndel_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (MessageBox.Show("确实要删除该客户吗？", "删除确认", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk) == DialogResult.OK)
				{
					string SqlText = "DELETE FROM 客户 WHERE 客户编号=@id";
					//定义SqlCommand对象
					SqlCommand SqlCmd = new SqlCommand();
					SqlCmd.CommandText = SqlText;
					SqlCmd.Parameters.AddWithValue("@id", txt客户编号.Text);
					SqlCmd.Connection= conn;
					conn.Open();
					//执行命令，删除记录
					SqlCmd.ExecuteNonQuery();
					conn.Close();
					// Postfix decrement: nowPosition keeps the old index and myBind moves back one
					// row. For example, at position 3 nowPosition becomes 3 and Position becomes
					// 2.
					nowPosition=myBind.Position--;
					// This local delete and AcceptChanges touch only da, which is cleared and
					// refilled from the database a few lines later.
					da.Tables["客户"].Rows[myBind.Position].Delete();
					da.AcceptChanges();
                    MessageBox.Show("客户删除成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					//刷新数据
					dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da.Clear();
					adapter.Fill(da,"客户");
					DataBinding();
					// Restores the old index in the refilled table. If the deleted row was the
					// last one, say index 4 out of what are now 4 rows, the currency manager
					// clamps it to 3.
					myBind.Position= nowPosition;
					//重新显示客户总数
					SqlCommand myCommand2 =conn.CreateCommand();
					myCommand2.CommandText="SELECT COUNT(*)FROM 客户";
					conn.Open();
					int count2=(int)myCommand2.ExecuteScalar();
					conn.Close();
					dataGrid1.CaptionText="客户总数："+count2+"个";
	
					dataGrid1.DataSource= da.Tables["客户"];
					// myBind.Position is -1 when the table is empty; Math.Max keeps the grid index
					// at 0.
					dataGrid1.CurrentRowIndex=Math.Max(myBind.Position,0);
					dataGrid1.Refresh();
					//添加日志表
					string SqlText2= "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
					// The log text carries the full date and time plus ID, while @time receives
					// only the date part of DateTime.Now.
					string LogText = "删除客户信息。时间："+ DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;

					//定义SqlCommand对象
					SqlCommand SqlCmd2 = new SqlCommand();
					SqlCmd2.CommandText = SqlText2;
					SqlCmd2.Parameters.AddWithValue("@time", DateTime.Now.Date.ToString());
					SqlCmd2.Parameters.AddWithValue("@log", LogText);
					SqlCmd2.Connection= conn;
					conn.Open();
					//执行命令，写入日志
					SqlCmd2.ExecuteNonQuery();
					conn.Close();
				}
			}
			catch
			{
                MessageBox.Show("删除客户记录发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				if(conn.State==System.Data.ConnectionState.Open)
					conn.Close();
			}
		}

		/// <summary>
		/// Handles both modes. The duplicate flag compares each stored 客户编号 with the box text
		/// exactly, without trimming, so "0001 " would not match "0001".
		/// </summary>
		private void btnsave_Click(object sender, System.EventArgs e)
		{
			//是否已经添加
			bool have = false;
			System.Data.DataTable dt =da.Tables["客户"];
			foreach(System.Data.DataRow dr in dt.Rows)
				if(dr["客户编号"].ToString()==txt客户编号.Text)
					have =true;

			// The duplicate check runs before the blank check, so a blank number is reported as a
			// duplicate only if some row already has an empty number.
			if(bNewRecord)
			{
				try
				{
					if(have)
					{
                        MessageBox.Show("该编号已经使用，请更换其它编号！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txt客户编号.Focus();
						txt客户编号.SelectAll();
					}
					else if(txt客户编号.Text.Trim() == "")
					{
                        MessageBox.Show("客户编号不能为空！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						txt客户编号.Focus();
					}

					else
					{
						string SqlText = "INSERT INTO 客户(客户编号,客户名称,客户代表,记帐权,记帐身份证,单位性质,地址,联系电话) VALUES (";
						SqlText += "@id, @name, @rep, @credit, @idcard, @nature, @address, @phone) ";
						//定义SqlCommand对象
						SqlCommand SqlCmd = new SqlCommand();
						SqlCmd.CommandText = SqlText;
						SqlCmd.Parameters.AddWithValue("@id", txt客户编号.Text);
						SqlCmd.Parameters.AddWithValue("@name", txt客户名称.Text);
						SqlCmd.Parameters.AddWithValue("@rep", txt客户代表.Text);
						SqlCmd.Parameters.AddWithValue("@credit", com记帐权.Text);
						SqlCmd.Parameters.AddWithValue("@idcard", txt记帐身份证.Text);
						SqlCmd.Parameters.AddWithValue("@nature", txt单位性质.Text);
						SqlCmd.Parameters.AddWithValue("@address", txt地址.Text);
						SqlCmd.Parameters.AddWithValue("@phone", txt联系电话.Text);
						SqlCmd.Connection= conn;
						conn.Open();
						//执行命令,添加记录
						SqlCmd.ExecuteNonQuery();
						if (this.BindingContext[da,"客户"].Count==0)myBind.Position +=1;
						da.AcceptChanges();
                        MessageBox.Show("新客户添加成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						//刷新数据
						dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
						da.Clear();
						// conn is still open from the INSERT, so Fill uses it and leaves it open;
						// it is closed two lines below.
						adapter.Fill(da,"客户");	
						dataGrid1.DataSource=da.Tables["客户"];
						conn.Close();
						DataBinding();
						// Moves to the last row after rebinding; with 7 rows the position becomes
						// 6, and with one row it stays at 0.
						if(myBind.Count>1)
							myBind.Position = myBind.Count-1;
						//添加日志表
						string SqlText2= "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
						string LogText = "添加新客户信息。时间："+ DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;

						//定义SqlCommand对象
						SqlCommand SqlCmd2 = new SqlCommand();
						SqlCmd2.CommandText = SqlText2;
						SqlCmd2.Parameters.AddWithValue("@time", DateTime.Now.Date.ToString());
						SqlCmd2.Parameters.AddWithValue("@log", LogText);
						SqlCmd2.Connection= conn;
						conn.Open();
						//执行命令，写入日志
						SqlCmd2.ExecuteNonQuery();
						conn.Close();
						//所有控件设置为不可用状态
						txt客户编号.Enabled = false;
						txt客户名称.Enabled = false;
						txt客户代表.Enabled = false;
						txt记帐身份证.Enabled = false;
						txt地址.Enabled = false;
						txt联系电话.Enabled = false;
						txt单位性质.Enabled = false;
						com记帐权.Enabled = false;
						btncancel.Enabled = false;
						btnsave.Enabled = false;
						btnadd.Enabled=true;
						btndel.Enabled=true;
						btnmod.Enabled=true;
						btnquit.Enabled=true;
						//重新显示客户总数
						SqlCommand myCommand =conn.CreateCommand();
						myCommand.CommandText="SELECT COUNT(*)FROM 客户";
						conn.Open();
						int count=(int)myCommand.ExecuteScalar();
						conn.Close();
						dataGrid1.CaptionText="客户总数："+count+"个";
						dataGrid1.Refresh();
						btnadd.Focus();
					}
				}
				catch
				{
                    MessageBox.Show("添加客户记录发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					if(conn.State==System.Data.ConnectionState.Open)
						conn.Close();
				}
			}
		
		
			// The WHERE clause uses txt客户编号, which Modify leaves disabled and still bound. The box
			// therefore holds the edited row's number, and 客户编号=@id writes that same value back.
			if(!bNewRecord)
			{
				try
				{
					string SqlText = " UPDATE 客户 SET ";
					SqlText += " 客户编号=@id, 客户名称=@name, 客户代表=@rep, 记帐权=@credit, 记帐身份证=@idcard, 单位性质=@nature, 地址=@address, 联系电话=@phone";
					SqlText += " WHERE 客户编号=@id";
					//定义SqlCommand对象
					SqlCommand SqlCmd = new SqlCommand();
					SqlCmd.CommandText = SqlText;
					SqlCmd.Parameters.AddWithValue("@id", txt客户编号.Text);
					SqlCmd.Parameters.AddWithValue("@name", txt客户名称.Text);
					SqlCmd.Parameters.AddWithValue("@rep", txt客户代表.Text);
					SqlCmd.Parameters.AddWithValue("@credit", com记帐权.Text);
					SqlCmd.Parameters.AddWithValue("@idcard", txt记帐身份证.Text);
					SqlCmd.Parameters.AddWithValue("@nature", txt单位性质.Text);
					SqlCmd.Parameters.AddWithValue("@address", txt地址.Text);
					SqlCmd.Parameters.AddWithValue("@phone", txt联系电话.Text);
					SqlCmd.Connection= conn;
					conn.Open();
					//执行命令,修改记录
					SqlCmd.ExecuteNonQuery();
					conn.Close();
					// Saved before the refill so that the same index can be selected again
					// afterwards.
					nowPosition=myBind.Position;
					// BeginEdit and EndEdit with no change between them leave the local row as it
					// was; the updated values arrive through the refill below.
					da.Tables["客户"].Rows[myBind.Position].BeginEdit();

					da.Tables["客户"].Rows[myBind.Position].EndEdit();
					da.AcceptChanges();
                    MessageBox.Show("客户记录修改成功！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					//刷新数据
					dataGrid1.DataSource=null;//Mono的DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
					da.Clear();
					adapter.Fill(da,"客户");
					dataGrid1.DataSource=da.Tables["客户"];
					DataBinding();
					myBind.Position = nowPosition;
					//添加日志表
					string SqlText2= "INSERT INTO 系统日志(时间,系统日志) VALUES (@time, @log) ";
					string LogText = "修改客户信息。时间："+ DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;
	
					//定义SqlCommand对象
					SqlCommand SqlCmd2 = new SqlCommand();
					SqlCmd2.CommandText = SqlText2;
					SqlCmd2.Parameters.AddWithValue("@time", DateTime.Now.Date.ToString());
					SqlCmd2.Parameters.AddWithValue("@log", LogText);
					SqlCmd2.Connection= conn;
					conn.Open();
					//执行命令，添加记录
					SqlCmd2.ExecuteNonQuery();
					conn.Close();
					txt客户编号.Enabled = false;
					txt客户名称.Enabled = false;
					txt客户代表.Enabled = false;
					txt记帐身份证.Enabled = false;
					txt地址.Enabled = false;
					txt单位性质.Enabled = false;
					txt联系电话.Enabled = false;
					com记帐权.Enabled = false;
					btncancel.Enabled = false;
					btnsave.Enabled = false;
					btnadd.Enabled=true;
					btndel.Enabled=true;
					btnmod.Enabled=true;
					btnquit.Enabled=true;
					dataGrid1.Refresh();
				}
				catch
				{
                    MessageBox.Show("修改客户记录发生错误！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					if(conn.State==System.Data.ConnectionState.Open)
						conn.Close();
				}
			}
		}

		/// <summary>
		/// 客户编号 stays disabled and keeps its binding, so it keeps showing and identifying the
		/// current row. The other bindings are cleared so that edits stay in the controls until
		/// Save, and clearing a binding leaves the text it last showed in place.
		/// </summary>
		private void btnmod_Click(object sender, System.EventArgs e)
		{
			//控件设置
			bNewRecord = false;
			txt客户名称.Enabled = true;
			txt客户代表.Enabled = true;
			txt记帐身份证.Enabled = true;
			txt地址.Enabled = true;
			txt联系电话.Enabled = true;
			txt单位性质.Enabled = true;
			com记帐权.Enabled = true;
			btncancel.Enabled=true;
			btnsave.Enabled =true;
			btnadd.Enabled=false;
			btndel.Enabled =false;
			btnmod.Enabled =false;
			btnquit.Enabled=false;
			txt客户名称.DataBindings.Clear();
			com记帐权.DataBindings.Clear();
			txt客户代表.DataBindings.Clear();
			txt记帐身份证.DataBindings.Clear();
			txt单位性质.DataBindings.Clear();
			txt地址.DataBindings.Clear();
			txt联系电话.DataBindings.Clear();
			btncancel.Enabled=true;
			btnsave.Enabled =true;
			btnadd.Enabled=false;
			btndel.Enabled =false;
			btnmod.Enabled =false;
			btnquit.Enabled=false;
		}

		/// <summary>
		/// Returns to browse mode and discards typed values by rebinding, which reloads every
		/// control from the current row of da; nothing is written to the database. The position is
		/// saved before DataBinding and set again after it, so the view stays on the same row.
		/// </summary>
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			txt客户编号.Enabled = false;
			txt客户名称.Enabled = false;
			txt客户代表.Enabled = false;
			txt记帐身份证.Enabled = false;
			txt单位性质.Enabled = false;
			txt地址.Enabled = false;
			txt联系电话.Enabled = false;
			com记帐权.Enabled = false;
			btncancel.Enabled=false;
			btnsave.Enabled = false;
			btnadd.Enabled=true;
			btndel.Enabled =true;
			btnmod.Enabled =true;
			btnquit.Enabled=true;
			nowPosition = myBind.Position;
			DataBinding();
			myBind.Position = nowPosition;
		}

		/// <summary>
		/// Also reached through Esc, because btnquit is the form's CancelButton.
		/// </summary>
		private void btnquit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Keeps myBind in step with a clicked grid row, and works only in browse mode, when Save
		/// is disabled. It starts at position 0 and steps forward until the bound 客户编号 equals the
		/// clicked row's column-0 value. For example, with rows 0001, 0002 and 0003, clicking 0003
		/// stops at position 2. If nothing matches, the loop ends with myBind on the last row.
		/// </summary>
		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(!btnsave.Enabled)
			{
				System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);   
				DataGrid.HitTestInfo hti = dataGrid1.HitTest (pt);
				if(hti.Type == DataGrid.HitTestType.Cell)
				{
					dataGrid1.Select(hti.Row);
					// Column 0 holds 客户编号 because of the column-style order set in Load.
					string ss = dataGrid1[dataGrid1.CurrentCell.RowNumber,0].ToString();
					myBind.Position = 0;
					int t = this.BindingContext[da,"客户"].Count;
					for(int i = 0;i<t;i++)
					{
						// txt客户编号 is bound, so its Text follows each Position change made in this
						// loop.
						if(ss == txt客户编号.Text)return;
						myBind.Position+=1;
					}
				}
			}
		}

		/// <summary>
		/// Enter moves focus along the chain 客户编号, 客户名称, 客户代表, 记帐身份证, 单位性质, 地址, 联系电话 and finally
		/// Save. Setting Handled stops the box from processing the key itself, and base.OnKeyDown
		/// then raises the form's own KeyDown event with the same arguments.
		/// </summary>
		private void txt客户编号_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)//回车焦点跳到客户名称框
			{
				e.Handled = true;
				txt客户名称.Focus();
			}
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Next link in the Enter chain: the name box hands focus to 客户代表.
		/// </summary>
		private void txt客户名称_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)//回车焦点跳转客户代表框
			{
				e.Handled = true;
				txt客户代表.Focus();
			}
			base.OnKeyDown (e);
		}

		/// <summary>
		/// The 记帐权 combo is skipped in the Enter chain; focus goes straight to 记帐身份证.
		/// </summary>
		private void txt客户代表_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)//回车焦点跳记帐身份证框
			{
				e.Handled = true;
				txt记帐身份证.Focus();
			}
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Picking a 记帐权 value also sends focus on to 记帐身份证, so the combo rejoins the chain there.
		/// </summary>
		private void com记帐权_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txt记帐身份证.Focus();
		}

		private void txt记帐身份证_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)//回车焦点跳单位性质框
			{
				e.Handled = true;
				txt单位性质.Focus();
			}
			base.OnKeyDown (e);
		}

		private void txt单位性质_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)//回车焦点跳地址框
			{
				e.Handled = true;
				txt地址.Focus();
			}
			base.OnKeyDown (e);
		}

		private void txt地址_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)//回车焦点跳联系电话框
			{
				e.Handled = true;
				txt联系电话.Focus();
			}
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Last link of the chain: Enter in the phone box lands on Save, so Enter then triggers it.
		/// </summary>
		private void txt联系电话_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)//回车焦点跳保存按钮
			{
				e.Handled = true;
				btnsave.Focus();
			}
			base.OnKeyDown (e);
		}
	}
}
