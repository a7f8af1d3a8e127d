/*
 * Builds two print queues with lpadmin and matching registry entries in the constructor, then
 * checks two things. The printer enumerator should list only the maker's queue, joined with its
 * port, model and application data from the registry. A status getter should follow the queue as
 * it is disabled and re-enabled. xUnit creates a new instance for each test, so every test gets
 * its own queues and registry keys, and Dispose removes both afterwards.
 */
using System;
using System.Diagnostics;
using System.Linq;
using SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus;
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;
using SoftwareUpdateNotification.Models.Devices.PrinterDeviceEnumrate;
using Xunit;

namespace SoftwareUpdateNotification.Tests
{
    /// <summary>
    /// Printers as a new user adds them: CUPS queues (which the spooler stand-in reads) and the
    /// maker's registry entries.
    /// </summary>
    public class PrinterTests : IDisposable
    {
        /// <summary>
        /// Records which registry keys the constructor had to create, so Dispose removes only
        /// those.
        /// </summary>
        private readonly TestRegistry registry = new TestRegistry();

        public PrinterTests()
        {
            // Both queues use port IP_TEST, so the single port key set below serves each of them;
            // only the first queue's DriverList entry carries the maker's Company value and an
            // AppliUpdate flag.
            AddQueue("SUN_Test_Maker", "Brother MFC-T1 series", "IP_TEST");
            AddQueue("SUN_Test_Other", "Other Printer T2", "IP_TEST");
            // DriverList keys are named after the exact driver-name strings given to lpadmin,
            // which is how the enumerator is expected to link a queue to its model entry;
            // ModelName MFC-T1 is also the key that holds the application version entry.
            registry.Set(TestRegistry.DriverList + "Brother MFC-T1 series", "Company", "Brother", "ScModelId", "SC9", "ModelName", "MFC-T1", "AppliUpdate", "true")
                    .Set(TestRegistry.DriverList + "Other Printer T2", "Company", "Other", "ScModelId", "OT2", "ModelName", "T2")
                    .Set(TestRegistry.Brother + @"Brother MFL-Pro\ApplicationVersion\MFC-T1\app1", "DisplayName", "Scan Tool", "Version", "1.0")
                    .Set(@"SYSTEM\CurrentControlSet\Control\Print\Monitors\Standard TCP/IP Port\Ports\IP_TEST", "IPAddress", "127.0.0.10");
        }

        private static void Run(string command, string arguments)
        {
            // UseShellExecute false starts the command directly so its exit code can be read;
            // every call waits for exit and fails the test on a non-zero code.
            using (var process = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        private static void AddQueue(string name, string driverName, string portName)
        {
            // The -o options set queue defaults; the test expects driver-name, port-name and
            // driver-provider to come back as DriverName, Port.Name and Manufacturer.
            Run("lpadmin", "-p " + name + " -E -v ipp://localhost/printers/" + name + " -o \"driver-name-default='" + driverName + "'\""
                           + " -o port-name-default=" + portName + " -o driver-provider-default=Maker -o driver-path-default=/drivers/unidrv.dll");
        }

        public void Dispose()
        {
            registry.Dispose();
            // The registry is cleaned first, so its keys are still removed if a failing lpadmin
            // call throws through Assert.
            Run("lpadmin", "-x SUN_Test_Maker");
            Run("lpadmin", "-x SUN_Test_Other");
        }

        [Fact]
        public void OnlyTheMakersPrintersAreListedWithPortModelAndApplications()
        {
            // Assert.Single fails if the second queue, whose Company is not the maker, is also
            // returned.
            var device = Assert.Single(new PrinterEnumerator().EnumBrotherDevices());

            Assert.Equal(("SUN_Test_Maker", "Brother MFC-T1 series", "Maker", false), (device.FriendlyName, device.DriverInfo.DriverName, device.DriverInfo.Manufacturer, device.DriverInfo.IsXpsDriver));
            var port = Assert.IsType<NetworkPort>(device.DriverInfo.Port);
            Assert.Equal(("IP_TEST", "127.0.0.10"), (port.Name, port.Destination));
            Assert.Equal(("MFC-T1", "SC9"), (device.ModelInfo.ModelName, device.ModelInfo.SolutionCenterID));
            Assert.Equal(new[] { "Scan Tool 1.0" }, device.ApplicationInformationList.Select(a => a.DisplayName + " " + a.Version));
            // The unfiltered EnumDevices is expected to list both test queues, unlike the filtered
            // call above.
            Assert.Equal(2, new PrinterEnumerator().EnumDevices().Count(d => d.FriendlyName.StartsWith("SUN_Test_")));
        }

        [Fact]
        public void NetworkPrinterIsOfflineWhileItsQueueIsStopped()
        {
            var device = new PrinterEnumerator().EnumBrotherDevices().Single();
            var getter = new StatusGetterCreater().Create(device.DriverInfo);

            // One getter instance is queried three times, so IsOnline is expected to reread the
            // queue state on each call.
            Assert.True(getter.IsOnline());
            Run("cupsdisable", "SUN_Test_Maker");
            Assert.False(getter.IsOnline());
            Run("cupsenable", "SUN_Test_Maker");
            Assert.True(getter.IsOnline());
        }
    }
}
