/*
 * Catch-all port kind for names PortGetter cannot classify; its destination equals its name.
 */
namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port
{
    public class ETCPort : CommomPort, IPort
    {
        public ETCPort(string portName)
            : base(portName, PortType.ETC)
        {
        }
    }
}
