namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port
{
    public enum PortType
    {
        USB,
        NET,
        WINUSB,
        ETC
    }

    public enum NetworkPortDestinationType
    {
        IPAddress,
        NodeName
    }

    /// <summary>
    /// Port a device is connected through; Destination is where it is reached.
    /// </summary>
    public interface IPort
    {
        string Name { get; }

        PortType Type { get; }

        string Destination { get; }
    }
}
