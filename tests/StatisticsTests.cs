/*
 * Checks four statistics modules end to end. Each fact seeds bills, refunds and account slips,
 * then drives a module from the 统计 menu: Query sets the range and runs it, Result reads the
 * module's DataSet table, grid caption and visible row count, and Report opens the printed report.
 * The seeded amounts make each expected total traceable; for example, 109.50 is 50 + 59.50 on D.
 * Run puts a fact's steps between login and exit and closes the module before quitting, so one
 * fact can run several modules one after another.
 */
extern alias sysdata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using sysdata::System.Data;
using Xunit;

namespace 会员管理系统.Tests
{
	/// <summary>
	/// Business, commission, refund statistics and customer charge accounts, each opened from the main
	/// window's 统计 menu, with its report. The bills are rows shaped as the checkout and the front desk write them, on a
	/// day of their own (D) so that other tests' bills of today don't count.
	/// </summary>
	public class StatisticsTests
	{
		/// <summary>
		/// A fixed past day, apart from today's bills written by other facts.
		/// </summary>
		static readonly DateTime D = new DateTime(2020, 3, 10);

		/// <summary>Two checkouts on D (one with a technician, one on account with 0.50 rounded off), a refund on D, and
		/// bills just outside D.</summary>
		static void Reset()
		{
			// The whole month is cleared in all three tables so repeated runs do not add to the
			// totals.
			Db.Run("DELETE FROM 历史营业 WHERE 时间 BETWEEN '2020-03-01' AND '2020-03-31'");
			Db.Run("DELETE FROM 营业退单 WHERE 退单时间 BETWEEN '2020-03-01' AND '2020-03-31'");
			Db.Run("DELETE FROM 客户明细 WHERE 开始时间 BETWEEN '2020-03-01' AND '2020-03-31'");
			// Bill 1 on D at 10:00: 50 in cash, technician 0001, commission 5.
			Bill("01", "2020031000010001", D.AddHours(10), "201001", "剪发", "次", 50, 1, 0, 5, "0001", 50, 0, null);
			// Bill 2 on D at 18:00: 30×2 = 60 with 0.50 rounded off, so 59.50 is due, all of it on
			// K001's account.
			Bill("02", "2020031000010002", D.AddHours(18), "101001", "洗发水", "瓶", 30, 2, 0.5m, 0, "", 0, 59.5m, "K001");
			// Bill 3, one second before D: 100 with commission 7, inside a range only if it starts
			// the day before.
			Bill("01", "2020030900010009", D.AddSeconds(-1), "201001", "剪发", "次", 100, 1, 0, 7, "0001", 100, 0, null);
			// Bill 4 at the first instant of the next day: 200 with commission 7, inside only
			// ranges that reach D+1.
			Bill("01", "2020031100010001", D.AddDays(1), "201001", "剪发", "次", 200, 1, 0, 7, "0001", 200, 0, null);
			// Bill 2's slip for 59.50, not yet settled.
			Account("2020031000010002", D, 59.5m, "否");
			// Refunds of 30 on D and 80 on the next day, both on desk 03.
			Refund(D, 30);
			Refund(D.AddDays(1), 80);
		}

		static void Bill(string desk, string no, DateTime at, string code, string name, string unit, decimal price, decimal qty,
			decimal ml, decimal tc, string tech, decimal cash, decimal account, string customer)
		{
			// 小计 is price × quantity and fills 小计, 会员小计 and 消费金额. 应付金额 is 小计 less the rounding (60
			// − 0.5 = 59.5), and tc goes to both 提成金额 and 商品提成金额, with 时间 and 开始时间 both at.
			decimal xj = price * qty;
			Db.Run("INSERT INTO 历史营业(前台编号,单号,开始时间,时间,商品编号,商品名称,计量单位,单价,会员价,数量,小计,会员小计,操作人,加单部门,折扣," +
				"现金收款,记帐消费,标记,消费金额,应付金额,抹零金额,提成金额,提成系数,商品提成金额,技师编号,助理编号,客户编号,状态) VALUES " +
				"(@p0,@p1,@p2,@p2,@p3,@p4,@p5,@p6,@p6,@p7,@p8,@p8,'管理员','总仓库','否',@p9,@p10,'否',@p8,@p11,@p12,@p13,10,@p13,@p14,'',@p15,'已结')",
				desk, no, at, code, name, unit, price, qty, xj, cash, account, xj - ml, ml, tc, tech, customer);
		}

