/*
 * Classifies a printer port name by trying the WSD, network and USB getters in that order and
 * returning the first non-null result. ETCPort is the final fallback, so GetPrinterPort never
 * returns null. The order decides the result when a name could fit more than one kind.
 */
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port.WSD;
using System.Linq;
using System.Text.RegularExpressions;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port
{
    public class PortGetter
    {
        public static IPort GetPrinterPort(string portName)
        {
            var port = WSDPortGetter.Get(portName);
            if (port != null) { return port; }

            port = NetworkPortGetter.Get(portName);
            if (port != null) { return port; }

            port = USBPortGetter.Get(portName);
            if (port != null) { return port; }

            return new ETCPort(portName);
        }
    }

    public class USBPortGetter
    {
        public static IPort Get(string portName)
        {
            if (portName == null) { return null; }

            // The pattern is unanchored, and the length check then keeps only six-character names.
            // Example: USB001 passes, while USB0001 matches the pattern but fails the length test.
            if (!Regex.IsMatch(portName, @"USB\d{3}")) { return null; }
            if (portName.Count() != 6) { return null; }

            return new USBPort(portName);
        }
    }

    public class USBPort : CommomPort, IPort
    {
        public USBPort(string portName)
            : base(portName, PortType.USB)
        {
        }
    }
}
