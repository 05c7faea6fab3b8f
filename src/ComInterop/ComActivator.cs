using System;
using System.Runtime.InteropServices;
using App.Layout;

namespace ComInterop {
    /// <summary>Class contexts passed to CoCreateInstance (CLSCTX).</summary>
    internal enum AccessMode : uint { InProcServer = 1 }

    /// <summary>
    /// Creates COM objects.
    /// </summary>
    internal static class ComActivator {
        [DllImport("ole32.dll")]
        private static extern int CoCreateInstance(ref Guid clsid, IntPtr outer, AccessMode context, ref Guid iid, out IntPtr obj);

        /// <summary>Shows the property pages pageIds of the objects in one frame owned by owner.</summary>
        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode)]
        internal static extern int OleCreatePropertyFrame(IntPtr owner, uint x, uint y, string caption, uint objectCount, ref IntPtr objects, uint pageCount, Guid[] pageIds, uint locale, uint reserved, IntPtr reservedPointer);

        /// <summary>Returns the HRESULT; obj holds the interface pointer on success.</summary>
        internal static int CreateInstance(Guid clsid, IntPtr outer, AccessMode context, Guid iid, out IntPtr obj) {
            return CoCreateInstance(ref clsid, outer, context, ref iid, out obj);
        }
    }

    /// <summary>
    /// IMFTransform::GetAttributes (vtable slot 8: three IUnknown methods, then GetStreamLimits,
    /// GetStreamCount, GetStreamIDs, GetInputStreamInfo, GetOutputStreamInfo).
    /// </summary>
    internal class AttributesInterop {
        private delegate int GetAttributesMethod(IntPtr self, out IntPtr attributes);
        private readonly IntPtr instance;

        internal AttributesInterop(IntPtr transform) {
            instance = transform;
        }

        internal int GetAttributes(out IntPtr attributes) {
            var method = (GetAttributesMethod)PathResolver.GetVtableDelegate(instance, 8, typeof(GetAttributesMethod));
            return method(instance, out attributes);
        }
    }

    /// <summary>
    /// IMFAttributes::GetUINT32 (vtable slot 7: three IUnknown methods, then GetItem,
    /// GetItemType, CompareItem, Compare).
    /// </summary>
    internal class AttributesUInt32Interop {
        private delegate int GetUInt32Method(IntPtr self, ref Guid key, out uint value);
        private readonly IntPtr instance;

        internal AttributesUInt32Interop(IntPtr attributes) {
            instance = attributes;
        }

        internal int GetUInt32(Guid key, out uint value) {
            var method = (GetUInt32Method)PathResolver.GetVtableDelegate(instance, 7, typeof(GetUInt32Method));
            return method(instance, ref key, out value);
        }
    }

    /// <summary>A record read by PathResolver.ReadRecords; nothing reads one yet.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord {
    }
}
