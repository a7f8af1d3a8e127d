using System;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool
{
    public class UpdateToolArgumentCreater : IUpdateToolArgumentCreater
    {
        public string Create(ResultUpdateCheckedSoftware software, IntPtr hWnd)
        {
            var category = software.Category;
            // Any category other than Firmupdate, including values added later, goes to the
            // application downloader.
            if (category != ResultUpdateCheckedSoftware.CategoryType.Firmupdate)
            {
                return new ApplicationDownloaderArgumentCreater(software, hWnd).CreateArgument();
            }
            return new FirmupdateToolArgumentCreater(software, hWnd).CreateArgument();
        }
    }
}
