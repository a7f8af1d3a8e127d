/*
 * Marks an update-checked software entry as firmware, passing its id, name, current version and
 * update information to the base unchanged.
 */
namespace SoftwareUpdateNotification.Models.Software.CheckingUpdate
{
    public class UpdateCheckedFirmwareInformaton : Models.CheckingUpdate.Software.UpdateCheckedSoftwareInformaton
    {
        public UpdateCheckedFirmwareInformaton(string firmId, string name, string currentVersion, Models.CheckingUpdate.Software.UpdateInformation updateInformation) : base(firmId, name, currentVersion, updateInformation) { }
    }
}
