/*
 * Reports whether a scanner at a network destination is online by passing that destination to
 * ScannerInformation.IsOnline, with an async form that runs the same check on a task.
 */
using System.Threading.Tasks;
using SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus;
using ScannerInfoWrapper;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.Status
{
    public class ScannerStatusGetterFromNetwork : IStatusGetter
    {
        private string Destination { get; }

        public ScannerStatusGetterFromNetwork(string destination)
        {
            this.Destination = destination;
        }
        public bool IsOnline()
        {
            return ScannerInformation.IsOnline(Destination);
        }
        public Task<bool> IsOnlineAsync()
        {
            return Task.Factory.StartNew(() => IsOnline());
        }
    }
}
