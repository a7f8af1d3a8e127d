/*
 * Builds DriverInformation records for the scanners listed as subkeys of a DriverList registry
 * key. Each subkey name is passed to ScannerInformation. USB scanners get a WinUSBPort carrying
 * vendor and product IDs, and the others get a NetworkPort pointed at the reported address or node
 * name. The section name is used as both printer name and driver name, and that name later keys
 * the model lookup in ScannerEnumrator.
 */
using ScannerInfoWrapper;
using System.Collections.Generic;
using System.Linq;
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;
using System.Net.NetworkInformation;
using CommonLibrary.Models.Utilities._Registry;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation.Scanner
{
    public class ScannerDriverInformationCreator
    {
        /// <summary>
        /// Returns null when ScannerInformation cannot resolve the section; EnumDriverInformation
        /// drops those entries.
        /// </summary>
        public DriverInformation GetDriverInformation(string sectionName)
        {
            var si = ScannerInformation.GetScannerInformation(sectionName);
            if (si == null) { return null; }
            // The cast gives both branches of the conditional the common type IPort, since
            // WinUSBPort and NetworkPort are different classes.
            IPort port = si.IsUSB   ? new WinUSBPort(sectionName, si.VID, si.PID) 
                                    : (IPort)new NetworkPort(sectionName, si.IPAddressOrNodeName, NetworkPortDestinationType.IPAddress);

            // Manufacturer is fixed text and IsXpsDriver is always false for scanners.
            return new DriverInformation(PrinterName:   sectionName,
                                         DriverName:    sectionName,
                                         Manufacturer:  "Brother",
                                         Port:          port,
                                         IsXpsDriver:   false,
                                         Type:          DriverInformation.DriverType.Scanner);
        }

        public IEnumerable<DriverInformation> EnumDriverInformation()
        {
            return EnumSectionNames()
                   .Select(sectionName => GetDriverInformation(sectionName))
                   .Where(info => info != null);
        }

        private IEnumerable<string> EnumSectionNames()
        {
            // Section names come from the SoftwareUpdateNotification DriverList key, the same key
            // ModelInformationCreaterFromSoftwareUpdateNotification reads first.
            return RegistryEx.GetKeys(RegistryEx.RegistryKeySoftware
                                    + RegistryEx.GetWow6432Path()
                                    + @"\Brother\SoftwareUpdateNotification\DriverList\");
        }
    }
}
