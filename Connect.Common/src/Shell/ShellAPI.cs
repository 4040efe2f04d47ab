/*
 * Declares the shell32 calls, flags and structure used to find special folders and to fetch
 * display names and icons through SHGetFileInfo.
 */
using System;
using System.Runtime.InteropServices;

namespace Connect.Common.Shell
{
    /// <summary>
    /// The Windows shell declarations that ViewModel calls. They need shell32 of a Windows host and
    /// are not run elsewhere.
    /// </summary>
    public static class ShellAPI
    {
        public enum CSIDL
        {
            /// <summary>
            /// Folder IDs for SHGetSpecialFolderLocation, which returns the folder's item ID list
            /// through ppidl.
            /// </summary>
            DRIVES = 0x0011,
            NETWORK = 0x0012,
        }

        [Flags]
        public enum FILE_ATTRIBUTE : uint
        {
            NORMAL = 0x00000080,
        }

        [Flags]
        public enum SHGFI : uint
        {
            /// <summary>
            /// ICON with SMALLICON asks for a small icon in hIcon; PIDL says the first argument is
            /// an item ID list, so it goes with the IntPtr overload.
            /// </summary>
            ICON = 0x000000100,
            SMALLICON = 0x000000001,
            PIDL = 0x000000008,
        }

        /// <summary>
        /// Sequential layout with fixed 260- and 80-character buffers matches the native structure;
        /// cbFileInfo takes its marshalled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll")]
        public static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, CSIDL nFolder, out IntPtr ppidl);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(IntPtr pidl, FILE_ATTRIBUTE dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, FILE_ATTRIBUTE dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);
    }
}
