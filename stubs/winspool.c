/* Stand-in for winspool.drv (Windows print spooler), the raw calls of the nested PrintDirect
 * classes (Form前台结帐, Form历史结帐单据, Form储值卡取款) that send a receipt to the ticket printer
 * when POS.打印机 is 'a'. Each document goes to its own file, named by the time it started,
 * in the folder named by HY_RAW_PRINTER_DIR (default ~/RawPrinter); the file holds the bytes
 * WritePrinter is given. Built by gcc from 会员管理系统.csproj, mapped by App.config's dllmap.
 * The C# side declares every result as long, so they are 64-bit here; nonzero is success. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <time.h>
#include <sys/stat.h>
#include <sys/time.h>

typedef struct {
	FILE *file;
} Printer;

/* DOC_INFO_1, three wide strings; the name of the file is taken from the time instead. */
typedef struct {
	const uint16_t *pDocName;
	const uint16_t *pOutputFile;
	const uint16_t *pDataType;
} DOCINFO;

int64_t OpenPrinter(const uint16_t *pPrinterName, void **phPrinter, int pDefault)
{
	*phPrinter = calloc(1, sizeof(Printer));
	return *phPrinter != NULL;
}

int64_t StartDocPrinter(void *hPrinter, int32_t Level, DOCINFO *pDocInfo)
{
	Printer *printer = hPrinter;
	const char *dir = getenv("HY_RAW_PRINTER_DIR");
	char folder[4096], path[4096 + 64], stamp[32];
	struct timeval now;
	struct tm tm;

	if (dir == NULL || dir[0] == '\0') {
		snprintf(folder, sizeof folder, "%s/RawPrinter", getenv("HOME"));
		dir = folder;
	}
	mkdir(dir, 0777);
	gettimeofday(&now, NULL);
	localtime_r(&now.tv_sec, &tm);
	strftime(stamp, sizeof stamp, "%Y%m%d-%H%M%S", &tm);
	snprintf(path, sizeof path, "%s/%s-%06ld.prn", dir, stamp, (long)now.tv_usec);
	printer->file = fopen(path, "wb");
	return printer->file != NULL;
}

int64_t StartPagePrinter(void *hPrinter)
{
	return 1;
}

/* The callers pass the text's string.Length as buf, and Mono hands the text over as UTF-8 (up to
 * its first NUL): the first buf characters are written. */
int64_t WritePrinter(void *hPrinter, const char *data, int buf, int *pcWritten)
{
	Printer *printer = hPrinter;
	int n = 0;

	for (int c = 0; c < buf && data[n] != '\0'; c++)
		do n++; while ((data[n] & 0xC0) == 0x80);
	*pcWritten = (int)fwrite(data, 1, n, printer->file);
	return *pcWritten == n;
}

int64_t EndPagePrinter(void *hPrinter)
{
	return 1;
}

int64_t EndDocPrinter(void *hPrinter)
{
	Printer *printer = hPrinter;
	int closed = fclose(printer->file) == 0;

	printer->file = NULL;
	return closed;
}

int64_t ClosePrinter(void *hPrinter)
{
	free(hPrinter);
	return 1;
}
