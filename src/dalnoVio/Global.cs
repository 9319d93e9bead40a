/*
 * Declares shared delegate types: a change notification, a browser navigation-error handler, and
 * two int-returning hook callbacks.
 */
using System;
using AddinExpress.XL;
using Microsoft.Office.Interop.Excel;
using AddinExpress.WD;
using Microsoft.Office.Interop.Word;
using System.Security;
using System.Security.Principal;
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
using Documents = Microsoft.Office.Interop.Word.Documents;
using Document = Microsoft.Office.Interop.Word.Document;

namespace dalnoVio
{
    /// <summary>
    /// Raised when the QUATETRA value changes.
    /// </summary>
    public delegate void QUATETRAChangedEventHandler(object sender, EventArgs e);
    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);

    /// <summary>
    /// A handler can set handled through the ref parameter so the caller sees it after the call.
    /// </summary>
    public delegate int CustomHookHandler(IntPtr wParam, IntPtr lParam, ref bool handled);

    public delegate int HookProc(int code, IntPtr wParam, IntPtr lParam);
}
