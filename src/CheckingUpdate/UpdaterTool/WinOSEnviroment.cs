/*
 * Reports the current culture's three-letter Windows language name and an OS version tag built
 * from the running Windows version and bitness.
 */
using System;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool
{
    public class WinOSEnviroment
    {
        public string Locale
        {
            get
            {
                return System.Globalization.CultureInfo.CurrentCulture.ThreeLetterWindowsLanguageName;
            }
        }

        public string OSVersion
        {
            get
            {
                var osVer = System.Environment.OSVersion;

                // For Windows version 6.1 on a 64-bit OS this gives W6_1_x64; on a 32-bit OS it
                // gives W6_1.
                var version = "W" + osVer.Version.Major.ToString() + "_" + osVer.Version.Minor.ToString();
                return Environment.Is64BitOperatingSystem ? version + "_x64" : version;
            }
        }
    }
}
