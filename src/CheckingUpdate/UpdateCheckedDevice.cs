/*
 * Pairs a device with its firmware query result and fixed lists of firmware and application
 * entries that were checked for updates. Extension methods then report whether a device, or any
 * device in a collection, has at least one entry whose update check state is ExistUpdate. A null
 * device, null list or null update information counts as no update.
 */
using SoftwareUpdateNotification.Models.Devices;
using SoftwareUpdateNotification.Models.Devices.ComunicationDevice;
using SoftwareUpdateNotification.Models.Software.CheckingUpdate;
using System.Collections.Generic;
using System.Linq;

namespace SoftwareUpdateNotification.Models.CheckingUpdate
{
    public class UpdateCheckedDevice
    {
        public Device Device { get; }
        public QueryFirmwareInformationResult QueryFirmwareInfoResult { get; }
        public System.Collections.ObjectModel.ReadOnlyCollection<UpdateCheckedFirmwareInformaton> UpdateCheckedFirmwareList { get; }
        public System.Collections.ObjectModel.ReadOnlyCollection<UpdateCheckedApplicationInformaton> UpdateCheckedApplicationList { get; }

        public UpdateCheckedDevice(Device device, QueryFirmwareInformationResult queryFirmwareInfoResult, IEnumerable<UpdateCheckedFirmwareInformaton> updateCheckedFirmwareList, IEnumerable<UpdateCheckedApplicationInformaton> updateCheckedApplicationList)
        {
            Device = device;
            QueryFirmwareInfoResult = queryFirmwareInfoResult;

            // ToList reads each sequence once, so later changes to the caller's source do not show
            // here; a null argument throws.
            UpdateCheckedFirmwareList = updateCheckedFirmwareList.ToList().AsReadOnly();
            UpdateCheckedApplicationList = updateCheckedApplicationList.ToList().AsReadOnly();
        }
    }

    public static class UpdateCheckedDeviceExtensions
    {
        public static bool IsExistNeedUpdateSoftware(this IEnumerable< UpdateCheckedDevice> self)
        {
            if (self == null)
            {
                // A null collection is treated as needing no update rather than throwing.
                return false;
            }

            // Any stops at the first device needing an update, and an empty collection yields
            // false.
            return self.Any(s => s.IsExistNeedUpdateSoftware());
        }

        public static bool IsExistNeedUpdateSoftware(this UpdateCheckedDevice self)
        {
            // The application list is checked only when no firmware entry has an update.
            return self.IsExistNeedUpdateFirmware() || self.IsExistNeedUpdateApplication();
        }


        private static bool IsExistNeedUpdateFirmware(this UpdateCheckedDevice self)
        {
            // The null-conditional chain gives null when the device or list is null, and an entry
            // with null update information never equals ExistUpdate.
            bool? result = self?.UpdateCheckedFirmwareList?.Any(s => s.UpdateInformation?.UpateCheckState == SoftwareUpdateNotification.Models.CheckingUpdate.Software.UpdateCheckState.ExistUpdate);

            if (result == null)
            {
                return false;
            }

            return result.Value;
        }

        private static bool IsExistNeedUpdateApplication(this UpdateCheckedDevice self)
        {
            bool? result = self?.UpdateCheckedApplicationList?.Any(s => s.UpdateInformation?.UpateCheckState == SoftwareUpdateNotification.Models.CheckingUpdate.Software.UpdateCheckState.ExistUpdate);

            if (result == null)
            {
                return false;
            }

            return result.Value;
        }
    }
}
