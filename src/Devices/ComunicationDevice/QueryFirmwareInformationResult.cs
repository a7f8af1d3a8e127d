/*
 * Carries a device's answer to a firmware query: whether the query worked, whether the device was
 * online, and the model name and serial number it gave. All three are set once at construction and
 * never change.
 */
namespace SoftwareUpdateNotification.Models.Devices.ComunicationDevice
{
    /// <summary>
    /// What a device answered when asked for its firmware details.
    /// </summary>
    public class QueryFirmwareInformationResult
    {
        public enum QueryResult
        {
            OK,
            Fail
        }

        public class FirmwareInformation
        {
            public FirmwareInformation(string modelName, string serialNumber)
            {
                ModelName = modelName;
                SerialNumber = serialNumber;
            }

            public string ModelName { get; }

            public string SerialNumber { get; }
        }

        /// <summary>
        /// The values are stored as given, with no check of one against another.
        /// </summary>
        public QueryFirmwareInformationResult(QueryResult result, bool isOnline, FirmwareInformation firmwareInfo)
        {
            Result = result;
            IsOnline = isOnline;
            FirmwareInfo = firmwareInfo;
        }

        public QueryResult Result { get; }

        public bool IsOnline { get; }

        public FirmwareInformation FirmwareInfo { get; }
    }
}
