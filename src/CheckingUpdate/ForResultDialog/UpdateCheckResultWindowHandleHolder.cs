/*
 * Provides one shared WindowHandleHolder for the update-check result window, created on the first
 * Get and reused afterwards. The constructor is private, so Get is the only way to obtain it.
 */
using SoftwareUpdateNotification.Models.CheckingUpdate.Common;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.ForResultDialog
{
    public class UpdateCheckResultWindowHandleHolder :WindowHandleHolder
    {
        private static UpdateCheckResultWindowHandleHolder _ResultWindowHandleHolder { get; set; }
        public static UpdateCheckResultWindowHandleHolder Get()
        {
            if(_ResultWindowHandleHolder == null) { _ResultWindowHandleHolder = new UpdateCheckResultWindowHandleHolder(); }
            return _ResultWindowHandleHolder;
        }

        private UpdateCheckResultWindowHandleHolder():base()
        {
        }
    }
}
