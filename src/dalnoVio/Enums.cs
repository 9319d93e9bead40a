using System;

namespace dalnoVio
{
    /// <summary>
    /// Win32 message identifiers compared against Message.Msg in window procedures; the values must
    /// match the system's.
    /// </summary>
    public enum Messages
    {
        WM_DESTROY = 0x02,
        WM_NCCREATE = 0x81,
        WM_NCDESTROY = 0x82,
        WM_ENABLE = 0x0A,
        WM_SETFOCUS = 0x0007,
        WM_KILLFOCUS = 0x0008,
        /// <summary>
        /// Start of the range that applications may use for private messages.
        /// </summary>
        WM_USER = 0x0400,

        WM_GETTEXT = 0x000D,
        WM_KEYDOWN = 0x0100,
        WM_MOUSEMOVE = 0x0200,
        WM_MOUSEWHEEL = 0x020A,
        WM_SETCURSOR = 0x0020,

        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_LBUTTONDBLCLK = 0x0203,
        WM_RBUTTONDOWN = 0x0204,
        WM_RBUTTONUP = 0x0205,
        WM_NCMOUSEMOVE = 0x00A0,
        WM_NCLBUTTONDOWN = 0x00A1,
        WM_NCLBUTTONUP = 0x00A2,
        WM_NCLBUTTONDBLCLK = 0x00A3,
        WM_NCMOUSELEAVE = 0x02A2,

        WM_QUERYENDSESSION = 0x0011,
        WM_QUIT = 0x0012,
        WM_CLOSE = 0x0010,
        WM_ACTIVATE = 6,
        WM_NCACTIVATE = 134,
        WM_ACTIVATEAPP = 28,
        WM_MOUSEACTIVATE = 33,
        WM_VSCROLL = 0x0115,
        WM_HSCROLL = 0x0114,

        #region DPI


        WM_MOVE = 3,
        WM_SIZE = 5,
        WM_ENTERSIZEMOVE = 561,
        WM_EXITSIZEMOVE = 562,
        WM_WINDOWPOSCHANGING = 70,
        WM_WINDOWPOSCHANGED = 71,
        WM_SHOWWINDOW = 24,
        WM_GETMINMAXINFO = 36,
        WM_SYSCOMMAND = 274,
        WM_PARENTNOTIFY = 528,
        /// <summary>
        /// Sent to a top-level window when its DPI changes.
        /// </summary>
        WM_DPICHANGED = 736,
        WM_DPICHANGED_BEFOREPARENT = 738,
        /// <summary>
        /// Sent to a child window after its parent has handled the DPI change; the custom checkbox
        /// re-reads its DPI on this one.
        /// </summary>
        WM_DPICHANGED_AFTERPARENT = 739,

        #endregion
        #region EDITOR RENDERING DPI
        WM_NCCALCSIZE = 131,
        WM_NCHITTEST = 132,
        WM_PAINT = 15,
        WM_NCPAINT = 133,
        WM_PRINT = 791,
        WM_PRINTCLIENT = 792,
        WM_ERASEBKGND = 20,
        WM_DISPLAYCHANGE = 126,
        /// <summary>
        /// Scroll bar control messages rather than window notifications.
        /// </summary>
        SBM_GETPOS = 0x00E1,
        SBM_GETRANGE = 0x00E3,
        SBM_SETSCROLLINFO = 0x00E9,
        SBM_GETSCROLLINFO = 0x00EA,
        #endregion



    }

    /// <summary>
    /// Values for the GetAncestor call.
    /// </summary>
    public enum GetAncestorFlags
    {
        GetParent = 1,
        GetRoot = 2,
        /// <summary>
        /// Retrieves the owned root window by walking the chain of parent and owner windows returned by GetParent.
        /// </summary>
        GetRootOwner = 3
    }

    /// <summary>
    /// Flags for the shell's known-folder functions; they combine bitwise.
    /// </summary>
    [Flags]
    public enum KnownFolderFlags : uint
    {
        SimpleIDList = 0x00000100,
        NotParentRelative = 0x00000200,
        DefaultPath = 0x00000400,   // Verify folder located in shell's CSIDLtoKFID[] table.
        Init = 0x00000800, // Ensure folder initialized - create and/or set "Desktop.ini" file.
        NoAlias = 0x00001000,    // Use CSIDL-equivalent CLSID for a shell system folder,
                                 // if it has one, rather than the KFID

        DontUnexpand = 0x00002000, // Do not unexpand environment variables
        DontVerify = 0x00004000, // Do not verify (create) the folder
        Create = 0x00008000,   // Make sure Folder exists

        // Versions less than Vista will not honor this flag
        NoAppcontainerRedirection = 0x00010000,
        /// <summary>
        /// The top bit on its own; it is combined with the other flags.
        /// </summary>
        AliasOnly = 0x80000000,
    }
}
