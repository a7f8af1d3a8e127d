using System.Configuration;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.DownloadWebPage
{
    public class UpdateToolWebPageUrlCreater
    {
        /// <summary>
        /// The page's address from the setting UpdateToolWebPageUrl, whose {0} and {1} stand for
        /// the solution center's model ID and the software ID.
        /// </summary>
        public string Create(string solutionCenterID, string softwareID)
        {
            return string.Format(ConfigurationManager.AppSettings["UpdateToolWebPageUrl"], solutionCenterID, softwareID);
        }
    }
}
