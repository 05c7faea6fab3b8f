namespace App.Layout {
    /// <summary>
    /// Kinds of registration the main form works on.
    /// </summary>
    internal static class ExtensionEntry {
        /// <summary>Grouped is the DirectShow list, Flat the Media Foundation list.</summary>
        internal enum ScopeKind { Grouped = 0, Flat }
    }

    /// <summary>
    /// Pin flags read from a filter's filter data.
    /// </summary>
    [System.Flags]
    internal enum ComponentFlags {
        Default = 0,
        // REG_PINFLAG_B_OUTPUT: the pin is an output pin.
        Secondary = 0x8
    }
}
