using System;
using System.IO;
using CommonLibrary.Models.Utilities._Folder;
using SoftwareUpdateNotification.Models._Log;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdateCheckLog_
{
    /// <summary>
    /// Appends one dated line per update check to the device's log file under the program's
    /// folder.
    /// </summary>
    public class UpdateCheckLog
    {
        public enum SoftwareType
        {
            Device,
            Application
        }

        public enum SuccessUpdateCheckType
        {
            Success,
            Failed
        }

        public void WriteLog(string deviceName, SoftwareType softwareType, SuccessUpdateCheckType result)
        {
            var logFolder = Path.Combine(FolderHelper.GetCurrentFolderPath(), "UpdateCheckLog");
            Directory.CreateDirectory(logFolder);

            // A device name may hold characters that a file name cannot.
            var logFile = Path.Combine(logFolder, deviceName.ReplaceInvalidFileNameChar('_') + ".log");
            File.AppendAllText(logFile, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + softwareType + "\t" + result + Environment.NewLine);
        }
    }
}
