/*
 * Asks WMI for Win32_Printer entries whose name ends with the given printer name and reports the
 * first match as online when its WorkOffline property is false. No match gives offline, while a
 * property that cannot be read or cast gives online. The async form runs the same query on a task.
 */
using System.Management;
using System.Threading.Tasks;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus
{
    public class PrinterStatusGetterFromWMI : IStatusGetter
    {
        private string PrinterName { get; }

        public PrinterStatusGetterFromWMI(string printerName)
        {
            this.PrinterName = printerName;
        }

        public bool IsOnline()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(string.Format("SELECT * from Win32_Printer WHERE Name LIKE '%{0}'", EscapeForWql(PrinterName))))
            {
                using (ManagementObjectCollection printers = searcher.Get())
                    foreach (ManagementBaseObject printer in printers)
                    {
                        try
                        {
                            return !(bool)printer.GetPropertyValue("WorkOffline");
                        }
                        catch
                        {
                            return true;
                        }
                        finally
                        {
                            printer.Dispose();
                        };
                    }
            }

            return false;
        }

        private static string EscapeForWql(string value)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash added for a
            // quote is not doubled again. A null name stays null.
            return value?.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        public Task<bool> IsOnlineAsync()
        {
            return Task.Factory.StartNew(() => IsOnline());
        }
    }
}
