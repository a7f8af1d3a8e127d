using System;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool
{
    public interface IUpdateToolArgumentCreater
    {
        /// <summary>
        /// The command line of the updater tool for one result row; hWnd is the window the tool
        /// reports to.
        /// </summary>
        string Create(ResultUpdateCheckedSoftware software, IntPtr hWnd);
    }
}
