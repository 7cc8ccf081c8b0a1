/* Stand-in for user32.dll's ExitWindowsEx, called by ClassExitWindow.ShutDown() when Formclose
 * is told to shut the computer down. It records the request, one line with the time and the
 * flags appended to the file named by HY_POWEROFF_LOG (default ~/poweroff.log), and reports
 * success; it never powers anything off. Built by gcc from 会员管理系统.csproj, mapped by
 * App.config's dllmap. */
#include <stdio.h>
#include <stdlib.h>
#include <time.h>

int ExitWindowsEx(unsigned int uFlags, unsigned int dwReason)
{
	const char *log = getenv("HY_POWEROFF_LOG");
	char path[4096], stamp[32];
	time_t now = time(NULL);
	struct tm tm;
	FILE *file;

	if (log == NULL || log[0] == '\0') {
		snprintf(path, sizeof path, "%s/poweroff.log", getenv("HOME"));
		log = path;
	}
	file = fopen(log, "a");
	if (file == NULL)
		return 0;
	localtime_r(&now, &tm);
	strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", &tm);
	fprintf(file, "%s ExitWindowsEx uFlags=0x%08X dwReason=0x%08X\n", stamp, uFlags, dwReason);
	fclose(file);
	return 1;
}
