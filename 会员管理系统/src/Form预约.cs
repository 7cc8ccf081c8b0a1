/*
 * Shows appointments for staff whose job is 美发师 or 美容师, with a staff tree on the left and an
 * appointment list on the right. On load, a staff query fills the shared DataSet da, and each
 * staff row becomes a tree node whose first four characters are the staff code. The load,
 * tree-selection and shuaxin paths refill da's 预约 table through adapter1 for one staff code from
 * today's midnight on; the 今日预约 button uses adapter2 for all staff today, and sxlistView1 redraws
 * the list from that table. New and edit requests open Form预约信息 modally, passing conn, ID and this
 * form as f1; conn must be set before the form loads.
 */
namespace 会员管理系统
{
	/// <summary>
	/// Form预约 的摘要说明。
	/// </summary>
	public class Form预约 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies the 24x24 images used by treeView1.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		///<summary>预约</summary>
		private System.Data.DataSet da;
		private TD.SandBar.ToolBar toolBar1;
		private System.Windows.Forms.TreeView treeView1;
		///<summary>工具栏</summary>
		private TD.SandBar.ToolBar toolBar2;
		///<summary>工具栏 预约登记</summary>
		private TD.SandBar.ButtonItem buttonItem1;
		///<summary>工具栏 修改</summary>
		private TD.SandBar.ButtonItem buttonItem2;
		///<summary>工具栏 预约查询</summary>
		private TD.SandBar.ButtonItem buttonItem3;
		///<summary>工具栏 退出</summary>
		private TD.SandBar.ButtonItem buttonItem4;
		private System.Windows.Forms.ContextMenu contextMenu1;
		///<summary>预约列表</summary>
		private System.Windows.Forms.ListView listView1;
		///<summary>技师编号</summary>
		private System.Windows.Forms.ColumnHeader columnHeader1;
		///<summary>技师姓名</summary>
		private System.Windows.Forms.ColumnHeader columnHeader2;
		///<summary>状态</summary>
		private System.Windows.Forms.ColumnHeader columnHeader3;
		///<summary>预约时间</summary>
		private System.Windows.Forms.ColumnHeader columnHeader4;
		///<summary>顾客姓名</summary>
		private System.Windows.Forms.ColumnHeader columnHeader5;
		///<summary>品项名称</summary>
		private System.Windows.Forms.ColumnHeader columnHeader6;
		///<summary>备注</summary>
		private System.Windows.Forms.ColumnHeader columnHeader7;
		///<summary>预约登记</summary>
		private System.Windows.Forms.MenuItem menuItem1;
		///<summary>预约修改</summary>
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Supplies the icons and side-bar colours drawn for the two context-menu items.
		/// </summary>
		private YuanFeiSoftware.YuanFeiXPControls.DNetMenu dNetMenu1;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		/// <summary>
		/// Zero-width column that holds each appointment's id, read back as yyid when editing.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader9;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		///<summary>链接文件</summary>
		public System.Data.SqlClient.SqlConnection conn;
		///<summary>员工</summary>
        public System.Data.SqlClient.SqlDataAdapter adapter;
        ///<summary>预约</summary>
        public System.Data.SqlClient.SqlDataAdapter adapter1;
        ///<summary>预约查询</summary>
        public System.Data.SqlClient.SqlDataAdapter adapter2;
		/// <summary>
		/// Passed unchanged to every Form预约信息 this form opens.
		/// </summary>
		public string ID;
		///<summary>预约日期</summary>
		private string shijian;
		///<summary>排序方式</summary>
		private bool sort=true ;			

