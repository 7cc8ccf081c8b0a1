/*
 * Drives the checkout through the real forms and checks both the database and the printed receipt.
 * Each test puts a two-line bill on desk 03 with Db, then hands App.Run a list of steps: log in,
 * open the main window, open the forms, act on them, close everything and exit. Each step returns
 * false when the form it needs is not open yet. Steps fill the shared statics co, receipt and
 * receiptLines, and the asserts read them after the run. Bill's numbers are 2×35 + 1×28.5 = 98.50.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 会员管理系统.Tests
{
	/// <summary>
	/// Checkout, through Form前台结帐 as the front desk opens it, and reprinting a bill from Form历史结帐单据.
	/// The bill on desk 03 is 洗发水 2×35 + 护发素 1×28.5 = 98.50.
	/// </summary>
	public class CheckoutTests
	{
		/// <summary>
		/// Every query below filters on this desk number, so one test's rows never touch another
		/// desk.
		/// </summary>
		const string Desk = "03";
		/// <summary>
		/// Set by the last opening step of AtCheckout; Tick, Box and End read it, so they only work
		/// after that step.
		/// </summary>
		static Form co;
		/// <summary>
		/// Reset to null in Run, so a test whose Receipt step never ran fails its Contains asserts
		/// instead of reading an old receipt.
		/// </summary>
		static string receipt;
		static int receiptLines;

		/// <summary>Puts the bill on the desk and gives the stored-value card its balance back.</summary>
		static void Bill()
		{
			// Clears current and history lines first, so the counts in AssertCheckedOut and the
			// row Hist picks come only from this run's bill.
			Db.Run("DELETE FROM 营业 WHERE 前台编号=@p0", Desk);
			Db.Run("DELETE FROM 历史营业 WHERE 前台编号=@p0", Desk);
			// Subtotals are computed in SQL as price×quantity: 35×2 = 70 and 28.5×1 = 28.5, which
			// gives the 98.50 due that the asserts expect.
			foreach (var l in new[] { new object[] { "10101", "洗发水", 35m, 2m }, new object[] { "10102", "护发素", 28.5m, 1m } })
				Db.Run("INSERT INTO 营业(前台编号,开始时间,商品编号,商品名称,计量单位,单价,会员价,数量,小计,会员小计,消费金额,折扣,操作人) " +
					"VALUES (@p0,NOW(),@p1,@p2,'瓶',@p3,@p3,@p4,@p3*@p4,@p3*@p4,@p3*@p4,'是','管理员')", Desk, l[0], l[1], l[2], l[3]);
			// The desk must be in use for the checkout to end it; AssertCheckedOut then sees it
			// turned back to 未使用.
			Db.Run("UPDATE 前台信息 SET 状态='使用' WHERE 编号=@p0", Desk);
			// The stored-value card starts at 1000 each time, so CardAndCash can expect 950 after
			// a 50 payment.
			Db.Run("UPDATE 会员信息 SET 金额=1000 WHERE 卡号='80000001'");
			// Printer 'b' makes the receipt open as the Form报表结帐 report that Receipt reads;
			// RawPrinterGetsTheReceiptText switches to 'a' to get a text file instead.
			Db.Run("UPDATE slhy_config.POS SET 打印机='b'");
		}

		static void Run(Func<bool>[] open, Func<bool>[] steps)
		{
			// Cleared so that Messages.Single() in the asserts sees only this run's message boxes.
			App.Messages.Clear();
			receipt = null;
			// Order matters: log in, main window, the caller's opening steps, its actions, then a
			// teardown. The teardown closes the topmost extra form and returns false while any are
			// left, then closes the main window and exits.
			var all = new Func<bool>[] {
				App.LogIn("123"),
				App.MainWindow,
			}.Concat(open).Concat(steps).Concat(new Func<bool>[] {
				// close what is open above the main window, top first, then quit through Formclose
				() => { var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !(x is Form主界面) && !(x is Form用户登录)); if (f == null) return true; f.Close(); return false; },
				() => { var m = App.Open("Form主界面"); App.Post(m, m.Close); return true; },
				App.Exit(0),
			}).ToArray();
			App.Run(all);
		}

		/// <summary>Front desk, the desk's line in the list, 结帐.</summary>
		static void AtCheckout(params Func<bool>[] steps)
		{
			Run(new Func<bool>[] {
				App.Menu("menu前台营业"),
				() => {
					var f = App.Open("Form前台营业");
					if (f == null) return false;
					// First throws if desk 03 is missing from the list, so Bill must have run
					// before this.
					App.Get<ListView>(f, "listView2").Items.Cast<ListViewItem>().First(i => i.Text == Desk).Selected = true;
					App.Click(f, "btnjiezhang");
					return true;
				},
				() => (co = App.Open("Form前台结帐")) != null,
			}, steps);
		}

		/// <summary>Clicks a payment box of the checkout (posted: it opens its dialog).</summary>
		static Func<bool> Tick(string box)
		{
			// The click is posted rather than called, because it opens a modal dialog; a direct
			// call would not return until that dialog closed, and the next step could never fill
			// it.
			return () => { var cb = App.Get<CheckBox>(co, box); App.Post(cb, () => App.Call(cb, "OnClick", EventArgs.Empty)); return true; };
		}

		/// <summary>Fills the dialog's text boxes (name, text, ...) and clicks its button.</summary>
		static Func<bool> Dialog(string form, string button, params string[] texts)
		{
			return () =>
			{
				var d = App.Open(form);
				if (d == null) return false;
				// texts alternates control name and text; an odd count would index past the end.
				for (int i = 0; i < texts.Length; i += 2)
					App.Get<Control>(d, texts[i]).Text = texts[i + 1];
				App.Click(d, button);
				return true;
			};
		}

		static Func<bool> End()
		{
			return () => { App.Click(co, "btnend"); return true; };
		}

		/// <summary>Notes the receipt report's texts and line count, then closes it.</summary>
		static bool Receipt()
		{
			var r = App.Open("Form报表结帐");
			if (r == null) return false;
			var v = App.Get<Control>(r, "crystalReportViewer1");
			// The stub viewer has exactly one Label, holding the parameter texts as "name：value"
			// lines. That is why the asserts use the full-width colon.
			receipt = v.Controls.OfType<Label>().Single().Text;
			// The grid's DataSource is the report's DataTable; GetList returns its view, whose
			// Count is the number of bill lines.
			receiptLines = ((System.ComponentModel.IListSource)v.Controls.OfType<DataGrid>().Single().DataSource).GetList().Count;
			r.Close();
			return true;
		}

		static string Box(string name)
		{
			return App.Get<TextBox>(co, name).Text;
		}

		static object Hist(string column)
		{
			// LIMIT 1 takes any one line, so this is only used for columns every line of the bill
			// shares, such as 单号 and the payment totals.
			return Db.Scalar("SELECT " + column + " FROM 历史营业 WHERE 前台编号=@p0 LIMIT 1", Desk);
		}

		/// <summary>
		/// A finished checkout moves all lines into history, leaves none in 营业 and frees the desk.
		/// </summary>
		static void AssertCheckedOut(int lines)
		{
			Assert.Equal(lines, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM 历史营业 WHERE 前台编号=@p0", Desk)));
			Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM 营业 WHERE 前台编号=@p0", Desk)));
			Assert.Equal("未使用", Db.Scalar("SELECT 状态 FROM 前台信息 WHERE 编号=@p0", Desk));
		}

		static string RawDir()
		{
			// HY_RAW_PRINTER_DIR overrides the default RawPrinter folder under the user profile.
			return Environment.GetEnvironmentVariable("HY_RAW_PRINTER_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "RawPrinter");
		}

		static string NewRaw(string[] before)
		{
			// Single throws unless exactly one file appeared since before was taken.
			return File.ReadAllText(Directory.GetFiles(RawDir()).Except(before).Single());
		}

		static string[] RawFiles()
		{
			// A folder that does not exist yet counts as empty, so the later Except still finds
			// the new file.
			return Directory.Exists(RawDir()) ? Directory.GetFiles(RawDir()) : new string[0];
		}

		[Fact]
		public void TheReceiptNumberFollowsThisTillsLastOne()
		{
			Bill();
			// Receipt numbers are the date, a four-digit till and a four-digit sequence. This
			// till's last is 0001, so the next is 00010002; the 0009 row belongs to another till
			// and is ignored.
			string today = DateTime.Now.ToString("yyyyMMdd"), number = null;
			// today's receipts: one of this till (POS 0001), a later one of another till (0009)
			foreach (string till in new[] { "00010001", "00090007" })
				Db.Run("INSERT INTO 历史营业(前台编号,单号) VALUES (@p0,@p1)", Desk, today + till);
			AtCheckout(() => { number = App.Get<Label>(co, "label8").Text; return true; });
			Assert.Equal("流水号：" + today + "00010002", number);
		}

		/// <summary>
		/// Commission by the goods' ratios (提成 c): 洗发水 (10%) is paid by the count card 80000002 (300 over 10 uses) and
		/// 护发素 (20%) in cash; the redeemed line earns one use's worth, 30, at its own good's ratio.
		/// </summary>
		[Fact]
		public void TheCountCardsLineEarnsCommissionAtItsOwnGoodsRatio()
		{
			Bill();
			// Cutting 洗发水 to one bottle lets the count card cover it as a single use: 300/10 = 30
			// per use, at 10% that is 3. 护发素's 28.50 goes in cash.
			Db.Run("UPDATE 营业 SET 数量=1,小计=35,会员小计=35,消费金额=35 WHERE 前台编号=@p0 AND 商品编号='10101'", Desk);
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号 IN ('10101','10102')");
			Db.Run("INSERT INTO 数量商品(商品编号,商品名称,技师比例) VALUES ('10101','洗发水',10),('10102','护发素',20)");
			Db.Run("UPDATE 会员信息 SET 状态='正常',密码='123',剩余次数=10,对应金额=300 WHERE 卡号='80000002'");
			Db.Run("UPDATE 其它设置 SET 提成='c'");
			try
			{
				AtCheckout(
					App.Do(() => App.Key(co, Keys.F2)),
					Dialog("Form计次卡消费", "btnok", "txt卡号", "80000002", "txtpassword", "123"),
					() => App.Open("Form计次卡消费") == null,
					Tick("checkBox4"), Dialog("Form结帐现金付款", "btnok", "txt付款金额", "28.50"),
					() => App.Open("Form结帐现金付款") == null,
					End(), Receipt);
			}
			finally
			{
				// The finally block puts the commission mode back to 'b' and drops the ratio rows
				// even when the run fails, so later tests see the usual setup.
				Db.Run("UPDATE 其它设置 SET 提成='b'");
				Db.Run("DELETE FROM 数量商品 WHERE 商品编号 IN ('10101','10102')");
			}
			AssertCheckedOut(2);
			Assert.Equal(3m, Convert.ToDecimal(Db.Scalar("SELECT 提成金额 FROM 历史营业 WHERE 前台编号=@p0 AND 商品编号='10101'", Desk)));
			// One use was redeemed, 10 → 9.
			Assert.Equal(9, Convert.ToInt32(Db.Scalar("SELECT 剩余次数 FROM 会员信息 WHERE 卡号='80000002'")));
		}

		[Fact]
		public void CardAndCashPayTheBillWithChange()
		{
			Bill();
			string change = null;
			AtCheckout(
				Tick("checkBox5"), Dialog("Form结帐储值卡付款", "btnok", "txt卡号", "80000001", "txtpassword", "123", "txt付款金额", "50"),
				() => App.Open("Form结帐储值卡付款") == null,
				Tick("checkBox4"), Dialog("Form结帐现金付款", "btnok", "txt付款金额", "100"),
				() => { if (App.Open("Form结帐现金付款") != null) return false; change = Box("textBox11"); return true; },
				End(), Receipt);
			// The card pays 50 of 98.50, leaving 48.50; paying 100 cash leaves 100 − 48.50 = 51.50
			// change.
			Assert.Equal("51.50", change);
			AssertCheckedOut(2);
			Assert.Equal(950m, Convert.ToDecimal(Db.Scalar("SELECT 金额 FROM 会员信息 WHERE 卡号='80000001'")));
			string lsh = (string)Hist("单号");
			Assert.Equal(-50m, Convert.ToDecimal(Db.Scalar("SELECT 支存金额 FROM 会员支存 WHERE 卡号='80000001' ORDER BY id DESC LIMIT 1")));
			// Cash is stored net of change (48.5), while the receipt shows the 100.00 tendered.
			Assert.Equal(48.5m, Convert.ToDecimal(Hist("现金收款")));
			Assert.Equal(50m, Convert.ToDecimal(Hist("卡收款")));
			Assert.Contains("票据编号：" + lsh, receipt);
			Assert.Contains("应付：98.50", receipt);
			Assert.Contains("找零：51.50", receipt);
			Assert.Contains("现金：100.00", receipt);
			Assert.Contains("储值卡：50.00", receipt);
			Assert.Equal(2, receiptLines);
		}

		[Fact]
		public void RoundingThenOnAccountWritesTheCustomersRow()
		{
			Bill();
			// Detail rows are deleted before the customer they belong to.
			Db.Run("DELETE FROM 客户明细 WHERE 客户编号='T1'");
			Db.Run("DELETE FROM 客户 WHERE 客户编号='T1'");
			Db.Run("INSERT INTO 客户(客户编号,客户名称,记帐权) VALUES ('T1','测试公司','有')");
			string due = null;
			AtCheckout(
				Tick("checkBox3"), Dialog("Form结帐抹零", "btnok", "txt抹零金额", "0.50"),
				() => { if (App.Open("Form结帐抹零") != null) return false; due = Box("textBox3"); return true; },
				Tick("checkBox6"),
				() => { var d = App.Open("Form结帐记帐消费"); if (d == null) return false; var c = App.Get<ComboBox>(d, "comboBox1"); c.SelectedIndex = c.Items.IndexOf("T1  测试公司"); App.Click(d, "btnok"); return true; },
				() => App.Open("Form结帐记帐消费") == null,
				End(), Receipt);
			// Rounding off 0.50 lowers the due to 98.50 − 0.50 = 98.00, and the whole of it then
			// goes on T1's account as an unsettled 客户明细 row.
			Assert.Equal("98.00", due);
			AssertCheckedOut(2);
			Assert.Equal(0.5m, Convert.ToDecimal(Hist("抹零金额")));
			Assert.Equal(98m, Convert.ToDecimal(Hist("记帐消费")));
			Assert.Equal("T1", Hist("客户编号"));
			Assert.Equal(98m, Convert.ToDecimal(Db.Scalar("SELECT 金额 FROM 客户明细 WHERE 客户编号='T1' AND 单据编号=@p0 AND 是否结算='否'", Hist("单号"))));
			Assert.Contains("抹零：0.50", receipt);
			Assert.Contains("记帐：98.00", receipt);
		}

		[Theory]
		[InlineData("checkBox7", "Form结帐经理签单", "经理签单")]
		[InlineData("checkBox8", "Form结帐现金券", "现金券")]
		[InlineData("checkBox9", "Form结帐信用卡", "信用卡")]
		[InlineData("checkBox10", "Form结帐其它方式", "其它方式")]
		public void OneWayPaysTheWholeBill(string box, string dialog, string column)
		{
			Bill();
			// These dialogs are confirmed without typing, and each one takes the whole 98.50 into
			// its own history column.
			AtCheckout(Tick(box), Dialog(dialog, "btnok"), () => App.Open(dialog) == null, End(), Receipt);
			AssertCheckedOut(2);
			Assert.Equal(98.5m, Convert.ToDecimal(Hist(column)));
			Assert.Equal(0m, Convert.ToDecimal(Hist("现金收款")));
		}

		[Fact]
		public void RawPrinterGetsTheReceiptText()
		{
			Bill();
			Db.Run("UPDATE slhy_config.POS SET 打印机='a'");
			var before = RawFiles();
			AtCheckout(Tick("checkBox4"), Dialog("Form结帐现金付款", "btnok", "txt付款金额", "100"), () => App.Open("Form结帐现金付款") == null, End(),
				// "需要给技师打印票据吗？": no technician slip
				() => { var m = App.Open("MessageBoxForm"); if (m == null) return false; App.Get<Button[]>(m, "buttons")[1].PerformClick(); return true; });
			Db.Run("UPDATE slhy_config.POS SET 打印机='b'");
			AssertCheckedOut(2);
			string text = NewRaw(before);
			Assert.Contains("票据编号:" + Hist("单号"), text);
			Assert.Contains("小计", text);
			// The raw text prints amounts with four decimals: 70.0000 is 2×35.
			Assert.Contains("70.0000", text);
			Assert.Contains("28.5000", text);
			Assert.Contains("应付:98.50", text);
			Assert.Contains("找零:1.50", text);
			Assert.Contains("现金:100.00", text);
		}

		// A two-line bill paid 48.50 cash (net of change) and 50.00 by card, found by its date and reprinted.
		[Fact]
		public void HistoryFindsABillAndReprintsItsFigures()
		{
			// The number is the date 20010101, till 0001 and sequence 0001, so the "20010101%"
			// search finds it; 48.5 + 50 = 98.5 paid, so the reprint shows 0.00 change.
			const string lsh = "2001010100010001";
			Db.Run("DELETE FROM 历史营业 WHERE 单号=@p0", lsh);
			foreach (var l in new[] { new object[] { "洗发水", 35m, 2m }, new object[] { "护发素", 28.5m, 1m } })
				Db.Run("INSERT INTO 历史营业(前台编号,单号,时间,商品名称,单价,数量,小计,消费金额,应付金额,现金收款,卡收款,操作人,卡类型) " +
					"VALUES ('01',@p0,'2001-01-01 10:00:00',@p1,@p2,@p3,@p2*@p3,@p2*@p3,98.5,48.5,50,'管理员','')", lsh, l[0], l[1], l[2]);
			Db.Run("UPDATE slhy_config.POS SET 打印机='b'");
			string caption = null, raw = null;
			int rows = 0;
			var before = RawFiles();
			Form h = null;
			// It prints once with 'b' to read the report, then switches to 'a' and prints again to
			// capture the raw file.
			Run(new[] { App.Menu("menu历史结帐单据"), () => (h = App.Open("Form历史结帐单据")) != null }, new Func<bool>[] {
				() => { App.Get<TextBox>(h, "textBox1").Text = "20010101%"; App.Click(h, "btnfind"); return true; },
				() => { caption = App.Get<DataGrid>(h, "dataGrid1").CaptionText; App.Get<TextBox>(h, "textBox1").Text = lsh; App.Click(h, "btnfind"); return true; },
				() => { rows = App.Get<DataGrid>(h, "dataGrid1").VisibleRowCount; App.Click(h, "btnprint"); return true; },
				Receipt,
				() => { Db.Run("UPDATE slhy_config.POS SET 打印机='a'"); App.Click(h, "btnprint"); return true; },
				() => { var f = RawFiles().Except(before).SingleOrDefault(); if (f == null) return false; raw = File.ReadAllText(f); return true; },
			});
			Db.Run("UPDATE slhy_config.POS SET 打印机='b'");
			Assert.Equal("查询结果：合计金额为98.50元。", caption);
			Assert.Equal(2, rows); // the second search lists the bill's lines too
			Assert.Contains("应付：98.50", receipt);
			Assert.Contains("实付：98.50", receipt);
			Assert.Contains("找零：0.00", receipt);
			Assert.Contains("现金：48.50", receipt);
			Assert.Equal(2, receiptLines);
			Assert.Contains("应付:98.50", raw);
			Assert.Contains("找零:0.00", raw);
			Assert.Contains("储值卡:50.00", raw);
		}

		[Fact]
		public void PaymentShortOfTheDueIsRefusedThenACorrectedOneChecksOut()
		{
			Bill();
			string left = null;
			AtCheckout(Tick("checkBox8"), Dialog("Form结帐现金券", "btnok", "txt付款金额", "50"), () => App.Open("Form结帐现金券") == null,
				// refused on Enter, then corrected with cash and checked out with a click on 结帐
				() => { App.Post(co, () => App.Call(co, "Form前台结帐_KeyDown", co, new KeyEventArgs(Keys.Enter))); return true; }, App.CloseMessage,
				() => { left = Db.Scalar("SELECT COUNT(*) FROM 营业 WHERE 前台编号=@p0", Desk) + " " + Db.Scalar("SELECT 状态 FROM 前台信息 WHERE 编号=@p0", Desk); return true; },
				Tick("checkBox4"), Dialog("Form结帐现金付款", "btnok", "txt付款金额", "100"), () => App.Open("Form结帐现金付款") == null, End(), Receipt);
			// Voucher 50 is below the 98.50 due, so Enter is refused with this message; cash 100
			// then completes the checkout.
			Assert.Equal("付款金额少于应付金额！", App.Messages.Single());
			Assert.Equal("2 使用", left); // the refused payment left the bill and the desk as they were
			AssertCheckedOut(2);
		}

		[Fact]
		public void CardShortOfBalanceIsRefused()
		{
			Bill();
			Db.Run("UPDATE 会员信息 SET 金额=20 WHERE 卡号='80000001'");
			bool unticked = false;
			AtCheckout(Tick("checkBox5"), Dialog("Form结帐储值卡付款", "btnok", "txt卡号", "80000001", "txtpassword", "123", "txt付款金额", "50"), App.CloseMessage,
				Dialog("Form结帐储值卡付款", "btncancel"),
				() => App.Open("Form结帐储值卡付款") == null && (unticked = !App.Get<CheckBox>(co, "checkBox5").Checked && Box("textBox5") == "0.00"));
			// The balance of 20 is below the 50 asked; cancelling then unticks the box and puts
			// textBox5 back to 0.00, and the balance stays 20.
			Assert.Equal("卡内金额不足！卡内金额：20.00", App.Messages.Single());
			Assert.True(unticked);
			Assert.Equal(20m, Convert.ToDecimal(Db.Scalar("SELECT 金额 FROM 会员信息 WHERE 卡号='80000001'")));
		}

		[Theory]
		[InlineData("bad", "0", "98.50")]
		[InlineData("123", "80", "78.80")]
		public void DiscountNeedsAManagersPassword(string password, string rate, string due)
		{
			Bill();
			string[] got = null;
			AtCheckout(Tick("checkBox1"), Dialog("Form结帐折扣权限认证", "btnok", "txtpassword", password, "txt折扣", "80"),
				() => password == "123" || App.CloseMessage(),
				() => password == "123" || (App.Open("Form结帐折扣权限认证") != null && Dialog("Form结帐折扣权限认证", "btncancel")()),
				() => { if (App.Open("Form结帐折扣权限认证") != null) return false; got = new[] { Box("textBox2"), Box("textBox3"), App.Get<CheckBox>(co, "checkBox1").Checked.ToString() }; return true; });
			// A wrong password leaves rate 0 and 98.50 due, with the box unticked; password 123
			// gives rate 80 and 98.50 × 0.8 = 78.80.
			Assert.Equal(new[] { rate, due, (password == "123").ToString() }, got);
		}
	}
}
