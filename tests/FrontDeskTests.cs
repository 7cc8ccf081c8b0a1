/*
 * Drives the running program through xUnit facts. Each fact seeds the desks, goods and bills with
 * Db, hands App.Run a list of steps that act on the forms, then checks what the forms showed and
 * what the tables hold. A step is a Func<bool>: the steps here return false while a form, a line
 * or a message box is not there yet, and true once they have acted. The statics fd, jd and opened
 * carry the front desk, the order dialog and its opening time to later steps. So FrontDesk must
 * come before the bill helpers, and AddOrder before Enter and Added.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 会员管理系统.Tests
{
	/// <summary>
	/// Front desk and refunds (Form前台营业), adding an order (Form加单, Form点客), desk bookings (Form预订,
	/// Form预订信息), technician appointments (Form预约, Form预约信息) with Form加单's warning; then the rules they rest on.
	/// Goods: 9000001 洗发水 30 (member 25), 9000002 护发素 40 (member 35); technician 0001 (seed, 提成系数 10).
	/// </summary>
	public class FrontDeskTests
	{
		/// <summary>
		/// Set inside the steps of FrontDesk and AddOrder and read by the helpers below, so those
		/// helpers belong after the steps that set them.
		/// </summary>
		static Form fd, jd;
		/// <summary>
		/// Taken when the order dialog is found; AddOrder's last step measures from it.
		/// </summary>
		static DateTime opened;

		/// <summary>Frees desks 01 and 02, clears their bills, refunds, bookings and appointments; puts in the goods.</summary>
		static void Reset()
		{
			Db.Run("DELETE FROM 营业 WHERE 前台编号 IN ('01','02')");
			Db.Run("DELETE FROM 营业退单 WHERE 前台编号 IN ('01','02')");
			Db.Run("DELETE FROM 预订");
			Db.Run("DELETE FROM 预约");
			// Without this, a desk left 使用 by an earlier run would look in use before any line is
			// put on it, and OrderWithoutGoodsIsNotSaved expects desk 02 to stay 未使用.
			Db.Run("UPDATE 前台信息 SET 状态='未使用' WHERE 编号 IN ('01','02')");
			// Deleted and put back so each run starts from the same prices: 30 (member 25) and 40
			// (member 35). The totals 110.00 and 60.00 and the member subtotals 25 and 70 rest on
			// these prices.
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号 IN ('9000001','9000002')");
			Db.Run("INSERT INTO 数量商品(商品编号,商品类别,商品名称,计量单位,零售价,会员价,商品分类,是否参与折扣) VALUES " +
				"('9000001','洗护用品','洗发水','瓶',30,25,'数量商品','是'),('9000002','洗护用品','护发素','瓶',40,35,'数量商品','否')");
		}

		/// <summary>Puts a line on a desk's bill as Form加单 leaves it, and marks the desk in use.</summary>
		static void Line(string desk, string code, string name, decimal price, decimal qty)
		{
			// 单价 and 会员价 both take @p3, and 小计, 会员小计 and 消费金额 all take @p3*@p4, so a line of 40 at
			// 1.5 holds 60 in each; 状态 '未结帐' marks it as an open bill line.
			Db.Run("INSERT INTO 营业(前台编号,开始时间,商品编号,商品名称,计量单位,单价,会员价,数量,小计,会员小计,消费金额,折扣,操作人,状态) " +
				"VALUES (@p0,NOW(),@p1,@p2,'瓶',@p3,@p3,@p4,@p3*@p4,@p3*@p4,@p3*@p4,'否','管理员','未结帐')", desk, code, name, price, qty);
			// Marks the desk as the order dialog would, so the desk list's third column reads 使用
			// in the first fact.
			Db.Run("UPDATE 前台信息 SET 状态='使用' WHERE 编号=@p0", desk);
		}

		/// <summary>
		/// Short name for Db.Scalar. Its result is boxed, so counts are compared through
		/// Convert.ToInt32 or against a long such as 1L.
		/// </summary>
		static object One(string sql, params object[] args)
		{
			return Db.Scalar(sql, args);
		}

		/// <summary>Logs in, closes the start-up reminders, runs the steps, ends the program.</summary>
		static void Run(params Func<bool>[] steps)
		{
			// Cleared first so Messages holds only the texts noted during this run; facts read it
			// with Single or by index.
			App.Messages.Clear();
			// The login and the wait for the main window go first and Quit's steps last, so a fact
			// lists only its own steps in between.
			App.Run(new Func<bool>[] {
				App.LogIn("123"),
				App.MainWindow,
			}.Concat(steps).Concat(Quit()).ToArray());
		}

		/// <summary>Closes the windows above the main window from the top, then the main window with 退出 in Formclose.</summary>
		static Func<bool>[] Quit()
		{
			return new Func<bool>[] {
				() =>
				{
					// Application.OpenForms lists forms in the order they opened, so the last
					// visible one is the topmost dialog; the main window and Formclose are left to
					// the next steps.
					var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !(f is Form主界面) && !(f is Formclose));
					// Nothing is left above the main window, so the step is done.
					if (top == null) return true;
					// Returning false after one close brings this step round again, so stacked
					// windows close one per pass, for example the order dialog before the front
					// desk.
					top.Close();
					return false;
				},
				() => { var m = App.Open("Form主界面"); App.Post(m, m.Close); return true; },
				App.Exit(0),
			};
		}

		/// <summary>The front desk from the main window, with a desk selected.</summary>
		static Func<bool>[] FrontDesk(string desk)
		{
			// The third step picks the desk whose Text is the desk number; First throws if the
			// list lacks it.
			return new Func<bool>[] {
				App.Menu("menu前台营业"),
				() => (fd = App.Open("Form前台营业")) != null,
				() => { Desks().Items.Cast<ListViewItem>().First(i => i.Text == desk).Selected = true; return true; },
			};
		}

		/// <summary>
		/// Front desk controls read by name: listView2 holds the desks with 状态 in their third
		/// column, and listView1 the open bill with each line's goods code as its Text. textBox3 is
		/// the total and textBox2 the desk's state.
		/// </summary>
		static ListView Desks() { return App.Get<ListView>(fd, "listView2"); }
		static ListView Bill() { return App.Get<ListView>(fd, "listView1"); }
		static string Total() { return App.Get<TextBox>(fd, "textBox3").Text; }
		static string Status() { return App.Get<TextBox>(fd, "textBox2").Text; }

		/// <summary>加单 on the selected desk; waits over a second, since lines of the second it opened are not listed.</summary>
		static Func<bool>[] AddOrder()
		{
			// Returns false until Form加单 is open, then again until 1.2 seconds have passed since
			// it was found, a margin over the one second that matters.
			return new Func<bool>[] {
				() => { App.Click(fd, "btnadd"); return true; },
				() => { jd = App.Open("Form加单"); opened = DateTime.Now; return jd != null; },
				() => DateTime.Now - opened > TimeSpan.FromSeconds(1.2),
			};
		}

		/// <summary>Code, quantity, technician, then Enter in the assistant box, which saves the line.</summary>
		static Func<bool> Enter(string code, string qty, string tech)
		{
			return () =>
			{
				App.Get<TextBox>(jd, "txtno").Text = code;
				App.Get<TextBox>(jd, "txtnum").Text = qty;
				App.Get<TextBox>(jd, "txt技师编号").Text = tech;
				// Posted rather than called, so a message box the handler raises, such as 找不到该商品！,
				// does not block this step; a later Answer step closes it.
				App.Post(jd, () => App.Call(jd, "txt助理编号_KeyDown", jd, new KeyEventArgs(Keys.Enter)));
				return true;
			};
		}

		static Func<bool> Added(int n)
		{
			// Polls the dialog's own list of lines; Added(2) after a second Enter passes only once
			// both lines are listed.
			return () => App.Get<ListView>(jd, "listView2").Items.Count == n;
		}

		/// <summary>Answers the open message box, noting its text.</summary>
		static Func<bool> Answer(DialogResult r)
		{
			return () =>
			{
				// A MessageBox shows in OpenForms as a form of this type name. If none is visible
				// yet, the box has not come up and the step returns false.
				var m = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
				if (m == null) return false;
				// Read from the box's msgbox_text field and kept for the fact's asserts.
				App.Messages.Add(App.Get<string>(m, "msgbox_text"));
				// Setting DialogResult closes the modal box, and the code that showed it sees r;
				// Cancel, for instance, keeps the refund line in the last fact.
				m.DialogResult = r;
				return true;
			};
		}

		static Func<bool> Refund(string code)
		{
			return () =>
			{
				// First throws if no bill line has that code; the refund question that follows the
				// click is answered by the next step.
				Bill().Items.Cast<ListViewItem>().First(i => i.Text == code).Selected = true;
				App.Click(fd, "btntuidan");
				return true;
			};
		}

		[Fact]
		public void FrontDeskShowsTheBillAndRefundsALine()
		{
			Reset();
			// The bill is 30×1 + 40×2 = 110, which the front desk must show as 2 lines and 110.00.
			Line("01", "9000001", "洗发水", 30m, 1m);
			Line("01", "9000002", "护发素", 40m, 2m);
			// Counted beforehand, so the last assert checks for exactly one new 前台退单 log row
			// rather than an absolute count left by other runs.
			int logs = Convert.ToInt32(One("SELECT COUNT(*) FROM 系统日志 WHERE 系统日志 LIKE '前台退单%'"));
			string before = null, after = null, desk = null;
			Run(FrontDesk("01").Concat(new Func<bool>[] {
				() => { before = Bill().Items.Count + " " + Total(); desk = Desks().Items[0].SubItems[2].Text; return true; },
				Refund("9000001"),
				Answer(DialogResult.OK),
				() => Bill().Items.Count == 1,
				() => { after = Bill().Items[0].Text + " " + Total() + " " + Status(); return true; },
			}).ToArray());
			Assert.Equal("使用", desk);
			Assert.Equal("2 110.00", before);
			Assert.Equal("确实要退掉 洗发水 吗？", App.Messages.Single());
			// 80.00 is 40×2 from the line that remains; the desk stays 使用 because its bill is not
			// empty.
			Assert.Equal("9000002 80.00 使用", after);
			// The refund row keeps desk, goods, price, quantity, subtotal and operator; the
			// amounts come back with four decimals, so 30 reads 30.0000.
			Assert.Equal("01 9000001 洗发水 30.0000 1.0000 30.0000 管理员", One("SELECT CONCAT_WS(' ',前台编号,商品编号,商品名称,单价,数量,小计,操作人) FROM 营业退单 WHERE 前台编号='01'"));
			Assert.Equal(logs + 1, Convert.ToInt32(One("SELECT COUNT(*) FROM 系统日志 WHERE 系统日志 LIKE '前台退单%'")));
		}

		[Fact]
		public void AddOrderOfTwoGoodsPutsThemOnTheBillAndTheDeskInUse()
		{
			Reset();
			string shown = null;
			// One line without 点客 is entered, then F6keydown is posted because it opens the modal
			// Form点客, which the next step checks and confirms. A second line with technician 0001
			// follows, and btnok closes the dialog, which the later step waits for.
			Run(FrontDesk("02").Concat(AddOrder()).Concat(new Func<bool>[] {
				Enter("9000001", "1", ""),
				Added(1),
				() => { App.Post(jd, () => App.Call(jd, "F6keydown")); return true; },
				() => { var d = App.Open("Form点客"); if (d == null) return false; App.Get<CheckBox>(d, "checkBox1").Checked = true; App.Click(d, "btnok"); return true; },
				() => App.Open("Form点客") == null,
				Enter("9000002", "2", "0001"),
				Added(2),
				() => { App.Click(jd, "btnok"); return true; },
				() => App.Open("Form加单") == null,
				() => { shown = Status() + " " + Desks().Items.Cast<ListViewItem>().First(i => i.Text == "02").SubItems[2].Text + " " + Bill().Items.Count + " " + Total(); return true; },
			}).ToArray());
			// The state box and the desk list both say 使用, with 30 + 80 = 110.00 over 2 lines.
			Assert.Equal("使用 使用 2 110.00", shown);
			Assert.Equal("使用", One("SELECT 状态 FROM 前台信息 WHERE 编号='02'"));
			// The 点客 checked after the first line marks only the second. 9000001 has 否, no
			// technician and 提成系数 0, while 9000002 has 是, technician 0001 and its seed 提成系数 10.
			// 会员小计 is member price times quantity: 25×1 and 35×2 = 70. The two spaces after 否 are
			// the empty 技师编号, which CONCAT_WS keeps as an empty field.
			Assert.Equal("9000001 30.0000 25.0000 否  0;9000002 80.0000 70.0000 是 0001 10",
				One("SELECT GROUP_CONCAT(CONCAT_WS(' ',商品编号,小计,会员小计,点客1,技师编号,提成系数) ORDER BY 商品编号 SEPARATOR ';') FROM 营业 WHERE 前台编号='02'"));
		}

		[Fact]
		public void BookingIsAddedModifiedAndListed()
		{
			Reset();
			// Null until the second step finds the booking form; the click helper reads it when
			// its step runs.
			Form bk = null;
			string listed = null;
			// Raises toolBar2_ButtonClick with the named button. It is posted because add and
			// modify open Form预订信息 modally and the next step has to fill that dialog.
			Func<string, Func<bool>> click = b => () => { App.Post(bk, () => App.Call(bk, "toolBar2_ButtonClick", bk, new TD.SandBar.ToolBarItemEventArgs(App.Get<TD.SandBar.ButtonItem>(bk, b)))); return true; };
			Run(
				App.Menu("menu预订"),
				() => (bk = App.Open("Form预订")) != null,
				click("buttonItem1"),
				() =>
				{
					var d = App.Open("Form预订信息");
					if (d == null) return false;
					// Desk 01 from today's midnight to 23:00.
					App.Get<ComboBox>(d, "comboBox1").Text = "01";
					App.Get<DateTimePicker>(d, "dateTimePicker1").Value = DateTime.Today;
					App.Get<DateTimePicker>(d, "dateTimePicker2").Value = DateTime.Today.AddHours(23);
					App.Get<TextBox>(d, "textBox1").Text = "李雷";
					App.Get<TextBox>(d, "textBox2").Text = "13800000000";
					App.Click(d, "btnok");
					return true;
				},
				() => App.Get<ListView>(bk, "listView1").Items.Count == 1,
				() => { App.Get<ListView>(bk, "listView1").Items[0].Selected = true; return true; },
				click("buttonItem2"),
				() =>
				{
					var d = App.Open("Form预订信息");
					if (d == null) return false;
					// Only the phone changes; both the listed row and the 预订 table must show the
					// new number.
					App.Get<TextBox>(d, "textBox2").Text = "13900000000";
					App.Click(d, "btnok");
					return true;
				},
				() => App.Open("Form预订信息") == null,
				click("buttonItem3"),
				() => { var i = App.Get<ListView>(bk, "listView1").Items[0]; listed = string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(6).Select(s => s.Text)); return true; });
			// The first six columns are desk, desk name, state, end time as DateTime's default
			// string, customer and phone; the start time is not among them.
			Assert.Equal("01 1号位 预订 " + DateTime.Today.AddHours(23) + " 李雷 13900000000", listed);
			// One row after add and modify, so modify updates the booking instead of adding a
			// second.
			Assert.Equal("01 1号位 预订 李雷 13900000000", One("SELECT CONCAT_WS(' ',前台编号,前台名称,状态,顾客姓名,顾客电话) FROM 预订"));
		}

		[Fact]
		public void AppointmentIsListedAndAnOrderForThatTechnicianWarns()
		{
			Reset();
			Form yy = null;
			string listed = null;
			// The appointment is made and listed, and its form is closed before the front desk
			// opens; then technician 0001 is entered in a new order, the warning is answered with
			// Cancel and the order dialog is cancelled.
			Run(new Func<bool>[] {
				App.Menu("menu预约"),
				() => (yy = App.Open("Form预约")) != null,
				() => { App.Post(yy, () => App.Call(yy, "toolBar2_ButtonClick", yy, new TD.SandBar.ToolBarItemEventArgs(App.Get<TD.SandBar.ButtonItem>(yy, "buttonItem1")))); return true; },
				() =>
				{
					var d = App.Open("Form预约信息");
					if (d == null) return false;
					// Technician 0001 for today, with the customer in textBox1 and the service in
					// textBox3; textBox2 is left empty.
					App.Get<ComboBox>(d, "comboBox1").Text = "0001";
					App.Get<DateTimePicker>(d, "dateTimePicker1").Value = DateTime.Today;
					App.Get<DateTimePicker>(d, "dateTimePicker2").Value = DateTime.Today.AddHours(23);
					App.Get<TextBox>(d, "textBox1").Text = "韩梅";
					App.Get<TextBox>(d, "textBox3").Text = "剪发";
					App.Click(d, "btnok");
					return true;
				},
				() => App.Get<ListView>(yy, "listView1").Items.Count == 1,
				() => { var i = App.Get<ListView>(yy, "listView1").Items[0]; listed = string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(7).Select(s => s.Text)); yy.Close(); return true; },
				() => App.Open("Form预约") == null,
			}.Concat(FrontDesk("02")).Concat(AddOrder()).Concat(new Func<bool>[] {
				() => { App.Get<TextBox>(jd, "txt技师编号").Text = "0001"; App.Post(jd, () => App.Call(jd, "txt技师编号_KeyDown", jd, new KeyEventArgs(Keys.Enter))); return true; },
				Answer(DialogResult.Cancel),
				() => { App.Click(jd, "btncancel"); return true; },
			}).ToArray());
			// Seven columns: technician, name, state, end time, customer, the empty textBox2 field
			// (hence two spaces), service.
			Assert.Equal("0001 张师傅 预约 " + DateTime.Today.AddHours(23) + " 韩梅  剪发", listed);
			// Single also shows that no other box came up while the technician was entered.
			Assert.Equal("该技师今日有顾客预约，确实要继续加单吗？", App.Messages.Single());
		}

		[Fact]
		public void DeleteWithNoLineSelectedKeepsTheOrderDialogAndItsLines()
		{
			Reset();
			string kept = null;
			Run(FrontDesk("02").Concat(AddOrder()).Concat(new Func<bool>[] {
				Enter("9000001", "1", ""),
				Added(1),
				() => {
					var list = App.Get<ListView>(jd, "listView2");
					// With nothing selected, Delete has no line to remove.
					list.SelectedItems.Clear();
					App.Key(list, Keys.Delete);
					return true;
				},
				() => { kept = (App.Open("Form加单") != null) + " " + App.Get<ListView>(jd, "listView2").Items.Count; return true; },
			}).ToArray());
			// The dialog is still open and still lists its one line.
			Assert.Equal("True 1", kept);
			// The line reached 营业 on Enter, before any btnok; the count is compared as a long.
			Assert.Equal(1L, One("SELECT COUNT(*) FROM 营业 WHERE 前台编号='02'"));
		}

		[Fact]
		public void OrderWithoutGoodsIsNotSaved()
		{
			Reset();
			Run(FrontDesk("02").Concat(AddOrder()).Concat(new Func<bool>[] {
				() => { App.Click(jd, "btnok"); return true; },
				Answer(DialogResult.OK),
				Enter("9999999", "1", ""),
				Answer(DialogResult.OK),
				() => { App.Click(jd, "btncancel"); return true; },
				() => App.Open("Form加单") == null,
			}).ToArray());
			// In order: btnok on an empty order, then Enter with a code not in 数量商品.
			Assert.Equal(new[] { "没有加单信息！", "找不到该商品！" }, App.Messages);
			// Neither attempt writes a line or marks desk 02 in use.
			Assert.Equal(0, Convert.ToInt32(One("SELECT COUNT(*) FROM 营业 WHERE 前台编号='02'")));
			Assert.Equal("未使用", One("SELECT 状态 FROM 前台信息 WHERE 编号='02'"));
		}

		/// <summary>A refund asks first; it moves the line with its amount to 营业退单, and the desk is free once its bill is empty.</summary>
		[Fact]
		public void RefundMovesTheLineAndItsAmountAndTheLastOneFreesTheDesk()
		{
			Reset();
			// 40 × 1.5 = 60, so the bill kept after Cancel reads 60.00.
			Line("01", "9000002", "护发素", 40m, 1.5m);
			string kept = null, freed = null;
			Run(FrontDesk("01").Concat(new Func<bool>[] {
				() => { App.Click(fd, "btntuidan"); return true; },
				Answer(DialogResult.OK),
				Refund("9000002"),
				Answer(DialogResult.Cancel),
				() => { kept = Bill().Items.Count + " " + Total() + " " + Status(); return true; },
				Refund("9000002"),
				Answer(DialogResult.OK),
				() => Bill().Items.Count == 0,
				() => { freed = Total() + " " + Status() + " " + Desks().Items.Cast<ListViewItem>().First(i => i.Text == "01").SubItems[2].Text; return true; },
			}).ToArray());
			// btntuidan with no line selected is refused first.
			Assert.Equal("请在表中选择要退单的商品！", App.Messages[0]);
			// Cancel leaves the line, its total and the desk state as they were.
			Assert.Equal("1 60.00 使用", kept);
			// The last refund empties the bill, so the total is 0.00 and both the state box and
			// the desk list turn 未使用.
			Assert.Equal("0.00 未使用 未使用", freed);
			Assert.Equal(0, Convert.ToInt32(One("SELECT COUNT(*) FROM 营业 WHERE 前台编号='01'")));
			Assert.Equal("未使用", One("SELECT 状态 FROM 前台信息 WHERE 编号='01'"));
			// The fractional quantity reaches 营业退单 as it was: 1.5 at 40 gives 60.
			Assert.Equal("40.0000 1.5000 60.0000", One("SELECT CONCAT_WS(' ',单价,数量,小计) FROM 营业退单 WHERE 前台编号='01'"));
		}
	}
}
