/*
 * Decides whether a printer is online from the status bits that Win32PrinterInfoGetter reports for
 * its name. It splits the status into the PrinterInfoStatus flags it contains and treats the
 * printer as online unless Offline is among them. The async form runs the same check on a task.
 */
using SoftwareUpdateNotification.Models.Devices.Win32;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus
{
    public class PrinterStatusGetterFromPrinterInfo : IStatusGetter
    {
        private string PrinterName { get; }

        public PrinterStatusGetterFromPrinterInfo(string printerName)
        {
            this.PrinterName = printerName;
        }


        public bool IsOnline()
        {
            var status = Win32PrinterInfoGetter.GetPrinterInfo(PrinterName).Status;
            return !(ConvertToPrinterInfoStatusList(status).Contains(Win32PrinterInfoGetter.PrinterInfoStatus.Offline));
        }

        public IEnumerable<Win32PrinterInfoGetter.PrinterInfoStatus> ConvertToPrinterInfoStatusList(uint status)
        {
            // A status of zero maps to Ready alone. Otherwise every value other than Ready whose
            // bits are all set in the status is returned, so a status that combines two flags
            // yields both.
            if (status == 0) { return new Win32PrinterInfoGetter.PrinterInfoStatus[1] { Win32PrinterInfoGetter.PrinterInfoStatus.Ready }; }
            return EnumratePrinterInfoStatus().Where(e => e != Win32PrinterInfoGetter.PrinterInfoStatus.Ready).Where(e => ((uint)e & status) == (uint)e);
        }

        private IEnumerable<Win32PrinterInfoGetter.PrinterInfoStatus> EnumratePrinterInfoStatus()
        {
            foreach (var e in Enum.GetValues(typeof(Win32PrinterInfoGetter.PrinterInfoStatus))) { yield return (Win32PrinterInfoGetter.PrinterInfoStatus)e; };
        }

        public Task<bool> IsOnlineAsync()
        {
            return Task.Factory.StartNew(() => IsOnline());
        }
    }
}
