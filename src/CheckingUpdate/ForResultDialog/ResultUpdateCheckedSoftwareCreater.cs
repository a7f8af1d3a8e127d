/*
 * Turns the checked devices into the rows shown in the result dialog. Each device yields its
 * firmware rows first, then its application rows, and either kind is skipped when the model does
 * not enable that kind of update. A firmware query failure becomes a single FailedToConnectDevice
 * row. Otherwise both kinds share one rule: no records gives no rows, all errors gives one
 * FailedToConnectServer row, all latest gives one Newest row, and anything else gives one row per
 * record that has an update. The results are lazy LINQ sequences, so the per-device work runs as
 * the caller enumerates them.
 */
using SoftwareUpdateNotification.Models.CheckingUpdate.Software;
using System.Collections.Generic;
using System.Linq;
using SoftwareUpdateNotification.Models.Devices.ComunicationDevice;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog
{
    public class ResultUpdateCheckedSoftwareCreater
    {
        public IEnumerable<ResultUpdateCheckedSoftware> Create(IEnumerable<UpdateCheckedDevice> updateCheckedDevices)
        {
            var result = updateCheckedDevices?.SelectMany(d => Create(d));//yield return 書いてbreakする方法が分からず、ここでnullを処理する事にする
            // A null device list gives an empty array instead of null, so callers can enumerate
            // the result without a check.
            if (result == null) { result = new ResultUpdateCheckedSoftware[0]; }
            return result;
        }
        public IEnumerable<ResultUpdateCheckedSoftware> Create(UpdateCheckedDevice updateCheckedDevice)
        {
            var resultFirmCheckedSoftwares = CreateResultUpdateCheckedSoftwareForFirmware(updateCheckedDevice);
            var resultAppliCheckedSoftwares = CreateResultUpdateCheckedSoftwareForApplication(updateCheckedDevice);

            return resultFirmCheckedSoftwares.Concat(resultAppliCheckedSoftwares);
        }

        private IEnumerable<ResultUpdateCheckedSoftware> CreateResultUpdateCheckedSoftwareForFirmware(UpdateCheckedDevice updateCheckedDevice)
        {
            // Returning an empty list here leaves no firmware row at all for such models, rather
            // than a Newest or failure row.
            if (!updateCheckedDevice.Device.ModelInfo.IsEnableFirmUpdate) { return new List<ResultUpdateCheckedSoftware>(); }

            if (updateCheckedDevice.QueryFirmwareInfoResult.Result == QueryFirmwareInformationResult.QueryResult.Fail)
            {
                var notExistUpdate = ResultUpdateCheckedSoftware.CreateNotExistUpdate(SoftwareUpdateCheckResult.FailedToConnectDevice, updateCheckedDevice, SoftwareCategory.Firm);
                return new List<ResultUpdateCheckedSoftware>() { notExistUpdate };
            }

            return CreateResultUpdateCheckedSoftwareCommon(updateCheckedDevice, updateCheckedDevice.UpdateCheckedFirmwareList, SoftwareCategory.Firm);
        }

        /// <summary>
        /// Example: with one Latest and one Error record, neither All check matches and the Where
        /// finds no ExistUpdate record, so nothing is returned for this category. With one
        /// ExistUpdate and one Error record, one row is returned and the error is dropped.
        /// </summary>
        private IEnumerable<ResultUpdateCheckedSoftware> CreateResultUpdateCheckedSoftwareCommon(UpdateCheckedDevice updateCheckedDevice, IEnumerable<IUpdateCheckedSoftwareInformaton> updateCheckedSoftwares, SoftwareCategory softwareCategory)
          {
            //更新が存在していないのでIEnumerableが0件のケースがある
            if (updateCheckedSoftwares.Count() == 0) { return new List<ResultUpdateCheckedSoftware>(); }

            //すべてのアプリがエラー → サーバーにつながっていないとみなす
            if (updateCheckedSoftwares.All(s => s.UpdateInformation.UpateCheckState == UpdateCheckState.Error))
            {
                var notExistUpdate = ResultUpdateCheckedSoftware.CreateNotExistUpdate(SoftwareUpdateCheckResult.FailedToConnectServer, updateCheckedDevice, softwareCategory);
                return new List<ResultUpdateCheckedSoftware>() { notExistUpdate };
            }

            //すべてのアプリがLatest → 最新
            if (updateCheckedSoftwares.All(s => s.UpdateInformation.UpateCheckState == UpdateCheckState.Latest))
            {
                var newest = ResultUpdateCheckedSoftware.CreateNotExistUpdate(SoftwareUpdateCheckResult.Newest, updateCheckedDevice, softwareCategory);
                return new List<ResultUpdateCheckedSoftware>() { newest };
            }

            //１つ以上アップデートあり → ダイアログ表示
            return updateCheckedSoftwares.Where(s => s.UpdateInformation.UpateCheckState == UpdateCheckState.ExistUpdate).Select(s => ResultUpdateCheckedSoftware.CreateExistUpdate(updateCheckedDevice, s));
        }

        private IEnumerable<ResultUpdateCheckedSoftware> CreateResultUpdateCheckedSoftwareForApplication(UpdateCheckedDevice updateCheckedDevice)
        {
            if (!updateCheckedDevice.Device.ModelInfo.IsEnableAppliUpdate) { return new List<ResultUpdateCheckedSoftware>(); }

            return CreateResultUpdateCheckedSoftwareCommon(updateCheckedDevice, updateCheckedDevice.UpdateCheckedApplicationList, SoftwareCategory.Appli);
        }
    }
}
