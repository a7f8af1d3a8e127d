/*
 * Chooses how a printer's online status is checked from its port type: USB ports use a WMI-based
 * getter and network ports use a printer-information getter.
 */
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus
{
    public class PrinterStatusGetterCreater
    {
        public IPrinterStatusGetter Create(DriverInformation driverInfo)
        {
            switch(driverInfo.Port.Type)
            {
                case PortType.USB:
                    // USBやCUPS、LPT,FIL.WSDのポートの場合
                    return new PrinterStatusGetterFromWMI();

                case PortType.NET:
                    // TCP/IPの場合
                    return new PrinterStatusGetterFromPrinterInfo();
                
                default:
                    // Any other port type yields null, so callers must check the result before
                    // calling IsOnline.
                    return null;
            }
        }
    }
}
