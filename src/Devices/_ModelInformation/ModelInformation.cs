/*
 * Immutable description of a device model: which updates are enabled, its identifiers and company,
 * and two model-kind flags. The constructor is private, so instances come only from Create. Create
 * returns null when the required values are missing, and the enumerators treat null as an unknown
 * model and skip the device.
 */
namespace SoftwareUpdateNotification.Models.Devices._ModelInformation
{
    public class ModelInformation
    {
        /// <summary>
        /// Only null company or solutionCenterID is rejected, so empty strings pass. modelName may
        /// be null. The two trailing flags default to false.
        /// </summary>
        public static ModelInformation Create(bool isEnableFirmUpdate, 
                                              bool isEnableAppliUpdate,
                                              string solutionCenterID,
                                              string company,
                                              string modelName,
                                              bool isDocumentScannerModel = false,
                                              bool isODMModel = false) 
        {
            // 必須項目
            if (company == null ||
                solutionCenterID == null)
            {
                return null;
            }


            return new ModelInformation(isEnableFirmUpdate,
                                        isEnableAppliUpdate,
                                        solutionCenterID,
                                        company,
                                        modelName,
                                        isDocumentScannerModel,
                                        isODMModel);
        }



        private ModelInformation(
            bool isEnableFirmUpdate,
            bool isEnableAppliUpdate,
            string solutionCenterID,
            string company,
            string modelName,
            bool isDocumentScannerModel,
            bool isODMModel)
        {
            IsEnableFirmUpdate = isEnableFirmUpdate;
            IsEnableAppliUpdate = isEnableAppliUpdate;
            SolutionCenterID = solutionCenterID;
            Company = company;
            ModelName = modelName;
            IsDocumentScannerModel = isDocumentScannerModel;
            IsODMModel = isODMModel;
        }

        public bool IsEnableFirmUpdate { get; }

        /// <summary>
        /// The enumerators read this flag: false gives the device an empty application list without
        /// reading the registry.
        /// </summary>
        public bool IsEnableAppliUpdate { get; }

        public string SolutionCenterID { get; }

        public string Company { get; }
        
        public string ModelName { get; }

        public bool IsDocumentScannerModel { get; }

        public bool IsODMModel { get; }
    }
}
