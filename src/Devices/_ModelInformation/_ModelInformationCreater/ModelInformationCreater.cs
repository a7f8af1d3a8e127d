/*
 * Combines two registry DriverList sources of model information. Get prefers the
 * SoftwareUpdateNotification list and uses the status-monitor list only when the first yields
 * nothing, while Enumrate returns both lists' results. Both sources share parsing in
 * ModelInformationCreaterCommon and differ only in the key path they supply.
 */
using CommonLibrary.Models.Utilities._Registry;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Linq;

namespace SoftwareUpdateNotification.Models.Devices._ModelInformation._ModelInformationCreater
{
    /// <summary>
    /// Supplies only the SoftwareUpdateNotification DriverList path; the base class does all
    /// reading and parsing.
    /// </summary>
    public class ModelInformationCreaterFromSoftwareUpdateNotification : ModelInformationCreaterCommon
    {
        protected override string GetRegKeyDriverList()
        {
            return RegistryEx.RegistryKeySoftware 
                 + RegistryEx.GetWow6432Path()
                 + @"\Brother\SoftwareUpdateNotification\DriverList\";
        }
    }

    public class ModelInformationCreater : IModelInformationCreater
    {
        /// <summary>
        /// Returns the first non-null result, or null when neither source knows the section.
        /// </summary>
        public ModelInformation Get(string sectionName)
        {
            var from_sun = new ModelInformationCreaterFromSoftwareUpdateNotification().Get(sectionName);
            if (from_sun == null)
            {
                var from_bmon = new ModelInformationCreaterFromStatusMonitor().Get(sectionName);
                return from_bmon;
            }
            else
            {
                return from_sun;
            }
        }

        public IEnumerable<ModelInformation> Enumrate()
        {
            // Concat does not remove duplicates, so a section present in both lists appears twice.
            var from_sun = new ModelInformationCreaterFromSoftwareUpdateNotification().Enumrate();
            var from_bmon = new ModelInformationCreaterFromStatusMonitor().Enumrate();
            return from_sun.Concat(from_bmon);
        }
    }
}
