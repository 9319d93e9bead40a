using System.Runtime.InteropServices;

namespace dalnoVio
{
    internal static class Utils
    {
        /// <summary>
        /// The add-in's own notice that the DPI changed, in the private message range.
        /// </summary>
        public const int CM_DPICHANGED = (int)Messages.WM_USER + 0x100;

        /// <summary>
        /// Releases an Office object fetched by the add-in, when it is a COM object.
        /// </summary>
        public static void ReleaseComObject(object obj)
        {
            if (obj != null && Marshal.IsComObject(obj))
                Marshal.ReleaseComObject(obj);
        }
    }
}
