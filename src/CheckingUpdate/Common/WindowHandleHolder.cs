/*
 * Keeps one window handle that several threads share, and guards every read and write with one
 * lock. A read checks that the stored window still exists, and if it does not, it resets the
 * handle to zero.
 */
using System;
using CommonLibrary.Models._WindowMessage;

namespace SoftwareUpdateNotification.Models.CheckingUpdate.Common
{
    public class WindowHandleHolder
    {
        public static IntPtr NoWindowHandle { get; } = IntPtr.Zero;

        public IntPtr HWND
        {
            get
            {
                lock (mutex)
                {
                    // A zero handle is returned without checking whether a window exists.
                    if (_HWND == NoWindowHandle)
                    {
                        return _HWND;
                    }

                    if ((new WindowOperation(_HWND)).IsWindowExist())
                    {
                        return _HWND;
                    }

                    // Clearing a stale handle lets later reads return zero without checking the
                    // window again.
                    _HWND = NoWindowHandle;
                    return _HWND;
                }
            }
            set
            {
                lock (mutex)
                {
                    _HWND = value;
                }
            }
        }
        private IntPtr _HWND { get; set; } = NoWindowHandle;
        private object mutex = new object();
    }
}
