/*
 * Runs the program from its login form to its exit. It covers a right, a wrong and a thrice wrong
 * password, a cancelled close, and the choices Formclose offers once the main window is closed.
 * MainThenExit supplies the closing steps and its number picks the choice: in these facts 0 quits,
 * 1 also asks for power off and 2 writes a database backup first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace 会员管理系统.Tests
{
	/// <summary>Log in, main window, exit: through Main, the login form and Formclose.</summary>
	public class StartTests
	{
		/// <summary>
		/// The table keeps rows from earlier runs, so facts compare counts before and after.
		/// </summary>
		static int WrongLogs()
		{
			return Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM 系统日志 WHERE 系统日志 LIKE '登录系统密码错误%'"));
		}

		/// <summary>Waits for the main window, closes the start-up reminders, then closes it and picks an exit choice.</summary>
		static Func<bool>[] MainThenExit(int choice)
		{
			return new Func<bool>[] {
				App.MainWindow,
				() => { var m = App.Open("Form主界面"); App.Post(m, m.Close); return true; },
				App.Exit(choice),
			};
		}

		[Fact]
		public void RightPasswordOpensMainWindowAndQuitEnds()
		{
			bool seen = false;
			// The assignment is the step's result, so the step repeats until the main window is
			// found, and seen records that it was.
			var steps = new Func<bool>[] { App.LogIn("123"), () => seen = App.Open("Form主界面") != null }.Concat(MainThenExit(0)).ToArray();
			App.Run(steps);
			Assert.True(seen);
		}

		[Fact]
		public void WrongPasswordWarnsAndLogs()
		{
			int before = WrongLogs();
			App.Messages.Clear();
			// The login form is still open after the warning is closed, since the third step
			// clicks its myXPButton2.
			App.Run(App.LogIn("bad"), App.CloseMessage, () => { App.Click(App.Open("Form用户登录"), "myXPButton2"); return true; });
			Assert.Equal("密码错误！", App.Messages.Single());
			Assert.Equal(before + 1, WrongLogs());
		}

		[Fact]
		public void ThirdWrongPasswordEndsTheProgram()
		{
			App.Messages.Clear();
			// Each warning is closed before the next try; the last message noted is the exit
			// notice.
			App.Run(App.LogIn("bad"), App.CloseMessage, App.LogIn("bad"), App.CloseMessage, App.LogIn("bad"), App.CloseMessage);
			Assert.Equal("密码三次输入错误，程序将退出！", App.Messages.Last());
		}

		[Fact]
		public void CancelKeepsMainWindowOpen()
		{
			bool stillOpen = false;
			// Formclose's myXPButton2 dismisses it with the main window left open; Skip(1) drops
			// MainThenExit's wait for the main window, which is already up.
			var steps = new Func<bool>[] {
				App.LogIn("123"),
				App.MainWindow,
				() => { var m = App.Open("Form主界面"); App.Post(m, m.Close); return true; },
				() => { var f = App.Open("Formclose"); if (f == null) return false; App.Click(f, "myXPButton2"); return true; },
				() => stillOpen = App.Open("Formclose") == null && App.Open("Form主界面") != null,
			}.Concat(MainThenExit(0).Skip(1)).ToArray();
			App.Run(steps);
			Assert.True(stillOpen);
		}

		[Fact]
		public void BackupThenQuitWritesADumpOfTheDatabase()
		{
			string dir = Path.Combine(Application.StartupPath, "Backup");
			// Files that were there before the run are set aside so the one new dump can be picked
			// out below.
			var before = Directory.Exists(dir) ? Directory.GetFiles(dir) : new string[0];
			App.Run(new Func<bool>[] { App.LogIn("123") }.Concat(MainThenExit(2)).ToArray());
			// Single fails if the backup wrote no new file or more than one.
			string dump = Directory.GetFiles(dir).Except(before).Single();
			string text = File.ReadAllText(dump);
			Assert.Contains("CREATE TABLE `员工信息`", text);
			Assert.Contains("CREATE TABLE `营业`", text);
		}

		[Fact]
		public void QuitAndPowerOffAsksTheSystemToPowerOff()
		{
			// HY_POWEROFF_LOG, if set, names the file that the power-off request lands in;
			// otherwise poweroff.log in the user profile.
			string log = Environment.GetEnvironmentVariable("HY_POWEROFF_LOG") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "poweroff.log");
			long before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
			App.Run(new Func<bool>[] { App.LogIn("123") }.Concat(MainThenExit(1)).ToArray());
			Assert.Equal(before + 1, File.ReadAllLines(log).Length);
		}
	}
}
