using Microsoft.Win32;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port
{
    /// <summary>
    /// Gives the network port of a standard TCP/IP port, read from the port monitor's registry key.
    /// </summary>
    public class NetworkPortGetter
    {
        private const string RegistryKeyPorts = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\";

        public static IPort Get(string portName)
        {
            if (portName == null) { return null; }

            using (var regKey = Registry.LocalMachine.OpenSubKey(RegistryKeyPorts + portName))
            {
                // Not a standard TCP/IP port.
                if (regKey == null) { return null; }

                // The port keeps either the IP address or the host name it was set up with.
                var ipAddress = regKey.GetValue("IPAddress", null) as string;
                if (!string.IsNullOrEmpty(ipAddress))
                {
                    return new NetworkPort(portName, ipAddress, NetworkPortDestinationType.IPAddress);
                }
                return new NetworkPort(portName, regKey.GetValue("HostName", null) as string, NetworkPortDestinationType.NodeName);
            }
        }
    }
}
