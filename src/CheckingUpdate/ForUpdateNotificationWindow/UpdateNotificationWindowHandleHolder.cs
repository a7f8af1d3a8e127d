using SoftwareUpdateNotification.Models.CheckingUpdate.Common;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.ForUpdateNotificationWindow
{
    /// <summary>
    /// One shared handle holder for the update notification window.
    /// </summary>
    public class UpdateNotificationWindowHandleHolder : WindowHandleHolder
    {
        private static UpdateNotificationWindowHandleHolder _ResultWindowHandleHolder { get; set; }
        /// <summary>
        /// Created lazily on first call, and the same instance is returned afterwards.
        /// </summary>
        public static UpdateNotificationWindowHandleHolder Get()
        {
            if(_ResultWindowHandleHolder == null) { _ResultWindowHandleHolder = new UpdateNotificationWindowHandleHolder(); }
            return _ResultWindowHandleHolder;
        }

        private UpdateNotificationWindowHandleHolder():base()
        {
        }
    }
}
