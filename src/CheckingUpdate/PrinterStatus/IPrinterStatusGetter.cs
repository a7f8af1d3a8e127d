/*
 * Declares a check of whether a printer is online, by printer name, in both blocking and
 * task-based forms.
 */
using System.Threading.Tasks;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus
{
    public interface IPrinterStatusGetter
    {
        bool IsOnline(string prinerName);

        Task<bool> IsOnlineAsync(string prinerName);
    }
}
