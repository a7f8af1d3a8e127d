/*
 * Builds update-checked devices from fixed update outcomes and checks the result rows, the
 * need-update test, per-device log files, updater tool command lines, the download page address
 * and the locale sent to the server. The Checked helper makes every test device. Its firm and
 * appli flags set the model's flags, and the query result is the device query. Its two arrays give
 * one outcome for each firmware or application.
 */
using System;
using System.IO;
using System.Linq;
using CommonLibrary.Models.Utilities._Folder;
using SoftwareUpdateNotification.Models.CheckingUpdate;
using SoftwareUpdateNotification.Models.CheckingUpdate.CommunicationServer;
using SoftwareUpdateNotification.Models.CheckingUpdate.DownloadWebPage;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;
using SoftwareUpdateNotification.Models.CheckingUpdate.Software;
using SoftwareUpdateNotification.Models.CheckingUpdate.UpdateCheckLog_;
using SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool;
using SoftwareUpdateNotification.Models.Devices;
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices._DriverInformation._Port;
using SoftwareUpdateNotification.Models.Devices._ModelInformation;
using SoftwareUpdateNotification.Models.Devices.ComunicationDevice;
using SoftwareUpdateNotification.Models.Software.CheckingUpdate;
using Xunit;

namespace SoftwareUpdateNotification.Tests
{
    public class UpdateCheckTests
    {
        /// <summary>
        /// Exist carries version 2.0, which appears as NewVersion in result rows; rows for Latest
        /// and Error show no version.
        /// </summary>
        private static readonly UpdateInformation Exist = UpdateInformation.CreateExistUpdate("http://localhost/tool", "2.0");
        private static readonly UpdateInformation Latest = UpdateInformation.CreateLatest();
        private static readonly UpdateInformation Error = UpdateInformation.CreateError();
        /// <summary>
        /// A successful query that reached the device; its serial S123 later appears as /Serial in
        /// the tool arguments.
        /// </summary>
        private static readonly QueryFirmwareInformationResult Answered =
            new QueryFirmwareInformationResult(QueryFirmwareInformationResult.QueryResult.OK, true, new QueryFirmwareInformationResult.FirmwareInformation("MFC-X", "S123"));

        /// <summary>
        /// Every device gets the same network port and driver name, so devices differ only by name,
        /// flags, query and outcomes; the i-th outcome gets ID F{i} or A{i} and name Firmware i or
        /// Application i.
        /// </summary>
        private static UpdateCheckedDevice Checked(string name, bool firm, bool appli, QueryFirmwareInformationResult query, UpdateInformation[] firmware, UpdateInformation[] applications)
        {
            var port = new NetworkPort("IP_A", "127.0.0.9", NetworkPortDestinationType.IPAddress);
            var device = new Device(new DriverInformation(name, "Brother MFC-X series", "Brother", port, false, DriverInformation.DriverType.Printer),
                                    ModelInformation.Create(firm, appli, "SC1", "Brother", "MFC-X"), null);
            return new UpdateCheckedDevice(device, query,
                                           firmware.Select((u, i) => new UpdateCheckedFirmwareInformaton("F" + i, "Firmware " + i, "1.0", u)),
                                           applications.Select((u, i) => new UpdateCheckedApplicationInformaton("A" + i, "Application " + i, "1.0", u)));
        }

        [Fact]
        public void ResultRowsFollowTheRulesOfEachCategory()
        {
            var failed = new QueryFirmwareInformationResult(QueryFirmwareInformationResult.QueryResult.Fail, false, null);
            var devices = new[]
            {
                Checked("Mixed", true, true, Answered, new[] { Latest, Exist, Error }, new[] { Exist, Error, Exist }),
                Checked("Unreachable", true, true, failed, new[] { Exist }, new[] { Error, Error }),
                Checked("Newest", true, true, Answered, new[] { Latest, Latest }, new UpdateInformation[0]),
                Checked("NoUpdates", false, false, Answered, new[] { Exist }, new[] { Exist }),
            };

            // Expected rows by device: Mixed keeps only Exist outcomes (Firmware 1, Applications 0
            // and 2); Unreachable, whose query failed, gives one FailedToConnectDevice row and,
            // with all applications in Error, one FailedToConnectServer row; Newest gives one
            // Newest row for its all-Latest firmware; NoUpdates, with both model flags false,
            // gives none.
            var rows = new ResultUpdateCheckedSoftwareCreater().Create(devices)
                           .Select(r => r.PrinterName + " " + r.Category + " " + r.Result + " " + r.SoftwareName + " " + r.NewVersion);

            Assert.Equal(new[]
            {
                "Mixed Firm ExistUpdate Firmware 1 2.0",
                "Mixed Appli ExistUpdate Application 0 2.0",
                "Mixed Appli ExistUpdate Application 2 2.0",
                "Unreachable Firm FailedToConnectDevice  ",
                "Unreachable Appli FailedToConnectServer  ",
                "Newest Firm Newest  ",
            }, rows);
            // A null array is expected to give an empty sequence rather than throw.
            Assert.Empty(new ResultUpdateCheckedSoftwareCreater().Create((UpdateCheckedDevice[])null));
            Assert.True(devices.IsExistNeedUpdateSoftware());
            // Skip(2).Take(1) selects Newest alone, whose outcomes are all Latest; devices[1] is
            // expected to count although its rows show no ExistUpdate.
            Assert.False(devices.Skip(2).Take(1).IsExistNeedUpdateSoftware());
            Assert.True(devices[1].IsExistNeedUpdateSoftware());
        }

