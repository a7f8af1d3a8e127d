/*
 * Picks an argument builder from the checked software's category and returns the string that
 * builder produces. A new builder is created on each call, so no state carries over between calls.
 */
using System;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;
using SoftwareUpdateNotification.Models.CheckingUpdate.Software;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool
{
    public class UpdateToolArgumentCreater : IUpdateToolArgumentCreater
    {
        public string Create(ResultUpdateCheckedSoftware software, IntPtr hWnd)
        {
            var category = software.Category;
            // Any category other than Firm, including values added later, goes to the
            // application downloader.
            if (category != SoftwareCategory.Firm)
            {
                return new ApplicationDownloaderArgumentCreater(software, hWnd).CreateArgument();
            }
            return new FirmupdateToolArgumentCreater(software, hWnd).CreateArgument();
        }
    }
}
