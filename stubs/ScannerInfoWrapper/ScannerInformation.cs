// Stand-in for the maker's scanner library, a device that is not rebuilt here. Its devices are
// kept under HKEY_LOCAL_MACHINE\SOFTWARE\ScannerInfoWrapper\Devices, one subkey per DriverList
// section, with the values IsUSB, VID, PID (DWORD), IPAddressOrNodeName (string), Online (DWORD,
// 1 when it answers), TimeZone (DWORD) and DateTime (string, written by SetDateTime).
using System;
using Microsoft.Win32;

namespace ScannerInfoWrapper
{
    public class ScannerInformation
    {
        private const string DevicesKey = @"SOFTWARE\ScannerInfoWrapper\Devices";

        public bool IsUSB { get; }
        public int VID { get; }
        public int PID { get; }
        public string IPAddressOrNodeName { get; }

        private ScannerInformation(RegistryKey key)
        {
            IsUSB = (int)key.GetValue("IsUSB", 0) != 0;
            VID = (int)key.GetValue("VID", 0);
            PID = (int)key.GetValue("PID", 0);
            IPAddressOrNodeName = key.GetValue("IPAddressOrNodeName", "") as string;
        }

        /// <summary>
        /// The scanner of a DriverList section; null for a section that is no scanner.
        /// </summary>
        public static ScannerInformation GetScannerInformation(string sectionName)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(DevicesKey + "\\" + sectionName))
            {
                return key == null ? null : new ScannerInformation(key);
            }
        }

        public static bool IsOnline(string destination)
        {
            return UseNetworkDevice(destination, false, key => true);
        }

        public static bool IsOnline(int vid, int pid)
        {
            return UseAnsweringDevice(s => s.IsUSB && s.VID == vid && s.PID == pid, false, key => true);
        }

        /// <summary>
        /// The device's time zone, or -1 when no device answers at that destination.
        /// </summary>
        public static int GetDeviceTimeZone(string destination)
        {
            int timeZone = -1;
            UseNetworkDevice(destination, false, key => { timeZone = (int)key.GetValue("TimeZone", -1); return true; });
            return timeZone;
        }

        public static bool SetDeviceTimeZone(string destination, int nTimeZone)
        {
            return UseNetworkDevice(destination, true, key => { key.SetValue("TimeZone", nTimeZone, RegistryValueKind.DWord); return true; });
        }

        /// <summary>
        /// Sets the PC's time to the device.
        /// </summary>
        public static bool SetDateTime(string destination)
        {
            return UseNetworkDevice(destination, true, key => { key.SetValue("DateTime", DateTime.Now.ToString("o")); return true; });
        }

        /// <summary>
        /// Whether the device answers with a time of its own.
        /// </summary>
        public static bool GetDateTime(string destination)
        {
            return UseNetworkDevice(destination, false, key => DateTime.TryParse(key.GetValue("DateTime", null) as string, out _));
        }

        private static bool UseNetworkDevice(string destination, bool writable, Func<RegistryKey, bool> use)
        {
            return UseAnsweringDevice(s => !s.IsUSB && s.IPAddressOrNodeName == destination, writable, use);
        }

        /// <summary>
        /// Runs use on the first matching device that is online; false when none answers.
        /// </summary>
        private static bool UseAnsweringDevice(Func<ScannerInformation, bool> match, bool writable, Func<RegistryKey, bool> use)
        {
            using (var devices = Registry.LocalMachine.OpenSubKey(DevicesKey))
            {
                foreach (var name in devices?.GetSubKeyNames() ?? new string[0])
                {
                    using (var key = devices.OpenSubKey(name, writable))
                    {
                        if (match(new ScannerInformation(key)) && (int)key.GetValue("Online", 0) == 1)
                        {
                            return use(key);
                        }
                    }
                }
            }
            return false;
        }
    }
}
