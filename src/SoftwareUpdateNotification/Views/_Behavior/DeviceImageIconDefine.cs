/*
 * Exposes one static pack URI for the SoftwareUpdateNotification assembly's printer icon, created
 * once.
 */
using System;

namespace SoftwareUpdateNotification.Views._Behavior
{
    public class DeviceImageIconDefine
    {
        public static Uri DefaultImageUri { get; } = new Uri("pack://application:,,,/SoftwareUpdateNotification;component/Images/printerIcon.png");
    }
}
