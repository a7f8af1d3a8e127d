/*
 * Turns every installed printer into a Device. Each printer's driver record is paired with model
 * information looked up by its driver name, plus that model's application records when the model
 * allows application updates. EnumDevices yields its results lazily, so printer queries and
 * registry reads run only as the caller iterates, and they run again on each new iteration.
 * EnumBrotherDevices filters that same stream by company name.
 */
using SoftwareUpdateNotification.Models.Devices._ApplicationInformation;
using SoftwareUpdateNotification.Models.Devices._DriverInformation;
using SoftwareUpdateNotification.Models.Devices._ModelInformation._ModelInformationCreater;
using System.Collections.Generic;
using System.Linq;

namespace SoftwareUpdateNotification.Models.Devices.PrinterDeviceEnumrate
{
    public class PrinterEnumerator : IPrinterEnumerator
    {
        /// <summary>
        /// 接続されている自社製デバイスを列挙する
        /// </summary>
        public IEnumerable<Device> EnumBrotherDevices()
        {
            // string.Compare with ignoreCase true returns 0 for a case-insensitive match, so any
            // casing of the fixed company text passes.
            return EnumDevices()
                    .Where(d => string.Compare(d.ModelInfo.Company, "brother", true) == 0);
        }

        /// <summary>
        /// 接続されている既知のデバイスを列挙する
        /// </summary>
        public IEnumerable<Device> EnumDevices()
        {
            // 全プリンタデバイスを走査する
            var printers = new PrinterDriverInformationCreater().EnumDriverInformation();
            foreach (var printer in printers)
            {
                // モデル情報を取得する
                var driverName = printer.DriverName;
                var modelInfo = new ModelInformationCreater().Get(driverName);
                if (modelInfo == null)
                {
                    // モデル情報が取得できないものは無視する
                    continue;
                }

                // A disabled model gets an empty list rather than null, so Device always receives
                // a usable sequence and no registry read is made.
                IEnumerable<ApplicationInformation> appliInfoList = modelInfo.IsEnableAppliUpdate == false
                                  ? new List<ApplicationInformation>()
                                  : new ApplicationInformationCreater().Get(modelInfo.ModelName);
                yield return new Device(printer, modelInfo, appliInfoList);
            }
        }
    }
}
