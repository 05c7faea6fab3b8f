using System;

namespace Guids {
    /// <summary>
    /// Major types and categories of the media-type lists.
    /// </summary>
    internal static class ConstantGuidsA {
        // The two major types ClassifyComponent sorts by: video (MEDIATYPE_Video) and audio
        // (MEDIATYPE_Audio).
        internal static readonly Guid MediaTypeVideo = new Guid("73646976-0000-0010-8000-00AA00389B71");
        internal static readonly Guid MediaTypeAudio = new Guid("73647561-0000-0010-8000-00AA00389B71");
        // The other slots are tied to their meaning only by hidden labels (GetCategoryName), so
        // they are left empty rather than guessed.
        internal static readonly Guid CzGuid03 = Guid.Empty;
        internal static readonly Guid CzGuid04 = Guid.Empty;
        internal static readonly Guid CzGuid05 = Guid.Empty;
        internal static readonly Guid CzGuid06 = Guid.Empty;
        internal static readonly Guid CzGuid07 = Guid.Empty;
        internal static readonly Guid CzGuid08 = Guid.Empty;
        internal static readonly Guid CzGuid09 = Guid.Empty;
        internal static readonly Guid CzGuid10 = Guid.Empty;
        internal static readonly Guid CzGuid11 = Guid.Empty;
        internal static readonly Guid CzGuid12 = Guid.Empty;
        internal static readonly Guid CzGuid13 = Guid.Empty;
        internal static readonly Guid CzGuid14 = Guid.Empty;
        internal static readonly Guid CzGuid15 = Guid.Empty;
        internal static readonly Guid CzGuid16 = Guid.Empty;
        internal static readonly Guid CzGuid17 = Guid.Empty;
        internal static readonly Guid CzGuid18 = Guid.Empty;
        internal static readonly Guid CzGuid19 = Guid.Empty;
        internal static readonly Guid CzGuid20 = Guid.Empty;
        internal static readonly Guid CzGuid21 = Guid.Empty;
        internal static readonly Guid CzGuid22 = Guid.Empty;
        internal static readonly Guid CzGuid23 = Guid.Empty;
        internal static readonly Guid CzGuid24 = Guid.Empty;
        internal static readonly Guid CzGuid25 = Guid.Empty;
        internal static readonly Guid CzGuid26 = Guid.Empty;
        internal static readonly Guid CzGuid27 = Guid.Empty;
        internal static readonly Guid CzGuid28 = Guid.Empty;
    }

    /// <summary>
    /// Media Foundation transform attributes read from a transform's serialized attribute value.
    /// </summary>
    internal static class ConstantGuidsB {
        // MFT_CODEC_MERIT_Attribute
        internal static readonly Guid CodecMerit = new Guid("88A7CB15-7B07-4A34-9128-E64C6703C4D3");
        // MF_SA_D3D_AWARE (Direct3D 9 / DXVA2)
        internal static readonly Guid D3DAware = new Guid("EAA35C29-775E-488E-9B61-B3283E49583B");
        // MF_SA_D3D11_AWARE
        internal static readonly Guid D3D11Aware = new Guid("206B4FC8-FCF9-4C51-AFE3-9764369E33A0");
    }

    /// <summary>
    /// Interface ids.
    /// </summary>
    internal static class ConstantGuidsC {
        // IID_IMFTransform
        internal static readonly Guid IMFTransform = new Guid("BF94C121-5B05-4E6F-8000-BA598961414D");
    }

    /// <summary>
    /// Subtypes with a fixed display name. Each slot is tied to its meaning only by the hidden
    /// label beside it (ShellExtensionForm.GetSubtypeName), so the slots are left empty and
    /// subtypes show through the FOURCC and plain-text fallbacks.
    /// </summary>
    internal static class GuidTable {
        internal static readonly Guid GuidSlot001 = Guid.Empty;
        internal static readonly Guid GuidSlot002 = Guid.Empty;
        internal static readonly Guid GuidSlot007 = Guid.Empty;
        internal static readonly Guid GuidSlot031 = Guid.Empty;
        internal static readonly Guid GuidSlot032 = Guid.Empty;
        internal static readonly Guid GuidSlot034 = Guid.Empty;
        internal static readonly Guid GuidSlot052 = Guid.Empty;
        internal static readonly Guid GuidSlot053 = Guid.Empty;
        internal static readonly Guid GuidSlot054 = Guid.Empty;
        internal static readonly Guid GuidSlot058 = Guid.Empty;
        internal static readonly Guid GuidSlot087 = Guid.Empty;
        internal static readonly Guid GuidSlot089 = Guid.Empty;
        internal static readonly Guid GuidSlot090 = Guid.Empty;
        internal static readonly Guid GuidSlot093 = Guid.Empty;
        internal static readonly Guid GuidSlot094 = Guid.Empty;
        internal static readonly Guid GuidSlot095 = Guid.Empty;
        internal static readonly Guid GuidSlot098 = Guid.Empty;
        internal static readonly Guid GuidSlot102 = Guid.Empty;
        internal static readonly Guid GuidSlot103 = Guid.Empty;
        internal static readonly Guid GuidSlot109 = Guid.Empty;
        internal static readonly Guid GuidSlot111 = Guid.Empty;
        internal static readonly Guid GuidSlot112 = Guid.Empty;
        internal static readonly Guid GuidSlot113 = Guid.Empty;
        internal static readonly Guid GuidSlot114 = Guid.Empty;
        internal static readonly Guid GuidSlot120 = Guid.Empty;
        internal static readonly Guid GuidSlot122 = Guid.Empty;
        internal static readonly Guid GuidSlot123 = Guid.Empty;
        internal static readonly Guid GuidSlot124 = Guid.Empty;
        internal static readonly Guid GuidSlot125 = Guid.Empty;
        internal static readonly Guid GuidSlot128 = Guid.Empty;
        internal static readonly Guid GuidSlot129 = Guid.Empty;
        internal static readonly Guid GuidSlot131 = Guid.Empty;
        internal static readonly Guid GuidSlot136 = Guid.Empty;
        internal static readonly Guid GuidSlot139 = Guid.Empty;
    }
}
