using System.Threading.Tasks;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.SetData
{
    /// <summary>
    /// Class for reading and writing the time and time zone from/to the printer
    /// </summary>
    public interface IPrinterDataSetter
    {
        /// <summary>
        /// Sets the printer time zone.
        /// </summary>
        /// <param name="nTimeZone">Time zone</param>
        /// <returns>Writing success or failure</returns>
        bool SetDeviceTimeZone(int nTimeZone);
        /// <summary>
        /// Gets the printer time zone.
        /// </summary>
        /// <returns>Time zone</returns>
        int GetDeviceTimeZone();
        /// <summary>
        /// Sets the PC time to the printer.
        /// </summary>
        /// <returns>Writing success or failure</returns>
        bool SetDateTime();
        /// <summary>
        /// Gets the printer time.
        /// </summary>
        /// <returns>Gets the printer time.</returns>
        bool GetDateTime();


        /// <summary>
        /// Asynchronously acquires the printer time zone.
        /// </summary>
        /// <returns>Time zone</returns>
        Task<int> GetDeviceTimeZoneAsync();

        /// <summary>
        /// Asynchronously sets the printer time zone.
        /// </summary>
        /// <param name="nTimeZone">Time zone</param>
        /// <returns>Writing success or failure</returns>
        Task<bool> SetDeviceTimeZoneAsync(int nTimeZone);
        /// <summary>
        /// Asynchronously sets the PC time to the printer.
        /// </summary>
        /// <returns>Writing success or failure</returns>
        Task<bool> SetDateTimeAsync();
        /// <summary>
        /// asynchronously gets the printer time.
        /// </summary>
        /// <returns>printer time</returns>
        Task<bool> GetDateTimeAsync();
    }
}
