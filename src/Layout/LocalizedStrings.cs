namespace App.Layout {
    /// <summary>
    /// Registry paths of the registered media components. Entries that callers extend with an id
    /// end with a backslash.
    /// </summary>
    internal static class LocalizedStrings {
        internal static class SecondaryStrings {
            // HKCR: instances of the DirectShow legacy filter category (keys are braced ids).
            internal const string FilterInstances = @"CLSID\{083863F1-70DE-11d0-BD40-00A0C911CE86}\Instance\";
            internal const string FilterInstancesWow64 = @"Wow6432Node\CLSID\{083863F1-70DE-11d0-BD40-00A0C911CE86}\Instance\";
            // HKCU: per-user filter instances. The plainest choice is taken: the 32-bit view under
            // Software\Classes\Wow6432Node, the 64-bit view under Software\Classes.
            internal const string UserFilterInstancesWow64 = @"Software\Classes\Wow6432Node\CLSID\{083863F1-70DE-11d0-BD40-00A0C911CE86}\Instance\";
            internal const string UserFilterInstances = @"Software\Classes\CLSID\{083863F1-70DE-11d0-BD40-00A0C911CE86}\Instance\";
            // HKCR: DMOs (keys are bare ids) and the audio-decoder and video-decoder DMO categories.
            internal const string MediaObjects = @"DirectShow\MediaObjects\";
            internal const string MediaObjectsWow64 = @"Wow6432Node\DirectShow\MediaObjects\";
            internal const string AudioDecoderObjects = @"DirectShow\MediaObjects\Categories\57f2db8b-e6bb-4513-9d43-dcd2a6593125";
            internal const string AudioDecoderObjectsWow64 = @"Wow6432Node\DirectShow\MediaObjects\Categories\57f2db8b-e6bb-4513-9d43-dcd2a6593125";
            internal const string VideoDecoderObjects = @"DirectShow\MediaObjects\Categories\4a69b442-28be-4991-969c-b500adf5d8a8";
            internal const string VideoDecoderObjectsWow64 = @"Wow6432Node\DirectShow\MediaObjects\Categories\4a69b442-28be-4991-969c-b500adf5d8a8";
            // HKCR: Media Foundation transforms (keys are bare ids).
            internal const string Transforms = @"MediaFoundation\Transforms\";
            internal const string TransformsWow64 = @"Wow6432Node\MediaFoundation\Transforms\";
            // HKLM: preferred DirectShow filters and Media Foundation transforms per subtype.
            internal const string PreferredFilters = @"SOFTWARE\Microsoft\DirectShow\Preferred";
            internal const string PreferredFiltersWow64 = @"SOFTWARE\Wow6432Node\Microsoft\DirectShow\Preferred";
            internal const string PreferredTransforms = @"SOFTWARE\Classes\MediaFoundation\Transforms\Preferred";
            internal const string PreferredTransformsWow64 = @"SOFTWARE\Classes\Wow6432Node\MediaFoundation\Transforms\Preferred";
        }
    }
}
