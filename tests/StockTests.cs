extern alias sysdata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using DataTable = sysdata::System.Data.DataTable;

namespace 会员管理系统.Tests
{
	/// <summary>
	/// The stock slips, through the forms the main window's 库存 menu opens: purchase (Form进货), return to the
	/// supplier (Form退货), department requisition and return (Form部门领取, Form部门退还, browsed in Form部门退还信息浏览) and
	/// consumables (Form易耗品领用), each with Form商品选择 for its lines and its slip report. Goods S01 洗发水, S02 护发素.
	/// </summary>
	public class StockTests
	{
		/// <summary>A slip form: its menu item, header box and value, confirm button, tables, and how confirming moves 数量 and 美发部.</summary>
		class Kind
		{
			public string Menu, Form, Box, Value, Confirm, Table, Flag, Lines, Done;
			public int Stock, Dept;
		}

		static readonly Dictionary<string, Kind> Kinds = new Dictionary<string, Kind> {
			{ "进货", new Kind { Menu = "menu进货", Form = "Form进货", Box = "txt供货单位", Value = "供货商甲", Confirm = "btnruku", Table = "进货", Flag = "是否入库", Lines = "进货明细", Done = "该单据已经入库！", Stock = 1 } },
			{ "退货", new Kind { Menu = "menu退货", Form = "Form退货", Box = "txt退货单位", Value = "供货商甲", Confirm = "btnchuku", Table = "退货", Flag = "是否出库", Lines = "退货明细", Done = "该单据已经出库！", Stock = -1 } },
			{ "领取", new Kind { Menu = "menu部门领取", Form = "Form部门领取", Box = "comboBox1", Value = "美发部", Confirm = "btnshx", Table = "领取", Flag = "是否生效", Lines = "领取明细", Done = "该单据已经生效！", Stock = -1, Dept = 1 } },
			{ "退还", new Kind { Menu = "menu部门退还", Form = "Form部门退还", Box = "comboBox1", Value = "美发部", Confirm = "btnshx", Table = "退还", Flag = "是否生效", Lines = "退还明细", Done = "该单据已经生效！", Stock = 1, Dept = -1 } },
			{ "易耗品", new Kind { Menu = "menu易耗品领用", Form = "Form易耗品领用", Box = "txt领用人", Value = "张三", Confirm = "btnshx", Table = "易耗品", Flag = "是否生效", Lines = "易耗品明细", Done = "该单据已经生效！", Stock = -1 } },
		};

		static Form f;
		static string reportText;
		static DataTable reportLines;

		/// <summary>Empties the slip tables and puts S01/S02 in stock with these quantities (美发部 holds dept of S01).</summary>
		static void Reset(decimal s01, decimal s02, decimal dept)
		{
			foreach (var t in new[] { "进货", "进货明细", "退货", "退货明细", "领取", "领取明细", "退还", "退还明细", "易耗品", "易耗品明细" })
				Db.Run("DELETE FROM " + t);
			Db.Run("DELETE FROM 数量商品 WHERE 商品编号 IN ('S01','S02')");
			Db.Run("INSERT INTO 数量商品(商品编号,商品类别,商品名称,规格,计量单位,零售价,商品分类,是否库存,数量,美发部) VALUES " +
				"('S01','洗护用品','洗发水','500ml','瓶',30,'数量商品','是',@p0,@p2),('S02','洗护用品','护发素','400ml','瓶',40,'数量商品','是',@p1,0)", s01, s02, dept);
		}

		static decimal Stock(string code, string column = "数量")
		{
			return Convert.ToDecimal(Db.Scalar("SELECT " + column + " FROM 数量商品 WHERE 商品编号=@p0", code));
		}

		/// <summary>Logs in, opens the form through the main window's menu item, runs the steps and ends the program.</summary>
		static void Run(Kind k, params Func<bool>[] steps)
		{
			App.Messages.Clear();
			App.Run(new Func<bool>[] {
				App.LogIn("123"),
				App.MainWindow,
				App.Menu(k.Menu),
				() => (f = App.Open(k.Form)) != null,
			}.Concat(steps).Concat(new Func<bool>[] {
				// ends the dialogs' ShowDialog (without a window manager Mono may ignore Close while it still counts a closed dialog active)
				App.Do(() => { foreach (var o in Application.OpenForms.Cast<Form>().Where(o => o.Visible && o.Name != "Form主界面").ToList()) o.DialogResult = DialogResult.Cancel; }),
				App.Do(() => { var m = App.Open("Form主界面"); App.Post(m, m.Close); }),
				App.Exit(0),
			}).ToArray());
		}

