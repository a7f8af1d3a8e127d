/*
 * Reads and sets a network device's time zone and date-time through ScannerInformation, passing
 * the stored destination on each call. Each synchronous method returns the wrapper's result
 * unchanged, and each async form runs its synchronous method on a task.
 */
using System.Threading.Tasks;
using ScannerInfoWrapper;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.SetData
{
    public class DevDataSetterFromNetwork : IPrinterDataSetter
    {
        private string Destination { get; }

        public DevDataSetterFromNetwork(string destination)
        {
            this.Destination = destination;
        }
        public bool SetDeviceTimeZone(int nTimeZone)
        {
            return ScannerInformation.SetDeviceTimeZone(Destination, nTimeZone);
        }
        public int GetDeviceTimeZone()
        {
            return ScannerInformation.GetDeviceTimeZone(Destination);
        }
        public Task<int> GetDeviceTimeZoneAsync()
        {
            return Task.Factory.StartNew(() => GetDeviceTimeZone());
        }
        public Task<bool> SetDeviceTimeZoneAsync(int nTimeZone)
        {
            return Task.Factory.StartNew(() => SetDeviceTimeZone(nTimeZone));
        }

        /// <summary>
        /// No time value is passed in or returned here; both date-time calls report only a bool.
        /// </summary>
        public bool SetDateTime()
        {
            return ScannerInformation.SetDateTime(Destination);
        }
        public bool GetDateTime()
        {
            return ScannerInformation.GetDateTime(Destination);
        }
        public Task<bool> SetDateTimeAsync()
        {
            return Task.Factory.StartNew(() => SetDateTime());
        }

        public Task<bool> GetDateTimeAsync()
        {
            return Task.Factory.StartNew(() => GetDateTime());
        }

    }
}
