/*
 * Asks Windows through user32's ExitWindowsEx to shut down and power off the computer.
 */
using System;
using System.Runtime.InteropServices;

namespace 会员管理系统
{
	/// <summary>
	/// ClassExitWindow 关闭计算机：请求系统关机并断电。
	/// </summary>
	public class ClassExitWindow
	{
		private const uint EWX_SHUTDOWN=0x00000001;
		private const uint EWX_POWEROFF=0x00000008;

		[DllImport("user32.dll", SetLastError=true)]
		private static extern bool ExitWindowsEx(uint uFlags, uint dwReason);

		public static void ShutDown()
		{
			// The two flags are combined so the shutdown also powers off.
			ExitWindowsEx(EWX_SHUTDOWN|EWX_POWEROFF,0);
		}
	}
}
