/*
 * Shows the bookings of each front desk and lets the user add or edit them. On load it fills the
 * shared DataSet da with the 前台信息 table, lists each desk number in the tree, and reads today's
 * bookings for the first desk into the 预订 table. Selecting a tree node, the "today" toolbar button
 * and shuaxin each refill 预订, and each then calls sxlistView1 to rebuild the list from that table.
 * Add and edit open Form预订信息 as a modal dialog, passing conn, ID and this form. conn must be set
 * before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace 会员管理系统
{
	/// <summary>
	/// Form预订 的摘要说明。
	/// </summary>
	public class Form预订 : System.Windows.Forms.Form
	{
		//声明组件容器
		private System.ComponentModel.IContainer components;
		//声明数据库连接
		public System.Data.SqlClient.SqlConnection conn;
		//声明数据适配器
		public System.Data.SqlClient.SqlDataAdapter adapter,adapter1,adapter2;
		//声明工具条
		private TD.SandBar.ToolBar toolBar2;
		/// <summary>
		/// The ButtonClick handler tells these items apart by reference: 1 adds a booking, 2 edits
		/// the selected one, 3 lists today's bookings for every desk, and 4 closes the form.
		/// </summary>
		private TD.SandBar.ButtonItem buttonItem1;
		private TD.SandBar.ButtonItem buttonItem2;
		private TD.SandBar.ButtonItem buttonItem3;
		private TD.SandBar.ButtonItem buttonItem4;
		
		//声明已有房间树形图
		private System.Windows.Forms.TreeView treeView1;
		//声明房态ListView 
		private System.Windows.Forms.ListView listView1;
		/// <summary>
		/// Column headers 1 to 8 line up with ListViewItem indexes 0 to 7 as filled in sxlistView1:
		/// the item Text is 前台编号 and SubItems[1..7] are the other fields.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ImageList imageList1;
		//声明数据集
		private System.Data.DataSet da;
		/// <summary>
		/// Width 0 hides this column, which holds the booking id read back by the edit handlers.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private YuanFeiSoftware.YuanFeiXPControls.DNetMenu dNetMenu1;

        //声明预订信息主键
        public string ID;
		/// <summary>
		/// Midnight of today as text, built by appending 00:00:00 to the short date and converted
		/// back to a DateTime for the query parameter.
		/// </summary>
		private string shijian;
		//声明点击listview的排序是否按顺序
		private bool sort = true;


        /// <summary>
        /// Only builds the controls; conn is read first in the Load handler, so the caller must
        /// assign it before showing the form.
        /// </summary>
        public Form预订()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form预订));
            this.toolBar2 = new TD.SandBar.ToolBar();
            this.buttonItem1 = new TD.SandBar.ButtonItem();
            this.buttonItem2 = new TD.SandBar.ButtonItem();
            this.buttonItem3 = new TD.SandBar.ButtonItem();
            this.buttonItem4 = new TD.SandBar.ButtonItem();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.da = new System.Data.DataSet();
            this.dNetMenu1 = new YuanFeiSoftware.YuanFeiXPControls.DNetMenu();
            ((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
            this.SuspendLayout();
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
            this.toolBar2.Size = new System.Drawing.Size(704, 26);
            this.toolBar2.TabIndex = 4;
            this.toolBar2.Text = "toolBar2";
            this.toolBar2.ButtonClick += new TD.SandBar.ToolBar.ButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
            this.buttonItem1.Text = "前台预订";
            // 
            // buttonItem2
            // 
            this.buttonItem2.BeginGroup = true;
            this.buttonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem2.Icon")));
            this.buttonItem2.Text = "预订修改";
            // 
            // buttonItem3
            // 
            this.buttonItem3.BeginGroup = true;
            this.buttonItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem3.Icon")));
            this.buttonItem3.Text = "今日预订";
            // 
            // buttonItem4
            // 
            this.buttonItem4.BeginGroup = true;
            this.buttonItem4.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem4.Icon")));
            this.buttonItem4.Text = "退出预订";
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.Silver;
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.treeView1.FullRowSelect = true;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Indent = 27;
            this.treeView1.ItemHeight = 24;
            this.treeView1.Location = new System.Drawing.Point(0, 32);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(160, 480);
            this.treeView1.TabIndex = 3;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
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
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this.listView1.ContextMenu = this.contextMenu1;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(160, 32);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(551, 448);
            this.listView1.TabIndex = 71;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "前台编号";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "前台名称";
            this.columnHeader2.Width = 80;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "状态";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "预订时间";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "顾客姓名";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "顾客电话";
            this.columnHeader6.Width = 100;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "备注";
            this.columnHeader7.Width = 100;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Width = 0;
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
            this.menuItem1.Text = "前台预订";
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
            this.menuItem2.Text = "预订修改";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // da
            // 
            this.da.DataSetName = "NewDataSet";
            this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
            // 
            // dNetMenu1
            // 
            this.dNetMenu1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dNetMenu1.BackgroundImage")));
            this.dNetMenu1.CheckBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
            this.dNetMenu1.CheckBoxColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
            this.dNetMenu1.GradientColorOne = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(239)), ((System.Byte)(255)));
            this.dNetMenu1.GradientColorTwo = System.Drawing.Color.FromArgb(((System.Byte)(136)), ((System.Byte)(174)), ((System.Byte)(228)));
            this.dNetMenu1.Location = new System.Drawing.Point(0, 112);
            this.dNetMenu1.MenuBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(45)), ((System.Byte)(150)));
            this.dNetMenu1.Name = "dNetMenu1";
            this.dNetMenu1.SelectionBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
            this.dNetMenu1.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(238)), ((System.Byte)(194)));
            this.dNetMenu1.Size = new System.Drawing.Size(32, 32);
            this.dNetMenu1.StripeColor = System.Drawing.SystemColors.Menu;
            this.dNetMenu1.TabIndex = 72;
            this.dNetMenu1.TopMenuBackColor = System.Drawing.Color.FromArgb(((System.Byte)(177)), ((System.Byte)(204)), ((System.Byte)(247)));
            this.dNetMenu1.TopMenuHotBorder = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
            this.dNetMenu1.TopMenuHotColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(237)), ((System.Byte)(193)));
            this.dNetMenu1.TopMenuSelectedColor = System.Drawing.SystemColors.Menu;
            // 
            // Form预订
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(704, 477);
            this.Controls.Add(this.dNetMenu1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.toolBar2);
            this.Controls.Add(this.treeView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form预订";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "前台预订";
            this.Load += new System.EventHandler(this.Form预订_Load);
            ((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Runs once when the form opens. It creates adapter1, which the tree selection handler and
		/// shuaxin reuse, so those two only work after this handler has run.
		/// </summary>
		private void Form预订_Load(object sender, System.EventArgs e)
		{
			//填充SqlDataAdapter
			adapter=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 前台信息",conn);
			//清除数据集中全部内容
			da.Clear();
			//在数据集中创建前台信息表
			adapter.Fill(da,"前台信息");

			//创建前台信息表数据集
			System.Data.DataTable dt=da.Tables["前台信息"];
			//遍历dt数据集
			foreach(System.Data.DataRow dr in dt.Rows)
			{
				//用编号属性填充 树形图
				treeView1.Nodes.Add(dr["编号"].ToString());
			}
			//获取当前系统时间，编辑SQL语句，查找当天的预订信息
			shijian=System.DateTime.Now.ToShortDateString()+" 00:00:00";
			// Finds one desk's bookings made strictly after today's midnight. The desk number and
			// time are bound through the parameters set just below, not joined into the SQL text.
			adapter1=new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 预订 WHERE 前台编号=@前台编号 AND 预订时间>@预订时间",conn);
			//添加前台编号参数
			adapter1.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@前台编号",System.Data.SqlDbType.VarChar,10,"前台编号"));
			//添加预订时间参数
			adapter1.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@预订时间",System.Data.SqlDbType.DateTime,9,"预订时间"));

			//向参数中添加Value值
			adapter1.SelectCommand.Parameters[0].Value=treeView1.Nodes[0].Text;
			// Starts on the first desk. If 前台信息 has no rows, the tree stays empty and Nodes[0]
			// throws.
			adapter1.SelectCommand.Parameters[1].Value=Convert.ToDateTime(shijian);

			//在数据集中创建预订信息表
			adapter1.Fill(da,"预订");
			//调用刷新ListView函数
			sxlistView1();
		}

		/// <summary>
		/// Dispatches on which toolbar item was clicked. The add and edit branches repeat
		/// menuItem1_Click and menuItem2_Click.
		/// </summary>
		private void toolBar2_ButtonClick(object sender, TD.SandBar.ToolBarItemEventArgs e)
		{
			if(e.Item==buttonItem4)//退出预订
				this.Close();
			else if(e.Item==buttonItem3)//今日预订
			{
				//获取当天时间
				string s1=System.DateTime.Now.ToShortDateString()+" 00:00:00";
				// Covers the whole of today from 00:00:00 to 23:59:59. BETWEEN includes both ends,
				// so a booking at exactly midnight is listed here.
				string s2=System.DateTime.Now.ToShortDateString()+" 23:59:59";
                // Unlike adapter1, this query has no desk filter, so it lists today's bookings for
                // all desks.
                adapter2 = new System.Data.SqlClient.SqlDataAdapter("SELECT * FROM 预订 WHERE 预订时间 BETWEEN @时间1 AND @时间2", conn);

				//添加一个参数，参数类型为DateTime，长度为8，源列为预订时间
				adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间1",System.Data.SqlDbType.DateTime,8,"预订时间"));
				//添加一个参数，参数类型为DateTime，长度为8，源列为预订时间
				adapter2.SelectCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间2",System.Data.SqlDbType.DateTime,8,"预订时间"));

				//参数赋值
				adapter2.SelectCommand.Parameters[0].Value=Convert.ToDateTime(s1);
				adapter2.SelectCommand.Parameters[1].Value=Convert.ToDateTime(s2);
                
				//清空数据集
				da.Clear();
				//在数据集中创建预订表
				adapter2.Fill(da,"预订");
				//调动listView添加函数
				sxlistView1();
			}
			else if(e.Item==buttonItem1)//添加预订信息
			{
				// Add mode. Only the status combo box is preset; the dialog starts with the rest
				// of its fields blank.
				Form预订信息 F2=new Form预订信息();
                
				// The dialog shares this form's connection. f1 passes this form, whose public
				// members such as shuaxin and sxlistView1 the dialog can reach.
				F2.conn=conn;
				F2.ID=ID;
				//修改标题
				F2.Text="新增前台预订信息";

				//添加新记录
				F2.newrecord=true;
				//默认状态为预订
				F2.comboBox2.Text="预订";
				//传递当前窗体
				F2.f1=this;
				// Modal, so this handler waits here until the dialog closes.
				F2.ShowDialog();
			}
			else if(e.Item==buttonItem2)//修改预订信息
			{
				//判断ListView中是否有选中项
				if(listView1.SelectedItems.Count==0)
				{
					//没有选中项则弹出提示信息
					System.Windows.Forms.MessageBox.Show("请在表中选择要修改的预订信息！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
				}
				else
				{
					// Edit mode: the dialog's fields are filled from the first selected list row.
					Form预订信息 F2=new Form预订信息();
                    
					F2.conn=conn;
					F2.ID=ID;
					//修改标题
					F2.Text="前台预订信息修改";

					//不添加新记录
					F2.newrecord=false;

					//将ListView中的数据赋值给Form窗体中的控件

					F2.comboBox1.Text=listView1.SelectedItems[0].Text;
					// Index mapping for this row: 1 is 前台名称, 2 状态, 3 预订时间, 4 顾客姓名, 5 顾客电话, 6 备注
					// and 7 the hidden id.
					F2.txt姓名.Text=listView1.SelectedItems[0].SubItems[1].Text;
					F2.textBox1.Text=listView1.SelectedItems[0].SubItems[4].Text;
					F2.textBox2.Text=listView1.SelectedItems[0].SubItems[5].Text;
					F2.textBox4.Text=listView1.SelectedItems[0].SubItems[6].Text;
					// Both pickers get the same booking time. The text was made by DataRow
					// ToString in sxlistView1, so it parses back under the same culture.
					F2.dateTimePicker1.Value=Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
					F2.dateTimePicker2.Value=Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
					F2.comboBox2.Text=listView1.SelectedItems[0].SubItems[2].Text;
                   
					//赋值选中节点的id属性
					F2.yyid=Convert.ToInt32(listView1.SelectedItems[0].SubItems[7].Text);
					//传递当前窗体
					F2.f1=this;
					F2.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Reloads today's bookings for the clicked desk. shijian is rebuilt here, so a form left
		/// open past midnight queries the new day.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			//设置查询sql语句中的参数数据
            shijian = DateTime.Now.ToShortDateString() + " 00:00:00";
			// The node text is a desk number, because Load added one node per 前台信息 row using 编号.
			adapter1.SelectCommand.Parameters[0].Value=treeView1.SelectedNode.Text;
			adapter1.SelectCommand.Parameters[1].Value=Convert.ToDateTime(shijian);
			//清除数据集中内容
			da.Clear();
			//在数据集中重新创建预订表
			adapter1.Fill(da,"预订");
			//调用刷新ListView函数
			sxlistView1();
		}
        //刷新预订信息
        public void sxlistView1()
        {
            //声明预订信息数据集
            System.Data.DataTable dt = da.Tables["预订"];
            //清楚ListView中的数据
            listView1.Items.Clear();
            //更新listView1
            listView1.BeginUpdate();
            //声明增加的列表项
            System.Windows.Forms.ListViewItem item;
            //遍历预订信息集
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                //创建增加的列表项
                item = new System.Windows.Forms.ListViewItem();
                //赋值列表项的text属性
                item.Text = dr["前台编号"].ToString();

                //添加子项并赋值
                item.SubItems.Add(dr["前台名称"].ToString());
                item.SubItems.Add(dr["状态"].ToString());
                item.SubItems.Add(dr["预订时间"].ToString());
                item.SubItems.Add(dr["顾客姓名"].ToString());
                item.SubItems.Add(dr["顾客电话"].ToString());
                item.SubItems.Add(dr["备注"].ToString());
                // The id goes last, at index 7, into the zero-width column, and the edit handlers
                // convert it with Convert.ToInt32.
                item.SubItems.Add(dr["id"].ToString());
                listView1.Items.Add(item);
            }
            //结束更新ListView1
            listView1.EndUpdate();
        }
        //用于查询窗口刷新整个页面
        public void shuaxin()
        {
            //获取当前系统时间，查找当天的预订信息
            shijian = DateTime.Now.ToShortDateString() + " 00:00:00";

            //向参数中添加Value值
            adapter1.SelectCommand.Parameters[0].Value = treeView1.Nodes[0].Text;
            // Always reloads the first desk, whichever node is selected in the tree.
            adapter1.SelectCommand.Parameters[1].Value = Convert.ToDateTime(shijian);

            //清除数据集中内容
            da.Clear();
            //在数据集中创建预订信息表
            adapter1.Fill(da, "预订");
            //调用刷新ListView函数
            sxlistView1();
        }
        //预订信息ListView排序函数
		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Toggles between ascending and descending on each click. No ListViewItemSorter is
			// set, so rows are ordered by item Text (前台编号) whichever column was clicked. The first
			// click gives descending, because sort starts as true.
			if(sort!=true)
			{
				//如果sort为false，则按顺序排列
				//并且将true赋值给sort
				listView1.Sorting=System.Windows.Forms.SortOrder.Ascending;
				sort=true;
			}
			else if(sort==true)
			{
				//如果sort为ture，则按倒序排列
				//并且将false赋值给sort
				listView1.Sorting=System.Windows.Forms.SortOrder.Descending;
				sort=false;
			}
		}

		//弹出菜单 前台预订菜单 单击事件
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Same add flow as toolbar button 1, reached from the list's context menu.
			Form预订信息 F2=new Form预订信息();
			F2.conn=conn;
			F2.ID=ID;
			F2.Text="新增前台预订信息";
			//添加新记录
			F2.newrecord=true;
			//默认状态为预订
			F2.comboBox2.Text="预订";
			F2.f1=this;
			F2.ShowDialog();
		}

		//预订修改 菜单 单击事件
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			//判断ListView中是否有选中项
			if(listView1.SelectedItems.Count==0)
			{
				//没有选中项则弹出提示信息
				System.Windows.Forms.MessageBox.Show("请在表中选择要修改的预订信息！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			else
			{
				// Same edit flow as toolbar button 2, using the same sub-item indexes.
				Form预订信息 F2=new Form预订信息();
				F2.conn=conn;
				F2.ID=ID;
				F2.Text="前台预订信息修改";
				//不添加新记录
				F2.newrecord=false;
				//将ListView中选择项的值赋给Form预订信息的控件
				F2.comboBox1.Text=listView1.SelectedItems[0].Text;
				F2.txt姓名.Text=listView1.SelectedItems[0].SubItems[1].Text;
				F2.textBox1.Text=listView1.SelectedItems[0].SubItems[4].Text;
				F2.textBox2.Text=listView1.SelectedItems[0].SubItems[5].Text;
				F2.textBox4.Text=listView1.SelectedItems[0].SubItems[6].Text;
				F2.dateTimePicker1.Value=Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
				F2.dateTimePicker2.Value=Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
				F2.comboBox2.Text=listView1.SelectedItems[0].SubItems[2].Text;
				F2.yyid=Convert.ToInt32(listView1.SelectedItems[0].SubItems[7].Text);
				F2.f1=this;
				F2.ShowDialog();
				
			}
		}

		//listView1具有与工具条上编辑一样的功能
		//listView1的DoubleClick事件
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click on empty space leaves no selection, which lands in the message
			// branch.
			if(listView1.SelectedItems.Count==0)
			{
				System.Windows.Forms.MessageBox.Show("请在表中选择要修改的预订信息！","消息框标题",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
			else
			{
				Form预订信息 F2=new Form预订信息();
				F2.conn=conn;
				F2.ID=ID;
				//修改标题
				F2.Text="前台预订信息修改";
				//不增加新记录
				F2.newrecord=false;
				F2.comboBox1.Text=listView1.SelectedItems[0].Text;
				F2.txt姓名.Text=listView1.SelectedItems[0].SubItems[1].Text;
				F2.textBox1.Text=listView1.SelectedItems[0].SubItems[4].Text;
				F2.textBox2.Text=listView1.SelectedItems[0].SubItems[5].Text;
				F2.textBox4.Text=listView1.SelectedItems[0].SubItems[6].Text;
				F2.dateTimePicker1.Value=Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
				F2.dateTimePicker2.Value=Convert.ToDateTime(listView1.SelectedItems[0].SubItems[3].Text);
				F2.comboBox2.Text=listView1.SelectedItems[0].SubItems[2].Text;

				//赋值选中节点的id属性
				F2.yyid=Convert.ToInt32(listView1.SelectedItems[0].SubItems[7].Text);
				F2.f1=this;
				F2.ShowDialog();
			}
		}
	}
}