		public Form预约()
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
			// Owned components are released only on an explicit Dispose, not from the finalizer.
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form预约));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.da = new System.Data.DataSet();
			this.toolBar1 = new TD.SandBar.ToolBar();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.toolBar2 = new TD.SandBar.ToolBar();
			this.buttonItem1 = new TD.SandBar.ButtonItem();
			this.buttonItem2 = new TD.SandBar.ButtonItem();
			this.buttonItem3 = new TD.SandBar.ButtonItem();
			this.buttonItem4 = new TD.SandBar.ButtonItem();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.dNetMenu1 = new YuanFeiSoftware.YuanFeiXPControls.DNetMenu();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(24, 24);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// toolBar1
			// 
			this.toolBar1.Guid = new System.Guid("36a239e5-d317-477b-a96e-f5b719ae12ad");
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Size = new System.Drawing.Size(738, 23);
			this.toolBar1.TabIndex = 2;
			this.toolBar1.Text = "toolBar1";
			// 
			// treeView1
			// 
			this.treeView1.BackColor = System.Drawing.Color.Silver;
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((System.Byte)(134)));
			this.treeView1.FullRowSelect = true;
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Indent = 27;
			this.treeView1.ItemHeight = 24;
			this.treeView1.Location = new System.Drawing.Point(0, 32);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(160, 480);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// toolBar2
			// 
			this.toolBar2.Buttons.AddRange(new TD.SandBar.ToolbarItemBase[] {
																				this.buttonItem1,
																				this.buttonItem2,
																				this.buttonItem3,
																				this.buttonItem4});
			this.toolBar2.Guid = new System.Guid("7bbb0b72-8c13-4f21-878d-487220204e03");
			this.toolBar2.Location = new System.Drawing.Point(0, 0);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.Size = new System.Drawing.Size(706, 26);
			this.toolBar2.TabIndex = 2;
			this.toolBar2.Text = "toolBar2";
			this.toolBar2.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.toolBar2_ButtonClick);
			// 
			// buttonItem1
			// 
			this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
			this.buttonItem1.Text = "预约登记";
			// 
			// buttonItem2
			// 
			this.buttonItem2.BeginGroup = true;
			this.buttonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem2.Icon")));
			this.buttonItem2.Text = "预约修改";
			// 
			// buttonItem3
			// 
			this.buttonItem3.BeginGroup = true;
			this.buttonItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem3.Icon")));
			this.buttonItem3.Text = "今日预约";
			// 
			// buttonItem4
			// 
			this.buttonItem4.BeginGroup = true;
			this.buttonItem4.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem4.Icon")));
			this.buttonItem4.Text = "退出预约";
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.dNetMenu1.SetMenuIcon(this.menuItem1, ((System.Drawing.Icon)(resources.GetObject("menuItem1.MenuIcon"))));
			this.dNetMenu1.SetSideBarForeColor(this.menuItem1, System.Drawing.Color.Cornsilk);
			this.dNetMenu1.SetSideBarGradientColorOne(this.menuItem1, System.Drawing.SystemColors.InactiveCaption);
			this.dNetMenu1.SetSideBarGradientColorTwo(this.menuItem1, System.Drawing.SystemColors.ActiveCaption);
			this.dNetMenu1.SetSideBarText(this.menuItem1, null);
			this.menuItem1.Text = "预约登记";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.dNetMenu1.SetMenuIcon(this.menuItem2, ((System.Drawing.Icon)(resources.GetObject("menuItem2.MenuIcon"))));
			this.dNetMenu1.SetSideBarForeColor(this.menuItem2, System.Drawing.Color.Cornsilk);
			this.dNetMenu1.SetSideBarGradientColorOne(this.menuItem2, System.Drawing.SystemColors.InactiveCaption);
			this.dNetMenu1.SetSideBarGradientColorTwo(this.menuItem2, System.Drawing.SystemColors.ActiveCaption);
			this.dNetMenu1.SetSideBarText(this.menuItem2, null);
			this.menuItem2.Text = "预约修改";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// listView1
			// 
			this.listView1.BackColor = System.Drawing.SystemColors.Info;
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4,
																						this.columnHeader5,
																						this.columnHeader8,
																						this.columnHeader6,
																						this.columnHeader7,
																						this.columnHeader9});
			this.listView1.ContextMenu = this.contextMenu1;
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.Location = new System.Drawing.Point(160, 32);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(551, 448);
			this.listView1.TabIndex = 70;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "技师编号";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "技师姓名";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "状态";
			this.columnHeader3.Width = 40;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "预约时间";
			this.columnHeader4.Width = 100;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "顾客姓名";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "联系电话";
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "品项名称";
			this.columnHeader6.Width = 90;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "备注";
			this.columnHeader7.Width = 75;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Width = 0;
			// 
			// dNetMenu1
			// 
			this.dNetMenu1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dNetMenu1.BackgroundImage")));
			this.dNetMenu1.CheckBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.dNetMenu1.CheckBoxColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
			this.dNetMenu1.GradientColorOne = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(239)), ((System.Byte)(255)));
			this.dNetMenu1.GradientColorTwo = System.Drawing.Color.FromArgb(((System.Byte)(136)), ((System.Byte)(174)), ((System.Byte)(228)));
			this.dNetMenu1.Location = new System.Drawing.Point(8, 88);
			this.dNetMenu1.MenuBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
			this.dNetMenu1.Name = "dNetMenu1";
			this.dNetMenu1.SelectionBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.dNetMenu1.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(238)), ((System.Byte)(194)));
			this.dNetMenu1.Size = new System.Drawing.Size(32, 32);
			this.dNetMenu1.StripeColor = System.Drawing.SystemColors.Menu;
			this.dNetMenu1.TabIndex = 71;
			this.dNetMenu1.TopMenuBackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(204)), ((System.Byte)(247)));
			this.dNetMenu1.TopMenuHotBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.dNetMenu1.TopMenuHotColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(237)), ((System.Byte)(193)));
			this.dNetMenu1.TopMenuSelectedColor = System.Drawing.SystemColors.Menu;
			// 
			// Form预约
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(706, 479);
			this.Controls.Add(this.dNetMenu1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.toolBar2);
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form预约";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "美容美发师预约";
			this.Load += new System.EventHandler(this.Form预约_Load);
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Form预约_Load(object sender, System.EventArgs e)
		{
			// Selects only staff whose 工作 is exactly 美发师 or 美容师; adapter.Fill throws if conn was
			// never assigned.
			adapter= new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 员工信息 WHERE 工作='美发师' OR 工作='美容师'",conn);
			// Clear empties every table in da, so the staff rows come from this query alone.
			da.Clear();
			adapter.Fill(da,"员工信息");

            System.Data.DataTable dataTable_员工信息;
            ///
            /// 显示树型目录
            /// 
            dataTable_员工信息 = da.Tables["员工信息"];
			
			// Node text is the code, three spaces, then the name; for code "A01", Substring(0,4)
			// gives "A01 " and Trim gives "A01", so codes longer than four characters are cut.
			foreach (System.Data.DataRow row_员工信息 in dataTable_员工信息.Rows)
				treeView1.Nodes.Add (row_员工信息["员工编号"].ToString()+"   "+row_员工信息["姓名"].ToString());
			
			///当日预约为：预约时间>shijian
			shijian=System.DateTime.Now.ToShortDateString()+" 00:00:00";
			// The strict > on midnight keeps today's and later appointments but drops any set at
			// exactly 00:00:00 today.
			adapter1= new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 预约 WHERE 员工编号=@员工编号 AND 预约时间>@预约时间",conn);
			adapter1.SelectCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter("@员工编号",System.Data.SqlDbType.VarChar,4,"员工编号"));
			adapter1.SelectCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter("@预约时间",System.Data.SqlDbType.DateTime,9,"预约时间"));
			// Reads the first staff node, so at least one matching staff row must exist or the
			// indexing throws.
			adapter1.SelectCommand.Parameters[0].Value = treeView1.Nodes[0].Text.Substring(0,4).Trim();
			// The date string is built with the current culture's short date format and parsed
			// back with the same culture.
			adapter1.SelectCommand.Parameters[1].Value =System.Convert.ToDateTime(shijian);
			adapter1.Fill(da,"预约");

			sxlistView1();
		}

		/// <summary>
		/// Reuses the adapter1 query built in Load, changing only its two parameter values.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			shijian=System.DateTime.Now.ToShortDateString()+" 00:00:00";
			adapter1.SelectCommand.Parameters[0].Value = treeView1.SelectedNode.Text.Substring(0,4).Trim();
			adapter1.SelectCommand.Parameters[1].Value =System.Convert.ToDateTime(shijian);
			// Clears before Fill so the selected staff member's rows replace the previous ones;
			// this also empties the staff table, but the tree is already built.
			da.Clear ();
			adapter1.Fill(da,"预约");
			
			sxlistView1();
		}

		private void toolBar2_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
		{
			// Independent ifs rather than else-if; each click matches exactly one button.
			if (e.Item == buttonItem4)    //退出预约
				this.Close();
			if (e.Item == buttonItem3)  //今日预约
			{
				string time1=System.DateTime.Now.ToShortDateString()+" 00:00:00";
				string time2=System.DateTime.Now.ToShortDateString()+" 23:59:59";
				// Builds a new adapter on each click; BETWEEN is inclusive, covering 00:00:00 to
				// 23:59:59 today for every staff member.
				adapter2= new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 预约 WHERE 预约时间 BETWEEN @时间1 AND @时间2",conn);
				adapter2.SelectCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter("@时间1",System.Data.SqlDbType.DateTime,8,"预约时间"));
				adapter2.SelectCommand.Parameters.Add( new System.Data.SqlClient.SqlParameter("@时间2",System.Data.SqlDbType.DateTime,8,"预约时间"));
				adapter2.SelectCommand.Parameters[0].Value =System.Convert.ToDateTime(time1);
				adapter2.SelectCommand.Parameters[1].Value =System.Convert.ToDateTime(time2);
 				da.Clear ();
				adapter2.Fill(da,"预约");

				sxlistView1();
			}
			if (e.Item == buttonItem1)    //预约登记
			{
				// New-record mode: newrecord is true and the status box starts as 预约.
				Form预约信息 fm2修改=new Form预约信息 ();
				fm2修改.conn=conn;
				fm2修改.ID=ID;
				fm2修改.Text="新增预约信息";
				fm2修改.newrecord=true;
				fm2修改.comboBox2.Text="预约";
				fm2修改.f1=this;
				fm2修改.ShowDialog ();
			}
			if (e.Item == buttonItem2)    //预约修改
			{
				// Editing needs a selected row; MultiSelect is off, so index 0 is the only
				// selection.
				if (listView1.SelectedItems.Count ==0)
				{
					System.Windows.Forms.MessageBox.Show("请在表中选择要修改的预约信息！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);		
					return ;
				}	
				Form预约信息 fm3修改=new Form预约信息 ();
				fm3修改.conn=conn;
				fm3修改.ID=ID;
				fm3修改.Text="预约信息修改";
				fm3修改.newrecord=false;
				// Sub-item indexes follow sxlistView1's order: 0 code, 1 staff name, 2 status, 3
				// time, 4 customer, 5 phone, 6 item, 7 remark, 8 id.
				fm3修改.comboBox1.Text=listView1.SelectedItems[0].Text;
				fm3修改.txt姓名.Text =listView1.SelectedItems[0].SubItems[1].Text;
				fm3修改.textBox1.Text =listView1.SelectedItems[0].SubItems[4].Text;
				fm3修改.textBox2.Text =listView1.SelectedItems[0].SubItems[5].Text;
				fm3修改.textBox3.Text =listView1.SelectedItems[0].SubItems[6].Text;
				fm3修改.textBox4.Text =listView1.SelectedItems[0].SubItems[7].Text;
				// Both pickers get the same timestamp, parsed from the text DataRow.ToString
				// produced.
				fm3修改.dateTimePicker1.Value=System.Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
				fm3修改.dateTimePicker2.Value=System.Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
				fm3修改.comboBox2.Text=listView1.SelectedItems[0].SubItems[2].Text;
				// The hidden id column becomes yyid; an empty id would make ToInt32 throw.
				fm3修改.yyid=System.Convert.ToInt32(listView1.SelectedItems[0].SubItems[8].Text);
				fm3修改.f1=this;
				fm3修改.ShowDialog ();
			}

		}	

		/// <summary>
		/// Rebuilds the list from da.Tables["预约"], which must already exist from an earlier Fill.
		/// </summary>
		public void sxlistView1()
		{
			System.Data.DataTable dataTable_预约;
			
			dataTable_预约 = da.Tables["预约"];
			// Removing old items first means a refill with no rows leaves the list empty.
			listView1.Items.Clear();
			listView1.BeginUpdate ();
			foreach (System.Data.DataRow row_预约 in dataTable_预约.Rows)
			{
				System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem();
				listViewItem1.Text=row_预约["员工编号"].ToString();
				listViewItem1.SubItems.Add(row_预约["员工姓名"].ToString());
				listViewItem1.SubItems.Add(row_预约["状态"].ToString());
				listViewItem1.SubItems.Add(row_预约["预约时间"].ToString());
				listViewItem1.SubItems.Add(row_预约["顾客姓名"].ToString());
				listViewItem1.SubItems.Add(row_预约["顾客电话"].ToString());
				listViewItem1.SubItems.Add(row_预约["品项名称"].ToString());
				listViewItem1.SubItems.Add(row_预约["备注"].ToString());
				// Stored last so it lands in the zero-width columnHeader9.
				listViewItem1.SubItems.Add(row_预约["id"].ToString());
				listView1.Items.Add(listViewItem1);
			}
			listView1.EndUpdate();
		}

		/// <summary>
		/// Reloads from today's midnight for the first staff node, whichever node is currently
		/// selected.
		/// </summary>
		public void shuaxin()
		{
			shijian=System.DateTime.Now.ToShortDateString()+" 00:00:00";
			adapter1.SelectCommand.Parameters[0].Value = treeView1.Nodes[0].Text.Substring(0,4).Trim();
			adapter1.SelectCommand.Parameters[1].Value =System.Convert.ToDateTime(shijian);
			da.Clear ();
			adapter1.Fill(da,"预约");
			
			sxlistView1();
		}

		/// <summary>
		/// Each click flips between ascending and descending; with no custom sorter, ListView sorts
		/// by item text, the staff code, whichever column was clicked.
		/// </summary>
		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (sort==false)
			{listView1.Sorting=System.Windows.Forms.SortOrder.Ascending;sort=true;}
			else if (sort==true)
			{listView1.Sorting=System.Windows.Forms.SortOrder.Descending;sort=false;}
		}

		/// <summary>
		/// Same edit flow as the 预约修改 toolbar button, started from a double-click.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count ==0)
			{
				System.Windows.Forms.MessageBox.Show("请在表中选择要修改的预约信息！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);		
				return ;
			}	
			Form预约信息 fm1修改=new Form预约信息 ();
			fm1修改.conn=conn;
			fm1修改.ID=ID;
			fm1修改.Text="预约信息修改";
			fm1修改.newrecord=false;
			fm1修改.comboBox1.Text=listView1.SelectedItems[0].Text;
			fm1修改.txt姓名.Text =listView1.SelectedItems[0].SubItems[1].Text;
			fm1修改.textBox1.Text =listView1.SelectedItems[0].SubItems[4].Text;
			fm1修改.textBox2.Text =listView1.SelectedItems[0].SubItems[5].Text;
			fm1修改.textBox3.Text =listView1.SelectedItems[0].SubItems[6].Text;
			fm1修改.textBox4.Text =listView1.SelectedItems[0].SubItems[7].Text;
			fm1修改.dateTimePicker1.Value=System.Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
			fm1修改.dateTimePicker2.Value=System.Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
			fm1修改.comboBox2.Text=listView1.SelectedItems[0].SubItems[2].Text;
			fm1修改.yyid=System.Convert.ToInt32(listView1.SelectedItems[0].SubItems[8].Text);
			fm1修改.f1=this;
			fm1修改.ShowDialog ();
		}

		/// <summary>
		/// Same new-record flow as the 预约登记 toolbar button.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Form预约信息 fm1修改=new Form预约信息 ();
			fm1修改.conn=conn;
			fm1修改.ID=ID;
			fm1修改.Text="新增预约信息";
			fm1修改.newrecord=true;
			fm1修改.comboBox2.Text="预约";
			fm1修改.f1=this;
			fm1修改.ShowDialog ();
		}

		/// <summary>
		/// Same edit flow as the 预约修改 toolbar button, reached from the list's context menu.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count ==0)
			{
				System.Windows.Forms.MessageBox.Show("请在表中选择要修改的预约信息！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);		
				return ;
			}	
			Form预约信息 fm1修改=new Form预约信息 ();
			fm1修改.conn=conn;
			fm1修改.ID=ID;
			fm1修改.Text="预约信息修改";
			fm1修改.newrecord=false;
			fm1修改.comboBox1.Text=listView1.SelectedItems[0].Text;
			fm1修改.txt姓名.Text =listView1.SelectedItems[0].SubItems[1].Text;
			fm1修改.textBox1.Text =listView1.SelectedItems[0].SubItems[4].Text;
			fm1修改.textBox2.Text =listView1.SelectedItems[0].SubItems[5].Text;
			fm1修改.textBox3.Text =listView1.SelectedItems[0].SubItems[6].Text;
			fm1修改.textBox4.Text =listView1.SelectedItems[0].SubItems[7].Text;
			fm1修改.dateTimePicker1.Value=System.Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
			fm1修改.dateTimePicker2.Value=System.Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
			fm1修改.comboBox2.Text=listView1.SelectedItems[0].SubItems[2].Text;
			fm1修改.yyid=System.Convert.ToInt32(listView1.SelectedItems[0].SubItems[8].Text);
			fm1修改.f1=this;
			fm1修改.ShowDialog ();
		}

	}
}
