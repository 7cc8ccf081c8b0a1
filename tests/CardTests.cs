/*
 * xUnit tests that drive the stored-value card forms for consuming, withdrawing and transferring
 * money, checking balances and 会员支存 ledger rows afterwards. Each test calls Reset to restore two
 * known cards, then builds one flat step list with Steps from single steps and step arrays. That
 * list begins with Open (log in, main window, menu item) and ends with Quit. Enter sets a box's
 * text and posts the form's own KeyDown handler with Enter, so the form advances as it would from
 * the keyboard. Answer records the text of the form's message box and posts its OK or Cancel
 * handler.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace 会员管理系统.Tests
{
	/// <summary>储值卡消费 (and 会员现金消费), 储值卡取款 with its printout, 会员卡转帐: from the main window's menu.</summary>
	public class CardTests
	{
		const string Card = "80000001", Card2 = "80000003";

		/// <summary>The seeded stored-value card back to 1000 (password 123), a second one (100, password 456), no ledger rows.</summary>
		static void Reset()
		{
			// Ledger rows go first, then Card2 is deleted and inserted again, so every test starts
			// from balances 1000 and 100 with empty ledgers.
			Db.Run("DELETE FROM 会员支存 WHERE 卡号 IN (@p0,@p1)", Card, Card2);
			Db.Run("DELETE FROM 会员信息 WHERE 卡号=@p0", Card2);
			Db.Run("UPDATE 会员信息 SET 金额=1000,累计消费金额=0,点数=0,卡类型='普通卡',密码='123' WHERE 卡号=@p0", Card);
			Db.Run("INSERT INTO 会员信息(卡号,状态,卡类型,会员名,密码,截止日期,金额) VALUES (@p0,'正常','普通卡','转入会员','456','2030-12-31',100)", Card2);
			Db.Run("UPDATE 其它设置 SET 密码设置='是'");
			Pos("b");
		}

		static void Pos(string printer)
		{
			// The POS table is updated through Db.Exec with the slhy_config name, unlike the other
			// queries here, which use Db.Run and Db.Scalar.
			Db.Exec("UPDATE POS SET 打印机=@p0", false, "slhy_config", new object[] { printer });
		}

		static decimal Balance(string card)
		{
			return Convert.ToDecimal(Db.Scalar("SELECT 金额 FROM 会员信息 WHERE 卡号=@p0", card));
		}

		static string Ledger(string card)
		{
			// Each row becomes its 注释 followed by the rounded amount, in id order: a consume of
			// 100 stored as -100 gives 消费-100. With no rows, GROUP_CONCAT gives NULL, which is
			// returned as "".
			var rows = Db.Scalar("SELECT GROUP_CONCAT(CONCAT(注释,ROUND(支存金额)) ORDER BY id) FROM 会员支存 WHERE 卡号=@p0", card);
			return rows is DBNull ? "" : (string)rows;
		}

		/// <summary>Log in, close the start-up reminders, open a module through its menu item.</summary>
		static Func<bool>[] Open(string menu)
		{
			return new Func<bool>[] {
				App.LogIn("123"),
				App.MainWindow,
				Menu(menu),
			};
		}

		/// <summary>Clicks a menu item of the main window once no module window is open above it.</summary>
		static Func<bool> Menu(string item)
		{
			return () =>
			{
				var m = App.Open("Form主界面");
				// A module is shown modally, so the step waits while any visible modal form other
				// than the main window is still open.
				if (m == null || Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Modal && f != m)) return false;
				App.Post(m, () => App.Get<MenuItem>(m, item).PerformClick());
				return true;
			};
		}

		/// <summary>Types into a box of the open form and presses Enter there.</summary>
		static Func<bool> Enter(string form, string box, string text)
		{
			return () =>
			{
				var f = App.Open(form);
				if (f == null) return false;
				var t = App.Get<TextBox>(f, box);
				t.Text = text;
				// The handler name is built from the box name, so each box used must have a
				// handler named box + "_KeyDown".
				App.Post(f, () => App.Call(f, box + "_KeyDown", t, new KeyEventArgs(Keys.Enter)));
				return true;
			};
		}

		static Func<bool> Click(string form, string button)
		{
			return () => { var f = App.Open(form); if (f == null) return false; App.Click(f, button); return true; };
		}

		/// <summary>Answers an OK/Cancel message box ("OkClick" or "CancelClick"), noting its text.</summary>
		static Func<bool> Answer(string click)
		{
			return () =>
			{
				// The last visible MessageBoxForm is taken. Its msgbox_text field is added to
				// App.Messages before the button handler is posted, so the text is kept even if
				// the click closes the form.
				var m = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
				if (m == null) return false;
				App.Messages.Add(App.Get<string>(m, "msgbox_text"));
				App.Post(m, () => App.Call(m, click, m, EventArgs.Empty));
				return true;
			};
		}

		/// <summary>Closes the module window (its 退出 button) and quits through Formclose.</summary>
		static Func<bool>[] Quit(string form)
		{
			// The first step clicks 退出 only if the form is open and always passes. The second
			// waits until the form is gone before closing the main window.
			return new Func<bool>[] {
				() => { var f = App.Open(form); if (f != null) App.Click(f, "btnquit"); return true; },
				() => { if (App.Open(form) != null) return false; var m = App.Open("Form主界面"); App.Post(m, m.Close); return true; },
				App.Exit(0),
			};
		}

		static Func<bool>[] Steps(params object[] parts)
		{
			// Any part that is not a Func<bool>[] is cast to Func<bool>, so callers cast method
			// groups such as App.CloseMessage first: a method group cannot be passed as object.
			return parts.SelectMany(p => p as Func<bool>[] ?? new[] { (Func<bool>)p }).ToArray();
		}

		[Fact]
		public void ConsumeByCardThenOverTheBalanceWithCash()
		{
			Reset();
			App.Messages.Clear();
			const string F = "Form储值卡消费", C = "Form会员现金消费";
			App.Run(Steps(Open("menu储值卡消费"),
				Enter(F, "txt刷卡", Card), Enter(F, "txtpassword", "123"), Enter(F, "txt消费金额", "100"), Click(F, "btn消费"), (Func<bool>)App.CloseMessage,
				// 1000 is more than the 900 left: paid 100 in cash and 900 by card in Form会员现金消费
				Enter(F, "txt刷卡", Card), Enter(F, "txtpassword", "123"), Enter(F, "txt消费金额", "1000"), Click(F, "btn消费"), Answer("OkClick"),
				Enter(C, "txt消费金额", "1000"), Enter(C, "txt现金支付", "100"), Enter(C, "txt卡支付", "900"), Click(C, "btn消费"), (Func<bool>)App.CloseMessage,
				Quit(C)));
			Assert.Equal(new[] { "该卡新的余额是人民币900.0000元！请继续下一笔消费！", "消费金额不能超过卡内金额！是否由现金消费？", "该卡新的余额是人民币0.0000元！请继续下一笔消费！" }, App.Messages);
			Assert.Equal(0m, Balance(Card));
			// 1100 = 100 + 1000: the cash part of the second bill also counts as consumption.
			Assert.Equal(1100m, Convert.ToDecimal(Db.Scalar("SELECT 累计消费金额 FROM 会员信息 WHERE 卡号=@p0", Card)));
			// The second bill is recorded as -1000 even though the card paid 900 of it.
			Assert.Equal("消费-100,消费-1000", Ledger(Card));
		}

		[Fact]
		public void WithdrawPrintsThePdfThenTheRawRecord()
		{
			Reset();
			string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			string rawDir = Environment.GetEnvironmentVariable("HY_RAW_PRINTER_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "RawPrinter");
			// The files already present are kept, so the new printout is found with Except.
			var pdfs = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir) : new string[0];
			var raws = Directory.Exists(rawDir) ? Directory.GetFiles(rawDir) : new string[0];
			const string F = "Form储值卡取款";
			// The swipe box is empty again once the withdrawal is finished, and the next swipe
			// waits for that.
			Func<bool> cleared = () => App.Get<TextBox>(App.Open(F), "txt刷卡").Text == "";
			int history = 0;
			try
			{
				// The first withdrawal (200) prints with the POS printer at b and is expected as a
				// PDF. After Pos("a"), the second (50) is expected as a raw text file.
				App.Run(Steps(Open("menu储值卡取款"),
					Enter(F, "txt刷卡", Card), Enter(F, "txtpassword", "123"), Enter(F, "txt取款金额", "200"), Click(F, "btn取款"), (Func<bool>)App.CloseMessage, Answer("OkClick"), cleared,
					(Func<bool>)(() => { Pos("a"); return true; }),
					Enter(F, "txt刷卡", Card), Enter(F, "txtpassword", "123"), Enter(F, "txt取款金额", "50"), Click(F, "btn取款"), (Func<bool>)App.CloseMessage, Answer("OkClick"), cleared,
					Enter(F, "txt刷卡", Card), (Func<bool>)(() => { history = App.Get<DataGrid>(App.Open(F), "dataGrid1").VisibleRowCount; return true; }),
					Quit(F)));
			}
			finally
			{
				// The printer setting is restored even when App.Run throws.
				Pos("b");
			}
			Assert.Equal(750m, Balance(Card));
			Assert.Equal("取款-200,取款-50", Ledger(Card));
			Assert.Equal(2, history); // the next swipe lists both withdrawals
			// Single throws unless exactly one new raw file appeared.
			string raw = File.ReadAllText(Directory.GetFiles(rawDir).Except(raws).Single(), Encoding.UTF8);
			Assert.Contains("储值卡取款单据", raw);
			Assert.Contains("取款金额:50.00", raw);
			Assert.Contains("卡内余额:750.00", raw);
			string pdf = null;
			// Polls up to 150 × 200 ms = 30 s, since the PDF can appear after the run has ended.
			for (int i = 0; i < 150 && pdf == null; i++, Thread.Sleep(200))
				pdf = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir).Except(pdfs).FirstOrDefault() : null;
			Assert.NotNull(pdf);
			Thread.Sleep(500);
			var p = Process.Start(new ProcessStartInfo("pdftotext", "-raw \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 });
			string text = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			// With WenQuanYi, Ghostscript turns some glyphs into Type 3 glyphs without a Unicode map, which ones depending on the
			// figures printed (the Chinese captions, or the digit 1): the text layer holds the figures after each caption, a 1 maybe not
			Assert.Matches(":" + Card.Replace("1", "1?"), text);
			Assert.Contains(":200.00", text);
			// 800 = 1000 − 200, the balance after the first withdrawal.
			Assert.Contains(":800.00", text);
		}

		[Fact]
		public void ARechargeElsewhereAfterTheSwipeIsKeptByTheCardPayments()
		{
			Reset();
			const string F = "Form储值卡消费", W = "Form储值卡取款";
			// Adds 500 straight in the table between the password and the amount, as another till
			// would.
			Func<bool> recharge = () => { Db.Run("UPDATE 会员信息 SET 金额=金额+500 WHERE 卡号=@p0", Card); return true; };
			App.Run(Steps(Open("menu储值卡消费"),
				Enter(F, "txt刷卡", Card), Enter(F, "txtpassword", "123"), recharge, Enter(F, "txt消费金额", "100"), Click(F, "btn消费"), (Func<bool>)App.CloseMessage,
				Click(F, "btnquit"),
				Menu("menu储值卡取款"), Enter(W, "txt刷卡", Card), Enter(W, "txtpassword", "123"), recharge, Enter(W, "txt取款金额", "100"), Click(W, "btn取款"), (Func<bool>)App.CloseMessage, Answer("CancelClick"),
				Quit(W)));
			// 1000 + 500 − 100 = 1400, then + 500 − 100 = 1800: both recharges and both payments
			// are kept, even though the withdrawal's last box is answered with Cancel.
			Assert.Equal(1800m, Balance(Card));
		}

		[Fact]
		public void TransferMovesTheAmountWithBothLedgerRows()
		{
			Reset();
			App.Messages.Clear();
			const string F = "Form会员卡转帐";
			App.Run(Steps(Open("menu会员卡转帐"),
				Enter(F, "txtkh1", Card), Enter(F, "txtkmm", "123"), Enter(F, "txtkh2", Card2), Enter(F, "txtje", "300"), Click(F, "btnzz"), (Func<bool>)App.CloseMessage,
				Quit(F)));
			// 700 = 1000 − 300 and 400 = 100 + 300, with one 转出 row and one 转入 row.
			Assert.Equal("转帐完毕！", App.Messages.Single());
			Assert.Equal(700m, Balance(Card));
			Assert.Equal(400m, Balance(Card2));
			Assert.Equal("转出-300", Ledger(Card));
			Assert.Equal("转入300", Ledger(Card2));
		}

		[Fact]
		public void WrongCardPasswordIsRefusedInEachForm()
		{
			Reset();
			App.Messages.Clear();
			bool amountOpened = false;
			Func<bool>[] wrong(string menu, string form, string swipe, string pass, string next)
			{
				// Opens the module, swipes, types the wrong password 999 and closes the error box.
				// It then notes whether the next box became enabled and leaves through 退出.
				return Steps(Menu(menu),
					Enter(form, swipe, Card), Enter(form, pass, "999"), (Func<bool>)App.CloseMessage,
					(Func<bool>)(() => { amountOpened |= App.Get<TextBox>(App.Open(form), next).Enabled; App.Click(App.Open(form), "btnquit"); return true; }));
			}
			// Only login and main window are taken from Open, since each wrong() opens its own
			// module. Quit's first step passes even though the transfer form is already closed.
			App.Run(Steps(Open("menu储值卡消费").Take(2).ToArray(),
				wrong("menu储值卡消费", "Form储值卡消费", "txt刷卡", "txtpassword", "txt消费金额"),
				wrong("menu储值卡取款", "Form储值卡取款", "txt刷卡", "txtpassword", "txt取款金额"),
				wrong("menu会员卡转帐", "Form会员卡转帐", "txtkh1", "txtkmm", "txtkh2"),
				Quit("Form会员卡转帐")));
			Assert.Equal(Enumerable.Repeat("您输入的密码错误，请重新输入！", 3), App.Messages);
			Assert.False(amountOpened);
		}

		[Fact]
		public void AmountOverTheBalanceIsRefusedInEachForm()
		{
			Reset();
			App.Messages.Clear();
			const string F = "Form储值卡消费", C = "Form会员现金消费", W = "Form储值卡取款", T = "Form会员卡转帐";
			// A 2000 bill on a 1000 balance is answered Cancel (no cash), then OK. In the cash
			// form, the card part of 1500 must be refused. A withdrawal and a transfer of 1000.01
			// must each be refused by one cent.
			App.Run(Steps(Open("menu储值卡消费"),
				// no cash: refused; then the card part of a cash bill over the balance
				Enter(F, "txt刷卡", Card), Enter(F, "txtpassword", "123"), Enter(F, "txt消费金额", "2000"), Click(F, "btn消费"), Answer("CancelClick"),
				Enter(F, "txt消费金额", "2000"), Click(F, "btn消费"), Answer("OkClick"),
				Enter(C, "txt消费金额", "2000"), Enter(C, "txt现金支付", "500"), Enter(C, "txt卡支付", "1500"), Click(C, "btn消费"), (Func<bool>)App.CloseMessage,
				Click(C, "btnquit"),
				Menu("menu储值卡取款"), Enter(W, "txt刷卡", Card), Enter(W, "txtpassword", "123"), Enter(W, "txt取款金额", "1000.01"), Click(W, "btn取款"), (Func<bool>)App.CloseMessage,
				Click(W, "btnquit"),
				Menu("menu会员卡转帐"), Enter(T, "txtkh1", Card), Enter(T, "txtkmm", "123"), Enter(T, "txtkh2", Card2), Enter(T, "txtje", "1000.01"), Click(T, "btnzz"), (Func<bool>)App.CloseMessage,
				Quit(T)));
			Assert.Equal(new[] { "消费金额不能超过卡内金额！是否由现金消费？", "消费金额不能超过卡内金额！是否由现金消费？", "卡支付金额不能超过卡内金额！", "卡内金额不足,超过取款金额！", "转帐金额大于卡内金额！" }, App.Messages);
			// No refused step may change a balance or write a ledger row.
			Assert.Equal(1000m, Balance(Card));
			Assert.Equal(100m, Balance(Card2));
			Assert.Equal("", Ledger(Card) + Ledger(Card2));
		}

		[Fact]
		public void AFailedTransferLeavesBothBalancesAsTheyWere()
		{
			Reset();
			// the second card's update fails inside the transfer's transaction, after the first card's rows are written
			Db.Run("DROP TRIGGER IF EXISTS 转入失败");
			// The trigger fires only for Card2's row, so Card's update inside the transfer has
			// already run when it fails.
			Db.Run("CREATE TRIGGER 转入失败 BEFORE UPDATE ON 会员信息 FOR EACH ROW BEGIN IF NEW.卡号='" + Card2 + "' THEN SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT='转入失败'; END IF; END");
			const string F = "Form会员卡转帐", Log = "SELECT COUNT(*) FROM 系统日志 WHERE 系统日志 LIKE '会员卡转帐%'";
			// The log count is taken before the run, so only this run's 会员卡转帐 entry is compared.
			long logs = Convert.ToInt64(Db.Scalar(Log));
			try
			{
				App.Run(Steps(Open("menu会员卡转帐"),
					Enter(F, "txtkh1", Card), Enter(F, "txtkmm", "123"), Enter(F, "txtkh2", Card2), Enter(F, "txtje", "300"), Click(F, "btnzz"),
					Quit(F)));
			}
			finally
			{
				Db.Run("DROP TRIGGER IF EXISTS 转入失败");
			}
			Assert.Equal(logs + 1, Convert.ToInt64(Db.Scalar(Log)));  // the transfer ran and was rolled back
			// Card is back at 1000 and Card2 at 100 with no ledger rows, so Card's update and its
			// ledger row were undone along with Card2's.
			Assert.Equal(1000m, Balance(Card));
			Assert.Equal(100m, Balance(Card2));
			Assert.Equal("", Ledger(Card) + Ledger(Card2));
		}
	}
}
