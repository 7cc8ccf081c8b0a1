/*
 * A Windows Forms dialog that totals staff commission from the 历史营业 sales table for a chosen date
 * and hour range. The results cover either all staff or one named employee. Load builds three
 * adapters on the caller's connection, fills the staff drop-down and prepares the detail table
 * style. A search picks detail rows (adapter, style ts) or per-item sums (adapter2, style ts1)
 * from the radio buttons, fills the shared DataSet, writes totals into the grid caption and logs
 * the action. Print is possible only after a search; it logs too and hands the last-used adapter
 * to a report form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

namespace 会员管理系统
{
	/// <summary>
	/// Form提成情况统计: 的摘要说明。
	/// </summary>
	public class Form提成情况统计 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Staff selector. It is a drop-down list, so its Text is always one of the items: either
		/// the fixed all-staff entry or a name loaded from 员工信息.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Start hour, "00" to "23". Its text is spliced into the start time string as the hour
		/// with ":00:00" after it.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dateTimePicker2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// End hour, "00" to "23". Its text becomes the hour of the end time, followed by ":59:59".
		/// </summary>
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button btnfind;
		private System.Windows.Forms.Button btnquit;
		public System.Data.SqlClient.SqlConnection conn ;
		public System.Data.SqlClient.SqlDataAdapter adapter;
		/// <summary>
		/// One DataSet holds both the staff table and the 历史营业 result table, so every Clear empties
		/// both; the search code refills the staff table whenever it needs it again.
		/// </summary>
		private System.Data.DataSet da;
		public string ID;
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		private System.Windows.Forms.Button btnprint;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		public string gsmc;
		/// <summary>
		/// Kept as a field so the print handler can tell, by whether the grid still holds this
		/// style, that the last search was in detail mode.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle ts;//注意！数据表表结构有关
		private System.Windows.Forms.DataGridTableStyle ts1;//注意！数据表表结构有关
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only the controls are built here. The adapters and table style are created in Load,
		/// which must run before any search or print.
		/// </summary>
		public Form提成情况统计()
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
			// Managed components are released only on an explicit Dispose, not from finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form releases its window handle and child controls after the designer
			// components.
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form提成情况统计));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.btnfind = new System.Windows.Forms.Button();
			this.btnquit = new System.Windows.Forms.Button();
			this.da = new System.Data.DataSet();
			this.btnprint = new System.Windows.Forms.Button();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.comboBox2);
			this.groupBox1.Controls.Add(this.dateTimePicker1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.dateTimePicker2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.comboBox3);
			this.groupBox1.Location = new System.Drawing.Point(16, 37);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(664, 56);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "设定统计条件";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
														   "所有员工"});
			this.comboBox1.Location = new System.Drawing.Point(87, 22);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(98, 20);
			this.comboBox1.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(15, 25);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "员工选择：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBox2
			// 
			this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox2.DropDownWidth = 40;
			this.comboBox2.Items.AddRange(new object[] {
														   "00",
														   "01",
														   "02",
														   "03",
														   "04",
														   "05",
														   "06",
														   "07",
														   "08",
														   "09",
														   "10",
														   "11",
														   "12",
														   "13",
														   "14",
														   "15",
														   "16",
														   "17",
														   "18",
														   "19",
														   "20",
														   "21",
														   "22",
														   "23"});
			this.comboBox2.Location = new System.Drawing.Point(390, 20);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(40, 20);
			this.comboBox2.TabIndex = 4;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.Location = new System.Drawing.Point(270, 20);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size(112, 21);
			this.dateTimePicker1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(206, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "日期范围：";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(436, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "时至";
			// 
			// dateTimePicker2
			// 
			this.dateTimePicker2.Location = new System.Drawing.Point(468, 20);
			this.dateTimePicker2.Name = "dateTimePicker2";
			this.dateTimePicker2.Size = new System.Drawing.Size(112, 21);
			this.dateTimePicker2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(636, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(20, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "时";
			// 
			// comboBox3
			// 
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.DropDownWidth = 40;
			this.comboBox3.Items.AddRange(new object[] {
														   "00",
														   "01",
														   "02",
														   "03",
														   "04",
														   "05",
														   "06",
														   "07",
														   "08",
														   "09",
														   "10",
														   "11",
														   "12",
														   "13",
														   "14",
														   "15",
														   "16",
														   "17",
														   "18",
														   "19",
														   "20",
														   "21",
														   "22",
														   "23"});
			this.comboBox3.Location = new System.Drawing.Point(588, 20);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(40, 20);
			this.comboBox3.TabIndex = 4;
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionText = "员工提成统计：";
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 99);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(664, 300);
			this.dataGrid1.TabIndex = 51;
			// 
			// btnfind
			// 
			this.btnfind.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnfind.Image = ((System.Drawing.Image)(resources.GetObject("btnfind.Image")));
			this.btnfind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnfind.Location = new System.Drawing.Point(451, 411);
			this.btnfind.Name = "btnfind";
			this.btnfind.Size = new System.Drawing.Size(70, 30);
			this.btnfind.TabIndex = 52;
			this.btnfind.Text = "统计 &S";
			this.btnfind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnfind.Click += new System.EventHandler(this.btnfind_Click);
			// 
			// btnquit
			// 
			this.btnquit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnquit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnquit.Image = ((System.Drawing.Image)(resources.GetObject("btnquit.Image")));
			this.btnquit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnquit.Location = new System.Drawing.Point(603, 411);
			this.btnquit.Name = "btnquit";
			this.btnquit.Size = new System.Drawing.Size(70, 30);
			this.btnquit.TabIndex = 53;
			this.btnquit.Text = "退出 &Q";
			this.btnquit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// btnprint
			// 
			this.btnprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnprint.Enabled = false;
			this.btnprint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnprint.Image = ((System.Drawing.Image)(resources.GetObject("btnprint.Image")));
			this.btnprint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnprint.Location = new System.Drawing.Point(527, 411);
			this.btnprint.Name = "btnprint";
			this.btnprint.Size = new System.Drawing.Size(70, 30);
			this.btnprint.TabIndex = 54;
			this.btnprint.Text = "打印 &P";
			this.btnprint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(16, 8);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(72, 24);
			this.radioButton1.TabIndex = 56;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "明细统计";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(96, 8);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(72, 24);
			this.radioButton2.TabIndex = 55;
			this.radioButton2.Text = "品项统计";
			// 
			// Form提成情况统计
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(698, 455);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.btnprint);
			this.Controls.Add(this.btnfind);
			this.Controls.Add(this.btnquit);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form提成情况统计";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "提成情况统计";
			this.Resize += new System.EventHandler(this.Form提成情况统计_Resize);
			this.Load += new System.EventHandler(this.Form提成情况统计_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// conn must be assigned by the caller before the form loads, since all queries here use
		/// it. ID and gsmc are also set by the caller and used only in the log text and the report.
		/// </summary>
		private void Form提成情况统计_Load(object sender, System.EventArgs e)
		{
			// Parameters are later set by position (0 and 1 are the times, 2 the assistant ID, 3
			// the technician ID), so their order here must not change. With '%' both LIKEs match
			// every row. With a plain ID they act as equality unless the ID itself contains % or
			// _.
			adapter = new SqlDataAdapter("SELECT 商品编号,商品名称,计量单位,单价,数量,小计,技师编号,提成金额,助理编号,助理提成金额 FROM 历史营业 WHERE  时间 between @时间1 and @时间2 AND (提成金额>0 OR 助理提成金额>0) AND (助理编号 LIKE @助理编号 OR 技师编号 LIKE @技师编号) AND(助理编号<>'' OR 技师编号<>'') ",conn);
			// The size and source column arguments matter only for DataRow-driven updates. Here
			// the values are assigned directly before each Fill.
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间1", System.Data.SqlDbType.DateTime, 9, "时间"));
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间2", System.Data.SqlDbType.DateTime, 9, "时间"));
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@助理编号", System.Data.SqlDbType.NVarChar, 10, "助理编号"));
			adapter.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@技师编号", System.Data.SqlDbType.NVarChar, 10, "技师编号"));

			// Same WHERE clause and parameter order as adapter, so the search sets both the same
			// way by index. Rows are grouped per item code, name and unit, summing quantity,
			// subtotal and both commissions; for example, two sales of one item with quantities 1
			// and 2 become one row with 数量 3. Unit price and staff IDs are not returned.
			adapter2 = new SqlDataAdapter("SELECT 商品编号,商品名称,计量单位,SUM(数量) AS 数量,SUM(小计) AS 小计,SUM(提成金额) AS 提成金额,SUM(助理提成金额) AS 助理提成金额 FROM 历史营业 WHERE  时间 between @时间1 and @时间2 AND (提成金额>0 OR 助理提成金额>0) AND (助理编号 LIKE @助理编号 OR 技师编号 LIKE @技师编号) AND(助理编号<>'' OR 技师编号<>'') GROUP BY 商品编号,商品名称,计量单位",conn);
			adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间1", System.Data.SqlDbType.DateTime, 9, "时间"));
			adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间2", System.Data.SqlDbType.DateTime, 9, "时间"));
			adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@助理编号", System.Data.SqlDbType.NVarChar, 10, "助理编号"));
			adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@技师编号", System.Data.SqlDbType.NVarChar, 10, "技师编号"));

			// All staff columns are read, but only 姓名 (for the drop-down and lookup) and 员工编号 (for
			// the query filter) are used.
			adapter1 = new SqlDataAdapter("SELECT * FROM 员工信息",conn);
			da.Clear();
			adapter1.Fill(da,"员工信息");
			System.Data.DataTable dt = da.Tables["员工信息"];
			// Names are appended after the fixed "所有员工" item. That text is matched literally below
			// to mean all staff.
			foreach(System.Data.DataRow dr in dt.Rows)
			{
				// Names are added in result order, one item per row, so the drop-down index does
				// not map to a staff ID.
				comboBox1.Items.AddRange(new object[]{(dr["姓名"].ToString())});
			}
			// Setting Text on a drop-down list selects the matching item. The defaults 00 and 23
			// make the range run from midnight of the start date to 23:59:59 of the end date.
			comboBox1.Text = "所有员工";
			comboBox2.Text = "00";
			comboBox3.Text = "23";
			
			//设计提成数据统计表格显示样式：
			ts = new DataGridTableStyle();
			// MappingName must equal the table name given to Fill, or the grid ignores this style
			// and shows every column.
			ts.MappingName = "历史营业";
			// The DataGridTextBoxColumn widths not set here keep the column style's default width.
			ts.RowHeadersVisible = false;//注意！数据表表结构有关
			DataGridTextBoxColumn TS1 = new DataGridTextBoxColumn();
			TS1.Width = 120;
			TS1.HeaderText = "商品编号";
			TS1.MappingName = "商品编号";
			DataGridTextBoxColumn TS2 = new DataGridTextBoxColumn();
			TS2.HeaderText = "商品名称";
			TS2.MappingName = "商品名称";
			TS2.Width = 140;
			DataGridTextBoxColumn TS3 = new DataGridTextBoxColumn();
			// An empty NullText shows a blank cell instead of the default null marker.
			TS3.NullText = "";
			TS3.HeaderText = "计量单位";
			TS3.MappingName = "计量单位";
			DataGridTextBoxColumn TS4 = new DataGridTextBoxColumn();
			TS4.Width = 100;
			TS4.HeaderText = "单价";
			TS4.MappingName = "单价";
			DataGridTextBoxColumn TS5 = new DataGridTextBoxColumn();
			TS5.Width = 100;
			TS5.HeaderText = "数量";
			TS5.MappingName = "数量";
			DataGridTextBoxColumn TS6 = new DataGridTextBoxColumn();
			TS6.Width = 100;
			TS6.HeaderText = "合计";
			TS6.MappingName = "小计";
			DataGridTextBoxColumn TS7 = new DataGridTextBoxColumn();
			TS7.HeaderText = "技师编号";
			TS7.MappingName = "技师编号";
			DataGridTextBoxColumn TS8 = new DataGridTextBoxColumn();
			TS8.HeaderText = "技师提成";
			TS8.MappingName = "提成金额";
			DataGridTextBoxColumn TS9 = new DataGridTextBoxColumn();
			TS9.HeaderText = "助理编号";
			TS9.MappingName = "助理编号";
			DataGridTextBoxColumn TS10 = new DataGridTextBoxColumn();
			TS10.HeaderText = "助理提成";
			TS10.MappingName = "助理提成金额";

			// The grid shows columns in the order they are added, and only these ten; any other
			// column in the bound table stays hidden.
			ts.GridColumnStyles.Add(TS1);
			ts.GridColumnStyles.Add(TS2);
			ts.GridColumnStyles.Add(TS3);
			ts.GridColumnStyles.Add(TS4);
			ts.GridColumnStyles.Add(TS5);
			ts.GridColumnStyles.Add(TS6);
			ts.GridColumnStyles.Add(TS7);
			ts.GridColumnStyles.Add(TS8);
			ts.GridColumnStyles.Add(TS9);
			ts.GridColumnStyles.Add(TS10);
			// Both colors are the same, so alternating rows are not shaded differently.
			ts.AlternatingBackColor = System.Drawing.SystemColors.Info;
			ts.BackColor = System.Drawing.SystemColors.Info;
			//表格显示样式设计完毕！

		}

		/// <summary>
		/// Validates the dates, then builds start and end times. The radio buttons choose the
		/// adapter and style; the staff selector then picks either a wildcard query with caption
		/// totals summed over the grid rows, or one person's query with totals from two scalar
		/// queries. Every path that passes validation enables printing and writes a log row.
		/// </summary>
		private void btnfind_Click(object sender, System.EventArgs e)
		{
			
			// This compares the full picker values. The hour combo boxes are not checked against
			// each other here.
			int m = System.DateTime.Compare(dateTimePicker1.Value,dateTimePicker2.Value); 
			// On a bad range only the message box appears: the grid, the print button and the log
			// are left untouched.
			if(m>0)
				MessageBox.Show("启始日期不得大于截止日期！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information); 
			else
			{
				//组合日期、时间
				string str1,str2,str3,str4;
				// For example, hours "08" and "17" give "<start date> 08:00:00" and "<end date>
				// 17:59:59". BETWEEN is inclusive, but a time stored after 17:59:59.000 within
				// that last second falls outside. Both strings are built and parsed with the
				// current culture, so they round-trip only under the same culture.
				str1 = dateTimePicker1.Value.ToShortDateString()+" "+comboBox2.Text+":00:00";
				str2 = dateTimePicker2.Value.ToShortDateString()+" "+comboBox3.Text+":59:59";
				dataGrid1.DataSource = null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
				if (this.radioButton1.Checked)
				{
					// The styles collection does not accept two styles with the same mapping name,
					// and ts and ts1 both map 历史营业, so the old style is removed first.
					dataGrid1.TableStyles.Clear();
					dataGrid1.TableStyles.Add(ts);
					// Convert.ToDateTime parses with the current culture, matching how the strings
					// were just built.
					adapter.SelectCommand.Parameters[0].Value = System.Convert.ToDateTime(str1);
					adapter.SelectCommand.Parameters[1].Value = System.Convert.ToDateTime(str2);
					if(comboBox1.Text == "所有员工")
					{
						adapter.SelectCommand.Parameters[2].Value = "%";
						adapter.SelectCommand.Parameters[3].Value = "%";
						da.Clear();
						// Fill creates or reuses the 历史营业 table, so its name lines up with the
						// style's mapping name.
						adapter.Fill(da,"历史营业");
						dataGrid1.DataSource = da.Tables["历史营业"];
					
						// decTotal only changes inside the loop, so an empty result shows 0.00 for
						// all three. For example, technician 30.00 plus assistant 12.50 gives
						// 42.50.
						decimal decTotal = 0;
						decimal decjs = 0;
						decimal decajs = 0;
						System.Data.DataTable dt = da.Tables["历史营业"];
						foreach(System.Data.DataRow dr in dt.Rows)
						{
							decjs += System.Convert.ToDecimal(dr["提成金额"]);
							decajs += System.Convert.ToDecimal(dr["助理提成金额"]);
							decTotal = decjs+decajs;
						}
						// Each amount is formatted with two decimals, so a technician sum of 5
						// shows as "5.00".
						dataGrid1.CaptionText = "员工提成统计："+"技师提成 "+decjs.ToString("0.00")+" 元，助理提成 "+decajs.ToString("0.00")+" 元，总提成 "+decTotal.ToString("0.00")+" 元";
						dataGrid1.Refresh();
					}
					else
					{
						// The earlier da.Clear() emptied the staff table too, so it is refilled
						// before the lookup.
						da.Clear();
						adapter1.Fill(da,"员工信息");
						System.Data.DataTable dt = da.Tables["员工信息"];
						// Rows.Find needs 姓名 as the primary key, and setting it throws if two
						// staff share a name. The combo items come from this same column.
						dt.PrimaryKey = new System.Data.DataColumn[]{dt.Columns["姓名"]};
						// Find searches the primary key just set, so it matches the combo text
						// against 姓名 exactly.
						System.Data.DataRow dr = dt.Rows.Find(comboBox1.Text);
						// The same ID goes to both LIKE parameters, so rows are kept where this
						// person is either the technician or the assistant.
						adapter.SelectCommand.Parameters[2].Value = dr["员工编号"].ToString();
						adapter.SelectCommand.Parameters[3].Value = dr["员工编号"].ToString();
						// The ID is kept for the two totals queries below, which bind it as a
						// plain equality.
						str3 = dr["员工编号"].ToString();
						// DataSet.Clear removes rows but keeps columns. The 历史营业 table therefore
						// keeps columns from fills in the other mode, and the table style decides
						// which ones show.
						da.Clear();
						adapter.Fill(da,"历史营业");
						dataGrid1.DataSource = da.Tables["历史营业"];

						SqlCommand com1 = conn.CreateCommand();
						// These per-person totals filter only on the person's own ID column, so
						// the caption counts only this person's share. The grid rows above can
						// also carry the other role's commission on the same sale.
						com1.CommandText = "SELECT SUM(提成金额) FROM 历史营业 WHERE 技师编号=@技师编号 AND 时间 between @时间1 and @时间2";
						com1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@技师编号", System.Data.SqlDbType.NVarChar, 10, "技师编号"));
						com1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间1", System.Data.SqlDbType.DateTime, 9, "时间"));
						com1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间2", System.Data.SqlDbType.DateTime, 9, "时间"));
						com1.Parameters[0].Value = str3;
						com1.Parameters[1].Value = System.Convert.ToDateTime(str1);
						com1.Parameters[2].Value = System.Convert.ToDateTime(str2);

						SqlCommand com2 = conn.CreateCommand();
						// The time parameters are named differently from com1's, but both are
						// still filled by position, 1 and 2.
						com2.CommandText = "SELECT SUM(助理提成金额) FROM 历史营业 WHERE 助理编号=@助理编号 AND 时间 between @时间3 and @时间4";
						com2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@助理编号", System.Data.SqlDbType.NVarChar, 10, "助理编号"));
						com2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间3", System.Data.SqlDbType.DateTime, 9, "时间"));
						com2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间4", System.Data.SqlDbType.DateTime, 9, "时间"));
						com2.Parameters[0].Value = str3;
						com2.Parameters[1].Value = System.Convert.ToDateTime(str1);
						com2.Parameters[2].Value = System.Convert.ToDateTime(str2);
						// conn.Open throws if the connection is already open, so it must be closed
						// on entry. Fill opens and closes a closed connection by itself.
						conn.Open();
						decimal sum1;
						decimal sum2;
						try
						{
							// SUM over no matching rows returns DBNull, and the cast then throws,
							// so an empty range yields 0. Any other failure in this query also
							// yields 0.
							sum1 = (decimal)com1.ExecuteScalar();
						}
						catch
						{
							sum1 = 0;
						}
						try
						{
							sum2 = (decimal)com2.ExecuteScalar();
						}
						catch
						{
							sum2 = 0;
						}
						// Closing here leaves the connection closed again, which the log write
						// below requires before its own Open.
						conn.Close();
						// For example, no technician rows (sum1 = 0) plus 8.00 as assistant gives
						// 8.00 in the caption.
						decimal sum3 = sum1+sum2;
						dataGrid1.CaptionText = "员工提成统计："+"员工"+comboBox1.Text+"总提成\t"+sum3.ToString("0.00")+" 元。";
					}
				}
				else if (this.radioButton2.Checked)
				{
					// The item-mode style is rebuilt on every search so it replaces the detail
					// style in TableStyles.
					this.ts1 = new System.Windows.Forms.DataGridTableStyle();
					this.ts1.MappingName = "历史营业";
					this.ts1.RowHeadersVisible = false;
					// The grouped query returns no unit price or staff IDs, so this style has
					// seven columns against the detail style's ten.
					System.Windows.Forms.DataGridTextBoxColumn TS11 = new System.Windows.Forms.DataGridTextBoxColumn();
					TS11.Width = 120;
					TS11.HeaderText = "商品编号";
					TS11.MappingName = "商品编号";
					System.Windows.Forms.DataGridTextBoxColumn TS12 = new System.Windows.Forms.DataGridTextBoxColumn();
					TS12.HeaderText = "商品名称";
					TS12.MappingName = "商品名称";
					TS12.Width = 140;
					System.Windows.Forms.DataGridTextBoxColumn TS13 = new System.Windows.Forms.DataGridTextBoxColumn();
					TS13.NullText = "";
					TS13.HeaderText = "计量单位";
					TS13.MappingName = "计量单位";
					System.Windows.Forms.DataGridTextBoxColumn TS14 = new System.Windows.Forms.DataGridTextBoxColumn();
					TS14.Width = 100;
					TS14.HeaderText = "数量";
					TS14.MappingName = "数量";
					System.Windows.Forms.DataGridTextBoxColumn TS15 = new System.Windows.Forms.DataGridTextBoxColumn();
					TS15.Width = 100;
					TS15.HeaderText = "合计";
					TS15.MappingName = "小计";
					System.Windows.Forms.DataGridTextBoxColumn TS16 = new System.Windows.Forms.DataGridTextBoxColumn();
					TS16.HeaderText = "技师提成";
					TS16.MappingName = "提成金额";
					System.Windows.Forms.DataGridTextBoxColumn TS17 = new System.Windows.Forms.DataGridTextBoxColumn();
					TS17.HeaderText = "助理提成";
					TS17.MappingName = "助理提成金额";

					this.ts1.GridColumnStyles.Add(TS11);
					this.ts1.GridColumnStyles.Add(TS12);
					this.ts1.GridColumnStyles.Add(TS13);
					this.ts1.GridColumnStyles.Add(TS14);
					this.ts1.GridColumnStyles.Add(TS15);
					this.ts1.GridColumnStyles.Add(TS16);
					this.ts1.GridColumnStyles.Add(TS17);
					this.ts1.AlternatingBackColor = System.Drawing.SystemColors.Info;
					this.ts1.BackColor = System.Drawing.SystemColors.Info;
					//表格显示样式设计完毕！
					dataGrid1.TableStyles.Clear();
					dataGrid1.TableStyles.Add(ts1);

					// Indexes 0 and 1 are the two times, as in adapter, because adapter2 declares
					// its parameters in the same order.
					adapter2.SelectCommand.Parameters[0].Value = System.Convert.ToDateTime(str1);
					adapter2.SelectCommand.Parameters[1].Value = System.Convert.ToDateTime(str2);
					if(comboBox1.Text == "所有员工")
					{
						adapter2.SelectCommand.Parameters[2].Value = "%";
						adapter2.SelectCommand.Parameters[3].Value = "%";
						da.Clear();
						// Each filled row is already one item's sum, so the loop below adds
						// per-item sums rather than single sales.
						adapter2.Fill(da,"历史营业");
						dataGrid1.DataSource = da.Tables["历史营业"];
					
						decimal decTotal = 0;
						decimal decjs = 0;
						decimal decajs = 0;
						System.Data.DataTable dt = da.Tables["历史营业"];
						foreach(System.Data.DataRow dr in dt.Rows)
						{
							decjs += System.Convert.ToDecimal(dr["提成金额"]);
							decajs += System.Convert.ToDecimal(dr["助理提成金额"]);
							decTotal = decjs+decajs;
						}
						dataGrid1.CaptionText = "员工提成统计："+"技师提成 "+decjs.ToString("0.00")+" 元，助理提成 "+decajs.ToString("0.00")+" 元，总提成 "+decTotal.ToString("0.00")+" 元";
						dataGrid1.Refresh();
					}
					else
					{
						da.Clear();
						adapter1.Fill(da,"员工信息");
						System.Data.DataTable dt = da.Tables["员工信息"];
						// As in detail mode, the staff table is refilled and keyed on 姓名 because
						// the previous Clear emptied it.
						dt.PrimaryKey = new System.Data.DataColumn[]{dt.Columns["姓名"]};
						System.Data.DataRow dr = dt.Rows.Find(comboBox1.Text);
						adapter2.SelectCommand.Parameters[2].Value = dr["员工编号"].ToString();
						adapter2.SelectCommand.Parameters[3].Value = dr["员工编号"].ToString();
						// The ID is held for the totals queries, whose text matches detail mode,
						// so one person's caption total is the same in both modes.
						str4 = dr["员工编号"].ToString();
						da.Clear();
						adapter2.Fill(da,"历史营业");
						dataGrid1.DataSource = da.Tables["历史营业"];

						SqlCommand com1 = conn.CreateCommand();
						com1.CommandText = "SELECT SUM(提成金额) FROM 历史营业 WHERE 技师编号=@技师编号 AND 时间 between @时间1 and @时间2";
						com1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@技师编号", System.Data.SqlDbType.NVarChar, 10, "技师编号"));
						com1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间1", System.Data.SqlDbType.DateTime, 9, "时间"));
						com1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间2", System.Data.SqlDbType.DateTime, 9, "时间"));
						com1.Parameters[0].Value = str4;
						com1.Parameters[1].Value = System.Convert.ToDateTime(str1);
						com1.Parameters[2].Value = System.Convert.ToDateTime(str2);

						SqlCommand com2 = conn.CreateCommand();
						com2.CommandText = "SELECT SUM(助理提成金额) FROM 历史营业 WHERE 助理编号=@助理编号 AND 时间 between @时间3 and @时间4";
						com2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@助理编号", System.Data.SqlDbType.NVarChar, 10, "助理编号"));
						com2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间3", System.Data.SqlDbType.DateTime, 9, "时间"));
						com2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间4", System.Data.SqlDbType.DateTime, 9, "时间"));
						com2.Parameters[0].Value = str4;
						com2.Parameters[1].Value = System.Convert.ToDateTime(str1);
						com2.Parameters[2].Value = System.Convert.ToDateTime(str2);
						// The same open/close order as in detail mode applies: the connection must
						// be closed on entry and is closed again before the log write.
						conn.Open();
						decimal sum1;
						decimal sum2;
						try
						{
							sum1 = (decimal)com1.ExecuteScalar();
						}
						catch
						{
							sum1 = 0;
						}
						try
						{
							sum2 = (decimal)com2.ExecuteScalar();
						}
						catch
						{
							sum2 = 0;
						}
						conn.Close();
						decimal sum3 = sum1+sum2;
						// The caption shows only the combined total for the person, not the
						// technician and assistant parts.
						dataGrid1.CaptionText = "员工提成统计："+"员工"+comboBox1.Text+"总提成\t"+sum3.ToString("0.00")+" 元。";
					}
				}
				// Printing reuses an adapter's parameter values, so it is enabled only after a
				// search has set them.
				btnprint.Enabled = true;
				//写系统日志
				string strsql;
				// The log row uses the same shared connection, opened and closed around this one
				// insert.
				strsql = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) ";
				SqlCommand cmd = new SqlCommand();
				cmd.CommandText = strsql;
				cmd.Connection = conn;
				// The 时间 column gets only the date at midnight. The full time of day is kept in
				// the message text.
				cmd.Parameters.Add("@时间", System.Data.SqlDbType.DateTime).Value = System.DateTime.Now.Date;
				// The message text is the same in both modes; the long date and long time are
				// joined with no separator between them.
				cmd.Parameters.Add("@系统日志", System.Data.SqlDbType.NVarChar).Value = "商品消费情况统计。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}

		/// <summary>
		/// Wired to Resize in InitializeComponent but empty, and the form has a fixed dialog
		/// border.
		/// </summary>
		private void Form提成情况统计_Resize(object sender, System.EventArgs e)
		{
	
		}

		/// <summary>
		/// Writes a log row first, then opens the report form on the same connection with the
		/// adapter of the last search.
		/// </summary>
		private void btnprint_Click(object sender, System.EventArgs e)
		{
			//写系统日志
			string strsql;
			strsql = "INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) ";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = strsql;
			cmd.Connection = conn;
			cmd.Parameters.Add("@时间", System.Data.SqlDbType.DateTime).Value = System.DateTime.Now.Date;
			cmd.Parameters.Add("@系统日志", System.Data.SqlDbType.NVarChar).Value = "营业提成情况统计报表打印。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;
			// The connection is closed again before the report form receives it.
			conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();

			//生成并打印报表：
			会员管理系统.Form报表提成情况统计 f5 = new 会员管理系统.Form报表提成情况统计();
			// The report form receives this form's connection object itself, so both share its
			// open/closed state.
			f5.conn = conn;
			// The adapter is picked by the mode of the last search, shown by the grid's table
			// style. It carries whatever parameter values that search set.
			if (dataGrid1.TableStyles.Contains(ts))
				f5.adapter = adapter;
			else
				f5.adapter = adapter2;
			// Only the dates go to the report. The chosen hours are not passed, though they stay
			// inside the adapter's parameters.
			f5.qsrq = dateTimePicker1.Value.ToShortDateString();
			f5.jzrq = dateTimePicker2.Value.ToShortDateString();
			// The name in gsmc is passed through unchanged from whatever the caller set.
			f5.gsmc = gsmc;
			// The report is shown modally, so this form waits until it is closed.
			f5.ShowDialog();
		}
	}
}
