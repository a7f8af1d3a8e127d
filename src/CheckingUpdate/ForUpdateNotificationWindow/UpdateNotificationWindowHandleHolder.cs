/*
 * Lazily creates the WindowHandleHolder for the update notification window and then returns that
 * same instance on every later Get. The constructor is private, so callers must go through Get,
 * and the instance is kept in a static field.
 */
using SoftwareUpdateNotification.Models.CheckingUpdate.Common;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.ForUpdateNotificationWindow
{
    public class UpdateNotificationWindowHandleHolder : WindowHandleHolder
    {
        private static UpdateNotificationWindowHandleHolder _UpdateNotificationWindowHandleHolder { get; set; }
        public static UpdateNotificationWindowHandleHolder Get()
        {
            if(_UpdateNotificationWindowHandleHolder == null) { _UpdateNotificationWindowHandleHolder = new UpdateNotificationWindowHandleHolder(); }
            return _UpdateNotificationWindowHandleHolder;
        }

        private UpdateNotificationWindowHandleHolder():base()
        {
        }
    }
}