        [Fact]
        public void UpdateCheckLogHasALineForEachCheckThatReachedTheDevice()
        {
            var offline = new QueryFirmwareInformationResult(QueryFirmwareInformationResult.QueryResult.Fail, false, null);
            var online = new QueryFirmwareInformationResult(QueryFirmwareInformationResult.QueryResult.Fail, true, null);
            var logFolder = Path.Combine(FolderHelper.GetCurrentFolderPath(), "UpdateCheckLog");
            // The folder is removed first so the files read below hold only this test's lines.
            if (Directory.Exists(logFolder)) { Directory.Delete(logFolder, true); }

            // Expected log: Offline/1, whose query did not reach the device, gets no Device or
            // Firmware line but one Application line, Success despite one Error; Online reached
            // the device and failed, giving one Device Failed line.
            new[]
            {
                Checked("Offline/1", true, true, offline, new[] { Latest }, new[] { Error, Latest }),
                Checked("Online", true, true, online, new[] { Error }, new UpdateInformation[0]),
            }.WriteUpdateCheckLog();

            // Lines drops each line up to its first tab; with no tab, IndexOf gives -1, so
            // Substring(0) keeps the whole line.
            string[] Lines(string file) => File.ReadAllLines(Path.Combine(logFolder, file)).Select(l => l.Substring(l.IndexOf('\t') + 1)).ToArray();
            // The slash in Offline/1 is expected to become an underscore in the file name.
            Assert.Equal(new[] { "Application\tSuccess" }, Lines("Offline_1.log"));
            Assert.Equal(new[] { "Device\tFailed" }, Lines("Online.log"));
            Directory.Delete(logFolder, true);
        }

        [Fact]
        public void UpdaterToolArgumentsFitTheCategory()
        {
            var device = Checked("Printer 1", true, true, Answered, new[] { Exist }, new[] { Exist });
            var rows = new ResultUpdateCheckedSoftwareCreater().Create(device).ToList();
            var os = new OSEnviromentCreater().Create();

            // Firmware row: printer, driver, port and address come from Checked's fixed port,
            // /Firm is F0, /Serial is from the query answer, OS and locale are from
            // OSEnviromentCreater, and the handle 42 is written in decimal.
            Assert.Equal(" /Printer:\"Printer 1\" /Driver:\"Brother MFC-X series\" /Port:\"IP_A\" /PortType:\"NET\" /IPAddress:\"127.0.0.9\""
                         + " /Device:\"MFC-X\" /Firm:\"F0\" /Serial:\"S123\" /OS:\"" + os.OSVersion + "\" /Locale:\"" + os.Locale + "\" /hWnd:\"42\"",
                         new UpdateToolArgumentCreater().Create(rows[0], new IntPtr(42)));
            // The application row uses a different set of switches: StPath, model name and
            // application ID A0, plus the same handle.
            Assert.Equal(" /StPath:\"dummy\" /ModelName:\"MFC-X\" /AppliID:\"A0\" /hWnd:\"42\"",
                         new UpdateToolArgumentCreater().Create(rows[1], new IntPtr(42)));
        }

        [Fact]
        public void WebPageAddressHoldsBothIDs()
        {
            // The two IDs are appended as path segments, the model's ID before the application's.
            Assert.Equal("http://localhost/downloads/SC1/A0", new UpdateToolWebPageUrlCreater().Create("SC1", "A0"));
        }

        [Fact]
        public void LocaleForTheServerIsTheRegistryLangIDElseTheWindowsLocale()
        {
            // With no LangID value in the registry, Locale is expected to equal the Windows
            // locale.
            Assert.Equal(new WinOSEnviroment().Locale, new OSEnviromentCreater().Create().Locale);
            using (var registry = new TestRegistry())
            {
                // Once LangID exists it is expected to replace the locale while OSVersion still
                // comes from Windows; TestRegistry deletes the key at the end of the using block
                // if it created it.
                registry.Set(@"SOFTWARE\WOW6432Node\Rendatix\Rendatix MFL-Pro", "LangID", "JPN");

                var os = new OSEnviromentCreater().Create();

                Assert.Equal(("JPN", new WinOSEnviroment().OSVersion), (os.Locale, os.OSVersion));
            }
        }
    }
}
