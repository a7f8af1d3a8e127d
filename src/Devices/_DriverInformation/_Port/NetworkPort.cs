/*
 * Port whose destination may differ from its name, tagged with the kind of destination string it
 * holds.
 */
namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port
{
    public class NetworkPort : CommomPort, IPort
    {
        public NetworkPort(string portName, string destination, NetworkPortDestinationType type)
            : base(portName, destination, PortType.NET)
        {
            NetworkPortDestinationType = type;
        }

        public NetworkPortDestinationType NetworkPortDestinationType { get; }
    }
}
