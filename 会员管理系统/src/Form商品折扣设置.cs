/*
 * Shows every row of 数量商品 in a read-only grid and lets the operator set its 是否参与折扣 flag to 是 or 否,
 * either for the item last clicked or for all items at once. The load handler builds the shared
 * adapter and the column layout. A mouse-up on a cell stores that row's item number in spbh, which
 * the two context-menu handlers use as the WHERE key. Each change handler runs in the same order:
 * open conn, run its UPDATE, clear and refill da through the shared adapter, rebind the grid, and
 * close conn. It then opens conn again to insert one 系统日志 row and closes it. conn is expected to
 * be closed between handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace 会员管理系统
{
	/// <summary>
	/// Form商品折扣设置 
	/// </summary>
	public class Form商品折扣设置 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns toolTip1, the only component built with this container, so Dispose frees it through
		/// here.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Must be set by the caller before the form loads. Each handler calls Open on it itself,
        /// so it must be closed whenever a handler starts.
        /// </summary>
        public System.Data.SqlClient.SqlConnection conn;//连接数据库路径

        /// <summary>
        /// Read-only grid bound to the 数量商品 table in da. It carries contextMenu1, which holds the
        /// two per-item menu items.
        /// </summary>
        System.Windows.Forms.DataGrid dataGrid1;
        /// <summary>
        /// Holds the single 数量商品 table. Every refill clears it first, and the grid binds to that
        /// table by name.
        /// </summary>
        System.Data.DataSet da;
        /// <summary>
        /// Operator name written into every log entry. If it is left null, the entry ends with an
        /// empty name.
        /// </summary>
        public string ID;
        /// <summary>
        /// Item number of the row last clicked. It is null until a cell is clicked, and it keeps
        /// its value when a click lands outside the cells.
        /// </summary>
        string spbh;

        /// <summary>
        /// Attached to dataGrid1, so it opens on a right-click anywhere in the grid. This includes
        /// headers and empty space, where spbh is not updated and the menu acts on the previous
        /// item.
        /// </summary>
        System.Windows.Forms.ContextMenu contextMenu1;
        System.Windows.Forms.MenuItem menuItem1;
        System.Windows.Forms.MenuItem menuItem2;
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Button btnyes;
        System.Windows.Forms.Button btnno;
        /// <summary>
        /// Supplies the hover text for btnyes and btnno.
        /// </summary>
        System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Created in Load with the SELECT over 数量商品. Every change handler reuses it for Fill, so
        /// Load must have run before any of them.
        /// </summary>
        public System.Data.SqlClient.SqlDataAdapter adapter;
        /// <summary>
        /// Draws the icons and side-bar colors set for menuItem1 and menuItem2 in
        /// InitializeComponent. It sits inside groupBox1 next to the instruction label.
        /// </summary>
        private YuanFeiSoftware.YuanFeiXPControls.DNetMenu dNetMenu1;

        /// <summary>
        /// Only builds the controls. conn, and ideally ID, must be assigned before the form is
        /// shown, because Load uses conn at once.
        /// </summary>
        public Form商品折扣设置()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only when disposing is true, that is, when called
			// through Dispose rather than from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form商品折扣设置));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.da = new System.Data.DataSet();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.dNetMenu1 = new YuanFeiSoftware.YuanFeiXPControls.DNetMenu();
			this.btnyes = new System.Windows.Forms.Button();
			this.btnno = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.BackColor = System.Drawing.SystemColors.Info;
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.ContextMenu = this.contextMenu1;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(16, 73);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(496, 336);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGrid1_MouseUp);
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
			this.menuItem1.Text = "参与折扣";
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
			this.menuItem2.Text = "不参与折扣";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// da
			// 
			this.da.DataSetName = "NewDataSet";
			this.da.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.dNetMenu1);
			this.groupBox1.Location = new System.Drawing.Point(16, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(496, 56);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(392, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "鼠标左键单击表中的一条记录表示选中，单击鼠标右键选择快捷菜单中的一项改变其是否参与折扣。只有设置为是的商品才可以参与打折。";
			// 
			// dNetMenu1
			// 
			this.dNetMenu1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dNetMenu1.BackgroundImage")));
			this.dNetMenu1.CheckBorderColor = System.Drawing.SystemColors.Highlight;
			this.dNetMenu1.CheckBoxColor = System.Drawing.Color.FromArgb(((System.Byte)(182)), ((System.Byte)(189)), ((System.Byte)(210)));
			this.dNetMenu1.GradientColorOne = System.Drawing.SystemColors.Control;
			this.dNetMenu1.GradientColorTwo = System.Drawing.SystemColors.Control;
			this.dNetMenu1.Location = new System.Drawing.Point(440, 16);
			this.dNetMenu1.MenuBorderColor = System.Drawing.SystemColors.ControlDark;
			this.dNetMenu1.Name = "dNetMenu1";
			this.dNetMenu1.SelectionBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(10)), ((System.Byte)(36)), ((System.Byte)(106)));
			this.dNetMenu1.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(182)), ((System.Byte)(189)), ((System.Byte)(210)));
			this.dNetMenu1.Size = new System.Drawing.Size(32, 32);
			this.dNetMenu1.StripeColor = System.Drawing.SystemColors.Control;
			this.dNetMenu1.TabIndex = 3;
			this.dNetMenu1.TopMenuBackColor = System.Drawing.SystemColors.Control;
			this.dNetMenu1.TopMenuHotBorder = System.Drawing.Color.DarkBlue;
			this.dNetMenu1.TopMenuHotColor = System.Drawing.Color.FromArgb(((System.Byte)(182)), ((System.Byte)(189)), ((System.Byte)(210)));
			this.dNetMenu1.TopMenuSelectedColor = System.Drawing.Color.FromArgb(((System.Byte)(182)), ((System.Byte)(189)), ((System.Byte)(210)));
			this.dNetMenu1.TopMenuUseGradient = false;
			this.dNetMenu1.UseGradient = false;
			// 
			// btnyes
			// 
			this.btnyes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnyes.Image = ((System.Drawing.Image)(resources.GetObject("btnyes.Image")));
			this.btnyes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnyes.Location = new System.Drawing.Point(240, 420);
			this.btnyes.Name = "btnyes";
			this.btnyes.Size = new System.Drawing.Size(112, 32);
			this.btnyes.TabIndex = 2;
			this.btnyes.Text = "   全部设为\"是\"";
			this.toolTip1.SetToolTip(this.btnyes, "所有商品参与打折");
			this.btnyes.Click += new System.EventHandler(this.btnyes_Click);
			// 
			// btnno
			// 
			this.btnno.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnno.Image = ((System.Drawing.Image)(resources.GetObject("btnno.Image")));
			this.btnno.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnno.Location = new System.Drawing.Point(368, 420);
			this.btnno.Name = "btnno";
			this.btnno.Size = new System.Drawing.Size(112, 32);
			this.btnno.TabIndex = 2;
			this.btnno.Text = "   全部设为\"否\"";
			this.toolTip1.SetToolTip(this.btnno, "所有商品不参与打折");
			this.btnno.Click += new System.EventHandler(this.btnno_Click);
			// 
			// Form商品折扣设置
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(536, 469);
			this.Controls.Add(this.btnyes);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.btnno);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form商品折扣设置";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "商品折扣设置";
			this.Load += new System.EventHandler(this.Form商品折扣设置_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.da)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads every item into the grid and sets the column layout. The connection must be closed
		/// on entry.
		/// </summary>
		private void Form商品折扣设置_Load(object sender, System.EventArgs e)
		{
         //数量商品

            adapter = new System.Data.SqlClient.SqlDataAdapter("SELECT 商品编号,商品名称,零售价,会员价,成本价,是否参与折扣,钟长度,规格,产地,计量单位,备注,商品分类 FROM 数量商品",conn);

            // Created from conn, so the command already carries the connection the adapter reads
            // with.
            System.Data.SqlClient.SqlCommand cmd = conn.CreateCommand();

            cmd.CommandText   ="Update 数量商品 SET 是否参与折扣=@是否参与折扣";

            // The parameter's source column is 是否参与折扣, so during an adapter Update its value comes
            // from each changed row. The statement has no WHERE clause, so that value would be
            // written to every row.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@是否参与折扣",System.Data.SqlDbType.VarChar,10,"是否参与折扣"));

            adapter.UpdateCommand =cmd;
            // Opened here so Fill leaves it open until the explicit Close. Open throws if the
            // connection is already open.
            conn.Open();
            // Fill appends rows when the table has no key, so the table is emptied first to keep
            // each item from being listed twice.
            da.Clear();

            // Fills into the named table 数量商品. Both the table style's MappingName and the
            // DataSource lookup below depend on that name.
            adapter.Fill(da,"数量商品");

            conn.Close();

            // A table style replaces the grid's automatic columns with the explicit list below, in
            // the order it is added.
            System.Windows.Forms.DataGridTableStyle number_products1=new System.Windows.Forms.DataGridTableStyle();

            // Must equal the table name given to Fill, or the grid ignores this style and shows
            // the raw columns.
            number_products1.MappingName = "数量商品";

            // One DataGridTextBoxColumn per shown column. MappingName must match a column returned
            // by the SELECT, and HeaderText is the caption the user sees.
            System.Windows.Forms.DataGridTextBoxColumn numberproducts_products_id_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            // Shows database nulls as blank cells instead of the grid's default null text.
            numberproducts_products_id_bs.NullText="";
            numberproducts_products_id_bs.HeaderText ="商品编号";
            numberproducts_products_id_bs.MappingName =@"商品编号";

            System.Windows.Forms.DataGridTextBoxColumn numberproducts_products_name_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_products_name_bs.NullText="";
            numberproducts_products_name_bs.HeaderText ="商品名称";
            numberproducts_products_name_bs.MappingName =@"商品名称";

            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_retail_price_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_retail_price_bs.NullText="";
            numberproducts_retail_price_bs.HeaderText ="零售价";
            numberproducts_retail_price_bs.MappingName =@"零售价";

            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_hy_price_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_hy_price_bs.NullText="";
            numberproducts_hy_price_bs.HeaderText ="会员价";
            numberproducts_hy_price_bs.MappingName =@"会员价";

            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_cost_price_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_cost_price_bs.NullText="";
            numberproducts_cost_price_bs.HeaderText ="成本价";
            numberproducts_cost_price_bs.MappingName =@"成本价";

            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_guige_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_guige_bs.NullText="";
            numberproducts_guige_bs.HeaderText ="规格";
            numberproducts_guige_bs.MappingName =@"规格";

            System.Windows.Forms.DataGridTextBoxColumn  pt_sale_products_is_popust_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            pt_sale_products_is_popust_bs.NullText="";
            // The header differs from the column name, but the mapping stays 是否参与折扣 to match the
            // SELECT.
            pt_sale_products_is_popust_bs.HeaderText ="参与折扣";
            pt_sale_products_is_popust_bs.MappingName =@"是否参与折扣";


            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_count_unit_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_count_unit_bs.NullText="";
            numberproducts_count_unit_bs.HeaderText ="计量单位";
            numberproducts_count_unit_bs.MappingName =@"计量单位";


            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_factory_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_factory_bs.NullText="";
            numberproducts_factory_bs.HeaderText ="产地";
            numberproducts_factory_bs.MappingName =@"产地";


            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_clock_length_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_clock_length_bs.NullText="";
            numberproducts_clock_length_bs.HeaderText ="钟长度";
            numberproducts_clock_length_bs.MappingName =@"钟长度";

            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_products_fl_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_products_fl_bs.NullText="";
            numberproducts_products_fl_bs.HeaderText ="商品分类";
            numberproducts_products_fl_bs.MappingName =@"商品分类";

            System.Windows.Forms.DataGridTextBoxColumn  numberproducts_notes_bs=new System.Windows.Forms.DataGridTextBoxColumn();
            numberproducts_notes_bs.NullText="";
            numberproducts_notes_bs.HeaderText ="备注";
            numberproducts_notes_bs.MappingName =@"备注";


            // Columns appear in the order they are added. The item number must stay first because
            // dataGrid1_MouseUp reads column 0 as 商品编号.
            number_products1.GridColumnStyles.Add(numberproducts_products_id_bs);
            // Display order is set here, not by the SELECT. For example, 规格 comes before 参与折扣
            // here, though the SELECT lists it after.
            number_products1.GridColumnStyles.Add(numberproducts_products_name_bs);

            number_products1.GridColumnStyles.Add(numberproducts_retail_price_bs);
            number_products1.GridColumnStyles.Add(numberproducts_hy_price_bs);
            number_products1.GridColumnStyles.Add(numberproducts_cost_price_bs);

            number_products1.GridColumnStyles.Add(numberproducts_guige_bs);

            number_products1.GridColumnStyles.Add(pt_sale_products_is_popust_bs);

            number_products1.GridColumnStyles.Add(numberproducts_count_unit_bs);

            number_products1.GridColumnStyles.Add(numberproducts_factory_bs);

            number_products1.GridColumnStyles.Add(numberproducts_clock_length_bs);

            number_products1.GridColumnStyles.Add(numberproducts_products_fl_bs);

            number_products1.GridColumnStyles.Add(numberproducts_notes_bs);

            // Repeats the grid's Info colors, because a table style's own colors are used in place
            // of the grid's while it applies.
            number_products1.AlternatingBackColor=System.Drawing.SystemColors.Info;
            number_products1.BackColor=System.Drawing.SystemColors.Info;
            number_products1.RowHeadersVisible=false;


            dataGrid1.TableStyles.Add(number_products1);

            // Binds to the DataTable itself, so no DataMember is needed and the style is matched
            // against the table's name.
            dataGrid1.DataSource = da.Tables["数量商品"];
            return;
            	 	
		}

		private void dataGrid1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
         Point pt = new Point(e.X,e.Y);
         // HitTest turns client coordinates into a row, a column and the kind of region that was
         // hit.
         System.Windows.Forms.DataGrid.HitTestInfo hsd=dataGrid1.HitTest(pt);

         // Clicks on headers or empty space leave spbh unchanged.
         if( hsd.Type== System.Windows.Forms.DataGrid.HitTestType.Cell )
         {
             // e.Button is not checked, so a right-click on a cell also selects it and makes it
             // the item the menu acts on.
             this.dataGrid1.Select (hsd.Row);

             // Column 0 is 商品编号 because of the column order set in Load.
             spbh=dataGrid1[hsd.Row,0].ToString();;
         }
         return;
		}

		/// <summary>
		/// Marks the item last clicked as taking part in discounts, reloads the grid, and writes a
		/// log row.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
         // The flag value is a literal in the SQL text, and only the item number is passed as a
         // parameter.
         string rq =" UPDATE 数量商品 SET ";
                rq += " 是否参与折扣='" ;
                // For example, with spbh "A01" the statement sets 是 on rows whose 商品编号 is A01. If
                // no row matches, nothing changes, yet the grid is still refilled and a log row is
                // still written, because the affected-row count is ignored.
                rq += "是"+"' WHERE 商品编号=@商品编号";

                // Created without a connection. It is attached just before Open.
                System.Data.SqlClient.SqlCommand cmdupdate=new System.Data.SqlClient.SqlCommand();
                cmdupdate.CommandText = rq;
                // Before any cell is clicked, spbh is null and is sent as an empty string, so the
                // update matches only items whose number is empty.
                cmdupdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@商品编号", spbh == null ? "" : spbh));
                cmdupdate.Connection=conn;

                // Throws InvalidOperationException if conn is already open. Nothing before this
                // point has touched the database.
                conn.Open();
                cmdupdate.ExecuteNonQuery();

                // Cleared and refilled so the grid shows the new value. The connection is still
                // open here, so Fill uses it and does not close it.
                dataGrid1.DataSource = null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                da.Clear();

                // Reruns the SELECT built in Load, so every row comes back, not just the changed
                // one.
                adapter.Fill(da,"数量商品");
                // spbh keeps the last item number across this rebind, so a second menu choice acts
                // on the same item without a new click.
                dataGrid1.DataSource = da.Tables["数量商品"];

                conn.Close();

             // The log row is written only after the update has run without throwing.
             string xtrq1="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) " ;
             // For example, with ID "op1" the text ends in "。操作人员姓名： op1". It records neither the
             // item nor the value set, so all four handlers write the same kind of text.
             string xtnr1="商品折扣设置。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;

             System.Data.SqlClient.SqlCommand cmdxt1 = new System.Data.SqlClient.SqlCommand();
             cmdxt1.CommandText=xtrq1;
             // Only the date part (midnight) goes into 时间. The time of day appears only in the
             // text, where the long date and long time are joined with no separator and both
             // follow the current culture.
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间", System.DateTime.Now.Date));
             // The text is passed as a parameter, so quotes in ID cannot change the INSERT
             // statement.
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@系统日志", xtnr1));
             cmdxt1.Connection=conn;
             // conn is reopened after the Close above, so the update and the log insert run in
             // separate open–close cycles and are not one transaction.
             conn.Open();
                  cmdxt1.ExecuteNonQuery();

             conn.Close();

		 return;
		}

		/// <summary>
		/// Same as menuItem1_Click, but sets the clicked item to 否.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
         string rq =" UPDATE 数量商品 SET ";
                rq += " 是否参与折扣='" ;
                // This literal is the only difference from menuItem1_Click.
                rq += "否"+"' WHERE 商品编号=@商品编号";

                System.Data.SqlClient.SqlCommand cmdupdate=new System.Data.SqlClient.SqlCommand();
                cmdupdate.CommandText = rq;
                // Uses the same spbh key as menuItem1_Click, so both menu items act on whichever
                // cell was clicked last.
                cmdupdate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@商品编号", spbh == null ? "" : spbh));
                cmdupdate.Connection=conn;

                conn.Open();
                // As in menuItem1_Click, the affected-row count is ignored, and a missing or empty
                // item number still leads to a refill and a log row.
                cmdupdate.ExecuteNonQuery();

                dataGrid1.DataSource = null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                da.Clear();

                adapter.Fill(da,"数量商品");
                // The rebind leaves spbh unchanged, so switching the same item back needs no new
                // click.
                dataGrid1.DataSource = da.Tables["数量商品"];

                conn.Close();

             string xtrq1="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) " ;
             string xtnr1="商品折扣设置。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;

             System.Data.SqlClient.SqlCommand cmdxt1 = new System.Data.SqlClient.SqlCommand();
             cmdxt1.CommandText=xtrq1;
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间", System.DateTime.Now.Date));
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@系统日志", xtnr1));
             cmdxt1.Connection=conn;
             conn.Open();
             cmdxt1.ExecuteNonQuery();

             conn.Close();

		 return;
		}

		/// <summary>
		/// There is no WHERE clause, so every row of 数量商品 becomes 是, as the button's tooltip says.
		/// spbh is not used here.
		/// </summary>
		private void btnyes_Click(object sender, System.EventArgs e)
		{
         string rq =" UPDATE 数量商品 SET ";
                rq += " 是否参与折扣='" ;
                // No WHERE clause follows, so this command takes no parameters.
                rq += "是"+"'";

                System.Data.SqlClient.SqlCommand cmdupdate=new System.Data.SqlClient.SqlCommand();
                cmdupdate.CommandText = rq;
                cmdupdate.Connection=conn;

                conn.Open();
                // Every row of 数量商品 is changed in one statement, whatever row is selected.
                cmdupdate.ExecuteNonQuery();

                dataGrid1.DataSource = null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                da.Clear();

                // The refill shows every item with 是 in the 参与折扣 column.
                adapter.Fill(da,"数量商品");
                dataGrid1.DataSource = da.Tables["数量商品"];

                conn.Close();

             string xtrq1="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) " ;
             string xtnr1="商品折扣设置。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;

             System.Data.SqlClient.SqlCommand cmdxt1 = new System.Data.SqlClient.SqlCommand();
             cmdxt1.CommandText=xtrq1;
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间", System.DateTime.Now.Date));
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@系统日志", xtnr1));
             cmdxt1.Connection=conn;
             conn.Open();
             // Writes the same log text as the per-item handlers, so the log does not show that
             // every item was changed.
             cmdxt1.ExecuteNonQuery();

             conn.Close();

		 return;
		}

		/// <summary>
		/// Same as btnyes_Click, but sets every row to 否.
		/// </summary>
		private void btnno_Click(object sender, System.EventArgs e)
		{
         string rq =" UPDATE 数量商品 SET ";
                rq += " 是否参与折扣='" ;
                rq += "否"+"'"         ;

                System.Data.SqlClient.SqlCommand cmdupdate=new System.Data.SqlClient.SqlCommand();
                cmdupdate.CommandText = rq;
                cmdupdate.Connection=conn;

                conn.Open();
                // Sets 否 on every row in one statement. The grid selection and spbh play no part.
                cmdupdate.ExecuteNonQuery();

                dataGrid1.DataSource = null;//Mono的只读DataGrid在清空后重新填充时不再显示行，先解除绑定，填充后再绑定
                da.Clear();

                // Refills through the shared adapter, so Load must have run before this button is
                // clicked.
                adapter.Fill(da,"数量商品");
                dataGrid1.DataSource = da.Tables["数量商品"];

                conn.Close();

             string xtrq1="INSERT INTO 系统日志(时间,系统日志) VALUES (@时间, @系统日志) " ;
             string xtnr1="商品折扣设置。时间："+System.DateTime.Now.ToLongDateString()+System.DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID;

             System.Data.SqlClient.SqlCommand cmdxt1 = new System.Data.SqlClient.SqlCommand();
             cmdxt1.CommandText=xtrq1;
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@时间", System.DateTime.Now.Date));
             cmdxt1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@系统日志", xtnr1));
             cmdxt1.Connection=conn;
             conn.Open();
             // A second Open after the Close above. It throws if conn was left open.
             cmdxt1.ExecuteNonQuery();

             conn.Close();

		 return;
		}
	}
}
