/*
 * Declares the user32 SetForegroundWindow import that Launcher uses to bring a started or found
 * process's main window to the front.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Viewer.Api.Common
{
    // ReSharper disable once InconsistentNaming
    internal static class Win32Interop
    {
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        internal static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
