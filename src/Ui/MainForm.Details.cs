/*
 * Fills the details pane of MainForm for the row selected in the visible list. It parses binary
 * registry values into grouped media-type rows, reads version data from the component's in-process
 * server file, and sets the attribute check boxes. Filters found under the filter key are parsed
 * pin by pin, while media objects and transforms store flat input and output GUID pairs. For
 * transforms the awareness bits come from a registry attribute blob or, failing that, from
 * creating the object. When bitness is 3264 that creation is handed to a helper process through a
 * named shared memory block and posted window message 36866, which the helper answers in
 * AnswerHelperQuery.
 */
namespace App.Ui {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using App.Layout;
    using ComInterop;
    using Guids;
    using Interop;

    public partial class MainForm : Form {

        /// <summary>
        /// Tries the filter registry key first. If it opens, its binary pin data is listed and the
        /// method returns; otherwise the same id is looked up as a media object and its input and
        /// output type values are listed. Rows go into componentsListView, which the caller has
        /// cleared and wrapped in BeginUpdate. Any exception, such as a value that is not binary or
        /// data too short for a read, is swallowed, so the list keeps whatever rows were added
        /// before it.
        /// </summary>
        private void LoadRegistryEntries(string id) {
            RegistryKey registryKey = null;
            byte[] dataBuffer = null;
            byte[] guidBytes = new byte[16];
            int offset = 0;
            int groupIndex = 0;
            string majorTypeName = "";
            string subtypeName = "";
            try {
                int typeCount;
                int inputPinCount;
                int outputPinCount;
                int pinCount;
                ComponentFlags pinFlags;
                int length;
                int dmoRow;
                int pinScan;
                int half;
                int typeOffset;
                int filterRow;
                Guid guid;
                int typeScan;
                int type;
                int part;
                int pin;
                int pass;
                // A bare 36-character id gets the same prefix and suffix that
                // ShowSelectedComponent puts around the id for ShowFileVersion, so FormatHelper
                // and the substring below see one form.
                if (id.Length == 36) {
                    id = TextDecoder.Decode(new byte[] { 202, 0 }) + id + TextDecoder.Decode(new byte[] { 204, 0 });
                }
                meritLabel.Text = FormatHelper.FormatMerit(id, bitness);
                typeCount = 0;
                inputPinCount = 0;
                outputPinCount = 0;
                pinCount = 0;
                // A null key sends control to the media-object lookup further down, with offset
                // still 0.
                registryKey = FormatHelper.OpenFilterKey(id, bitness, false);
                if (registryKey != null) {
                    dataBuffer = (byte[]) registryKey.GetValue(TextDecoder.Decode(new byte[] { 208, 0, 216, 0, 208, 0, 197, 0, 195, 0, 212, 0, 245, 0, 221, 0, 197, 0, 247, 0 }));
                    // A key without this value lists nothing and does not try the media-object
                    // path; the finally block closes the key.
                    if (dataBuffer == null) {
                        return;
                    }
                    // The first two 32-bit fields are skipped, and the pin count is read from byte
                    // 8.
                    offset += 4;
                    offset += 4;
                    pinCount = BitConverter.ToInt32(dataBuffer, offset);
                    if (pinCount > 0) {
                        for (pin = 0; pin < pinCount; pin++) {
                            // Each pin is located by a three-byte marker searched from the current
                            // offset. After the first pin that offset sits past the previous pin's
                            // type records, so pins are found in order.
                            for (pinScan = offset; pinScan < dataBuffer.Length; pinScan++) {
                                if (dataBuffer[pinScan] == 0x70 && dataBuffer[pinScan + 1] == 0x69 && dataBuffer[pinScan + 2] == 0x33) {
                                    offset = pinScan + 3;
                                    break;
                                }
                            }
                            // The flags word starts just past the marker; its Secondary bit
                            // decides which of the two group titles the pin gets.
                            pinFlags = (ComponentFlags) BitConverter.ToInt32(dataBuffer, offset);
                            // Output pins and input pins are numbered separately. Two output pins
                            // and one input pin give "…1", "…2" and "…1" under their own titles.
                            if ((pinFlags & ComponentFlags.Secondary) == ComponentFlags.Secondary) {
                                outputPinCount++;
                                // Groups.Count taken before Add is the index of the group being
                                // added, and the type rows below use it to reach that group.
                                groupIndex = componentsListView.Groups.Count;
                                componentsListView.Groups.Add(groupIndex.ToString(), TextDecoder.Decode(new byte[] { 145, 0, 196, 0, 196, 0, 193, 0, 197, 0, 197, 0, 254, 0 }) + outputPinCount.ToString());
                            } else {
                                inputPinCount++;
                                groupIndex = componentsListView.Groups.Count;
                                componentsListView.Groups.Add(groupIndex.ToString(), TextDecoder.Decode(new byte[] { 145, 0, 223, 0, 196, 0, 193, 0, 197, 0, 248, 0 }) + inputPinCount.ToString());
                            }
                            // The type count sits 8 bytes after the flags word. With a count of 0
                            // the offset stays here, and the next pin's marker search starts from
                            // it.
                            offset += 8;
                            typeCount = BitConverter.ToInt32(dataBuffer, offset);
                            if (typeCount > 0) {
                                // The offset is set one byte before a second marker so that the
                                // fixed steps below land on the fields. Worked: a marker at byte m
                                // gives offset m-1. The first major-type pointer is then read at
                                // m+7, the subtype pointer at m+11, and the record ends at m+15,
                                // so the next record's pointers are at m+23 and m+27.
                                for (typeScan = offset; typeScan < dataBuffer.Length; typeScan++) {
                                    if (dataBuffer[typeScan] == 0x74 && dataBuffer[typeScan + 1] == 0x79 && dataBuffer[typeScan + 2] == 0x33) {
                                        offset = typeScan - 1;
                                        break;
                                    }
                                }
                                for (type = 0; type < typeCount; type++) {
                                    majorTypeName = "";
                                    subtypeName = "";
                                    for (part = 0; part < 2; part++) {
                                        if (part == 0) {
                                            offset += 8;
                                        } else {
                                            offset += 4;
                                        }
                                        // Each field is not the GUID itself but a 32-bit byte
                                        // offset into the same buffer, where the 16-byte GUID is
                                        // copied from.
                                        typeOffset = BitConverter.ToInt32(dataBuffer, offset);
                                        Array.Copy(dataBuffer, typeOffset, guidBytes, 0, 16);
                                        guid = new Guid(guidBytes);
                                        if (part == 0) {
                                            majorTypeName = GetCategoryName(guid);
                                        } else {
                                            subtypeName = ShellExtensionForm.GetSubtypeName(guid);
                                        }
                                    }
                                    // The new item is added through the group to take its place
                                    // there, then also to Items so the ListView shows it. The row
                                    // index reaches SubItems on the item just added.
                                    filterRow = componentsListView.Groups[groupIndex].Items.Count;
                                    componentsListView.Groups[groupIndex].Items.Add(majorTypeName);
                                    componentsListView.Groups[groupIndex].Items[filterRow].SubItems.Add(subtypeName);
                                    componentsListView.Items.Add(componentsListView.Groups[groupIndex].Items[filterRow]);
                                    offset += 4;
                                }
                            }
                        }
                    }
                    return;
                }
                // Media-object path, reached only when the filter key did not open.
                pass = 0;
                // Keeps the 36 characters after the first one, so id must carry exactly one
                // leading character before the 36-character value; the wrapping above puts the
                // 36-character form into that shape.
                id = id.Substring(1, 36);
                // bitness 3264 selects the alternate registry path for the media-object key; any
                // other value uses the default one.
                if (bitness == 3264) {
                    registryKey = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjectsWow64 + id, false);
                } else {
                    registryKey = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjects + id, false);
                }
                if (registryKey != null) {
                    // Pass 0 reads the input-type value and pass 1 the output-type value. Each
                    // present value gets its own group, and a missing one leaves length at 0, so
                    // no group or rows appear for it.
                    do {
                        length = 0;
                        if (pass == 0) {
                            dataBuffer = (byte[]) registryKey.GetValue(TextDecoder.Decode(new byte[] { 194, 0, 223, 0, 193, 0, 196, 0, 229, 0, 197, 0, 200, 0, 193, 0, 212, 0, 248, 0 }));
                            if (dataBuffer != null) {
                                length = dataBuffer.Length;
                                groupIndex = componentsListView.Groups.Count;
                                componentsListView.Groups.Add(TextDecoder.Decode(new byte[] { 223, 0, 216, 0 }), TextDecoder.Decode(new byte[] { 197, 0, 223, 0, 193, 0, 196, 0, 248, 0 }));
                            }
                        } else {
                            offset = 0;
                            dataBuffer = (byte[]) registryKey.GetValue(TextDecoder.Decode(new byte[] { 194, 0, 196, 0, 193, 0, 193, 0, 229, 0, 197, 0, 196, 0, 200, 0, 197, 0, 212, 0, 254, 0 }));
                            if (dataBuffer != null) {
                                length = dataBuffer.Length;
                                groupIndex = componentsListView.Groups.Count;
                                componentsListView.Groups.Add(TextDecoder.Decode(new byte[] { 197, 0, 196, 0, 222, 0 }), TextDecoder.Decode(new byte[] { 197, 0, 196, 0, 193, 0, 197, 0, 196, 0, 254, 0 }));
                            }
                        }
                        // The value is a flat run of 32-byte rows, each a major-type GUID followed
                        // by a subtype GUID. Worked: a 64-byte value gives two rows, starting at
                        // offsets 0 and 32.
                        while (offset < length) {
                            majorTypeName = "";
                            subtypeName = "";
                            for (half = 0; half < 2; half++) {
                                Array.Copy(dataBuffer, offset, guidBytes, 0, 16);
                                guid = new Guid(guidBytes);
                                if (half == 0) {
                                    majorTypeName = GetCategoryName(guid);
                                } else {
                                    subtypeName = ShellExtensionForm.GetSubtypeName(guid);
                                }
                                offset += 16;
                            }
                            dmoRow = componentsListView.Groups[groupIndex].Items.Count;
                            componentsListView.Groups[groupIndex].Items.Add(majorTypeName);
                            componentsListView.Groups[groupIndex].Items[dmoRow].SubItems.Add(subtypeName);
                            componentsListView.Items.Add(componentsListView.Groups[groupIndex].Items[dmoRow]);
                        }
                        pass++;
                    } while (pass < 2);
                    registryKey.Close();
                }
            } catch {
            } finally {
                // Reached on every exit, including the early returns and the filter path, so the
                // key is closed however the parsing ended.
                if (registryKey != null) {
                    registryKey.Close();
                }
            }
        }

        /// <summary>
        /// Both list handlers ignore the sender and reload from whichever list VisibleList returns.
        /// </summary>
        private void OnMeasureListSelectionChanged(object sender, EventArgs e) {
            ShowSelectedComponent(-1);
        }

        private void OnPrimaryListSelectionChanged(object sender, EventArgs e) {
            ShowSelectedComponent(-1);
        }

        /// <summary>
        /// Shows row index of the visible list in the details pane; -1 takes the selected row, and
        /// with none selected the pane is cleared.
        /// </summary>
        private void ShowSelectedComponent(int index) {
            ListView list = VisibleList;
            // Clearing first removes the previous item's groups and rows, so they never mix with
            // this item's rows.
            ClearDetails(true);
            if (index < 0) {
                if (list.SelectedIndices.Count == 0) {
                    return;
                }
                // With several rows selected, only the first selected index is shown.
                index = list.SelectedIndices[0];
            }
            ListViewItem item = list.Items[index];
            // The second column holds the component id used for every registry and COM lookup
            // below.
            string id = item.SubItems[1].Text;
            hiddenFocusLabel.Text = item.Text;
            // BeginUpdate holds repainting while the loaders add groups and rows; EndUpdate
            // releases it after both the loader and the version lookup.
            componentsListView.BeginUpdate();
            if (list == measureList) {
                // Measure-list rows go through the filter and media-object parser. Their id is
                // passed bare here and wrapped only for the file-version lookup.
                LoadRegistryEntries(id);
                ShowFileVersion(TextDecoder.Decode(new byte[] { 202, 0 }) + id + TextDecoder.Decode(new byte[] { 204, 0 }));
            } else {
                // true: a transform has attribute check boxes, and the COM query may fill them.
                ApplyComponentFlags(id, true);
                ShowFileVersion(id);
            }
            componentsListView.EndUpdate();
            // Underlined marks the path as clickable (OpenLinkOnClick).
            filePathBox.Font = new System.Drawing.Font(filePathBox.Font, File.Exists(filePathBox.Text) ? System.Drawing.FontStyle.Underline : System.Drawing.FontStyle.Regular);
            UpdateToolTips();
        }

        /// <summary>
        /// Puts every value label back to the designer's placeholder, empties the media-type list
        /// and hides the attribute controls; closeEditor also closes the merit editor.
        /// </summary>
        private void ClearDetails(bool closeEditor) {
            // The same placeholder text goes to all ten labels, including the hidden focus label
            // that later serves as the property frame caption.
            string placeholder = TextDecoder.Decode(new byte[] { 156, 0 });
            foreach (Label label in new Label[] { hiddenFocusLabel, meritLabel, TargetLabel, filePathBox, versionLabel, productNameLabel, descriptionLabel, companyNameLabel, footerLabel, optionsValueLabel }) {
                label.Text = placeholder;
            }
            filePathBox.Font = new System.Drawing.Font(filePathBox.Font, System.Drawing.FontStyle.Regular);
            componentsListView.Items.Clear();
            componentsListView.Groups.Clear();
            // All four attribute boxes start unchecked, hidden and disabled; ApplyComponentFlags
            // turns on only those it has a value for.
            foreach (CheckBox check in new CheckBox[] { primaryFlagCheck, secondaryFlagCheck, option4Check, option5Check }) {
                check.Checked = false;
                check.Visible = false;
                check.Enabled = false;
            }
            optionsPanel.Visible = false;
            if (closeEditor) {
                // ShowSelectedComponent passes true, so changing the selection also closes the
                // merit editor.
                CloseMeritEditor();
            }
            UpdateToolTips();
        }

        /// <summary>
        /// The twin of OnViewRadioChanged for the two registry-view radios (AutoCheck off).
        /// </summary>
        private void OnArchRadioChanged(object sender, EventArgs e) {
            // Clicking the radio that is already checked returns at once, so nothing reloads.
            // Otherwise both radios are set by hand because AutoCheck is off.
            if (sender == bit32Radio) {
                if (bit32Radio.Checked) {
                    return;
                }
                bit32Radio.Checked = true;
                radioArch64.Checked = false;
            } else {
                if (radioArch64.Checked) {
                    return;
                }
                radioArch64.Checked = true;
                bit32Radio.Checked = false;
            }
            // The scope is updated before the details are reloaded, so the selected row is read
            // again under the new choice.
            UpdateRegistryScope();
            ShowSelectedComponent(-1);
        }

        /// <summary>
        /// Matches GetPages: the interface pointer as first argument and a pointer to the CAUUID it
        /// fills, returning an HRESULT.
        /// </summary>
        private delegate int GetPagesMethod(IntPtr self, IntPtr pages);

        /// <summary>
        /// Shows the property pages of the selected component (ISpecifyPropertyPages::GetPages,
        /// vtable slot 3, into a CAUUID).
        /// </summary>
        private void OnPropertyPagesClick(object sender, EventArgs e) {
            ListView list = VisibleList;
            if (list.SelectedItems.Count == 0) {
                return;
            }
            IntPtr obj = IntPtr.Zero;
            IntPtr pages = IntPtr.Zero;
            // A CAUUID is a 32-bit count followed by a pointer, which alignment places at
            // IntPtr.Size. That gives bytes 0 and 4 in a 32-bit process and bytes 0 and 8 in a
            // 64-bit one, so two pointer sizes cover it.
            IntPtr cauuid = Marshal.AllocCoTaskMem(IntPtr.Size * 2);
            try {
                // The object is created in-process and asked first for IUnknown. Any failed
                // HRESULT becomes an exception, which the message box below shows.
                Marshal.ThrowExceptionForHR(ComActivator.CreateInstance(new Guid(list.SelectedItems[0].SubItems[1].Text), IntPtr.Zero, AccessMode.InProcServer, new Guid("00000000-0000-0000-C000-000000000046"), out obj));
                Marshal.ThrowExceptionForHR(PathResolver.QueryInterface(obj, new Guid("B196B28B-BAB4-101A-B69C-00AA00341D07"), out pages));
                // Zeroing the block means the reads below see zeros, not leftover heap contents,
                // if the call leaves the fields unwritten.
                PathResolver.ZeroMemory(cauuid, IntPtr.Size * 2);
                // Slot 3 is the first method after the three IUnknown slots.
                GetPagesMethod getPages = (GetPagesMethod)PathResolver.GetVtableDelegate(pages, 3, typeof(GetPagesMethod));
                Marshal.ThrowExceptionForHR(getPages(pages, cauuid));
                // The count is read from offset 0 and the element pointer from IntPtr.Size,
                // matching the layout allocated above.
                uint count = (uint)Marshal.ReadInt32(cauuid);
                IntPtr elements = Marshal.ReadIntPtr(cauuid, IntPtr.Size);
                Guid[] pageIds = PathResolver.ReadGuids(elements, count);
                // The callee allocates the GUID array with the COM task allocator and the caller
                // owns it, so it is freed here after ReadGuids.
                Marshal.FreeCoTaskMem(elements);
                if (pageIds != null) {
                    // One object is shown, passed by reference as the single-entry array the call
                    // expects. The caption is the name held in hiddenFocusLabel, and the form is
                    // the owner.
                    Marshal.ThrowExceptionForHR(ComActivator.OleCreatePropertyFrame(this.Handle, 0, 0, hiddenFocusLabel.Text, 1, ref obj, count, pageIds, 0, 0, IntPtr.Zero));
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                // Both interface pointers are released in reverse order of acquisition, and the
                // CAUUID block is freed whether or not a call failed.
                if (pages != IntPtr.Zero) {
                    Marshal.Release(pages);
                }
                if (obj != IntPtr.Zero) {
                    Marshal.Release(obj);
                }
                Marshal.FreeCoTaskMem(cauuid);
            }
        }

        /// <summary>
        /// Fills the type list from the transform registry key and decides which attribute boxes to
        /// show. Registry data comes first; the awareness bits fall back to QueryFlags when the key
        /// or blob is missing or lacks either GUID. The UI step at the end runs outside the try, so
        /// the boxes are set even after a swallowed exception.
        /// </summary>
        private void ApplyComponentFlags(string id, bool showAwareness) {
            RegistryKey registryKey = null;
            byte[] dataBuffer = null;
            byte[] guidBytes = new byte[16];
            int offset = 0;
            int index = 0;
            int pass = 0;
            int awareness = -1;
            string majorTypeName = "";
            string subtypeName = "";
            int transformFlags = -1;
            Guid guid;
            byte[] attributeBlob = null;
            int attributeOffset = 0;
            // This starting value marks a GUID as not found in the blob. Each status becomes 0
            // only when its GUID is located, and the fallback test below compares against the
            // starting value.
            int d3d11AwareStatus = -1072875802;
            int d3dAwareStatus = -1072875802;
            try {
                int length;
                int half;
                int row;
                // An id longer than 36, such as one wrapped by ShowSelectedComponent, keeps the 36
                // characters after its first; a bare 36-character id is used as is.
                if (id.Length > 36) {
                    id = id.Substring(1, 36);
                }
                if (bitness == 3264) {
                    registryKey = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.TransformsWow64 + id, false);
                } else {
                    registryKey = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.Transforms + id, false);
                }
                if (registryKey != null) {
                    // This has its own try so that a value of the wrong type only leaves
                    // transformFlags at -1 and the rest still runs.
                    try {
                        transformFlags = (int) registryKey.GetValue(TextDecoder.Decode(new byte[] { 194, 0, 247, 0, 208, 0, 221, 0, 247, 0, 229, 0, 214, 0, 252, 0 }), -1);
                    } catch {
                    }
                    // The blob is searched for each attribute GUID by FindGuidOffset, where -1
                    // means absent, and the 32-bit value is read at the offset it returns.
                    attributeBlob = (byte[]) registryKey.GetValue(TextDecoder.Decode(new byte[] { 194, 0, 197, 0, 197, 0, 195, 0, 211, 0, 216, 0, 196, 0, 197, 0, 212, 0, 240, 0 }), null);
                    if (attributeBlob != null) {
                        // When the merit attribute is present, its value replaces the merit label
                        // text set earlier.
                        attributeOffset = OsCompat.FindGuidOffset(attributeBlob, ConstantGuidsB.CodecMerit);
                        if (attributeOffset != -1) {
                            meritLabel.Text = TextDecoder.Decode(new byte[] { 201, 0, 129, 0 }) + string.Format(TextDecoder.Decode(new byte[] { 204, 0, 129, 0, 201, 0, 139, 0, 137, 0, 202, 0 }), BitConverter.ToUInt32(attributeBlob, attributeOffset));
                        }
                        attributeOffset = OsCompat.FindGuidOffset(attributeBlob, ConstantGuidsB.D3DAware);
                        if (attributeOffset != -1) {
                            // Bit 1 comes from D3DAware and bit 2 from D3D11Aware. Both at 1 give 3.
                            // Only D3D11Aware present and at 1 gives 2. D3DAware at 0 with D3D11Aware
                            // absent gives 0.
                            d3dAwareStatus = 0;
                            if (BitConverter.ToUInt32(attributeBlob, attributeOffset) == 1U) {
                                awareness = 1;
                            } else {
                                awareness = 0;
                            }
                        }
                        attributeOffset = OsCompat.FindGuidOffset(attributeBlob, ConstantGuidsB.D3D11Aware);
                        if (attributeOffset != -1) {
                            d3d11AwareStatus = 0;
                            if (BitConverter.ToUInt32(attributeBlob, attributeOffset) == 1U) {
                                // With awareness still -1, D3DAware was absent, so this sets the
                                // value outright instead of OR-ing into -1, which would give -1
                                // again.
                                if (awareness == -1) {
                                    awareness = 2;
                                } else {
                                    awareness |= 2;
                                }
                            } else if (awareness == -1) {
                                awareness = 0;
                            }
                        }
                    }
                    // Same two-pass input and output listing as the media-object path in
                    // LoadRegistryEntries, read from this key.
                    do {
                        length = 0;
                        if (pass == 0) {
                            dataBuffer = (byte[]) registryKey.GetValue(TextDecoder.Decode(new byte[] { 194, 0, 223, 0, 193, 0, 196, 0, 229, 0, 197, 0, 200, 0, 193, 0, 212, 0, 248, 0 }));
                            if (dataBuffer != null) {
                                length = dataBuffer.Length;
                                index = componentsListView.Groups.Count;
                                componentsListView.Groups.Add(TextDecoder.Decode(new byte[] { 223, 0, 216, 0 }), TextDecoder.Decode(new byte[] { 197, 0, 223, 0, 193, 0, 196, 0, 248, 0 }));
                            }
                        } else {
                            offset = 0;
                            dataBuffer = (byte[]) registryKey.GetValue(TextDecoder.Decode(new byte[] { 194, 0, 196, 0, 193, 0, 193, 0, 229, 0, 197, 0, 196, 0, 200, 0, 197, 0, 212, 0, 254, 0 }));
                            if (dataBuffer != null) {
                                length = dataBuffer.Length;
                                index = componentsListView.Groups.Count;
                                componentsListView.Groups.Add(TextDecoder.Decode(new byte[] { 197, 0, 196, 0, 222, 0 }), TextDecoder.Decode(new byte[] { 197, 0, 196, 0, 193, 0, 197, 0, 196, 0, 254, 0 }));
                            }
                        }
                        while (offset < length) {
                            majorTypeName = "";
                            subtypeName = "";
                            for (half = 0; half < 2; half++) {
                                Array.Copy(dataBuffer, offset, guidBytes, 0, 16);
                                guid = new Guid(guidBytes);
                                if (half == 0) {
                                    majorTypeName = GetCategoryName(guid);
                                } else {
                                    subtypeName = ShellExtensionForm.GetSubtypeName(guid);
                                }
                                offset += 16;
                            }
                            row = componentsListView.Groups[index].Items.Count;
                            componentsListView.Groups[index].Items.Add(majorTypeName);
                            componentsListView.Groups[index].Items[row].SubItems.Add(subtypeName);
                            componentsListView.Items.Add(componentsListView.Groups[index].Items[row]);
                        }
                        pass += 1;
                    } while (pass <= 1);
                    registryKey.Close();
                    // Nulling the key after Close keeps the finally block from closing it a second
                    // time.
                    registryKey = null;
                }
                // A missing key or blob leaves both statuses at the starting value, so with
                // showAwareness the object itself is queried.
                if (showAwareness) {
                    // The fallback replaces awareness entirely, so any bit found in the blob is
                    // discarded when only one of the two GUIDs was present.
                    if (d3dAwareStatus == -1072875802 || d3d11AwareStatus == -1072875802) {
                        awareness = QueryFlags(id);
                    }
                }
            } catch {
            } finally {
                if (registryKey != null) {
                    registryKey.Close();
                }
            }
            // awareness stays -1 when neither the blob nor QueryFlags gave an answer, and the two
            // checkboxes are then hidden and unchecked.
            if (showAwareness && awareness >= 0) {
                primaryFlagCheck.Visible = true;
                primaryFlagCheck.Enabled = true;
                secondaryFlagCheck.Visible = true;
                secondaryFlagCheck.Enabled = true;
                if ((awareness & 1) == 1) {
                    primaryFlagCheck.Checked = true;
                } else {
                    primaryFlagCheck.Checked = false;
                }
                if ((awareness & 2) == 2) {
                    secondaryFlagCheck.Checked = true;
                } else {
                    secondaryFlagCheck.Checked = false;
                }
            } else {
                primaryFlagCheck.Checked = false;
                primaryFlagCheck.Visible = false;
                primaryFlagCheck.Enabled = false;
                secondaryFlagCheck.Checked = false;
                secondaryFlagCheck.Visible = false;
                secondaryFlagCheck.Enabled = false;
            }
            // A flags value of -1, whether stored that way or left by a failed read, hides both
            // boxes.
            if (transformFlags == -1) {
                option4Check.Checked = false;
                option4Check.Visible = false;
                option4Check.Enabled = false;
                option5Check.Checked = false;
                option5Check.Visible = false;
                option5Check.Enabled = false;
            } else {
                option4Check.Visible = true;
                option4Check.Enabled = true;
                // Bit value 4 drives option4Check and 32 drives option5Check. Worked: flags 36
                // checks both, flags 4 checks only option4Check, and flags 0 shows both unchecked.
                if ((transformFlags & 4) == 4) {
                    option4Check.Checked = true;
                } else {
                    option4Check.Checked = false;
                }
                option5Check.Visible = true;
                option5Check.Enabled = true;
                if ((transformFlags & 32) == 32) {
                    option5Check.Checked = true;
                } else {
                    option5Check.Checked = false;
                }
            }
            // The panel appears only when at least one of the four boxes was enabled above.
            if (primaryFlagCheck.Enabled || secondaryFlagCheck.Enabled || option4Check.Enabled || option5Check.Enabled) {
                optionsPanel.Visible = true;
            } else {
                optionsPanel.Visible = false;
            }
        }

        /// <summary>
        /// Sets the target label, resolves the server file for id, then fills the version labels
        /// from that file. A path that does not exist is retried by file name in a system folder.
        /// If neither exists, GetVersionInfo throws, the catch swallows it, and the labels keep the
        /// placeholders from ClearDetails.
        /// </summary>
        private void ShowFileVersion(string id) {
            TargetLabel.Text = id;
            filePathBox.Text = PathResolver.GetInprocServerPath(id, bitness);
            try {
                string systemPath;
                if (!File.Exists(filePathBox.Text)) {
                    systemPath = "";
                    if (bitness == 3264) {
                        // For bitness 3264 the fallback folder sits beside
                        // Environment.SystemDirectory under a decoded folder name; otherwise it is
                        // the system directory itself.
                        systemPath = Path.Combine(Path.Combine(Path.GetDirectoryName(Environment.SystemDirectory), TextDecoder.Decode(new byte[] { 133, 0, 200, 0, 230, 0, 254, 0, 230, 0, 194, 0, 135, 0, 226, 0 })), Path.GetFileName(filePathBox.Text));
                    } else {
                        systemPath = Path.Combine(Environment.SystemDirectory, Path.GetFileName(filePathBox.Text));
                    }
                    if (File.Exists(systemPath)) {
                        filePathBox.Text = systemPath;
                    }
                }

                // Reads from whichever path is now in the box, the original or the replacement.
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(filePathBox.Text);
                if (info != null) {
                    versionLabel.Text = info.FileVersion;
                    companyNameLabel.Text = info.CompanyName;
                    productNameLabel.Text = info.ProductName;
                    descriptionLabel.Text = info.FileDescription;
                    footerLabel.Text = info.ProductVersion;
                }
            } catch {
            }
        }

        /// <summary>
        /// Returns the awareness bits of the transform. The value is -1 when nothing could be
        /// learned, otherwise 0 to 3, with bit 1 for D3DAware at 1 and bit 2 for D3D11Aware at 1.
        /// </summary>
        private int QueryFlags(string id) {
            int retVal = -1;
            if (bitness == 3264) {
                // For bitness 3264 the object is not created here. Instead a text request carrying
                // the id between two markers, in the third appended part, goes to the helper,
                // which runs this same method and sends back its number.
                StringBuilder sb = new StringBuilder();
                sb.Append(TextDecoder.Decode(new byte[] { 143, 0, 142, 0, 147, 0, 220, 0, 159, 0, 145, 0, 147, 0, 212, 0, 223, 0, 194, 0, 216, 0, 222, 0, 195, 0, 140, 0, 199, 0, 128, 0, 221, 0, 129, 0, 201, 0, 142, 0, 141, 0 }));
                sb.Append(TextDecoder.Decode(new byte[] { 143, 0, 220, 0, 215, 0, 197, 0, 248, 0, 223, 0, 215, 0, 222, 0, 141, 0 }));
                sb.Append(TextDecoder.Decode(new byte[] { 143, 0, 210, 0, 216, 0, 194, 0, 221, 0, 213, 0, 141, 0 }) + id + TextDecoder.Decode(new byte[] { 143, 0, 158, 0, 216, 0, 194, 0, 221, 0, 210, 0, 213, 0, 141, 0 }));
                sb.Append(TextDecoder.Decode(new byte[] { 143, 0, 158, 0, 215, 0, 215, 0, 248, 0, 197, 0, 223, 0, 220, 0, 222, 0, 141, 0 }));
                retVal = RunHelperQuery(sb.ToString());
            } else {
                IntPtr obj = IntPtr.Zero;
                IntPtr attributesPointer = IntPtr.Zero;
                uint pdwState = 0;
                try {
                    // The HRESULT is not checked. A non-zero obj is the success test, and it moves
                    // the result from -1 to 0.
                    ComActivator.CreateInstance(new Guid(id), IntPtr.Zero, AccessMode.InProcServer, ConstantGuidsC.IMFTransform, out obj);
                    if (obj != IntPtr.Zero) {
                        retVal = 0;
                        AttributesInterop attributes = new AttributesInterop(obj);
                        attributes.GetAttributes(out attributesPointer);
                    }
                    if (attributesPointer != IntPtr.Zero) {
                        AttributesUInt32Interop values = new AttributesUInt32Interop(attributesPointer);
                        // An hr of 0 is S_OK. Worked: D3DAware and D3D11Aware both at 1 give 1,
                        // then 1|2 = 3. Only D3D11Aware at 1 gives 0|2 = 2.
                        int hr = values.GetUInt32(ConstantGuidsB.D3DAware, out pdwState);
                        if (hr == 0 && pdwState == 1U) {
                            retVal = 1;
                        }
                        pdwState = 0;
                        hr = values.GetUInt32(ConstantGuidsB.D3D11Aware, out pdwState);
                        if (hr == 0 && pdwState == 1U) {
                            retVal |= 2;
                        }
                    }
                } catch {
                } finally {
                    // Released in the finally, so a throw after creation still drops both
                    // references.
                    if (attributesPointer != IntPtr.Zero) {
                        Marshal.Release(attributesPointer);
                    }
                    if (obj != IntPtr.Zero) {
                        Marshal.Release(obj);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sends one request to the helper process and waits for its 32-bit answer. Returns -1 if
        /// the helper exits first or any step throws.
        /// </summary>
        private int RunHelperQuery(string query) {
            SharedMemoryBlock block = new SharedMemoryBlock();
            Protocol.SharedRequest request = new Protocol.SharedRequest();
            byte[] buffer = null;
            int result = -1;
            try {
                int index;
                LaunchHelperProcess();
                // UTF-16 gives two bytes per character, so a 40-character query is 80 bytes and
                // the block is 84.
                buffer = Encoding.Unicode.GetBytes(query);
                request.DataLength = buffer.Length;
                if (UsesAltProtocol) {
                    // The block name is a decoded prefix plus 36866 in a decoded format. The
                    // prefix in the else branch is the one AnswerHelperQuery opens.
                    block.TryCreateOrOpen(TextDecoder.Decode(new byte[] { 238, 0, 233, 0, 212, 0, 240, 0, 221, 0, 217, 0, 249, 0, 210, 0, 212, 0, 218, 0, 195, 0, 212, 0, 212, 0, 242, 0, 193, 0, 231, 0, 195, 0, 245, 0 }) + 36866.ToString(TextDecoder.Decode(new byte[] { 233, 0 })), true, buffer.Length + 4);
                } else {
                    block.TryCreateOrOpen(TextDecoder.Decode(new byte[] { 238, 0, 194, 0, 212, 0, 252, 0, 221, 0, 197, 0, 249, 0, 216, 0, 212, 0, 198, 0, 212, 0, 195, 0, 231, 0, 212, 0, 215, 0, 193, 0, 215, 0, 195, 0, 245, 0 }) + 36866.ToString(TextDecoder.Decode(new byte[] { 233, 0 })), true, buffer.Length + 4);
                }
                // Layout: a 32-bit byte count at offset 0, then the encoded query from offset 4.
                // The count is non-zero for any non-empty query, so a later change to 0 can only
                // mean an answer.
                Marshal.WriteInt32(block.ViewPointer, buffer.Length);
                for (index = 0; index < buffer.Length; index++) {
                    Marshal.WriteByte(block.ViewPointer, index + 4, buffer[index]);
                }
                IntPtr helperWindow = FindHelperWindow();
                // The post does not wait; the helper window handles message 36866 in the helper
                // process.
                NativeInvoker.PostMessage(helperWindow, 36866u, IntPtr.Zero, IntPtr.Zero);
                // Checks every 50 ms until the count word reads 0, then takes the answer at offset
                // 4. The loop also ends when the helper process exits, leaving -1.
                while (!helperProcess.HasExited) {
                    if (Marshal.ReadInt32(block.ViewPointer, 0) == 0) {
                        result = Marshal.ReadInt32(block.ViewPointer, 4);
                        break;
                    }
                    Thread.Sleep(50);
                }
            } catch {
            } finally {
                // Closes this side's handle on the block whatever happened.
                block.Close();
            }
            return result;
        }

        /// <summary>
        /// The 32-bit helper's side: a hidden window with the caption FindHelperWindow looks for.
        /// Message 36866 answers the request RunHelperQuery wrote, 36864 ends the helper. It shows
        /// no main window and saves no settings.
        /// </summary>
        internal static void RunHelper() {
            HelperWindow window = new HelperWindow(new MainForm());
            // Application.Run with no form pumps messages for the hidden window until message
            // 36864 calls ExitThread.
            Application.Run();
            window.DestroyHandle();
        }

        /// <summary>
        /// Hidden window in the helper process that turns the two private messages into calls on
        /// the MainForm it holds; other messages get default handling.
        /// </summary>
        private class HelperWindow : NativeWindow {
            private readonly MainForm form;

            internal HelperWindow(MainForm form) {
                this.form = form;
                CreateParams parameters = new CreateParams();
                parameters.Caption = TextDecoder.Decode(new byte[] { 195, 0, 194, 0, 193, 0, 252, 0, 212, 0, 197, 0, 145, 0, 216, 0, 212, 0, 198, 0, 212, 0, 195, 0, 231, 0, 249, 0, 215, 0, 221, 0, 215, 0, 212, 0, 245, 0 });
                // CreateHandle with only a caption and no visible style makes a top-level window
                // that is not shown; FindHelperWindow finds it by this caption.
                CreateHandle(parameters);
            }

            protected override void WndProc(ref Message m) {
                if (m.Msg == 36866) {
                    form.AnswerHelperQuery();
                } else if (m.Msg == 36864) {
                    Application.ExitThread();
                } else {
                    base.WndProc(ref m);
                }
            }
        }

        /// <summary>
        /// Takes the id from between the markers QueryFlags writes around it, writes the in-process
        /// QueryFlags result at offset 4 and then 0 at offset 0, which the polling client waits for.
        /// </summary>
        private void AnswerHelperQuery() {
            SharedMemoryBlock block = new SharedMemoryBlock();
            try {
                // Opens the block the client created rather than creating one, which is why the
                // size is 0. If it cannot be opened, nothing is written.
                if (block.TryCreateOrOpen(TextDecoder.Decode(new byte[] { 238, 0, 194, 0, 212, 0, 252, 0, 221, 0, 197, 0, 249, 0, 216, 0, 212, 0, 198, 0, 212, 0, 195, 0, 231, 0, 212, 0, 215, 0, 193, 0, 215, 0, 195, 0, 245, 0 }) + 36866.ToString(TextDecoder.Decode(new byte[] { 233, 0 })), false, 0)) {
                    // The byte count at offset 0 sizes the buffer, and the text is copied from
                    // offset 4.
                    byte[] buffer = new byte[Marshal.ReadInt32(block.ViewPointer)];
                    Marshal.Copy(new IntPtr(block.ViewPointer.ToInt64() + 4), buffer, 0, buffer.Length);
                    string request = Encoding.Unicode.GetString(buffer);
                    string opening = TextDecoder.Decode(new byte[] { 143, 0, 210, 0, 216, 0, 194, 0, 221, 0, 213, 0, 141, 0 });
                    // The id is the text between the end of the opening marker and the start of
                    // the closing marker, as QueryFlags wrote them.
                    int start = request.IndexOf(opening) + opening.Length;
                    string id = request.Substring(start, request.IndexOf(TextDecoder.Decode(new byte[] { 143, 0, 158, 0, 216, 0, 194, 0, 221, 0, 210, 0, 213, 0, 141, 0 })) - start);
                    // The result goes in before the count is cleared, because the client reads
                    // offset 4 as soon as it sees 0 at offset 0.
                    Marshal.WriteInt32(block.ViewPointer, 4, QueryFlags(id));
                    Marshal.WriteInt32(block.ViewPointer, 0, 0);
                }
            } catch {
            } finally {
                block.Close();
            }
        }

        /// <summary>
        /// Maps a major-type GUID to a display name through a fixed chain of comparisons. The first
        /// match wins, and a GUID not in the chain is shown as its lowercase string form.
        /// </summary>
        private string GetCategoryName(Guid guid) {
            string name = "";
            if (guid == ConstantGuidsA.MediaTypeVideo) {
                name = TextDecoder.Decode(new byte[] { 222, 0, 216, 0, 213, 0, 212, 0, 231, 0 });
            } else if (guid == ConstantGuidsA.MediaTypeAudio) {
                name = TextDecoder.Decode(new byte[] { 222, 0, 196, 0, 213, 0, 216, 0, 240, 0 });
            } else if (guid == ConstantGuidsA.CzGuid03) {
                name = TextDecoder.Decode(new byte[] { 197, 0, 201, 0, 212, 0, 229, 0 });
            } else if (guid == ConstantGuidsA.CzGuid04) {
                name = TextDecoder.Decode(new byte[] { 216, 0, 213, 0, 216, 0, 252, 0 });
            } else if (guid == ConstantGuidsA.CzGuid05) {
                name = TextDecoder.Decode(new byte[] { 220, 0, 197, 0, 212, 0, 195, 0, 208, 0, 226, 0 });
            } else if (guid == ConstantGuidsA.CzGuid06) {
                name = TextDecoder.Decode(new byte[] { 250, 0, 231, 0, 240, 0, 238, 0, 238, 0, 255, 0, 244, 0, 227, 0, 225, 0, 232, 0, 229, 0, 242, 0, 245, 0, 244, 0, 225, 0, 245, 0, 242, 0, 245, 0 });
            } else if (guid == ConstantGuidsA.CzGuid07) {
                name = TextDecoder.Decode(new byte[] { 255, 0, 231, 0, 248, 0, 238, 0, 240, 0, 240, 0, 248, 0, 231, 0, 246, 0, 255, 0, 229, 0, 245, 0, 254, 0, 245, 0 });
            } else if (guid == ConstantGuidsA.CzGuid08) {
                name = TextDecoder.Decode(new byte[] { 220, 0, 225, 0, 212, 0, 246, 0, 197, 0, 226, 0, 220, 0, 194, 0, 197, 0, 212, 0, 200, 0, 226, 0, 128, 0, 195, 0, 244, 0, 208, 0, 252, 0 });
            } else if (guid == ConstantGuidsA.CzGuid09) {
                name = TextDecoder.Decode(new byte[] { 250, 0, 225, 0, 240, 0, 246, 0, 238, 0, 131, 0, 225, 0, 244, 0, 242, 0, 252, 0 });
            } else if (guid == ConstantGuidsA.CzGuid10) {
                name = TextDecoder.Decode(new byte[] { 226, 0, 225, 0, 225, 0, 246, 0, 131, 0, 238, 0, 244, 0, 244, 0, 252, 0 });
            } else if (guid == ConstantGuidsA.CzGuid11) {
                name = TextDecoder.Decode(new byte[] { 226, 0, 225, 0, 254, 0, 246, 0, 229, 0, 238, 0, 244, 0, 226, 0, 242, 0, 131, 0, 248, 0, 244, 0, 255, 0, 252, 0 });
            } else if (guid == ConstantGuidsA.CzGuid12) {
                name = TextDecoder.Decode(new byte[] { 208, 0, 228, 0, 208, 0, 253, 0, 128, 0, 223, 0, 212, 0, 131, 0, 216, 0, 245, 0, 233, 0, 197, 0, 240, 0 });
            } else if (guid == ConstantGuidsA.CzGuid13) {
                name = TextDecoder.Decode(new byte[] { 213, 0, 223, 0, 199, 0, 212, 0, 212, 0, 221, 0, 195, 0, 208, 0, 197, 0, 212, 0, 248, 0 });
            } else if (guid == ConstantGuidsA.CzGuid14) {
                name = TextDecoder.Decode(new byte[] { 212, 0, 221, 0, 216, 0, 247, 0 });
            } else if (guid == ConstantGuidsA.CzGuid15) {
                name = TextDecoder.Decode(new byte[] { 213, 0, 210, 0, 208, 0, 216, 0, 220, 0, 197, 0, 242, 0, 222, 0, 193, 0, 220, 0, 195, 0, 223, 0, 226, 0 });
            } else if (guid == ConstantGuidsA.CzGuid16) {
                name = TextDecoder.Decode(new byte[] { 208, 0, 229, 0, 208, 0, 242, 0, 242, 0, 245, 0, 231, 0, 197, 0, 245, 0 });
            } else if (guid == ConstantGuidsA.CzGuid17) {
                name = TextDecoder.Decode(new byte[] { 223, 0, 226, 0, 216, 0, 231, 0, 193, 0, 208, 0, 242, 0, 197, 0, 229, 0, 222, 0, 252, 0 });
            } else if (guid == ConstantGuidsA.CzGuid18) {
                name = TextDecoder.Decode(new byte[] { 248, 0, 243, 0, 231, 0 });
            } else if (guid == ConstantGuidsA.CzGuid19) {
                name = TextDecoder.Decode(new byte[] { 212, 0, 216, 0, 222, 0, 210, 0, 212, 0, 220, 0, 213, 0, 229, 0 });
            } else if (guid == ConstantGuidsA.CzGuid20) {
                name = TextDecoder.Decode(new byte[] { 229, 0, 227, 0, 252, 0, 253, 0 });
            } else if (guid == ConstantGuidsA.CzGuid21) {
                name = TextDecoder.Decode(new byte[] { 252, 0, 227, 0, 244, 0, 238, 0, 229, 0, 226, 0, 227, 0, 253, 0, 240, 0, 228, 0 });
            } else if (guid == Guid.Empty) {
                name = TextDecoder.Decode(new byte[] { 253, 0, 253, 0, 228, 0, 255, 0 });
            } else if (guid == ConstantGuidsA.CzGuid22) {
                name = TextDecoder.Decode(new byte[] { 213, 0, 195, 0, 197, 0, 197, 0, 212, 0, 210, 0, 222, 0, 212, 0, 225, 0 });
            } else if (guid == ConstantGuidsA.CzGuid23) {
                name = TextDecoder.Decode(new byte[] { 248, 0, 252, 0, 240, 0, 226, 0 });
            } else if (guid == ConstantGuidsA.CzGuid24) {
                name = TextDecoder.Decode(new byte[] { 197, 0, 210, 0, 216, 0, 195, 0, 193, 0, 226, 0 });
            } else if (guid == ConstantGuidsA.CzGuid25) {
                name = TextDecoder.Decode(new byte[] { 212, 0, 220, 0, 208, 0, 214, 0, 248, 0 });
            } else if (guid == ConstantGuidsA.CzGuid26) {
                name = TextDecoder.Decode(new byte[] { 253, 0, 252, 0, 229, 0, 249, 0 });
            } else if (guid == ConstantGuidsA.CzGuid27) {
                name = TextDecoder.Decode(new byte[] { 200, 0, 216, 0, 208, 0, 223, 0, 195, 0, 243, 0 });
            } else if (guid == ConstantGuidsA.CzGuid28) {
                name = TextDecoder.Decode(new byte[] { 195, 0, 216, 0, 215, 0, 212, 0, 223, 0, 208, 0, 195, 0, 229, 0, 194, 0, 221, 0, 212, 0, 247, 0 });
            } else {
                // Unknown GUIDs are returned directly as lowercase text, skipping the name
                // assignment below.
                return guid.ToString().ToLower();
            }
            return name;
        }
    }
}
