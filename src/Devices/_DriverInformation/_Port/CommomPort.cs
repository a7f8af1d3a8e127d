/*
 * Base class for every port kind; it holds a read-only name, type and destination, and ToString
 * returns the name.
 */
namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port
{
    /// <summary>
    /// デバイスとポートにあるべき共通のインターフェースを集めたもの
    /// </summary>
    public abstract class CommomPort : IPort
    {
        /// <summary>
        /// Destination defaults to the port name, as it does for USB, WinUSB and ETC ports.
        /// </summary>
        public CommomPort(string portName, PortType portType)
        {
            Name = portName;
            Type = portType;
            Destination = portName;
        }

        public CommomPort(string portName, string destination, PortType portType)
        {
            Name = portName;
            Type = portType;
            Destination = destination;
        }

        public override string ToString() { return Name; }

        /// <summary>
        /// Virtual so a subclass can compute its own destination; here it only returns the value
        /// set by the constructor.
        /// </summary>
        virtual public string Destination { get; }

        public string Name { get; }

        public PortType Type { get; }
    }
}
