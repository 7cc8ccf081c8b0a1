/*
 * A Windows Forms form, split across partial class files, whose state is held in fields: its
 * controls, datasets, SQL Server and OLE DB connections and adapters, and many public string,
 * decimal and int values that code outside the form can set or read. It also declares the Win32
 * CreateFile and CloseHandle functions with their constants, so a device or file can be opened by
 * path and its handle closed again. The constructor builds the controls, and Dispose releases the
 * component container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace 会员管理系统
{
	public partial class Form前台结帐 : System.Windows.Forms.Form
	{
/// <summary>
/// Standard Win32 values: the write-access flag for CreateFile, the disposition that opens only an
/// existing file, and the handle value CreateFile returns when it fails.
/// </summary>
private const uint GENERIC_WRITE=0x40000000;
private const int OPEN_EXISTING=3;
private const int INVALID_HANDLE_VALUE=-1;

/// <summary>
/// The handle comes back as an int, so a result equal to INVALID_HANDLE_VALUE means failure, and
/// any other handle has to be passed to CloseHandle.
/// </summary>
[System.Runtime.InteropServices.DllImport("kernel32.dll")]
private static extern int CreateFile(
	string lpFileName,uint dwDesiredAccess,int dwShareMode,
	int lpSecurityAttributes,int dwCreationDisposition,
	int dwFlagsAndAttributes,int hTemplateFile);

/// <summary>
/// Returns true when the handle given by CreateFile was closed.
/// </summary>
[System.Runtime.InteropServices.DllImport("kernel32.dll")]
private static extern bool CloseHandle(int hObject);
private System.Windows.Forms.Label label1;
		
		private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Dataset fields without initializers start as null until code assigns them.
        /// </summary>
        System.Data.DataSet da;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.CheckBox checkBox1;
		public System.Windows.Forms.TextBox textBox2;
		public System.Windows.Forms.CheckBox checkBox2;
		public System.Windows.Forms.CheckBox checkBox3;
		public System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox textBox4;
		public System.Windows.Forms.CheckBox checkBox4;
		public System.Windows.Forms.TextBox textBox5;
		public System.Windows.Forms.CheckBox checkBox5;
		public System.Windows.Forms.TextBox textBox6;
		public System.Windows.Forms.CheckBox checkBox6;
		public System.Windows.Forms.TextBox textBox7;
		public System.Windows.Forms.CheckBox checkBox7;
		public System.Windows.Forms.TextBox textBox8;
		public System.Windows.Forms.CheckBox checkBox8;
		public System.Windows.Forms.TextBox textBox9;
		public System.Windows.Forms.CheckBox checkBox9;
		public System.Windows.Forms.TextBox textBox10;
		public System.Windows.Forms.CheckBox checkBox10;
		public System.Windows.Forms.TextBox textBox11;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		public System.Windows.Forms.TextBox textBox12;
		public System.Windows.Forms.TextBox textBox13;
		private System.Windows.Forms.Label label12;
		System.Data.DataSet da1;
		System.Data.DataSet da2;
        System.Data.DataSet da3;
        System.Data.DataSet da4;
		private System.Windows.Forms.Button btnend;
		private System.Windows.Forms.Button btncancel;
		private System.Windows.Forms.Timer timer1;
private IContainer components;
		/// <summary>
		/// Public, so the caller can supply connections and adapters before the form uses them.
		/// </summary>
		public System.Data.SqlClient.SqlConnection conn;
		public System.Data.OleDb.OleDbConnection conn1;
		public System.Data.OleDb.OleDbDataAdapter adapter;
		public System.Data.SqlClient.SqlDataAdapter adapter1;
		public System.Data.SqlClient.SqlDataAdapter adapter2;
		public System.Data.SqlClient.SqlDataAdapter adapter3;
		public System.Data.SqlClient.SqlDataAdapter adapter4;
		public System.Data.SqlClient.SqlDataAdapter adapter5;
		public System.Data.SqlClient.SqlDataAdapter adapter6;
		public System.Data.SqlClient.SqlDataAdapter adapter7;
		public System.Data.SqlClient.SqlDataAdapter adapter8;

		/// <summary>
		/// Public values that code outside the form can set before showing it or read afterwards.
		/// </summary>
		public string ID;
		public string qtbh;
		public decimal xfje;
		public decimal hyje;
		public decimal zkjeOFhyje;
		public decimal ssje;
		public string mlje;
		public string jfcs;
		/// <summary>
		/// Private counters and amounts that start at zero.
		/// </summary>
		private int csjfcs=0;
		private decimal jejfcs=0;
		private string mmsz;
		public string POSbh;
		public string bmmc;
		public string lsh;
		public string hym1;
		public string hym2;
		public string hym3;
		public string hym4;
		public string hym5;
		public string kzfje1;
		public string kzfje2;
		public string kzfje3;
		public string kzfje4;
		public string kzfje5;
		public string xjfk;
		public string czkfk;
		public string jzxffk;
		public string jlqdfk;
		public string xjjfk;
		public string xykfk;
		public string qtfsfk;
		public string gsmc;
		/// <summary>
		/// These start as empty strings rather than null, so string calls on them do not throw
		/// before they are assigned.
		/// </summary>
		public string hykh1="";
		public string hykh2="";
		public string hykh3="";
		public string hykh4="";
		public string hykh5="";
		public string jckh="";
		public string dypxbh="";
		public int cishu=0;
		public decimal cjine=0;
		public string jzkhbh="";
		public string jzkhmc="";
		/// <summary>
		/// Starts as true unless the caller changes it.
		/// </summary>
		public bool shezhi=true;
		public string xfklx="";
		/// <summary>
		/// Reference to a Form前台营业 instance, null until assigned.
		/// </summary>
		public Form前台营业 f1;
		private int hykjzk=0;
		private int pjzk=0;
		private int jstcbl=0;
		private int zltcbl=0;

		private System.Windows.Forms.Label label13;
		private System.Data.DataSet da5;
		private System.Data.DataSet da6;
		private string tcsz;
		public string zdml;
		public int zdmlje=0;

		public Form前台结帐()
		{
           
			// Creates the controls; the control fields stay null until this has run.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true, that is, when called
			// through Dispose() and not from the finalizer.
			if( disposing )
			{
				// Guard, since components may be null.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always called, so the base Form also releases its own resources.
			base.Dispose( disposing );
		}

	}
}
