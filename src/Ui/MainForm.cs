/*
 * Runs the main window of a tool that lists registered components in two lists, a grouped one and
 * a flat one, and lets the user edit a selected component's merit in the registry, register or
 * unregister server files, and copy details to the clipboard. The constructor reads the system DPI
 * and scales the form from its design size. OnFormLoad owner-draws both lists and loads settings,
 * then either fills both lists (normal start) or, when a host has set the firstItem fields,
 * collapses the left pane and shows that one item. The merit editor and ApplyMerit both locate the
 * registry value through OpenMeritKey, which reads the shared bitness field. On closing, a 64-bit
 * process stops the helper that LaunchHelperProcess started and deletes its temporary files, and
 * only a normal start saves settings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Threading;
using App.Layout;
using App.Controls;
using ComInterop;
using Microsoft.Win32;

namespace App.Ui
{
    // MainForm
    // -----------------------------------------------------------------------------

    public partial class MainForm: System.Windows.Forms.Form
    {
        /// <summary>
        /// When either value is non-empty the form opens in single-item mode: value A puts this
        /// name in the grouped list and value B puts it in the flat list. In that mode
        /// OnFormClosing neither counts the start nor saves settings.
        /// </summary>
        internal string      firstItemName = "";
        internal string      firstItemValueA = "";
        internal string      firstItemValueB = "";
        /// <summary>
        /// Read only for viewMode 3 in OnFormLoad: 32 checks the 32-bit radio, and any other value
        /// checks the 64-bit one.
        /// </summary>
        internal int         archBits = 32;
        // Set by a host program that embeds this form; this program leaves them at their defaults
        // and so always runs in normal mode.
        internal bool        UsesAltProtocol = false;
        /// <summary>
        /// Used only in single-item mode: 1 fixes the 32-bit radio, 2 fixes the 64-bit radio and 3
        /// follows archBits. Any other value leaves the radios as the process bitness set them.
        /// </summary>
        internal int         viewMode = 0;
        /// <summary>
        /// Chooses which of two titles the grouped single-item mode shows.
        /// </summary>
        internal bool        isTrialMode = false;

        /// <summary>
        /// Holds the last splitter distance, recorded by OnSplitterMoved.
        /// </summary>
        private int          splitterPosition = 0;
        private bool         groupingEnabled = false;
        private bool         isDataCleared = false;
        /// <summary>
        /// Set after the first launch attempt, whether it succeeded or threw, so
        /// LaunchHelperProcess runs its body at most once per form.
        /// </summary>
        private bool         helperStarted = false;
        /// <summary>
        /// The process LaunchHelperProcess started. OnFormClosing asks it to quit, then releases it
        /// and clears this field.
        /// </summary>
        private Process      helperProcess = null;
        /// <summary>
        /// Passed to PathResolver.UnregisterServer when the footer menu unregisters a component.
        /// </summary>
        private ExtensionEntry.ScopeKind registryScope = ExtensionEntry.ScopeKind.Grouped;

        /// <summary>
        /// Reset to int.MaxValue by ApplyDpiScale each time it actually rescales.
        /// </summary>
        private int          scaleGuard = int.MaxValue;
        /// <summary>
        /// Text of the label last pressed, set by RememberLabelText. CopyToClipboard copies it when
        /// the sender is neither copy item.
        /// </summary>
        private string       lastLabelText = "";
        /// <summary>
        /// Passed to the registry and server-path helpers. In OpenMeritKey the value 3264 selects
        /// the Wow64 transforms path.
        /// </summary>
        int      bitness = 32;

        #region MainForm
        /// <summary>
        /// Accessing Handle creates the window, so Graphics.FromHwnd can read the DPI the system
        /// applies to it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            var graphics = Graphics.FromHwnd(this.Handle);
            AppSettings.SystemDpi = graphics.DpiX;
            graphics.Dispose();
            // A CurrentDpi of 0 makes ApplyDpiScale scale from DesignDpi and take its first-call
            // branch, which skips the font and menu rebuild.
            AppSettings.CurrentDpi = 0;
            ApplyDpiScale((int)AppSettings.SystemDpi);
            // The left pane is kept wide enough for both view radios plus a 20-pixel design margin
            // scaled to the DPI; at a ratio of 1.5 the margin becomes 30 pixels.
            mainSplitter.Panel1MinSize = groupedViewRadio.Width + flatViewRadio.Width + (int)(20 * (AppSettings.CurrentDpi / AppSettings.DesignDpi));
            mainSplitter.SplitterDistance = mainSplitter.Panel1MinSize;
            // Pins the right pane to its laid-out width, so dragging the splitter cannot narrow
            // it.
            mainSplitter.Panel2MinSize = mainSplitter.Panel2.Width;
        }

        /// <summary>
        /// Re-pins the right pane's minimum to its current width after that width has changed.
        /// </summary>
        internal void ResetPanel2MinSize()
        {
            mainSplitter.Panel2MinSize = mainSplitter.Panel2.Width;
        }

        #region DPI

        /// <summary>
        /// Scales the form from the last recorded DPI to dpi, where the last DPI is DesignDpi
        /// before the first call. Going from 96 to 120 gives a factor of 1.25.
        /// </summary>
        private void ApplyDpiScale(int dpi)
        {
            float previousDpi;
            if (AppSettings.CurrentDpi == 0) {
                previousDpi = AppSettings.DesignDpi;
            } else {
                previousDpi = AppSettings.CurrentDpi;
            }
            var newDpi = (float)dpi;
            // An unchanged DPI only records the value and skips all scaling.
            if (newDpi == previousDpi) {
                AppSettings.CurrentDpi = newDpi;
                return;
            }

            scaleGuard = int.MaxValue;
            // Layout is suspended so that the size, scale and font changes are laid out once, at
            // ResumeLayout.
            this.SuspendLayout();

            var factor = newDpi / previousDpi;

            // The minimum size is 760×580 times the factor; a factor of 1.25 gives 950×725.
            this.MinimumSize = new Size((int)(760F * factor), (int)(580F * factor));
            this.Scale(new SizeF(factor, factor));
            // Scale would widen the divider, so its width is set back to 2 pixels.
            dividerLabel.Size = new Size(2, dividerLabel.Height);

            // Runs only on a change after the first call. The new font size works out to size ×
            // newDpi / CurrentDpi: a 9-point font going from 96 to 144 DPI becomes 13.5 points.
            if (AppSettings.CurrentDpi != 0) {
                var x = this.Font.Size * (AppSettings.SystemDpi / AppSettings.CurrentDpi);
                var y = newDpi / AppSettings.SystemDpi;
                this.Font = new Font(this.Font.FontFamily, x * y, this.Font.Style);
                // The context menus get their fonts set separately for the new DPI.
                ControlLayoutHelper.ScaleMenuFonts(summaryMenu, newDpi);
                ControlLayoutHelper.ScaleMenuFonts(introMenu, newDpi);
                ControlLayoutHelper.ScaleMenuFonts(pageMenu, newDpi);
                ControlLayoutHelper.ScaleMenuFonts(detailMenu, newDpi);
                ControlLayoutHelper.ScaleMenuFonts(meritMenu, newDpi);
                ControlLayoutHelper.ScaleMenuFonts(optionsMenu, newDpi);
                ControlLayoutHelper.ScaleMenuFonts(footerMenu, newDpi);
                // The new DPI is recorded before the popups, image lists and columns are rebuilt,
                // and they then measure with the new font.
                AppSettings.CurrentDpi = newDpi;

                PositionPopups();
                RebuildImageLists();
                UpdateColumnLayout();

            } else {
                AppSettings.CurrentDpi = newDpi;
            }

            this.ResumeLayout();
        }

        #endregion

        #region Event Handler
        // Form_Load
        // -----------------------------------------------------------------------------
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Only one of the two dropdown buttons is shown: the top arrow in normal mode, the
            // notice popup in the alternate mode.
            if (UsesAltProtocol) {
                topArrowButton.Visible = false;
            } else {
                noticePopup.Visible = false;
            }
            // Both lists are owner-drawn through DrawResultSubItem, so column 0 can show a tag in
            // the image slot.
            measureList.OwnerDraw = true;
            measureList.DrawSubItem += this.DrawResultSubItem;
            primaryList.OwnerDraw = true;
            primaryList.DrawSubItem += this.DrawResultSubItem;

            // Apply language
            // ---------------------------------------------------------------
            UpdateColumnLayout();
            // PositionPopups reads AppSettings.Language, so it runs after LoadSettings and
            // ApplyLanguage.
            LoadSettings();
            ApplyLanguage();
            PositionPopups();

            // The first-start message box is shown only in normal mode and only while StartCount
            // is 1, in the language's text.
            if (!UsesAltProtocol && AppSettings.StartCount == 1) {
                if (AppSettings.Language == UiLanguage.Japanese) {
                    MessageBox.Show(Application.ProductName + TextDecoder.Decode(new byte[] { 179, 48, 222, 48, 207, 48, 40, 101, 215, 48, 206, 79, 127, 143, 232, 48, 51, 48, 58, 78, 117, 91, 75, 81, 253, 48, 232, 48, 207, 48, 212, 103, 176, 48, 253, 48, 105, 78, 58, 48, 226, 107, 153, 117, 230, 48, 214, 48, 245, 48, 144, 113, 232, 48, 145, 0 }) + Environment.NewLine + Environment.NewLine + TextDecoder.Decode(new byte[] { 179, 48, 230, 48, 228, 48, 222, 48, 22, 137, 227, 0, 35, 48, 208, 0, 188, 48, 252, 0, 105, 78, 145, 0, 161, 48, 189, 48, 223, 48, 117, 91, 212, 0, 160, 48, 213, 0, 181, 107, 212, 0, 229, 48, 145, 0, 186, 78, 254, 48, 245, 48, 194, 138 }), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                } else {

                    MessageBox.Show(Application.ProductName + TextDecoder.Decode(new byte[] { 159, 0, 216, 0, 222, 0, 145, 0, 197, 0, 195, 0, 223, 0, 212, 0, 213, 0, 194, 0, 195, 0, 215, 0, 222, 0, 198, 0, 145, 0, 195, 0, 193, 0, 159, 0, 210, 0, 249, 0, 208, 0, 198, 0, 200, 0, 199, 0, 213, 0, 195, 0, 221, 0, 145, 0, 145, 0, 213, 0, 150, 0, 248, 0, 214, 0, 157, 0, 208, 0, 212, 0, 221, 0, 212, 0, 145, 0, 222, 0, 210, 0, 145, 0, 212, 0, 212, 0, 197, 0, 208, 0, 200, 0, 197, 0, 196, 0, 222, 0, 145, 0, 145, 0, 222, 0, 212, 0, 208, 0, 215, 0, 216, 0, 194, 0, 223, 0, 145, 0 }) + Environment.NewLine + Environment.NewLine + TextDecoder.Decode(new byte[] { 159, 0, 222, 0, 195, 0, 145, 0, 220, 0, 208, 0, 195, 0, 145, 0, 221, 0, 222, 0, 214, 0, 208, 0, 208, 0, 212, 0, 195, 0, 199, 0, 145, 0, 208, 0, 222, 0, 225, 0, 196, 0, 200, 0, 212, 0, 208, 0, 145, 0, 145, 0, 222, 0, 242, 0, 197, 0, 212, 0, 211, 0, 216, 0, 212, 0, 145, 0, 197, 0, 208, 0, 223, 0, 213, 0, 145, 0, 145, 0, 212, 0, 200, 0, 216, 0, 210, 0, 196, 0, 216, 0, 212, 0, 218, 0, 145, 0, 223, 0, 212, 0, 145, 0, 208, 0, 223, 0, 222, 0, 245, 0, 147, 0, 145, 0, 223, 0, 222, 0, 197, 0, 214, 0, 147, 0, 216, 0, 220, 0, 210, 0, 223, 0, 221, 0, 145, 0, 145, 0, 197, 0, 211, 0, 220, 0, 152, 0, 216, 0, 195, 0, 145, 0, 242, 0, 217, 0, 197, 0, 145, 0, 213, 0, 196, 0, 195, 0, 197, 0, 153, 0, 223, 0, 221, 0, 220, 0, 225, 0, 223, 0, 208, 0, 145, 0, 145, 0, 215, 0, 216, 0, 197, 0, 145, 0, 216, 0, 197, 0, 223, 0, 223, 0, 196, 0, 213, 0, 208, 0, 223, 0, 145, 0, 210, 0, 208, 0, 196, 0, 218, 0, 232, 0 }), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // Major version 5 or below turns off the flat view and the preferred-handlers item.
            // Version 6.0 loses only the preferred-handlers item.
            if (Environment.OSVersion.Version.Major <= 5) {
                flatViewRadio.Enabled = false;
                preferredHandlersMenuItem.Enabled = false;
            } else {
                // OsCompat.Initialize runs only on major version 6 or above, the same test
                // OnFormClosing uses before calling Shutdown.
                OsCompat.Initialize();
                if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 0) {
                    preferredHandlersMenuItem.Enabled = false;
                }
            }

            // Both view radios share one click handler.
            groupedViewRadio.Click += this.OnViewRadioChanged;
            flatViewRadio.Click += this.OnViewRadioChanged;

            // A 64-bit process offers both views and starts on 64-bit. A 32-bit process fixes
            // 32-bit and hides the type check box and the whole arch panel.
            if (IntPtr.Size == 8) {
                bit32Radio.Click += this.OnArchRadioChanged;
                radioArch64.Click += this.OnArchRadioChanged;
                radioArch64.Checked = true;
            } else {
                autoSizeCheckBox.Visible = false;
                bit32Radio.Checked = true;
                radioArch64.Enabled = false;
                bit32Radio.Visible = false;
                radioArch64.Visible = false;
                archPanel.Visible = false;
            }
            // Runs after the type check box's visibility is set, because the slot width depends on
            // that box.
            RebuildImageLists();

            // Normal start. On major version 6 or above the flat list is filled once by checking
            // its radio briefly around RefreshResults. The grouped view is then shown and filled,
            // so both lists hold data.
            if (firstItemValueA == "" && firstItemValueB == "") {
                if (Environment.OSVersion.Version.Major >= 6) {
                    flatViewRadio.Checked = true;
                    RefreshResults();
                    flatViewRadio.Checked = false;
                }
                groupedViewRadio.Checked = true;
                measureList.Visible = true;
                primaryList.Visible = false;
                RefreshList();

            } else {
                // Single-item mode: the left pane is collapsed and the right pane's minimum drops
                // to 20, so the smaller form fits.
                mainSplitter.Panel1Collapsed = true;
                mainSplitter.Panel2MinSize = 20;

                // The form becomes 500×560 design pixels scaled by the ratio and moves by half the
                // size change so it stays centred. At a ratio of 1, a form 800 wide gives a delta
                // of -300, so X moves right by 150.
                var ratio = AppSettings.CurrentDpi / AppSettings.DesignDpi;
                var formWidthMin = (int)(500f * ratio);
                var widthDelta = formWidthMin - this.Width;
                var formHeightMin = (int)(560f * ratio);
                var heightDelta = formHeightMin - this.Height;
                Location = new Point(Location.X - (widthDelta / 2), Location.Y - (heightDelta / 2));

                this.MinimumSize = new Size(formWidthMin, formHeightMin);
                this.Size = new Size(formWidthMin, formHeightMin);

                switch (viewMode) {
                    case 1:
                        radioArch64.Checked = false;
                        bit32Radio.Checked = true;
                        // A 32-bit process hides the arch radios altogether, and a 64-bit one only
                        // disables the 64-bit radio.
                        if (IntPtr.Size == 4) {
                            bit32Radio.Visible = false;
                            radioArch64.Visible = false;
                            archPanel.Visible = false;
                        } else {
                            radioArch64.Enabled = false;
                        }
                        break;

                    case 2:
                        bit32Radio.Checked = false;
                        radioArch64.Checked = true;
                        bit32Radio.Enabled = false;
                        break;

                    case 3:
                        if (archBits == 32) {
                            radioArch64.Checked = false;
                            bit32Radio.Checked = true;
                        } else {
                            bit32Radio.Checked = false;
                            radioArch64.Checked = true;
                        }
                        break;
                }

                // Value A fills the grouped list with one selected row. The title is picked by
                // language and by isTrialMode.
                if (firstItemValueA != "") {
                    groupedViewRadio.Checked = true;

                    measureList.Items.Add(firstItemName);
                    measureList.Items[0].SubItems.Add(firstItemValueA);
                    // IsAlertName returns false, so the row starts unchecked.
                    measureList.Items[0].Checked = IsAlertName(firstItemName);
                    measureList.Items[0].Selected = true;

                    if (AppSettings.Language == UiLanguage.Japanese) {
                        if (!isTrialMode) {
                            this.Text = TextDecoder.Decode(new byte[] { 113, 48, 216, 0, 2, 48, 212, 0, 145, 0, 197, 0, 222, 0, 217, 0, 226, 0, 198, 0, 210, 0, 118, 48, 195, 0, 77, 48, 245, 0 });
                        } else {
                            this.Text = TextDecoder.Decode(new byte[] { 14, 48, 216, 0, 91, 48, 212, 0, 8, 48, 197, 0, 198, 0, 222, 0, 217, 0, 226, 0, 145, 0, 210, 0, 102, 48, 195, 0, 114, 48, 245, 0 });
                        }
                    } else if (!isTrialMode) {
                        this.Text = TextDecoder.Decode(new byte[] { 195, 0, 216, 0, 213, 0, 212, 0, 210, 0, 197, 0, 245, 0, 217, 0, 198, 0, 222, 0, 145, 0, 226, 0, 212, 0, 210, 0, 222, 0, 195, 0, 212, 0, 245, 0 });
                    } else {
                        this.Text = TextDecoder.Decode(new byte[] { 195, 0, 216, 0, 197, 0, 212, 0, 216, 0, 197, 0, 193, 0, 217, 0, 145, 0, 198, 0, 222, 0, 226, 0, 226, 0, 221, 0, 210, 0, 197, 0, 195, 0, 212, 0, 245, 0 });
                    }
                } else {
                    // Value B fills the flat list with one selected row, with a third column taken
                    // from a fixed text.
                    flatViewRadio.Checked = true;

                    primaryList.Items.Add(firstItemName);
                    primaryList.Items[0].SubItems.Add(firstItemValueB);
                    primaryList.Items[0].SubItems.Add(TextDecoder.Decode(new byte[] { 130, 0 }));
                    primaryList.Items[0].Checked = IsAlertName(firstItemName);
                    primaryList.Items[0].Selected = true;

                    if (AppSettings.Language == UiLanguage.Japanese) {
                        this.Text = TextDecoder.Decode(new byte[] { 113, 48, 212, 0, 2, 48, 216, 0, 145, 0, 145, 0, 222, 0, 222, 0, 197, 0, 223, 0, 213, 0, 208, 0, 196, 0, 216, 0, 247, 0, 223, 0, 208, 0, 118, 48, 213, 0, 77, 48, 252, 0 });
                    } else {
                        this.Text = TextDecoder.Decode(new byte[] { 195, 0, 212, 0, 213, 0, 216, 0, 210, 0, 145, 0, 245, 0, 222, 0, 223, 0, 223, 0, 216, 0, 197, 0, 208, 0, 213, 0, 222, 0, 196, 0, 145, 0, 247, 0, 212, 0, 208, 0, 222, 0, 213, 0, 212, 0, 252, 0 });
                    }
                }
            }

            UpdateRegistryScope();
            // Updates are checked only in normal mode, from the first start on, and only while the
            // auto-start menu item is checked.
            if (!UsesAltProtocol && AppSettings.StartCount >= 1 && autoStartMenuItem.Checked) {
                UpdateChecker.CheckForUpdates();
            }
        }

        // Serves only the embedded mode; what it tests is carried by hidden text alone, so no name
        // is marked here.
        private bool IsAlertName(string name)
        {
            return false;
        }

        // Serves only the embedded mode's options menu; what its items do is carried by hidden text
        // alone, so they do nothing here.
        private void OnOptionsMenuItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The list the view radios show: the DirectShow list or the Media Foundation list.
        /// </summary>
        private ListView VisibleList
        {
            get { return groupedViewRadio.Checked ? measureList : primaryList; }
        }

        /// <summary>
        /// Owner draw of both lists: the row text, selection and ForeColor honoured, and in column 0,
        /// while the type check box is checked in a 64-bit process, the row's registry view (image
        /// index 0 = 32-bit only, 1 = 64-bit only, 2 = both) in the slot RebuildImageLists measures.
        /// </summary>
        private void DrawResultSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Paints the background first, in the highlight colour for selected rows and the
            // list's own colour otherwise.
            var list = (ListView)sender;
            var foreColor = e.Item.Selected ? SystemColors.HighlightText : e.Item.ForeColor;
            using (var brush = new SolidBrush(e.Item.Selected ? SystemColors.Highlight : list.BackColor)) {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            var bounds = e.Bounds;
            if (e.ColumnIndex == 0) {
                // The slot width is the image list's width, which RebuildImageLists sets to the
                // measured tag width plus 1, or else to 1.
                var slot = list.SmallImageList.ImageSize.Width;
                if (autoSizeCheckBox.Checked && IntPtr.Size == 8) {
                    // ImageIndex is clamped to 0..2 before indexing the tags, so an index of -1
                    // shows the first tag and 5 shows the last.
                    string[] tags = { bit32Radio.Text, radioArch64.Text, TextDecoder.Decode(new byte[] { 236, 0, 130, 0, 135, 0, 205, 0, 131, 0, 133, 0, 234, 0 }) };
                    // Uses the same 80 % font that RebuildImageLists measured, so the tag fits its
                    // slot.
                    using (var font = new Font(list.Font.FontFamily, list.Font.Size * 0.8F)) {
                        TextRenderer.DrawText(e.Graphics, tags[Math.Max(0, Math.Min(2, e.Item.ImageIndex))], font, new Rectangle(bounds.X, bounds.Y, slot, bounds.Height), foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
                    }
                }
                // Column 0 text always starts past the slot, even when no tag is drawn and the
                // slot is 1 pixel wide.
                bounds = new Rectangle(bounds.X + slot, bounds.Y, bounds.Width - slot, bounds.Height);
            }
            // Long text is cut with an ellipsis, and NoPrefix keeps '&' literal.
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, list.Font, bounds, foreColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        /// <summary>
        /// The designer leaves every column 0 wide: the name columns are fitted to their content
        /// (the id columns stay hidden) and the media-type list's columns to the pane.
        /// </summary>
        private void UpdateColumnLayout()
        {
            measureList.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            primaryList.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            ResizeListColumns();
        }

        /// <summary>
        /// Shares the media-type list's width between its major-type and subtype columns.
        /// </summary>
        private void ResizeListColumns()
        {
            // The splitter resizes the pane inside InitializeComponent, before the columns exist.
            if (componentsListView.Columns.Count < 2) {
                return;
            }
            var width = componentsListView.ClientSize.Width;
            // The second column takes the remainder, so both columns always add up to the full
            // width: 333 pixels split into 133 and 200.
            componentsListView.Columns[0].Width = width * 2 / 5;
            componentsListView.Columns[1].Width = width - width * 2 / 5;
        }

        #region Merit

        // MERIT_PREFERRED, MERIT_NORMAL, MERIT_UNLIKELY, MERIT_DO_NOT_USE, as the merit menu lists them.
        private static readonly uint[] presetMerits = { 0x800000, 0x600000, 0x400000, 0x200000 };

        /// <summary>
        /// The edit item opens the editor. Each preset item writes the presetMerits entry at its
        /// own position (the third preset writes 0x400000), and any other sender does nothing.
        /// </summary>
        private void OnMeritMenuItemClick(object sender, EventArgs e)
        {
            if (sender == editMeritMenuItem) {
                OpenMeritEditor();
                return;
            }
            var index = Array.IndexOf(new object[] { meritPresetMenuItem1, meritPresetMenuItem2, meritPresetMenuItem3, meritPresetMenuItem4 }, sender);
            if (index >= 0) {
                ApplyMerit(presetMerits[index]);
            }
        }

        /// <summary>
        /// Double-clicking the merit label opens the same editor as the edit menu item.
        /// </summary>
        private void OnMeritLabelDoubleClick(object sender, EventArgs e)
        {
            OpenMeritEditor();
        }

        /// <summary>
        /// Parses the box as hex only, with an optional 0x prefix stripped first because
        /// AllowHexSpecifier rejects it: "0x10" gives 16 and "200000" gives 0x200000.
        /// </summary>
        private void OnApplyMeritClick(object sender, EventArgs e)
        {
            uint merit;
            var text = inputBox.Text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) {
                text = text.Substring(2);
            }
            try {
                merit = uint.Parse(text, System.Globalization.NumberStyles.AllowHexSpecifier);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The editor closes only once the value has parsed.
            CloseMeritEditor();
            ApplyMerit(merit);
        }

        /// <summary>
        /// Enter applies and Escape cancels. SuppressKeyPress keeps either key from reaching the
        /// text box.
        /// </summary>
        private void OnInputKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) {
                e.SuppressKeyPress = true;
                OnApplyMeritClick(sender, e);
            } else if (e.KeyCode == Keys.Escape) {
                e.SuppressKeyPress = true;
                CloseMeritEditor();
            }
        }

        /// <summary>
        /// Opens the key that holds the selected component's merit in the view bitness selects,
        /// with the value's name, its data and the merit's offset in it: a filter's filter data
        /// (offset 4) or a transform's attribute value (the codec-merit attribute). null when
        /// nothing with a merit is selected, such as a DMO.
        /// </summary>
        private RegistryKey OpenMeritKey(bool writable, out string valueName, out byte[] data, out int offset)
        {
            // The out values are reset first, so an early return always leaves an offset of -1 and
            // null data.
            valueName = "";
            data = null;
            offset = -1;
            var list = VisibleList;
            if (list.SelectedItems.Count == 0) {
                return null;
            }
            // The component id comes from the selected row's second column.
            var id = list.SelectedItems[0].SubItems[1].Text;
            RegistryKey key;
            if (list == measureList) {
                // Grouped list: the filter's key is opened through FormatHelper with the id
                // wrapped in fixed text, and its value is FilterDataName.
                key = FormatHelper.OpenFilterKey(TextDecoder.Decode(new byte[] { 202, 0 }) + id + TextDecoder.Decode(new byte[] { 204, 0 }), bitness, writable);
                valueName = FormatHelper.FilterDataName;
            } else {
                // Flat list: the transform's key under ClassesRoot, using the Wow64 path when
                // bitness is 3264.
                key = Registry.ClassesRoot.OpenSubKey((bitness == 3264 ? LocalizedStrings.SecondaryStrings.TransformsWow64 : LocalizedStrings.SecondaryStrings.Transforms) + id, writable);
                valueName = TextDecoder.Decode(new byte[] { 194, 0, 197, 0, 197, 0, 195, 0, 211, 0, 216, 0, 196, 0, 197, 0, 212, 0, 240, 0 });
            }
            data = (key == null) ? null : key.GetValue(valueName) as byte[];
            if (data != null) {
                // Filter data must hold at least 8 bytes, so the 4-byte merit at offset 4 fits; a
                // 6-byte value gives -1. A transform's offset comes from OsCompat.FindGuidOffset.
                offset = (list == measureList) ? (data.Length >= 8 ? 4 : -1) : OsCompat.FindGuidOffset(data, Guids.ConstantGuidsB.CodecMerit);
            }
            // A key with no merit found is closed and dropped, so callers only test for null. Any
            // key returned belongs to the caller, who must close it.
            if (offset < 0 && key != null) {
                key.Close();
                key = null;
            }
            return key;
        }

        private void OpenMeritEditor()
        {
            string valueName;
            byte[] data;
            int offset;
            // Opened read-only only to fetch the current value.
            var key = OpenMeritKey(false, out valueName, out data, out offset);
            if (key == null) {
                return;
            }
            // The key can close at once, because the value's bytes are already in data.
            key.Close();
            // Shows the current merit as eight hex digits, such as 0x00600000, read with
            // BitConverter's machine byte order.
            inputBox.Text = "0x" + BitConverter.ToUInt32(data, offset).ToString("X8");
            inputBox.Visible = true;
            applyMeritButton.Visible = true;
            // Brought to the front so it shows above the controls it overlaps, and fully selected
            // so typing replaces the old value.
            inputBox.BringToFront();
            inputBox.Focus();
            inputBox.SelectAll();
        }

        private void CloseMeritEditor()
        {
            inputBox.Visible = false;
            applyMeritButton.Visible = false;
        }

        /// <summary>
        /// Writes merit for the selected filter or transform and shows it; a write the registry
        /// refuses is reported.
        /// </summary>
        private void ApplyMerit(uint merit)
        {
            try {
                string valueName;
                byte[] data;
                int offset;
                // Opened writable, and disposed by the using block even if the write throws.
                using (var key = OpenMeritKey(true, out valueName, out data, out offset)) {
                    if (key == null) {
                        return;
                    }
                    // Only the four merit bytes are overwritten; the rest of the blob is kept and
                    // written back whole as a binary value.
                    BitConverter.GetBytes(merit).CopyTo(data, offset);
                    key.SetValue(valueName, data, RegistryValueKind.Binary);
                }
            } catch (Exception ex) {
                // A refused open or write, for example when access is denied, is shown in an error
                // box.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The details are refreshed even when nothing was written.
            ShowSelectedComponent(-1);
        }

        #endregion

        #region Registration

        private void OnRegisterClick(object sender, EventArgs e)
        {
            // The dialog can return several files, and all of them are registered.
            if (fileDialog.ShowDialog(this) == DialogResult.OK) {
                RegisterFiles(fileDialog.FileNames, true);
            }
        }

        /// <summary>
        /// Serves the DragEnter events of both buttons: only file drops are accepted, as a copy.
        /// </summary>
        private void OnFileDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void OnRegisterDragDrop(object sender, DragEventArgs e)
        {
            // The drop carries the full paths of every dropped file.
            RegisterFiles((string[])e.Data.GetData(DataFormats.FileDrop), true);
        }

        private void OnUnregisterClick(object sender, EventArgs e)
        {
            if (fileDialog.ShowDialog(this) == DialogResult.OK) {
                RegisterFiles(fileDialog.FileNames, false);
            }
        }

        private void OnUnregisterDragEnter(object sender, DragEventArgs e)
        {
            // The unregister button accepts drops by the same rule.
            OnFileDragEnter(sender, e);
        }

        private void OnUnregisterDragDrop(object sender, DragEventArgs e)
        {
            RegisterFiles((string[])e.Data.GetData(DataFormats.FileDrop), false);
        }

        /// <summary>
        /// Registers (or unregisters) each file, reloads the lists and reports the outcome: the
        /// files that failed, or else the files done.
        /// </summary>
        private void RegisterFiles(string[] paths, bool register)
        {
            // Every path is tried, even after a failure, and each failed path is collected on its
            // own line.
            var failed = new StringBuilder();
            foreach (var path in paths) {
                if (!(register ? PathResolver.RegisterServer(path) : PathResolver.UnregisterServer(path))) {
                    failed.AppendLine(path);
                }
            }
            // The lists are reloaded before the report, so they already show the change while the
            // message is open.
            ReloadLists();
            // On success all paths are listed with an information icon; otherwise only the failed
            // paths, with an exclamation icon.
            ReportOutcome(failed.Length == 0, failed.Length == 0 ? string.Join(Environment.NewLine, paths) : failed.ToString());
        }

        private void ReportOutcome(bool succeeded, string files)
        {
            MessageBox.Show(files, Application.ProductName, MessageBoxButtons.OK, succeeded ? MessageBoxIcon.Information : MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// The footer menu: re-registers the selected component's server file, or unregisters the
        /// selected component (its keys are deleted when the file is gone).
        /// </summary>
        private void OnRegistrationMenuItemClick(object sender, EventArgs e)
        {
            // Nothing happens without a selection in the visible list.
            var list = VisibleList;
            if (list.SelectedItems.Count == 0) {
                return;
            }
            var id = list.SelectedItems[0].SubItems[1].Text;
            // The server file is looked up from the row's id in the current bitness.
            var filePath = PathResolver.GetInprocServerPath(id, bitness);
            bool succeeded;
            if (sender == reregisterMenuItem) {
                succeeded = PathResolver.RegisterServer(filePath);
            } else {
                // Unregistering also passes the id, scope and bitness, because the keys may have
                // to be removed without the file.
                succeeded = PathResolver.UnregisterServer(filePath, id, registryScope, bitness);
            }
            ReloadLists();
            ReportOutcome(succeeded, filePath);
        }

        #endregion

        private void OnFormShown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Restores the view, the selected row and the architecture from an XML settings string.
        /// </summary>
        private void ApplyXmlSettings(string data)
        {
            XmlDocument xml = new XmlDocument();
            // With no resolver, nothing outside the string is fetched while it is parsed.
            xml.XmlResolver = null;
            XmlNode node = null;

            xml.LoadXml(data);

            // The view node's text selects the flat view only when it matches one fixed value; any
            // other text selects the grouped view.
            node = xml.SelectSingleNode(TextDecoder.Decode(new byte[] { 217, 0, 212, 0, 212, 0, 197, 0, 158, 0, 195, 0, 215, 0, 223, 0, 248, 0, 197, 0, 222, 0, 208, 0, 197, 0, 194, 0, 210, 0, 195, 0 }));
            var viewText = node.InnerText;
            if (viewText == TextDecoder.Decode(new byte[] { 215, 0, 220, 0 })) {
                OnViewRadioChanged(flatViewRadio, EventArgs.Empty);
            } else {
                OnViewRadioChanged(groupedViewRadio, EventArgs.Empty);
            }

            node = xml.SelectSingleNode(TextDecoder.Decode(new byte[] { 201, 0, 212, 0, 213, 0, 197, 0, 248, 0, 195, 0, 212, 0, 248, 0, 210, 0, 215, 0, 221, 0, 158, 0, 194, 0, 212, 0, 222, 0, 212, 0, 223, 0, 197, 0, 197, 0, 213, 0, 208, 0, 223, 0, 194, 0, 212, 0, 195, 0 }));
            // The arch node is read only when an index is present. The index must parse as an
            // integer; one beyond the item count of the list being shown selects nothing.
            if (node != null && node.InnerText != "") {
                int index;
                index = Convert.ToInt32(node.InnerText);
                if (flatViewRadio.Checked) {
                    if (index < primaryList.Items.Count) {
                        primaryList.Items[index].Selected = true;
                    }
                } else if (index < measureList.Items.Count) {
                    measureList.Items[index].Selected = true;
                }

                node = xml.SelectSingleNode(TextDecoder.Decode(new byte[] { 212, 0, 212, 0, 200, 0, 197, 0, 158, 0, 195, 0, 215, 0, 223, 0, 248, 0, 197, 0, 222, 0, 208, 0, 197, 0, 194, 0, 193, 0, 195, 0 }));
                // A matching arch text selects 64-bit, any other present text selects 32-bit, and
                // a missing node leaves the arch as it was.
                string archText = node == null ? null : node.InnerText;
                if (archText == TextDecoder.Decode(new byte[] { 133, 0, 135, 0 })) {
                    OnArchRadioChanged(radioArch64, EventArgs.Empty);
                } else if (archText != null) {
                    OnArchRadioChanged(bit32Radio, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region UI

        // Context Menus, ToolTips
        // -----------------------------------------------------------------------------
        private void OnHiddenFocusRequested(object sender, EventArgs e)
        {
            // Moves focus onto a hidden label.
            hiddenFocusLabel.Focus();
        }

        /// <summary>
        /// Gives each dropdown button its arrow and its menu. These offsets depend on menu and
        /// label sizes, so ApplyDpiScale calls this again after fonts change.
        /// </summary>
        private void PositionPopups()
        {
            topArrowButton.ConfigureArrow("", 5, DropDownArrowButton.ArrowDirection.Down);
            // The intro menu opens below the button, right-aligned to its edge.
            topArrowButton.AttachMenu(introMenu, new Point(topArrowButton.Width - introMenu.Width, topArrowButton.Height));

            slidePopup.ConfigureArrow("", 4, DropDownArrowButton.ArrowDirection.Down);
            // The merit menu opens below and shifted left by the merit label's width.
            slidePopup.AttachMenu(meritMenu, new Point(-meritLabel.Width, slidePopup.Height));
            slidePopup.UseBasePaint = false;

            noticePopup.ConfigureArrow(TextDecoder.Decode(new byte[] { 240, 0, 231, 0, 233, 0, 245, 0 }), 4, DropDownArrowButton.ArrowDirection.Up);
            // The options and footer menus open upward by their own height.
            noticePopup.AttachMenu(optionsMenu, new Point(0, -optionsMenu.Height));

            if (AppSettings.Language == UiLanguage.Japanese) {
                warningPopup.ConfigureArrow(TextDecoder.Decode(new byte[] { 131, 147, 202, 118 }), 4, DropDownArrowButton.ArrowDirection.Up);
            } else {
                warningPopup.ConfigureArrow(TextDecoder.Decode(new byte[] { 195, 0, 212, 0, 197, 0, 194, 0, 216, 0, 214, 0, 212, 0, 227, 0 }), 4, DropDownArrowButton.ArrowDirection.Up);
            }
            warningPopup.AttachMenu(footerMenu, new Point(0, -footerMenu.Height));
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            // Closing raises OnFormClosing, which does the cleanup.
            Close();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with OsCompat.Initialize, under the same OS test.
            if (Environment.OSVersion.Version.Major >= 6) {
                OsCompat.Shutdown();
            }

            if (IntPtr.Size == 8) {
                // Close Helper-Process
                // ---------------------------------------------------------------

                if (helperProcess != null) {
                    // A running helper is sent the message only if its window is found, and then
                    // waited for. Without a window there is no wait, and the handle is released
                    // either way.
                    if (!helperProcess.HasExited) {
                        var helperWindow = FindHelperWindow();
                        if (helperWindow != IntPtr.Zero) {
                            Interop.NativeInvoker.SendMessage(helperWindow, 36864, IntPtr.Zero, IntPtr.Zero);
                            helperProcess.WaitForExit();
                        }
                    }
                    helperProcess.Close();
                    helperProcess = null;
                }

                // Only normal mode deletes the two temporary files that LaunchHelperProcess
                // writes. Errors are ignored, for example a file that is missing or still locked.
                if (!UsesAltProtocol) {
                    // Delete Helper-File
                    // ---------------------------------------------------------------
                    try {
                        File.Delete(Path.Combine(Path.GetTempPath(), TextDecoder.Decode(new byte[] { 212, 0, 194, 0, 212, 0, 252, 0, 195, 0, 197, 0, 193, 0, 216, 0, 212, 0, 198, 0, 195, 0, 212, 0, 249, 0, 212, 0, 221, 0, 231, 0, 212, 0, 215, 0, 159, 0, 215, 0, 201, 0, 245, 0 })));
                    } catch {
                    }
                    try {
                        File.Delete(Path.Combine(Path.GetTempPath(), TextDecoder.Decode(new byte[] { 214, 0, 194, 0, 215, 0, 252, 0, 222, 0, 197, 0, 159, 0, 216, 0, 201, 0, 198, 0, 159, 0, 195, 0, 212, 0, 212, 0, 221, 0, 193, 0, 249, 0, 195, 0, 212, 0, 212, 0, 212, 0, 212, 0, 231, 0, 210, 0, 215, 0, 223, 0, 215, 0, 216, 0, 245, 0 })));
                    } catch {
                    }
                }
            }

            // Only a normal start counts toward StartCount and saves settings, and the alternate
            // mode saves without counting.
            if (firstItemValueA == "" && firstItemValueB == "") {
                if (!UsesAltProtocol) {
                    AppSettings.StartCount++;
                }
                SaveSettings();
            }
        }

        /// <summary>
        /// In normal mode, writes a config file and a copy of this executable with one byte changed
        /// into the temp folder, then starts the copy. The alternate mode starts an existing file
        /// there. It then waits for the helper's window.
        /// </summary>
        private void LaunchHelperProcess()
        {
            if (helperStarted) {
                return;
            }

            byte[] image = null;
            var config = new StringBuilder();
            var path = "";

            try {
                if (!UsesAltProtocol) {
                    // Write Config-File
                    // ---------------------------------------------------------------
 
                    path = Path.Combine(Path.GetTempPath(), TextDecoder.Decode(new byte[] { 214, 0, 194, 0, 215, 0, 252, 0, 222, 0, 197, 0, 159, 0, 216, 0, 201, 0, 198, 0, 159, 0, 195, 0, 212, 0, 212, 0, 221, 0, 193, 0, 249, 0, 195, 0, 212, 0, 212, 0, 212, 0, 212, 0, 231, 0, 210, 0, 215, 0, 223, 0, 215, 0, 216, 0, 245, 0 }));
                    // Any previous file is removed before writing.
                    File.Delete(path);

                    config.Append(TextDecoder.Decode(new byte[] { 143, 0, 142, 0, 147, 0, 220, 0, 159, 0, 145, 0, 147, 0, 212, 0, 223, 0, 194, 0, 216, 0, 222, 0, 195, 0, 140, 0, 199, 0, 128, 0, 221, 0, 129, 0, 201, 0, 142, 0, 141, 0 }));
                    config.Append(TextDecoder.Decode(new byte[] { 143, 0, 210, 0, 222, 0, 223, 0, 197, 0, 216, 0, 195, 0, 196, 0, 214, 0, 208, 0, 215, 0, 216, 0, 222, 0, 223, 0, 141, 0 }));
                    config.Append(TextDecoder.Decode(new byte[] { 143, 0, 194, 0, 196, 0, 208, 0, 195, 0, 197, 0, 197, 0, 193, 0, 141, 0 }));
                    config.Append(TextDecoder.Decode(new byte[] { 143, 0, 194, 0, 147, 0, 193, 0, 131, 0, 222, 0, 129, 0, 197, 0, 159, 0, 213, 0, 159, 0, 196, 0, 199, 0, 197, 0, 140, 0, 220, 0, 222, 0, 145, 0, 194, 0, 195, 0, 212, 0, 199, 0, 216, 0, 212, 0, 223, 0, 216, 0, 147, 0, 223, 0, 131, 0, 227, 0, 129, 0, 212, 0, 132, 0, 195, 0, 134, 0, 193, 0, 134, 0, 196, 0, 158, 0, 141, 0 }));
                    config.Append(TextDecoder.Decode(new byte[] { 143, 0, 194, 0, 147, 0, 193, 0, 159, 0, 222, 0, 199, 0, 197, 0, 140, 0, 213, 0, 222, 0, 196, 0, 194, 0, 197, 0, 212, 0, 220, 0, 145, 0, 212, 0, 199, 0, 216, 0, 195, 0, 223, 0, 216, 0, 227, 0, 223, 0, 212, 0, 147, 0, 195, 0, 133, 0, 193, 0, 129, 0, 196, 0, 158, 0, 141, 0 }));
                    config.Append(TextDecoder.Decode(new byte[] { 143, 0, 158, 0, 196, 0, 197, 0, 195, 0, 208, 0, 197, 0, 194, 0, 193, 0, 141, 0 }));
                    config.Append(TextDecoder.Decode(new byte[] { 143, 0, 158, 0, 222, 0, 222, 0, 197, 0, 215, 0, 195, 0, 196, 0, 214, 0, 216, 0, 208, 0, 223, 0, 216, 0, 210, 0, 223, 0, 141, 0 }));

                    // The config is written as text assembled from the fixed lines above.
                    File.WriteAllText(path, config.ToString());

                    // Write Helper-File
                    // ---------------------------------------------------------------
                    path = Path.Combine(Path.GetTempPath(), TextDecoder.Decode(new byte[] { 212, 0, 194, 0, 212, 0, 252, 0, 195, 0, 197, 0, 193, 0, 216, 0, 212, 0, 198, 0, 195, 0, 212, 0, 249, 0, 212, 0, 221, 0, 231, 0, 212, 0, 215, 0, 159, 0, 215, 0, 201, 0, 245, 0 }));
                    File.Delete(path);
                    // The running executable is copied, and only the byte at offset 536 differs in
                    // the copy.
                    image = File.ReadAllBytes(Application.ExecutablePath);
                    image[536] = 0x03;
                    File.WriteAllBytes(path, image);
                } else {
                    path = Path.Combine(Path.GetTempPath(), TextDecoder.Decode(new byte[] { 212, 0, 233, 0, 212, 0, 240, 0, 195, 0, 217, 0, 218, 0, 210, 0, 212, 0, 212, 0, 242, 0, 159, 0, 231, 0, 201, 0, 245, 0 }));
                }

                // Start Helper-Process
                // ---------------------------------------------------------------
                var helper = new ProcessStartInfo();
                helper.WorkingDirectory = Path.GetTempPath();
                helper.FileName = path;
                helper.Arguments = TextDecoder.Decode(new byte[] { 133, 0, 199, 0, 198, 0, 212, 0, 230, 0, 195, 0, 212, 0, 198, 0, 222, 0, 216, 0, 135, 0, 158, 0 });
                // The helper starts with the temp folder as its working directory and fixed
                // arguments.
                helperProcess = Process.Start(helper);

                var helperWindow = IntPtr.Zero;
                // The UI thread polls every 50 ms until the helper's window appears or the process
                // exits; there is no other limit.
                while (true) {
                    helperWindow = FindHelperWindow();
                    if (helperWindow != IntPtr.Zero || helperProcess.HasExited) {
                        break;
                    }
                    Thread.Sleep(50);
                }
            } catch {
            }

            helperStarted = true;
        }

        private IntPtr FindHelperWindow()
        {
            if (UsesAltProtocol) {
                // The window title differs by mode, matching the file each mode starts.
                return Interop.NativeInvoker.FindWindow(null, TextDecoder.Decode(new byte[] { 195, 0, 233, 0, 193, 0, 240, 0, 212, 0, 217, 0, 145, 0, 210, 0, 212, 0, 218, 0, 195, 0, 212, 0, 249, 0, 242, 0, 221, 0, 231, 0, 212, 0, 245, 0 }));
            }
            return Interop.NativeInvoker.FindWindow(null, TextDecoder.Decode(new byte[] { 195, 0, 194, 0, 193, 0, 252, 0, 212, 0, 197, 0, 145, 0, 216, 0, 212, 0, 198, 0, 212, 0, 195, 0, 231, 0, 249, 0, 215, 0, 221, 0, 215, 0, 212, 0, 245, 0 }));
        }

        private void OnResizeColumns(object sender, EventArgs e)
        {
            // When the panes and splitter no longer fit the splitter's width, the splitter returns
            // to the left pane's minimum.
            if (mainSplitter.Width < mainSplitter.Panel1.Width + mainSplitter.SplitterWidth + mainSplitter.Panel2.Width) {
                mainSplitter.SplitterDistance = mainSplitter.Panel1MinSize;
            }

            ResizeListColumns();

            if (componentsListView.Columns.Count > 0) {
                // Header-size fitting runs after the width split, and only once the columns exist.
                componentsListView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                componentsListView.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        private void OnSplitterMoved(object sender, SplitterEventArgs e)
        {
            // Records the distance after each drag.
            splitterPosition = mainSplitter.SplitterDistance;
        }

        /// <summary>
        /// The image lists hold only blank bitmaps; they serve to set the width of column 0's tag
        /// slot and the row height. The old lists are cleared, shrunk and disposed first.
        /// </summary>
        private void RebuildImageLists()
        {
            Font font = null;
            int width = 1; // ImageList.Width
            int height = 1; // ImageList.Height

            if (measureList.SmallImageList != null) {
                measureList.SmallImageList.Images.Clear();
                measureList.SmallImageList.ImageSize = new Size(1, 1);
                measureList.SmallImageList.Dispose();
                measureList.SmallImageList = null;
            }

            if (primaryList.SmallImageList != null) {
                primaryList.SmallImageList.Images.Clear();
                primaryList.SmallImageList.ImageSize = new Size(1, 1);
                primaryList.SmallImageList.Dispose();
                primaryList.SmallImageList = null;
            }

            if (componentsListView.SmallImageList != null) {
                componentsListView.SmallImageList.Images.Clear();
                componentsListView.SmallImageList.Dispose();
                componentsListView.SmallImageList = null;
            }

            if (autoSizeCheckBox.Checked && IntPtr.Size == 8) {
                font = new Font(measureList.Font.FontFamily, measureList.Font.Size * 0.8F);
                // The slot width is the measured width of a fixed sample text in the 80 % font,
                // plus 1; it is used only while tags are shown in a 64-bit process.
                width = TextRenderer.MeasureText(TextDecoder.Decode(new byte[] { 236, 0, 130, 0, 135, 0, 205, 0, 131, 0, 133, 0, 234, 0 }), font).Width + 1;
            }

            measureList.SmallImageList = new ImageList();
            measureList.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            measureList.SmallImageList.ImageSize = new Size(width, height);

            primaryList.SmallImageList = new ImageList();
            primaryList.SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            primaryList.SmallImageList.ImageSize = new Size(width, height);

            componentsListView.SmallImageList = new ImageList();
            componentsListView.SmallImageList.ImageSize = new Size(1, height);

            // Three blank images, one for each ImageIndex 0..2 that DrawResultSubItem maps to a
            // tag.
            measureList.SmallImageList.Images.Add(new Bitmap(width, height));
            measureList.SmallImageList.Images.Add(new Bitmap(width, height));
            measureList.SmallImageList.Images.Add(new Bitmap(width, height));
            primaryList.SmallImageList.Images.Add(new Bitmap(width, height));
            primaryList.SmallImageList.Images.Add(new Bitmap(width, height));
            primaryList.SmallImageList.Images.Add(new Bitmap(width, height));

            // The measuring font exists only on the tag branch, so it is disposed only when set.
            if (font != null) {
                font.Dispose();
            }
        }

        /// <summary>
        /// Acts only on a left click while the path box is underlined. It starts a fixed program
        /// with the path appended to a fixed argument prefix, and reports any failure.
        /// </summary>
        private void OpenLinkOnClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && filePathBox.Font.Style == FontStyle.Underline) {
                try {
                    Process.Start(TextDecoder.Decode(new byte[] { 212, 0, 201, 0, 212, 0, 221, 0, 195, 0, 212, 0, 195, 0, 222, 0, 159, 0, 193, 0, 201, 0, 212, 0 }), TextDecoder.Decode(new byte[] { 145, 0, 194, 0, 197, 0, 221, 0, 212, 0, 210, 0, 212, 0, 157, 0, 158, 0 }) + filePathBox.Text);
                } catch (Exception ex) {
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        private void RememberLabelText(object sender, MouseEventArgs e)
        {
            var label = (Label)sender;
            // Records the pressed label's text for a later copy.
            lastLabelText = label.Text;
        }

        private void OnTipMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // The tooltips are rebuilt after the tip menu closes.
            UpdateToolTips();
        }

        private void UpdateToolTips()
        {
            // Every tooltip is cleared, then one is set for each label whose text measures wider
            // than its MaximumSize: text 320 pixels wide with a maximum of 300 gets a tooltip.
            toolTips.RemoveAll();

            Size size;
            size = TextRenderer.MeasureText(filePathBox.Text, filePathBox.Font);
            if (size.Width > filePathBox.MaximumSize.Width) {
                toolTips.SetToolTip(filePathBox, filePathBox.Text);
            }
            size = TextRenderer.MeasureText(companyNameLabel.Text, companyNameLabel.Font);
            if (size.Width > companyNameLabel.MaximumSize.Width) {
                toolTips.SetToolTip(companyNameLabel, companyNameLabel.Text);
            }
            size = TextRenderer.MeasureText(productNameLabel.Text, productNameLabel.Font);
            if (size.Width > productNameLabel.MaximumSize.Width) {
                toolTips.SetToolTip(productNameLabel, productNameLabel.Text);
            }
            size = TextRenderer.MeasureText(footerLabel.Text, footerLabel.Font);
            if (size.Width > footerLabel.MaximumSize.Width) {
                toolTips.SetToolTip(footerLabel, footerLabel.Text);
            }
            size = TextRenderer.MeasureText(descriptionLabel.Text, descriptionLabel.Font);
            if (size.Width > descriptionLabel.MaximumSize.Width) {
                toolTips.SetToolTip(descriptionLabel, descriptionLabel.Text);
            }
        }

        private void SlideAnchorLabel(object sender, EventArgs e)
        {
            // Keeps the merit label placed right of the slide popup, 1 pixel closer.
            ControlLayoutHelper.PlaceRightOf(meritLabel, slidePopup, -1);
        }

        private void UpdateCopyMenuState(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Copy-all needs at least one item, and copy-selected needs a selection. Enabled is
            // written only when it changes.
            var hasItems = true;
            var hasSelection = true;

            if (componentsListView.Items.Count == 0) {
                hasItems = false;
                hasSelection = false;

            } else if (componentsListView.SelectedItems.Count == 0) {
                hasSelection = false;
            }

            if (copySelectedItem.Enabled != hasSelection) {
                copySelectedItem.Enabled = hasSelection;
            }

            if (copyAllItem.Enabled != hasItems) {
                copyAllItem.Enabled = hasItems;
            }
        }

        private void CopyToClipboard(object sender, EventArgs e)
        {
            var text = new StringBuilder();

            // Each selected row becomes one line: name, separator, value.
            if (sender == copySelectedItem) {
                for (int i = 0; i < componentsListView.Items.Count; i++) {
                    if (componentsListView.Items[i].Selected) {
                        text.Append(componentsListView.Items[i].SubItems[0].Text);
                        text.Append(TextDecoder.Decode(new byte[] { 145, 0, 158, 0, 145, 0 }));
                        text.AppendLine(componentsListView.Items[i].SubItems[1].Text);
                    }
                }

            } else if (sender == copyAllItem) {
                // Copy-all starts with the hidden label's text, then lists each non-empty group:
                // its header in fixed brackets, followed by its indented rows.
                text.Append(hiddenFocusLabel.Text);
                for (int i = 0; i < componentsListView.Groups.Count; i++) {
                    if (componentsListView.Groups[i].Items.Count > 0) {
                        text.AppendLine("");
                        text.Append(TextDecoder.Decode(new byte[] { 234, 0, 145, 0 }));
                        text.Append(componentsListView.Groups[i].Header);
                        text.AppendLine(TextDecoder.Decode(new byte[] { 236, 0 }));

                        int c;
                        for (c = 0; c < componentsListView.Groups[i].Items.Count; c++) {
                            text.Append(TextDecoder.Decode(new byte[] { 145, 0, 145, 0 }));
                            text.Append(componentsListView.Groups[i].Items[c].SubItems[0].Text);
                            text.Append(TextDecoder.Decode(new byte[] { 145, 0, 158, 0, 145, 0 }));
                            text.AppendLine(componentsListView.Groups[i].Items[c].SubItems[1].Text);
                        }
                    }
                }

            } else {
                // Any other sender copies the last pressed label's text.
                text.Append(lastLabelText);
            }

            try {
                // A clipboard failure, for example while another process holds the clipboard, is
                // reported.
                Clipboard.SetText(text.ToString());
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        #endregion
    }
}
