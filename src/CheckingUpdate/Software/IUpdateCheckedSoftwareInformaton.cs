namespace SoftwareUpdateNotification.Models.CheckingUpdate.Software
{
    public interface IUpdateCheckedSoftwareInformaton
    {
        string ID { get; }

        string Name { get; }

        string CurrentVersion { get; }

        UpdateInformation UpdateInformation { get; }
    }

    public enum SoftwareCategory
    {
        /// <summary>
        /// ファームウェア
        /// </summary>
        Firm,

        /// <summary>
        /// アプリケーション
        /// </summary>
        Appli
    }

    /// <summary>
    /// What one row of the result dialog shows.
    /// </summary>
    public enum SoftwareUpdateCheckResult
    {
        ExistUpdate,
        Newest,
        FailedToConnectDevice,
        FailedToConnectServer
    }
}
