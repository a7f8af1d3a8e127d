/*
 * Reads per-model application records from the registry under HKLM. The public Get opens the
 * model's ApplicationVersion key and treats each subkey name as an application ID. The private Get
 * reads DisplayName and Version for that ID, or follows an AnotherInfo value to read the same ID
 * under another model's key. Entries missing either value are dropped, and failures produce an
 * empty list or null instead of an exception.
 */
using CommonLibrary.Models.Utilities._Registry;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoftwareUpdateNotification.Models.Devices._ApplicationInformation
{
    /// <summary>
    /// Immutable record of one application for a model; Version keeps the raw registry string.
    /// </summary>
    public class ApplicationInformation
    {
        public string ModelName { get; }
        public string ApplicationID { get; }
        public string DisplayName { get; }
        public string Version { get; }

        public ApplicationInformation(string modelName, string applicationID, string displayName, string version)
        {
            ModelName = modelName;
            ApplicationID = applicationID;
            DisplayName = displayName;
            Version = version;
        }
    }

    public class ApplicationInformationCreater
    {
        public IEnumerable<ApplicationInformation> Get(string modelName)
        {
            try
            {
                var keyName = GetApplicationInforRegKey(modelName);
                using (var regKey = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    // The model name is passed as both owner and parent key, so the first lookup
                    // reads the model's own folder. ToList forces every lookup to run inside this
                    // try block.
                    return regKey.GetSubKeyNames()
                                .Select(applicationID => Get(modelName, modelName, applicationID))
                                .Where(applicationInfo => applicationInfo != null)
                                .ToList();
                }
            }
            catch
            {
                // OpenSubKey returns null for a missing key, so GetSubKeyNames then throws and the
                // model gets an empty list here.
                return new List<ApplicationInformation>();
            }
        }


        private ApplicationInformation Get(string modelName, string parentKeyName, string applicationID)
        {
            try
            {
                // parentKeyName picks the folder that is read, while modelName is what goes on the
                // result. Example: model A redirected to B reads ApplicationVersion\B\<id> but
                // returns ModelName A.
                var subKeyName = GetApplicationInforRegKey(parentKeyName) + "\\" + applicationID;
                using (var regKey = Registry.LocalMachine.OpenSubKey(subKeyName))
                {
                    var anotherInfo = regKey.GetValue("AnotherInfo", null) as string;
                    if (anotherInfo != null)
                    {
                        // Follows the redirect with the same application ID and original
                        // modelName, so the returned record still belongs to the requested model.
                        return Get(modelName, anotherInfo, applicationID);
                    }

                    var displayName = regKey.GetValue("DisplayName", null) as string;
                    string version = regKey.GetValue("Version", null) as string;
                    // Both values are required; a partial entry becomes null, and the public Get
                    // filters it out.
                    if ((displayName == null) || (version == null))
                    {
                        return null;
                    }

                    return new ApplicationInformation(modelName, applicationID, displayName, version);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a path relative to HKLM from the software root, RegistryEx's WOW64 segment, the
        /// fixed ApplicationVersion folder and the model name. The folder text ends in a backslash,
        /// so the model name becomes a direct subkey.
        /// </summary>
        private string GetApplicationInforRegKey(string modelName)
        {
            return RegistryEx.RegistryKeySoftware
                 + RegistryEx.GetWow6432Path()
                 + RegistryKeyApplicationVersion
                 + modelName;
        }

        private string RegistryKeyApplicationVersion => "\\Brother\\Brother MFL-Pro\\ApplicationVersion\\";
    }
}
