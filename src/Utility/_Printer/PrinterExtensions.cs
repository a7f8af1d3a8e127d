/*
 * Lazily yields the names of the printers installed on the machine, casting each entry of
 * PrinterSettings.InstalledPrinters to string.
 */
using System.Collections.Generic;
using System.Drawing.Printing;

namespace SoftwareUpdateNotification.Models.Utility._Printer
{
	public static class PrinterExtensions
	{
		public static IEnumerable<string> EnumPrinterName()
		{
			foreach (string printerName in PrinterSettings.InstalledPrinters)
			{
				yield return printerName;
			}
		}
	}
}
