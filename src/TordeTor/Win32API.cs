using System;
using System.Runtime.InteropServices;

namespace TordeTor
{
    /// <summary>
    /// The Windows calls that load the player engines. Handles are kept as Int32, as the callers
    /// keep them.
    /// </summary>
    internal static class Win32API
    {
        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        internal static extern int LoadLibrary(string lpFileName);

        [DllImport("kernel32", CharSet = CharSet.Ansi)]
        internal static extern IntPtr GetProcAddress(int hModule, string lpProcName);

        [DllImport("kernel32")]
        internal static extern bool FreeLibrary(int hModule);
    }
}
