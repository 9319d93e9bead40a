/*
 * Holds a file name and the index of an icon within that file.
 */
using System.Runtime.InteropServices;

namespace FileTypeAndIcon
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct EmbeddedIconInfo
    {
        public string FileName;
        public int IconIndex;
    }
}
