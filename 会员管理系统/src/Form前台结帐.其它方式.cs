/*
 * Handles the checkout form's "other payment" checkbox and declares raw-printing entry points.
 * When the box is checked while the field qtfsfk equals "1" and the amount paid so far is still
 * below the amount due, it locks the other payment controls and opens a modal dialog. That dialog
 * gets this form, the connection, the seven per-method amounts and the due amount. When the box is
 * unchecked, it zeroes the other-payment amount, recomputes change and unlocks checkBox1–3 only if
 * none of checkBox4–9 is checked. The nested PrintDirect class wraps the Windows spooler calls,
 * which run in the order open, start document, start page, write, end page, end document, close.
 */
namespace 会员管理系统 {
    
    
    public partial class Form前台结帐 : System.Windows.Forms.Form {
        
#region "Event handlers"

        /// <summary>
        /// The click has already toggled Checked when this runs, so each branch reacts to the new
        /// state.
        /// </summary>
        private void checkBox10_Click(object sender, System.EventArgs e) {
            // Unless qtfsfk is exactly "1", a click changes nothing here.
            if (qtfsfk == "1")
                if ((checkBox10.Checked == true)) {
                    decimal yfje = System.Convert.ToDecimal(textBox3.Text);
                    // Paid total is the sum of textBox4 to textBox10. Convert.ToDecimal throws on
                    // text that is not a number, so every box must hold one. Example: due 100.00
                    // with cash 60.00 and card 40.00 gives 100.00, so the message below is shown
                    // and no dialog opens.
                    decimal ffje = (((((((System.Convert.ToDecimal(textBox4.Text) + System.Convert.ToDecimal(textBox5.Text)) + System.Convert.ToDecimal(textBox6.Text)) + System.Convert.ToDecimal(textBox7.Text)) + System.Convert.ToDecimal(textBox8.Text)) + System.Convert.ToDecimal(textBox9.Text)) + System.Convert.ToDecimal(textBox10.Text)));
                    if ((yfje <= ffje))
                        System.Windows.Forms.MessageBox.Show("付款金额已大于等于应付金额！", "消息框标题", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    else {
                        checkBox10.Checked = true;
                        // Locking these controls keeps the entered amounts from changing while the
                        // dialog works on a copy of them.
                        checkBox1.Enabled = false;
                        checkBox2.Enabled = false;
                        checkBox3.Enabled = false;
                        textBox2.Enabled = false;
                        textBox12.Enabled = false;
                        textBox13.Enabled = false;
                        // This is reset to true only by the unchecked branch, and only when no
                        // other method box is checked.
                        this.shezhi = false;
                        // The dialog receives decimal copies of each amount as they stand now,
                        // plus a reference to this form.
                        会员管理系统.Form结帐其它方式 shezhixjfk = new 会员管理系统.Form结帐其它方式();
                        shezhixjfk.f1 = this;
                        shezhixjfk.conn = this.conn;
                        shezhixjfk.xjfk = System.Convert.ToDecimal(textBox4.Text);
                        shezhixjfk.czkfk = System.Convert.ToDecimal(textBox5.Text);
                        shezhixjfk.jzxffk = System.Convert.ToDecimal(textBox6.Text);
                        shezhixjfk.jlqdfk = System.Convert.ToDecimal(textBox7.Text);
                        shezhixjfk.xjjfk = System.Convert.ToDecimal(textBox8.Text);
                        shezhixjfk.xykfk = System.Convert.ToDecimal(textBox9.Text);
                        shezhixjfk.qtfsfk = System.Convert.ToDecimal(textBox10.Text);
                        shezhixjfk.yfje = System.Convert.ToDecimal(textBox3.Text);
                        // ShowDialog blocks until the dialog closes.
                        shezhixjfk.ShowDialog();
                    }
                }
                else
                    if ((checkBox10.Checked == false)) {
                        checkBox10.Checked = false;
                        // The other-payment amount is cleared before the total is recomputed, so
                        // it no longer counts as paid.
                        textBox10.Text = "0.00";
                        decimal yfje = System.Convert.ToDecimal(textBox3.Text);
                        decimal ffje = (((((((System.Convert.ToDecimal(textBox4.Text) + System.Convert.ToDecimal(textBox5.Text)) + System.Convert.ToDecimal(textBox6.Text)) + System.Convert.ToDecimal(textBox7.Text)) + System.Convert.ToDecimal(textBox8.Text)) + System.Convert.ToDecimal(textBox9.Text)) + System.Convert.ToDecimal(textBox10.Text)));
                        // Change is paid minus due, and zero otherwise. Example: due 100.00 and
                        // paid 120.00 gives "20.00" in textBox11.
                        if ((yfje < ffje)) {
                            decimal zhl = (ffje - yfje);
                            textBox11.Text = zhl.ToString("0.00");
                        }
                        else
                            textBox11.Text = "0.00";
                        // If any of checkBox4–9 is still checked, checkBox1–3 stay disabled and
                        // shezhi stays false.
                        if (((((((checkBox4.Checked == false) 
                                    && (checkBox5.Checked == false)) 
                                    && (checkBox6.Checked == false)) 
                                    && (checkBox7.Checked == false)) 
                                    && (checkBox8.Checked == false)) 
                                    && (checkBox9.Checked == false))) {
                            this.shezhi = true;
                            checkBox1.Enabled = true;
                            checkBox2.Enabled = true;
                            checkBox3.Enabled = true;
                        }
                    }
        }
#endregion

/// <summary>
/// The winspool.drv entry points are static, so callers use them without an instance. A printer
/// handle from OpenPrinter is passed to every later call.
/// </summary>
public class PrintDirect
    {
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Unicode, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long OpenPrinter(string pPrinterName, ref System.IntPtr phPrinter, int pDefault);
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Unicode, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long StartDocPrinter(System.IntPtr hPrinter, System.Int32 Level, ref DOCINFO pDocInfo);
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long StartPagePrinter(System.IntPtr hPrinter);
        /// <summary>
        /// This entry is ANSI, so the managed string is marshalled as single-byte text. buf is the
        /// byte count to send, and pcWritten receives the count actually written.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long WritePrinter(System.IntPtr hPrinter, string data, int buf, ref int pcWritten);
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long EndPagePrinter(System.IntPtr hPrinter);
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long EndDocPrinter(System.IntPtr hPrinter);
        [System.Runtime.InteropServices.DllImport("winspool.drv", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, 
            CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static extern long ClosePrinter(System.IntPtr hPrinter);

        public PrintDirect()
        {
        }

    }

        /// <summary>
        /// Used with StartDocPrinter at Level 1. The fields are wide strings to match that Unicode
        /// import. pDataType names the data format, such as "RAW", and a null pOutputFile sends
        /// output to the printer instead of a file.
        /// </summary>
        public struct DOCINFO
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public string pDocName;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public string pOutputFile;
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
            public string pDataType;
        }

    }
}
