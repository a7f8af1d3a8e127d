/*
 * Marks an update-checked software entry as an application, passing its id, name, current version
 * and update information to the base unchanged.
 */
namespace SoftwareUpdateNotification.Models.Software.CheckingUpdate
{
    public class UpdateCheckedApplicationInformaton : Models.CheckingUpdate.Software.UpdateCheckedSoftwareInformaton
    {
        public UpdateCheckedApplicationInformaton(string appId, string name, string currentVersion, Models.CheckingUpdate.Software.UpdateInformation updateInformation) : base(appId, name, currentVersion, updateInformation) { }
    }
}
