/*
 * Builds the command-line argument string for an application download tool from a checked software
 * entry and a window handle, concatenating one parameter per piece of device and software data in
 * a fixed order.
 */
using System;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool
{
    public class ApplicationDownloaderArgumentCreater : UpdateToolArgumentCreaterCommon
    {
        public ApplicationDownloaderArgumentCreater(ResultUpdateCheckedSoftware software, IntPtr hWnd) : base(software, hWnd)
        {
        }

        public string CreateArgument()
        {
            // Parts are joined with no separator here, so any spacing between parameters depends
            // on what GetArgumentParameter returns.
            return GetStatusMonitorPathParameter() + GetModelNameParameter() + GetApplicationIDParameter() + GetHwndParameter();
        }

        protected string GetStatusMonitorPathParameter()
        {
            return GetArgumentParameter("StPath", "dummy");
        }

        protected string GetModelNameParameter()
        {
            return GetArgumentParameter("ModelName", _Software.Device.Device.ModelInfo.ModelName);
        }

        protected string GetApplicationIDParameter()
        {
            return GetArgumentParameter("AppliID", _Software.Software.ID);
        }
    }
}
