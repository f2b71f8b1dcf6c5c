/*
 * Imports the shell32 folder-path lookup and the CSIDL constant for the all-users application data
 * folder.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace CheckAcrobatInst
{
    class Win32
    {

        [DllImport("shell32.dll")]
        public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner,
            StringBuilder lpszPath, int nFolder, bool fCreate);

        public const int CSIDL_COMMON_APPDATA = 0x0023;
    }
}
