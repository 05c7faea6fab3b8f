namespace App.Layout {
    /// <summary>
    /// Settings shared by every form: the interface language, the start count kept in the settings
    /// file, and the dpi values the ApplyDpiScale methods scale between.
    /// </summary>
    internal static class AppSettings {
        internal static UiLanguage Language = UiLanguage.NotChosen;
        internal static uint StartCount = 0;
        /// <summary>The dpi the forms were designed at.</summary>
        internal const float DesignDpi = 96F;
        /// <summary>The system dpi, read when the main form's window handle exists.</summary>
        internal static float SystemDpi = 96F;
        /// <summary>The dpi last applied to a form; 0 means none yet.</summary>
        internal static float CurrentDpi = 0F;
    }

    /// <summary>
    /// NotChosen until the command line or the culture picks one of the two languages.
    /// </summary>
    internal enum UiLanguage { NotChosen, Japanese, Other }
}
