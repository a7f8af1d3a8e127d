// Stand-in for the maker's CommonLibrary registry helper, which cannot be had here: it reads
// HKEY_LOCAL_MACHINE through Microsoft.Win32.Registry (Mono keeps it in files).
using System;
using Microsoft.Win32;

namespace CommonLibrary.Models.Utilities._Registry
{
    public static class RegistryEx
    {
        public static string RegistryKeyLocalMachine => "HKEY_LOCAL_MACHINE";

        public static string RegistryKeySoftware => "SOFTWARE";

        /// <summary>
        /// The 32-bit view's segment on a 64-bit OS, with a backslash on both sides, so that a
        /// following path reaches the key whether it starts with a backslash or not.
        /// </summary>
        public static string GetWow6432Path()
        {
            return Environment.Is64BitOperatingSystem ? @"\WOW6432Node\" : @"\";
        }

        /// <summary>
        /// The value, or defaultValue when the key or the value is missing.
        /// </summary>
        public static object GetValue(string fullKeyName, string valueName, object defaultValue)
        {
            return Registry.GetValue(fullKeyName, valueName, defaultValue) ?? defaultValue;
        }

        /// <summary>
        /// Names of the subkeys under HKEY_LOCAL_MACHINE\subKeyPath; none when the key is missing.
        /// </summary>
        public static string[] GetKeys(string subKeyPath)
        {
            using (var key = Registry.LocalMachine.OpenSubKey(subKeyPath))
            {
                return key?.GetSubKeyNames() ?? new string[0];
            }
        }
    }
}
