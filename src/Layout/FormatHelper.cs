using System;
using Microsoft.Win32;

namespace App.Layout {
    /// <summary>
    /// Text for values shown in the details pane.
    /// </summary>
    internal static class FormatHelper {
        /// <summary>
        /// The merit of a DirectShow filter, the DWORD at offset 4 of its filter data, as "0x"
        /// and eight hexadecimal digits. The view is chosen as LoadRegistryEntries chooses it; an
        /// id without filter data (a DMO) gives "".
        /// </summary>
        internal static string FormatMerit(string id, int bitness) {
            RegistryKey key = null;
            try {
                key = OpenFilterKey(id, bitness, false);
                if (key != null) {
                    byte[] data = key.GetValue(FilterDataName) as byte[];
                    if (data != null && data.Length >= 8) {
                        return "0x" + BitConverter.ToUInt32(data, 4).ToString("X8");
                    }
                }
            } catch {
            } finally {
                if (key != null) {
                    key.Close();
                }
            }
            return "";
        }

        /// <summary>The name of a filter's filter-data value (stored form).</summary>
        internal static string FilterDataName {
            get { return TextDecoder.Decode(new byte[] { 208, 0, 216, 0, 208, 0, 197, 0, 195, 0, 212, 0, 245, 0, 221, 0, 197, 0, 247, 0 }); }
        }

        /// <summary>
        /// Opens the instance key of the filter with the braced id in the view bitness selects,
        /// falling back to the per-user key when the machine-wide key is absent; null when neither exists.
        /// </summary>
        internal static RegistryKey OpenFilterKey(string id, int bitness, bool writable) {
            RegistryKey key;
            if (bitness == 3264) {
                key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstancesWow64 + id, writable);
            } else {
                key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstances + id, writable);
            }
            if (key == null) {
                if (bitness == 64) {
                    key = Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstances + id, writable);
                } else {
                    key = Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64 + id, writable);
                }
            }
            return key;
        }

        /// <summary>
        /// The four characters of a FOURCC code, lowest byte first; "" unless all four are
        /// printable ASCII.
        /// </summary>
        internal static string FormatFourCC(uint code) {
            char[] text = new char[4];
            for (int index = 0; index < 4; index++) {
                uint value = (code >> (8 * index)) & 0xFF;
                if (value < 0x20 || value > 0x7E) {
                    return "";
                }
                text[index] = (char)value;
            }
            return new string(text);
        }
    }
}