		static void Account(string no, DateTime day, decimal amount, string settled)
		{
			Db.Run("INSERT INTO 客户明细(客户编号,客户名称,单据编号,开始时间,金额,是否结算) VALUES ('K001','东方公司',@p0,@p1,@p2,@p3)", no, day, amount, settled);
		}

		static void Refund(DateTime day, decimal amount)
		{
			Db.Run("INSERT INTO 营业退单(前台编号,退单时间,商品编号,商品名称,计量单位,单价,数量,小计,操作人) VALUES ('03',@p0,'101001','洗发水','瓶',@p1,1,@p1,'管理员')", day, amount);
		}

		/// <summary>Logs in, opens the module from the 统计 menu, runs the steps, then closes the module and quits.</summary>
		static void Run(string menu, string form, params Func<bool>[] steps)
		{
			// The login and the menu click come first; the fourth step waits until the module's
			// form is open.
			var all = new List<Func<bool>> {
				App.LogIn("123"),
				App.MainWindow,
				App.Menu(menu),
				() => App.Open(form) != null,
			};
			all.AddRange(steps);
			// Closes the module and repeats until it is gone, so only the main window is left when
			// it is closed.
			all.Add(() => { var f = App.Open(form); if (f != null) f.Close(); return App.Open(form) == null; });
			all.Add(() => { var m = App.Open("Form主界面"); App.Post(m, m.Close); return true; });
			all.Add(App.Exit(0));
			App.Run(all.ToArray());
		}

		/// <summary>Picks the dates of the range (as the calendar does, each picker keeps its time of day), sets what else
		/// the form asks and clicks the form's query button.</summary>
		static Func<bool> Query(string form, DateTime from, DateTime to, Action<Form> set = null)
		{
			return () =>
			{
				var f = App.Open(form);
				var p1 = App.Get<DateTimePicker>(f, "dateTimePicker1");
				var p2 = App.Get<DateTimePicker>(f, "dateTimePicker2");
				// from and to are midnights, so adding the picker's current TimeOfDay swaps in the
				// day and keeps the time the picker had.
				p1.Value = from + p1.Value.TimeOfDay;
				p2.Value = to + p2.Value.TimeOfDay;
				set?.Invoke(f);
				App.Click(f, "btnfind");
				return true;
			};
		}

		/// <summary>After a query: the rows the form holds, its caption, and the rows its grid shows.</summary>
		static Func<bool> Result(string form, string table, Action<DataTable, string, int> check)
		{
			return () =>
			{
				var f = App.Open(form);
				var g = App.Get<DataGrid>(f, "dataGrid1");
				// The table is found by name in the form's DataSet field da; VisibleRowCount
				// counts the rows the grid shows, not the table's rows.
				check(App.Get<DataSet>(f, "da").Tables[table], g.CaptionText, g.VisibleRowCount);
				return true;
			};
		}

		/// <summary>Clicks 打印 and reads the report it opens (its texts and table), then closes it.</summary>
		static Func<bool>[] Report(string form, string report, Action<string, DataTable> check)
		{
			return new Func<bool>[] {
				() => { App.Click(App.Open(form), "btnprint"); return true; },
				() => {
					var r = App.Open(report);
					if (r == null) return false;
					var v = App.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(r, "crystalReportViewer1");
					// The viewer's label text and the grid's DataTable are the report's contents;
					// they are read before the report is closed.
					check(App.Get<Label>(v, "label").Text, (DataTable)App.Get<DataGrid>(v, "dataGrid").DataSource);
					r.Close();
					return true;
				},
				() => App.Open(report) == null,
			};
		}

