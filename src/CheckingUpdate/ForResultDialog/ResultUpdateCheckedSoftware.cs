/*
 * Holds one row of an update-check result for a device: the check outcome, the device, and
 * optionally the software record that has an update. Rows with an update are built from a software
 * record, which also fixes the category. Other outcomes carry only a category and leave Software
 * null. SoftwareName and NewVersion return empty text unless the outcome is ExistUpdate, so rows
 * without software can be read without touching the null record.
 */
using SoftwareUpdateNotification.Models.CheckingUpdate.Software;
using SoftwareUpdateNotification.Models.Software;
using SoftwareUpdateNotification.Models.Software.CheckingUpdate;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog
{
    public class ResultUpdateCheckedSoftware
    {
        public string PrinterName  { get { return Device.Device.FriendlyName; } }

        public SoftwareCategory Category { get; }

        public string SoftwareName { get { if (Result != SoftwareUpdateCheckResult.ExistUpdate) { return ""; } return Software.Name;  } }

        public string NewVersion { get { if (Result != SoftwareUpdateCheckResult.ExistUpdate) { return "";} return Software.UpdateInformation.NewVersion; } }

        public SoftwareUpdateCheckResult Result { get; }

        public UpdateCheckedDevice Device { get; }

        public IUpdateCheckedSoftwareInformaton Software { get; }

        public ResultUpdateCheckedSoftware(SoftwareUpdateCheckResult result, UpdateCheckedDevice device, IUpdateCheckedSoftwareInformaton software)
        {
            this.Result  = result;
            this.Device  = device;
            this.Software = software;
            // A firmware record type gives Firm; any other record, including null, gives Appli,
            // because the is test is false for null.
            this.Category = (software is UpdateCheckedFirmwareInformaton)? SoftwareCategory.Firm : SoftwareCategory.Appli;
        }

        public ResultUpdateCheckedSoftware(SoftwareUpdateCheckResult result, UpdateCheckedDevice device,SoftwareCategory category)
        {
            this.Result = result;
            this.Device = device;
            this.Software = null;
            this.Category = category;
        }

        public static ResultUpdateCheckedSoftware CreateNotExistUpdate(SoftwareUpdateCheckResult result, UpdateCheckedDevice device,SoftwareCategory category)
        {
            return new ResultUpdateCheckedSoftware(result, device,category);
        }
        public static ResultUpdateCheckedSoftware CreateExistUpdate(UpdateCheckedDevice device, IUpdateCheckedSoftwareInformaton software)
        {
            return new ResultUpdateCheckedSoftware(SoftwareUpdateCheckResult.ExistUpdate, device, software);
        }
    }
}
