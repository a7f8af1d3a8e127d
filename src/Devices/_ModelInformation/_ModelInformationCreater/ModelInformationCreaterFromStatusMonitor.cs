/*
 * Provides the second DriverList path, which ModelInformationCreater consults only when the
 * SoftwareUpdateNotification list has no entry for a section.
 */
using CommonLibrary.Models.Utilities._Registry;
using Microsoft.Win32;

namespace SoftwareUpdateNotification.Models.Devices._ModelInformation._ModelInformationCreater
{
    public class ModelInformationCreaterFromStatusMonitor : ModelInformationCreaterCommon
    {
        protected override string GetRegKeyDriverList()
        {
            return RegistryEx.RegistryKeySoftware
                 + RegistryEx.GetWow6432Path()
                 + @"\Brother\Browny02\DriverList\";
        }
    }
}
