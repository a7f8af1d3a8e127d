/*
 * Checks that a process monitor reports a live process ID as alive and a finished one as not
 * alive, both directly and through an observable. Also checks that two window-handle holders keep
 * a form's handle only until that form closes, after which they return NoWindowHandle.
 */
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Windows.Forms;
using SoftwareUpdateNotification.Models.CheckingUpdate.Common;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog;
using SoftwareUpdateNotification.Models.CheckingUpdate.ForUpdateNotificationWindow;
using SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool._MonitoringExe;
using Xunit;

namespace SoftwareUpdateNotification.Tests
{
    public class ProcessAndWindowTests
    {
        [Fact]
        public void UpdaterToolIsAliveUntilItExits()
        {
            // The test's own process is running throughout, which gives a known live ID.
            var running = new MonitoringProcess(Process.GetCurrentProcess().Id);
            int exitedID;
            // The true command exits at once; its ID is taken after WaitForExit, so the checked
            // process has ended.
            using (var tool = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false }))
            {
                tool.WaitForExit();
                exitedID = tool.Id;
            }

            Assert.True(running.IsAlive());
            Assert.False(new MonitoringProcess(exitedID).IsAlive());
            // Take(1).Wait() blocks until the first value is emitted and expects that value to
            // report alive.
            Assert.True(running.IsAliveAsObserable().Take(1).Wait());
        }

        [Fact]
        public void WindowHandleIsKeptWhileTheWindowIsOpen()
        {
            using (var result = new Form())
            using (var notification = new Form())
            {
                result.Show();
                notification.Show();
                // Handles are set by hand, but clearing is left to the holders, and the asserts
                // after each Close check it; reading back through Get() relies on Get returning
                // the same shared holder.
                UpdateCheckResultWindowHandleHolder.Get().HWND = result.Handle;
                UpdateNotificationWindowHandleHolder.Get().HWND = notification.Handle;

                Assert.Equal(result.Handle, UpdateCheckResultWindowHandleHolder.Get().HWND);
                // Closing one form clears only its own holder; the other holder keeps its handle
                // until its own form closes.
                result.Close();
                Assert.Equal(WindowHandleHolder.NoWindowHandle, UpdateCheckResultWindowHandleHolder.Get().HWND);
                Assert.Equal(notification.Handle, UpdateNotificationWindowHandleHolder.Get().HWND);
                notification.Close();
                Assert.Equal(WindowHandleHolder.NoWindowHandle, UpdateNotificationWindowHandleHolder.Get().HWND);
            }
        }
    }
}