		static Func<bool> Click(string button)
		{
			return App.Do(() => App.Click(f, button));
		}

		/// <summary>增加, the header box, 保存, and the "added" message.</summary>
		static Func<bool>[] NewSlip(Kind k)
		{
			return new Func<bool>[] {
				Click("btnadd"),
				App.Do(() => {
					var box = App.Get<Control>(f, k.Box);
					var c = box as ComboBox;
					if (c != null) { c.SelectedIndex = -1; c.SelectedItem = k.Value; } else box.Text = k.Value;
					App.Click(f, "btnsave");
				}),
				App.Ok,
			};
		}

		/// <summary>Double-clicks the product in the open Form商品选择.</summary>
		static Func<bool> Pick(string code)
		{
			return () =>
			{
				var p = App.Open("Form商品选择");
				if (p == null) return false;
				var lv = App.Get<ListView>(p, "listView1");
				lv.Items.Cast<ListViewItem>().First(i => i.Text == code).Selected = true;
				App.Post(lv, () => App.Call(lv, "OnDoubleClick", EventArgs.Empty));
				return true;
			};
		}

		/// <summary>A slip line: 增加, the product picked in Form商品选择, price and quantity, 保存.</summary>
		static Func<bool>[] Line(string code, string price, string qty)
		{
			return new Func<bool>[] {
				Click("btnadd1"), Pick(code),
				() => {
					if (App.Open("Form商品选择") != null || !App.Get<Button>(f, "btnsave1").Enabled) return false;
					App.Get<TextBox>(f, "txt单价").Text = price;
					App.Get<TextBox>(f, "txt数量").Text = qty;
					App.Click(f, "btnsave1");
					return true;
				},
			};
		}

		/// <summary>The slip's confirm button and OK to its question.</summary>
		static Func<bool>[] Confirm(Kind k)
		{
			return new Func<bool>[] { Click(k.Confirm), App.Ok };
		}

		/// <summary>打印, then notes the report's header texts and lines and closes it.</summary>
		static Func<bool>[] Print(string report)
		{
			return new Func<bool>[] {
				Click("btnprint"),
				() => {
					var r = App.Open(report);
					if (r == null) return false;
					var v = App.Get<Control>(r, "crystalReportViewer1");
					reportText = v.Controls.OfType<Label>().Single().Text;
					reportLines = (DataTable)v.Controls.OfType<DataGrid>().Single().DataSource;
					r.Close();
					return true;
				},
			};
		}

		static Func<bool>[] Steps(params Func<bool>[][] parts)
		{
			return parts.SelectMany(p => p).ToArray();
		}

		static string Slip(Kind k)
		{
			return (string)Db.Scalar("SELECT 单据编号 FROM " + k.Table + " ORDER BY 单据编号 DESC LIMIT 1");
		}

		static void AssertReport(Kind k, string code, decimal qty)
		{
			Assert.Contains("单据编号：" + Slip(k), reportText);
			Assert.Contains(k.Flag + "：是", reportText);
			Assert.Equal(1, reportLines.Rows.Count);
			Assert.Equal(code, reportLines.Rows[0]["商品编号"]);
			Assert.Equal(qty, Convert.ToDecimal(reportLines.Rows[0]["数量"]));
		}

