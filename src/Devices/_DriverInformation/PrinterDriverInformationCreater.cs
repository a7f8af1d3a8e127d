/*
 * Builds DriverInformation records for the printers installed on the system. EnumDriverInformation
 * takes each printer name from PrinterExtensions and maps it through GetDriverInformation. That
 * method queries printer and driver details via Win32PrinterInfoGetter, classifies the port
 * through PortGetter, and marks XPS drivers by the driver DLL's file name. The mapping is
 * deferred, so printers are queried when the sequence is iterated, and again on each iteration.
 */
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;
using SoftwareUpdateNotification.Models.Devices.Win32;
using SoftwareUpdateNotification.Models.Utility._Printer;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation
{
    public class PrinterDriverInformationCreater
    {
        public DriverInformation GetDriverInformation(string printerName)
        {
            var printerInfo = Win32PrinterInfoGetter.GetPrinterInfo(printerName);
            var driverInfo  = Win32PrinterInfoGetter.GetDriverInfo(printerName);
            // PortGetter falls back to ETCPort when no other kind matches, so the record always
            // gets a non-null port.
            var port        = PortGetter.GetPrinterPort(printerInfo.pPortName);
            return new DriverInformation(PrinterName:     printerInfo.pPrinterName,
                                         DriverName:      printerInfo.pDriverName,
                                         Manufacturer:    driverInfo.Provider,
                                         Port:            port,
                                         IsXpsDriver:     IsXpsDriver(driverInfo.DriverPath),
                                         Type:            DriverInformation.DriverType.Printer);
        }

        /// <summary>
        /// True only when the file name of the driver path equals the fixed DLL name exactly, with
        /// case counted; an exception from Path.GetFileName counts as false.
        /// </summary>
        private bool IsXpsDriver(string driverPath)
        {
            try
            {
                return Path.GetFileName(driverPath) == "mxdwdrv.dll";
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        public IEnumerable<DriverInformation> EnumDriverInformation()
        {
            var printerNames = PrinterExtensions.EnumPrinterName();
            return printerNames.Select(printerName => GetDriverInformation(printerName));
        }
    }
}
