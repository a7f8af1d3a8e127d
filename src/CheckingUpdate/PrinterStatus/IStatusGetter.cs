using System.Threading.Tasks;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus
{
    /// <summary>
    /// Online check of one device, which the getter was created for.
    /// </summary>
    public interface IStatusGetter
    {
        bool IsOnline();

        Task<bool> IsOnlineAsync();
    }
}