		[Fact]
		public void BusinessStatisticsMatchTheBillsTotalsAndTheReport()
		{
			Reset();
			// Two queries on D run in a row and the result is read after the second: 2 rows and
			// 109.50, which is 50 + 59.50, the amounts taken on bills 1 and 2 after bill 2's
			// rounding. The desk filter 02 then leaves only bill 2's 59.50.
			var steps = new List<Func<bool>> {
				Query("Form营业情况统计", D, D),
				Query("Form营业情况统计", D, D),
				Result("Form营业情况统计", "历史营业", (t, caption, shown) => {
					Assert.Equal(2, t.Rows.Count);
					Assert.Equal(2, shown);
					Assert.Equal("统计结果：合计总金额109.50元。", caption);
				}),
				Query("Form营业情况统计", D, D, f => App.Get<ComboBox>(f, "comboBox1").Text = "02"),
				Result("Form营业情况统计", "历史营业", (t, caption, shown) => Assert.Equal("统计结果：合计总金额59.50元。", caption)),
			};
			// The report follows the last query: desk 02's total, the start date, and bill 2 as
			// its only row.
			steps.AddRange(Report("Form营业情况统计", "Form报表营业情况统计", (texts, t) => {
				Assert.Contains("合计总金额：59.50元", texts);
				Assert.Contains("起始日期：" + D.ToShortDateString(), texts);
				Assert.Equal("2020031000010002", t.Rows.Cast<DataRow>().Single()["单号"]);
			}));
			Run("menu营业情况统计", "Form营业情况统计", steps.ToArray());
		}

		[Fact]
		public void CommissionListsTheTechniciansAmountAndTheReport()
		{
			Reset();
			// On D only bill 1 has a technician, so 0001 is the only row: commission 5.00 and 0.00
			// for assistants. Picking that technician by name in comboBox1 still shows the one
			// row.
			var steps = new List<Func<bool>> {
				Query("Form提成情况统计", D, D),
				Result("Form提成情况统计", "历史营业", (t, caption, shown) => {
					Assert.Equal("0001", t.Rows.Cast<DataRow>().Single()["技师编号"]);
					Assert.Contains("技师提成 5.00 元，助理提成 0.00 元，总提成 5.00 元", caption);
				}),
				Query("Form提成情况统计", D, D, f => App.Get<ComboBox>(f, "comboBox1").Text = "张师傅"),
				Result("Form提成情况统计", "历史营业", (t, caption, shown) => {
					Assert.Equal(1, shown);
					Assert.Equal("员工提成统计：员工张师傅总提成\t5.00 元。", caption);
				}),
			};
			steps.AddRange(Report("Form提成情况统计", "Form报表提成情况统计", (texts, t) => {
				Assert.Contains("技师提成：5.00元", texts);
				Assert.Contains("总提成：5.00元", texts);
				Assert.Equal(1, t.Rows.Count);
			}));
			Run("menu提成情况统计", "Form提成情况统计", steps.ToArray());
		}

		[Fact]
		public void RefundIsListedAndReported()
		{
			Reset();
			var steps = new List<Func<bool>> {
				Query("Form退单情况统计", D, D),
				Result("Form退单情况统计", "营业退单", (t, caption, shown) => {
					// Only D's refund of 30 is in range; the next day's 80 is not.
					Assert.Equal(30m, (decimal)t.Rows.Cast<DataRow>().Single()["小计"]);
					Assert.StartsWith("统计结果：退单记录 1条，退单总金额 30", caption);
				}),
			};
			steps.AddRange(Report("Form退单情况统计", "Form报表退单统计", (texts, t) => {
				Assert.Contains("退单记录：1条", texts);
				Assert.Contains("退单总金额：30.00元", texts);
			}));
			Run("menu退单情况统计", "Form退单情况统计", steps.ToArray());
		}

