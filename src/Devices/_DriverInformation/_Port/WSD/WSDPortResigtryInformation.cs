/*
 * Immutable holder for one WSD port's registry values, from which the IPv4 address text is
 * derived.
 */
using System.Security.AccessControl;

namespace SoftwareUpdateNotification.Models.Devices._DriverInformation._Port.WSD
{
    public class WSDPortResigtryInformation
    {
        public string FriendlyName          { get; }
        public string LocationInformation   { get; }
        public string Service               { get; }
        public string ContainerID           { get; }
        /// <summary>
        /// Recomputed on every read rather than stored. It is empty when LocationInformation is
        /// null or contains no dotted four-number address.
        /// </summary>
        public string IPAddressString 
        { 
            get 
            {
                return WSDLocationInformationToIPAddressString.ToIPAddressString(LocationInformation);
            }
        }

        public WSDPortResigtryInformation(string friendlyName, string locationInformation, string service, string containerID)
        {
            FriendlyName       = friendlyName      ;
            LocationInformation= locationInformation;
            Service            = service           ;
            ContainerID        = containerID       ;
        }
    }
}
