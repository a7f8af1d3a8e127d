/*
 * Builds a network port for a WSD printer port from its registry key under HKEY_LOCAL_MACHINE. The
 * port's destination is the IP address taken from the key's details. A null name or a missing key
 * gives null.
 */
using Microsoft.Win32;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port.WSD
{
    /// <summary>
    /// Gives the network port of a WSD port, addressed by the IP address in its registry details.
    /// </summary>
    public class WSDPortGetter
    {
        private const string RegistryKeyPorts = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\WSD Port\Ports\";

        public static IPort Get(string portName)
        {
            if (portName == null) { return null; }

            using (var regKey = Registry.LocalMachine.OpenSubKey(RegistryKeyPorts + portName))
            {
                // Not a WSD port.
                if (regKey == null) { return null; }

                // Each value is null when it is absent or is not a string, through the null
                // default and the as cast.
                var info = new WSDPortResigtryInformation(regKey.GetValue("FriendlyName", null) as string,
                                                          regKey.GetValue("LocationInformation", null) as string,
                                                          regKey.GetValue("Service", null) as string,
                                                          regKey.GetValue("ContainerID", null) as string);
                // The destination type here is always IPAddress, whereas NetworkPortGetter can
                // fall back to a host name.
                return new NetworkPort(portName, info.IPAddressString, NetworkPortDestinationType.IPAddress);
            }
        }
    }
}
