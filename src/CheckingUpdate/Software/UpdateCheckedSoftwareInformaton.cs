/*
 * Abstract base holding a checked software record's ID, name, current version and update check
 * result, all set once by the constructor and read-only afterwards.
 */
namespace SoftwareUpdateNotification.Models.CheckingUpdate.Software
{
    public abstract class UpdateCheckedSoftwareInformaton : IUpdateCheckedSoftwareInformaton
    {
        public string ID { get; }

        public string Name { get; }

        public string CurrentVersion { get; }

        public UpdateInformation UpdateInformation { get; }

        public UpdateCheckedSoftwareInformaton(string id, string name, string currentVersion, UpdateInformation updateInformation)
        {
            this.ID = id;
            this.Name = name;
            this.CurrentVersion = currentVersion;
            this.UpdateInformation = updateInformation;
        }
    }
}
