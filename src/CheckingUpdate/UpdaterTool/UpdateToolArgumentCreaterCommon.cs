using System;
using SoftwareUpdateNotification.Models.CheckingUpdate.CommunicationServer;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool
{
    /// <summary>
    /// Parameters shared by the updater tools' command lines, each taken from one result row.
    /// </summary>
    public abstract class UpdateToolArgumentCreaterCommon
    {
        protected ResultUpdateCheckedSoftware _Software { get; }

        private IntPtr HWnd { get; }

        protected UpdateToolArgumentCreaterCommon(ResultUpdateCheckedSoftware software, IntPtr hWnd)
        {
            _Software = software;
            HWnd = hWnd;
        }

        /// <summary>
        /// One parameter with the space that parts it from the one before; the value is quoted,
        /// since names may hold spaces.
        /// </summary>
        protected string GetArgumentParameter(string name, string value)
        {
            return " /" + name + ":\"" + value + "\"";
        }

        protected string GetHwndParameter()
        {
            return GetArgumentParameter("hWnd", HWnd.ToString());
        }

        protected string GetPrinterNameArgument()
        {
            return GetArgumentParameter("Printer", DriverInfo.FriendlyName);
        }

        protected string GetDriverNameArgument()
        {
            return GetArgumentParameter("Driver", DriverInfo.DriverName);
        }

        protected string GetPortNameArgument()
        {
            return GetArgumentParameter("Port", DriverInfo.Port.Name);
        }

        protected string GetPortTypeArgument()
        {
            return GetArgumentParameter("PortType", DriverInfo.Port.Type.ToString());
        }

        /// <summary>
        /// Only a network port has an address; any other port gives an empty value.
        /// </summary>
        protected string GetIPAddressArgument()
        {
            return GetArgumentParameter("IPAddress", DriverInfo.Port.Type == PortType.NET ? DriverInfo.Port.Destination : string.Empty);
        }

        protected string GetOSArgument()
        {
            return GetArgumentParameter("OS", new OSEnviromentCreater().Create().OSVersion);
        }

        protected string GetOSLocaleArgument()
        {
            return GetArgumentParameter("Locale", new OSEnviromentCreater().Create().Locale);
        }

        protected string GetSoftwareID()
        {
            return _Software.Software.ID;
        }

        private DriverInformation DriverInfo => _Software.Device.Device.DriverInfo;
    }
}
