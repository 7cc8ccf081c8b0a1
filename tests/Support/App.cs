using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace 会员管理系统.Tests
{
	/// <summary>
	/// Runs the program from its Main on an STA thread and drives it: each step runs on the UI thread, on a timer tick,
	/// and is retried until it returns true (so it also runs inside modal dialogs and message boxes).
	/// </summary>
	public static class App
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
		public static readonly List<string> Messages = new List<string>();
		// Mono 6.8 crashes finalizing a closed dialog whose owner is set; keep every form seen alive for the run.
		static readonly HashSet<Form> seen = new HashSet<Form>();

		public static void Run(params Func<bool>[] steps)
		{
			Exception failure = null;
			bool done = false;
			var t = new Thread(() =>
			{
				int i = 0, ticks = 0;
				var timer = new System.Windows.Forms.Timer { Interval = 100 };
				timer.Tick += (s, e) =>
				{
					if (failure != null) { TearDown(); return; }
					if (Environment.GetEnvironmentVariable("HY_TRACE") != null) Console.Error.WriteLine("tick " + ticks + " step " + i + " forms " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Visible ? "+" : "-"))));
					if (++ticks > 600) { failure = new TimeoutException("step " + i + " never passed"); return; }
					foreach (Form f in Application.OpenForms) seen.Add(f);
					if (i >= steps.Length) return;
					try { if (steps[i]()) i++; }
					catch (Exception ex) { failure = ex; }
				};
				timer.Start();
				try { typeof(Form主界面).GetMethod("Main", All).Invoke(null, null); }
				catch (Exception ex) { failure = failure ?? ex; }
				timer.Stop();
				done = i >= steps.Length;
				if (!done && failure == null) failure = new Exception("the program ended at step " + i);
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (failure != null) throw new Exception("UI run failed", failure);
		}

		/// <summary>
		/// After a failure, one window a tick: the top window is closed (posted, so the main window's Formclose runs
		/// outside the tick) and Formclose quits. Application.Exit would leave the main window open and the run waiting.
		/// </summary>
		static void TearDown()
		{
			var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
			if (top == null)
				return;
			if (top.GetType().Name == "Formclose")
			{
				Get<ComboBox>(top, "comboBox1").SelectedIndex = 0;
				Click(top, "myXPButton1");
			}
			else
				Post(top, top.Close);
		}

		/// <summary>The visible open form of that type, or null.</summary>
		public static Form Open(string type)
		{
			return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == type && f.Visible);
		}

		/// <summary>Closes an open message box, noting its text; false when none is open.</summary>
		public static bool CloseMessage()
		{
			var m = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
			if (m == null) return false;
			Messages.Add((string)m.GetType().GetField("msgbox_text", All).GetValue(m));
			m.Close();
			return true;
		}

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, All).GetValue(o);
		}

		public static void Set(object o, string field, object value)
		{
			o.GetType().GetField(field, All).SetValue(o, value);
		}

		/// <summary>Clicks a button after the current tick, so a modal window it opens doesn't hold up the steps.</summary>
		public static void Click(object form, string button)
		{
			var b = Get<Button>(form, button);
			Post(b, b.PerformClick);
		}

		/// <summary>Queues a key press (WM_KEYDOWN) for the control in Mono's message queue, where the X server's key presses arrive,
		/// so the message loop pre-processes and dispatches it as it does a user's.</summary>
		public static void Key(Control c, Keys key)
		{
			var xplatui = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
			var msg = xplatui.Assembly.GetType("System.Windows.Forms.Msg");
			xplatui.GetMethod("PostMessage", All, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
				.Invoke(null, new object[] { c.Handle, Enum.ToObject(msg, 0x100), (IntPtr)(int)key, IntPtr.Zero });
		}

		/// <summary>The control in c that holds the keyboard focus, or null.</summary>
		public static Control Focused(Control c)
		{
			if (c.Focused) return c;
			foreach (Control k in c.Controls) { var f = Focused(k); if (f != null) return f; }
			return null;
		}

		public static void Post(Control c, Action a)
		{
			c.BeginInvoke(a);
		}

		public static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, All).Invoke(o, args);
		}

		public static Func<bool> Do(Action a)
		{
			return () => { a(); return true; };
		}

		/// <summary>Closes the start-up reminders; true once the main window is open and neither is left.</summary>
		public static bool MainWindow()
		{
			Open("Form生日提醒")?.Close();
			Open("Formmaxbj")?.Close();
			return Open("Form主界面") != null && Open("Form生日提醒") == null && Open("Formmaxbj") == null;
		}

		/// <summary>Clicks an item of the main window's menu (posted: it opens its module).</summary>
		public static Func<bool> Menu(string item)
		{
			return () => { var m = Open("Form主界面"); Post(m, () => Get<MenuItem>(m, item).PerformClick()); return true; };
		}

		/// <summary>Answers OK to the open message box (a confirmation), noting its text; false when none is open.</summary>
		public static bool Ok()
		{
			var m = Open("MessageBoxForm");
			if (m == null) return false;
			Messages.Add(Get<string>(m, "msgbox_text"));
			Get<Button[]>(m, "buttons")[0].PerformClick();
			return true;
		}

		/// <summary>Takes a choice of Formclose (0 quit, 1 quit and power off, 2 back up and quit, 3 back up and power off) once it is open.</summary>
		public static Func<bool> Exit(int choice)
		{
			return () =>
			{
				var f = Open("Formclose");
				if (f == null) return false;
				Get<ComboBox>(f, "comboBox1").SelectedIndex = choice;
				Click(f, "myXPButton1");
				return true;
			};
		}

		/// <summary>Logs in through the login form as the seeded operator.</summary>
		public static Func<bool> LogIn(string password)
		{
			return () =>
			{
				var f = Open("Form用户登录");
				if (f == null) return false;
				Get<TextBox>(f, "txtPassword").Text = password;
				Click(f, "myXPButton1");
				return true;
			};
		}
	}

	/// <summary>Direct access to the stand-in's databases for setting up and checking rows.</summary>
	public static class Db
	{
		public static string Cs(string db)
		{
			return "Server=127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("HY_DB_PORT") ?? "3307") + ";User ID=" +
				(Environment.GetEnvironmentVariable("HY_DB_USER") ?? "hy") + ";Database=" + db + ";AllowUserVariables=true";
		}

		public static object Scalar(string sql, params object[] args)
		{
			return Exec(sql, true, "slhy", args);
		}

		public static void Run(string sql, params object[] args)
		{
			Exec(sql, false, "slhy", args);
		}

		public static object Exec(string sql, bool scalar, string db, object[] args)
		{
			using (var c = new MySqlConnection(Cs(db)))
			{
				c.Open();
				var cmd = new MySqlCommand(sql, c);
				for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
				return scalar ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
			}
		}
	}
}
