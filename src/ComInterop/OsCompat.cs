using System;
using System.Runtime.InteropServices;

namespace ComInterop {
    /// <summary>
    /// Media Foundation start-up and the serialized attribute store of a transform.
    /// </summary>
    internal static class OsCompat {
        // MF_VERSION: MF_SDK_VERSION 2 in the high word, MF_API_VERSION 0x70 in the low word.
        private const uint MediaFoundationVersion = 0x00020070;

        [DllImport("mfplat.dll")]
        private static extern int MFStartup(uint version, uint flags);

        [DllImport("mfplat.dll")]
        private static extern int MFShutdown();

        internal static void Initialize() {
            MFStartup(MediaFoundationVersion, 0);
        }

        internal static void Shutdown() {
            MFShutdown();
        }

        /// <summary>
        /// The offset of the value of the attribute key in a store as MFGetAttributesAsBlob writes
        /// it (an 8-byte header holding the item count at 4, then 32-byte items: key, type, value),
        /// or -1 when the key is absent.
        /// </summary>
        internal static int FindGuidOffset(byte[] blob, Guid key) {
            byte[] keyBytes = key.ToByteArray();
            if (blob.Length < 8) {
                return -1;
            }
            int count = BitConverter.ToInt32(blob, 4);
            for (int index = 0; index < count && 8 + 32 * index + 32 <= blob.Length; index++) {
                int item = 8 + 32 * index;
                int match = 0;
                while (match < 16 && blob[item + match] == keyBytes[match]) {
                    match++;
                }
                if (match == 16) {
                    return item + 24;
                }
            }
            return -1;
        }
    }
}
