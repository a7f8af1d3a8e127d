using System.Text.RegularExpressions;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port.WSD
{
    public class WSDLocationInformationToIPAddressString
    {
        public static string ToIPAddressString(string locationInformation) 
        {
            try 
            {
                return Regex.Match(locationInformation, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}").Value;
            }
            catch 
            {
                // A null input throws inside Regex and ends up here as empty.
                return string.Empty;
            }
        }
    }
}
