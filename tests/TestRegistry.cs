/*
 * Writes test values under HKEY_LOCAL_MACHINE through a chainable Set. On Dispose it deletes the
 * topmost key of each path that did not exist before, so keys that were already there are never
 * deleted.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace SoftwareUpdateNotification.Tests
{
    /// <summary>
    /// Writes keys under HKEY_LOCAL_MACHINE and deletes, on Dispose, every key it had to create.
    /// </summary>
    public class TestRegistry : IDisposable
    {
        public const string Brother = @"SOFTWARE\WOW6432Node\Brother\";
        public const string DriverList = Brother + @"SoftwareUpdateNotification\DriverList\";
        public const string ScannerDevices = @"SOFTWARE\ScannerInfoWrapper\Devices\";

        private readonly List<string> created = new List<string>();

        /// <summary>
        /// Walks up from the full path and keeps the highest missing ancestor; for A\B\C where only
        /// A exists, B is missing, so top ends as A\B, while a fully existing path leaves top as
        /// keyName.
        /// </summary>
        public TestRegistry Set(string keyName, params object[] namesAndValues)
        {
            var top = keyName;
            for (var parent = keyName; parent.Contains("\\"); )
            {
                parent = parent.Substring(0, parent.LastIndexOf('\\'));
                using (var key = Registry.LocalMachine.OpenSubKey(parent)) { if (key == null) { top = parent; } }
            }
            // Only a missing top is recorded, so a later Set under the same new branch finds it
            // existing and adds no duplicate.
            using (var key = Registry.LocalMachine.OpenSubKey(top)) { if (key == null) { created.Add(top); } }

            using (var key = Registry.LocalMachine.CreateSubKey(keyName))
            {
                // Values must come in name/value pairs, name first; an odd count leaves i + 1 out
                // of range on the last pair.
                for (var i = 0; i < namesAndValues.Length; i += 2) { key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]); }
            }
            return this;
        }

        public void Dispose()
        {
            // The false argument makes DeleteSubKeyTree ignore a key that is already gone instead
            // of throwing.
            created.ForEach(k => Registry.LocalMachine.DeleteSubKeyTree(k, false));
        }
    }
}
