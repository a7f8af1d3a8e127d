/*
 * Writes one update-check log entry per checked device and software kind, firmware first and then
 * application. Each entry records Success when at least one record of that kind ended in something
 * other than Error, and Failed otherwise. A kind is skipped when the model does not enable it.
 * Firmware is also skipped when the query result is not OK and the device is offline, and
 * applications are skipped when no records were checked.
 */
using System.Collections.Generic;
using System.Linq;
using SoftwareUpdateNotification.Models.CheckingUpdate.Software;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdateCheckLog_
{
    public static class UpdateCheckLogExtension
    {
        public static void WriteUpdateCheckLog(this IEnumerable<UpdateCheckedDevice> self)
        {
            self.ToList().ForEach(s => s.WriteUpdateCheckLog());
        }

        public static void WriteUpdateCheckLog(this UpdateCheckedDevice self)
        {
            self.WriteFirmwareUpdateCheckLog();
            self.WriteApplicationUpdateCheckLog();
        }

        public static void WriteFirmwareUpdateCheckLog(this UpdateCheckedDevice self)
        {
            if (!self.Device.ModelInfo.IsEnableFirmUpdate) { return; }
            // Example: a query that was not OK but with the device online still logs. With an
            // empty firmware list, Any returns false, so the entry is Failed.
            if(self.QueryFirmwareInfoResult.Result != Models.Devices.ComunicationDevice.QueryFirmwareInformationResult.QueryResult.OK && !self.QueryFirmwareInfoResult.IsOnline) { return; }

            var success = self.UpdateCheckedFirmwareList.Any(s => s.UpdateInformation.UpateCheckState != UpdateCheckState.Error);//少なくとも1つエラー以外（つまり正常に確認できた）
            var result = success ? UpdateCheckLog.SuccessUpdateCheckType.Success : UpdateCheckLog.SuccessUpdateCheckType.Failed;
            new UpdateCheckLog().WriteLog(self.Device.FriendlyName, UpdateCheckLog.SoftwareType.Device, result);
        }

        public static void WriteApplicationUpdateCheckLog(this UpdateCheckedDevice self)
        {
            if (!self.Device.ModelInfo.IsEnableAppliUpdate) { return; }
            if (self.UpdateCheckedApplicationList.Count == 0) { return; }

            var success = self.UpdateCheckedApplicationList.Any(s => s.UpdateInformation.UpateCheckState != UpdateCheckState.Error);//少なくとも1つエラー以外（つまり正常に確認できた）
            var result = success ? UpdateCheckLog.SuccessUpdateCheckType.Success : UpdateCheckLog.SuccessUpdateCheckType.Failed;
            new UpdateCheckLog().WriteLog(self.Device.FriendlyName, UpdateCheckLog.SoftwareType.Application, result);
        }
    }
}
