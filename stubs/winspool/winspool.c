/*
 * Stand-in for the Windows spooler (winspool.drv), which is not rebuilt here. Mono loads it for
 * "winspool.drv" as libwinspool.drv.so from the program's folder. It exports just what
 * Win32PrinterInfoGetter imports, and answers from the CUPS queue with the printer's name:
 *   printer name  the queue's name
 *   driver name   the queue's option driver-name
 *   port name     the queue's option port-name
 *   provider      the queue's option driver-provider
 *   driver path   the queue's option driver-path
 *   status        PRINTER_STATUS_OFFLINE when the queue is stopped, else 0
 * Options are set with lpadmin (lpadmin -p QUEUE -o port-name-default=IP_127.0.0.1).
 */
#include <cups/cups.h>
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_INVALID_PRINTER_NAME 1801
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_LEVEL 124
#define PRINTER_STATUS_OFFLINE 0x80

typedef int BOOL;
typedef uint32_t DWORD;

typedef struct {
    char *pServerName, *pPrinterName, *pShareName, *pPortName, *pDriverName, *pComment, *pLocation;
    void *pDevMode;
    char *pSepFile, *pPrintProcessor, *pDatatype, *pParameters;
    void *pSecurityDescriptor;
    DWORD Attributes, Priority, DefaultPriority, StartTime, UntilTime, Status, cJobs, AveragePPM;
} PRINTER_INFO_2;

typedef struct {
    DWORD cVersion;
    char *pName, *pEnvironment, *pDriverPath, *pDataFile, *pConfigFile, *pHelpFile, *pDependentFiles,
         *pMonitorName, *pDefaultDataType, *pszzPreviousNames;
    DWORD ftDriverDate[2];
    uint64_t dwlDriverVersion;
    char *pszMfgName, *pszOEMUrl, *pszHardwareID, *pszProvider;
} DRIVER_INFO_6;

static size_t length(const char *s) { return s ? strlen(s) + 1 : 0; }

/* Copies s behind the record, as the spooler does, and returns where it now stands. */
static char *put(char **end, const char *s)
{
    char *p = *end;
    if (!s) return NULL;
    memcpy(p, s, length(s));
    *end += length(s);
    return p;
}

/* FALSE with the size the caller must give when the buffer is too small. */
static BOOL fits(DWORD needed, DWORD cbBuf, DWORD *pcbNeeded)
{
    *pcbNeeded = needed;
    if (cbBuf >= needed) return 1;
    errno = ERROR_INSUFFICIENT_BUFFER;
    return 0;
}

static const char *option(void *hPrinter, const char *name)
{
    cups_dest_t *dest = hPrinter;
    return cupsGetOption(name, dest->num_options, dest->options);
}

BOOL OpenPrinterA(const char *pPrinterName, void **phPrinter, void *pDefault)
{
    (void)pDefault;
    *phPrinter = pPrinterName ? cupsGetNamedDest(CUPS_HTTP_DEFAULT, pPrinterName, NULL) : NULL;
    if (*phPrinter) return 1;
    errno = ERROR_INVALID_PRINTER_NAME;
    return 0;
}

BOOL ClosePrinter(void *hPrinter)
{
    cupsFreeDests(1, hPrinter);
    return 1;
}

BOOL GetPrinterA(void *hPrinter, DWORD Level, unsigned char *pPrinter, DWORD cbBuf, DWORD *pcbNeeded)
{
    const char *name = ((cups_dest_t *)hPrinter)->name;
    const char *port = option(hPrinter, "port-name");
    const char *driver = option(hPrinter, "driver-name");
    const char *state = option(hPrinter, "printer-state");
    PRINTER_INFO_2 *info = (PRINTER_INFO_2 *)pPrinter;
    char *end;

    if (Level != 2) { errno = ERROR_INVALID_LEVEL; return 0; }
    if (!fits(sizeof *info + length(name) + length(port) + length(driver), cbBuf, pcbNeeded)) return 0;

    memset(info, 0, sizeof *info);
    end = (char *)(info + 1);
    info->pPrinterName = put(&end, name);
    info->pPortName = put(&end, port);
    info->pDriverName = put(&end, driver);
    /* A stopped queue is offline. */
    info->Status = (state && atoi(state) == IPP_PSTATE_STOPPED) ? PRINTER_STATUS_OFFLINE : 0;
    return 1;
}

BOOL GetPrinterDriverA(void *hPrinter, const char *pEnvironment, DWORD Level, unsigned char *pDriverInfo, DWORD cbBuf, DWORD *pcbNeeded)
{
    const char *driver = option(hPrinter, "driver-name");
    const char *path = option(hPrinter, "driver-path");
    const char *provider = option(hPrinter, "driver-provider");
    DRIVER_INFO_6 *info = (DRIVER_INFO_6 *)pDriverInfo;
    char *end;

    (void)pEnvironment;
    if (Level != 6) { errno = ERROR_INVALID_LEVEL; return 0; }
    if (!fits(sizeof *info + length(driver) + length(path) + length(provider), cbBuf, pcbNeeded)) return 0;

    memset(info, 0, sizeof *info);
    end = (char *)(info + 1);
    info->pName = put(&end, driver);
    info->pDriverPath = put(&end, path);
    info->pszProvider = put(&end, provider);
    return 1;
}
