/*
 * Fills the form's two list views from registry entries, keeps their view, grouping and selection
 * in step with the user's toggles, and writes the window size and a few view options to the
 * settings XML. LoadClassesEntries and LoadWow64Entries fill measureList, and LoadTransformEntries
 * fills primaryList. Every row carries a display name as its text, an uppercased id in SubItems[1]
 * and a group number 0, 1 or 2 from ClassifyByTypes in SubItems[2]. CreateGroups later files rows
 * into groups by that number, and Reload and OnGroupingToggled use the id column to reselect rows
 * after a list is rebuilt. ReadComponentInfo turns a packed binary registry value, or two plainer
 * binary values under another key, into the major-type lists that drive the grouping. The Refresh
 * methods must empty a list and switch sorting off before loading, because the loaders reach each
 * new row by a running index.
 */
namespace App.Ui
{
    using Guids;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using System.Xml;
    using App.Layout;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Writes the window size, splitter position, grouping flag and auto-size state into the
        /// settings XML and hands the whole document to SettingsFile.SaveSettingsCopy. Two elements
        /// are created first if they are absent, so that the later lookups can find them. Any
        /// exception ends the method silently and skips the remaining values and the save. That
        /// includes a lookup that returns null, because setting InnerText on it throws.
        /// </summary>
        private void SaveSettingsSimple()
        {
            XmlDocument document = null;
            XmlNode node = null;
            try
            {
                document = SettingsFile.LoadXmlDocument("");
                // Looks up a parent element by a decoded path. Only when this finds nothing is a
                // new element built with fixed child markup and appended under another node. The
                // insert further down targets the path built from these same bytes, so the element
                // must exist before that step.
                node = document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                    195, 0, 222, 0, 198, 0, 215, 0, 216, 0, 214, 0, 197, 0, 195, 0, 
                    220, 0, 197, 0, 194, 0, 222, 0, 158, 0, 223, 0, 213, 0, 216, 0, 
                    215, 0, 208, 0, 215, 0, 196, 0, 231, 0, 216, 0, 212, 0, 223, 0, 
                    212, 0, 210, 0
                }));
                if (node == null)
                {
                    // CreateNode with an empty namespace makes an element with no namespace. The
                    // four decoded fragments are joined and assigned as its inner markup in a
                    // single step.
                    node = document.CreateNode(XmlNodeType.Element, TextDecoder.Decode(new byte[] { 
                        195, 0, 194, 0, 198, 0, 220, 0, 216, 0, 231, 0, 197, 0, 215, 0, 
                        212, 0, 215, 0, 212, 0, 213, 0
                    }), "");
                    node.InnerXml = TextDecoder.Decode(new byte[] { 
                        143, 0, 198, 0, 222, 0, 223, 0, 223, 0, 222, 0, 198, 0, 143, 0, 
                        141, 0, 194, 0, 212, 0, 203, 0, 216, 0, 143, 0, 158, 0, 198, 0, 
                        143, 0, 213, 0, 145, 0, 217, 0, 217, 0, 158, 0, 216, 0, 141, 0, 
                        217, 0, 212, 0, 143, 0, 214, 0, 145, 0, 197, 0, 197, 0, 158, 0, 
                        216, 0, 141, 0, 141, 0, 194, 0, 212, 0, 203, 0, 216, 0, 143, 0, 
                        141, 0, 158, 0, 198, 0, 216, 0, 213, 0, 213, 0, 216, 0, 198, 0, 
                        141, 0
                    }) + TextDecoder.Decode(new byte[] { 
                        143, 0, 194, 0, 145, 0, 245, 0, 210, 0, 194, 0, 208, 0, 197, 0, 
                        223, 0, 216, 0, 212, 0, 193, 0, 158, 0, 141, 0
                    }) + TextDecoder.Decode(new byte[] { 
                        143, 0, 194, 0, 145, 0, 222, 0, 196, 0, 248, 0, 195, 0, 246, 0, 
                        223, 0, 222, 0, 198, 0, 193, 0, 217, 0, 158, 0, 141, 0
                    }) + TextDecoder.Decode(new byte[] { 
                        143, 0, 194, 0, 145, 0, 222, 0, 193, 0, 200, 0, 229, 0, 198, 0, 
                        212, 0, 217, 0, 158, 0, 141, 0
                    });
                    if (node != null)
                    {
                        // If the decoded parent path is not found, SelectSingleNode returns null
                        // and AppendChild throws, and the catch below absorbs the exception.
                        document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                            223, 0, 222, 0, 216, 0, 215, 0, 208, 0, 214, 0, 196, 0, 195, 0, 
                            216, 0, 197, 0, 223, 0, 222, 0, 210, 0
                        })).AppendChild(node);
                    }
                }
                // This path is built from the same bytes as the final lookup, the one that stores
                // autoSizeCheckBox.Checked. The element ensured here is therefore the one that
                // receives the auto-size state.
                node = document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                    212, 0, 222, 0, 200, 0, 215, 0, 198, 0, 214, 0, 217, 0, 195, 0, 
                    158, 0, 197, 0, 212, 0, 222, 0, 212, 0, 158, 0, 231, 0, 194, 0, 
                    215, 0, 220, 0, 215, 0, 197, 0, 213, 0, 216, 0, 223, 0, 198, 0, 
                    216, 0, 195, 0, 208, 0, 194, 0, 196, 0, 222, 0, 216, 0, 229, 0, 
                    223, 0, 193, 0, 210, 0
                }));
                if (node == null)
                {
                    // The new element gets a decoded default text. It is appended under the
                    // element found by the same bytes as the first lookup, which the step above
                    // made sure exists.
                    node = document.CreateNode(XmlNodeType.Element, TextDecoder.Decode(new byte[] { 
                        212, 0, 217, 0, 200, 0, 229, 0, 198, 0, 222, 0, 193, 0, 194, 0
                    }), "");
                    node.InnerText = TextDecoder.Decode(new byte[] { 
                        212, 0, 208, 0, 221, 0, 194, 0, 247, 0
                    });
                    if (node != null)
                    {
                        document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                            195, 0, 222, 0, 198, 0, 215, 0, 216, 0, 214, 0, 197, 0, 195, 0, 
                            220, 0, 197, 0, 194, 0, 222, 0, 158, 0, 223, 0, 213, 0, 216, 0, 
                            215, 0, 208, 0, 215, 0, 196, 0, 231, 0, 216, 0, 212, 0, 223, 0, 
                            212, 0, 210, 0
                        })).AppendChild(node);
                    }
                }
                string width = null;
                string height = null;
                // While the form is minimized, Bounds describes the minimized window, so
                // RestoreBounds supplies the size it will return to. In any other state, including
                // maximized, the current Bounds size is saved.
                if (base.WindowState == FormWindowState.Minimized)
                {
                    width = base.RestoreBounds.Width.ToString();
                    height = base.RestoreBounds.Height.ToString();
                }
                else
                {
                    width = base.Bounds.Width.ToString();
                    height = base.Bounds.Height.ToString();
                }
                node = document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                    217, 0, 222, 0, 213, 0, 215, 0, 198, 0, 214, 0, 212, 0, 195, 0, 
                    216, 0, 197, 0, 158, 0, 222, 0, 222, 0, 158, 0, 223, 0, 194, 0, 
                    198, 0, 220, 0, 195, 0, 197, 0, 198, 0, 212, 0, 216, 0, 231, 0, 
                    212, 0, 215, 0, 158, 0, 215, 0, 216, 0, 213, 0, 213, 0, 223, 0, 
                    198, 0, 216, 0, 194, 0, 208, 0, 203, 0, 196, 0, 158, 0, 216, 0, 
                    216, 0, 223, 0, 197, 0, 210, 0
                }));
                // Each lookup below must find its element. A null result throws on the InnerText
                // assignment and ends the save without writing the values that follow.
                node.InnerText = width.ToString();
                node = document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                    197, 0, 222, 0, 214, 0, 215, 0, 212, 0, 214, 0, 158, 0, 195, 0, 
                    203, 0, 197, 0, 194, 0, 222, 0, 198, 0, 158, 0, 213, 0, 194, 0, 
                    216, 0, 220, 0, 158, 0, 197, 0, 212, 0, 216, 0, 212, 0, 198, 0, 
                    231, 0, 195, 0, 215, 0, 198, 0, 215, 0, 223, 0, 213, 0, 222, 0, 
                    223, 0, 158, 0, 216, 0, 216, 0, 208, 0, 212, 0, 196, 0, 217, 0, 
                    216, 0, 216, 0, 223, 0, 217, 0, 210, 0
                }));
                node.InnerText = height.ToString();
                node = document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                    212, 0, 222, 0, 223, 0, 215, 0, 197, 0, 214, 0, 216, 0, 195, 0, 
                    193, 0, 197, 0, 158, 0, 222, 0, 212, 0, 158, 0, 212, 0, 194, 0, 
                    231, 0, 220, 0, 215, 0, 197, 0, 215, 0, 216, 0, 213, 0, 198, 0, 
                    223, 0, 195, 0, 216, 0, 194, 0, 208, 0, 245, 0, 196, 0, 194, 0, 
                    216, 0, 208, 0, 223, 0, 210, 0, 210, 0
                }));
                node.InnerText = this.splitterPosition.ToString();
                node = document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                    193, 0, 222, 0, 222, 0, 215, 0, 246, 0, 214, 0, 248, 0, 195, 0, 
                    222, 0, 197, 0, 194, 0, 222, 0, 195, 0, 158, 0, 198, 0, 194, 0, 
                    216, 0, 220, 0, 197, 0, 215, 0, 231, 0, 215, 0, 212, 0, 213, 0, 
                    212, 0, 223, 0, 158, 0, 216, 0, 217, 0, 208, 0, 198, 0, 196, 0, 
                    223, 0, 216, 0, 195, 0, 223, 0, 196, 0, 210, 0
                }));
                // bool.ToString writes True or False. groupingEnabled is kept equal to
                // groupCheck.Checked by OnGroupingToggled.
                node.InnerText = this.groupingEnabled.ToString();
                node = document.SelectSingleNode(TextDecoder.Decode(new byte[] { 
                    212, 0, 222, 0, 200, 0, 215, 0, 198, 0, 214, 0, 217, 0, 195, 0, 
                    158, 0, 197, 0, 212, 0, 222, 0, 212, 0, 158, 0, 231, 0, 194, 0, 
                    215, 0, 220, 0, 215, 0, 197, 0, 213, 0, 216, 0, 223, 0, 198, 0, 
                    216, 0, 195, 0, 208, 0, 194, 0, 196, 0, 222, 0, 216, 0, 229, 0, 
                    223, 0, 193, 0, 210, 0
                }));
                node.InnerText = this.autoSizeCheckBox.Checked.ToString();
                // OuterXml serializes the whole document as one string, including any elements
                // added above.
                SettingsFile.SaveSettingsCopy(document.OuterXml);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Makes the two view radios mutually exclusive and then shows the list that matches the
        /// checked one. If the radio that raised the event is already checked, the handler returns
        /// at once. The Checked assignments below may re-enter this handler, and those re-entries
        /// end at that early return. Any sender other than groupedViewRadio is handled as the flat
        /// radio.
        /// </summary>
        private void OnViewRadioChanged(object sender, EventArgs e)
        {
            if (sender == this.groupedViewRadio)
            {
                if (!this.groupedViewRadio.Checked)
                {
                    this.groupedViewRadio.Checked = true;
                    this.flatViewRadio.Checked = false;
                }
                else
                {
                    return;
                }
            }
            else if (!this.flatViewRadio.Checked)
            {
                this.groupedViewRadio.Checked = false;
                this.flatViewRadio.Checked = true;
            }
            else
            {
                return;
            }
            // The scope is recomputed before the list visibility changes and ShowSelectedComponent is called with
            // -1.
            this.UpdateRegistryScope();
            // measureList belongs to the grouped view and primaryList to the flat view. Because
            // the radios were just made exclusive, exactly one of the two lists is visible
            // afterwards.
            this.measureList.Visible = this.groupedViewRadio.Checked;
            this.primaryList.Visible = this.flatViewRadio.Checked;
            this.ShowSelectedComponent(-1);
        }

        /// <summary>
        /// Flips grouping on measureList, and on primaryList as well when the flat view radio is
        /// enabled, while keeping the selection across the change. The checkbox is toggled in code,
        /// and its new state is copied into groupingEnabled, which SaveSettingsSimple writes.
        /// </summary>
        private void OnGroupingToggled(object sender, EventArgs e)
        {
            int keyIndex;
            int groupIndex;
            int itemIndex;
            this.groupCheck.Checked = !this.groupCheck.Checked;
            this.groupingEnabled = this.groupCheck.Checked;
            this.Cursor = Cursors.WaitCursor;
            List<string> selectedKeys = new List<string>();
            // The selection handler is detached while rows are deselected and reselected, so those
            // changes do not each run OnMeasureListSelectionChanged. It is reattached once the
            // selection has been restored.
            this.measureList.SelectedIndexChanged -= new EventHandler(this.OnMeasureListSelectionChanged);
            foreach (ListViewItem item in this.measureList.SelectedItems)
            {
                // Selected rows are remembered by the id in SubItems[1] rather than by index, and
                // are then deselected.
                selectedKeys.Add(item.SubItems[1].Text);
                item.Selected = false;
            }
            if (this.groupCheck.Checked)
            {
                // CreateGroups places rows by position 0 to 2 in Groups, so Groups must be empty
                // when it runs. The off branch here and RefreshList both leave it empty.
                this.CreateGroups();
            }
            else
            {
                // Each group's items are cleared before the groups themselves are removed. The
                // rows stay in Items and only lose their group.
                for (itemIndex = 0; itemIndex < this.measureList.Groups.Count; itemIndex++)
                {
                    this.measureList.Groups[itemIndex].Items.Clear();
                }
                this.measureList.Groups.Clear();
            }
            // For each remembered id, the first row with that id is selected. If two rows share an
            // id, only the first of them is reselected. An id that no longer appears in the list
            // is skipped.
            for (keyIndex = 0; keyIndex < selectedKeys.Count; keyIndex++)
            {
                for (itemIndex = 0; itemIndex < this.measureList.Items.Count; itemIndex++)
                {
                    if (selectedKeys[keyIndex] == this.measureList.Items[itemIndex].SubItems[1].Text)
                    {
                        this.measureList.Items[itemIndex].Selected = true;
                        break;
                    }
                }
            }
            this.measureList.SelectedIndexChanged += new EventHandler(this.OnMeasureListSelectionChanged);
            // primaryList is only regrouped while the flat view radio is enabled, which matches
            // the condition ReloadLists uses before rebuilding it.
            if (this.flatViewRadio.Enabled)
            {
                List<string> selectedPrimaryKeys = new List<string>();
                this.primaryList.SelectedIndexChanged -= new EventHandler(this.OnPrimaryListSelectionChanged);
                foreach (ListViewItem primaryItem in this.primaryList.SelectedItems)
                {
                    selectedPrimaryKeys.Add(primaryItem.SubItems[1].Text);
                    primaryItem.Selected = false;
                }
                if (this.groupCheck.Checked)
                {
                    this.AddGroups();
                }
                else
                {
                    for (groupIndex = 0; groupIndex < this.primaryList.Groups.Count; groupIndex++)
                    {
                        this.primaryList.Groups[groupIndex].Items.Clear();
                    }
                    this.primaryList.Groups.Clear();
                }
                for (keyIndex = 0; keyIndex < selectedPrimaryKeys.Count; keyIndex++)
                {
                    for (itemIndex = 0; itemIndex < this.primaryList.Items.Count; itemIndex++)
                    {
                        if (selectedPrimaryKeys[keyIndex] == this.primaryList.Items[itemIndex].SubItems[1].Text)
                        {
                            this.primaryList.Items[itemIndex].Selected = true;
                            break;
                        }
                    }
                }
                this.primaryList.SelectedIndexChanged += new EventHandler(this.OnPrimaryListSelectionChanged);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Flips the auto-size option, calls RebuildImageLists and refits the first column of both
        /// lists to its content. Only the list that matches the checked view radio is repainted.
        /// </summary>
        private void OnAutoSizeToggled(object sender, EventArgs e)
        {
            this.autoSizeCheckBox.Checked = !this.autoSizeCheckBox.Checked;
            this.RebuildImageLists();
            this.measureList.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.primaryList.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (this.groupedViewRadio.Checked)
            {
                this.measureList.Refresh();
            }
            else
            {
                this.primaryList.Refresh();
            }
        }

        private void OnRefreshKeyDown(object sender, KeyEventArgs e)
        {
            // The modifier is read from Control.ModifierKeys, the keyboard state at that moment,
            // rather than from e. Because of the mask, Ctrl+Shift+R or Ctrl+Alt+R also reload.
            if (((Control.ModifierKeys & Keys.Control) == Keys.Control) && (e.KeyCode == Keys.R))
            {
                this.Reload();
            }
        }

        /// <summary>
        /// Sets registryScope from the view radio, and bitness from the bitness radio combined with
        /// the process size. With bit32Radio checked, a 32-bit process gets 0x20 (32) and a 64-bit
        /// process gets 0xcc0. Otherwise bitness is 0x40 (64) whatever the process size.
        /// </summary>
        private void UpdateRegistryScope()
        {
            if (this.groupedViewRadio.Checked)
            {
                this.registryScope = ExtensionEntry.ScopeKind.Grouped;
            }
            else
            {
                this.registryScope = ExtensionEntry.ScopeKind.Flat;
            }
            if (this.bit32Radio.Checked)
            {
                if (IntPtr.Size == 4)
                {
                    this.bitness = 0x20;
                }
                else
                {
                    this.bitness = 0xcc0;
                }
            }
            else
            {
                this.bitness = 0x40;
            }
        }

        /// <summary>
        /// Rebuilds measureList from the registry. It clears the details panel, then empties the
        /// items and groups inside BeginUpdate and EndUpdate so the control repaints once. It then
        /// reloads the rows and regroups them if grouping is on.
        /// </summary>
        private void RefreshList()
        {
            int groupIndex;
            this.Cursor = Cursors.WaitCursor;
            this.ClearDetails(true);
            this.measureList.BeginUpdate();
            this.measureList.Items.Clear();
            for (groupIndex = 0; groupIndex < this.measureList.Groups.Count; groupIndex++)
            {
                this.measureList.Groups[groupIndex].Items.Clear();
            }
            this.measureList.Groups.Clear();
            // Sorting stays off while loading, because LoadClassesEntries and LoadWow64Entries
            // reach each new row as Items[index] right after adding it. With sorting on, a new row
            // could land at another index. Ascending order is applied once loading finishes.
            this.measureList.Sorting = SortOrder.None;
            this.LoadClassesEntries();
            this.measureList.Sorting = SortOrder.Ascending;
            if (this.groupCheck.Checked)
            {
                // Groups are rebuilt after sorting is restored, using the group number each loader
                // wrote to SubItems[2].
                this.CreateGroups();
            }
            // Column 0 holds the display names, so it is refit to the widest name just loaded.
            this.measureList.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.measureList.EndUpdate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The twin of RefreshList for the Media Foundation list.
        /// </summary>
        private void RefreshResults()
        {
            int groupIndex;
            this.Cursor = Cursors.WaitCursor;
            this.ClearDetails(true);
            this.primaryList.BeginUpdate();
            this.primaryList.Items.Clear();
            for (groupIndex = 0; groupIndex < this.primaryList.Groups.Count; groupIndex++)
            {
                this.primaryList.Groups[groupIndex].Items.Clear();
            }
            this.primaryList.Groups.Clear();
            // As in RefreshList, sorting stays off while LoadTransformEntries adds rows by its
            // running count. That count also relies on the list having been emptied just above.
            this.primaryList.Sorting = SortOrder.None;
            this.LoadTransformEntries();
            this.primaryList.Sorting = SortOrder.Ascending;
            if (this.groupCheck.Checked)
            {
                this.AddGroups();
            }
            this.primaryList.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.primaryList.EndUpdate();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reloads the visible list from the registry and reselects the selected rows by id, as
        /// OnGroupingToggled does.
        /// </summary>
        private void Reload()
        {
            ListView list = this.VisibleList;
            List<string> selectedKeys = new List<string>();
            foreach (ListViewItem item in list.SelectedItems)
            {
                selectedKeys.Add(item.SubItems[1].Text);
            }
            if (list == this.measureList)
            {
                this.RefreshList();
            }
            else
            {
                this.RefreshResults();
            }
            // Rows are matched by id after the rebuild, and each match is selected and focused. A
            // ListView has only one focused row, so the row for the last matched id ends up
            // focused. The selection handlers are not detached here, so they run for each
            // reselected row.
            foreach (string selectedKey in selectedKeys)
            {
                foreach (ListViewItem item in list.Items)
                {
                    if (item.SubItems[1].Text == selectedKey)
                    {
                        item.Selected = true;
                        item.Focused = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads both lists after a registration changed.
        /// </summary>
        private void ReloadLists()
        {
            this.RefreshList();
            if (this.flatViewRadio.Enabled)
            {
                this.RefreshResults();
            }
        }

        /// <summary>
        /// Adds the transforms of the native view, then, in a 64-bit process, those of the 32-bit
        /// view; a transform in both gets image 2. Rows are laid out as LoadClassesEntries writes
        /// them.
        /// </summary>
        private void LoadTransformEntries()
        {
            // count is the index of the next row, so primaryList must be empty on entry, as
            // RefreshResults leaves it.
            int count = 0;
            // Pass 0 always runs. Pass 1 runs only when IntPtr.Size is 8, so a 32-bit process
            // reads only the native path.
            for (int pass = 0; pass < 2 && (pass == 0 || IntPtr.Size == 8); pass++)
            {
                string path = (pass == 0) ? LocalizedStrings.SecondaryStrings.Transforms : LocalizedStrings.SecondaryStrings.TransformsWow64;
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(path);
                if (key == null)
                {
                    continue;
                }
                foreach (string subKeyName in key.GetSubKeyNames())
                {
                    // The subkey is reopened from ClassesRoot by its full combined path rather
                    // than relative to key. A subkey that cannot be opened is skipped.
                    RegistryKey subKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(path, subKeyName));
                    if (subKey == null)
                    {
                        continue;
                    }
                    // Names longer than 0x24 (36) characters keep the 36 characters after the
                    // first one. For example, a 38-character name loses its first and last
                    // characters. Shorter names are kept whole. Both forms are uppercased so that
                    // ids compare exactly.
                    string id = (subKeyName.Length > 0x24) ? subKeyName.Substring(1, 0x24).ToUpper() : subKeyName.ToUpper();
                    bool found = false;
                    // Only pass 1 looks for an existing row. Pass 0 adds every subkey, so a name
                    // repeated within pass 0 gives separate rows.
                    for (int i = 0; pass == 1 && i < this.primaryList.Items.Count; i++)
                    {
                        if (this.primaryList.Items[i].SubItems[1].Text == id)
                        {
                            this.primaryList.Items[i].ImageIndex = 2;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        string keyName = (string)subKey.GetValue("", "");
                        // These two value names are built from the same bytes that
                        // ReadComponentInfo uses in its MediaObjects lookup. The lists they
                        // produce are passed to ClassifyByTypes directly.
                        List<Guid> inputTypes = ReadMajorTypes(subKey, TextDecoder.Decode(new byte[] { 194, 0, 223, 0, 193, 0, 196, 0, 229, 0, 197, 0, 200, 0, 193, 0, 212, 0, 248, 0 }));
                        List<Guid> outputTypes = ReadMajorTypes(subKey, TextDecoder.Decode(new byte[] { 194, 0, 196, 0, 193, 0, 193, 0, 229, 0, 197, 0, 196, 0, 200, 0, 197, 0, 212, 0, 254, 0 }));
                        // Image 1 marks a native-view row in a 64-bit process. Image 0 is used for
                        // every row in a 32-bit process and for rows first seen on pass 1.
                        this.primaryList.Items.Add(keyName, (pass == 0 && IntPtr.Size == 8) ? 1 : 0);
                        this.primaryList.Items[count].SubItems.Add(id);
                        // The list sizes are passed as the counts. An entry with neither value
                        // therefore has zero counts and is grouped by its lowercased name.
                        this.primaryList.Items[count].SubItems.Add(this.ClassifyByTypes(inputTypes.Count, inputTypes, outputTypes.Count, outputTypes, keyName.ToLower()).ToString());
                        count++;
                    }
                    subKey.Close();
                }
                key.Close();
            }
        }

        /// <summary>
        /// The major types of a run of 32-byte major/subtype records; empty when the value is
        /// missing or not binary.
        /// </summary>
        private static List<Guid> ReadMajorTypes(RegistryKey key, string valueName)
        {
            List<Guid> majorTypes = new List<Guid>();
            byte[] data = key.GetValue(valueName) as byte[];
            // guidBytes is reused for each record. new Guid copies its 16 bytes into the struct,
            // so earlier results are not affected.
            byte[] guidBytes = new byte[16];
            // Only whole 32-byte records are read, and the second 16 bytes of each record are
            // skipped. For a 70-byte value, the loop reads offsets 0 and 32 and then stops,
            // because 64 + 32 exceeds 70.
            for (int offset = 0; data != null && offset + 32 <= data.Length; offset += 32)
            {
                Array.Copy(data, offset, guidBytes, 0, 16);
                majorTypes.Add(new Guid(guidBytes));
            }
            return majorTypes;
        }

        private void CreateGroups()
        {
            this.CreateGroups(this.measureList);
        }

        /// <summary>
        /// The twin of CreateGroups for the Media Foundation list.
        /// </summary>
        private void AddGroups()
        {
            this.CreateGroups(this.primaryList);
        }

        /// <summary>
        /// Adds three groups keyed 0, 1 and 2 with decoded headers, then moves each row into the
        /// group at the position given by its SubItems[2]. Those positions only line up with the
        /// keys when Groups is empty on entry. A SubItems[2] text other than 0, 1 or 2 makes
        /// Convert.ToInt32 or the indexer throw.
        /// </summary>
        private void CreateGroups(ListView list)
        {
            int groupIndex;
            int itemIndex;
            int groupNumber;
            for (groupIndex = 0; groupIndex < 3; groupIndex++)
            {
                switch (groupIndex)
                {
                    case 0:
                        list.Groups.Add(groupIndex.ToString(), TextDecoder.Decode(new byte[] { 
                            222, 0, 196, 0, 213, 0, 216, 0, 240, 0
                        }));
                        break;

                    case 1:
                        list.Groups.Add(groupIndex.ToString(), TextDecoder.Decode(new byte[] { 
                            222, 0, 216, 0, 213, 0, 212, 0, 231, 0
                        }));
                        break;

                    case 2:
                        list.Groups.Add(groupIndex.ToString(), TextDecoder.Decode(new byte[] { 
                            195, 0, 197, 0, 217, 0, 212, 0, 254, 0
                        }));
                        break;
                }
            }
            groupNumber = 0;
            for (itemIndex = 0; itemIndex < list.Items.Count; itemIndex++)
            {
                groupNumber = Convert.ToInt32(list.Items[itemIndex].SubItems[2].Text);
                list.Groups[groupNumber].Items.Add(list.Items[itemIndex]);
            }
        }

        /// <summary>
        /// Fills measureList from four registry sources in order, and then, in a 64-bit process,
        /// adds the 32-bit view through LoadWow64Entries. Rows are not checked against each other
        /// here, so an id found under two sources gives two rows. Each row is grouped by
        /// ClassifyComponent with the native lookup selected.
        /// </summary>
        private void LoadClassesEntries()
        {
            RegistryKey key = null;
            string[] subKeyNames = null;
            string id = "";
            string keyName = "";
            int index = 0;
            int itemIndex = 0;
            // Every row added by this method uses image 1 in a 64-bit process and image 0 in a
            // 32-bit one.
            int iconIndex = 0;
            if (IntPtr.Size == 8)
            {
                iconIndex = 1;
            }
            try
            {
                // index walks the sources 0 to 3. A source whose key cannot be opened is skipped.
                while (index <= 3)
                {
                    int subKeyIndex;
                    RegistryKey subKey;
                    switch (index)
                    {
                        case 0:
                            key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstances);
                            break;

                        case 1:
                            key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.AudioDecoderObjects);
                            break;

                        case 2:
                            key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.VideoDecoderObjects);
                            break;

                        case 3:
                            // Source 3 is read from CurrentUser. A 32-bit process uses the
                            // UserFilterInstancesWow64 path, and a 64-bit process uses
                            // UserFilterInstances.
                            if (IntPtr.Size == 4)
                            {
                                key = Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64);
                            }
                            else
                            {
                                key = Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstances);
                            }
                            break;
                    }
                    if (key != null)
                    {
                        subKeyNames = key.GetSubKeyNames();
                        for (subKeyIndex = 0; subKeyIndex < subKeyNames.Length; subKeyIndex++)
                        {
                            subKey = null;
                            switch (index)
                            {
                                case 0:
                                    subKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.FilterInstances, subKeyNames[subKeyIndex]));
                                    break;

                                case 1:
                                    // Names enumerated under AudioDecoderObjects and
                                    // VideoDecoderObjects are both opened beneath MediaObjects.
                                    subKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.MediaObjects, subKeyNames[subKeyIndex]));
                                    break;

                                case 2:
                                    subKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.MediaObjects, subKeyNames[subKeyIndex]));
                                    break;

                                case 3:
                                    if (IntPtr.Size == 4)
                                    {
                                        subKey = Registry.CurrentUser.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64, subKeyNames[subKeyIndex]));
                                    }
                                    else
                                    {
                                        subKey = Registry.CurrentUser.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.UserFilterInstances, subKeyNames[subKeyIndex]));
                                    }
                                    break;
                            }
                            if (subKey != null)
                            {
                                // Sources 0 and 3 take the display name from a named value, built
                                // from the same bytes in both cases. Sources 1 and 2 use the key's
                                // default value. A missing value gives an empty name.
                                switch (index)
                                {
                                    case 0:
                                        keyName = (string)subKey.GetValue(TextDecoder.Decode(new byte[] { 
                                            212, 0, 195, 0, 208, 0, 212, 0, 200, 0, 221, 0, 213, 0, 223, 0, 
                                            255, 0, 216, 0, 220, 0, 247, 0
                                        }), "");
                                        break;

                                    case 1:
                                    case 2:
                                        keyName = (string)subKey.GetValue("", "");
                                        break;

                                    case 3:
                                        keyName = (string)subKey.GetValue(TextDecoder.Decode(new byte[] { 
                                            212, 0, 195, 0, 208, 0, 212, 0, 200, 0, 221, 0, 213, 0, 223, 0, 
                                            255, 0, 216, 0, 220, 0, 247, 0
                                        }), "");
                                        break;
                                }
                                // Uses the same id rule as LoadTransformEntries: names over 36
                                // characters keep the 36 characters after the first, and the
                                // result is uppercased.
                                if (subKeyNames[subKeyIndex].Length > 0x24)
                                {
                                    id = subKeyNames[subKeyIndex].Substring(1, 0x24).ToUpper();
                                }
                                else
                                {
                                    id = subKeyNames[subKeyIndex].ToUpper();
                                }
                                // itemIndex is the index of the row just added. It starts at 0, so
                                // measureList must be empty on entry, as RefreshList ensures.
                                this.measureList.Items.Add(keyName, iconIndex);
                                this.measureList.Items[itemIndex].SubItems.Add(id);
                                this.measureList.Items[itemIndex].SubItems.Add(this.ClassifyComponent(id, keyName.ToLower(), false).ToString());
                                // Rows whose name IsAlertName accepts are drawn in red (245, 0,
                                // 0), but only while UsesAltProtocol is true.
                                if (this.UsesAltProtocol && this.IsAlertName(keyName))
                                {
                                    this.measureList.Items[itemIndex].ForeColor = Color.FromArgb(0xf5, 0, 0);
                                }
                                itemIndex++;
                                subKey.Close();
                            }
                        }
                        // key is set to null after closing, so the finally block only closes a key
                        // that an exception left open.
                        key.Close();
                        key = null;
                    }
                    index++;
                }
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
                // The 32-bit view's pass runs in finally, so it still runs when the class pass
                // throws, but only in a 64-bit process. An exception from the class pass still
                // propagates afterwards.
                if (IntPtr.Size == 8)
                {
                    this.LoadWow64Entries();
                }
            }
        }

        /// <summary>
        /// Adds the 32-bit view of the same four sources to measureList. Here source 3 always uses
        /// the Wow64 user path. New rows get image 0 and a group computed with isWow64 true. The
        /// duplicate search also covers rows added earlier in this pass, so an id met twice in the
        /// 32-bit view gives a single row, which ends up with image 2.
        /// </summary>
        private void LoadWow64Entries()
        {
            RegistryKey key = null;
            string[] subKeyNames = null;
            string id = "";
            string keyName = "";
            int index = 0;
            // New 32-bit view rows are appended after the existing rows, so count starts at the
            // current item total and tracks the index of each added row.
            int count = this.measureList.Items.Count;
            try
            {
                while (index <= 3)
                {
                    int subKeyIndex;
                    RegistryKey subKey;
                    bool found;
                    switch (index)
                    {
                        case 0:
                            key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstancesWow64);
                            break;

                        case 1:
                            key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.AudioDecoderObjectsWow64);
                            break;

                        case 2:
                            key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.VideoDecoderObjectsWow64);
                            break;

                        case 3:
                            key = Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64);
                            break;
                    }
                    if (key != null)
                    {
                        subKeyNames = key.GetSubKeyNames();
                        for (subKeyIndex = 0; subKeyIndex < subKeyNames.Length; subKeyIndex++)
                        {
                            subKey = null;
                            switch (index)
                            {
                                case 0:
                                    subKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.FilterInstancesWow64, subKeyNames[subKeyIndex]));
                                    break;

                                case 1:
                                    subKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.MediaObjectsWow64, subKeyNames[subKeyIndex]));
                                    break;

                                case 2:
                                    subKey = Registry.ClassesRoot.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.MediaObjectsWow64, subKeyNames[subKeyIndex]));
                                    break;

                                case 3:
                                    subKey = Registry.CurrentUser.OpenSubKey(Path.Combine(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64, subKeyNames[subKeyIndex]));
                                    break;
                            }
                            if (subKey != null)
                            {
                                // As in LoadClassesEntries, sources 0 and 3 read a named value for
                                // the display name, and sources 1 and 2 read the default value.
                                switch (index)
                                {
                                    case 0:
                                        keyName = (string)subKey.GetValue(TextDecoder.Decode(new byte[] { 
                                            212, 0, 195, 0, 208, 0, 212, 0, 200, 0, 221, 0, 213, 0, 223, 0, 
                                            255, 0, 216, 0, 220, 0, 247, 0
                                        }), "");
                                        break;

                                    case 1:
                                    case 2:
                                        keyName = (string)subKey.GetValue("", "");
                                        break;

                                    case 3:
                                        keyName = (string)subKey.GetValue(TextDecoder.Decode(new byte[] { 
                                            212, 0, 195, 0, 208, 0, 212, 0, 200, 0, 221, 0, 213, 0, 223, 0, 
                                            255, 0, 216, 0, 220, 0, 247, 0
                                        }), "");
                                        break;
                                }
                                found = false;
                                if (subKeyNames[subKeyIndex].Length > 0x24)
                                {
                                    id = subKeyNames[subKeyIndex].Substring(1, 0x24).ToUpper();
                                }
                                else
                                {
                                    id = subKeyNames[subKeyIndex].ToUpper();
                                }
                                // A 32-bit view entry whose id matches a row already in the list
                                // only switches that row to image 2; no second row is added. This
                                // is a linear search for each entry.
                                for (int i = 0; i < this.measureList.Items.Count; i++)
                                {
                                    if (this.measureList.Items[i].SubItems[1].Text == id)
                                    {
                                        this.measureList.Items[i].ImageIndex = 2;
                                        found = true;
                                        break;
                                    }
                                }
                                if (!found)
                                {
                                    // A new row is reached at index count. That index stays in
                                    // step with the row only because sorting is off during
                                    // loading.
                                    this.measureList.Items.Add(keyName, 0);
                                    this.measureList.Items[count].SubItems.Add(id);
                                    this.measureList.Items[count].SubItems.Add(this.ClassifyComponent(id, keyName.ToLower(), true).ToString());
                                    if (this.UsesAltProtocol && this.IsAlertName(keyName))
                                    {
                                        this.measureList.Items[count].ForeColor = Color.FromArgb(0xf5, 0, 0);
                                    }
                                    count++;
                                }
                                subKey.Close();
                            }
                        }
                        key.Close();
                        key = null;
                    }
                    index++;
                }
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Returns the group index 0, 1 or 2 that CreateGroups uses as a position in Groups. The
        /// result is 1 when every non-empty list holds MediaTypeVideo but not MediaTypeAudio. It is
        /// 0 when every non-empty list holds MediaTypeAudio but not MediaTypeVideo. Otherwise the
        /// name decides.
        /// </summary>
        private int ClassifyComponent(string id, string name, bool isWow64)
        {
            int primaryCount;
            List<Guid> primaryGuids;
            int secondaryCount;
            List<Guid> secondaryGuids;
            ComponentFlags flags;
            // ReadComponentInfo sets non-null lists before reading anything and swallows its own
            // errors, so ClassifyByTypes can always call Count on the results. A component with
            // nothing readable gets zero counts and is grouped by name.
            this.ReadComponentInfo(id, isWow64, out primaryCount, out primaryGuids, out secondaryCount, out secondaryGuids, out flags);
            return this.ClassifyByTypes(primaryCount, primaryGuids, secondaryCount, secondaryGuids, name);
        }

        /// <summary>
        /// The rule of ClassifyComponent for lists of major types already read; transforms are
        /// sorted by it too.
        /// </summary>
        private int ClassifyByTypes(int primaryCount, List<Guid> primaryGuids, int secondaryCount, List<Guid> secondaryGuids, string name)
        {
            int group = 0;
            bool matches = true;
            // An empty list is ignored by the checks below, and the other list decides alone. For
            // example, primary [video] with secondary [] stays a match and gives group 1. Primary
            // [video, audio] fails both the video test and the audio test and is grouped by name.
            if (((primaryCount == 0) && (secondaryCount == 0)) || ((primaryGuids.Count == 0) && (secondaryGuids.Count == 0)))
            {
                matches = false;
            }
            else
            {
                if (primaryGuids.Count > 0)
                {
                    if (primaryGuids.Contains(ConstantGuidsA.MediaTypeVideo))
                    {
                        if (primaryGuids.Contains(ConstantGuidsA.MediaTypeAudio))
                        {
                            matches = false;
                        }
                    }
                    else
                    {
                        matches = false;
                    }
                }
                if (secondaryGuids.Count > 0)
                {
                    if (secondaryGuids.Contains(ConstantGuidsA.MediaTypeVideo))
                    {
                        if (secondaryGuids.Contains(ConstantGuidsA.MediaTypeAudio))
                        {
                            matches = false;
                        }
                    }
                    else
                    {
                        matches = false;
                    }
                }
            }
            if (matches)
            {
                group = 1;
            }
            // When the video test fails, matches is reset and the same test is run with audio and
            // video swapped.
            if (!matches)
            {
                matches = true;
                // Zero counts on both sides, or empty lists on both sides, send the entry straight
                // to the name test. Primary [audio] with secondary [video] also ends there,
                // because each list fails one of the two tests.
                if (((primaryCount == 0) && (secondaryCount == 0)) || ((primaryGuids.Count == 0) && (secondaryGuids.Count == 0)))
                {
                    matches = false;
                }
                else
                {
                    if (primaryGuids.Count > 0)
                    {
                        if (primaryGuids.Contains(ConstantGuidsA.MediaTypeAudio))
                        {
                            if (primaryGuids.Contains(ConstantGuidsA.MediaTypeVideo))
                            {
                                matches = false;
                            }
                        }
                        else
                        {
                            matches = false;
                        }
                    }
                    if (secondaryGuids.Count > 0)
                    {
                        if (secondaryGuids.Contains(ConstantGuidsA.MediaTypeAudio))
                        {
                            if (secondaryGuids.Contains(ConstantGuidsA.MediaTypeVideo))
                            {
                                matches = false;
                            }
                        }
                        else
                        {
                            matches = false;
                        }
                    }
                }
                if (matches)
                {
                    group = 0;
                }
                else if (name.Contains(TextDecoder.Decode(new byte[] { 
                    195, 0, 216, 0, 213, 0, 212, 0, 210, 0, 145, 0, 213, 0, 212, 0, 
                    222, 0, 222, 0, 213, 0, 212, 0, 199, 0
                })))
                {
                    group = 1;
                }
                else if (name.Contains(TextDecoder.Decode(new byte[] { 
                    195, 0, 196, 0, 213, 0, 216, 0, 210, 0, 145, 0, 213, 0, 212, 0, 
                    222, 0, 222, 0, 213, 0, 212, 0, 208, 0
                })))
                {
                    group = 0;
                }
                else
                {
                    group = 2;
                }
            }
            return group;
        }

        /// <summary>
        /// Fills two lists of major-type GUIDs, and their entry counts, for one id. It first looks
        /// for a filter-instance key (native, Wow64 or the user path) holding one packed binary
        /// value, and otherwise looks under MediaObjects for two plainer binary values. The outputs
        /// are set to zero, empty lists and ComponentFlags.Default before anything is read. Any
        /// exception is swallowed, so callers always get non-null lists holding whatever was read
        /// before the failure.
        /// </summary>
        private void ReadComponentInfo(string id, bool isWow64, out int primaryCount, out List<Guid> primaryGuids, out int secondaryCount, out List<Guid> secondaryGuids, out ComponentFlags flags)
        {
            RegistryKey key = null;
            byte[] buffer = null;
            int offset = 0;
            object value = null;
            bool isPrimary = false;
            primaryCount = 0;
            primaryGuids = new List<Guid>();
            secondaryCount = 0;
            secondaryGuids = new List<Guid>();
            flags = ComponentFlags.Default;
            try
            {
                Guid guid;
                int guidOffset;
                int entryCount;
                int guidCount;
                int entry;
                int exPart;
                int scan;
                int guidScan;
                int guidIndex;
                int part;
                int plainPart;
                if (id.Length == 0x24)
                {
                    // A 36-character id is wrapped with one decoded character on each side before
                    // it is used in key paths. The fallback below strips it again with
                    // Substring(1, 36). That call needs at least 37 characters, so a shorter id
                    // throws there into the catch.
                    id = TextDecoder.Decode(new byte[] { 202, 0 }) + id + TextDecoder.Decode(new byte[] { 204, 0 });
                }
                guidOffset = 0;
                entryCount = 0;
                guidCount = 0;
                if (isWow64)
                {
                    // The id is appended directly to the base path; no separator is added here.
                    key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstancesWow64 + id, false);
                }
                else
                {
                    key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstances + id, false);
                }
                // The first CurrentUser path is the fallback for a 32-bit process or for the
                // 32-bit view. A 64-bit process looking up a class uses the second path.
                if ((key == null) && ((IntPtr.Size != 8) || isWow64))
                {
                    key = Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64 + id, false);
                }
                else if (key == null)
                {
                    key = Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstances + id, false);
                }
                if (key != null)
                {
                    // If the value is missing, the cast yields null, and the first BitConverter
                    // call throws into the catch, leaving the outputs at their defaults.
                    buffer = (byte[])key.GetValue(TextDecoder.Decode(new byte[] { 
                        208, 0, 216, 0, 208, 0, 197, 0, 195, 0, 212, 0, 245, 0, 221, 0, 
                        197, 0, 247, 0
                    }));
                    offset += 8;
                    // The number of entries is the 32-bit integer BitConverter reads at byte 8.
                    entryCount = BitConverter.ToInt32(buffer, offset);
                    if (entryCount > 0)
                    {
                        for (entry = 0; entry < entryCount; entry++)
                        {
                            // Each entry is located by scanning forward from offset for the
                            // three-byte marker 0x70 0x69 0x33, and offset is moved to the byte
                            // just after it. If no marker is found, offset stays where it was.
                            for (scan = offset; scan < buffer.Length; scan++)
                            {
                                if (((buffer[scan] == 0x70) && (buffer[scan + 1] == 0x69)) && (buffer[scan + 2] == 0x33))
                                {
                                    offset = scan + 3;
                                    break;
                                }
                            }
                            // The 32-bit value right after the marker holds the flags. Entries
                            // with ComponentFlags.Secondary set count as secondary and all others
                            // as primary. flags keeps the last entry's value.
                            flags = (ComponentFlags)BitConverter.ToInt32(buffer, offset);
                            if ((flags & ComponentFlags.Secondary) == ComponentFlags.Secondary)
                            {
                                isPrimary = false;
                                secondaryCount++;
                            }
                            else
                            {
                                isPrimary = true;
                                primaryCount++;
                            }
                            // The number of type records is read 8 bytes past the flags.
                            offset += 8;
                            guidCount = BitConverter.ToInt32(buffer, offset);
                            if (guidCount > 0)
                            {
                                // The type records are located relative to a second marker, 0x74
                                // 0x79 0x33. offset is placed one byte before that marker, so the
                                // fixed steps below land on the record fields.
                                for (guidScan = offset; guidScan < buffer.Length; guidScan++)
                                {
                                    if (((buffer[guidScan] == 0x74) && (buffer[guidScan + 1] == 0x79)) && (buffer[guidScan + 2] == 0x33))
                                    {
                                        offset = guidScan - 1;
                                        break;
                                    }
                                }
                                // Each type record holds two 32-bit offsets into buffer, read 8
                                // bytes and then 4 more bytes further on. A GUID is built from the
                                // 16 bytes each offset points at, and only the first is kept. For
                                // example, with the marker at byte 100, offset starts at 99, the
                                // first offset is read at 107 and the second at 111. Adding 4
                                // gives 115, so the next record's first offset is read at 123, 16
                                // bytes later.
                                for (guidIndex = 0; guidIndex < guidCount; guidIndex++)
                                {
                                    for (part = 0; part < 2; part++)
                                    {
                                        if (part == 0)
                                        {
                                            offset += 8;
                                        }
                                        else
                                        {
                                            offset += 4;
                                        }
                                        guidOffset = BitConverter.ToInt32(buffer, offset);
                                        guid = new Guid(BitConverter.ToInt32(buffer, guidOffset), BitConverter.ToInt16(buffer, guidOffset + 4), BitConverter.ToInt16(buffer, guidOffset + 6), buffer[guidOffset + 8], buffer[guidOffset + 9], buffer[guidOffset + 10], buffer[guidOffset + 11], buffer[guidOffset + 12], buffer[guidOffset + 13], buffer[guidOffset + 14], buffer[guidOffset + 15]);
                                        if (part != 0)
                                        {
                                            continue;
                                        }
                                        if (isPrimary)
                                        {
                                            primaryGuids.Add(guid);
                                            continue;
                                        }
                                        secondaryGuids.Add(guid);
                                    }
                                    offset += 4;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No filter-instance key was found. The wrapper characters are stripped, and
                    // the id is looked up under MediaObjects or its Wow64 form.
                    id = id.Substring(1, 0x24);
                    if (isWow64)
                    {
                        key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjectsWow64 + id, false);
                    }
                    else
                    {
                        key = Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjects + id, false);
                    }
                    if (key != null)
                    {
                        value = key.GetValue(TextDecoder.Decode(new byte[] { 
                            194, 0, 223, 0, 193, 0, 196, 0, 229, 0, 197, 0, 200, 0, 193, 0, 
                            212, 0, 248, 0
                        }));
                        if (value != null)
                        {
                            // Here each value counts as one entry whatever its length.
                            // primaryCount is 1 whenever the value exists, even if it holds no
                            // records.
                            primaryCount = 1;
                            buffer = (byte[])value;
                            // The value is read as 32-byte records of two GUIDs, and the first
                            // GUID of each is kept. offset is still 0 here because the filter
                            // branch did not run. For a 64-byte value, the GUIDs at 0 and 32 are
                            // kept and those at 16 and 48 are skipped.
                            while (offset < buffer.Length)
                            {
                                for (plainPart = 0; plainPart < 2; plainPart++)
                                {
                                    guid = new Guid(BitConverter.ToInt32(buffer, offset), BitConverter.ToInt16(buffer, offset + 4), BitConverter.ToInt16(buffer, offset + 6), buffer[offset + 8], buffer[offset + 9], buffer[offset + 10], buffer[offset + 11], buffer[offset + 12], buffer[offset + 13], buffer[offset + 14], buffer[offset + 15]);
                                    if (plainPart == 0)
                                    {
                                        primaryGuids.Add(guid);
                                    }
                                    offset += 0x10;
                                }
                            }
                        }
                        value = key.GetValue(TextDecoder.Decode(new byte[] { 
                            194, 0, 196, 0, 193, 0, 193, 0, 229, 0, 197, 0, 196, 0, 200, 0, 
                            197, 0, 212, 0, 254, 0
                        }));
                        if (value != null)
                        {
                            secondaryCount = 1;
                            buffer = (byte[])value;
                            // offset is reset because the previous loop left it at the end of the
                            // first value.
                            offset = 0;
                            while (offset < buffer.Length)
                            {
                                for (exPart = 0; exPart < 2; exPart++)
                                {
                                    guid = new Guid(BitConverter.ToInt32(buffer, offset), BitConverter.ToInt16(buffer, offset + 4), BitConverter.ToInt16(buffer, offset + 6), buffer[offset + 8], buffer[offset + 9], buffer[offset + 10], buffer[offset + 11], buffer[offset + 12], buffer[offset + 13], buffer[offset + 14], buffer[offset + 15]);
                                    if (exPart == 0)
                                    {
                                        secondaryGuids.Add(guid);
                                    }
                                    offset += 0x10;
                                }
                            }
                        }
                        key.Close();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }
    }
}
