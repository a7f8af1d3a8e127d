/*
 * Reads model information from a DriverList registry key under HKLM, where each subkey is one
 * driver section. Subclasses only provide the key path through GetRegKeyDriverList. Get checks
 * that the section key exists, reads string values, turns flag strings into booleans and passes
 * them to ModelInformation.Create. Enumrate applies Get to every subkey and keeps the non-null
 * results.
 */
using CommonLibrary.Models.Utilities._Registry;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoftwareUpdateNotification.Models.Devices._ModelInformation._ModelInformationCreater
{
    public abstract class ModelInformationCreaterCommon : IModelInformationCreater
    {
        public IEnumerable<ModelInformation> Enumrate()
        {
            using (var rk = Registry.LocalMachine.OpenSubKey(GetRegKeyDriverList()))
            {
                // A missing DriverList key leaves infos null, which becomes an empty list; ToList
                // runs every Get before the key is disposed.
                var infos = rk?.GetSubKeyNames()?
                               .Select(driverName => Get(driverName))
                               .Where(modelInfo => modelInfo != null)
                               .ToList();
                return infos ?? new List<ModelInformation>();
            }
        }


        public ModelInformation Get(string sectionName)
        {
            try
            {
                // Returns null for an absent section before any value is read.
                if (!IsExistDriverKey(sectionName)) return null;

                // This path is prefixed with RegistryEx.RegistryKeyLocalMachine for
                // RegistryEx.GetValue, while IsExistDriverKey opens the same section relative to
                // Registry.LocalMachine.
                var regKeyBrPath = RegistryEx.RegistryKeyLocalMachine + @"\" + GetRegKeyDriverList() + sectionName;
                var isEnableAppliUpdate = GetBoolValue(regKeyBrPath, "AppliUpdate");
                var isEnableFirmUpdate = GetBoolValue(regKeyBrPath, "FirmUpdate");
                // Missing values default to empty strings, which pass Create's null check; a value
                // stored as a non-string type becomes null through as.
                var modelName = RegistryEx.GetValue(regKeyBrPath, "ModelName", string.Empty) as string;
                var solutionCenterID = RegistryEx.GetValue(regKeyBrPath, "ScModelId", string.Empty) as string;
                var company = RegistryEx.GetValue(regKeyBrPath, "Company", string.Empty) as string;
                var isDocumentScannerModel = GetBoolValue(regKeyBrPath, "IsDSModel");
                var isODMModel = GetBoolValue(regKeyBrPath, "IsOModel");

                return ModelInformation.Create(isEnableFirmUpdate, isEnableAppliUpdate, solutionCenterID, company, modelName, isDocumentScannerModel, isODMModel);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// True when the section key can be opened under the subclass's DriverList path.
        /// </summary>
        private bool IsExistDriverKey(string driverName)
        {
           using( var rk = Registry.LocalMachine.OpenSubKey(GetRegKeyDriverList() + driverName))
           {
                rk?.Close();
                return rk != null;
           }
        }

        /// <summary>
        /// Only the string "true", in any casing, counts. "1", a missing value or a non-string
        /// value all give false.
        /// </summary>
        private bool GetBoolValue(string key, string valueName)
        {
            return (RegistryEx.GetValue(key, valueName, string.Empty) as string)?.ToLower() == "true";
        }

        /// <summary>
        /// Subclasses override this; the path must end in a backslash because section names are
        /// appended directly to it.
        /// </summary>
        protected virtual string GetRegKeyDriverList()
        {
            return string.Empty;
        }
    }
}
