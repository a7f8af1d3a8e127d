/*
 * Gives a network data setter built from the port's destination for drivers on a network port, and
 * null for every other port type, whatever the driver type.
 */
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices;
using _Port = SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.SetData
{
public class PrinterDataSetterCreater
    {
        public IPrinterDataSetter Create(DriverInformation driverInfo)
        {
            switch (driverInfo.Port.Type)
            {
                case _Port.PortType.NET:
                    return new DevDataSetterFromNetwork(driverInfo.Port.Destination);
                default:
                    return null;
            }
        }
    }
}
