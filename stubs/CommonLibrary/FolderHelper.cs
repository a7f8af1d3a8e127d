// Stand-in for the maker's CommonLibrary folder helper, which cannot be had here.
using System;

namespace CommonLibrary.Models.Utilities._Folder
{
    public static class FolderHelper
    {
        /// <summary>
        /// The running program's folder.
        /// </summary>
        public static string GetCurrentFolderPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
