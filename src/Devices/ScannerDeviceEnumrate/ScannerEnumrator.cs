/*
 * Does for scanners what the printer enumerator does for printers. Each scanner driver record is
 * matched to model information by its driver name, records without model information are skipped,
 * and the rest become Device objects with their application records. Results are produced lazily
 * through yield, so nothing is read from the registry until iteration. EnumBrotherDevices narrows
 * the same sequence with a case-insensitive company comparison.
 */
using SoftwareUpdateNotification.Models.Devices._ApplicationInformation;
using SoftwareUpdateNotification.Models.Devices._DriverInformation.Scanner;
using SoftwareUpdateNotification.Models.Devices._ModelInformation._ModelInformationCreater;
using System.Collections.Generic;
using System.Linq;

namespace SoftwareUpdateNotification.Models.Devices.ScannerDeviceEnumrate
{
    /// <summary>
    /// スキャナデバイスを列挙するクラス
    /// </summary>
    internal class ScannerEnumrator
    {
        /// <summary>
        /// 接続されている自社製デバイスを列挙する
        /// </summary>
        public IEnumerable<Device> EnumBrotherDevices()
        {
            return EnumDevices()
                    .Where(d => string.Compare(d.ModelInfo.Company, "brother", true) == 0);
        }

        /// <summary>
        /// 接続されている既知のデバイスを列挙する
        /// </summary>
        public IEnumerable<Device> EnumDevices()
        {
            // 全スキャナデバイスを走査する
            var scanners = new ScannerDriverInformationCreator().EnumDriverInformation();
            foreach (var scanner in scanners)
            {
                // モデル情報を取得する
                var driverName = scanner.DriverName;
                // For scanners DriverName holds the registry section name, so this lookup uses the
                // same section name that produced the scanner record.
                var modelInfo = new ModelInformationCreater().Get(driverName);
                if (modelInfo == null)
                {
                    // モデル情報が取得できないものは無視する
                    continue;
                }

                // When application updates are off, an empty list is used instead of reading the
                // ApplicationVersion keys.
                IEnumerable<ApplicationInformation> appliInfoList = modelInfo.IsEnableAppliUpdate == false
                                  ? new List<ApplicationInformation>()
                                  : new ApplicationInformationCreater().Get(modelInfo.ModelName);
                yield return new Device(scanner, modelInfo, appliInfoList);
            }
        }
    }
}
