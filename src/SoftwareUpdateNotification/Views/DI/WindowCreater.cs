/*
 * Builds each window and the update tool message receiver behind the IWindowCreater interface, so
 * callers work with IWindow or IDownloadingWindow instead of concrete views. Every method returns
 * a new instance on each call; nothing is cached or shared between calls.
 */
using SoftwareUpdateNotification.Models.CheckingUpdate.UpdaterTool.MessageReceiver;
using SoftwareUpdateNotification.ViewModels;

namespace SoftwareUpdateNotification.Views.DI
{
    public class WindowCreater : IWindowCreater
    {
        public IWindow CreateCheckingUpdateNowWindow(CheckingUpdateNowWindowViewModel vm)
            => new CheckingUpdateNowWindow(vm);

        /// <summary>
        /// This overload passes no view model to the window constructor.
        /// </summary>
        public IWindow CreateCheckingUpdateNowWindow()
            => new CheckingUpdateNowWindow();

        public IWindow CreateUpdateNotificationWindow(UpdateNotificationWindowViewModel vm)
            => new UpdateNotificationWindow(vm);

        public IDownloadingWindow CreateDownloadingWindow()
            => new DownloadingWindow();

        public IWindow CreateUpdateCheckResultWindow(UpdateCheckResultWindowViewModel vm)
           => new UpdateCheckResultWindow(vm);

        public IUpdateToolMessageReciver CreateUpdateToolMessageReceiver()
            => new UpdateToolMessageReciver();
    }
}
