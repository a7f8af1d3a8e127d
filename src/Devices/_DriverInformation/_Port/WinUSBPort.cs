/*
 * Port for USB scanners, named by the registry section and carrying vendor and product IDs; its
 * destination equals the section name.
 */
namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port
{
    public class WinUSBPort : CommomPort, IPort
    {
        public WinUSBPort(string sectionName, int vid, int pid)
            : base(sectionName, PortType.WINUSB)
        {
            VID = vid;
            PID = pid;
        }
        public int VID { get; }
        public int PID { get; }

    }
}
