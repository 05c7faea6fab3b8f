/*
 * Declares the user32 calls for finding a window and sending or posting messages to it;
 * RunHelperQuery posts its request to the helper window through PostMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop {
    /// <summary>
    /// Window messages between the main program and its 32-bit helper.
    /// </summary>
    internal static class NativeInvoker {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr window, uint message, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Returns once the message is queued, without waiting for it to be handled, so
        /// RunHelperQuery polls the shared block for the answer.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool PostMessage(IntPtr window, uint message, IntPtr wParam, IntPtr lParam);
    }
}
