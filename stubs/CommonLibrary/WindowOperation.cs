// Stand-in for the maker's CommonLibrary window helper, which cannot be had here: under Mono's
// Windows Forms a window of this process is found by its handle.
using System;
using System.Windows.Forms;

namespace CommonLibrary.Models._WindowMessage
{
    public class WindowOperation
    {
        private IntPtr HWnd { get; }

        public WindowOperation(IntPtr hWnd)
        {
            HWnd = hWnd;
        }

        /// <summary>
        /// Whether the window with this handle is still open.
        /// </summary>
        public bool IsWindowExist()
        {
            return Control.FromHandle(HWnd) != null;
        }
    }
}
