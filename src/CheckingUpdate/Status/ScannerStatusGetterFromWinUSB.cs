/*
 * Reports whether a WinUSB scanner is online by passing its vendor and product IDs to
 * ScannerInformation.IsOnline. The IDs are fixed at construction, and the async form runs the same
 * call on a task.
 */
using SoftwareUpdateNotification.Models.CheckingUpdate.PrinterStatus;
using ScannerInfoWrapper;
using System.Threading.Tasks;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.Status
{
    public class ScannerStatusGetterFromWinUSB : IStatusGetter
    {
        private int VID { get; }
        private int PID { get; }
        
        public ScannerStatusGetterFromWinUSB(int vid, int pid)
        {
            this.VID = vid;
            this.PID = pid;
        }
        public bool IsOnline()
        {
            return ScannerInformation.IsOnline(VID,PID);
        }

        public Task<bool> IsOnlineAsync()
        {
            return Task.Factory.StartNew(() => IsOnline());
        }
    }
}
