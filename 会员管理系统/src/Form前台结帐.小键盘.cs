/*
 * Maps the checkout form's keys to actions in one KeyDown handler: Escape closes, Enter clicks
 * btnend, F2 opens count-card use, NumPad0–2 toggle discount, member pricing and rounding,
 * NumPad3–9 each toggle one payment method, and F3/F4 print the bill. A toggle's first press
 * checks its box and opens a modal dialog that gets this form as f1 plus conn; the next press
 * unchecks it and recomputes the amounts here. An accepted payment clears shezhi, so NumPad0–2
 * stay inert until every payment box is unchecked again. All amounts live in text boxes and are
 * parsed with Convert.ToDecimal at each use.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;


namespace 会员管理系统
{
    public partial class Form前台结帐 : Form
    {
        /// <summary>
        /// Each key has its own if rather than else-if, but the KeyCode values differ, so a press
        /// runs at most the one block that matches it. Guard fields (jckh, shezhi, zdml and the
        /// per-method flags compared with "1") make a key do nothing when its feature is off. Every
        /// amount is re-read from the text boxes on each press, so a box holding text
        /// Convert.ToDecimal cannot parse throws a FormatException out of the handler.
        /// </summary>
        private void Form前台结帐_KeyDown(object sender, KeyEventArgs e)
        {
            // Close does not return from the handler; the remaining tests fail for Escape, so
            // nothing else runs.
            if (e.KeyCode == Keys.Escape)
                this.Close();

            if (e.KeyCode == Keys.Enter)
            {
                // The click disables the button once a checkout starts; PerformClick does nothing
                // on a disabled button, so further Enter presses do not trigger it again.
                btnend.PerformClick();
            }
            //计次卡消费
            if (e.KeyCode == Keys.F2 && jckh == "")
            {
                // F2 is honoured only while jckh is empty, so once a count card is recorded the
                // key does nothing. The dialog receives qtbh and this form as f1, and ShowDialog
                // blocks this handler until it closes.
                Form计次卡消费 a = new Form计次卡消费();
                a.conn = conn;
                a.qtbh = qtbh;
                a.f1 = this;
                a.ShowDialog();
            }
            //折扣
            if (e.KeyCode == Keys.NumPad0 && shezhi)
            {
                // NumPad0 toggles checkBox1. Like NumPad1 and NumPad2 it is ignored while shezhi
                // is false, and each payment key clears shezhi when it accepts a payment.
                if (checkBox1.Checked == false)
                {
                    // The box is checked before the authorization dialog opens, so whatever that
                    // dialog does, the next NumPad0 press takes the undo path below.
                    checkBox1.Checked = true;
                    Form结帐折扣权限认证 a = new Form结帐折扣权限认证();
                    a.f1 = this;
                    a.conn = conn;
                    a.ShowDialog();
                }
                else if (checkBox1.Checked == true)
                {
                    checkBox1.Checked = false;
                    // Undo divides the percentage in textBox2 back out of the amount before
                    // rounding: textBox3 plus the rounding in textBox13 is divided by textBox2 and
                    // multiplied by 100, then the rounding is subtracted again. With textBox3
                    // 71.50, textBox13 0.50 and textBox2 80: (71.50 + 0.50) / 80 × 100 − 0.50 =
                    // 89.50. A textBox2 of 0 skips the division, which also avoids dividing by
                    // zero, and sets textBox3 to textBox3 plus textBox13.
                    decimal c = 0;
                    if (Convert.ToDecimal(textBox2.Text) == 0)
                        c = Convert.ToDecimal(textBox3.Text) + Convert.ToDecimal(textBox13.Text);
                    else
                        c = (Convert.ToDecimal(textBox3.Text) + Convert.ToDecimal(textBox13.Text)) / Convert.ToDecimal(textBox2.Text) * 100 - Convert.ToDecimal(textBox13.Text);

                    // The result is written with two decimals, and textBox2 goes back to "0", the
                    // exact text the F3 slip tests before printing an 即时折扣 line.
                    textBox3.Text = c.ToString("0.00");
                    textBox2.Text = "0";
                }
            }
            //会员消费
            if (e.KeyCode == Keys.NumPad1 && shezhi)
            {
                // NumPad1 toggles member pricing in checkBox2. The dialog receives xfje,
                // zkjeOFhyje and hyje, the same three fields the NumPad4 stored-value-card dialog
                // gets.
                if (checkBox2.Checked == false)
                {
                    checkBox2.Checked = true;
                    Form结帐会员消费 a = new Form结帐会员消费();
                    a.f1 = this;
                    a.conn = conn;
                    a.xfje = xfje;
                    a.zkjeOFhyje = zkjeOFhyje;
                    a.hyje = hyje;
                    a.ShowDialog();
                }
                else if (checkBox2.Checked == true)
                {
                    // Undo rebuilds textBox3 from textBox1 instead of from its current value.
                    // Without a discount it is textBox1 minus the rounding; with one it is
                    // textBox1 × textBox2 / 100 minus the rounding. For textBox1 100, textBox2 85
                    // and textBox13 0.30 that gives 85 − 0.30 = 84.70.
                    if (checkBox1.Checked == false)
                    {
                        decimal c = Convert.ToDecimal(textBox1.Text) - Convert.ToDecimal(textBox13.Text);
                        textBox3.Text = c.ToString("0.00");
                    }
                    else if (checkBox1.Checked == true)
                    {
                        decimal c = Convert.ToDecimal(textBox1.Text) * Convert.ToDecimal(textBox2.Text) / 100 - Convert.ToDecimal(textBox13.Text);
                        textBox3.Text = c.ToString("0.00");

                    }
                    // Clearing textBox12, xfklx and hykh1–hykh5 drops every card number the member
                    // step may have stored, so with checkBox2 also unchecked F3 prints no card
                    // balances afterwards.
                    textBox12.Text = "";
                    checkBox2.Checked = false;
                    xfklx = "";
                    hykh1 = hykh2 = hykh3 = hykh4 = hykh5 = "";
                }
            }
            //抹零
            if (e.KeyCode == Keys.NumPad2 && shezhi && zdml == "否")
            {
                // NumPad2 toggles rounding in checkBox3 and is accepted only when zdml equals "否".
                // The dialog gets the current textBox3 as zxfje.
                if (checkBox3.Checked == false)
                {
                    checkBox3.Checked = true;
                    Form结帐抹零 a = new Form结帐抹零();
                    a.f1 = this;
                    a.conn = conn;
                    a.zxfje = Convert.ToDecimal(textBox3.Text);
                    a.ShowDialog();
                }
                else if (checkBox3.Checked == true)
                {
                    // Undo adds the rounded-off amount back onto textBox3 before zeroing
                    // textBox13; reading textBox13 first is what makes this work. With textBox3
                    // 49.50 and textBox13 0.50 the result is 50.00.
                    checkBox3.Checked = false;
                    decimal c = Convert.ToDecimal(textBox3.Text) + Convert.ToDecimal(textBox13.Text);
                    textBox3.Text = c.ToString("0.00");
                    textBox13.Text = "0.00";
                }
            }
            //现金
            if (e.KeyCode == Keys.NumPad3 && xjfk == "1")
            {
                // NumPad3–NumPad9 share one pattern, with cash first. The first press compares a,
                // the amount in textBox3, with b, the sum of all seven payment boxes
                // textBox4–textBox10, and opens the dialog only while a is still larger. With
                // textBox3 100.00 and 60.00 in textBox5, b is 60 and the dialog opens; once b
                // reaches 100.00 the message is shown and nothing changes.
                if (checkBox4.Checked == false)
                {
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a <= b)
                        MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // Accepting a payment locks price changes: checkBox1–3 and textBox2,
                        // textBox12 and textBox13 are disabled and shezhi is cleared, so neither
                        // those controls nor NumPad0–2 can alter textBox3 while a payment is
                        // recorded.
                        checkBox4.Checked = true;
                        shezhi = false;
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        // Every payment dialog receives the seven per-method amounts and yfje as
                        // decimals parsed at this moment; later edits to the boxes do not change
                        // the values it was given.
                        Form结帐现金付款 c = new Form结帐现金付款();
                        c.f1 = this;
                        c.conn = conn;
                        c.xjfk = Convert.ToDecimal(textBox4.Text);
                        c.czkfk = Convert.ToDecimal(textBox5.Text);
                        c.jzxffk = Convert.ToDecimal(textBox6.Text);
                        c.jlqdfk = Convert.ToDecimal(textBox7.Text);
                        c.xjjfk = Convert.ToDecimal(textBox8.Text);
                        c.xykfk = Convert.ToDecimal(textBox9.Text);
                        c.qtfsfk = Convert.ToDecimal(textBox10.Text);
                        c.yfje = Convert.ToDecimal(textBox3.Text);
                        c.ShowDialog();
                    }
                }
                else if (checkBox4.Checked == true)
                {
                    // Undo zeroes this method's own box first, so the recomputed b covers only the
                    // remaining methods.
                    checkBox4.Checked = false;
                    textBox4.Text = "0.00";
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    // Change in textBox11 is b − a only while the remaining payments strictly
                    // exceed the amount, otherwise 0.00. With textBox3 100.00 and 120.00 left in
                    // textBox9 after removing cash, textBox11 becomes 20.00; an exact match gives
                    // 0.00.
                    if (a < b)
                    {
                        decimal c = b - a;
                        textBox11.Text = c.ToString("0.00");
                    }
                    else
                        textBox11.Text = "0.00";
                    // Adjustments are unlocked again only when none of the other six payment boxes
                    // is checked. This path restores shezhi and checkBox1–3 but leaves textBox2,
                    // textBox12 and textBox13 as they are.
                    if (checkBox5.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;
                        checkBox2.Enabled = true;
                        checkBox3.Enabled = true;
                    }
                }
            }
            //储值卡
            if (e.KeyCode == Keys.NumPad4 && czkfk == "1")
            {
                // NumPad4 records a stored-value-card payment, gated by czkfk equal to "1", with
                // the same due-versus-paid test as cash.
                if (checkBox5.Checked == false)
                {
                    decimal a = Convert.ToDecimal(textBox3.Text);

                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a <= b)
                        MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // The lock steps are the same as for cash, with shezhi cleared after the
                        // controls are disabled.
                        checkBox5.Checked = true;
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        shezhi = false;
                        Form结帐储值卡付款 c = new Form结帐储值卡付款();
                        c.f1 = this;
                        c.conn = conn;
                        // Besides the payment amounts, this dialog alone among the payment dialogs
                        // also receives xfje, zkjeOFhyje and hyje.
                        c.xfje = xfje;
                        c.zkjeOFhyje = zkjeOFhyje;
                        c.hyje = hyje;
                        c.xjfk = Convert.ToDecimal(textBox4.Text);
                        c.czkfk = Convert.ToDecimal(textBox5.Text);
                        c.jzxffk = Convert.ToDecimal(textBox6.Text);
                        c.jlqdfk = Convert.ToDecimal(textBox7.Text);
                        c.xjjfk = Convert.ToDecimal(textBox8.Text);
                        c.xykfk = Convert.ToDecimal(textBox9.Text);
                        c.qtfsfk = Convert.ToDecimal(textBox10.Text);
                        c.yfje = Convert.ToDecimal(textBox3.Text);
                        c.ShowDialog();
                    }
                }
                else if (checkBox5.Checked == true)
                {
                    // Undo zeroes textBox5 and clears hykh1–hykh5, so F3 and F4 stop printing
                    // those cards' balances.
                    checkBox5.Checked = false;
                    textBox5.Text = "0.00";
                    hykh1 = "";
                    hykh2 = "";
                    hykh3 = "";
                    hykh4 = "";
                    hykh5 = "";
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a < b)
                    {
                        decimal c = b - a;
                        textBox11.Text = c.ToString("0.00");
                    }
                    else
                        textBox11.Text = "0.00";
                    // Unlocks adjustments only when cash and the other payment methods besides
                    // this one are all unchecked.
                    if (checkBox4.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;
                        checkBox2.Enabled = true;
                        checkBox3.Enabled = true;
                    }
                }
            }
            //记账
            if (e.KeyCode == Keys.NumPad5 && jzxffk == "1")
            {
                // conn is opened and closed around this one call and left closed, as the dialogs
                // and printing code each call conn.Open themselves; SqlConnection.Open on an
                // already open connection throws.
                SqlCommand cmd4 = conn.CreateCommand();
                // Reads a single character of qx for the employee whose 姓名 equals ID. "0", an
                // empty value or no matching row refuses on-account payment before any amount is
                // checked. The check runs on every NumPad5 press, including the press that would
                // undo an on-account payment.
                cmd4.CommandText = "SELECT SUBSTRING(qx,75,1) FROM 员工信息 WHERE 姓名=@姓名";
                cmd4.Parameters.Add(new SqlParameter("@姓名", System.Data.SqlDbType.VarChar, 10, "姓名"));
                conn.Open();
                cmd4.Parameters[0].Value = ID;
                // A NULL qx makes SUBSTRING return NULL, which ExecuteScalar hands back as
                // DBNull.Value; the (string) cast then throws InvalidCastException before the
                // permission test.
                string x1 = (string)cmd4.ExecuteScalar();
                conn.Close();
                if (string.IsNullOrEmpty(x1) || x1 == "0")
                    MessageBox.Show("对不起，您没有记帐权限！", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (checkBox6.Checked == false)
                {
                    // With permission granted, the first press uses the same due-versus-paid test
                    // as the other methods.
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a <= b)
                        MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // Locks adjustments and clears shezhi exactly as the other payment methods
                        // do.
                        checkBox6.Checked = true;
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        shezhi = false;
                        Form结帐记帐消费 c = new Form结帐记帐消费();
                        c.f1 = this;
                        c.conn = conn;
                        c.xjfk = Convert.ToDecimal(textBox4.Text);
                        c.czkfk = Convert.ToDecimal(textBox5.Text);
                        c.jzxffk = Convert.ToDecimal(textBox6.Text);
                        c.jlqdfk = Convert.ToDecimal(textBox7.Text);
                        c.xjjfk = Convert.ToDecimal(textBox8.Text);
                        c.xykfk = Convert.ToDecimal(textBox9.Text);
                        c.qtfsfk = Convert.ToDecimal(textBox10.Text);
                        c.yfje = Convert.ToDecimal(textBox3.Text);
                        c.ShowDialog();
                    }
                }
                else if (checkBox6.Checked == true)
                {
                    // Undo also clears jzkhbh alongside zeroing textBox6, then recomputes change
                    // the same way.
                    checkBox6.Checked = false;
                    jzkhbh = "";
                    textBox6.Text = "0.00";
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a < b)
                    {
                        decimal c = b - a;
                        textBox11.Text = c.ToString("0.00");
                    }
                    else
                        textBox11.Text = "0.00";
                    // Adjustments come back only when no other payment box remains checked.
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;
                        checkBox2.Enabled = true;
                        checkBox3.Enabled = true;
                    }
                }
            }
            //经理签单
            if (e.KeyCode == Keys.NumPad6 && jlqdfk == "1")
            {
                // NumPad6 follows the same flow, gated by jlqdfk equal to "1", with its amount in
                // textBox7.
                if (checkBox7.Checked == false)
                {
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a <= b)
                        MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // Locks price changes before the dialog opens, as for every payment
                        // method.
                        checkBox7.Checked = true;
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        shezhi = false;
                        Form结帐经理签单 c = new Form结帐经理签单();
                        c.f1 = this;
                        c.conn = conn;
                        c.xjfk = Convert.ToDecimal(textBox4.Text);
                        c.czkfk = Convert.ToDecimal(textBox5.Text);
                        c.jzxffk = Convert.ToDecimal(textBox6.Text);
                        c.jlqdfk = Convert.ToDecimal(textBox7.Text);
                        c.xjjfk = Convert.ToDecimal(textBox8.Text);
                        c.xykfk = Convert.ToDecimal(textBox9.Text);
                        c.qtfsfk = Convert.ToDecimal(textBox10.Text);
                        c.yfje = Convert.ToDecimal(textBox3.Text);
                        c.ShowDialog();
                    }
                }
                else if (checkBox7.Checked == true)
                {
                    // Undo zeroes textBox7 and recomputes change from the remaining six boxes.
                    checkBox7.Checked = false;
                    textBox7.Text = "0.00";
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a < b)
                    {
                        decimal c = b - a;
                        textBox11.Text = c.ToString("0.00");
                    }
                    else
                        textBox11.Text = "0.00";
                    // Unlocks adjustments only when all other payment boxes are unchecked.
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox6.Checked == false && checkBox8.Checked == false && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;
                        checkBox2.Enabled = true;
                        checkBox3.Enabled = true;
                    }
                }
            }
            //现金券
            if (e.KeyCode == Keys.NumPad7 && xjjfk == "1")
            {
                // NumPad7 follows the same flow, gated by xjjfk equal to "1", with its amount in
                // textBox8.
                if (checkBox8.Checked == false)
                {
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a <= b)
                        MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // Locks price changes before the dialog opens.
                        checkBox8.Checked = true;
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        shezhi = false;
                        Form结帐现金券 c = new Form结帐现金券();
                        c.f1 = this;
                        c.conn = conn;
                        c.xjfk = Convert.ToDecimal(textBox4.Text);
                        c.czkfk = Convert.ToDecimal(textBox5.Text);
                        c.jzxffk = Convert.ToDecimal(textBox6.Text);
                        c.jlqdfk = Convert.ToDecimal(textBox7.Text);
                        c.xjjfk = Convert.ToDecimal(textBox8.Text);
                        c.xykfk = Convert.ToDecimal(textBox9.Text);
                        c.qtfsfk = Convert.ToDecimal(textBox10.Text);
                        c.yfje = Convert.ToDecimal(textBox3.Text);
                        c.ShowDialog();
                    }
                }
                else if (checkBox8.Checked == true)
                {
                    // Undo zeroes textBox8 and recomputes change from what remains.
                    checkBox8.Checked = false;
                    textBox8.Text = "0.00";
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a < b)
                    {
                        decimal c = b - a;
                        textBox11.Text = c.ToString("0.00");
                    }
                    else
                        textBox11.Text = "0.00";
                    // Unlocks adjustments only when all other payment boxes are unchecked.
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false && checkBox9.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;
                        checkBox2.Enabled = true;
                        checkBox3.Enabled = true;
                    }
                }
            }
            //信用卡
            if (e.KeyCode == Keys.NumPad8 && xykfk == "1")
            {
                // NumPad8 follows the same flow, gated by xykfk equal to "1", with its amount in
                // textBox9.
                if (checkBox9.Checked == false)
                {
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a <= b)
                        MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // Locks price changes before the dialog opens.
                        checkBox9.Checked = true;
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        shezhi = false;
                        Form结帐信用卡 c = new Form结帐信用卡();
                        c.f1 = this;
                        c.conn = conn;
                        c.xjfk = Convert.ToDecimal(textBox4.Text);
                        c.czkfk = Convert.ToDecimal(textBox5.Text);
                        c.jzxffk = Convert.ToDecimal(textBox6.Text);
                        c.jlqdfk = Convert.ToDecimal(textBox7.Text);
                        c.xjjfk = Convert.ToDecimal(textBox8.Text);
                        c.xykfk = Convert.ToDecimal(textBox9.Text);
                        c.qtfsfk = Convert.ToDecimal(textBox10.Text);
                        c.yfje = Convert.ToDecimal(textBox3.Text);
                        c.ShowDialog();
                    }
                }
                else if (checkBox9.Checked == true)
                {
                    // Undo zeroes textBox9 and recomputes change from what remains.
                    checkBox9.Checked = false;
                    textBox9.Text = "0.00";
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a < b)
                    {
                        decimal c = b - a;
                        textBox11.Text = c.ToString("0.00");
                    }
                    else
                        textBox11.Text = "0.00";
                    // Unlocks adjustments only when all other payment boxes are unchecked.
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false && checkBox10.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;
                        checkBox2.Enabled = true;
                        checkBox3.Enabled = true;
                    }
                }
            }
            //其它方式
            if (e.KeyCode == Keys.NumPad9 && qtfsfk == "1")
            {
                // NumPad9 follows the same flow, gated by qtfsfk equal to "1", with its amount in
                // textBox10.
                if (checkBox10.Checked == false)
                {
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a <= b)
                        MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        // Locks price changes before the dialog opens.
                        checkBox10.Checked = true;
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        shezhi = false;
                        Form结帐其它方式 c = new Form结帐其它方式();
                        c.f1 = this;
                        c.conn = conn;
                        c.xjfk = Convert.ToDecimal(textBox4.Text);
                        c.czkfk = Convert.ToDecimal(textBox5.Text);
                        c.jzxffk = Convert.ToDecimal(textBox6.Text);
                        c.jlqdfk = Convert.ToDecimal(textBox7.Text);
                        c.xjjfk = Convert.ToDecimal(textBox8.Text);
                        c.xykfk = Convert.ToDecimal(textBox9.Text);
                        c.qtfsfk = Convert.ToDecimal(textBox10.Text);
                        c.yfje = Convert.ToDecimal(textBox3.Text);
                        c.ShowDialog();
                    }
                }
                else if (checkBox10.Checked == true)
                {
                    // Undo zeroes textBox10 and recomputes change from what remains.
                    checkBox10.Checked = false;
                    textBox10.Text = "0.00";
                    decimal a = Convert.ToDecimal(textBox3.Text);
                    decimal b = Convert.ToDecimal(textBox4.Text) + Convert.ToDecimal(textBox5.Text) + Convert.ToDecimal(textBox6.Text) + Convert.ToDecimal(textBox7.Text) + Convert.ToDecimal(textBox8.Text) + Convert.ToDecimal(textBox9.Text) + Convert.ToDecimal(textBox10.Text);
                    if (a < b)
                    {
                        decimal c = b - a;
                        textBox11.Text = c.ToString("0.00");
                    }
                    else
                        textBox11.Text = "0.00";
                    // Unlocks adjustments only when all other payment boxes are unchecked.
                    if (checkBox4.Checked == false && checkBox5.Checked == false && checkBox6.Checked == false && checkBox7.Checked == false && checkBox8.Checked == false && checkBox9.Checked == false)
                    {
                        shezhi = true;
                        checkBox1.Enabled = true;
                        checkBox2.Enabled = true;
                        checkBox3.Enabled = true;
                    }
                }
            }
            //打印结账单


            if (e.KeyCode == Keys.F3)
            {
                // F3 first reads two settings: 打印票据 from 其它设置 over the SQL connection, and 打印机
                // from POS over the OleDb connection conn1. ExecuteScalar returns the first column
                // of the first row; an empty table yields null, which matches neither "是" nor "a".
                string z3 = "";
                SqlCommand cmdf1 = conn.CreateCommand();
                cmdf1.CommandText = "SELECT 打印票据 FROM 其它设置";
                conn.Open();
                z3 = (string)cmdf1.ExecuteScalar();
                conn.Close();

                string dyj = "";
                OleDbCommand cmdf2 = conn1.CreateCommand();
                cmdf2.CommandText = "SELECT 打印机 FROM POS";
                conn1.Open();
                dyj = (string)cmdf2.ExecuteScalar();
                conn1.Close();

                // Nothing is printed unless 打印票据 is exactly "是".
                if (z3 == "是")
                {
                    SqlCommand cmd1 = conn.CreateCommand();
                    // Company details are loaded only when 公司信息 holds exactly one row; with none
                    // or several, m1, m2 and m3 stay empty strings and gsmc keeps the value it
                    // already had.
                    cmd1.CommandText = "SELECT COUNT(*) FROM 公司信息";
                    conn.Open();
                    int x1 = (int)cmd1.ExecuteScalar();
                    conn.Close();
                    string m1 = "", m2 = "", m3 = "";
                    if (x1 == 1)
                    {
                        SqlCommand cmd2 = conn.CreateCommand();
                        cmd2.CommandText = "SELECT 公司地址 FROM 公司信息";
                        SqlCommand cmd3 = conn.CreateCommand();
                        cmd3.CommandText = "SELECT 联系电话 FROM 公司信息";
                        SqlCommand cmd4 = conn.CreateCommand();
                        cmd4.CommandText = "SELECT 公司名称 FROM 公司信息";
                        SqlCommand cmd5 = conn.CreateCommand();
                        cmd5.CommandText = "SELECT 备注 FROM 公司信息";
                        // Each column is cast with (string); a NULL column arrives as DBNull.Value
                        // and fails that cast with InvalidCastException.
                        conn.Open();
                        m1 = (string)cmd2.ExecuteScalar();
                        m2 = (string)cmd3.ExecuteScalar();
                        // gsmc is not a local here, so this assignment also changes the company
                        // name the rest of the form sees.
                        gsmc = (string)cmd4.ExecuteScalar();
                        m3 = (string)cmd5.ExecuteScalar();
                        conn.Close();
                    }
                    // A 打印机 value of "a" selects raw text output through PrintDirect; any other
                    // value opens Form报表结帐 instead.
                    if (dyj == "a")
                    {

                        // The raw job targets the printer named by a new PrintDocument's
                        // PrinterSettings, opens it, then starts one RAW document and one page.
                        // The end of this branch undoes these in reverse order: EndPagePrinter,
                        // EndDocPrinter, ClosePrinter.
                        IntPtr ptrBegin = new IntPtr();
                        DOCINFO pDInfo = new DOCINFO();
                        int WriteBytes = 0;
                        pDInfo.pDocName = "my test document";
                        pDInfo.pDataType = "RAW";
                        System.Drawing.Printing.PrintDocument fPrintDocument = new System.Drawing.Printing.PrintDocument();
                        PrintDirect.OpenPrinter(fPrintDocument.PrinterSettings.PrinterName, ref ptrBegin, 0);
                        PrintDirect.StartDocPrinter(ptrBegin, 1, ref pDInfo);
                        PrintDirect.StartPagePrinter(ptrBegin);

                        // aaS is a single line-feed character (char 10) and is written after every
                        // line of the slip.
                        string aaS = Convert.ToChar(10).ToString();
                        // gs is 32 spaces and serves as a blank line.
                        string gs = "                                ";
                        gs = jisuankg(gs, 32);
                        string mh1 = "票据编号:" + lsh;
                        mh1 = jisuankg(mh1, 32);
                        string mh2 = "结帐时间:" + System.DateTime.Now.ToString();
                        mh2 = jisuankg(mh2, 32);
                        string mh3 = "  收款员:" + ID;
                        mh3 = jisuankg(mh3, 32);

                        // The adapter is rebuilt on every print, its single parameter bound to the
                        // bill number lsh further down.
                        this.adapter7 = new SqlDataAdapter("SELECT * FROM 历史营业 WHERE 单号=@单号", this.conn);
                        this.adapter7.SelectCommand.Parameters.Add(new SqlParameter("@单号", System.Data.SqlDbType.VarChar, 18, "单号"));

                        // The title is centred by counting each character as two columns: rr = (32
                        // − 2 × length) / 2 spaces go in front. A four-character gsmc makes a4 six
                        // characters long, so rr = (32 − 12) / 2 = 10. Once a4 reaches 16
                        // characters rr is zero or negative and the loop adds no spaces.
                        string a4 = gsmc + "单据"; int rr = 0; rr = (32 - a4.Length * 2) / 2; string s1 = "";
                        for (int i = 0; i < rr; i++) s1 = s1 + " "; a4 = s1 + gsmc + "单据";
                        a4 = jisuankg(a4, 32);
                        // The title, phone and address lines pass the Encoding.Default byte count
                        // as the length; the other lines pass string.Length.
                        PrintDirect.WritePrinter(ptrBegin, a4, System.Text.Encoding.Default.GetBytes(a4).Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, mh1, mh1.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, mh2, mh2.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, mh3, mh3.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        string gsss1 = "--------------------------------";
                        gsss1 = jisuankg(gsss1, 32);
                        PrintDirect.WritePrinter(ptrBegin, gsss1, gsss1.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        string wp1 = "品项名称    单价  数量    小计";
                        wp1 = jisuankg(wp1, 32);
                        PrintDirect.WritePrinter(ptrBegin, wp1, wp1.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        // da5 is cleared before Fill because Fill adds rows to an existing 历史营业
                        // table; without Clear, rows from an earlier fill would stay and items
                        // would print twice.
                        this.adapter7.SelectCommand.Parameters[0].Value = this.lsh;
                        this.da5.Clear();
                        this.adapter7.Fill(this.da5, "历史营业");
                        DataTable dt7 = this.da5.Tables["历史营业"];
                        string wp2 = "";
                        // Each item line is built in columns: the name cut to five characters and
                        // passed through jisuankg1 at 10, the unit price right-aligned in six
                        // characters by leading spaces, jisuankg1 at 18, the quantity, jisuankg1
                        // at 24, the subtotal right-aligned in six, then jisuankg at 32. A price
                        // of "12.50" gets one leading space; a value of six or more characters
                        // gets none, since 6 − Length is then zero or negative.
                        foreach (DataRow row7 in dt7.Rows)
                        {
                            if (row7["商品名称"].ToString().Length > 5)
                                wp2 = row7["商品名称"].ToString().Substring(0, 5);
                            else
                                wp2 = row7["商品名称"].ToString();
                            wp2 = jisuankg1(wp2, 10);
                            string wp20 = "";
                            for (int i = 0; i < 6 - row7["单价"].ToString().Length; i++) wp20 = wp20 + " ";
                            wp2 = wp2 + wp20 + row7["单价"].ToString();
                            wp2 = jisuankg1(wp2, 18);
                            wp2 = wp2 + row7["数量"].ToString();
                            wp2 = jisuankg1(wp2, 24);
                            string wp21 = "";
                            for (int i = 0; i < 6 - row7["小计"].ToString().Length; i++) wp21 = wp21 + " ";
                            wp2 = wp2 + wp21 + row7["小计"].ToString();
                            wp2 = jisuankg(wp2, 32);
                            PrintDirect.WritePrinter(ptrBegin, wp2, wp2.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        PrintDirect.WritePrinter(ptrBegin, gsss1, gsss1.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        // bs2 becomes "是" or "否" from checkBox2. A hykjzk of 100 is stored back as
                        // 0 here as a side effect of printing.
                        string bs2 = "";
                        if (checkBox2.Checked == true)
                            bs2 = "是";
                        else if (checkBox2.Checked == false)
                            bs2 = "否";
                        if (hykjzk == 100) hykjzk = 0;
                        string bs0 = "会员:" + bs2.ToString();
                        // Two-column lines are built by passing the first label and value through
                        // jisuankg with 13 or 14, appending the second label and value, and
                        // passing the whole through jisuankg with 32.
                        bs0 = jisuankg(bs0, 13);
                        bs0 = bs0 + "折扣:" + pjzk.ToString();
                        bs0 = jisuankg(bs0, 32);
                        PrintDirect.WritePrinter(ptrBegin, bs0, bs0.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        // textBox1 prints under 应付 and textBox3 under 实付.
                        string bs3 = "应付:" + textBox1.Text;
                        bs3 = jisuankg(bs3, 14);
                        bs3 = bs3 + "实付:" + textBox3.Text;
                        bs3 = jisuankg(bs3, 32);
                        PrintDirect.WritePrinter(ptrBegin, bs3, bs3.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);


                        string bs4 = "抹零:" + textBox13.Text;
                        bs4 = jisuankg(bs4, 14);
                        bs4 = bs4 + "找零:" + textBox11.Text;
                        bs4 = jisuankg(bs4, 32);
                        PrintDirect.WritePrinter(ptrBegin, bs4, bs4.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        string bs5 = "现金:" + textBox4.Text;
                        bs5 = jisuankg(bs5, 14);
                        bs5 = bs5 + "储值卡:" + textBox5.Text;
                        bs5 = jisuankg(bs5, 32);
                        PrintDirect.WritePrinter(ptrBegin, bs5, bs5.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        // The 票券/信用卡, 签单/记帐 and 其它 lines each print only when one of their boxes
                        // differs from the exact text "0.00"; a box reading "0" or "0.0" counts as
                        // non-zero and prints.
                        if (textBox8.Text != "0.00" || textBox9.Text != "0.00")
                        {
                            string bs6 = "票券:" + textBox8.Text;
                            bs6 = jisuankg(bs6, 14);
                            bs6 = bs6 + "信用卡:" + textBox9.Text;
                            bs6 = jisuankg(bs6, 32);
                            PrintDirect.WritePrinter(ptrBegin, bs6, bs6.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (textBox6.Text != "0.00" || textBox7.Text != "0.00")
                        {
                            string bs7 = "签单:" + textBox7.Text;
                            bs7 = jisuankg(bs7, 14);
                            bs7 = bs7 + "记帐:" + textBox6.Text;
                            bs7 = jisuankg(bs7, 32);
                            PrintDirect.WritePrinter(ptrBegin, bs7, bs7.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (textBox10.Text != "0.00")
                        {
                            string bs8 = "其它:" + textBox10.Text;
                            bs8 = jisuankg(bs8, 32);
                            PrintDirect.WritePrinter(ptrBegin, bs8, bs8.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        // The balance query uses textBox12 even when checkBox2 alone triggered
                        // this block. If no 会员信息 row has that 卡号, ExecuteScalar returns null and
                        // the unboxing cast to decimal throws.
                        if (checkBox2.Checked == true || textBox12.Text != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = textBox12.Text;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k0 = dec1.ToString("0.00");

                            string k2 = "会员卡号:" + textBox12.Text;
                            k2 = jisuankg(k2, 32);
                            PrintDirect.WritePrinter(ptrBegin, k2, k2.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                            string k1 = "卡内余额:" + k0;
                            k1 = jisuankg(k1, 32);
                            PrintDirect.WritePrinter(ptrBegin, k1, k1.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        // Each non-empty hykh2–hykh5 adds a card-number and balance pair from the
                        // same query; hykh1 is not consulted here.
                        if (hykh2 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh2;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");

                            string k20 = "会员卡号:" + hykh2;
                            k20 = jisuankg(k20, 32);
                            PrintDirect.WritePrinter(ptrBegin, k20, k20.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (hykh3 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh3;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");

                            string k20 = "会员卡号:" + hykh3;
                            k20 = jisuankg(k20, 32);
                            PrintDirect.WritePrinter(ptrBegin, k20, k20.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (hykh4 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh4;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");

                            string k20 = "会员卡号:" + hykh4;
                            k20 = jisuankg(k20, 32);
                            PrintDirect.WritePrinter(ptrBegin, k20, k20.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (hykh5 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh5;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");

                            string k20 = "会员卡号:" + hykh5;
                            k20 = jisuankg(k20, 32);
                            PrintDirect.WritePrinter(ptrBegin, k20, k20.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        // 即时折扣 prints unless textBox2 is exactly "0", the value NumPad0's undo
                        // writes.
                        if (textBox2.Text != "0")
                        {
                            string k23 = "即时折扣:" + textBox2.Text;
                            k23 = jisuankg(k23, 32);
                            PrintDirect.WritePrinter(ptrBegin, k23, k23.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }

                        // With a count card in jckh the slip shows cishu − 1 as the remaining
                        // uses: a cishu of 5 prints 4.
                        if (jckh != "")
                        {
                            int aa2 = cishu - 1;
                            string a22 = "计次卡号:" + jckh;
                            a22 = jisuankg(a22, 32);
                            PrintDirect.WritePrinter(ptrBegin, a22, a22.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                            string aa1 = "剩余次数:" + aa2.ToString();
                            aa1 = jisuankg(aa1, 32);
                            PrintDirect.WritePrinter(ptrBegin, aa1, aa1.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        // The remarks line is passed through jisuankg with 64 rather than 32.
                        if (m3 != "")
                        {
                            string zjs = "备  注:" + m3;
                            zjs = jisuankg(zjs, 64);
                            PrintDirect.WritePrinter(ptrBegin, zjs, zjs.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }

                        // When the company row was not loaded, m2 and m1 are empty strings and the
                        // phone and address lines carry labels only.
                        string a23 = "电  话:" + m2.ToString();
                        a23 = jisuankg(a23, 32);
                        PrintDirect.WritePrinter(ptrBegin, a23, System.Text.Encoding.Default.GetBytes(a23).Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        string a24 = "地  址:" + m1.ToString();
                        a24 = jisuankg(a24, 32);
                        PrintDirect.WritePrinter(ptrBegin, a24, System.Text.Encoding.Default.GetBytes(a24).Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        // The footer is the welcome line followed by five blank lines.
                        string a25 = "      欢迎光临";
                        a25 = jisuankg(a25, 32);
                        PrintDirect.WritePrinter(ptrBegin, a25, a25.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        // The page, the document and the printer handle are closed in the reverse
                        // order of opening.
                        PrintDirect.EndPagePrinter(ptrBegin);
                        PrintDirect.EndDocPrinter(ptrBegin);
                        PrintDirect.ClosePrinter(ptrBegin);
                    }
                    else
                    {
                        // Instead of raw output, Form报表结帐 receives the text of each amount box as
                        // strings, m2 and m1 for phone and address, and hyxf as "是" or "否" from
                        // checkBox2.
                        Form报表结帐 a = new Form报表结帐();
                        a.conn = conn;
                        a.gsmc = gsmc;
                        a.qtbh = qtbh;
                        a.lsh = lsh;
                        a.ID = ID;
                        a.xjfk = textBox4.Text;
                        a.czkfk = textBox5.Text;
                        a.jzxffk = textBox6.Text;
                        a.jlqdfk = textBox7.Text;
                        a.xjjfk = textBox8.Text;
                        a.xykfk = textBox9.Text;
                        a.qtfsfk = textBox10.Text;
                        a.xszk = textBox2.Text;
                        a.mlje = textBox13.Text;
                        a.yjhj = textBox1.Text;
                        a.yfje = textBox3.Text;
                        a.zlje = textBox11.Text;
                        if (checkBox2.Checked == true)
                            a.hyxf = "是";
                        else if (checkBox2.Checked == false)
                            a.hyxf = "否";
                        a.dhhm = m2;
                        a.txdz = m1;
                        a.Hide();
                        a.ShowDialog();


                    }
                }
            }
            // F4 reads the same two settings as F3 and loads company details the same way. In raw
            // mode it sends two separate documents to the printer: the first with the item list,
            // the second with the bill header, a technician and assistant list and a payment
            // summary. There is no Form报表结帐 branch here, so any 打印机 value other than "a" prints
            // nothing.
            if (e.KeyCode == Keys.F4)
            {
                string z3 = "";
                SqlCommand cmdf1 = conn.CreateCommand();
                cmdf1.CommandText = "SELECT 打印票据 FROM 其它设置";
                conn.Open();
                z3 = (string)cmdf1.ExecuteScalar();
                conn.Close();

                string dyj = "";
                OleDbCommand cmdf2 = conn1.CreateCommand();
                cmdf2.CommandText = "SELECT 打印机 FROM POS";
                conn1.Open();
                dyj = (string)cmdf2.ExecuteScalar();
                conn1.Close();

                if (z3 == "是")
                {
                    SqlCommand cmd1 = conn.CreateCommand();
                    cmd1.CommandText = "SELECT COUNT(*) FROM 公司信息";
                    conn.Open();
                    int x1 = (int)cmd1.ExecuteScalar();
                    conn.Close();
                    string m1 = "", m2 = "", m3 = "";
                    if (x1 == 1)
                    {
                        SqlCommand cmd2 = conn.CreateCommand();
                        cmd2.CommandText = "SELECT 公司地址 FROM 公司信息";
                        SqlCommand cmd3 = conn.CreateCommand();
                        cmd3.CommandText = "SELECT 联系电话 FROM 公司信息";
                        SqlCommand cmd4 = conn.CreateCommand();
                        cmd4.CommandText = "SELECT 公司名称 FROM 公司信息";
                        SqlCommand cmd5 = conn.CreateCommand();
                        cmd5.CommandText = "SELECT 备注 FROM 公司信息";
                        conn.Open();
                        m1 = (string)cmd2.ExecuteScalar();
                        m2 = (string)cmd3.ExecuteScalar();
                        gsmc = (string)cmd4.ExecuteScalar();
                        m3 = (string)cmd5.ExecuteScalar();
                        conn.Close();
                    }
                    if (dyj == "a")
                    {

                        IntPtr ptrBegin = new IntPtr();
                        DOCINFO pDInfo = new DOCINFO();
                        int WriteBytes = 0;
                        pDInfo.pDocName = "my test document";
                        pDInfo.pDataType = "RAW";
                        System.Drawing.Printing.PrintDocument fPrintDocument = new System.Drawing.Printing.PrintDocument();
                        PrintDirect.OpenPrinter(fPrintDocument.PrinterSettings.PrinterName, ref ptrBegin, 0);
                        PrintDirect.StartDocPrinter(ptrBegin, 1, ref pDInfo);
                        PrintDirect.StartPagePrinter(ptrBegin);

                        string aaS = Convert.ToChar(10).ToString();
                        string gs = "                                ";
                        gs = jisuankg(gs, 32);
                        string mh1 = "票据编号:" + this.lsh;
                        mh1 = jisuankg(mh1, 32);
                        string mh2 = "结帐时间:" + System.DateTime.Now.ToString();
                        mh2 = jisuankg(mh2, 32);
                        string mh3 = "  收款员:" + ID;
                        mh3 = jisuankg(mh3, 32);
                        string ss = "--------------------------------";
                        ss = jisuankg(ss, 32);
                        string wp1 = "品项名称    单价  数量    小计";
                        wp1 = jisuankg(wp1, 32);
                        // The first document starts directly with the item-column header; no title
                        // or bill header is written ahead of it.
                        PrintDirect.WritePrinter(ptrBegin, wp1, wp1.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        this.adapter7 = new SqlDataAdapter("SELECT * FROM 历史营业 WHERE 单号=@单号", this.conn);
                        this.adapter7.SelectCommand.Parameters.Add(new SqlParameter("@单号", System.Data.SqlDbType.VarChar, 18, "单号"));
                        string a4 = gsmc + "单据"; int rr = 0; rr = (32 - a4.Length * 2) / 2; string s1 = "";
                        for (int i = 0; i < rr; i++) s1 = s1 + " "; a4 = s1 + gsmc + "单据";
                        a4 = jisuankg(a4, 32);
                        // As in F3, da5 is cleared before Fill so the table holds each row of bill
                        // lsh once.
                        this.adapter7.SelectCommand.Parameters[0].Value = this.lsh;
                        this.da5.Clear();
                        this.adapter7.Fill(this.da5, "历史营业");
                        DataTable dt7 = this.da5.Tables["历史营业"];

                        string wp2 = "";
                        // Columns here are not right-aligned: the name cut to five characters,
                        // jisuankg1 at 10, the price, jisuankg1 at 18, the quantity, jisuankg1 at
                        // 22, the subtotal, then jisuankg1 at 32.
                        foreach (DataRow row7 in dt7.Rows)
                        {
                            if (row7["商品名称"].ToString().Length > 5) wp2 = row7["商品名称"].ToString().Substring(0, 5);
                            else wp2 = row7["商品名称"].ToString();
                            wp2 = jisuankg1(wp2, 10);
                            wp2 = wp2 + row7["单价"].ToString();
                            wp2 = jisuankg1(wp2, 18);
                            wp2 = wp2 + row7["数量"].ToString();
                            wp2 = jisuankg1(wp2, 22);
                            wp2 = wp2 + row7["小计"].ToString();
                            wp2 = jisuankg1(wp2, 32);
                            PrintDirect.WritePrinter(ptrBegin, wp2, wp2.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }

                        string bs2 = "";
                        if (checkBox2.Checked == true)
                            bs2 = "是";
                        else if (checkBox2.Checked == false)
                            bs2 = "否";
                        if (hykjzk == 100) hykjzk = 0;
                        string bs0 = "会员:" + bs2.ToString();
                        bs0 = jisuankg(bs0, 13);
                        bs0 = bs0 + "折扣:" + this.pjzk.ToString();
                        bs0 = jisuankg(bs0, 32);
                        string bs3 = "应付:" + this.textBox1.Text;
                        bs3 = jisuankg(bs3, 14);
                        bs3 = bs3 + "实付:" + this.textBox3.Text;
                        bs3 = jisuankg(bs3, 32);
                        string bs4 = "抹零:" + this.textBox13.Text;
                        bs4 = jisuankg(bs4, 14);
                        bs4 = bs4 + "找零:" + this.textBox11.Text;
                        bs4 = jisuankg(bs4, 32);
                        string bs5 = "现金:" + this.textBox4.Text;
                        bs5 = jisuankg(bs5, 14);
                        bs5 = bs5 + "储值卡:" + this.textBox5.Text;
                        bs5 = jisuankg(bs5, 32);
                        string bs6 = "票券:" + this.textBox8.Text;
                        bs6 = jisuankg(bs6, 14);
                        bs6 = bs6 + "信用卡:" + this.textBox9.Text;
                        bs6 = jisuankg(bs6, 32);
                        string bs7 = "签单:" + this.textBox7.Text;
                        bs7 = jisuankg(bs7, 14);
                        bs7 = bs7 + "记帐:" + this.textBox6.Text;
                        bs7 = jisuankg(bs7, 32);
                        string bs8 = "其它:" + this.textBox10.Text;
                        bs8 = jisuankg(bs8, 32);
                        if (checkBox2.Checked == true || this.textBox12.Text != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = textBox12.Text;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k0 = dec1.ToString("0.00");
                            string k2 = "会员卡号:" + this.textBox12.Text;
                            k2 = jisuankg(k2, 32);
                            string k1 = "卡内余额:" + k0;
                            k1 = jisuankg(k1, 32);
                        }
                        // For each non-empty hykh2–hykh5 the balance line k10 is written to the
                        // first document, each costing its own query on conn.
                        if (hykh2 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh2;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");
                            string k20 = "会员卡号:" + hykh2;
                            k20 = jisuankg(k20, 32);
                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (hykh3 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh3;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");
                            string k20 = "会员卡号:" + hykh3;
                            k20 = jisuankg(k20, 32);
                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (hykh4 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh4;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");
                            string k20 = "会员卡号:" + hykh4;
                            k20 = jisuankg(k20, 32);
                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (hykh5 != "")
                        {
                            SqlCommand cmd6 = conn.CreateCommand();
                            cmd6.CommandText = "SELECT 金额 FROM 会员信息 WHERE 卡号=@卡号";
                            cmd6.Parameters.Add(new SqlParameter("@卡号", System.Data.SqlDbType.VarChar, 20, "卡号"));
                            cmd6.Parameters[0].Value = hykh5;
                            conn.Open();
                            decimal dec1 = (decimal)cmd6.ExecuteScalar();
                            conn.Close();
                            string k00 = dec1.ToString("0.00");
                            string k20 = "会员卡号:" + hykh5;
                            k20 = jisuankg(k20, 32);
                            string k10 = "卡内余额:" + k00;
                            k10 = jisuankg(k10, 32);
                            PrintDirect.WritePrinter(ptrBegin, k10, k10.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        if (this.textBox2.Text != "0")
                        {
                            string k23 = "即时折扣:" + this.textBox2.Text;
                            k23 = jisuankg(k23, 32);
                        }
                        // With a count card, the first document gets the 计次卡号 line.
                        if (jckh != "")
                        {
                            int aa2 = cishu - 1;
                            string a22 = "计次卡号:" + jckh;
                            a22 = jisuankg(a22, 32);
                            PrintDirect.WritePrinter(ptrBegin, a22, a22.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                            string aa1 = "剩余次数:" + aa2.ToString();
                            aa1 = jisuankg(aa1, 32);
                        }
                        if (m3 != "")
                        {
                            string zjs = "备注:" + m3;
                            zjs = jisuankg(zjs, 64);
                        }
                        string a23 = "电  话:" + m2.ToString();
                        a23 = jisuankg(a23, 32);
                        string a24 = "地  址:" + m1.ToString();
                        a24 = jisuankg(a24, 32);
                        string a25 = "      欢迎光临";
                        a25 = jisuankg(a25, 32);



                        // The first document is ended and the printer handle closed, then the same
                        // printer is opened again and a second document is started with the same
                        // DOCINFO, so the spooler receives two separate jobs.
                        PrintDirect.EndPagePrinter(ptrBegin);
                        PrintDirect.EndDocPrinter(ptrBegin);
                        PrintDirect.ClosePrinter(ptrBegin);
                        PrintDirect.OpenPrinter(fPrintDocument.PrinterSettings.PrinterName, ref ptrBegin, 0);
                        PrintDirect.StartDocPrinter(ptrBegin, 1, ref pDInfo);
                        PrintDirect.StartPagePrinter(ptrBegin);
                        // The second document opens with the bill number, time and cashier lines,
                        // then the separator.
                        PrintDirect.WritePrinter(ptrBegin, mh1, mh1.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, mh2, mh2.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, mh3, mh3.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, ss, ss.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        string wp11 = "品项名称    技师    助理";
                        wp11 = jisuankg(wp11, 32);
                        PrintDirect.WritePrinter(ptrBegin, wp11, wp11.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        // The item rows are fetched again for the second document, with da5
                        // cleared first so each row appears once.
                        this.adapter7 = new SqlDataAdapter("SELECT * FROM 历史营业 WHERE 单号=@单号", this.conn);
                        this.adapter7.SelectCommand.Parameters.Add(new SqlParameter("@单号", System.Data.SqlDbType.VarChar, 18, "单号"));
                        this.adapter7.SelectCommand.Parameters[0].Value = this.lsh;
                        this.da5.Clear();
                        this.adapter7.Fill(this.da5, "历史营业");
                        DataTable dt72 = this.da5.Tables["历史营业"];
                        string wp22 = "";
                        foreach (DataRow row72 in dt72.Rows)
                        {
                            // Each row shows the name cut to six characters, jisuankg1 at 12,
                            // 技师编号, jisuankg1 at 20, 助理编号, then jisuankg1 at 32.
                            if (row72["商品名称"].ToString().Length > 6) wp22 = row72["商品名称"].ToString().Substring(0, 6);
                            else wp22 = row72["商品名称"].ToString();
                            wp22 = jisuankg1(wp22, 12);
                            wp22 = wp22 + row72["技师编号"].ToString();
                            wp22 = jisuankg1(wp22, 20);
                            wp22 = wp22 + row72["助理编号"].ToString();
                            wp22 = jisuankg1(wp22, 32);
                            PrintDirect.WritePrinter(ptrBegin, wp22, wp22.Length, ref WriteBytes);
                            PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        }
                        PrintDirect.WritePrinter(ptrBegin, ss, ss.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        string a1 = "现  金:" + this.textBox4.Text;
                        a1 = jisuankg(a1, 14);
                        // The 卡号 field shows textBox12 when hykh1 is set, otherwise jckh; with
                        // neither, the label prints with nothing after it.
                        if (hykh1 != "") a1 = a1 + "卡号:" + this.textBox12.Text;
                        else a1 = a1 + "卡号:" + jckh;

                        a1 = jisuankg(a1, 32);
                        PrintDirect.WritePrinter(ptrBegin, a1, a1.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        // 卡消费 reports textBox5 and 总计 reports textBox3.
                        string a2 = "卡消费:" + this.textBox5.Text;
                        a2 = jisuankg(a2, 13);
                        a2 = a2 + "总计:" + this.textBox3.Text;
                        a2 = jisuankg(a2, 32);
                        PrintDirect.WritePrinter(ptrBegin, a2, a2.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);

                        // Six blank lines end the second document before it is closed like the
                        // first.
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, gs, gs.Length, ref WriteBytes);
                        PrintDirect.WritePrinter(ptrBegin, aaS, aaS.Length, ref WriteBytes);
                        PrintDirect.EndPagePrinter(ptrBegin);
                        PrintDirect.EndDocPrinter(ptrBegin);
                        PrintDirect.ClosePrinter(ptrBegin);
                    }
                }
            }
        }
    }
}
