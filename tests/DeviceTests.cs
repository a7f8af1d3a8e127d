/*
 * Each test fills a test registry through Set and disposes it when its using block ends. Scanner
 * devices answer from that registry's values, so a test can change what a device reports by
 * flipping Online or writing a value. The tests cover listing scanners, finding a printer's port,
 * reading model and application details, picking the status getter for a device kind and port,
 * setting a network device's clock and time zone, and splitting a printer status mask into bits.
 */
using System.Linq;
using System.Threading.Tasks;
using SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus;
using SoftwareUpdateNotification.Models.CheckingUpdate.SetData;
using SoftwareUpdateNotification.Models.CheckingUpdate.Status;
using SoftwareUpdateNotification.Models.Devices._ApplicationInformation;
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;
using SoftwareUpdateNotification.Models.Devices._ModelInformation._ModelInformationCreater;
using SoftwareUpdateNotification.Models.Devices.ScannerDeviceEnumrate;
using SoftwareUpdateNotification.Models.Devices.Win32;
using Xunit;

namespace SoftwareUpdateNotification.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Root of the print monitors' keys; each port's key sits under its monitor's Ports subkey.
        /// </summary>
        private const string PortsKey = @"SYSTEM\CurrentControlSet\Control\Print\Monitors\";

        [Fact]
        public void ScannersOfTheMakerAreListedWithTheirPorts()
        {
            using (var registry = new TestRegistry())
            {
                // Four sections are set up: two with the maker's name in different cases, one with
                // no scanner device entry, and one whose ScModelId is a number and which has no
                // ModelName. Only the first two are expected in the list.
                registry.Set(TestRegistry.DriverList + "usb scanner", "Company", "Brother", "ScModelId", "SC1", "ModelName", "ADS-1")
                        .Set(TestRegistry.DriverList + "net scanner", "Company", "BROTHER", "ScModelId", "SC2", "ModelName", "ADS-2")
                        .Set(TestRegistry.DriverList + "no scanner", "Company", "Brother", "ScModelId", "SC3")
                        .Set(TestRegistry.DriverList + "unknown model", "Company", "Brother", "ScModelId", 4)
                        .Set(TestRegistry.ScannerDevices + "usb scanner", "IsUSB", 1, "VID", 0x4f9, "PID", 0x60e0)
                        .Set(TestRegistry.ScannerDevices + "net scanner", "IsUSB", 0, "IPAddressOrNodeName", "127.0.0.2")
                        .Set(TestRegistry.ScannerDevices + "unknown model", "IsUSB", 0, "IPAddressOrNodeName", "127.0.0.3");

                // Sorting by name puts the network scanner at devices[0] and the USB one at
                // devices[1].
                var devices = new ScannerEnumrator().EnumBrotherDevices().OrderBy(d => d.FriendlyName).ToList();

                Assert.Equal(new[] { "net scanner", "usb scanner" }, devices.Select(d => d.FriendlyName));
                Assert.All(devices, d => Assert.Equal(DriverInformation.DriverType.Scanner, d.DriverInfo.Type));
                // The port kind follows the device entry: IsUSB 0 gives a network port at
                // IPAddressOrNodeName, and IsUSB 1 gives a WinUSB port with VID and PID.
                var network = Assert.IsType<NetworkPort>(devices[0].DriverInfo.Port);
                Assert.Equal("127.0.0.2", network.Destination);
                var usb = Assert.IsType<WinUSBPort>(devices[1].DriverInfo.Port);
                Assert.Equal((0x4f9, 0x60e0), (usb.VID, usb.PID));
                Assert.Equal("ADS-1", devices[1].ModelInfo.ModelName);
            }
        }

        [Fact]
        public void PrinterPortIsTakenFromItsNameAndTheRegistry()
        {
            using (var registry = new TestRegistry())
            {
                // The WSD port keeps a URL whose host is the address, IP_A has only an address,
                // and IP_B has only a host name.
                registry.Set(PortsKey + @"WSD Port\Ports\WSD-1", "LocationInformation", "http://127.0.0.5:80/WebServices/Device")
                        .Set(PortsKey + @"Standard TCP/IP Port\Ports\IP_A", "IPAddress", "127.0.0.6", "HostName", "")
                        .Set(PortsKey + @"Standard TCP/IP Port\Ports\IP_B", "IPAddress", "", "HostName", "printer.local");

                var wsd = Assert.IsType<NetworkPort>(PortGetter.GetPrinterPort("WSD-1"));
                Assert.Equal(("127.0.0.5", NetworkPortDestinationType.IPAddress), (wsd.Destination, wsd.NetworkPortDestinationType));
                var byAddress = Assert.IsType<NetworkPort>(PortGetter.GetPrinterPort("IP_A"));
                Assert.Equal(("IP_A", "127.0.0.6", NetworkPortDestinationType.IPAddress), (byAddress.Name, byAddress.Destination, byAddress.NetworkPortDestinationType));
                var byName = Assert.IsType<NetworkPort>(PortGetter.GetPrinterPort("IP_B"));
                Assert.Equal(("printer.local", NetworkPortDestinationType.NodeName), (byName.Destination, byName.NetworkPortDestinationType));
                // Ports with no registry key are told apart by name: USB001 is expected to be a
                // USB port, while USB0011 and LPT1: fall to the other kind.
                Assert.Equal(PortType.USB, Assert.IsType<USBPort>(PortGetter.GetPrinterPort("USB001")).Type);
                Assert.IsType<ETCPort>(PortGetter.GetPrinterPort("USB0011"));
                Assert.IsType<ETCPort>(PortGetter.GetPrinterPort("LPT1:"));
            }
        }

        [Fact]
        public void ModelDetailsComeFromTheFirstListThatKnowsTheDriver()
        {
            using (var registry = new TestRegistry())
            {
                // Both sits in the first DriverList and in Browny02's with different ScModelId
                // values; MonitorOnly sits only in Browny02's.
                registry.Set(TestRegistry.DriverList + "Both", "Company", "Brother", "ScModelId", "SUN", "FirmUpdate", "TRUE", "IsDSModel", "yes")
                        .Set(TestRegistry.Brother + @"Browny02\DriverList\Both", "Company", "Brother", "ScModelId", "BMON")
                        .Set(TestRegistry.Brother + @"Browny02\DriverList\MonitorOnly", "Company", "Brother", "ScModelId", "BMON", "ModelName", "HL-1");

                var both = new ModelInformationCreater().Get("Both");
                // SUN shows that the first list wins. FirmUpdate TRUE turns firmware updates on,
                // IsDSModel yes does not mark a document scanner, and with no application setting,
                // application updates stay off.
                Assert.Equal(("SUN", true, false, false), (both.SolutionCenterID, both.IsEnableFirmUpdate, both.IsEnableAppliUpdate, both.IsDocumentScannerModel));
                Assert.Equal(("BMON", "HL-1"), (new ModelInformationCreater().Get("MonitorOnly").SolutionCenterID, new ModelInformationCreater().Get("MonitorOnly").ModelName));
                // A section found in neither list gives null, not an empty model.
                Assert.Null(new ModelInformationCreater().Get("Unknown"));
            }
        }

        [Fact]
        public void ApplicationsFollowAnotherInfoAndDropIncompleteEntries()
        {
            const string versions = TestRegistry.Brother + @"Brother MFL-Pro\ApplicationVersion\";
            using (var registry = new TestRegistry())
            {
                // Under MFC-1, app2 only points to MFC-2 through AnotherInfo; app3 has no Version,
                // and app4's Version is a number rather than a string.
                registry.Set(versions + @"MFC-1\app1", "DisplayName", "Scan Tool", "Version", "1.0")
                        .Set(versions + @"MFC-1\app2", "AnotherInfo", "MFC-2")
                        .Set(versions + @"MFC-2\app2", "DisplayName", "Shared Tool", "Version", "2.0")
                        .Set(versions + @"MFC-1\app3", "DisplayName", "No Version")
                        .Set(versions + @"MFC-1\app4", "DisplayName", "Number", "Version", 4);

                var applications = new ApplicationInformationCreater().Get("MFC-1").OrderBy(a => a.ApplicationID).ToList();

                // app2 takes its name and version from MFC-2 but keeps MFC-1 as its model, while
                // app3 and app4 are dropped.
                Assert.Equal(new[] { "app1:Scan Tool:1.0:MFC-1", "app2:Shared Tool:2.0:MFC-1" },
                             applications.Select(a => a.ApplicationID + ":" + a.DisplayName + ":" + a.Version + ":" + a.ModelName));
                Assert.Empty(new ApplicationInformationCreater().Get("Unknown"));
            }
        }

        [Fact]
        public async Task StatusGetterFitsTheKindAndPortAndScannersAnswerFromTheDevice()
        {
            // Only the kind and the port vary; the other driver fields stay fixed.
            DriverInformation Info(DriverInformation.DriverType type, IPort port) => new DriverInformation("Dev", "Drv", "Brother", port, false, type);
            var creater = new StatusGetterCreater();
            var printer = DriverInformation.DriverType.Printer;
            var scanner = DriverInformation.DriverType.Scanner;

            // For printers, a USB port is checked through WMI, a network port through the spooler
            // record, and a WinUSB port gets no getter; a scanner on a USB port gets none either.
            Assert.IsType<PrinterStatusGetterFromWMI>(creater.Create(Info(printer, new USBPort("USB001"))));
            Assert.IsType<PrinterStatusGetterFromPrinterInfo>(creater.Create(Info(printer, new NetworkPort("IP_A", "127.0.0.7", NetworkPortDestinationType.IPAddress))));
            Assert.Null(creater.Create(Info(printer, new WinUSBPort("Dev", 1, 2))));
            Assert.Null(creater.Create(Info(scanner, new USBPort("USB001"))));

            using (var registry = new TestRegistry())
            {
                // Usb matches VID 1 and PID 2 and answers; Net is registered but offline.
                registry.Set(TestRegistry.ScannerDevices + "Usb", "IsUSB", 1, "VID", 1, "PID", 2, "Online", 1)
                        .Set(TestRegistry.ScannerDevices + "Net", "IsUSB", 0, "IPAddressOrNodeName", "127.0.0.7", "Online", 0);

                var usb = creater.Create(Info(scanner, new WinUSBPort("Usb", 1, 2)));
                Assert.IsType<ScannerStatusGetterFromWinUSB>(usb);
                Assert.True(await usb.IsOnlineAsync());
                // PID 3 matches no registered device, so the scanner counts as offline.
                Assert.False(creater.Create(Info(scanner, new WinUSBPort("Usb", 1, 3))).IsOnline());
                var network = creater.Create(Info(scanner, new NetworkPort("Net", "127.0.0.7", NetworkPortDestinationType.IPAddress)));
                Assert.IsType<ScannerStatusGetterFromNetwork>(network);
                Assert.False(network.IsOnline());
                // The same getter sees the change, so it must read the device on each call and not
                // once.
                registry.Set(TestRegistry.ScannerDevices + "Net", "Online", 1);
                Assert.True(network.IsOnline());
            }
        }

        [Fact]
        public async Task NetworkDeviceClockAndTimeZoneAreSetThroughTheSetter()
        {
            using (var registry = new TestRegistry())
            {
                // The printer's network port is matched to this device entry through its address
                // 127.0.0.8.
                registry.Set(TestRegistry.ScannerDevices + "Net", "IsUSB", 0, "IPAddressOrNodeName", "127.0.0.8", "Online", 1, "TimeZone", 0);
                var port = new NetworkPort("IP_C", "127.0.0.8", NetworkPortDestinationType.IPAddress);
                var setter = new PrinterDataSetterCreater().Create(new DriverInformation("Dev", "Drv", "Brother", port, false, DriverInformation.DriverType.Printer));

                // The time zone written here is expected back as 540.
                Assert.True(await setter.SetDeviceTimeZoneAsync(540));
                Assert.Equal(540, setter.GetDeviceTimeZone());
                // There is no DateTime value yet, so this stays false until SetDateTime writes the
                // current time.
                Assert.False(setter.GetDateTime());
                Assert.True(setter.SetDateTime());
                Assert.True(await setter.GetDateTimeAsync());
                // Only a network port gets a setter; a USB port gives null.
                Assert.Null(new PrinterDataSetterCreater().Create(new DriverInformation("Dev", "Drv", "Brother", new USBPort("USB001"), false, DriverInformation.DriverType.Printer)));
            }
        }

        [Fact]
        public void StatusMaskIsSplitIntoItsBits()
        {
            var getter = new PrinterStatusGetterFromPrinterInfo("Dev");

            // A mask of 0 has no bit set and maps to Ready alone.
            Assert.Equal(new[] { Win32PrinterInfoGetter.PrinterInfoStatus.Ready }, getter.ConvertToPrinterInfoStatusList(0).ToArray());
            // 0x482 is 0x400 + 0x80 + 0x2, so the bits come out as Error, Offline and Printing,
            // lowest first.
            Assert.Equal(new[] { Win32PrinterInfoGetter.PrinterInfoStatus.Error, Win32PrinterInfoGetter.PrinterInfoStatus.Offline, Win32PrinterInfoGetter.PrinterInfoStatus.Printing },
                         getter.ConvertToPrinterInfoStatusList(0x482).ToArray());
        }
    }
}
