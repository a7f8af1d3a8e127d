/*
 * Two listings of devices, one narrowed to the maker's devices and one not.
 */
using System.Collections.Generic;

namespace SoftwareUpdateNotification.Models.Devices.PrinterDeviceEnumrate
{
    public interface IPrinterEnumerator
    {
        IEnumerable<Device> EnumBrotherDevices();

        IEnumerable<Device> EnumDevices();
    }
}
