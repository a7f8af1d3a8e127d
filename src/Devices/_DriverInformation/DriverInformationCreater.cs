/*
 * Builds DriverInformation records for printers by joining the Win32 printer record, the driver
 * record and the port parsed from the printer's port name, and flags XPS drivers by the driver
 * file name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;
using SoftwareUpdateNotification.Models.Devices.Win32;
using SoftwareUpdateNotification.Models.Utility._Printer;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation
{
    public class DriverInformationCreater
    {
        public DriverInformation GetDriverInformation(string printerName)
        {
            var printerInfo = Win32PrinterInfoGetter.GetPrinterInfo(printerName);
            var driverInfo = Win32PrinterInfoGetter.GetDriverInfo(printerName);
            var port = PortGetter.GetPrinterPort(printerInfo.pPortName);

            return new DriverInformation(printerInfo.pPrinterName,
                                         printerInfo.pDriverName,
                                         driverInfo.Provider,
                                         port,
                                         this.IsXpsDriver(driverInfo.DriverPath),
                                         DriverInformation.DriverType.Printer);
        }

        private bool IsXpsDriver(string driverPath)
        {
            // Any exception from Path.GetFileName, such as one from a malformed path, is treated
            // as not XPS.
            try
            {
                // The match is exact and case-sensitive, so a path ending in MXDWDRV.DLL yields
                // false.
                return Path.GetFileName(driverPath) == @"mxdwdrv.dll";
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public IEnumerable<DriverInformation> EnumDriverInformation()
        {
            // Select is deferred, so each printer's lookups run only as the sequence is
            // enumerated, and run again on every enumeration.
            return
                PrinterExtensions.EnumPrinterName()
                    .Select(printerName => this.GetDriverInformation(printerName));
        }
    }
}
