/*
 * Builds the update tool page URL from solution center and software IDs, then opens it with
 * Process.Start.
 */
using System.Diagnostics;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.DownloadWebPage
{
    public class UpdateToolWebPageManager
    {
        public void Display(string solutionCenterID, string softwareID)
        {
            Process.Start(new UpdateToolWebPageUrlCreater().Create(solutionCenterID, softwareID));
        }
    }
}
