/*
 * Builds ListView rows for topic search results and for connections, and gets small shell icons
 * and system image list indexes through shell32 calls. The connection overload of GetViewItem adds
 * each icon to the caller's ImageList once under a string key and reuses that entry on later
 * calls, so the ImageList is state shared across calls. Every icon helper calls SHGetFileInfo,
 * then destroys the native icon handle it gets back, cloning it first when an Icon is returned.
 * The path-based helpers pass their path through GetShortPathName first, and the special-folder
 * helpers get a pidl from ShellAPI and free it once SHGetFileInfo has returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ConnectWrapper;
using Connect.Common.Shell;

namespace Connect.Common
{
    public class ViewModel
    {
        /// <summary>
        /// Sequential layout with fixed 260 and 80 character buffers, so that Marshal.SizeOf of
        /// this struct is the size the cbFileInfo argument of SHGetFileInfo reports.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        #region "winapi"
        /// <summary>
        /// Writes the short form of lpszLongPath into lpszShortPath and returns the number of
        /// characters written, or 0 on failure.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern uint GetShortPathName(string lpszLongPath, char[] lpszShortPath, int cchBuffer);

        [DllImport("user32")]
        public static extern int DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// Returns nonzero on success for the icon flags used below, which is the only result the
        /// callers check.
        /// </summary>
        [DllImport("shell32")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, uint flags);

        /// <summary>
        /// Attribute bits for SHGetFileInfo; with SHGFI_USEFILEATTRIBUTES the shell uses the bits
        /// passed in and does not read the file itself.
        /// </summary>
        const uint FILE_ATTRIBUTE_READONLY = 0x00000001;
        const uint FILE_ATTRIBUTE_HIDDEN = 0x00000002;
        const uint FILE_ATTRIBUTE_SYSTEM = 0x00000004;
        const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        const uint FILE_ATTRIBUTE_ARCHIVE = 0x00000020;
        const uint FILE_ATTRIBUTE_DEVICE = 0x00000040;
        const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        const uint FILE_ATTRIBUTE_TEMPORARY = 0x00000100;
        const uint FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200;
        const uint FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400;
        const uint FILE_ATTRIBUTE_COMPRESSED = 0x00000800;
        const uint FILE_ATTRIBUTE_OFFLINE = 0x00001000;
        const uint FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000;
        const uint FILE_ATTRIBUTE_ENCRYPTED = 0x00004000;
        const uint FILE_ATTRIBUTE_VIRTUAL = 0x00010000;

        /// <summary>
        /// Request flags that are OR-ed into the flags argument of SHGetFileInfo.
        /// </summary>
        const uint SHGFI_ICON = 0x000000100;     // get icon
        const uint SHGFI_DISPLAYNAME = 0x000000200;     // get display name
        const uint SHGFI_TYPENAME = 0x000000400;     // get type name
        const uint SHGFI_ATTRIBUTES = 0x000000800;     // get attributes
        const uint SHGFI_ICONLOCATION = 0x000001000;     // get icon location
        const uint SHGFI_EXETYPE = 0x000002000;     // return exe type
        const uint SHGFI_SYSICONINDEX = 0x000004000;     // get system icon index
        const uint SHGFI_LINKOVERLAY = 0x000008000;     // put a link overlay on icon
        const uint SHGFI_SELECTED = 0x000010000;     // show icon in selected state
        const uint SHGFI_ATTR_SPECIFIED = 0x000020000;     // get only specified attributes
        /// <summary>
        /// Large is the value zero, so an icon request is large unless SHGFI_SMALLICON is OR-ed in.
        /// </summary>
        const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
        const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
        const uint SHGFI_OPENICON = 0x000000002;     // get open icon
        const uint SHGFI_SHELLICONSIZE = 0x000000004;     // get shell size icon
        const uint SHGFI_PIDL = 0x000000008;     // pszPath is a pidl
        const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;     // use passed dwFileAttribute
        #endregion
        #region helper methods
        /// <summary>
        /// The topic name fills the first column and the topic path becomes the second column.
        /// </summary>
        public static ListViewItem GetViewItem(TopicSearchResult searchResult)
        {
            return new ListViewItem() { Text = searchResult.GetTopicName(), SubItems = { searchResult.GetTopicPath() } };

        }

        /// <summary>
        /// Returns a row with the name, a path column and a path tooltip; the image index stays -1,
        /// meaning no image, when no icon can be found.
        /// </summary>
        internal static ListViewItem GetViewItem(IConnection connection, ImageList imageList)
        {
            ListViewItem item = new ListViewItem() { Text = connection.Name };
            int imageIndex=-1;

            string key = null;
            // Ready file connections all share one cached document icon, while connections that
            // are not ready use their own icon under their own key.
            if(connection.State==ConnectionStates.Ready)
            {
                if (connection.Type == ConnectionType.File)
                {
                    // Looked up by key so that the shell is asked for the icon only the first
                    // time; later calls find it in the list.
                    key = "#docx";
                    
                    if (imageList.Images[key] == null)
                    {
                        Icon icon = ViewModel.GetFileTypeIcon(".docx");
                        if (icon != null)
                        {
                            imageList.Images.Add(key, icon);
                            imageIndex = imageList.Images.IndexOfKey(key);
                        }
                    }
                    else
                    {
                        imageIndex = imageList.Images.IndexOfKey(key);
                    }
                }
            }
            else
            {
                // When connection.Icon is null, nothing is added and the item gets index -1.
                key = connection.IconKey;
                if(imageList.Images[key]==null)
                {
                    Icon icon = connection.Icon;
                    if(icon!=null)
                    {
                        imageList.Images.Add(key,icon );
                        imageIndex = imageList.Images.IndexOfKey(key);
                    }
                }
                else
                {
                    imageIndex = imageList.Images.IndexOfKey(key);
                } 
            }
            item.ImageIndex = imageIndex;
            item.SubItems.Add(connection.Path);
            item.ToolTipText = connection.Path;

            return item;

        }

        /// <summary>
        /// Converts a path to its short form through the extended-length prefix, for example C:\dir
        /// is sent as \\?\C:\dir and \\server\share as \\?\UNC\server\share; the prefix is cut off
        /// again afterwards.
        /// </summary>
        public static string GetShortPathName(string path)
        {
            int length = 4096;
            char[] name = new char[length];

            string src, compare;
            Int32 offset;
            // The path must be at least two characters long, or Substring throws
            // ArgumentOutOfRangeException.
            if(path.Substring(0,2)=="\\\\")
            {
                src = "\\\\?\\UNC";
                compare = path.Substring(1);
                offset = 7;
            }
            else
            {
                src="\\\\?\\";
                compare = path;
                offset = 4;
            }

            // The call returns the length of the short name, or 0 when it fails; then the path is
            // returned as it was. The buffer holds 4096 characters, which limits how long the short
            // name can be.
            int shortLength = (int)ViewModel.GetShortPathName(src + compare, name, length);
            if (shortLength == 0)
            {
                return path;
            }
            string result;
            // For \\srv\f the call yields \\?\UNC\SRV\F; removing the 7 prefix characters leaves
            // \SRV\F, and one more backslash restores \\SRV\F.
            if (path.Substring(0, 2) == "\\\\")
            {
                result = "\\" + new string(name, 0, shortLength).Substring(offset);
            }
            else
            {
                result = new string(name, 0, shortLength).Substring(offset);
            }
            return result;
        }

        /// <summary>
        /// Takes everything from the last dot onward, so "a.b.docx" gives ".docx", ".docx" stays
        /// ".docx", and a name with no dot gives an empty string.
        /// </summary>
        private static string GetFileExtension(string filePath)
        {
            int lastDot = filePath.LastIndexOf(".");
            if (lastDot >= 0)
            {
                return filePath.Substring(lastDot);
            }
            return String.Empty;
        }

        /// <summary>
        /// Get a small icon for a given filename or extension
        /// </summary>
        /// <param name="fileNameOrExtension">any filename or extension</param>
        /// <returns>null if no icon was found, otherwise - an icon</returns>
        public static System.Drawing.Icon GetFileTypeIcon(string fileNameOrExtension)
        {
            System.Drawing.Icon icon = null;
            {

                string extension = GetFileExtension(fileNameOrExtension);

                SHFILEINFO shfi;

                // Because of SHGFI_USEFILEATTRIBUTES only the extension matters, and no file with
                // that name has to exist.
                if (IntPtr.Zero != SHGetFileInfo(extension,
                        FILE_ATTRIBUTE_NORMAL,
                        out shfi,
                        (uint)Marshal.SizeOf(typeof(SHFILEINFO)),
                        (SHGFI_SMALLICON | SHGFI_ICON | SHGFI_USEFILEATTRIBUTES)))
                    {   
                        // Copy (clone) the returned icon to a new object, thus allowing us 
                    // to clean-up properly

                    icon = (System.Drawing.Icon)
                        System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
                    // The clone owns its own copy, so the shell's handle can be released here
                    // without invalidating the returned icon.
                    DestroyIcon(shfi.hIcon);
                }
            }

            return icon;
        }

        /// <summary>
        /// Get a small icon for a given folder
        /// </summary>
        /// <param name="folderName">any existing folder</param>
        /// <returns>null if no icon was found, otherwise - an icon</returns>
        public static Icon GetFolderTypeIcon(string folderName)
        {
            Icon icon = null;
            SHFILEINFO shfi;
            // Without SHGFI_USEFILEATTRIBUTES the shell looks at the folder itself, so it has to
            // exist for the lookup to succeed.
            if (IntPtr.Zero !=
            SHGetFileInfo(GetShortPathName(folderName),
                    FILE_ATTRIBUTE_NORMAL,
                    out shfi,
                    (uint)Marshal.SizeOf(typeof(SHFILEINFO)),
                    SHGFI_SMALLICON | SHGFI_ICON))
            {
                icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();

                DestroyIcon(shfi.hIcon);
            }
            return icon;
        }

        /// <summary>
        /// Get an ImageList index for a given path
        /// </summary>
        /// <param name="path">path to a file or folder</param>
        /// <returns></returns>
        public static int GetSystemIconIndex(string path)
        {
            // Stays 0 when SHGetFileInfo fails, which is also the index of the first image in the
            // system list.
            int iconIndex = 0;
            SHFILEINFO shfi;
            if (IntPtr.Zero !=
            SHGetFileInfo(GetShortPathName(path),
                    FILE_ATTRIBUTE_NORMAL,
                    out shfi,
                    (uint)Marshal.SizeOf(typeof(SHFILEINFO)),
                    SHGFI_SMALLICON | SHGFI_ICON))
            {
                iconIndex = shfi.iIcon;

                // SHGFI_ICON makes the shell hand back an icon handle along with the index; only
                // the index is used, so the handle is destroyed at once.
                DestroyIcon(shfi.hIcon);
            }
            return iconIndex;
        }

        /// <summary>
        /// Get a small icon for "Network Neighborhood" special dir
        /// </summary>
        /// <returns></returns>
        public static Icon GetSystemIconNetwork()
        {
            Icon icon = null;
            IntPtr pidl = IntPtr.Zero;
            // The returned pidl is freed after use. Its result code is ignored, so a failed
            // lookup passes IntPtr.Zero on to SHGetFileInfo.
            ShellAPI.SHGetSpecialFolderLocation(IntPtr.Zero, ShellAPI.CSIDL.NETWORK, out pidl);
            ShellAPI.SHFILEINFO shfi = new ShellAPI.SHFILEINFO();
            if (IntPtr.Zero !=
            ShellAPI.SHGetFileInfo(pidl,
                    ShellAPI.FILE_ATTRIBUTE.NORMAL,
                    ref shfi,
                    Marshal.SizeOf(shfi),
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SMALLICON))
            {
                icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
                DestroyIcon(shfi.hIcon);
            }
            // CoTaskMemFree treats a zero pointer as a no-op, so this line also runs after a
            // failed folder lookup.
            Marshal.FreeCoTaskMem(pidl);
            return icon;
        }

        /// <summary>
        /// Get an ImageList index for "Network Neighborhood" special dir
        /// </summary>
        /// <returns></returns>
        public static int GetSystemIconIndexNetwork()
        {
            // Same pidl-based lookup as GetSystemIconNetwork, but it keeps the system image list
            // index instead of cloning the icon.
            int iconIndex = 0;
            IntPtr pidl = IntPtr.Zero;
            ShellAPI.SHGetSpecialFolderLocation(IntPtr.Zero, ShellAPI.CSIDL.NETWORK, out pidl);
            ShellAPI.SHFILEINFO shfi = new ShellAPI.SHFILEINFO();
            if (IntPtr.Zero !=
            ShellAPI.SHGetFileInfo(pidl,
                    ShellAPI.FILE_ATTRIBUTE.NORMAL,
                    ref shfi,
                    Marshal.SizeOf(shfi),
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SMALLICON))
            {
                iconIndex = shfi.iIcon;

                DestroyIcon(shfi.hIcon);
            }
            Marshal.FreeCoTaskMem(pidl);
            return iconIndex;
        }

        /// <summary>
        /// Get ImageList index for the user's profile folder
        /// </summary>
        /// <returns></returns>
        public static int GetSystemIconIndexUser()
        {
            int iconIndex = 0;
            ShellAPI.SHFILEINFO shfi = new ShellAPI.SHFILEINFO();
            // The profile path goes straight to SHGetFileInfo, not through GetShortPathName, and
            // no pidl has to be freed.
            string userProfile = System.Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (IntPtr.Zero !=
            ShellAPI.SHGetFileInfo(userProfile,
                    ShellAPI.FILE_ATTRIBUTE.NORMAL,
                    ref shfi,
                    Marshal.SizeOf(shfi),
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.SMALLICON))
            {
                iconIndex = shfi.iIcon;

                DestroyIcon(shfi.hIcon);
            }
            return iconIndex;
        }

        /// <summary>
        /// Get ImageList index for user's "Computer"
        /// </summary>
        /// <returns></returns>
        public static int GetSystemIconIndexDrives()
        {
            int iconIndex = 0;
            IntPtr pidl = IntPtr.Zero;
            // CSIDL.DRIVES selects the Computer folder; the pidl and the icon handle are released
            // exactly as in the network lookups.
            ShellAPI.SHGetSpecialFolderLocation(IntPtr.Zero, ShellAPI.CSIDL.DRIVES, out pidl);
            ShellAPI.SHFILEINFO shfi = new ShellAPI.SHFILEINFO();
            if (IntPtr.Zero !=
            ShellAPI.SHGetFileInfo(pidl,
                    ShellAPI.FILE_ATTRIBUTE.NORMAL,
                    ref shfi,
                    Marshal.SizeOf(shfi),
                    ShellAPI.SHGFI.ICON | ShellAPI.SHGFI.PIDL | ShellAPI.SHGFI.SMALLICON))
            {
                iconIndex = shfi.iIcon;

                DestroyIcon(shfi.hIcon);
            }
            Marshal.FreeCoTaskMem(pidl);
            return iconIndex;
        }

        #endregion
    }
}
