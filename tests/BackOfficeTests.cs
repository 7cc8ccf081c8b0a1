/*
 * xUnit tests that drive the back-office Windows Forms through their own controls and then check
 * both the prompts shown and the rows left in the database. Each test first deletes or seeds the
 * rows it uses with Db.Run. Most tests then pass Through a list of Func<bool> steps: log in, wait
 * for the main window, click a menu item, wait for the module form, run the test's own steps, then
 * close everything and quit. Text, Pick and Press move the focus before they type, choose or
 * click, so the form's validation runs as it would for a user. After App.Run returns, the
 * assertions compare App.Messages with the expected prompts in order and query the tables again.
 */
extern alias sysdata;
using System;
using sysdata::System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 会员管理系统.Tests
{
	/// <summary>
	/// The back-office forms, each opened from the main window's menu after logging in.
	/// </summary>
	public class BackOfficeTests
	{
		/// <summary>Logs in, closes the start-up reminders, opens the menu item and runs the steps on the form it opens.</summary>
		static void Through(string menu, string form, params Func<bool>[] steps)
		{
			// Messages are cleared here so that each test's assertion on App.Messages sees only
			// the prompts of this run.
			App.Messages.Clear();
			// The fixed opening steps come first, then the caller's steps, then Quit's steps, so
			// every run made through this method ends with the module and the main window closed.
			var all = new Func<bool>[] {
				App.LogIn("123"),
				App.MainWindow,
				App.Menu(menu),
				() => App.Open(form) != null,
			}.Concat(steps).Concat(Quit()).ToArray();
			App.Run(all);
		}

		/// <summary>Closes the module, then the main window, and takes Formclose's first choice (quit).</summary>
		static Func<bool>[] Quit()
		{
			// Each try finds the main window and the topmost other visible form that is not the
			// login form. If there is one, it posts Close to it and returns false, so dialogs and
			// modules close one at a time. Only when none is left does it post Close on the main
			// window and return true.
			return new Func<bool>[] {
				() => { var m = App.Open("Form主界面"); if (m == null) return false; var o = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x != m && x.GetType().Name != "Form用户登录"); if (o != null) { App.Post(o, o.Close); return false; } App.Post(m, m.Close); return true; },
				App.Exit(0),
			};
		}

		/// <summary>
		/// Steps call F each time instead of keeping a Form reference, so they act on whatever form
		/// App.Open finds at that moment. It gives null while the form is not open, and several
		/// steps test for that.
		/// </summary>
		static Form F(string form)
		{
			return App.Open(form);
		}

		/// <summary>Moves to the row whose field shows the text, as a click on it in the grid does (one row a step).</summary>
		static Func<bool> Row(string form, string field, string text)
		{
			// The field is checked before moving, so a current row that already matches ends the
			// step at once. Callers set Position to 0 first: with 0901 in the third row, the first
			// try moves to row 1, the second to row 2, and the third matches. CurrencyManager
			// keeps Position within the rows, so if no row shows the text, the step keeps
			// returning false at the last row.
			return () => {
				if (App.Get<Control>(F(form), field).Text == text) return true;
				App.Get<BindingManagerBase>(F(form), "myBind").Position++;
				return false;
			};
		}

		/// <summary>The rows the form's grid shows (under Mono a grid refilled while bound shows none).</summary>
		static int Shown(string form)
		{
			// VisibleRowCount counts only the rows that fit in the grid's visible area, not the
			// rows of its table, so the tests compare it only with 0 or a small floor.
			return App.Get<DataGrid>(F(form), "dataGrid1").VisibleRowCount;
		}

		/// <summary>Types into a field as a user does: focus moves there first (the field left is validated).</summary>
		static void Text(Form f, string field, string text)
		{
			var c = App.Get<Control>(f, field);
			c.Focus();
			c.Text = text;
		}

		/// <summary>
		/// Chooses an entry as a user would: the combo takes the focus first, then SelectedItem is
		/// set to the entry that equals item.
		/// </summary>
		static void Pick(Form f, string combo, string item)
		{
			var c = App.Get<ComboBox>(f, combo);
			c.Focus();
			c.SelectedItem = item;
		}

		/// <summary>Clicks a button as a user does: it takes the focus, then clicks (posted, so a window it opens doesn't hold up the steps).</summary>
		static void Press(Form f, string button)
		{
			var b = App.Get<Button>(f, button);
			App.Post(b, () => { b.Focus(); b.PerformClick(); });
		}

		static int Count(string sql, params object[] args)
		{
			// Convert.ToInt32 accepts whichever numeric type the driver returns for COUNT(*).
			return Convert.ToInt32(Db.Scalar(sql, args));
		}

		static string Str(string sql, params object[] args)
		{
			// Convert.ToString gives "" for both null and DBNull, so a query that finds no row, or
			// finds NULL, yields an empty string rather than throwing.
			return Convert.ToString(Db.Scalar(sql, args));
		}

		/// <summary>Closes the message boxes a save shows and passes once none is open and the row check holds.</summary>
		static Func<bool> Saved(string check)
		{
			// The && short-circuits: while CloseMessage still reports a box, the step returns
			// false without querying. Once no box is left, the check query must count exactly one
			// row.
			return () => !App.CloseMessage() && Count(check) == 1;
		}

		[Fact]
		public void EmployeeAddModifyDelete()
		{
			// Any 0901 left by an earlier failed run is removed first; otherwise the add would be
			// refused with the duplicate-number prompt.
			Db.Run("DELETE FROM 员工信息 WHERE 员工编号='0901'");
			const string f = "Form员工信息";
			string added = null, modified = null, boxes = null;
			int left = 0;
			Through("menu员工信息", f,
				App.Do(() => Press(F(f), "btnadd")),
				App.Do(() => {
					Text(F(f), "txt编号", "0901"); Text(F(f), "txt姓名", "王收银");
					Pick(F(f), "com工作级别", "收银员"); Pick(F(f), "com系统操作", "是"); Text(F(f), "txt登录密码", "456");
					App.Get<DateTimePicker>(F(f), "dateTimePicker出生").Value = new DateTime(1995, 5, 6);
					Text(F(f), "txt工资", "1500"); Text(F(f), "txt提成系数", "5");
					Press(F(f), "btnsave");
				}),
				Saved("SELECT COUNT(*) FROM 员工信息 WHERE 员工编号='0901'"),
				App.Do(() => {
					// CONCAT joins the saved columns with single spaces so that one assertion
					// checks them all, and DATE drops the time part of 出生日期.
					added = Str("SELECT CONCAT(qx,' ',DATE(出生日期),' ',登录密码,' ',工资,' ',提成系数) FROM 员工信息 WHERE 员工编号='0901'");
					var g = App.Get<DataGrid>(F(f), "dataGrid1");
					boxes = App.Get<TextBox>(F(f), "txt工资").Text + " " + g[0, 2]; // the saved row's salary; row 0000's 性别 column
					// Rewinds to the first row so that Row scans forward from the top.
					App.Get<BindingManagerBase>(F(f), "myBind").Position = 0;
				}),
				Row(f, "txt编号", "0901"),
				App.Do(() => Press(F(f), "btnmod")),
				App.Do(() => { Text(F(f), "txt姓名", "王经理"); Text(F(f), "txt工资", "1600"); Press(F(f), "btnsave"); }),
				Saved("SELECT COUNT(*) FROM 员工信息 WHERE 员工编号='0901' AND 姓名='王经理'"),
				App.Do(() => { modified = Str("SELECT CONCAT(姓名,' ',工资) FROM 员工信息 WHERE 员工编号='0901'") + " " + App.Get<TextBox>(F(f), "txt工资").Text; Press(F(f), "btndel"); }),
				App.Ok,
				App.CloseMessage,
				App.Do(() => left = Shown(f)));
			Assert.Equal(new[] { "新员工添加成功！", "员工记录修改成功！", "确实要删除该员工吗？", "员工删除成功！" }, App.Messages);
			// The expected 1500.0000, rather than the typed 1500, means the salary box is expected
			// to show the value as read back from the table.
			Assert.Equal("1500.0000 男", boxes);
			// Above zero means the grid still lists the other employees after 0901 is deleted.
			Assert.True(left > 0);
			Assert.Equal("111111111000000000001111111111111111110000000000000000000000011000111000000000000000000000000000000 1995-05-06 456 1500.0000 5", added);
			Assert.Equal("王经理 1600.0000 1600.0000", modified);
			Assert.Equal(0, Count("SELECT COUNT(*) FROM 员工信息 WHERE 员工编号='0901'"));
		}

		[Fact]
		public void EmployeeEmptyOrDuplicateFieldsAreRefused()
		{
			Db.Run("DELETE FROM 员工信息 WHERE 员工编号 IN ('0902','0903')");
			const string f = "Form员工信息";
			// Fills only the fields the checks look at. The five calls below each leave one fault
			// in turn: empty number, empty name, empty password, the existing number 0000 and the
			// existing name 管理员. Each refusal box is closed before the next try on the same add.
			Action<string, string, string> save = (no, name, password) => {
				Text(F(f), "txt编号", no); Text(F(f), "txt姓名", name); Pick(F(f), "com系统操作", "是"); Text(F(f), "txt登录密码", password);
				Press(F(f), "btnsave");
			};
			Through("menu员工信息", f,
				App.Do(() => Press(F(f), "btnadd")),
				App.Do(() => save("", "甲", "1")), App.CloseMessage,
				App.Do(() => save("0902", "", "1")), App.CloseMessage,
				App.Do(() => save("0902", "甲", "")), App.CloseMessage,
				App.Do(() => save("0000", "甲", "1")), App.CloseMessage,
				App.Do(() => save("0903", "管理员", "1")), App.CloseMessage);
			Assert.Equal(new[] { "员工编号不能为空！", "员工姓名不能为空！", "登录密码不能为空！", "该编号已经使用，请更换其它编号！", "该姓名已经使用，请更换！" }, App.Messages);
			// The empty number is included in the list, so a row saved by the first refused try
			// would also be counted.
			Assert.Equal(0, Count("SELECT COUNT(*) FROM 员工信息 WHERE 员工编号 IN ('0902','0903','')"));
		}

		[Fact]
		public void CustomerAddModifyDelete()
		{
			Db.Run("DELETE FROM 客户 WHERE 客户编号 IN ('K901','K903')");
			Db.Run("INSERT INTO 客户(客户编号,客户名称) VALUES ('K903','测试其它')"); // still listed after K901 is deleted
			const string f = "Form客户档案";
			string name = null;
			// shown is read after the add and left after the delete; both must be above zero, so
			// the grid has to keep showing rows once it is refilled.
			int shown = 0, left = 0;
			Through("menu客户档案", f,
				App.Do(() => Press(F(f), "btnadd")),
				App.Do(() => { Text(F(f), "txt客户编号", "K901"); Text(F(f), "txt客户名称", "东方公司"); Pick(F(f), "com记帐权", "有"); Text(F(f), "txt联系电话", "123"); Press(F(f), "btnsave"); }),
				App.CloseMessage,
				App.Do(() => { shown = Shown(f); App.Get<BindingManagerBase>(F(f), "myBind").Position = 0; }),
				Row(f, "txt客户编号", "K901"),
				App.Do(() => Press(F(f), "btnmod")),
				App.Do(() => { Text(F(f), "txt客户名称", "西方公司"); Press(F(f), "btnsave"); }),
				App.CloseMessage,
				App.Do(() => { name = Str("SELECT CONCAT(客户名称,记帐权,联系电话) FROM 客户 WHERE 客户编号='K901'"); Press(F(f), "btndel"); }),
				App.Ok,
				App.CloseMessage,
				App.Do(() => left = Shown(f)));
			// The seeded row is deleted before the assertions, so a failing assertion doesn't
			// leave K903 behind.
			Db.Run("DELETE FROM 客户 WHERE 客户编号='K903'");
			Assert.Equal(new[] { "新客户添加成功！", "客户记录修改成功！", "确实要删除该客户吗？", "客户删除成功！" }, App.Messages);
			// The CONCAT has no separators: 西方公司有123 means the new name was saved while 记帐权 and
			// the phone number were kept.
			Assert.Equal("西方公司有123", name);
			Assert.True(shown > 0);
			Assert.True(left > 0);
			Assert.Equal(0, Count("SELECT COUNT(*) FROM 客户 WHERE 客户编号='K901'"));
		}

		[Fact]
		public void CustomerEmptyOrDuplicateNumberIsRefused()
		{
			// The empty number is deleted too, so the TRIM check at the end starts from zero rows.
			Db.Run("DELETE FROM 客户 WHERE 客户编号 IN ('K902','')");
			Db.Run("INSERT INTO 客户(客户编号,客户名称) VALUES ('K902','已有')");
			const string f = "Form客户档案";
			// A single space is typed as the number, and the empty-number prompt is still
			// expected, so a blank number must count as empty; K902 is then refused as already
			// used.
			Through("menu客户档案", f,
				App.Do(() => Press(F(f), "btnadd")),
				App.Do(() => { Text(F(f), "txt客户编号", " "); Press(F(f), "btnsave"); }), App.CloseMessage,
				App.Do(() => { Text(F(f), "txt客户编号", "K902"); Press(F(f), "btnsave"); }), App.CloseMessage);
			// Cleanup again runs before the assertions.
			Db.Run("DELETE FROM 客户 WHERE 客户编号='K902'");
			Assert.Equal(new[] { "客户编号不能为空！", "该编号已经使用，请更换其它编号！" }, App.Messages);
			Assert.Equal(0, Count("SELECT COUNT(*) FROM 客户 WHERE TRIM(客户编号)=''"));
		}

		/// <summary>Add, find, browse, modify and delete a good through Form数量商品信息 or Form计时商品信息 (same controls but the names).</summary>
		/// <remarks>found: the goods the find lists, 0 when the grid showed no rows after the add; left: the rows shown after deleting another good.</remarks>
		static void Goods(string menu, string f, string find, string browse, string category, string item, string prefix, string code, Action<Form> fill, string price, out int found, out int browsed, out string modified, out int left)
		{
			int fo = 0, br = 0, sh = 0, le = 0;
			// The other good shares the first two characters of prefix: "101" gives "10" + "99999"
			// = "1099999", next to the added good "1010001".
			string mo = null, other = prefix.Substring(0, 2) + "99999";
			// f.Substring(4, 4) takes the four characters after "Form", so "Form数量商品信息" gives 数量商品
			// and "Form计时商品信息" gives 计时商品 as 商品分类. The other good always goes into the 数量商品 table.
			Db.Run("INSERT INTO 数量商品(商品编号,商品名称,商品分类) VALUES (@p0,'测试其它',@p1)", other, f.Substring(4, 4));
			// The step after the save ignores CloseMessage's result and waits only for the new
			// row, so it passes whether or not the add shows a box. The find step waits for the
			// find dialog, types 测试 and presses its find button. The browse step counts the new
			// number's rows in the browse grid's DataTable and then closes that window.
			Through(menu, f,
				App.Do(() => Press(F(f), "btnadd")),
				App.Do(() => { Pick(F(f), category, item); fill(F(f)); Press(F(f), "btnsave"); }),
				() => { App.CloseMessage(); return Count("SELECT COUNT(*) FROM 数量商品 WHERE 商品编号=@p0", prefix + "0001") == 1; },
				App.Do(() => { sh = Shown(f); App.Get<BindingManagerBase>(F(f), "myBind").Position = 0; }),
				// the other good deleted while the grid lists the goods
				Row(f, code, other),
				App.Do(() => Press(F(f), "btndel")),
				App.Ok,
				App.CloseMessage,
				App.Do(() => { le = Shown(f); Press(F(f), "btnfind"); }),
				() => { var d = F(find); if (d == null) return false; Text(d, "txtname", "测试"); Press(d, "btnfind"); return true; },
				() => {
					// The find dialog must have closed before its result is read from the info
					// form's DataSet da3, table 数量商品. Since the other 测试 good is already deleted,
					// only the new good should match.
					if (F(find) != null) return false;
					fo = App.Get<DataSet>(F(f), "da3").Tables["数量商品"].Rows.Count;
					Press(F(f), "btnlook");
					return true;
				},
				() => { var d = F(browse); if (d == null) return false; br = ((DataTable)App.Get<DataGrid>(d, "dataGrid1").DataSource).Select("商品编号='" + prefix + "0001'").Length; d.Close(); return true; },
				App.Do(() => Press(F(f), "btnmod")),
				App.Do(() => { Text(F(f), price, "99"); Press(F(f), "btnsave"); }),
				App.CloseMessage,
				App.Do(() => { mo = Str("SELECT CONCAT(商品分类,'/',零售价) FROM 数量商品 WHERE 商品编号=@p0", prefix + "0001"); Press(F(f), "btndel"); }),
				App.Ok,
				App.CloseMessage);
			found = sh > 0 ? fo : 0; browsed = br; modified = mo; left = le;
		}

		[Fact]
		public void QuantityGoodAddFindBrowseModifyDelete()
		{
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号 LIKE '101%' OR 商品名称 LIKE '%测试%'");
			int found, browsed, left; string modified;
			Goods("menu数量商品信息", "Form数量商品信息", "Form数量商品查找", "Form数量商品浏览", "com商品类别", "洗护用品", "101", "txt商品编号", f => {
				Text(f, "txt商品名称", "测试洗发水"); Text(f, "txt计量单位", "瓶"); Text(f, "txt零售价", "20"); Text(f, "txt会员价", "18"); Text(f, "txt成本价", "10");
			}, "txt零售价", out found, out browsed, out modified, out left);
			Assert.Equal(1, found);
			Assert.True(left > 0);
			Assert.Equal(1, browsed);
			Assert.Equal("数量商品/99.0000", modified);
			// The first two prompts come from deleting 1099999. The add shows no box in this form,
			// unlike the timed form's 新品项添加成功！.
			Assert.Equal(new[] { "确实要删除该商品吗？", "商品删除成功！", "商品记录修改成功！", "确实要删除该商品吗？", "商品删除成功！" }, App.Messages);
			Assert.Equal(0, Count("SELECT COUNT(*) FROM 数量商品 WHERE 商品编号='1010001'"));
		}

		[Fact]
		public void TimedGoodAddFindBrowseModifyDelete()
		{
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号 LIKE '201%' OR 商品名称 LIKE '%测试%'");
			int found, browsed, left; string modified;
			Goods("menu计时商品信息", "Form计时商品信息", "Form计时商品查找", "Form计时商品浏览", "com品项类别", "美发项目", "201", "txt品项编号", f => {
				Text(f, "txt品项名称", "测试剪发"); Pick(f, "com计量单位", "小时"); Text(f, "txt正常售价", "30"); Text(f, "txt会员价", "25");
			}, "txt正常售价", out found, out browsed, out modified, out left);
			Assert.Equal(1, found);
			Assert.True(left > 0);
			Assert.Equal(1, browsed);
			// 计时商品 comes from the Substring of the form name, and 99 typed into txt正常售价 is
			// expected in 零售价.
			Assert.Equal("计时商品/99.0000", modified);
			Assert.Equal(new[] { "新品项添加成功！", "确实要删除该品项吗？", "品项删除成功！", "品项记录修改成功！", "确实要删除该品项吗？", "品项删除成功！" }, App.Messages);
			Assert.Equal(0, Count("SELECT COUNT(*) FROM 数量商品 WHERE 商品编号='2010001'"));
		}

		[Fact]
		public void GoodsWithoutCategoryOrNameAreRefusedAndFindNeedsAMatch()
		{
			Db.Run("DELETE FROM 数量商品"); // an empty catalogue, so the add starts with no category shown
			const string q = "Form数量商品信息", t = "Form计时商品信息";
			// On each form, the first save (prices only) must be refused for the missing category
			// and the second (category picked) for the missing name. The find is first pressed
			// with an empty name, then with a name that matches nothing. The quantity module is
			// then closed, and the timed module is opened through the main menu only once the main
			// window is back.
			Through("menu数量商品信息", q,
				App.Do(() => Press(F(q), "btnadd")),
				App.Do(() => { Text(F(q), "txt零售价", "1"); Text(F(q), "txt会员价", "1"); Press(F(q), "btnsave"); }), App.CloseMessage,
				App.Do(() => { Pick(F(q), "com商品类别", "洗护用品"); Press(F(q), "btnsave"); }), App.CloseMessage,
				App.Do(() => Press(F(q), "btncancel")),
				App.Do(() => Press(F(q), "btnfind")),
				() => { var d = F("Form数量商品查找"); if (d == null) return false; Press(d, "btnfind"); return true; }, App.CloseMessage,
				App.Do(() => { var d = F("Form数量商品查找"); Text(d, "txtname", "没有这种测试"); Press(d, "btnfind"); }), App.CloseMessage,
				App.Do(() => F("Form数量商品查找").Close()),
				App.Do(() => F(q).Close()),
				() => { var m = App.Open("Form主界面"); if (m == null || F(q) != null) return false; App.Post(m, () => App.Get<MenuItem>(m, "menu计时商品信息").PerformClick()); return true; },
				() => F(t) != null,
				App.Do(() => Press(F(t), "btnadd")),
				App.Do(() => { Text(F(t), "txt正常售价", "1"); Press(F(t), "btnsave"); }), App.CloseMessage,
				App.Do(() => { Pick(F(t), "com品项类别", "美发项目"); Press(F(t), "btnsave"); }), App.CloseMessage,
				App.Do(() => Press(F(t), "btncancel")),
				App.Do(() => Press(F(t), "btnfind")),
				() => { var d = F("Form计时商品查找"); if (d == null) return false; Text(d, "txtname", "没有这种测试"); Press(d, "btnfind"); return true; }, App.CloseMessage,
				App.Do(() => F("Form计时商品查找").Close()));
			Assert.Equal(new[] { "请选择商品类别！", "请输入商品名称！", "查询条件为空，请重新输入", "没有找到相关商品！", "请选择品项类别！", "请输入品项名称！", "没有找到相关商品！" }, App.Messages);
			// Neither refused add may have saved a row with an empty name.
			Assert.Equal(0, Count("SELECT COUNT(*) FROM 数量商品 WHERE 商品名称=''"));
		}

		[Fact]
		public void GoodTakenOutOfDiscounts()
		{
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号 IN ('1019901','1019902')");
			Db.Run("INSERT INTO 数量商品(商品编号,商品名称,商品分类,是否参与折扣) VALUES ('1019901','测试甲','数量商品','是'),('1019902','测试乙','数量商品','是')");
			const string f = "Form商品折扣设置";
			int shown = 0;
			Through("menu商品折扣设置", f,
				App.Do(() => {
					var g = App.Get<DataGrid>(F(f), "dataGrid1");
					// The grid row index is taken from the position of 1019901 in the grid's
					// DataTable.
					int row = ((DataTable)g.DataSource).Rows.IndexOf(((DataTable)g.DataSource).Select("商品编号='1019901'")[0]);
					var cell = g.GetCellBounds(row, 1);
					// The form's MouseUp handler is called directly with a right-button event two
					// pixels inside the cell in column 1. The second item of the context menu is
					// then clicked.
					App.Call(F(f), "dataGrid1_MouseUp", g, new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
					App.Get<ContextMenu>(F(f), "contextMenu1").MenuItems[1].PerformClick();
				}),
				// the refilled grid still shows the goods
				() => { shown = App.Get<DataGrid>(F(f), "dataGrid1").VisibleRowCount; return true; });
			Assert.True(shown >= 2);
			// Ordered by number with no separator, 否是 means 1019901 changed and 1019902 kept 是.
			Assert.Equal("否是", Str("SELECT GROUP_CONCAT(是否参与折扣 ORDER BY 商品编号 SEPARATOR '') FROM 数量商品 WHERE 商品编号 IN ('1019901','1019902')"));
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号 IN ('1019901','1019902')");
		}

		[Fact]
		public void ExpenseAddListModifyDelete()
		{
			Db.Run("DELETE FROM m_out WHERE ccr LIKE '测试%'");
			// A seeded 测试李四 row dated now keeps today's list from going empty after the test's own
			// row is deleted. The final query checks that it is the only 测试 row left.
			Db.Run("INSERT INTO m_out(leibie,shijian,zcje,ccr) VALUES ('税金',NOW(),1,'测试李四')");
			const string f = "Form费用支出";
			int listed = 0, left = 0; // today's list, in the grid
			string row = null;
			// The empty amount must be refused first. listed is forced to 0 if the grid shows no
			// rows. row ends in 1 only if shijian is today, and its czr is expected to be 管理员.
			Through("menu费用支出", f,
				App.Do(() => Press(F(f), "btnadd")),
				App.Do(() => { Pick(F(f), "comboBox1", "工资"); Text(F(f), "textBox1", ""); Press(F(f), "btnsave"); }),
				App.CloseMessage,
				App.Do(() => { Text(F(f), "textBox1", "150.5"); Text(F(f), "textBox2", "测试张三"); Press(F(f), "btnsave"); }),
				App.CloseMessage,
				App.Do(() => { listed = App.Get<DataSet>(F(f), "da").Tables["m_out"].Select("ccr='测试张三'").Length; if (Shown(f) == 0) listed = 0; Press(F(f), "btnmod"); }),
				App.Do(() => { Text(F(f), "textBox1", "200"); Press(F(f), "btnsave"); }),
				App.CloseMessage,
				App.Do(() => { row = Str("SELECT CONCAT(leibie,'/',zcje,'/',czr,'/',DATE(shijian)=CURDATE()) FROM m_out WHERE ccr='测试张三'"); Press(F(f), "btndel"); }),
				App.Ok,
				App.CloseMessage,
				App.Do(() => left = Shown(f)));
			Assert.Equal(new[] { "金额输入不合法！", "支出记录添加成功！", "支出记录修改成功！", "确实要删除该支出记录吗？", "费用支出记录删除成功！" }, App.Messages);
			Assert.Equal(1, listed);
			Assert.Equal("工资/200.0000/管理员/1", row);
			Assert.True(left > 0);
			Assert.Equal("测试李四", Str("SELECT GROUP_CONCAT(ccr) FROM m_out WHERE ccr LIKE '测试%'"));
			Db.Run("DELETE FROM m_out WHERE ccr LIKE '测试%'");
		}

		[Fact]
		public void ExpensesOlderThanADateAreDeleted()
		{
			Db.Run("DELETE FROM m_out WHERE ccr LIKE '测试%'");
			// Three rows are seeded: one before the cutoff date, one at midnight on the cutoff
			// date, and one dated now.
			Db.Run("INSERT INTO m_out(leibie,shijian,zcje,ccr) VALUES ('税金','2020-03-01',1,'测试旧'),('税金','2021-01-01',1,'测试当天'),('税金',NOW(),1,'测试新')");
			const string f = "Form数据删除";
			Through("menu数据删除", f,
				App.Do(() => {
					App.Get<CheckBox>(F(f), "checkBox20").Checked = true;
					// With a cutoff of 2021-01-01 15:00, the row at 2021-01-01 00:00 is earlier in
					// clock time, yet it is expected to stay. Only rows dated before that day are
					// expected to go.
					App.Get<DateTimePicker>(F(f), "dateTimePicker20").Value = new DateTime(2021, 1, 1, 15, 0, 0);
					Press(F(f), "btndel");
				}),
				App.Ok);
			Assert.Equal("测试当天,测试新", Str("SELECT GROUP_CONCAT(ccr ORDER BY shijian) FROM m_out WHERE ccr LIKE '测试%'"));
			Db.Run("DELETE FROM m_out WHERE ccr LIKE '测试%'");
		}

		[Fact]
		public void BirthdayReminderAndStockAlarmAtStart()
		{
			Db.Run("DELETE FROM 会员信息 WHERE 卡号='89999999'");
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号='1019903'");
			// A birthday exactly 30 years ago falls today. On 29 February, AddYears gives 28
			// February instead.
			Db.Run("INSERT INTO 会员信息(卡号,会员名,截止日期,生日) VALUES ('89999999','寿星','2030-12-31',@p0)", DateTime.Today.AddYears(-30));
			// A quantity of 50 against maxsh 10 puts this good in the expected list of Formmaxbj.
			Db.Run("INSERT INTO 数量商品(商品编号,商品名称,商品分类,是否库存,数量,maxsh) VALUES ('1019903','测试超储','数量商品','是',50,10)");
			string caption = null, member = null, good = null;
			// This test calls App.Run directly: it handles both start-up windows itself and opens
			// no module.
			App.Run(App.LogIn("123"),
				() => {
					var b = App.Open("Form生日提醒");
					if (b == null) return false;
					var g = App.Get<DataGrid>(b, "dataGrid1");
					// The caption and names are read again on each try, so the values kept are
					// those of the try that sends Escape.
					caption = g.CaptionText;
					member = string.Join(",", ((DataTable)g.DataSource).Rows.Cast<DataRow>().Select(r => r["会员名"]));
					var f = App.Focused(b);
					if (f == null || f == g) return false; // a real press goes to the cell's edit box once it holds the focus
					App.Key(f, Keys.Escape);
					return true;
				},
				() => {
					var m = App.Open("Formmaxbj");
					if (m == null) return false;
					good = string.Join(",", ((DataTable)App.Get<DataGrid>(m, "dataGrid1").DataSource).Rows.Cast<DataRow>().Select(r => r["商品名称"]));
					var f = App.Focused(m);
					// The same focus wait as above; here Enter is sent, and the next step waits
					// for Formmaxbj to close.
					if (f == null || f == App.Get<DataGrid>(m, "dataGrid1")) return false;
					App.Key(f, Keys.Enter);
					return true;
				},
				() => App.Open("Formmaxbj") == null,
				Quit()[0], Quit()[1]);
			Db.Run("DELETE FROM 会员信息 WHERE 卡号='89999999'");
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号='1019903'");
			Assert.Equal("今天是以下1位会员的生日！", caption);
			Assert.Equal("寿星", member);
			Assert.Equal("测试超储", good);
		}
	}
}
