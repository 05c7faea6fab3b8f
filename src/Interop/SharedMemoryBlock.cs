using System;
using System.Runtime.InteropServices;

namespace Interop {
    /// <summary>
    /// A named file mapping shared with the 32-bit helper process.
    /// </summary>
    internal class SharedMemoryBlock {
        private const uint PageReadWrite = 0x04;
        private const uint FileMapAllAccess = 0xF001F;
        private IntPtr mapping = IntPtr.Zero;

        /// <summary>The mapped view, IntPtr.Zero until a block is open.</summary>
        internal IntPtr ViewPointer = IntPtr.Zero;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateFileMapping(IntPtr file, IntPtr attributes, uint protect, uint sizeHigh, uint sizeLow, string name);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr OpenFileMapping(uint access, bool inherit, string name);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(IntPtr mapping, uint access, uint offsetHigh, uint offsetLow, UIntPtr size);

        [DllImport("kernel32.dll")]
        private static extern bool UnmapViewOfFile(IntPtr view);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Creates (create true, size bytes in the paging file) or opens the block name and maps
        /// all of it. Returns false when either step fails.
        /// </summary>
        internal bool TryCreateOrOpen(string name, bool create, int size) {
            if (create) {
                mapping = CreateFileMapping(new IntPtr(-1), IntPtr.Zero, PageReadWrite, 0, (uint)size, name);
            } else {
                mapping = OpenFileMapping(FileMapAllAccess, false, name);
            }
            if (mapping == IntPtr.Zero) {
                return false;
            }
            ViewPointer = MapViewOfFile(mapping, FileMapAllAccess, 0, 0, UIntPtr.Zero);
            return ViewPointer != IntPtr.Zero;
        }

        internal void Close() {
            if (ViewPointer != IntPtr.Zero) {
                UnmapViewOfFile(ViewPointer);
                ViewPointer = IntPtr.Zero;
            }
            if (mapping != IntPtr.Zero) {
                CloseHandle(mapping);
                mapping = IntPtr.Zero;
            }
        }
    }

    internal static class Protocol {
        /// <summary>The request written into a shared block: its UTF-16 byte count.</summary>
        internal struct SharedRequest {
            internal int DataLength;
        }
    }
}
