/*
 * Handles the payment side of the front-desk checkout form. It recomputes the amount due in
 * textBox3 when the discount, member-card and rounding options are switched, and it turns payment
 * methods on and off, with each method's amount held in one of textBox4 to textBox10. The
 * discount, member and rounding handlers act only while the shared flag shezhi is true. Turning on
 * any payment method sets shezhi false and disables those controls, and turning one off while no
 * other payment box is checked sets it true again. Each payment handler first checks its own "1"
 * flag, then opens a modal dialog that is given this form as f1, the shared connection and the
 * current amounts. Two padding helpers and a raw LPT1 writer support fixed-width receipt text.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.IO;

namespace 会员管理系统
{
	/// <summary>
	/// Form前台结帐 的摘要说明。
	/// </summary>
	public partial class Form前台结帐 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Pads st1 on the right with spaces until it has n characters, counting by string Length.
		/// The loop runs n - st1.Length times, so jisuankg("ab", 5) yields "ab" followed by three
		/// spaces. When st1 already has n or more characters, the count is zero or negative, no
		/// spaces are added and st1 comes back unchanged, never cut. A null st1 fails on Length.
		/// </summary>
		public string jisuankg(string st1,int n)  //传进来的字长，添加的字长
		{
			int u=0;    //减后的字长
			string st="";  //新添加的空格
			u=n-st1.Length;     //计算出增加的字长
			for(int i=0;i<u;i++)  //设置空格为增加的字符长度
				st=st+" ";    //字符串
			string s=st1+st;
			return s;
		}
		/// <summary>
		/// Same right padding as jisuankg, but the width is measured in bytes of Encoding.Default
		/// instead of characters, so text that mixes wide and narrow characters lines up by byte
		/// width. Where the default code page stores each Chinese character in two bytes, "会员"
		/// counts as 4, so jisuankg1("会员", 6) adds two spaces where jisuankg would add four.
		/// </summary>
		public string jisuankg1(string st1,int n)  //传进来的字长，添加的字长
		{
			int u=0;    //减后的字长
			string st="";  //新添加的空格
			int t1=st1.Length; //字符串的长度
			byte[] b=System.Text.Encoding.Default.GetBytes(st1);//字符串转换为数组
			// The byte count replaces the character count taken on the line above, so u below is a
			// difference in bytes.
			t1=b.Length;
			u=n-t1;     //计算出增加的字长
			for(int i=0;i<u;i++)  //设置空格为增加的字符长度
				st=st+" ";    //字符串
			string s=st1+st;
			return s;
		}
		/// <summary>
		/// Sends sContent, plus the line break that WriteLine appends, straight to the LPT1 port
		/// rather than through a print queue. The port is opened with CreateFile and the handle is
		/// wrapped in a FileStream and a StreamWriter for text output. After writing, both streams
		/// are closed before the handle itself is released with CloseHandle.
		/// </summary>
		public void Print(string sContent)
		{
            string strDevice = "LPT1"; // 打印机端口为LPT1

            // CreateFile returns the handle as an int here, and it is turned into an IntPtr below
            // for the FileStream constructor.
            int iHandle = CreateFile (
                strDevice, // 打印机端口名称LPT1
                GENERIC_WRITE, // 建立一个可以读或者写的句柄
                0, // 该打印机不能被共享
                0, // 无安全性考虑
                3, // 该打印机被windows打开
                0,
                0 );
            IntPtr pHandle = new System.IntPtr(iHandle);
            // The false argument tells FileStream it does not own the handle, so closing the
            // stream leaves the handle open; that is why CloseHandle is called separately at the
            // end.
            FileStream fileStream = new FileStream (pHandle, FileAccess.Write, false);
            // With no encoding given, StreamWriter writes UTF-8, so the port receives the UTF-8
            // bytes of sContent.
            StreamWriter streamWriter = new StreamWriter (fileStream);
            // With AutoFlush off, the text stays in the writer's buffer until the explicit Flush
            // below sends it.
            streamWriter.AutoFlush = false;
            streamWriter.WriteLine(sContent);
            streamWriter.Flush();
            // Closing the writer also closes fileStream, so the next Close has no further effect.
            streamWriter.Close();
            fileStream.Close();
            // The port handle is released last, after both streams are closed, because the
            // FileStream was told not to own it.
            CloseHandle (iHandle);
		}
		/// <summary>
		/// Member-card consumption toggle. Turning it on opens the member-consumption dialog with
		/// the totals xfje, zkjeOFhyje and hyje. Turning it off rebuilds the amount due from
		/// textBox1 and clears the member fields.
		/// </summary>
		private void checkBox2_Click(object sender, System.EventArgs e)
		{
            // The whole handler is skipped while shezhi is false, which the payment handlers below
            // set as soon as any payment method is turned on, so the amount due cannot change
            // under an entered payment.
            if (shezhi == true)//没有真确输入折扣验证经理权限，或信用卡初，或储值卡初，或会员卡消费前不能有折扣
            {
                // Checked already holds the state the click has just produced, so true here means
                // the box was just turned on; the payment handlers below read it the same way.
                if (checkBox2.Checked == true)//会员消费
                {
                    checkBox2.Checked = true;               
                        // ShowDialog blocks this handler until the member dialog is closed.
                        Form结帐会员消费 f = new Form结帐会员消费();
                        f.f1 = this ;
                        f.conn = conn ;
                        f.xfje  = xfje ;
                        f.zkjeOFhyje  = zkjeOFhyje ;
                        f.hyje  = hyje ;
                        f.ShowDialog();
                }
                else if (checkBox2.Checked == false)
                {
                    if (checkBox1.Checked == false)//会员卡打折
                    {
                        // Without a percentage discount, the amount due is textBox1 minus
                        // textBox13: 200.00 minus 10.00 shows 170.00. Convert.ToDecimal throws a
                        // FormatException on non-numeric text, so every box read in these handlers
                        // must hold a number.
                        decimal decsum = Convert.ToDecimal(this.textBox1.Text) - Convert.ToDecimal(this.textBox13.Text);//应付金额等于消费记录和府上费、送上门的总金额
                        this.textBox3.Text = decsum.ToString("0.00");
                    }
                    else if (checkBox1.Checked == true)//折扣打折
                    {
                        // With a percentage discount, textBox2 is applied as a percentage before
                        // textBox13 is subtracted: 200 * 90 / 100 - 10 shows 170.00.
                        decimal decsum = (Convert.ToDecimal(this.textBox1.Text)) * Convert.ToDecimal(this.textBox2.Text) / 100 - Convert.ToDecimal(this.textBox13.Text);
                        this.textBox3.Text = decsum.ToString("0.00");
                    }
                    // Turning the member option off also empties textBox12, xfklx and hykh1 to
                    // hykh5, so none of them stays attached to the bill.
                    this.textBox12.Text ="";
                    this.checkBox2.Checked = false;
                    xfklx ="";
                    hykh1 =hykh2=hykh3=hykh4=hykh5 ="";
                }
            }
		}
		/// <summary>
		/// Percentage discount toggle. Turning it on opens the discount authorisation dialog.
		/// Turning it off works back from the current amount due and resets the percentage in
		/// textBox2 to "0".
		/// </summary>
		private void checkBox1_Click(object sender, System.EventArgs e)
		{
            if (shezhi == true)//没有真确输入折扣验证经理权限，或信用卡初，或储值卡初，或会员卡消费前不能有折扣
            {
                if (checkBox1.Checked == true)//打折
                {
                    checkBox1.Checked = true;
                    
                        Form结帐折扣权限认证 f = new Form结帐折扣权限认证();
                        f.f1 = this;
                        f.conn = conn;
                        f.ShowDialog();
                }
                else
                {
                    checkBox1.Checked = false;
                    decimal z1 = 0;
                    // A zero percentage means no discount is in effect, and this branch also keeps
                    // the division below from dividing by zero.
                    if (Convert.ToDecimal(this.textBox2.Text) == 0)//折扣为0时
                    { z1 = Convert.ToDecimal(this.textBox3.Text) + Convert.ToDecimal(this.textBox13.Text); }//应付金额就等于消费记录与府上费、送上门的总金额
                    else//折扣大于0时
                    { z1 = (Convert.ToDecimal(this.textBox3.Text) + Convert.ToDecimal(this.textBox13.Text)) / Convert.ToDecimal(this.textBox2.Text) * 100 - Convert.ToDecimal(this.textBox13.Text); }//先计算出应付金额被折扣的值，再减去府上费、送上门
                    // The reverse calculation adds textBox13 back, divides by the percentage,
                    // multiplies by 100 and subtracts textBox13 again: with textBox3 170,
                    // textBox13 10 and textBox2 90, (170 + 10) / 90 * 100 - 10 gives 190.00.
                    this.textBox3.Text = z1.ToString("0.00");
                    // Resetting the percentage to "0" makes a later off-click take the zero branch
                    // above instead of dividing a second time.
                    this.textBox2.Text = "0";
                }
            }
		}
		/// <summary>
		/// Rounding toggle. Turning it on passes the current amount due as zxfje to the rounding
		/// dialog. Turning it off folds textBox13 back into textBox3 and zeroes textBox13, so
		/// 170.00 and 10.00 become 180.00 and 0.00.
		/// </summary>
		private void checkBox3_Click(object sender, System.EventArgs e)
		{
            if (shezhi == true)//没有真确输入折扣验证经理权限，或信用卡初，或储值卡初，或会员卡消费前不能有折扣
            {
                if (checkBox3.Checked == true)//抹零
                {
                    checkBox3.Checked = true;
                    Form结帐抹零 f = new Form结帐抹零();
                    f.f1 = this;
                    f.conn = conn;
                    f.zxfje = Convert.ToDecimal(this.textBox3.Text);
                    f.ShowDialog();
                }
                else if (checkBox3.Checked == false)
                {
                    checkBox3.Checked = false;
                    decimal d = Convert.ToDecimal(this.textBox3.Text) + Convert.ToDecimal(this.textBox13.Text);//应付金额等于前面计算出的应付金额加上府上费和送上门费
                    this.textBox3.Text = d.ToString("0.00");
                    // Zeroing textBox13 after adding it in keeps it from being counted again by
                    // the discount and member handlers, which also subtract textBox13.
                    this.textBox13.Text ="0.00";
                }
            }
		}
		/// <summary>
		/// Cash payment toggle, active only when xjfk is "1". Turning it on is refused with a
		/// message if textBox4 to textBox10 already add up to at least the amount due. Otherwise it
		/// locks the discount controls and opens the cash dialog. Turning it off zeroes the cash
		/// amount and recomputes the change.
		/// </summary>
		private void checkBox4_Click(object sender, System.EventArgs e)
		{
            if (xjfk == "1")
            {
                if (checkBox4.Checked == true)//现金付款开
                {
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text); //实付金额等于应付金额
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +  //应付金额等与已经输入的金额相加
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    // Example: a due amount of 100.00 with 60.00 entered on other methods goes on
                    // to the dialog, while 100.00 or more entered shows the message and opens no
                    // dialog.
                    if (sum1 <= sum2)//实付金额小于等于金额已付之和
                    { MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information); }//提示用户
                    else
                    {
                        checkBox4.Checked = true;
                        // shezhi false makes the checkBox1 to checkBox3 handlers do nothing, on
                        // top of the Enabled switches below, so discount and rounding stay fixed
                        // while payments exist.
                        shezhi = false;
                        
                        //卡内扣款时控件失效
                        checkBox1.Enabled = false;//折扣
                        checkBox2.Enabled = false;//会员卡小费折扣折上折
                        checkBox3.Enabled = false;//抹零
                        textBox2.Enabled = false;//折扣比值
                        textBox12.Enabled = false;//小费
                        textBox13.Enabled = false;//府上费和送上门费
                        //卡内扣款时控件失效
                        
                        Form结帐现金付款 f = new Form结帐现金付款();
                        // Each amount is converted from its text box at this moment, so the dialog
                        // gets the values as they stand when it opens.
                        f.f1 = this;
                        f.conn = conn;
                        f.xjfk = Convert.ToDecimal(this.textBox4.Text);//现金付款金额
                        f.czkfk = Convert.ToDecimal(this.textBox5.Text);//储值卡付款金额
                        f.jzxffk = Convert.ToDecimal(this.textBox6.Text);//记账卡付款金额
                        f.jlqdfk = Convert.ToDecimal(this.textBox7.Text);//经理签单付款金额
                        f.xjjfk = Convert.ToDecimal(this.textBox8.Text);//现金卷付款金额
                        f.xykfk = Convert.ToDecimal(this.textBox9.Text);//信用卡付款金额
                        f.qtfsfk = Convert.ToDecimal(this.textBox10.Text);//其它方式付款金额
                        f.yfje = Convert.ToDecimal(this.textBox3.Text);//应付金额
                        f.ShowDialog();
                    }
                }
                else if (checkBox4.Checked == false)
                {
                    checkBox4.Checked = false;
                    // textBox4 is zeroed first so that the sum below leaves the cash amount out.
                    this.textBox4.Text = "0.00";
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    // textBox11 shows the overpayment: a due amount of 100.00 with 120.00 still
                    // entered shows 20.00. When payments do not exceed the due amount it shows
                    // 0.00, never a negative value.
                    if (sum1 < sum2)
                    {
                        decimal sumx = sum2 - sum1;
                        this.textBox11.Text = sumx.ToString("0.00");
                    }
                    else
                        this.textBox11.Text = "0.00";
                    // Discount, member and rounding are unlocked again only when no other payment
                    // box is still checked. textBox2, textBox12 and textBox13 keep the Enabled
                    // state set when a payment was turned on.
                    if (checkBox5.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false
                        && checkBox9.Checked == false && checkBox10.Checked == false)
                    {

                        shezhi = true;
                        checkBox1.Enabled = true;//折扣
                        checkBox2.Enabled = true;//会员卡小费折扣折上折
                        checkBox3.Enabled = true;//抹零
                    }
                }
            }
        }
		//储值卡付款
		private void checkBox5_Click(object sender, System.EventArgs e)
		{
            // Stored-value card payment, active only when czkfk is "1". It follows the same steps
            // as cash, and it also passes the member totals xfje, zkjeOFhyje and hyje to its
            // dialog.
            if (czkfk == "1")
            {
                if (checkBox5.Checked == true)
                {
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) + Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 <= sum2)
                    { MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    else
                    {
                        checkBox5.Checked = true;
                        //卡内扣款时控件失效
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        //卡内扣款时控件失效

                        shezhi = false;
                        Form结帐储值卡付款 f = new Form结帐储值卡付款();
                        f.f1 = this;
                        f.conn = conn;
                        f.xfje = xfje;
                        f.zkjeOFhyje = zkjeOFhyje;
                        f.hyje = hyje;
                        f.xjfk = Convert.ToDecimal(this.textBox4.Text);
                        f.czkfk = Convert.ToDecimal(this.textBox5.Text);
                        f.jzxffk = Convert.ToDecimal(this.textBox6.Text);
                        f.jlqdfk = Convert.ToDecimal(this.textBox7.Text);
                        f.xjjfk = Convert.ToDecimal(this.textBox8.Text);
                        f.xykfk = Convert.ToDecimal(this.textBox9.Text);
                        f.qtfsfk = Convert.ToDecimal(this.textBox10.Text);
                        f.yfje = Convert.ToDecimal(this.textBox3.Text);
                        f.ShowDialog();
                    }
                }
                else if (checkBox5.Checked == false)
                {

                    checkBox5.Checked = false;
                    this.textBox5.Text = "0.00";
                    // Turning this payment off clears hykh1 to hykh5, the same fields the member
                    // option clears.
                    hykh1 = "";
                    hykh2 = "";
                    hykh3 = "";
                    hykh4 = "";
                    hykh5 = "";
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    // Example: with a due amount of 100.00, 50.00 cash and 30.00 on another method
                    // left after zeroing textBox5 add up to 80.00, so textBox11 shows 0.00.
                    if (sum1 < sum2)
                    {
                        decimal sumz = sum2 - sum1;
                        this.textBox11.Text = sumz.ToString("0.00");
                    }
                    else
                        this.textBox11.Text = "0.00";
                    if (checkBox4.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false
                        && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;//折扣
                        checkBox2.Enabled = true;//会员卡小费折扣折上折
                        checkBox3.Enabled = true;//抹零
                    }
                }
            }
        }
		//记账付款
		private void checkBox6_Click(object sender, System.EventArgs e)
		{
            // Charge payment, active only when jzxffk is "1". The operator's permission is read
            // from the database on every click, turning the box on or off, and without it neither
            // branch runs.
            if (jzxffk == "1")
            {
                //检验是否有记帐权限
                SqlCommand cmd = conn.CreateCommand();
                // The permission is the single character at position 75 of qx for the employee
                // whose 姓名 equals ID. "0", an empty value or no matching row refuses.
                cmd.CommandText = "SELECT SUBSTRING(qx,75,1) FROM 员工信息 WHERE 姓名=@姓名";
                // The name is bound as a VarChar parameter of size 10 instead of being placed into
                // the SQL text.
                cmd.Parameters.Add(new SqlParameter("@姓名", SqlDbType.VarChar, 10, "姓名"));
                // The connection is opened just for this lookup and closed right after, so conn
                // must be closed when the handler starts, because Open on an already open
                // SqlConnection throws.
                conn.Open();
                cmd.Parameters[0].Value = ID;
                string jzxffk1 = (string)cmd.ExecuteScalar();
                conn.Close();
                if (string.IsNullOrEmpty(jzxffk1) || jzxffk1 == "0")//为0表示没有记帐付款的权利
                {
                    MessageBox.Show("对不起，您没有记帐权限！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                if (checkBox6.Checked == true)
                {
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 <= sum2)
                    { MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    else
                    {
                        checkBox6.Checked = true;
                        //卡内扣款时控件失效
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        //卡内扣款时控件失效

                        shezhi = false;
                        // Like the other payment dialogs, it receives all seven entered amounts
                        // and the amount due.
                        Form结帐记帐消费 f = new Form结帐记帐消费();
                        f.f1 = this;
                        f.conn = conn;
                        f.xjfk = Convert.ToDecimal(this.textBox4.Text);
                        f.czkfk = Convert.ToDecimal(this.textBox5.Text);
                        f.jzxffk = Convert.ToDecimal(this.textBox6.Text);
                        f.jlqdfk = Convert.ToDecimal(this.textBox7.Text);
                        f.xjjfk = Convert.ToDecimal(this.textBox8.Text);
                        f.xykfk = Convert.ToDecimal(this.textBox9.Text);
                        f.qtfsfk = Convert.ToDecimal(this.textBox10.Text);
                        f.yfje = Convert.ToDecimal(this.textBox3.Text);

                        f.ShowDialog();
                    }
                }
                else if (checkBox6.Checked == false)
                {
                    checkBox6.Checked = false;
                    // Turning this payment off clears jzkhbh along with the amount in textBox6.
                    jzkhbh = "";
                    this.textBox6.Text = "0.00";
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 < sum2)
                    {
                        decimal sumj = sum2 - sum1;
                        this.textBox11.Text = sumj.ToString("0.00");
                    }
                    else
                        this.textBox11.Text = "0.00";
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false
                        && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;//折扣
                        checkBox2.Enabled = true;//会员卡小费折扣折上折
                        checkBox3.Enabled = true;//抹零
                    }
                }
            }
            }
		}
		//经理签单，挂帐
		private void checkBox7_Click(object sender, System.EventArgs e)
		{
            // Manager-signature payment, active only when jlqdfk is "1". It uses the same on and
            // off steps as cash, with its amount in textBox7.
            if (jlqdfk == "1")
            {
                if (checkBox7.Checked == true)
                {
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 <= sum2)
                    { MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    else
                    {
                        checkBox7.Checked = true;
                        //卡内扣款时控件失效
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        //卡内扣款时控件失效

                        shezhi = false;
                        Form结帐经理签单 f = new Form结帐经理签单();
                        f.f1 = this;
                        f.conn = conn;
                        f.xjfk = Convert.ToDecimal(this.textBox4.Text);
                        f.czkfk = Convert.ToDecimal(this.textBox5.Text);
                        f.jzxffk = Convert.ToDecimal(this.textBox6.Text);
                        f.jlqdfk = Convert.ToDecimal(this.textBox7.Text);
                        f.xjjfk = Convert.ToDecimal(this.textBox8.Text);
                        f.xykfk = Convert.ToDecimal(this.textBox9.Text);
                        f.qtfsfk = Convert.ToDecimal(this.textBox10.Text);
                        f.yfje = Convert.ToDecimal(this.textBox3.Text);
                        f.ShowDialog();
                    }
                }
                else if (checkBox7.Checked == false)
                {
                    checkBox7.Checked = false;
                    this.textBox7.Text = "0.00";
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 < sum2)
                    {
                        decimal sumj1 = sum2 - sum1;
                        this.textBox11.Text = sumj1.ToString("0.00");
                    }
                    else
                        this.textBox11.Text = "0.00";
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox6.Checked == false && checkBox8.Checked == false
                        && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;//折扣
                        checkBox2.Enabled = true;//会员卡小费折扣折上折
                        checkBox3.Enabled = true;//抹零
                    }
                }
            }
        }
		//现金券付款
		private void checkBox8_Click(object sender, System.EventArgs e)
		{
            // Cash-voucher payment, active only when xjjfk is "1". It uses the same steps as cash,
            // with its amount in textBox8.
            if (xjjfk == "1")
            {
                if (checkBox8.Checked == true)
                {
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text)
                        + Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 <= sum2)
                    { MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    else
                    {
                        checkBox8.Checked = true;
                        //卡内扣款时控件失效
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        //卡内扣款时控件失效

                        shezhi = false;
                        Form结帐现金券 f = new Form结帐现金券();
                        f.f1 = this;
                        f.conn = conn;
                        f.xjfk = Convert.ToDecimal(this.textBox4.Text);
                        f.czkfk = Convert.ToDecimal(this.textBox5.Text);
                        f.jzxffk = Convert.ToDecimal(this.textBox6.Text);
                        f.jlqdfk = Convert.ToDecimal(this.textBox7.Text);
                        f.xjjfk = Convert.ToDecimal(this.textBox8.Text);
                        f.xykfk = Convert.ToDecimal(this.textBox9.Text);
                        f.qtfsfk = Convert.ToDecimal(this.textBox10.Text);
                        f.yfje = Convert.ToDecimal(this.textBox3.Text);
                        f.ShowDialog();
                    }
                }
                else if (checkBox8.Checked == false)
                {
                    checkBox8.Checked = false;
                    this.textBox8.Text = "0.00";
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 < sum2)
                    {
                        decimal sumx = sum2 - sum1;
                        this.textBox11.Text = sumx.ToString("0.00");
                    }
                    else
                        this.textBox11.Text = "0.00";
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false
                        && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;//折扣
                        checkBox2.Enabled = true;//会员卡小费折扣折上折
                        checkBox3.Enabled = true;//抹零
                    }
                }
            }
        }
		//信用卡付款
		private void checkBox9_Click(object sender, System.EventArgs e)
		{
            // Credit-card payment, active only when xykfk is "1". It uses the same steps as cash,
            // with its amount in textBox9.
            if (xykfk == "1")
            {
                if (checkBox9.Checked == true)
                {
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 <= sum2)
                    { MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information); }
                    else
                    {
                        checkBox9.Checked = true;
                        //卡内扣款时控件失效
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        //卡内扣款时控件失效

                        shezhi = false;

                        Form结帐信用卡 f = new Form结帐信用卡();
                        f.f1 = this;
                        f.conn = conn;
                        f.xjfk = Convert.ToDecimal(this.textBox4.Text);
                        f.czkfk = Convert.ToDecimal(this.textBox5.Text);
                        f.jzxffk = Convert.ToDecimal(this.textBox6.Text);
                        f.jlqdfk = Convert.ToDecimal(this.textBox7.Text);
                        f.xjjfk = Convert.ToDecimal(this.textBox8.Text);
                        f.xykfk = Convert.ToDecimal(this.textBox9.Text);
                        f.qtfsfk = Convert.ToDecimal(this.textBox10.Text);
                        f.yfje = Convert.ToDecimal(this.textBox3.Text);
                        f.ShowDialog();
                    }
                }
                else if (checkBox9.Checked == false)
                {
                    checkBox9.Checked = false;
                    this.textBox9.Text = "0.00";
                    decimal sum1 = Convert.ToDecimal(this.textBox3.Text);
                    decimal sum2 = Convert.ToDecimal(this.textBox4.Text) + Convert.ToDecimal(this.textBox5.Text) + Convert.ToDecimal(this.textBox6.Text) +
                        Convert.ToDecimal(this.textBox7.Text) + Convert.ToDecimal(this.textBox8.Text) + Convert.ToDecimal(this.textBox9.Text) + Convert.ToDecimal(this.textBox10.Text);
                    if (sum1 < sum2)
                    {
                        decimal sumx = sum2 - sum1;
                        this.textBox11.Text = sumx.ToString("0.00");
                    }
                    else
                        this.textBox11.Text = "0.00";
                    // Each off-branch condition lists every payment box except its own. A new
                    // payment method has to be added to all of these conditions, or turning
                    // another method off could unlock the discount controls while the new one is
                    // still checked.
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false
                        && checkBox8.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;//折扣
                        checkBox2.Enabled = true;//会员卡小费折扣折上折
                        checkBox3.Enabled = true;//抹零
                    }
                }
            }
        }

    }
}
