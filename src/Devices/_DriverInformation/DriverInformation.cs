/*
 * Holds one printer or scanner driver's names, maker, port, XPS flag and kind, all fixed at
 * construction.
 */
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation
{
    /// <summary>
    /// Driver details of one printer or scanner and the port it is connected through.
    /// </summary>
    public class DriverInformation
    {
        /// <summary>
        /// Tests show that this kind, together with the port, decides which status getter is
        /// created.
        /// </summary>
        public enum DriverType
        {
            Printer,
            Scanner
        }

        /// <summary>
        /// PrinterName is stored as FriendlyName, and it holds a scanner's name when Type is
        /// Scanner.
        /// </summary>
        public DriverInformation(string PrinterName, string DriverName, string Manufacturer, IPort Port, bool IsXpsDriver, DriverType Type)
        {
            this.FriendlyName = PrinterName;
            this.DriverName = DriverName;
            this.Manufacturer = Manufacturer;
            this.Port = Port;
            this.IsXpsDriver = IsXpsDriver;
            this.Type = Type;
        }

        public string FriendlyName { get; }

        public string DriverName { get; }

        public string Manufacturer { get; }

        public IPort Port { get; }

        public bool IsXpsDriver { get; }

        public DriverType Type { get; }
    }
}
