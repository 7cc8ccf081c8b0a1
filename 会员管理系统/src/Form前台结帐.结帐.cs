/*
 * Settles one front-desk station (qtbh) when btnend is clicked. It checks the tendered amounts,
 * then on one open connection updates member points and card level, stored-value balances,
 * account-customer records, stock, per-row prices, commissions and count-card use. It then stamps
 * the station's 营业 rows as 已结, copies them into 历史营业, deletes them and sets the station's 前台信息 row
 * back to 未使用. The order matters: the pricing loop rereads 会员信息 after the card level is written,
 * the count-card step rereads 营业 after prices are set, and the copy follows the final stamp.
 * Afterwards it reads print settings and either writes a raw receipt (and an optional technician
 * slip) through PrintDirect or shows Form报表结帐, then logs the checkout.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace 会员管理系统
{
	public partial class Form前台结帐 : System.Windows.Forms.Form
	{
		#region btneout
		/// <summary>
		/// Each payment box textBox4 to textBox10 is parsed with Convert.ToDecimal before any
		/// check, so an empty or non-numeric entry throws FormatException before anything is
		/// written; textBox3 and textBox11 are parsed in the checks that follow.
		/// </summary>
		private void btnend_Click(object sender, System.EventArgs e)
		{
			decimal dprs11=0; //付款金额

			// The tender is the sum of the seven boxes, in the same order as the 现金收款, 卡收款, 记帐消费,
			// 经理签单, 现金券, 信用卡 and 其它方式 columns written at settlement.
			dprs11=System.Convert.ToDecimal(textBox4.Text)+System.Convert.ToDecimal(textBox5.Text)+
				   System.Convert.ToDecimal(textBox6.Text)+System.Convert.ToDecimal(textBox7.Text)+
				   System.Convert.ToDecimal(textBox8.Text)+System.Convert.ToDecimal(textBox9.Text)+
				   System.Convert.ToDecimal(textBox10.Text);

			// Two checks run in order: the tender must cover textBox3, and the tender minus the
			// change in textBox11 must equal textBox3 exactly. Example: textBox3 95, cash 100,
			// change 5 passes (100 ≥ 95, 100 − 5 = 95), while change 4 fails the second check.
			if(dprs11<System.Convert.ToDecimal(textBox3.Text))
				MessageBox.Show("付款金额少于应付金额！","信息提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else if(dprs11-System.Convert.ToDecimal(textBox11.Text)!=System.Convert.ToDecimal(textBox3.Text))
				MessageBox.Show ("应付金额不等于付款金额加找零金额！","信息提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			else
			{
				// The button is disabled once the checks pass, so the checkout cannot start twice;
				// a refused payment leaves it enabled.
				btnend.Enabled=false;
				// cmd is reused for several statements below, and its parameter list is cleared
				// before each new set. conn stays open from here until after the 前台信息 update.
				SqlCommand cmd=conn.CreateCommand();
				conn.Open();
		
				//如果是会员 则计算该会员月累计消费			
				if(checkBox2.Checked)
				{
					// 会员信息 is reloaded into da1 so the spend and points are read fresh, not from
					// an earlier fill.
					da1.Clear();//累计金额清零
					adapter1.Fill(da1,"会员信息");

					decimal yljxf=0;//月累计消费
					int grade=0;//会员级数
					DataTable tabel=da1.Tables["会员信息"];
					
					//设置会员查询索引
					tabel.PrimaryKey=new DataColumn[]{tabel.Columns["卡号"]};
					// textBox12 must hold a card number present in 会员信息; otherwise Find returns
					// null and the indexer on the next line throws.
					DataRow drs=tabel.Rows.Find(textBox12.Text);		
					yljxf=System.Convert.ToDecimal(drs["累计消费金额"]);
					grade=System.Convert.ToInt32(drs["点数"]);
					string kjgrs=drs["卡类型"].ToString();
					int jfsds=0;//实际积分数
					// The points earned depend on jfcs. 不记分 gives 0 and 按次数记分 gives the fixed
					// csjfcs per checkout. 按金额记分 divides the amount due by jejfcs, which must be
					// nonzero, and the int cast truncates the result (due 250, jejfcs 100 gives
					// 2). Any other jfcs value earns 0.
					if(jfcs=="不记分")
						jfsds=0;
					else if(jfcs=="按次数记分")
						jfsds=csjfcs;
					else if(jfcs=="按金额记分")
						jfsds=(int)(Convert.ToDecimal(textBox3.Text)/jejfcs);
					// Both running totals grow by this checkout: the spend by textBox3 and the
					// points by the amount just earned.
					yljxf+=System.Convert.ToDecimal(textBox3.Text);
					grade+=jfsds;
				      
					// da3 must already hold 会员卡级 here, since this method refills it only later, in
					// the pricing step. The loop keeps the last row in table order whose 卡级积分 is
					// positive and no greater than the new points, so it finds the highest level
					// only if the rows ascend. Example: thresholds 100, 500, 1000 with 600 points
					// give the 500 level; if no row qualifies, the card keeps its 卡类型.
					DataTable tbls=da3.Tables["会员卡级"];
					//计算用户会员级 并返回
					foreach(DataRow dr in tbls.Rows)
					{
						if(System.Convert.ToInt32(dr["卡级积分"])>0&&System.Convert.ToInt32(dr["卡级积分"])<=grade)
							kjgrs=dr["会员卡级"].ToString();
					}					

			
					// The new spend and points go into the SQL text directly; only 卡类型 and 卡号 are
					// passed as parameters.
					string sql0=" UPDATE 会员信息 SET ";
					sql0+="累计消费金额='"+yljxf+"', 点数='"+grade+"', 卡类型=@卡类型 WHERE 卡号=@卡号";
					cmd.CommandText=sql0;
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@卡类型",""+kjgrs);
					cmd.Parameters.AddWithValue("@卡号",""+textBox12.Text);
					cmd.ExecuteNonQuery();
				}


                //改变会员信息
				if(checkBox5.Checked)
				{
					if(hykh1!="")
					{
						SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 会员信息 SET 金额=金额-@金额 WHERE 卡号=@卡号";
						cm.Parameters.Add(new SqlParameter("@金额",System.Data.SqlDbType.Decimal,9,"金额"));
						cm.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
						// kzfje1 must convert to a decimal; for example "30" lowers the card's 金额
						// by 30.
						cm.Parameters[0].Value=System.Convert.ToDecimal(kzfje1);
						cm.Parameters[1].Value=hykh1;
						cm.ExecuteNonQuery();

					    //将消费记录到会员支存表中
					
						DataTable tab=da1.Tables["会员信息"];
						tab.PrimaryKey=new DataColumn[]{tab.Columns["卡号"]};
						DataRow rs=tab.Rows.Find(hykh1);
						hym1=rs["会员名"].ToString();
						// The INSERT reuses cm, so its @卡号 is the parameter added for the UPDATE
						// and still holds hykh1, while @金额 stays on the command unused. The amount
						// is written negated (kzfje1 30 gives '-30'). 0.00 is a double that
						// concatenates as '0' for 赠送金额.
						string sql1="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@卡号, @会员名, '";
						sql1=sql1+DateTime.Now.Date+"','";
						sql1=sql1+(-System.Convert.ToDecimal(kzfje1))+"','";
						sql1+="消费',@操作人,'";
                        sql1=sql1+0.00+"') ";
						cm.Parameters.AddWithValue("@会员名",""+hym1);
						cm.Parameters.AddWithValue("@操作人",""+ID);
						cm.CommandText=sql1;
						cm.ExecuteNonQuery();
					}
					// These are the same steps for hykh2 and kzfje2, with the INSERT again taking
					// @卡号 from the UPDATE's parameter.
					if(hykh2!="")
					{
						SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 会员信息 SET 金额=金额-@金额 WHERE 卡号=@卡号";
						cm.Parameters.Add(new SqlParameter("@金额",System.Data.SqlDbType.Decimal,9,"金额"));
						cm.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
						cm.Parameters[0].Value=System.Convert.ToDecimal(kzfje2);
						cm.Parameters[1].Value=hykh2;
						cm.ExecuteNonQuery();

					    //将消费记录到会员支存表中
					
						DataTable tab=da1.Tables["会员信息"];
						tab.PrimaryKey=new DataColumn[]{tab.Columns["卡号"]};
						DataRow rs=tab.Rows.Find(hykh2);
						hym2=rs["会员名"].ToString();
						string sql1="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@卡号, @会员名, '";
						sql1=sql1+DateTime.Now.Date+"','";
						sql1=sql1+(-System.Convert.ToDecimal(kzfje2))+"','";
						sql1+="消费',@操作人,'";
                        sql1=sql1+0.00+"') ";
						cm.Parameters.AddWithValue("@会员名",""+hym2);
						cm.Parameters.AddWithValue("@操作人",""+ID);
						cm.CommandText=sql1;
						cm.ExecuteNonQuery();
					}

					// These are the same steps for the third card pair.
					if(hykh3!="")
					{
						SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 会员信息 SET 金额=金额-@金额 WHERE 卡号=@卡号";
						cm.Parameters.Add(new SqlParameter("@金额",System.Data.SqlDbType.Decimal,9,"金额"));
						cm.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
						cm.Parameters[0].Value=System.Convert.ToDecimal(kzfje3);
						cm.Parameters[1].Value=hykh3;
						cm.ExecuteNonQuery();

						//将消费记录到会员支存表中
					
						DataTable tab=da1.Tables["会员信息"];
						tab.PrimaryKey=new DataColumn[]{tab.Columns["卡号"]};
						DataRow rs=tab.Rows.Find(hykh3);
						hym3=rs["会员名"].ToString();
						string sql1="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@卡号, @会员名, '";
						sql1=sql1+DateTime.Now.Date+"','";
						sql1=sql1+(-System.Convert.ToDecimal(kzfje3))+"','";
						sql1+="消费',@操作人,'";
                        sql1=sql1+0.00+"') ";
						cm.Parameters.AddWithValue("@会员名",""+hym3);
						cm.Parameters.AddWithValue("@操作人",""+ID);
						cm.CommandText=sql1;
						cm.ExecuteNonQuery();
					}
					// These are the same steps for the fourth card pair.
					if(hykh4!="")
					{
						SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 会员信息 SET 金额=金额-@金额 WHERE 卡号=@卡号";
						cm.Parameters.Add(new SqlParameter("@金额",System.Data.SqlDbType.Decimal,9,"金额"));
						cm.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
						cm.Parameters[0].Value=System.Convert.ToDecimal(kzfje4);
						cm.Parameters[1].Value=hykh4;
						cm.ExecuteNonQuery();

						//将消费记录到会员支存表中
					
						DataTable tab=da1.Tables["会员信息"];
						tab.PrimaryKey=new DataColumn[]{tab.Columns["卡号"]};
						DataRow rs=tab.Rows.Find(hykh4);
						hym4=rs["会员名"].ToString();
						string sql1="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@卡号, @会员名, '";
						sql1=sql1+DateTime.Now.Date+"','";
						sql1=sql1+(-System.Convert.ToDecimal(kzfje4))+"','";
						sql1+="消费',@操作人,'";
                        sql1=sql1+0.00+"') ";
						cm.Parameters.AddWithValue("@会员名",""+hym4);
						cm.Parameters.AddWithValue("@操作人",""+ID);
						cm.CommandText=sql1;
						cm.ExecuteNonQuery();
					}
					// These are the same steps for the fifth card pair.
					if(hykh5!="")
					{
						SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 会员信息 SET 金额=金额-@金额 WHERE 卡号=@卡号";
						cm.Parameters.Add(new SqlParameter("@金额",System.Data.SqlDbType.Decimal,9,"金额"));
						cm.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
						cm.Parameters[0].Value=System.Convert.ToDecimal(kzfje5);
						cm.Parameters[1].Value=hykh5;
						cm.ExecuteNonQuery();

						//将消费记录到会员支存表中
					
						DataTable tab=da1.Tables["会员信息"];
						tab.PrimaryKey=new DataColumn[]{tab.Columns["卡号"]};
						DataRow rs=tab.Rows.Find(hykh5);
						hym5=rs["会员名"].ToString();
						string sql1="INSERT INTO 会员支存(卡号,会员名,操作日期,支存金额,注释,操作人,赠送金额) VALUES (@卡号, @会员名, '";
						sql1=sql1+DateTime.Now.Date+"','";
						sql1=sql1+(-System.Convert.ToDecimal(kzfje5))+"','";
						sql1+="消费',@操作人,'";
                        sql1=sql1+0.00+"') ";
						cm.Parameters.AddWithValue("@会员名",""+hym5);
						cm.Parameters.AddWithValue("@操作人",""+ID);
						cm.CommandText=sql1;
						cm.ExecuteNonQuery();
					}
				}

			
				// For an account customer, every 营业 row of station qtbh is tagged with customer
				// jzkhbh, and an unsettled (是否结算 否) 客户明细 entry is added under bill number lsh.
				if(checkBox6.Checked)//记账客户消费
				{
					//将相关信息存入客户结算总数据
					string sql2="UPDATE 营业 SET ";
					sql2+=" 客户编号=@客户编号 WHERE 前台编号=@前台编号";
					//营业部门应付帐总记录
					string sql3="INSERT INTO 客户明细(客户编号,客户名称,单据编号,开始时间,金额,是否结算) VALUES (@客户编号, @客户名称, @单据编号,'";
					sql3=sql3+DateTime.Now.Date+"','";
					// The entry's amount is the 记帐消费 box textBox6, not the total due.
					sql3=sql3+System.Convert.ToDecimal(textBox6.Text)+"','";
					sql3+="否') ";

					// Both statements run with the same four parameters, and each uses only the
					// ones it names.
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@客户编号",""+jzkhbh);
					cmd.Parameters.AddWithValue("@前台编号",""+qtbh);
					cmd.Parameters.AddWithValue("@客户名称",""+jzkhmc);
					cmd.Parameters.AddWithValue("@单据编号",""+lsh);
					cmd.CommandText=sql2;
					cmd.ExecuteNonQuery();
					cmd.CommandText=sql3;
					cmd.ExecuteNonQuery();
				}

				//更改库存数量：商品数量减
				SqlCommand cm1=conn.CreateCommand();
				// cm1 and cm2 are built once and re-executed per row with new values. cm1 lowers
				// 数量 when the department bmmc is 总仓库; cm2 lowers the column named after the
				// department instead.
				cm1.CommandText="UPDATE 数量商品 SET 数量=数量-@数量 WHERE 商品编号=@商品编号";
				cm1.Parameters.Add(new SqlParameter("@数量",System.Data.SqlDbType.Decimal,9,"数量"));
				cm1.Parameters.Add(new SqlParameter("@商品编号",System.Data.SqlDbType.VarChar,10,"商品编号"));
				
				SqlCommand cm2=conn.CreateCommand();
				// The department name becomes a bracketed column name with any ] doubled, so a
				// name like A]B yields [A]]B].
				string lm="["+(""+bmmc).Replace("]","]]")+"]";
				cm2.CommandText="UPDATE 数量商品 SET "+lm+"="+lm+"-@数量1 WHERE 商品编号=@商品编号1";
				cm2.Parameters.Add(new SqlParameter("@数量1",System.Data.SqlDbType.Decimal,9,"数量"));
				cm2.Parameters.Add(new SqlParameter("@商品编号1",System.Data.SqlDbType.VarChar,10,"商品编号"));
				
				//获得所有的消费商品
				adapter4.SelectCommand.Parameters[0].Value=qtbh;
				da4.Clear();
				adapter4.Fill(da4,"营业");
				DataTable table=da4.Tables["营业"];		
				foreach(DataRow dr in table.Rows)//获得所有的消费商品		
				{
					if(bmmc=="总仓库")
					{
						cm1.Parameters[0].Value=System.Convert.ToDecimal(dr["数量"]);
						cm1.Parameters[1].Value=dr["商品编号"].ToString();
						cm1.ExecuteNonQuery();
					}
					else
					{
						cm2.Parameters[0].Value=System.Convert.ToDecimal(dr["数量"]);
						cm2.Parameters[1].Value=dr["商品编号"].ToString();
						cm2.ExecuteNonQuery();
					}
				}
				
				//计算会员和会员价
				string dengji="";//会员等级
				string hykzk="";//会员卡折扣方式
				int hycd=0;//会员折扣数
				// 会员卡级 is reloaded into da3 and 营业 into da4, so the loop sees the levels and rows
				// as they stand after the stock step.
				da3.Clear();
				this.adapter3.Fill(this.da3,"会员卡级");
				adapter4.SelectCommand.Parameters[0].Value=qtbh;
				da4.Clear();
				adapter4.Fill(da4,"营业");
				DataTable tb=da4.Tables["营业"];		
				foreach(DataRow dr in tb.Rows)//获得所有的消费商品
				{
					//获取会员卡数据
					da1.Clear();
					// da1 is cleared and refilled with 会员信息 on every row, because commission modes
					// c and d below clear da1 to load 数量商品. The refill also picks up the 卡类型
					// written by the member step.
					adapter1.Fill(da1,"会员信息");
					if(checkBox2.Checked)
					{
						// hykzk is the row's 折扣 flag; an item marked 否 takes no member discount.
						hykzk=dr["折扣"].ToString();
						DataTable hyxxq=da1.Tables["会员信息"];
						//设置会员查询索引
						hyxxq.PrimaryKey=new DataColumn[]{hyxxq.Columns["卡号"]};
						DataRow hyxxqdr=hyxxq.Rows.Find(textBox12.Text);		
						dengji=hyxxqdr["卡类型"].ToString();
						//判断会员卡级并计算会员价
						DataTable tbb=da3.Tables["会员卡级"];
						//设置会员级另折扣查询索
						tbb.PrimaryKey=new DataColumn[]{tbb.Columns["会员卡级"]};
						// The level named by the member's 卡类型 must exist in 会员卡级, or Find returns
						// null.
						DataRow drr=tbb.Rows.Find(dengji);	
						hykjzk=Convert.ToInt32(drr["折扣"]);
						// pjzk keeps the level's stored 折扣 for the receipt, before the
						// substitution below turns 0 or a 否 item into 100, which is full price.
						pjzk=hykjzk;
						if(hykjzk==0||hykzk=="否")
							hykjzk=100;
						string sql="UPDATE 营业 SET ";
						// Prices are recomputed from 会员价, not from the current 单价. For example,
						// 会员价 80, 折扣 90 and 数量 2 give 单价 72 and 小计 144.
						sql+=" 单价='"+Convert.ToDecimal(dr["会员价"])*hykjzk/100+"', 小计='"+Convert.ToDecimal(dr["会员价"])*hykjzk*Convert.ToDecimal(dr["数量"])/100+"'"+"WHERE id='"+Convert.ToInt32(dr["id"])+"'";
						SqlCommand cm3=conn.CreateCommand();
						cm3.CommandText=sql;
						cm3.ExecuteNonQuery();
					}
					// The instant discount in textBox2 multiplies whatever 单价 and 小计 already hold,
					// so it stacks on the member price: 72 and 144 at 95 become 68.4 and 136.8.
					// textBox2 must be integer text, and 0 means no discount.
					if(checkBox1.Checked)
					{
						hycd=System.Convert.ToInt32(textBox2.Text);
                        if(hycd==0)
							hycd=100;
						//改变单价和小计
						SqlCommand cd=conn.CreateCommand();
						cd.CommandText="UPDATE 营业 SET 单价=单价*@折扣/100,小计=小计*@折扣/100 WHERE id=@id";
                        cd.Parameters.Add(new SqlParameter("@折扣",System.Data.SqlDbType.BigInt,8));
						cd.Parameters.Add(new SqlParameter("@id",System.Data.SqlDbType.BigInt,8,"id"));
						cd.Parameters[0].Value=hycd;
						cd.Parameters[1].Value=System.Convert.ToInt32(dr["id"]);
						cd.ExecuteNonQuery();
					}
					// tcsz selects the commission rule. In mode b, each row's 提成金额 and 助理提成金额 are
					// its own 提成系数 and 助理提成系数 percent of 小计, so 系数 10 on 小计 136.8 gives 13.68.
					if(tcsz=="b")
					{
						SqlCommand cmt=conn.CreateCommand();
						cmt.CommandText="UPDATE 营业 SET 提成金额=提成系数*小计/100 WHERE id=@id";
						cmt.Parameters.Add(new SqlParameter("@id",System.Data.SqlDbType.BigInt,8,"id"));
						cmt.Parameters[0].Value=System.Convert.ToInt32(dr["id"]);
						cmt.ExecuteNonQuery();

                        SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 营业 SET 助理提成金额=助理提成系数*小计/100 WHERE id=@id";
						cm.Parameters.Add(new SqlParameter("@id",System.Data.SqlDbType.BigInt,8,"id"));
						cm.Parameters[0].Value=System.Convert.ToInt32(dr["id"]);
					    cm.ExecuteNonQuery();
					}
					else if(tcsz=="c")
					{   
						// In mode c, the item's 技师比例 and 助理比例 from 数量商品 replace the row's
						// coefficients. The whole table is refetched into da1 for each row, which
						// also empties the 会员信息 rows refilled at the top of the loop.
						adapter8=new SqlDataAdapter("SELECT * FROM 数量商品",conn);
						da1.Clear();
						adapter8.Fill(da1,"数量商品");
						DataTable dt=da1.Tables["数量商品"];
						dt.PrimaryKey=new DataColumn[]{dt.Columns["商品编号"]};
						// The row's 商品编号 must exist in 数量商品, or Find returns null.
						DataRow drr=dt.Rows.Find(dr["商品编号"].ToString());
						jstcbl=System.Convert.ToInt32(drr["技师比例"]);
						zltcbl=System.Convert.ToInt32(drr["助理比例"]);

						SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 营业 SET 提成金额=小计*@比例1/100,助理提成金额=小计*@比例2/100 WHERE id=@id";
						cm.Parameters.Add(new SqlParameter("@比例1",System.Data.SqlDbType.BigInt,8));
						cm.Parameters.Add(new SqlParameter("@比例2",System.Data.SqlDbType.BigInt,8));
						cm.Parameters.Add(new SqlParameter("@id",System.Data.SqlDbType.BigInt,8,"id"));
						cm.Parameters[0].Value=jstcbl;
						cm.Parameters[1].Value=zltcbl;
						cm.Parameters[2].Value=System.Convert.ToInt32(dr["id"]);
						cm.ExecuteNonQuery();

						// These two updates have no 前台编号 or id filter, so they zero the commission
						// on every 营业 row whose 技师编号 or 助理编号 is empty.
						SqlCommand cmd1=conn.CreateCommand();
						cmd1.CommandText="UPDATE 营业 SET 提成金额=0 WHERE 技师编号=''";
						cmd1.ExecuteNonQuery();

						SqlCommand cmd2=conn.CreateCommand();
						cmd2.CommandText="UPDATE 营业 SET 助理提成金额=0 WHERE 助理编号=''";
						cmd2.ExecuteNonQuery();
					}
					else if(tcsz=="d")
					{		
						// Mode d uses the item's ratios when either is nonzero and falls back to
						// the row's own coefficients, as in b, when both are zero. It then zeroes
						// unassigned commission the same way as mode c.
						adapter8=new SqlDataAdapter("SELECT * FROM 数量商品",conn);
						da1.Clear();
						adapter8.Fill(da1,"数量商品");
						DataTable dt=da1.Tables["数量商品"];
						dt.PrimaryKey=new DataColumn[]{dt.Columns["商品编号"]};
						DataRow drr=dt.Rows.Find(dr["商品编号"].ToString());
						jstcbl=System.Convert.ToInt32(drr["技师比例"]);
						zltcbl=System.Convert.ToInt32(drr["助理比例"]);

						if(jstcbl!=0||zltcbl!=0)
						{
							SqlCommand cm=conn.CreateCommand();
							cm.CommandText="UPDATE 营业 SET 提成金额=小计*@比例1/100,助理提成金额=小计*@比例2/100 WHERE id=@id";
							cm.Parameters.Add(new SqlParameter("@比例1",System.Data.SqlDbType.BigInt,8));
							cm.Parameters.Add(new SqlParameter("@比例2",System.Data.SqlDbType.BigInt,8));
							cm.Parameters.Add(new SqlParameter("@id",System.Data.SqlDbType.BigInt,8,"id"));
							cm.Parameters[0].Value=jstcbl;
							cm.Parameters[1].Value=zltcbl;
							cm.Parameters[2].Value=System.Convert.ToInt32(dr["id"]);
							cm.ExecuteNonQuery();
						}
						else
						{
							SqlCommand cmt=conn.CreateCommand();
							cmt.CommandText="UPDATE 营业 SET 提成金额=提成系数*小计/100 WHERE id=@id";
							cmt.Parameters.Add(new SqlParameter("@id",System.Data.SqlDbType.BigInt,8,"id"));
							cmt.Parameters[0].Value=System.Convert.ToInt32(dr["id"]);
							cmt.ExecuteNonQuery();

							SqlCommand cm=conn.CreateCommand();
							cm.CommandText="UPDATE 营业 SET 助理提成金额=助理提成系数*小计/100 WHERE id=@id";
							cm.Parameters.Add(new SqlParameter("@id",System.Data.SqlDbType.BigInt,8,"id"));
							cm.Parameters[0].Value=System.Convert.ToInt32(dr["id"]);
							cm.ExecuteNonQuery();
						}
						SqlCommand cmd1=conn.CreateCommand();
						cmd1.CommandText="UPDATE 营业 SET 提成金额=0 WHERE 技师编号=''";
						cmd1.ExecuteNonQuery();

						SqlCommand cmd2=conn.CreateCommand();
						cmd2.CommandText="UPDATE 营业 SET 助理提成金额=0 WHERE 助理编号=''";
						cmd2.ExecuteNonQuery();
					}
					else if(tcsz=="a")
					{
						// Mode a clears 提成金额 on every 营业 row, with no filter, and leaves 助理提成金额 as
						// it is.
						SqlCommand cmq=conn.CreateCommand();
						cmq.CommandText="UPDATE 营业 SET 提成金额=0";
						cmq.ExecuteNonQuery();
					}
				}

			
				// 营业 is read once more so the count-card step sees the ids and prices after all
				// the updates above.
				adapter4.SelectCommand.Parameters[0].Value=qtbh;
				da4.Clear();
				adapter4.Fill(da4,"营业");
				DataTable table4=da4.Tables["营业"];

				//计次卡劵结帐
				if(jckh!="")
				{
					// jckid becomes the id of the first row whose 商品编号 equals dypxbh with 数量
					// exactly 1. If no row matches, it stays 0 and the updates below target id 0.
					int jckid=0;//存储售出次卡劵记录的id
					foreach(DataRow dra in table4.Rows)//获得所有的消费商品		
					{
						if(dra["商品编号"].ToString()==dypxbh&&System.Convert.ToDecimal(dra["数量"])==1)
						{
						    jckid=System.Convert.ToInt32(dra["id"]);
							break;
						}
					}

					SqlCommand cmd1=conn.CreateCommand();
					// The redeemed row is made free (单价 and 小计 set to 0), marked 'jck', and given
					// the card number and the uses left after this one, so cishu 5 stores 4.
					cmd1.CommandText="UPDATE 营业 SET 单价=0,小计=0,标记='jck',计次卡号=@计次卡号,剩余次数=@剩余次数 WHERE id=@id1";
					cmd1.Parameters.Add(new SqlParameter("@计次卡号",System.Data.SqlDbType.VarChar,20,"计次卡号"));
					cmd1.Parameters.Add(new SqlParameter("@剩余次数",System.Data.SqlDbType.Int,4,"剩余次数"));
					cmd1.Parameters.Add(new SqlParameter("@id1",System.Data.SqlDbType.BigInt,8,"id"));
					cmd1.Parameters[0].Value=jckh;
					cmd1.Parameters[1].Value=cishu-1;
					cmd1.Parameters[2].Value=jckid;
					cmd1.ExecuteNonQuery();

					//改变计次卡的金额和次数
					SqlCommand cmdk=conn.CreateCommand();
					// SQL evaluates both right-hand sides from the values before the update, so
					// one use's share of the value is removed: 对应金额 500 with 剩余次数 5 becomes 400
					// and 4. 剩余次数 must be above zero.
					cmdk.CommandText="UPDATE 会员信息 SET 对应金额=对应金额-对应金额/剩余次数,剩余次数=剩余次数-1 WHERE 卡号=@卡号";
					cmdk.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
					cmdk.Parameters[0].Value=jckh;
					cmdk.ExecuteNonQuery();

                    //对结帐时的绩效和提成进行调整（减除）
					if(tcsz=="b")
					{
						// The redeemed row's 小计 is now 0, so its commission is recomputed from
						// cjine instead. With 提成系数 10 and cjine 100, 提成金额 becomes 10. Only modes b
						// and c adjust this row.
						SqlCommand cm=conn.CreateCommand();
						cm.CommandText="UPDATE 营业 SET 提成金额=提成系数*@cje/100, 助理提成金额=助理提成系数*@cje/100 WHERE id=@id2";
						cm.Parameters.Add(new SqlParameter("@cje",System.Data.SqlDbType.Decimal,9));
						cm.Parameters.Add(new SqlParameter("@id2",System.Data.SqlDbType.BigInt,8,"id"));
						cm.Parameters[0].Value=cjine;
						cm.Parameters[1].Value=jckid;
						cm.ExecuteNonQuery();
					}
					else if(tcsz=="c")
					{
						SqlCommand cmc=conn.CreateCommand();
						string sql="UPDATE 营业 SET ";
						// The ratios of the redeemed item, from the 数量商品 rows the loop above loaded.
						DataRow drj=da1.Tables["数量商品"].Rows.Find(dypxbh);
						jstcbl=System.Convert.ToInt32(drj["技师比例"]);
						zltcbl=System.Convert.ToInt32(drj["助理比例"]);
						// Mode c writes cjine times each ratio as a percent, so 技师比例 10 with cjine
						// 100 gives 10. dypxbh must be a 商品编号 among those rows.
						sql+=" 提成金额='"+cjine*jstcbl/100+"', 助理提成金额='"+cjine*zltcbl/100+"'"+"WHERE id='"+jckid+"'";
						cmc.CommandText=sql;
						cmc.ExecuteNonQuery();	
					}
				}

				//业务表更新
				string sqlyw="UPDATE 营业 SET ";
				// Every row of the station is stamped with bill number lsh, the current time and
				// the payment breakdown, and 状态 becomes 已结. 现金收款 is cash minus change, so cash 100
				// with change 5 stores 95.
				sqlyw+=" 单号=@单号, 时间='"+DateTime.Now+"', 即时折扣='"+System.Convert.ToDecimal(textBox2.Text)+"', 现金收款='"+(System.Convert.ToDecimal(textBox4.Text)-System.Convert.ToDecimal(textBox11.Text))+"', 卡收款='"+System.Convert.ToDecimal(textBox5.Text)+"', 记帐消费='"+System.Convert.ToDecimal(textBox6.Text)+"', 经理签单='"+System.Convert.ToDecimal(textBox7.Text)+"', 现金券='"+System.Convert.ToDecimal(textBox8.Text)+"', 信用卡='"+System.Convert.ToDecimal(textBox9.Text)+"', 其它方式='"+System.Convert.ToDecimal(textBox10.Text)+"',抹零金额='"+System.Convert.ToDecimal(textBox13.Text)+"',应付金额='"+System.Convert.ToDecimal(textBox3.Text)+"', 会员卡号=@会员卡号,卡类型=@卡类型, 状态='"+"已结";
				sqlyw+="' WHERE 前台编号=@前台编号";

                string sqlqt="UPDATE 前台信息 SET ";
				sqlqt+=" 状态='"+"未使用";				
				sqlqt+="' WHERE 编号=@前台编号";
			
				//把账单记录插到历史记录中
				string sqlls="INSERT INTO 历史营业(前台编号,单号,开始时间,时间,商品编号,商品名称,计量单位,单价,会员价,数量,小计,会员小计,操作人,加单部门,折扣,即时折扣,现金收款,卡收款,记帐消费,标记,经理签单,现金券,信用卡,其它方式,消费金额,应付金额,抹零金额,提成金额,提成系数,商品提成金额,技师编号,助理编号,助理提成系数,助理提成金额,客户编号,状态,会员卡号,卡类型,计次卡号,剩余次数,点客1,点客2,性别,年龄) ";
				sqlls+="SELECT 前台编号,单号,开始时间,时间,商品编号,商品名称,计量单位,单价,会员价,数量,小计,会员小计,操作人,加单部门,折扣,即时折扣,现金收款,卡收款,记帐消费,标记,经理签单,现金券,信用卡,其它方式,消费金额,应付金额,抹零金额,提成金额,提成系数,商品提成金额,技师编号,助理编号,助理提成系数,助理提成金额,客户编号,状态,会员卡号,卡类型,计次卡号,剩余次数,点客1,点客2,性别,年龄 FROM 营业 WHERE 前台编号=@前台编号";

                string sqlsc="DELETE FROM 营业 WHERE 前台编号=@前台编号";
				
				// All four statements share these parameters. 卡类型 here is xfklx, not the level
				// computed in the member step.
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@单号",""+lsh);
				cmd.Parameters.AddWithValue("@会员卡号",""+textBox12.Text);
				cmd.Parameters.AddWithValue("@卡类型",""+xfklx);
				cmd.Parameters.AddWithValue("@前台编号",""+qtbh);
				// The stamp runs before the copy so that 历史营业 gets the settled values, and the
				// copy runs before the DELETE that empties 营业 for this station.
				cmd.CommandText=sqlyw;
				cmd.ExecuteNonQuery();
				cmd.CommandText=sqlls;
				cmd.ExecuteNonQuery();
				cmd.CommandText=sqlsc;
				cmd.ExecuteNonQuery();
				cmd.CommandText=sqlqt;
				cmd.ExecuteNonQuery();
	
				conn.Close();

				//获得其它设置打印票据
				string dypjs="";
				// Print settings are read after the checkout is written. 打印票据 decides whether
				// anything is printed, and the 打印机 value from POS, read through the separate OleDb
				// connection conn1, chooses raw printing ('a') or Form报表结帐.
				SqlCommand cmds=conn.CreateCommand();
				cmds.CommandText="SELECT 打印票据 FROM 其它设置";
				conn.Open();
				dypjs=(String)cmds.ExecuteScalar();
				conn.Close();
				//获得打印机设置打印机型号
				string dyjxh="";
				System.Data.OleDb.OleDbCommand cmdg=conn1.CreateCommand();
				cmdg.CommandText="SELECT 打印机 FROM POS";
				conn1.Open();
				dyjxh=(String)cmdg.ExecuteScalar();
				conn1.Close();
				//获得公司描述、地址、联系电话
				if(dypjs=="是")
				{
					SqlCommand cmdc2=conn.CreateCommand();
					// Company details are read only when 公司信息 has exactly one row. Otherwise the
					// address, phone and 备注 stay empty, and gsmc keeps its earlier value.
					cmdc2.CommandText="SELECT COUNT(*) FROM 公司信息";
					conn.Open();
					int yjs=(int)cmdc2.ExecuteScalar();
					conn.Close();
					string dzz="";
					string lxdh="";
					string bz="";
					if(yjs==1)
					{
						SqlCommand cmdc=conn.CreateCommand();
						cmdc.CommandText="SELECT 公司地址 FROM 公司信息";
						SqlCommand cmda=conn.CreateCommand();
						cmda.CommandText="SELECT 联系电话 FROM 公司信息";
						SqlCommand cmdb=conn.CreateCommand();
						cmdb.CommandText="SELECT 公司名称 FROM 公司信息";
						SqlCommand cmdd=conn.CreateCommand();
						cmdd.CommandText="SELECT 备注 FROM 公司信息";
						conn.Open();
						dzz=(String)cmdc.ExecuteScalar();
						lxdh=(String)cmda.ExecuteScalar();
						gsmc=(String)cmdb.ExecuteScalar();
						bz=(String)cmdd.ExecuteScalar();
						conn.Close();
					}
					//票据打印输出
					if(dyjxh=="a")
					{
						//初始化打印所受变量				
						IntPtr hPrinter = new IntPtr(0);
						// The job goes to the printer named in a new PrintDocument's settings,
						// with the spooler data type RAW, so the strings written below reach the
						// printer without driver layout.
						DOCINFO di = new DOCINFO();
						int dwWritten =0;	
						di.pDocName = "my test document";
						di.pDataType = "RAW";
						System.Drawing.Printing.PrintDocument pd=new System.Drawing.Printing.PrintDocument();
						PrintDirect.OpenPrinter(pd.PrinterSettings.PrinterName,ref hPrinter,0);
						PrintDirect.StartDocPrinter(hPrinter,1,ref di);
						PrintDirect.StartPagePrinter(hPrinter);

						// vbCrLf holds only character 10, so each line ends with a single line
						// feed. Every text line goes through jisuankg with a width, 32 for most
						// lines, before it is written.
						string vbCrLf=Convert.ToChar(10).ToString();//换行符
						string rs=		Convert.ToChar(27).ToString()+"p"+Convert.ToChar(0).ToString()+Convert.ToChar(60).ToString()+Convert.ToChar(255).ToString();
						rs=jisuankg(rs,32);
						string rs0="                                ";
						rs0=jisuankg(rs0,32);
						string rs1="票据编号:"+lsh;
						rs1=jisuankg(rs1,32);
						string rs2="结帐时间:"+System.DateTime.Now.ToString();
						rs2=jisuankg(rs2,32);
						string rs3="  收款员:"+ID;
						rs3=jisuankg(rs3,32);
						//创建单据头
						adapter7=new SqlDataAdapter("SELECT * FROM 历史营业 WHERE 单号=@单号",conn);
						adapter7.SelectCommand.Parameters.Add(new SqlParameter("@单号",System.Data.SqlDbType.VarChar,18,"单号"));
						string http=gsmc+"单据";
						int kg=0;
						// The title is centred on a 32-column line, counting every character as
						// two columns. A 4-character gsmc plus 单据 is 6 characters, or 12 columns,
						// so (32 − 12) / 2 = 10 spaces lead. A title over 16 characters gives a
						// negative count and no padding.
						kg=(32-http.Length*2)/2;
						string kg1="";
						for(int i=0;i<kg;i++)
							kg1+=" ";
						http=kg1+gsmc+"单据";
						http=jisuankg(http,32);
						//将数据写打印机
						PrintDirect.WritePrinter(hPrinter,rs,rs.Length,ref dwWritten);	
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
                        // This write passes the title's byte count in the system default encoding,
                        // not its character count; the phone and address lines below do the same.
                        PrintDirect.WritePrinter(hPrinter,http,System.Text.Encoding.Default.GetBytes(http).Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs1,rs1.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs2,rs2.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs3,rs3.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						//写入账单商品信息
						string rs4="--------------------------------";
						rs4=jisuankg(rs4,32);
						PrintDirect.WritePrinter(hPrinter,rs4,rs4.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						string rs6="品项名称    单价  数量    小计";
						rs6=jisuankg(rs6,32);
						PrintDirect.WritePrinter(hPrinter,rs6,rs6.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						adapter7.SelectCommand.Parameters[0].Value=lsh;
						da5.Clear();
						adapter7.Fill(da5,"历史营业");
						DataTable tabl=da5.Tables["历史营业"];
						string rs7="";
						foreach(DataRow dr in tabl.Rows)
						{
							// Each item line cuts the name to 5 characters and brings it to column
							// 10, then left-pads 单价 to 6 characters (72.00 gets one space). It
							// then goes to column 18, adds 数量, goes to column 24, and adds 小计
							// padded to 6, with the line at width 32.
							if(dr["商品名称"].ToString().Length>5)
                                rs7=dr["商品名称"].ToString().Substring(0,5);
							else
								rs7=dr["商品名称"].ToString();
							rs7=jisuankg1(rs7,10);
							string kg2="";
							for(int i=0;i<6-dr["单价"].ToString().Length;i++)
								kg2+=" ";
							rs7=rs7+kg2+dr["单价"].ToString();
							rs7=jisuankg1(rs7,18);
							rs7+=dr["数量"].ToString();
							rs7=jisuankg1(rs7,24);
							string kg3="";
							for(int i=0;i<6-dr["小计"].ToString().Length;i++)
								kg3+=" ";
							rs7=rs7+kg3+dr["小计"].ToString();
							rs7=jisuankg(rs7,32);
							PrintDirect.WritePrinter(hPrinter,rs7,rs7.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						PrintDirect.WritePrinter(hPrinter,rs4,rs4.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						//创建票据消费统计部分信息
						string rs5="";
						if(checkBox2.Checked)
							rs5="是";
						else if(!checkBox2.Checked)
							rs5="否";
						// The receipt prints pjzk as 折扣, the level's stored value before the
						// 0-to-100 substitution, so a stored 0 prints 折扣:0. Resetting hykjzk from
						// 100 to 0 does not change this line.
						if(hykjzk==100)
							hykjzk=0;
                        string rs51="会员:"+rs5.ToString();
						rs51=jisuankg(rs51,13);
						rs51+="折扣:"+pjzk.ToString();
						rs51=jisuankg(rs51,32);
						PrintDirect.WritePrinter(hPrinter,rs51,rs51.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						// Each paired line puts one figure up to width 14 and a second after it,
						// up to 32: 应付 from textBox1 with 实付 from textBox3, then 抹零 with 找零, then
						// cash with card.
						string rs22="应付:"+textBox1.Text;
						rs22=jisuankg(rs22,14);
                        rs22=rs22+"实付:"+textBox3.Text;
						rs22=jisuankg(rs22,32);
						PrintDirect.WritePrinter(hPrinter,rs22,rs22.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						string rs23="抹零:"+textBox13.Text;
						rs23=jisuankg(rs23,14);
                        rs23=rs23+"找零:"+textBox11.Text;
						rs23=jisuankg(rs23,32);
						PrintDirect.WritePrinter(hPrinter,rs23,rs23.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						string rs24="现金:"+textBox4.Text;
						rs24=jisuankg(rs24,14);
                        rs24=rs24+"储值卡:"+textBox5.Text;
						rs24=jisuankg(rs24,32);
						PrintDirect.WritePrinter(hPrinter,rs24,rs24.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						// These optional lines print only when a box's text is not exactly "0.00".
						// This is a string comparison, so "0" would still print.
						if(textBox8.Text!="0.00"||textBox9.Text!="0.00")
						{
							string rs25="票券:"+textBox8.Text;
							rs25=jisuankg(rs25,14);
                            rs25=rs25+"信用卡:"+textBox9.Text;
							rs25=jisuankg(rs25,32);
							PrintDirect.WritePrinter(hPrinter,rs25,rs25.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						if(textBox6.Text!="0.00"||textBox7.Text!="0.00")
						{
							string rs26="签单:"+textBox7.Text;
							rs26=jisuankg(rs26,14);
							rs26=rs26+"记帐:"+textBox6.Text;
							rs26=jisuankg(rs26,32);
							PrintDirect.WritePrinter(hPrinter,rs26,rs26.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						if(textBox10.Text!="0.00")
						{
							string rs27="其它:"+textBox10.Text;
							rs27=jisuankg(rs27,32);
							PrintDirect.WritePrinter(hPrinter,rs27,rs27.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						// The balance is queried after the deductions above were written, so the
						// receipt shows the card's 金额 after this checkout. The card must exist
						// with a non-null 金额 for the decimal cast.
						if(checkBox2.Checked||textBox12.Text!="")
						{
							SqlCommand cdd=conn.CreateCommand();
							cdd.CommandText="SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
							cdd.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
							cdd.Parameters[0].Value=textBox12.Text;
							conn.Open();
							decimal ye=(decimal)cdd.ExecuteScalar();
							conn.Close();
							string yes=ye.ToString("0.00");
							string rs28="会员卡号:"+textBox12.Text;
							rs28=jisuankg(rs28,32);
							PrintDirect.WritePrinter(hPrinter,rs28,rs28.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							string rs29="卡内余额:"+yes;
							rs29=jisuankg(rs29,32);
							PrintDirect.WritePrinter(hPrinter,rs29,rs29.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						// Cards hykh2 to hykh5 each add a number-and-balance pair; hykh1 has no
						// block of its own here.
						if(hykh2!="")
						{
							SqlCommand cdd=conn.CreateCommand();
							cdd.CommandText="SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
							cdd.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
							cdd.Parameters[0].Value=hykh2;
							conn.Open();
							decimal ye=(decimal)cdd.ExecuteScalar();
							conn.Close();
							string yes=ye.ToString("0.00");
							string rs28="会员卡号:"+hykh2;
							rs28=jisuankg(rs28,32);
							PrintDirect.WritePrinter(hPrinter,rs28,rs28.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							string rs29="卡内余额:"+yes;
							rs29=jisuankg(rs29,32);
							PrintDirect.WritePrinter(hPrinter,rs29,rs29.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						if(hykh3!="")
						{
							SqlCommand cdd=conn.CreateCommand();
							cdd.CommandText="SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
							cdd.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
							cdd.Parameters[0].Value=hykh3;
							conn.Open();
							decimal ye=(decimal)cdd.ExecuteScalar();
							conn.Close();
							string yes=ye.ToString("0.00");
							string rs28="会员卡号:"+hykh3;
							rs28=jisuankg(rs28,32);
							PrintDirect.WritePrinter(hPrinter,rs28,rs28.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							string rs29="卡内余额:"+yes;
							rs29=jisuankg(rs29,32);
							PrintDirect.WritePrinter(hPrinter,rs29,rs29.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						if(hykh4!="")
						{
							SqlCommand cdd=conn.CreateCommand();
							cdd.CommandText="SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
							cdd.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
							cdd.Parameters[0].Value=hykh4;
							conn.Open();
							decimal ye=(decimal)cdd.ExecuteScalar();
							conn.Close();
							string yes=ye.ToString("0.00");
							string rs28="会员卡号:"+hykh4;
							rs28=jisuankg(rs28,32);
							PrintDirect.WritePrinter(hPrinter,rs28,rs28.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							string rs29="卡内余额:"+yes;
							rs29=jisuankg(rs29,32);
							PrintDirect.WritePrinter(hPrinter,rs29,rs29.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						if(hykh5!="")
						{
							SqlCommand cdd=conn.CreateCommand();
							cdd.CommandText="SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
							cdd.Parameters.Add(new SqlParameter("@卡号",System.Data.SqlDbType.VarChar,20,"卡号"));
							cdd.Parameters[0].Value=hykh5;
							conn.Open();
							decimal ye=(decimal)cdd.ExecuteScalar();
							conn.Close();
							string yes=ye.ToString("0.00");
							string rs28="会员卡号:"+hykh5;
							rs28=jisuankg(rs28,32);
							PrintDirect.WritePrinter(hPrinter,rs28,rs28.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							string rs29="卡内余额:"+yes;
							rs29=jisuankg(rs29,32);
							PrintDirect.WritePrinter(hPrinter,rs29,rs29.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						// This line is printed unless textBox2 is exactly "0".
						if(textBox2.Text!="0")
						{
							string rs30="即时折扣:"+textBox2.Text;
							rs30=jisuankg(rs30,32);
							PrintDirect.WritePrinter(hPrinter,rs30,rs30.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						if(jckh!="")
						{
							// The uses left are printed as cishu − 1, the same value stored on the
							// redeemed row.
							int i=cishu-1;
							string rs30="计次卡号:"+jckh;
							rs30=jisuankg(rs30,32);
							PrintDirect.WritePrinter(hPrinter,rs30,rs30.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							string rs31="剩余次数:"+i.ToString();
							rs31=jisuankg(rs31,32);
							PrintDirect.WritePrinter(hPrinter,rs31,rs31.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
                        //插入公司介绍信息
						if(bz!="")
						{
							string rs32="备  注:"+bz;
							// 备注 is given width 64 instead of 32.
							rs32=jisuankg(rs32,64);
							PrintDirect.WritePrinter(hPrinter,rs32,rs32.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						}
						string rs32a="电  话:"+lxdh.ToString();
						rs32a=jisuankg(rs32a,32);
						PrintDirect.WritePrinter(hPrinter,rs32a,System.Text.Encoding.Default.GetBytes(rs32a).Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						string rs32b="地  址:"+dzz.ToString();
						rs32b=jisuankg(rs32b,32);
						PrintDirect.WritePrinter(hPrinter,rs32b,System.Text.Encoding.Default.GetBytes(rs32b).Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						string rs33="      欢迎光临";						
						rs33=jisuankg(rs33,32);
						PrintDirect.WritePrinter(hPrinter,rs33,rs33.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						// Five blank lines close the receipt before the page and document are
						// ended and the printer handle is closed.
						PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
     					PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
						PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
						PrintDirect.EndPagePrinter(hPrinter);
						PrintDirect.EndDocPrinter(hPrinter);				
						PrintDirect.ClosePrinter(hPrinter);

						// The optional technician slip reopens the same printer with the same
						// DOCINFO and lists each item with its 技师编号 and 助理编号.
						if(MessageBox.Show("需要给技师打印票据吗？","打印确认",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
						{
							PrintDirect.OpenPrinter(pd.PrinterSettings.PrinterName,ref hPrinter,0);
							PrintDirect.StartDocPrinter(hPrinter,1,ref di);
							PrintDirect.StartPagePrinter(hPrinter);
							PrintDirect.WritePrinter(hPrinter,rs1,rs1.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,rs2,rs2.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,rs3,rs3.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							//写入可打印信息
							PrintDirect.WritePrinter(hPrinter,rs4,rs4.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							string rs6a="品项名称    技师    助理";
							rs6a=jisuankg(rs6a,32);
							PrintDirect.WritePrinter(hPrinter,rs6a,rs6a.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							adapter7=new SqlDataAdapter("SELECT * FROM 历史营业 WHERE 单号=@单号",conn);
							adapter7.SelectCommand.Parameters.Add(new SqlParameter("@单号",System.Data.SqlDbType.VarChar,18,"单号"));
							adapter7.SelectCommand.Parameters[0].Value=lsh;
							da5.Clear();
							adapter7.Fill(da5,"历史营业");
							DataTable tbj=da5.Tables["历史营业"];
							string rs8="";
							foreach(DataRow dr in tbj.Rows)
							{
								// The name is cut to 6 characters, then columns 12 and 20 take the
								// two numbers, with the line at width 32.
								if(dr["商品名称"].ToString().Length>6)
									rs8=dr["商品名称"].ToString().Substring(0,6);
								else
									rs8=dr["商品名称"].ToString();
								rs8=jisuankg1(rs8,12);
								rs8+=dr["技师编号"].ToString();
								rs8=jisuankg1(rs8,20);
								rs8+=dr["助理编号"].ToString();	
								rs8=jisuankg(rs8,32);
								PrintDirect.WritePrinter(hPrinter,rs8,rs8.Length,ref dwWritten);
								PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							}
							PrintDirect.WritePrinter(hPrinter,rs4,rs4.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);

							string rs12="现  金:"+textBox4.Text;
							rs12=jisuankg(rs12,14);
							// When hykh1 is set, the slip shows the card in textBox12; otherwise
							// it shows the count card jckh, which may be empty.
							if(hykh1!="")
							    rs12=rs12+"卡号:"+textBox12.Text;
							else
								rs12=rs12+"卡号:"+jckh;
							rs12=jisuankg(rs12,32);
							PrintDirect.WritePrinter(hPrinter,rs12,rs12.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);

							string rs13="卡消费:"+textBox5.Text;
							rs13=jisuankg(rs13,13);
							rs13=rs13+"总计:"+textBox3.Text;
							rs13=jisuankg(rs13,32);
							PrintDirect.WritePrinter(hPrinter,rs13,rs13.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);

							PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,rs0,rs0.Length,ref dwWritten);
							PrintDirect.WritePrinter(hPrinter,vbCrLf,vbCrLf.Length,ref dwWritten);
							PrintDirect.EndPagePrinter(hPrinter);
							PrintDirect.EndDocPrinter(hPrinter);				
							PrintDirect.ClosePrinter(hPrinter);
						}
					}
					else
					{
						// When the printer setting is not 'a', the receipt values are handed as
						// strings to Form报表结帐, along with conn, which is closed at this point.
						// ShowDialog blocks until that form is closed.
						Form报表结帐 fz=new Form报表结帐();
						fz.conn=conn;
						fz.gsmc=gsmc;
						fz.qtbh=qtbh;
						fz.lsh=lsh;
						fz.ID=ID;
						fz.xjfk=textBox4.Text;
						fz.czkfk=textBox5.Text;
						fz.jzxffk=textBox6.Text;
						fz.jlqdfk=textBox7.Text;
						fz.xjjfk=textBox8.Text;
						fz.xykfk=textBox9.Text;
						fz.qtfsfk=textBox10.Text;
						fz.xszk=textBox2.Text;
						fz.mlje=textBox13.Text;
						fz.yjhj=textBox1.Text;
						fz.yfje=textBox3.Text;
						fz.zlje=textBox11.Text;
						if(checkBox2.Checked) 
						    fz.hyxf="是";
						else if(!checkBox2.Checked)
							fz.hyxf="否";
						fz.dhhm=lxdh;
						fz.txdz=dzz;
						fz.Hide();
						fz.ShowDialog();						
					}	
				}

				//添加系统日志信息
				string sqlrz="INSERT INTO 系统日志(时间,系统日志) VALUES ('";
				// The log entry is written whether or not a receipt was printed. The date goes
				// into the SQL text, and the message, with the time and operator ID, goes in as a
				// parameter.
				sqlrz=sqlrz+DateTime.Now.Date+"', @系统日志) ";
				SqlCommand cmd3=new SqlCommand();
				cmd3.CommandText=sqlrz;
				cmd3.Parameters.AddWithValue("@系统日志","前台结帐。时间："+DateTime.Now.ToLongDateString()+DateTime.Now.ToLongTimeString()+"。操作人员姓名： "+ID);
				cmd3.Connection=conn;
				conn.Open();
				cmd3.ExecuteNonQuery();
				conn.Close();

				// This point is reached only when every step above finished without an exception,
				// since nothing in this method catches one.
				f1.textBox2.Text="未使用";
				f1.sxlistView2();	
				f1.sxlistView1();
			}
		}
		#endregion
	}
}
