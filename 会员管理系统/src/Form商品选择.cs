/*
 * Lets the user pick one product and hands its code, name, spec, unit and cost back to the
 * document form that opened this dialog. Load reads stocked products into da and fills the list.
 * Each edit of either search box re-queries 数量商品 into da1 or da2 and redraws the list. Enter in a
 * box, or a double-click on a row, resolves the product against da and copies five values into the
 * private fields. Those values then go to the form picked by the mode flag, followed by that
 * form's spxz() call, and the dialog closes. A double-click also loads the document's existing
 * lines through adapter3 and refuses a product already on them.
 */
namespace 会员管理系统
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using MyXPButton;

	/// <summary>
	/// Product picker opened from one of five document forms. Before showing it, the caller sets
	/// conn (closed), adapter3, djbh, one mode flag and the matching f1 to f5 form.
	/// </summary>
	public class Form商品选择 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txt商品编号;
		private System.Windows.Forms.TextBox txt商品名称;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		/// <summary>
		/// Holds only stocked rows from Load. The KeyDown handlers and the double-click lookup read
		/// this table, not the filtered results in da1 and da2.
		/// </summary>
		private System.Data.DataSet da;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		/// <summary>
		/// Rows from the latest code-box query. It is refilled on every change of txt商品编号 and only
		/// used to redraw the list.
		/// </summary>
		private System.Data.DataSet da1;
		/// <summary>
		/// Rows from the latest name-box query. It is refilled on every change of txt商品名称 and only
		/// used to redraw the list.
		/// </summary>
		private System.Data.DataSet da2;
		/// <summary>
		/// Receives the current document's lines during a double-click. Its table name follows the
		/// mode, for example 进货明细 for jinhuo and 易耗品明细 for lingyong.
		/// </summary>
		private System.Data.DataSet da3;
		/// <summary>
		/// Load and both TextChanged handlers each open and close this connection around a single
		/// Fill, so it must be closed whenever one of them starts.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		/// <summary>
		/// Replaced with a new adapter in Load, so any value the caller sets here is overwritten.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter;
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		/// <summary>
		/// Supplied by the caller and used only by the double-click duplicate check.
		/// </summary>
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		/// <summary>
		/// spbh and the four fields after it are overwritten by each successful lookup, then copied
		/// onto the caller's form.
		/// </summary>
		private string spbh;
		private string spmc;
		private string ggxh;
		private string jldw;
		/// <summary>
		/// Cost taken from the 成本价 cell as text, in whatever format ToString gives.
		/// </summary>
		private string cbj;
		/// <summary>
		/// Document number passed to adapter3 when checking for duplicates on that document.
		/// </summary>
		public string djbh;
		/// <summary>
		/// The handlers test these flags in the order declared, so if more than one is set the
		/// first one wins. If none is set, Enter and double-click do nothing.
		/// </summary>
		public bool jinhuo;
		public bool tuihuo;
		public bool linghuo;
		public bool huanhuo;
		public bool lingyong;
		/// <summary>
		/// Only the form that matches the set flag is ever touched, so the other four may be left
		/// null.
		/// </summary>
		public Form进货 f1;
		public Form退货 f2;
		public Form部门领取 f3;
		public Form部门退还 f4;
		public Form易耗品领用 f5;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form商品选择()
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
			// Only the designer container is released here. base.Dispose runs whether disposing is
			// true or false.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form商品选择));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.btncancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txt商品编号 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txt商品名称 = new System.Windows.Forms.TextBox();
			this.da = new System.Data.DataSet();
			this.da1 = new System.Data.DataSet();
			this.da2 = new System.Data.DataSet();
			this.da3 = new System.Data.DataSet();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listView1);
			this.groupBox1.Controls.Add(this.btncancel);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txt商品编号);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txt商品名称);
			this.groupBox1.Location = new System.Drawing.Point(24, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 375);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.SystemColors.Info;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4,
				this.columnHeader5,
				this.columnHeader6,
				this.columnHeader7,
				this.columnHeader8,
				this.columnHeader9,
				this.columnHeader10});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(16,128);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(440,232);
			this.listView1.TabIndex = 41;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "商品编号";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "商品名称";
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "规格";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "计量单位";
			this.columnHeader4.Width = 70;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "零售价";
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "会员价";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "参与折扣";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "钟长度";
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "商品分类";
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "备注";
			this.columnHeader10.Width = 100;
			// 
			// btncancel
			// 
			this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btncancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btncancel.Image = ((System.Drawing.Image)(resources.GetObject("btncancel.Image")));
			this.btncancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btncancel.Location = new System.Drawing.Point(336,83);
			this.btncancel.Name = "btncancel";
			this.btncancel.Size = new System.Drawing.Size(70,28);
			this.btncancel.TabIndex = 40;
			this.btncancel.Text = "返回 &C ";
			this.btncancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("宋体",12F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,134);
			this.label3.ForeColor = System.Drawing.Color.Navy;
			this.label3.Location = new System.Drawing.Point(160,26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(160,24);
			this.label3.TabIndex = 2;
			this.label3.Text = "请选择商品";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txt商品编号
			// 
			this.txt商品编号.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt商品编号.Location = new System.Drawing.Point(92,58);
			this.txt商品编号.Name = "txt商品编号";
			this.txt商品编号.Size = new System.Drawing.Size(97,21);
			this.txt商品编号.TabIndex = 1;
			this.txt商品编号.Text = "";
			this.txt商品编号.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt商品编号_KeyDown);
			this.txt商品编号.TextChanged += new System.EventHandler(this.txt商品编号_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20,63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72,16);
			this.label1.TabIndex = 0;
			this.label1.Text = "商品编号：";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(20,95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66,16);
			this.label2.TabIndex = 0;
			this.label2.Text = "商品名称：";
			// 
			// txt商品名称
			// 
			this.txt商品名称.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txt商品名称.Location = new System.Drawing.Point(92,89);
			this.txt商品名称.Name = "txt商品名称";
			this.txt商品名称.Size = new System.Drawing.Size(184,21);
			this.txt商品名称.TabIndex = 1;
			this.txt商品名称.Text = "";
			this.txt商品名称.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt商品名称_KeyDown);
			this.txt商品名称.TextChanged += new System.EventHandler(this.txt商品名称_TextChanged);
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// da1
			// 
			this.da1.DataSetName = "NewDataSet";
			this.da1.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// da2
			// 
			this.da2.DataSetName = "NewDataSet";
			this.da2.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// da3
			// 
			this.da3.DataSetName = "NewDataSet";
			this.da3.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// Form商品选择
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6,14);
			this.CancelButton = this.btncancel;
			this.ClientSize = new System.Drawing.Size(520,405);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form商品选择";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "商品选择";
			this.Load += new System.EventHandler(this.Form商品选择_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Reads every stocked product once into da. That table stays the lookup source for the
		/// rest of the dialog's life, even after the list is refiltered.
		/// </summary>
		private void Form商品选择_Load(object sender, System.EventArgs e)
		{
			 txt商品编号.Focus();
			conn.Open();
			// Load opens conn itself, so the caller must pass it closed or Open throws.
			adapter=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 数量商品 WHERE 是否库存='是'",conn);
			// Clearing first makes Fill start from an empty table rather than adding to rows from
			// an earlier fill.
			da.Clear();
			adapter.Fill(da,"数量商品");
			conn.Close();
			System.Data.DataTable dt=da.Tables["数量商品"];
			foreach(System.Data.DataRow dr in dt.Rows)
			{
				// Sub-items must be added in the column-header order. The 是否参与折扣 cell feeds the
				// 参与折扣 column.
				System.Windows.Forms.ListViewItem baoxian=new System.Windows.Forms.ListViewItem();
				baoxian.Text=dr["商品编号"].ToString();
				baoxian.SubItems.Add(dr["商品名称"].ToString());
				baoxian.SubItems.Add(dr["规格"].ToString());
				baoxian.SubItems.Add(dr["计量单位"].ToString());
				baoxian.SubItems.Add(dr["零售价"].ToString());
				baoxian.SubItems.Add(dr["会员价"].ToString());
				baoxian.SubItems.Add(dr["是否参与折扣"].ToString());
				baoxian.SubItems.Add(dr["钟长度"].ToString());
				baoxian.SubItems.Add(dr["商品分类"].ToString());
				baoxian.SubItems.Add(dr["备注"].ToString());
				listView1.Items.Add(baoxian);
			}
		}

		/// <summary>
		/// Also runs when the double-click handler writes a code into this box.
		/// </summary>
		private void txt商品编号_TextChanged(object sender, System.EventArgs e)
		{
			// Each keystroke builds a new adapter and runs a fresh query against the database.
			adapter1=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 数量商品 WHERE 商品编号 LIKE @商品编号",conn);
			adapter1.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@商品编号",System.Data.SqlDbType.VarChar,10,"商品编号"));
			// Prefix match. "A1" becomes 'A1%'. An empty box matches every row of 数量商品, stocked or
			// not. %, _ and [ typed by the user act as LIKE wildcards. The parameter size of 10
			// counts the appended %.
			adapter1.SelectCommand.Parameters[0].Value=txt商品编号.Text+"%";
			// Opening an already open SqlConnection throws, so an exception from Fill here would
			// leave conn open and break the next query.
			conn.Open();
			da1.Clear();
			adapter1.Fill(da1,"数量商品");
			conn.Close();
			// Clearing the items also drops any selection the user had made.
			listView1.Items.Clear();
			System.Data.DataTable dt=da1.Tables["数量商品"];
			// BeginUpdate stops the list from redrawing once per added row.
			this.listView1.BeginUpdate(); 
			foreach(System.Data.DataRow dr in dt.Rows)
			{
				System.Windows.Forms.ListViewItem baoxian=new System.Windows.Forms.ListViewItem();
				baoxian.Text=dr["商品编号"].ToString();
				baoxian.SubItems.Add(dr["商品名称"].ToString());
				baoxian.SubItems.Add(dr["规格"].ToString());
				baoxian.SubItems.Add(dr["计量单位"].ToString());
				baoxian.SubItems.Add(dr["零售价"].ToString());
				baoxian.SubItems.Add(dr["会员价"].ToString());
				baoxian.SubItems.Add(dr["是否参与折扣"].ToString());
				baoxian.SubItems.Add(dr["钟长度"].ToString());
				baoxian.SubItems.Add(dr["商品分类"].ToString());
				baoxian.SubItems.Add(dr["备注"].ToString());
				listView1.Items.Add(baoxian);
			}
			this.listView1.EndUpdate(); 
		}

		/// <summary>
		/// Same refresh as the code box, but it matches anywhere in the name and overwrites the
		/// list built from the code filter.
		/// </summary>
		private void txt商品名称_TextChanged(object sender, System.EventArgs e)
		{
			adapter2=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 数量商品 WHERE 商品名称 LIKE @商品名称",conn);
			// The size 50 counts both added % signs.
			adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@商品名称",System.Data.SqlDbType.VarChar,50,"商品名称"));
			// Substring match. "茶" becomes '%茶%'. An empty box matches every row.
			adapter2.SelectCommand.Parameters[0].Value="%"+txt商品名称.Text+"%";
			conn.Open();
			da2.Clear();
			adapter2.Fill(da2,"数量商品");
			conn.Close();
			// These rows can include unstocked products. Double-clicking one of them finds no row
			// in da, so nothing is picked.
			listView1.Items.Clear();
			System.Data.DataTable dt=da2.Tables["数量商品"];
			this.listView1.BeginUpdate(); 
			foreach(System.Data.DataRow dr in dt.Rows)
			{
				System.Windows.Forms.ListViewItem baoxian=new System.Windows.Forms.ListViewItem();
				baoxian.Text=dr["商品编号"].ToString();
				baoxian.SubItems.Add(dr["商品名称"].ToString());
				baoxian.SubItems.Add(dr["规格"].ToString());
				baoxian.SubItems.Add(dr["计量单位"].ToString());
				baoxian.SubItems.Add(dr["零售价"].ToString());
				baoxian.SubItems.Add(dr["会员价"].ToString());
				baoxian.SubItems.Add(dr["是否参与折扣"].ToString());
				baoxian.SubItems.Add(dr["钟长度"].ToString());
				baoxian.SubItems.Add(dr["商品分类"].ToString());
				baoxian.SubItems.Add(dr["备注"].ToString());
				listView1.Items.Add(baoxian);
			}
			this.listView1.EndUpdate(); 
		}

		/// <summary>
		/// The lookup runs on every key, not only Enter. It needs an exact, case-sensitive match of
		/// the whole code, so a partial code never selects anything.
		/// </summary>
		private void txt商品编号_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// pd records whether the text exactly matches a stocked product code.
			bool pd=false;
			System.Data.DataTable dt=da.Tables["数量商品"];
			foreach(System.Data.DataRow dr in dt.Rows)
			{
				// KeyDown fires before the typed character reaches the box. Example: with stocked
				// code A001, pressing 1 after A00 compares A00 and finds nothing. A later Enter
				// compares the full A001 and matches.
				if(dr["商品编号"].ToString()==txt商品编号.Text)
				{
					pd=true;
					spbh=txt商品编号.Text;
					spmc=dr["商品名称"].ToString();
					ggxh=dr["规格"].ToString();
					jldw=dr["计量单位"].ToString();
					// 成本价 is not one of the listed columns, but the 数量商品 table must still have it.
					cbj=dr["成本价"].ToString();
					break;
				}
			}
			// Enter with no exact match moves focus to the name box. The name box does the
			// reverse, so the user can toggle between the two.
			if(e.KeyCode==Keys.Enter)
			{
				// Enter is marked handled so the key goes no further in normal processing.
				e.Handled=true;
				if(pd==true)
				{
					// Every branch copies the five values onto its target form, calls spxz() and
					// closes. spxz() runs only after all five are set.
					if(jinhuo)
					{
						f1.spbh=spbh;     
						f1.spmc=spmc;
						f1.ggxh=ggxh;
						f1.jldw=jldw;
						f1.cbj=cbj;
						// The dialog closes only after the caller's spxz() returns.
						f1.spxz();
						this.Close();
					}
					else if(tuihuo)
					{
						f2.spbh=spbh;     
						f2.spmc=spmc;
						f2.ggxh=ggxh;
						f2.jldw=jldw;
						f2.cbj=cbj;
						f2.spxz();
						this.Close();
					}
					else if(linghuo)
					{
						f3.spbh=spbh;     
						f3.spmc=spmc;
						f3.ggxh=ggxh;
						f3.jldw=jldw;
						f3.cbj=cbj;
						f3.spxz();
						this.Close();
					}
					else if(huanhuo)
					{
						f4.spbh=spbh;     
						f4.spmc=spmc;
						f4.ggxh=ggxh;
						f4.jldw=jldw;
						f4.cbj=cbj;
						f4.spxz();
						this.Close();
					}
					else if(lingyong)
					{
						f5.spbh=spbh;     
						f5.spmc=spmc;
						f5.ggxh=ggxh;
						f5.jldw=jldw;
						f5.cbj=cbj;
						f5.spxz();
						this.Close();
					}
				}
				else
					txt商品名称.Focus();
			}
			// Raises this form's own KeyDown event for any key typed in the text box.
			base.OnKeyDown (e);
		}

		/// <summary>
		/// Same flow as the code box, but it matches the full product name and takes the code from
		/// the matching row.
		/// </summary>
		private void txt商品名称_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// pd is set only by an exact, case-sensitive match of the whole name against a stocked
			// row.
			bool pd=false;
			System.Data.DataTable dt=da.Tables["数量商品"];
			foreach(System.Data.DataRow dr in dt.Rows)
			{
				// When two stocked products share a name, the first row loaded wins.
				if(dr["商品名称"].ToString()==txt商品名称.Text)
				{
					pd=true;
					spbh=dr["商品编号"].ToString();
					spmc=dr["商品名称"].ToString();
					ggxh=dr["规格"].ToString();
					jldw=dr["计量单位"].ToString();
					cbj=dr["成本价"].ToString();
					break;
				}
			}
			// Enter without a match moves focus back to the code box.
			if(e.KeyCode==Keys.Enter)
			{
				e.Handled=true;
				if(pd==true)
				{
					if(jinhuo)
					{
						f1.spbh=spbh;     
						f1.spmc=spmc;
						f1.ggxh=ggxh;
						f1.jldw=jldw;
						f1.cbj=cbj;
						f1.spxz();
						this.Close();
					}
					else if(tuihuo)
					{
						f2.spbh=spbh;     
						f2.spmc=spmc;
						f2.ggxh=ggxh;
						f2.jldw=jldw;
						f2.cbj=cbj;
						f2.spxz();
						this.Close();
					}
					else if(linghuo)
					{
						f3.spbh=spbh;     
						f3.spmc=spmc;
						f3.ggxh=ggxh;
						f3.jldw=jldw;
						f3.cbj=cbj;
						f3.spxz();
						this.Close();
					}
					else if(huanhuo)
					{
						f4.spbh=spbh;     
						f4.spmc=spmc;
						f4.ggxh=ggxh;
						f4.jldw=jldw;
						f4.cbj=cbj;
						f4.spxz();
						this.Close();
					}
					else if(lingyong)
					{
						f5.spbh=spbh;     
						f5.spmc=spmc;
						f5.ggxh=ggxh;
						f5.jldw=jldw;
						f5.cbj=cbj;
						f5.spxz();
						this.Close();
					}
				}
				else
					txt商品编号.Focus();
			}
			// Forwards every key, matched or not, to the form's own KeyDown event.
			base.OnKeyDown (e);
		}

		/// <summary>
		/// The same button is the form's CancelButton with DialogResult Cancel, so Escape also
		/// closes the dialog without sending anything back.
		/// </summary>
		private void btncancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Same pick as Enter, but the row comes from the list and is first checked against the
		/// lines already on document djbh. Each mode repeats the steps with its own detail table
		/// and target form.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			if(jinhuo)
			{
				// A double-click on empty space with nothing selected does nothing.
				if(listView1.SelectedItems.Count>0)
				{
					bool pd=false;
					// adapter3's select command must take the document number as its first
					// parameter and return rows with a 商品编号 column. Fill opens and closes conn by
					// itself when it is closed.
					adapter3.SelectCommand.Parameters[0].Value=djbh;
					da3.Clear();
					// The table name only labels the result inside da3. The rows come from
					// whatever query adapter3 holds.
					adapter3.Fill(da3,"进货明细");
					System.Data.DataTable dt=da3.Tables["进货明细"];
					foreach(System.Data.DataRow dr in dt.Rows)
					{
						// Compares the selected row's code, exactly and case-sensitively, with
						// each line's 商品编号.
						if(dr["商品编号"].ToString()==listView1.SelectedItems[0].Text)
						{
							pd=true;
							break;
						}
					}
					// A product already on this document keeps the dialog open and puts the cursor
					// back in the code box for a new entry.
					if(pd==true)
					{
						System.Windows.Forms.MessageBox.Show("该商品在此单据中已存在！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						txt商品编号.Focus();
						txt商品编号.SelectAll();
					}
					else if(pd==false)
					{
						// This assignment raises TextChanged, which clears and refills listView1.
						// The selection is gone afterwards, so the code below reads the product
						// code from the text box.
						txt商品编号.Text=listView1.SelectedItems[0].Text;
						System.Data.DataTable dts=da.Tables["数量商品"];
						// Setting the key on every pick needs 商品编号 to be unique among the stocked
						// rows. A repeated code makes this assignment throw.
						dts.PrimaryKey=new System.Data.DataColumn[]{dts.Columns["商品编号"]};
						// Find searches only the rows loaded at Load (stocked products), not the
						// rows now shown in the list.
						System.Data.DataRow dr=dts.Rows.Find(txt商品编号.Text);
						// A row shown by a name or code query but not stocked is missing from da.
						// The handler then returns with the dialog still open and the code box
						// filled.
						if(dr==null) return;
						spbh=txt商品编号.Text;
						spmc=dr["商品名称"].ToString();
						ggxh=dr["规格"].ToString();
						jldw=dr["计量单位"].ToString();
						cbj=dr["成本价"].ToString();
						f1.spbh=spbh;     
						f1.spmc=spmc;
						f1.ggxh=ggxh;
						f1.jldw=jldw;
						f1.cbj=cbj;
						// The chosen product reaches the caller only through these fields and the
						// spxz() call.
						f1.spxz();
						this.Close();
					}
				}
			}
			else if(tuihuo)
			{
				if(listView1.SelectedItems.Count>0)
				{
					bool pd=false;
					adapter3.SelectCommand.Parameters[0].Value=djbh;
					da3.Clear();
					// Same check as the jinhuo branch, reading the lines into 退货明细 and sending the
					// pick to f2.
					adapter3.Fill(da3,"退货明细");
					System.Data.DataTable dt=da3.Tables["退货明细"];
					foreach(System.Data.DataRow dr in dt.Rows)
					{
						if(dr["商品编号"].ToString()==listView1.SelectedItems[0].Text)
						{
							pd=true;
							break;
						}
					}
					if(pd==true)
					{
						System.Windows.Forms.MessageBox.Show("该商品在此单据中已存在！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						txt商品编号.Focus();
						txt商品编号.SelectAll();
					}
					else if(pd==false)
					{
						// Setting Text refilters the list through TextChanged, as in the first
						// branch.
						txt商品编号.Text=listView1.SelectedItems[0].Text;
						System.Data.DataTable dts=da.Tables["数量商品"];
						dts.PrimaryKey=new System.Data.DataColumn[]{dts.Columns["商品编号"]};
						System.Data.DataRow dr=dts.Rows.Find(txt商品编号.Text);
						if(dr==null) return;
						spbh=txt商品编号.Text;
						spmc=dr["商品名称"].ToString();
						ggxh=dr["规格"].ToString();
						jldw=dr["计量单位"].ToString();
						cbj=dr["成本价"].ToString();
						f2.spbh=spbh;     
						f2.spmc=spmc;
						f2.ggxh=ggxh;
						f2.jldw=jldw;
						f2.cbj=cbj;
						// The 退货 form receives the five values before its spxz() runs.
						f2.spxz();
						this.Close();
					}
				}
			}
			else if(linghuo)
			{
				if(listView1.SelectedItems.Count>0)
				{
					bool pd=false;
					adapter3.SelectCommand.Parameters[0].Value=djbh;
					da3.Clear();
					// Same check as the jinhuo branch, reading the lines into 领取明细 and sending the
					// pick to f3.
					adapter3.Fill(da3,"领取明细");
					System.Data.DataTable dt=da3.Tables["领取明细"];
					foreach(System.Data.DataRow dr in dt.Rows)
					{
						if(dr["商品编号"].ToString()==listView1.SelectedItems[0].Text)
						{
							pd=true;
							break;
						}
					}
					if(pd==true)
					{
						System.Windows.Forms.MessageBox.Show("该商品在此单据中已存在！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						txt商品编号.Focus();
						txt商品编号.SelectAll();
					}
					else if(pd==false)
					{
						txt商品编号.Text=listView1.SelectedItems[0].Text;
						System.Data.DataTable dts=da.Tables["数量商品"];
						dts.PrimaryKey=new System.Data.DataColumn[]{dts.Columns["商品编号"]};
						// Find searches stocked rows only, so an unstocked code returns null here
						// as well.
						System.Data.DataRow dr=dts.Rows.Find(txt商品编号.Text);
						if(dr==null) return;
						spbh=txt商品编号.Text;
						spmc=dr["商品名称"].ToString();
						ggxh=dr["规格"].ToString();
						jldw=dr["计量单位"].ToString();
						cbj=dr["成本价"].ToString();
						f3.spbh=spbh;     
						f3.spmc=spmc;
						f3.ggxh=ggxh;
						f3.jldw=jldw;
						f3.cbj=cbj;
						f3.spxz();
						this.Close();
					}
				}
			}
			else if(huanhuo)
			{
				if(listView1.SelectedItems.Count>0)
				{
					bool pd=false;
					adapter3.SelectCommand.Parameters[0].Value=djbh;
					da3.Clear();
					// Same check as the jinhuo branch, reading the lines into 退还明细 and sending the
					// pick to f4.
					adapter3.Fill(da3,"退还明细");
					System.Data.DataTable dt=da3.Tables["退还明细"];
					foreach(System.Data.DataRow dr in dt.Rows)
					{
						if(dr["商品编号"].ToString()==listView1.SelectedItems[0].Text)
						{
							pd=true;
							break;
						}
					}
					if(pd==true)
					{
						System.Windows.Forms.MessageBox.Show("该商品在此单据中已存在！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						txt商品编号.Focus();
						txt商品编号.SelectAll();
					}
					else if(pd==false)
					{
						txt商品编号.Text=listView1.SelectedItems[0].Text;
						System.Data.DataTable dts=da.Tables["数量商品"];
						dts.PrimaryKey=new System.Data.DataColumn[]{dts.Columns["商品编号"]};
						// The lookup key is the code now in the text box, which equals the
						// selected row's code.
						System.Data.DataRow dr=dts.Rows.Find(txt商品编号.Text);
						if(dr==null) return;
						spbh=txt商品编号.Text;
						spmc=dr["商品名称"].ToString();
						ggxh=dr["规格"].ToString();
						jldw=dr["计量单位"].ToString();
						cbj=dr["成本价"].ToString();
						f4.spbh=spbh;     
						f4.spmc=spmc;
						f4.ggxh=ggxh;
						f4.jldw=jldw;
						f4.cbj=cbj;
						f4.spxz();
						this.Close();
					}
				}
			}
			else if(lingyong)
			{
				if(listView1.SelectedItems.Count>0)
				{
					bool pd=false;
					adapter3.SelectCommand.Parameters[0].Value=djbh;
					da3.Clear();
					// Same check as the jinhuo branch, reading the lines into 易耗品明细 and sending
					// the pick to f5.
					adapter3.Fill(da3,"易耗品明细");
					System.Data.DataTable dt=da3.Tables["易耗品明细"];
					foreach(System.Data.DataRow dr in dt.Rows)
					{
						if(dr["商品编号"].ToString()==listView1.SelectedItems[0].Text)
						{
							pd=true;
							break;
						}
					}
					if(pd==true)
					{
						System.Windows.Forms.MessageBox.Show("该商品在此单据中已存在！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
						txt商品编号.Focus();
						txt商品编号.SelectAll();
					}
					else if(pd==false)
					{
						txt商品编号.Text=listView1.SelectedItems[0].Text;
						System.Data.DataTable dts=da.Tables["数量商品"];
						dts.PrimaryKey=new System.Data.DataColumn[]{dts.Columns["商品编号"]};
						// A null result leaves the dialog open, exactly as in the other branches.
						System.Data.DataRow dr=dts.Rows.Find(txt商品编号.Text);
						if(dr==null) return;
						spbh=txt商品编号.Text;
						spmc=dr["商品名称"].ToString();
						ggxh=dr["规格"].ToString();
						jldw=dr["计量单位"].ToString();
						cbj=dr["成本价"].ToString();
						f5.spbh=spbh;     
						f5.spmc=spmc;
						f5.ggxh=ggxh;
						f5.jldw=jldw;
						f5.cbj=cbj;
						f5.spxz();
						// Closing ends the dialog once the 易耗品领用 form has received the product.
						this.Close();
					}
				}
			}
		}
	}
}