		[Fact]
		public void AccountIsListedSettledAndReported()
		{
			Reset();
			App.Messages.Clear();
			var steps = new List<Func<bool>> {
				Query("Form客户记帐管理", D, D, f => App.Get<ComboBox>(f, "comboBox1").Text = "未结算"),
				Result("Form客户记帐管理", "客户明细", (t, caption, shown) => Assert.Equal("统计结果：单据记录1条；总金额59.50元。", caption)),
				() => {
					// a click on the row's first cell, as the user picks the slip
					var f = App.Open("Form客户记帐管理");
					// Clicking cell (0,0) through dataGrid1_MouseUp fills textBox1 with the slip
					// number; btncheck settles that slip after the confirmation that App.Ok
					// answers.
					var g = App.Get<DataGrid>(f, "dataGrid1");
					var cell = g.GetCellBounds(0, 0);
					App.Call(f, "dataGrid1_MouseUp", g, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
					Assert.Equal("2020031000010002", App.Get<TextBox>(f, "textBox1").Text);
					App.Click(f, "btncheck");
					return true;
				},
				App.Ok,
				() => App.Get<TextBox>(App.Open("Form客户记帐管理"), "textBox4").Text == "是",
				Result("Form客户记帐管理", "客户明细", (t, caption, shown) => Assert.Equal(0, t.Rows.Count)),
				Query("Form客户记帐管理", D, D, f => App.Get<ComboBox>(f, "comboBox1").Text = "已结算"),
				Result("Form客户记帐管理", "客户明细", (t, caption, shown) => Assert.Equal("是", t.Rows.Cast<DataRow>().Single()["是否结算"])),
			};
			steps.AddRange(Report("Form客户记帐管理", "Form报表客户记帐管理", (texts, t) => {
				Assert.Contains("单据记录：1条", texts);
				Assert.Contains("总金额：59.50元", texts);
			}));
			Run("menu客户记帐管理", "Form客户记帐管理", steps.ToArray());
			Assert.Equal("确实该操作吗？", App.Messages.Single());
			// 结算时间 is stored as today's date, and the confirmation is the only message.
			Assert.Equal(DateTime.Now.Date, Convert.ToDateTime(Db.Scalar("SELECT 结算时间 FROM 客户明细 WHERE 单据编号='2020031000010002'")));
			// the log's '…' + @操作人员 reached the database as one text
			Assert.EndsWith("操作人员姓名： 管理员", (string)Db.Scalar("SELECT 系统日志 FROM 系统日志 WHERE 系统日志 LIKE '客户记帐结算%' ORDER BY id DESC LIMIT 1"));
		}

		[Fact]
		public void DateRangeBoundsWhatIsCounted()
		{
			Reset();
			App.Messages.Clear();
			// D-5 has no bills, so 0 rows and 0.00. D-1 to D adds bill 3's 100 to 109.50, giving
			// 209.50, while bill 4 stays out. A start after the end raises a message, which
			// CloseMessage closes.
			Run("menu营业情况统计", "Form营业情况统计",
				// a day with no bills shows none
				Query("Form营业情况统计", D.AddDays(-5), D.AddDays(-5)),
				Result("Form营业情况统计", "历史营业", (t, caption, shown) => { Assert.Equal(0, t.Rows.Count); Assert.Equal("统计结果：合计总金额0.00元。", caption); }),
				// D-1 23:59:59 and D+1 00:00:00 fall on either side of D
				Query("Form营业情况统计", D.AddDays(-1), D),
				Result("Form营业情况统计", "历史营业", (t, caption, shown) => Assert.Equal("统计结果：合计总金额209.50元。", caption)),
				// an end before the start is refused
				Query("Form营业情况统计", D, D.AddDays(-1)),
				App.CloseMessage);
			// The refused range shows that one message and no other.
			Assert.Equal("启始日期不得大于截止日期！", App.Messages.Single());
			// Refunds on D alone give only the 30; D to D+1 adds the 80, for two rows.
			Run("menu退单情况统计", "Form退单情况统计",
				Query("Form退单情况统计", D, D),
				Result("Form退单情况统计", "营业退单", (t, caption, shown) => Assert.Equal(1, t.Rows.Count)),
				Query("Form退单情况统计", D, D.AddDays(1)),
				Result("Form退单情况统计", "营业退单", (t, caption, shown) => Assert.Equal(2, t.Rows.Count)));
			// Commission from D to D+1: bill 1's 5 plus bill 4's 7 gives 12.00; bill 3, before D,
			// is not counted.
			Run("menu提成情况统计", "Form提成情况统计",
				Query("Form提成情况统计", D, D.AddDays(1)),
				Result("Form提成情况统计", "历史营业", (t, caption, shown) => Assert.Contains("总提成 12.00 元", caption)));
		}

		[Fact]
		public void RefundAtTheFrontDeskIsCountedOnItsDay()
		{
			// Clears desk 03's open lines and earlier T301 refunds so that Single below finds
			// exactly this one; Reset's refunds also use desk 03, but under another code.
			Db.Run("DELETE FROM 营业 WHERE 前台编号='03'");
			Db.Run("DELETE FROM 营业退单 WHERE 商品编号='T301'");
			Db.Run("INSERT INTO 营业(前台编号,单号,开始时间,商品编号,商品名称,计量单位,单价,会员价,数量,小计,会员小计,操作人,加单部门,折扣,标记,消费金额,状态) " +
				"VALUES ('03','',NOW(),'T301','洗发水','瓶',30,28,1,30,28,'管理员','总仓库','否','否',30,'未结帐')");
			Db.Run("UPDATE 前台信息 SET 状态='使用' WHERE 编号='03'");
			App.Messages.Clear();
			// Only desk 03 is selected, its one line refunded with OK, and the desk closed once
			// its bill is empty; refund statistics for today must then list T301.
			Run("menu前台营业", "Form前台营业",
				() => { App.Get<ListView>(App.Open("Form前台营业"), "listView2").Items.Cast<ListViewItem>().ToList().ForEach(x => x.Selected = x.Text == "03"); return true; },
				() => { var f = App.Open("Form前台营业"); App.Get<ListView>(f, "listView1").Items[0].Selected = true; App.Click(f, "btntuidan"); return true; },
				App.Ok,
				() => { var f = App.Open("Form前台营业"); if (App.Get<ListView>(f, "listView1").Items.Count > 0) return false; f.Close(); return true; },
				App.Menu("menu退单情况统计"),
				() => App.Open("Form退单情况统计") != null,
				Query("Form退单情况统计", DateTime.Today, DateTime.Today),
				Result("Form退单情况统计", "营业退单", (t, caption, shown) => Assert.Single(t.Rows.Cast<DataRow>(), r => (string)r["商品编号"] == "T301")),
				() => { App.Open("Form退单情况统计").Close(); return true; });
			// Only the refund question came up.
			Assert.Equal("确实要退掉 洗发水 吗？", App.Messages.Single());
		}

		[Fact]
		public void SettledAndUnsettledAccountsAreToldApart()
		{
			Reset();
			// A settled slip of 40 beside bill 2's unsettled 59.50.
			Account("2020031000010003", D, 40, "是");
			App.Messages.Clear();
			Func<string, decimal[], Func<bool>[]> listed = (kind, amounts) => new Func<bool>[] {
				Query("Form客户记帐管理", D, D, f => App.Get<ComboBox>(f, "comboBox1").Text = kind),
				Result("Form客户记帐管理", "客户明细", (t, caption, shown) =>
					Assert.Equal(amounts, t.Rows.Cast<DataRow>().Select(r => (decimal)r["金额"]).OrderBy(a => a).ToArray())),
			};
			// 所有 lists both, sorted as 40 then 59.5; 未结算 lists only 59.5 and 已结算 only 40.
			var steps = listed("所有", new[] { 40m, 59.5m }).Concat(listed("未结算", new[] { 59.5m })).Concat(listed("已结算", new[] { 40m })).ToList();
			// After the 已结算 query the grid's first row is the settled slip, so btncheck is
			// refused.
			steps.Add(() => {
				// settling a settled slip is refused
				var f = App.Open("Form客户记帐管理");
				var g = App.Get<DataGrid>(f, "dataGrid1");
				var cell = g.GetCellBounds(0, 0);
				App.Call(f, "dataGrid1_MouseUp", g, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
				App.Click(f, "btncheck");
				return true;
			});
			steps.Add(App.CloseMessage);
			Run("menu客户记帐管理", "Form客户记帐管理", steps.ToArray());
			Assert.Equal("该单据已经结算！", App.Messages.Single());
			// The refused settle leaves 结算时间 null, as Account inserted it.
			Assert.Equal(DBNull.Value, Db.Scalar("SELECT 结算时间 FROM 客户明细 WHERE 单据编号='2020031000010003'"));
		}
	}
}
