/*
 * Both public readers go through Get<T>, which opens the printer by name, asks how big the record
 * is, reads it into unmanaged memory, copies it into a managed struct, and then frees the memory
 * and closes the handle. A failed open or read throws Win32Exception carrying the last Win32
 * error.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace SoftwareUpdateNotification.Models.Devices.Win32
{
    /// <summary>
    /// Reads a printer's record and its driver's record from the Windows spooler.
    /// </summary>
    public static class Win32PrinterInfoGetter
    {
        /// <summary>
        /// The spooler's printer status bits (PRINTER_STATUS_*).
        /// </summary>
        public enum PrinterInfoStatus : uint
        {
            /// <summary>
            /// Ready is no bit at all, so a bitwise AND cannot test for it; each other member is a
            /// single bit, and Status can combine several.
            /// </summary>
            Ready            = 0x00000000,
            Paused           = 0x00000001,
            Error            = 0x00000002,
            PendingDeletion  = 0x00000004,
            PaperJam         = 0x00000008,
            PaperOut         = 0x00000010,
            ManualFeed       = 0x00000020,
            PaperProblem     = 0x00000040,
            Offline          = 0x00000080,
            IOActive         = 0x00000100,
            Busy             = 0x00000200,
            Printing         = 0x00000400,
            OutputBinFull    = 0x00000800,
            NotAvailable     = 0x00001000,
            Waiting          = 0x00002000,
            Processing       = 0x00004000,
            Initializing     = 0x00008000,
            WarmingUp        = 0x00010000,
            TonerLow         = 0x00020000,
            NoToner          = 0x00040000,
            PagePunt         = 0x00080000,
            UserIntervention = 0x00100000,
            OutOfMemory      = 0x00200000,
            DoorOpen         = 0x00400000,
            ServerUnknown    = 0x00800000,
            PowerSave        = 0x01000000
        }

        /// <summary>
        /// The fields must keep the spooler's order and types, because the record is copied field
        /// by field out of the buffer. CharSet.Auto matches the imports, so string widths agree.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PRINTER_INFO_2
        {
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            /// <summary>
            /// Pointers that the code does not follow are kept as raw IntPtr.
            /// </summary>
            public IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            /// <summary>
            /// Holds PrinterInfoStatus bits, possibly several at once.
            /// </summary>
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DRIVER_INFO_6
        {
            public uint cVersion;
            public string pName;
            public string pEnvironment;
            public string pDriverPath;
            public string pDataFile;
            public string pConfigFile;
            public string pHelpFile;
            /// <summary>
            /// Multi-string lists end with an empty string, so they stay IntPtr; marshalling them
            /// as a string would stop at the first terminator.
            /// </summary>
            public IntPtr pDependentFiles;
            public string pMonitorName;
            public string pDefaultDataType;
            public IntPtr pszzPreviousNames;
            /// <summary>
            /// FILETIME and the 64-bit version must keep the spooler's layout so that the later
            /// string fields land at the right offsets.
            /// </summary>
            public System.Runtime.InteropServices.ComTypes.FILETIME ftDriverDate;
            public ulong dwlDriverVersion;
            public string pszMfgName;
            public string pszOEMUrl;
            public string pszHardwareID;
            public string pszProvider;
        }

        /// <summary>
        /// Keeps only the two driver fields the class hands out, so the private struct never leaves
        /// it.
        /// </summary>
        public class DriverInfo
        {
            public DriverInfo(string provider, string driverPath)
            {
                Provider = provider;
                DriverPath = driverPath;
            }

            public string Provider { get; }

            public string DriverPath { get; }
        }

        /// <summary>
        /// Throws Win32Exception when the spooler has no printer of that name.
        /// </summary>
        public static PRINTER_INFO_2 GetPrinterInfo(string printerName)
        {
            // Level 2 makes GetPrinter return a PRINTER_INFO_2 record; the level and the type
            // argument must agree.
            return Get<PRINTER_INFO_2>(printerName, (IntPtr hPrinter, IntPtr buffer, int size, out int needed) => GetPrinter(hPrinter, 2, buffer, size, out needed));
        }

        public static DriverInfo GetDriverInfo(string printerName)
        {
            // A null environment asks for the driver of the current platform; level 6 matches
            // DRIVER_INFO_6.
            var info = Get<DRIVER_INFO_6>(printerName, (IntPtr hPrinter, IntPtr buffer, int size, out int needed) => GetPrinterDriver(hPrinter, null, 6, buffer, size, out needed));
            return new DriverInfo(info.pszProvider, info.pDriverPath);
        }

        /// <summary>
        /// The common shape of GetPrinter and GetPrinterDriver once their level and environment are
        /// bound, so Get&lt;T&gt; can call either one twice.
        /// </summary>
        private delegate bool InfoReader(IntPtr hPrinter, IntPtr buffer, int size, out int needed);

        /// <summary>
        /// Asks once for the size the record needs, then reads it into a buffer of that size.
        /// </summary>
        private static T Get<T>(string printerName, InfoReader read)
        {
            // SetLastError on the import lets the error code be read right after a failed open.
            if (!OpenPrinter(printerName, out IntPtr hPrinter, IntPtr.Zero)) { throw new Win32Exception(Marshal.GetLastWin32Error()); }
            try
            {
                // With no buffer, the call only reports the size it needs in needed, so its result
                // is not checked.
                read(hPrinter, IntPtr.Zero, 0, out int needed);
                // The spooler places the record's strings in the same buffer after the fixed part,
                // so the size comes from needed and not from Marshal.SizeOf<T>.
                var buffer = Marshal.AllocHGlobal(needed);
                try
                {
                    if (!read(hPrinter, buffer, needed, out needed)) { throw new Win32Exception(Marshal.GetLastWin32Error()); }
                    // PtrToStructure copies the strings into managed strings, so the struct stays
                    // usable after the buffer is freed below.
                    return Marshal.PtrToStructure<T>(buffer);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            finally
            {
                // Reached only after a successful open, so only a handle that was opened gets
                // closed.
                ClosePrinter(hPrinter);
            }
        }

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetPrinter(IntPtr hPrinter, int Level, IntPtr pPrinter, int cbBuf, out int pcbNeeded);

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetPrinterDriver(IntPtr hPrinter, string pEnvironment, int Level, IntPtr pDriverInfo, int cbBuf, out int pcbNeeded);

        /// <summary>
        /// No CharSet is set, because this function takes no strings.
        /// </summary>
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);
    }
}
