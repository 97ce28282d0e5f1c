using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;

namespace M4ConfigNamespace
{
    public class IconReader
    {
        /// <summary>
        /// Options to specify the size of icons to return.
        /// </summary>
        public enum IconSize
        {
            Large,
            Small
        }
        /// <summary>
        /// Options to specify whether folder is open or closed.
        /// </summary>
        public enum FolderType
        {
            Open,
            Closed
        }

        /// <summary>
        /// Returns an icon for a given file extension - indicated by the name parameter.
        /// </summary>
        /// <param name="name">Filename</param>
        /// <param name="size">Large or small</param>
        /// <param name="linkOverlay">Whether to include the link icon</param>
        /// <returns>System.Drawing.Icon</returns>
        public static Icon GetFileIcon(string name, IconSize size,
                                                bool linkOverlay)
        {
            // Returns the shell icon associated with the file's extension. With
            // SHGFI_USEFILEATTRIBUTES the file itself need not exist.
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;
            
            // The flags are distinct bits, so += acts like |, provided no flag is added twice.
            if (true == linkOverlay) flags += Shell32.SHGFI_LINKOVERLAY;

            /* Check the size specified for return */
            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON;
            }
            else
            {
                flags += Shell32.SHGFI_LARGEICON;
            }

            Shell32.SHGetFileInfo(name,
                                Shell32.FILE_ATTRIBUTE_NORMAL,
                                ref shfi,
                                (uint)Marshal.SizeOf(shfi),
                                flags);
            // Copy (clone) the returned icon to a new object, thus allowing us to clean-up properly
            Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
            // When SHGetFileInfo fails, hIcon stays zero and Icon.FromHandle throws before this
            // line.
            User32.DestroyIcon(shfi.hIcon);     // Cleanup

            return icon;
        }

        /// <summary>
        /// Used to access system folder icons.
        /// </summary>
        /// <param name="size">Specify large or small icons.</param>
        /// <param name="folderType">Specify open or closed FolderType.</param>
        /// <returns>System.Drawing.Icon</returns>
        public static Icon GetFolderIcon(IconSize size, FolderType folderType)
        {
            uint flags = Shell32.SHGFI_ICON | Shell32.SHGFI_USEFILEATTRIBUTES;
            
            if (FolderType.Open == folderType)
            {
                flags += Shell32.SHGFI_OPENICON;
            }
            if (IconSize.Small == size)
            {
                flags += Shell32.SHGFI_SMALLICON;
            }
            else
            {
                flags += Shell32.SHGFI_LARGEICON;
            }
            
            // Get the folder icon
            Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
            // With a null name and FILE_ATTRIBUTE_DIRECTORY, the generic folder icon is returned.
            Shell32.SHGetFileInfo(null,
                                Shell32.FILE_ATTRIBUTE_DIRECTORY,
                                ref shfi,
                                (uint)Marshal.SizeOf(shfi),
                                flags);

            // The Icon created on this line is discarded; only the clone below is returned.
            Icon.FromHandle(shfi.hIcon);        // Load the icon from an HICON handle

            // Now clone the icon, so that it can be successfully stored in an ImageList
            Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();

            User32.DestroyIcon(shfi.hIcon);     // Cleanup

            return icon;
        }
    }
    /// <summary>
    /// The shell32.dll declarations that IconReader calls.
    /// </summary>
    public class Shell32
    {
        public const uint SHGFI_ICON = 0x000000100;
        public const uint SHGFI_LINKOVERLAY = 0x000008000;
        public const uint SHGFI_LARGEICON = 0x000000000;
        public const uint SHGFI_SMALLICON = 0x000000001;
        public const uint SHGFI_OPENICON = 0x000000002;
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        public const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        public const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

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

        [DllImport("Shell32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
    }
    public class User32
    {
        [DllImport("User32.dll")]
        public static extern int DestroyIcon(IntPtr hIcon);
    }
}
