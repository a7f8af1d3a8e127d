/*
 * Runs as a tray icon with no main window.
 */
using System;
using System.Windows.Forms;
using SoftwareUpdateNotification.Models._TasktrayIcon;

namespace SoftwareUpdateNotification
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            using (var tasktrayIcon = new TasktrayIcon(true))
            {
                // Application.Run without a form keeps the message loop alive until this close
                // item calls Exit; the icon is then disposed.
                tasktrayIcon.MenuCloseItemClickEventAction = Application.Exit;
                Application.Run();
            }
        }
    }
}