		[Fact]
		public void PurchaseOfTwoGoodsRaisesStockAndSetsCostPrice()
		{
			var k = Kinds["进货"];
			Reset(0, 5, 0);
			Db.Run("UPDATE 数量商品 SET 成本价=16 WHERE 商品编号='S02'");
			Run(k, Steps(NewSlip(k), Line("S01", "10", "20"), Line("S02", "20", "10"), Confirm(k)));
			Assert.Equal(new[] { "新进货单据添加成功！", "确实要入库吗？" }, App.Messages);
			Assert.Equal(20m, Stock("S01"));
			Assert.Equal(15m, Stock("S02"));
			Assert.Equal(10m, Stock("S01", "成本价"));
			Assert.Equal(20m, Stock("S02", "成本价"));    // from the posted purchase lines only: 200/10
			Assert.Equal("是", Db.Scalar("SELECT 是否入库 FROM 进货"));
			Assert.Equal(400m, Convert.ToDecimal(Db.Scalar("SELECT 合计金额 FROM 进货")));
			Assert.Equal(2, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM 进货明细 WHERE 是否入库='是'")));
		}

		/// <summary>20 bought at 10 are on stock; returning all of them leaves no stock and a cost price of 0.</summary>
		[Theory]
		[InlineData("5", 15, 9.3333)]    // (200-60)/(20-5)
		[InlineData("20", 0, 0)]
		public void ReturnToSupplierLowersStockAndPrints(string qty, decimal stock, decimal cost)
		{
			var k = Kinds["退货"];
			Reset(20, 0, 0);
			Db.Run("INSERT INTO 进货(单据编号,进货日期,供货单位,合计金额,制单人,是否入库) VALUES ('JH000000000001',NOW(),'供货商甲',200,'管理员','是')");
			Db.Run("INSERT INTO 进货明细(单据编号,商品编号,商品名称,单价,数量,金额,是否入库) VALUES ('JH000000000001','S01','洗发水',10,20,200,'是')");
			Run(k, Steps(NewSlip(k), Line("S01", "12", qty), Confirm(k), Print("Form报表退货单据")));
			Assert.Equal(stock, Stock("S01"));
			Assert.Equal(cost, Stock("S01", "成本价"));
			Assert.Equal("是", Db.Scalar("SELECT 是否出库 FROM 退货"));
			AssertReport(k, "S01", Convert.ToDecimal(qty));
			Assert.Contains("退货单位：供货商甲", reportText);
			Assert.Contains("合计金额：" + 12 * Convert.ToDecimal(qty), reportText);
		}

		[Fact]
		public void RequisitionMovesStockToTheDepartmentAndPrints()
		{
			var k = Kinds["领取"];
			Reset(20, 0, 0);
			Run(k, Steps(NewSlip(k), Line("S01", "10", "4"), Confirm(k), Print("Form报表领取单据")));
			Assert.Equal(16m, Stock("S01"));
			Assert.Equal(4m, Stock("S01", "美发部"));
			AssertReport(k, "S01", 4);
			Assert.Contains("领取部门：美发部", reportText);
		}

		[Fact]
		public void DepartmentReturnMovesStockBackPrintsAndIsBrowsedAndCancelled()
		{
			var k = Kinds["退还"];
			Reset(16, 0, 4);
			decimal stock = 0, dept = 0;
			string browsed = null;
			Form b = null;
			Run(k, Steps(NewSlip(k), Line("S01", "10", "1"), Confirm(k), Print("Form报表退还单据"), new Func<bool>[] {
				App.Do(() => { stock = Stock("S01"); dept = Stock("S01", "美发部"); App.Click(f, "btnquit"); }),
				App.Menu("menu部门退还信息浏览"),
				() => (b = App.Open("Form部门退还信息浏览")) != null,
				App.Do(() => {
					var lv = App.Get<ListView>(b, "listView1");
					lv.Items[0].Selected = true;
					App.Call(lv, "OnClick", EventArgs.Empty);
					browsed = lv.Items[0].SubItems[5].Text + "/" + App.Get<ListView>(b, "listView2").Items.Count;
					App.Click(b, "btncancel");
				}),
				App.Ok,
				App.Do(() => App.Click(b, "btncancel")),    // the slip is no longer in effect
				App.Ok,
			}));
			Assert.Equal(17m, stock);
			Assert.Equal(3m, dept);
			AssertReport(k, "S01", 1);
			Assert.Contains("退还部门：美发部", reportText);
			Assert.Equal("是/1", browsed);    // in effect, one line
			Assert.Equal(new[] { "新退还单据添加成功！", "确实单据生效吗？", "你的确要将退还单据" + Slip(k) + "取消吗？", "该单据没有生效！" }, App.Messages);
			Assert.Equal(16m, Stock("S01"));
			Assert.Equal(4m, Stock("S01", "美发部"));
			Assert.Equal("否", Db.Scalar("SELECT 是否生效 FROM 退还"));
		}

		[Fact]
		public void ConsumablesSlipLowersStockAndPrints()
		{
			var k = Kinds["易耗品"];
			Reset(0, 10, 0);
			Run(k, Steps(NewSlip(k), Line("S02", "20", "2"), Confirm(k), Print("Form报表易耗品单据")));
			Assert.Equal(8m, Stock("S02"));
			AssertReport(k, "S02", 2);
			Assert.Contains("领用人：张三", reportText);
			Assert.Equal("400ml", reportLines.Rows[0]["规格"]);
		}

		/// <summary>On a slip holding S01, the picker refuses S01 again, and a line whose quantity is not above 0 is refused.</summary>
		[Theory]
		[InlineData("进货")]
		[InlineData("退货")]
		[InlineData("领取")]
		[InlineData("退还")]
		[InlineData("易耗品")]
		public void PickerRefusesAProductAlreadyOnTheSlipAndTheFormAQuantityNotAboveZero(string kind)
		{
			var k = Kinds[kind];
			Reset(20, 20, 4);
			Run(k, Steps(NewSlip(k), Line("S01", "10", "1"), new Func<bool>[] {
				Click("btnadd1"), Pick("S01"), App.Ok,
				App.Do(() => App.Click(App.Open("Form商品选择"), "btncancel")),
				() => App.Open("Form商品选择") == null,
			}, Line("S02", "10", "0"), new Func<bool>[] { App.Ok, App.Do(() => { App.Get<TextBox>(f, "txt数量").Text = "-1"; App.Click(f, "btnsave1"); }), App.Ok }));
			Assert.Equal(new[] { "该商品在此单据中已存在！", "商品数量输入不合法！", "商品数量输入不合法！" }, App.Messages.Skip(1));
			Assert.Equal("S01", Db.Scalar("SELECT GROUP_CONCAT(商品编号) FROM " + k.Lines));
		}

		/// <summary>Slips A and B each hold a line; B is confirmed, then confirm is clicked again: stock moves once, A stays unconfirmed.</summary>
		[Theory]
		[InlineData("进货")]
		[InlineData("退货")]
		[InlineData("领取")]
		[InlineData("退还")]
		[InlineData("易耗品")]
		public void ConfirmingASlipMovesStockOnce(string kind)
		{
			var k = Kinds[kind];
			Reset(20, 20, 4);
			Run(k, Steps(NewSlip(k), Line("S02", "10", "1"), NewSlip(k), Line("S01", "10", "3"), Confirm(k), new Func<bool>[] { Click(k.Confirm), App.Ok }));
			Assert.Equal(k.Done, App.Messages.Last());
			Assert.Equal(20m + 3 * k.Stock, Stock("S01"));
			Assert.Equal(4m + 3 * k.Dept, Stock("S01", "美发部"));
			Assert.Equal(20m, Stock("S02"));
			Assert.Equal("否,是", Db.Scalar("SELECT GROUP_CONCAT(" + k.Flag + " ORDER BY 单据编号) FROM " + k.Table));
		}

		/// <summary>
		/// The form reopened, 增加 then 放弃 shows the saved slip, not clicked in the list: confirming it moves its own
		/// line and locks its line buttons, and its report lists that line.
		/// </summary>
		[Theory]
		[InlineData("退货", "Form报表退货单据")]
		[InlineData("领取", "Form报表领取单据")]
		[InlineData("退还", "Form报表退还单据")]
		[InlineData("易耗品", "Form报表易耗品单据")]
		public void TheSlipShownAfterACancelledAddIsConfirmedAndPrintedWithItsLine(string kind, string report)
		{
			var k = Kinds[kind];
			Reset(20, 20, 4);
			bool locked = false;
			Run(k, Steps(NewSlip(k), Line("S01", "10", "3"), new Func<bool>[] {
				Click("btnquit"),
				App.Menu(k.Menu),
				() => (f = App.Open(k.Form)) != null,
				Click("btnadd"), Click("btncancel"),
			}, Confirm(k), new Func<bool>[] {
				App.Do(() => locked = new[] { "btnadd1", "btnmod1", "btndel1" }.All(b => !App.Get<Button>(f, b).Enabled)),
			}, Print(report)));
			Assert.Equal(20m + 3 * k.Stock, Stock("S01"));
			Assert.Equal(4m + 3 * k.Dept, Stock("S01", "美发部"));
			Assert.True(locked);
			AssertReport(k, "S01", 3);
		}

		/// <summary>A department typed into 部门退还's list, which no stock column matches, is not taken.</summary>
		[Fact]
		public void DepartmentReturnTakesOnlyAListedDepartment()
		{
			var k = Kinds["退还"];
			Reset(20, 20, 4);
			Run(k, Click("btnadd"), App.Do(() => { App.Get<ComboBox>(f, "comboBox1").Text = "财务部"; App.Click(f, "btnsave"); }), App.Ok);
			Assert.Equal(new[] { "请选择部门！" }, App.Messages);
			Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM 退还")));
		}
	}
}
