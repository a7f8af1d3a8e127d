/*
 * Picks the status getter for a driver from its type and port. Printers on USB use WMI and
 * printers on the network use printer info, both looked up by friendly name. Scanners, and any
 * other driver type, use WinUSB by vendor and product ID or the network by destination. Every
 * other port combination returns null, so callers must handle a missing getter.
 */
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices;
using _Port = SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus
{
    public class StatusGetterCreater
    {
        public IStatusGetter Create(DriverInformation driverInfo)
        {
            switch (driverInfo.Type)
            {
                case DriverInformation.DriverType.Printer:

                    switch (driverInfo.Port.Type)
                    {
                        case _Port.PortType.USB:
                            return new PrinterStatusGetterFromWMI(driverInfo.FriendlyName);
                        case _Port.PortType.NET:
                            return new PrinterStatusGetterFromPrinterInfo(driverInfo.FriendlyName);
                        default:
                            return null;
                    }

                case DriverInformation.DriverType.Scanner:
                default:

                    if (driverInfo.Port.Type == _Port.PortType.WINUSB)
                    {
                        // A WINUSB port type whose object is not a WinUSBPort also gives null,
                        // because the IDs cannot be read from it.
                        var p = driverInfo.Port as _Port.WinUSBPort;
                        if (p == null) { return null; }
                        return new Status.ScannerStatusGetterFromWinUSB(p.VID, p.PID);
                    }
                    if (driverInfo.Port.Type == _Port.PortType.NET) 
                        return new Status.ScannerStatusGetterFromNetwork(driverInfo.Port.Destination);

                    return null;
            }
        }
    }
}
