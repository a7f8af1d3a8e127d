/*
 * Builds the argument string for a firmware update tool by concatenating printer, port, network,
 * firmware and operating system parameters taken from the checked device, ending with the window
 * handle.
 */
using System;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool
{
    public class FirmupdateToolArgumentCreater : UpdateToolArgumentCreaterCommon
    {
        public FirmupdateToolArgumentCreater(ResultUpdateCheckedSoftware software, IntPtr hWnd) : base(software, hWnd)
        {
        }

        public string CreateArgument()
        {
            // The order of the parts is fixed, and the window handle parameter comes last, as it
            // does in the application downloader's string.
            return GetPrinterNameArgument() +
                GetDriverNameArgument() +
                GetPortNameArgument() +
                GetPortTypeArgument() +
                GetIPAddressArgument() +
                GetDeviceNameArgument() +
                GetFirmIDArgument() +
                GetSerialNumberArgument() +
                GetOSArgument() +
                GetOSLocaleArgument() +
                GetHwndParameter();
        }

        private string GetDeviceNameArgument()
        {
            // The device name comes from the firmware query result, not from the device's model
            // info that the application downloader uses for ModelName.
            return GetArgumentParameter("Device", _Software.Device.QueryFirmwareInfoResult.FirmwareInfo.ModelName);
        }

        private string GetFirmIDArgument()
        {
            return GetArgumentParameter("Firm", GetSoftwareID());
        }

        private string GetSerialNumberArgument()
        {
            return GetArgumentParameter("Serial", _Software.Device.QueryFirmwareInfoResult.FirmwareInfo.SerialNumber);
        }
    }
}
