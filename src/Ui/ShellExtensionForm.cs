/*
 * Builds a dialog that lists, for each media subtype named in a set of registry keys, the
 * preferred handler recorded for it. Two stacked lists hold the data: in a 64-bit process the
 * first list is filled from the Wow64 keys and the second from the plain keys, and in a 32-bit
 * process only the first list is filled, from the plain keys. On load, LoadPreferredHandlers reads
 * the preferred-filter and then the preferred-transform values from HKEY_LOCAL_MACHINE. The name
 * and category helpers resolve each handler CLSID under HKEY_CLASSES_ROOT, and the two sets are
 * merged into rows keyed by the text GetSubtypeName returns. Rows are then sorted and placed into
 * three groups by category, and two toggle buttons switch which list is visible. Scaling is done
 * by hand: the constructor calls ApplyDpiScale, which reads and writes the shared
 * AppSettings.CurrentDpi.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Layout;
using Guids;

namespace App.Ui
{
    /// <summary>
    /// The form has two lists that fill the same area above a bottom panel, and that panel carries
    /// two toggle buttons and an OK button. The fields ending in 32 and 64 mirror each other one
    /// for one, and every method that touches one list repeats the same steps for the other.
    /// </summary>
    public class ShellExtensionForm : Form
    {
        private const int WmDpiChanged = 736;
        /// <summary>
        /// Designer container for non-visual components. It stays null unless something assigns it,
        /// and Dispose tests it for null before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// listView32 and listView64 occupy the same docked Fill area. After FormLoad only one of
        /// them is visible, and RadioButtonClick swaps them.
        /// </summary>
        private ListView listView32;
        private ColumnHeader columnMediaType32;
        private ColumnHeader columnDirectShow32;
        private ColumnHeader columnMediaFoundation32;
        private Panel panelBottom;
        private Button buttonOk;
        private ListView listView64;
        private ColumnHeader columnMediaType64;
        private ColumnHeader columnDirectShow64;
        private ColumnHeader columnMediaFoundation64;
        /// <summary>
        /// Both toggles have AutoCheck turned off, so their Checked state changes only where
        /// FormLoad and RadioButtonClick set it. Each of those places checks one toggle and leaves
        /// the other unchecked.
        /// </summary>
        private RadioButton radioButton64;
        private RadioButton radioButton32;

        /// <summary>
        /// Releases the component container only on an explicit dispose, when disposing is true,
        /// and not from a finalizer. It then lets Form release its window handle and child controls
        /// through the base call, which must run in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. The bottom panel gets the two toggles at the left, anchored
        /// bottom-left, and the OK button anchored bottom-right. The two lists are configured
        /// alike: details view, three non-clickable columns, single full-row selection, and
        /// selection shown without focus. Both lists dock Fill at the same place. panelBottom is
        /// added to Controls last, so docking reserves its 40-pixel strip first and the lists share
        /// the remaining 664 by 422 area. AutoScaleMode is None because ApplyDpiScale does the
        /// scaling. Layout stays suspended for the whole build.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new Panel();
            this.radioButton64 = new RadioButton();
            this.radioButton32 = new RadioButton();
            this.buttonOk = new Button();
            this.listView32 = new ListView();
            this.columnMediaType32 = new ColumnHeader();
            this.columnDirectShow32 = new ColumnHeader();
            this.columnMediaFoundation32 = new ColumnHeader();
            this.listView64 = new ListView();
            this.columnMediaType64 = new ColumnHeader();
            this.columnDirectShow64 = new ColumnHeader();
            this.columnMediaFoundation64 = new ColumnHeader();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            this.panelBottom.Controls.Add(this.radioButton64);
            this.panelBottom.Controls.Add(this.radioButton32);
            this.panelBottom.Controls.Add(this.buttonOk);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 422);
            this.panelBottom.Margin = new Padding(3, 4, 3, 4);
            this.panelBottom.Name = TextDecoder.Decode(new byte[] {
            221,
            0,
            196,
            0,
            223,
            0,
            197,
            0,
            225,
            0,
            223,
            0,
            222,
            0,
            208,
            0,
            197,
            0,
            212,
            0,
            211,
            0});
            this.panelBottom.Size = new Size(664, 40);
            this.panelBottom.TabIndex = 2;
            this.radioButton64.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.radioButton64.Appearance = Appearance.Button;
            this.radioButton64.AutoCheck = false;
            this.radioButton64.Location = new Point(114, 8);
            this.radioButton64.Margin = new Padding(1, 4, 3, 4);
            this.radioButton64.Name = TextDecoder.Decode(new byte[] {
            223,
            0,
            200,
            0,
            197,
            0,
            212,
            0,
            196,
            0,
            133,
            0,
            222,
            0,
            208,
            0,
            213,
            0,
            216,
            0,
            227,
            0,
            243,
            0,
            135,
            0,
            197,
            0,
            193,
            0,
            222,
            0,
            197,
            0});
            this.radioButton64.Size = new Size(100, 25);
            this.radioButton64.TabIndex = 1;
            this.radioButton64.TabStop = true;
            this.radioButton64.Text = TextDecoder.Decode(new byte[] {
            197,
            0,
            133,
            0,
            211,
            0,
            216,
            0,
            135,
            0});
            this.radioButton64.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButton64.UseVisualStyleBackColor = true;
            this.radioButton64.Click += new EventHandler(this.RadioButtonClick);
            this.radioButton32.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.radioButton32.Appearance = Appearance.Button;
            this.radioButton32.AutoCheck = false;
            this.radioButton32.Location = new Point(12, 8);
            this.radioButton32.Margin = new Padding(3, 4, 1, 4);
            this.radioButton32.Name = TextDecoder.Decode(new byte[] {
            223,
            0,
            200,
            0,
            197,
            0,
            212,
            0,
            196,
            0,
            131,
            0,
            222,
            0,
            208,
            0,
            213,
            0,
            216,
            0,
            227,
            0,
            243,
            0,
            130,
            0,
            197,
            0,
            193,
            0,
            222,
            0,
            197,
            0});
            this.radioButton32.Size = new Size(100, 25);
            this.radioButton32.TabIndex = 0;
            this.radioButton32.TabStop = true;
            this.radioButton32.Text = TextDecoder.Decode(new byte[] {
            197,
            0,
            131,
            0,
            211,
            0,
            216,
            0,
            130,
            0});
            this.radioButton32.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButton32.UseVisualStyleBackColor = true;
            this.radioButton32.Click += new EventHandler(this.RadioButtonClick);
            this.buttonOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOk.Location = new Point(552, 8);
            this.buttonOk.Margin = new Padding(3, 4, 3, 4);
            this.buttonOk.Name = TextDecoder.Decode(new byte[] {
            223,
            0,
            218,
            0,
            197,
            0,
            197,
            0,
            196,
            0,
            243,
            0,
            222,
            0,
            222,
            0});
            this.buttonOk.Size = new Size(100, 25);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = TextDecoder.Decode(new byte[] {
            250,
            0,
            254,
            0});
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.ButtonOkClick);
            this.listView32.Columns.AddRange(new ColumnHeader[] {
            this.columnMediaType32,
            this.columnDirectShow32,
            this.columnMediaFoundation32});
            this.listView32.Dock = DockStyle.Fill;
            this.listView32.FullRowSelect = true;
            this.listView32.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView32.HideSelection = false;
            this.listView32.Location = new Point(0, 0);
            this.listView32.Margin = new Padding(3, 4, 3, 4);
            this.listView32.MultiSelect = false;
            this.listView32.Name = TextDecoder.Decode(new byte[] {
            198,
            0,
            200,
            0,
            216,
            0,
            212,
            0,
            197,
            0,
            131,
            0,
            216,
            0,
            253,
            0,
            194,
            0,
            130,
            0,
            231,
            0,
            193,
            0,
            212,
            0,
            197,
            0});
            this.listView32.Size = new Size(664, 422);
            this.listView32.TabIndex = 1;
            this.listView32.UseCompatibleStateImageBehavior = false;
            this.listView32.View = View.Details;
            this.columnMediaType32.Text = TextDecoder.Decode(new byte[] {
            212,
            0,
            212,
            0,
            200,
            0,
            216,
            0,
            211,
            0,
            145,
            0,
            226,
            0,
            196,
            0,
            208,
            0,
            197,
            0,
            213,
            0,
            193,
            0,
            252,
            0});
            this.columnMediaType32.Width = 132;
            this.columnDirectShow32.Text = TextDecoder.Decode(new byte[] {
            195,
            0,
            216,
            0,
            197,
            0,
            212,
            0,
            216,
            0,
            197,
            0,
            145,
            0,
            217,
            0,
            222,
            0,
            198,
            0,
            226,
            0,
            247,
            0,
            210,
            0,
            221,
            0,
            195,
            0,
            212,
            0,
            245,
            0});
            this.columnDirectShow32.Width = 139;
            this.columnMediaFoundation32.Text = TextDecoder.Decode(new byte[] {
            220,
            0,
            212,
            0,
            222,
            0,
            216,
            0,
            194,
            0,
            145,
            0,
            208,
            0,
            222,
            0,
            229,
            0,
            223,
            0,
            223,
            0,
            208,
            0,
            216,
            0,
            197,
            0,
            222,
            0,
            213,
            0,
            145,
            0,
            196,
            0,
            195,
            0,
            247,
            0,
            223,
            0,
            208,
            0,
            215,
            0,
            213,
            0,
            195,
            0,
            252,
            0});
            this.columnMediaFoundation32.Width = 172;
            this.listView64.Columns.AddRange(new ColumnHeader[] {
            this.columnMediaType64,
            this.columnDirectShow64,
            this.columnMediaFoundation64});
            this.listView64.Dock = DockStyle.Fill;
            this.listView64.FullRowSelect = true;
            this.listView64.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView64.HideSelection = false;
            this.listView64.Location = new Point(0, 0);
            this.listView64.Margin = new Padding(3, 4, 3, 4);
            this.listView64.MultiSelect = false;
            this.listView64.Name = TextDecoder.Decode(new byte[] {
            198,
            0,
            200,
            0,
            216,
            0,
            212,
            0,
            197,
            0,
            133,
            0,
            216,
            0,
            253,
            0,
            194,
            0,
            135,
            0,
            231,
            0,
            193,
            0,
            212,
            0,
            197,
            0});
            this.listView64.Size = new Size(664, 422);
            this.listView64.TabIndex = 0;
            this.listView64.UseCompatibleStateImageBehavior = false;
            this.listView64.View = View.Details;
            this.columnMediaType64.Text = TextDecoder.Decode(new byte[] {
            212,
            0,
            212,
            0,
            200,
            0,
            216,
            0,
            211,
            0,
            145,
            0,
            226,
            0,
            196,
            0,
            208,
            0,
            197,
            0,
            213,
            0,
            193,
            0,
            252,
            0});
            this.columnMediaType64.Width = 130;
            this.columnDirectShow64.Text = TextDecoder.Decode(new byte[] {
            195,
            0,
            216,
            0,
            197,
            0,
            212,
            0,
            216,
            0,
            197,
            0,
            145,
            0,
            217,
            0,
            222,
            0,
            198,
            0,
            226,
            0,
            247,
            0,
            210,
            0,
            221,
            0,
            195,
            0,
            212,
            0,
            245,
            0});
            this.columnDirectShow64.Width = 120;
            this.columnMediaFoundation64.Text = TextDecoder.Decode(new byte[] {
            220,
            0,
            212,
            0,
            222,
            0,
            216,
            0,
            194,
            0,
            145,
            0,
            208,
            0,
            222,
            0,
            229,
            0,
            223,
            0,
            223,
            0,
            208,
            0,
            216,
            0,
            197,
            0,
            222,
            0,
            213,
            0,
            145,
            0,
            196,
            0,
            195,
            0,
            247,
            0,
            223,
            0,
            208,
            0,
            215,
            0,
            213,
            0,
            195,
            0,
            252,
            0});
            this.columnMediaFoundation64.Width = 159;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(664, 462);
            this.Controls.Add(this.listView32);
            this.Controls.Add(this.listView64);
            this.Controls.Add(this.panelBottom);
            this.Font = new Font(TextDecoder.Decode(new byte[] {
            248,
            0,
            212,
            0,
            145,
            0,
            195,
            0,
            200,
            0,
            222,
            0,
            216,
            0,
            228,
            0,
            252,
            0}), 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.Margin = new Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.Name = TextDecoder.Decode(new byte[] {
            220,
            0,
            195,
            0,
            222,
            0,
            247,
            0,
            215,
            0,
            212,
            0,
            195,
            0,
            193,
            0});
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = TextDecoder.Decode(new byte[] {
            229,
            0,
            195,
            0,
            252,
            0,
            215,
            0,
            247,
            0,
            195,
            0,
            245,
            0,
            212,
            0,
            213,
            0,
            145,
            0,
            195,
            0,
            226,
            0,
            212,
            0,
            158,
            0,
            212,
            0,
            247,
            0,
            225,
            0});
            this.Load += new EventHandler(this.FormLoad);
            this.Shown += new EventHandler(this.FormShown);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The steps must run in this order. InitializeComponent has to create the controls before
        /// ApplyDpiScale can scale them, and CurrentDpi has to be reset before that call.
        /// </summary>
        public ShellExtensionForm()
        {
            this.InitializeComponent();
            // Zeroing CurrentDpi makes ApplyDpiScale treat DesignDpi as the current value on this first call.
            // It also makes that call skip the font rescale branch.
            AppSettings.CurrentDpi = 0;
            // On this first call the scale factor is SystemDpi divided by DesignDpi. For example,
            // a DesignDpi of 96 and a SystemDpi of 120 give 1.25. The int cast drops any
            // fractional part of SystemDpi before it becomes the target value.
            this.ApplyDpiScale((int)AppSettings.SystemDpi);
        }

        /// <summary>
        /// Scales the form from the last applied value to dpi, then records dpi in CurrentDpi so a later
        /// call scales relative to it. For example, going from 96 to 144 scales every control by
        /// 1.5.
        /// </summary>
        private void ApplyDpiScale(int dpi)
        {
            float currentDpi = 0f;
            // A zero CurrentDpi means nothing has been applied to this form yet, so the base value DesignDpi is
            // the starting point.
            if (AppSettings.CurrentDpi == 0f)
            {
                currentDpi = AppSettings.DesignDpi;
            }
            else
            {
                // Otherwise scaling is relative to the value stored by the previous call, so
                // repeated calls compose. For example, 96 to 120 and then 120 to 144 apply 1.25
                // and then 1.2, a total of 1.5, the same as one step from 96 to 144.
                currentDpi = AppSettings.CurrentDpi;
            }
            float newDpi = dpi;
            // When the target equals the current value, nothing is scaled but the value is still
            // recorded, so the next call starts from it. On the constructor's first call this
            // stores SystemDpi if it already equals DesignDpi.
            if (newDpi == currentDpi)
            {
                AppSettings.CurrentDpi = newDpi;
                return;
            }
            // Layout is suspended so the children moved by Scale are laid out once, at the
            // ResumeLayout call at the end, rather than after each change.
            this.SuspendLayout();
            float factor = newDpi / currentDpi;
            // Control.Scale multiplies the location and size of the form and every child by the
            // factor. For example, at 1.25 the 664-pixel client width becomes 830, and the
            // 40-pixel bottom panel becomes 50.
            this.Scale(new SizeF(factor, factor));
            // Control.Scale does not touch the font, so the font is recomputed here. This happens
            // only after a first scale has set CurrentDpi.
            if (AppSettings.CurrentDpi != 0f)
            {
                // baseSize times ratio reduces to Font.Size * newDpi / CurrentDpi. For example, 9 pt with
                // CurrentDpi 96 and newDpi 144 gives 13.5 pt.
                float baseSize = this.Font.Size * (AppSettings.SystemDpi / AppSettings.CurrentDpi);
                float ratio = newDpi / AppSettings.SystemDpi;
                // Only the size changes; the current family and style are kept. Because Form.Font
                // is ambient, children that do not set their own font follow this new size.
                this.Font = new Font(this.Font.FontFamily, baseSize * ratio, this.Font.Style);
            }
            // Must stay after the font step, which still needs the old CurrentDpi.
            AppSettings.CurrentDpi = newDpi;
            this.ResumeLayout();
        }

        /// <summary>
        /// Runs before the form is first shown. It sets the row height, fills both lists, chooses
        /// the active list and toggle from the process bitness, and then localizes the title. The
        /// second list is disabled before loading so that, in a 32-bit process, it is already
        /// inactive while the first list fills.
        /// </summary>
        private void FormLoad(object sender, EventArgs e)
        {
            // An ImageList whose images are 1 by 16 pixels makes each row at least 16 pixels tall
            // while adding only one pixel of width before the text. Each list gets its own
            // ImageList instance.
            this.listView32.SmallImageList = new ImageList();
            this.listView32.SmallImageList.ImageSize = new Size(1, 16);
            this.listView64.SmallImageList = new ImageList();
            this.listView64.SmallImageList.ImageSize = new Size(1, 16);
            // Focus called before the form is visible can fail because the control cannot yet take
            // focus. FormShown repeats the call once the form is on screen.
            this.buttonOk.Focus();
            // IntPtr.Size is 4 in a 32-bit process. LoadPreferredHandlers fills the second list
            // only when IntPtr.Size is 8, so here it stays empty and is disabled.
            if (IntPtr.Size == 4)
            {
                this.listView64.Enabled = false;
            }
            this.LoadPreferredHandlers();
            // Exactly one list is left visible and its toggle checked. In a 32-bit process the
            // 64-bit toggle is also disabled, so RadioButtonClick can never switch to the empty
            // list. In a 64-bit process both toggles stay enabled and both lists hold data.
            if (IntPtr.Size == 4)
            {
                this.radioButton32.Checked = true;
                this.listView64.Visible = false;
                this.radioButton64.Enabled = false;
            }
            else
            {
                this.radioButton64.Checked = true;
                this.listView32.Visible = false;
            }
            // Only the Japanese UI language replaces the title. Any other language keeps the text
            // set in InitializeComponent.
            if (AppSettings.Language == UiLanguage.Japanese)
            {
                this.Text = TextDecoder.Decode(new byte[] {
                229,
                0,
                249,
                81,
                252,
                0,
                245,
                0,
                247,
                0,
                226,
                0,
                158,
                0,
                145,
                0,
                247,
                0,
                155,
                81});
            }
        }

        private void FormShown(object sender, EventArgs e)
        {
            // Repeats the focus request from FormLoad now that the form is visible, so the OK
            // button holds the initial focus.
            this.buttonOk.Focus();
        }

        /// <summary>
        /// Closes the form without setting DialogResult. A caller that used ShowDialog therefore
        /// gets DialogResult.Cancel, the value WinForms assigns when a modal form is closed this
        /// way.
        /// </summary>
        private void ButtonOkClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both toggles share this handler, and sender identifies which one was clicked; any sender
        /// other than radioButton32 is treated as the 64-bit toggle. Because AutoCheck is off,
        /// clicking the toggle that is already checked changes nothing. Otherwise the clicked
        /// toggle is checked, the other is unchecked, and visibility swaps between the two stacked
        /// lists.
        /// </summary>
        private void RadioButtonClick(object sender, EventArgs e)
        {
            if (sender == this.radioButton32)
            {
                if (false == this.radioButton32.Checked)
                {
                    this.radioButton32.Checked = true;
                    this.radioButton64.Checked = false;
                    this.listView32.Visible = true;
                    this.listView64.Visible = false;
                }
            }
            else
            {
                if (false == this.radioButton64.Checked)
                {
                    this.radioButton64.Checked = true;
                    this.radioButton32.Checked = false;
                    this.listView64.Visible = true;
                    this.listView32.Visible = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds both lists from the registry in four passes: filters into the first list,
        /// filters into the second list (64-bit only), transforms into the first list, and
        /// transforms into the second list (64-bit only). Each row holds seven values: subtype
        /// text, filter name, transform name, category, registry value name, filter CLSID and
        /// transform CLSID, with a placeholder where its pass has nothing. Only the first three
        /// values appear, because each list has three columns. At the end, rows are sorted and
        /// placed into groups.
        /// </summary>
        private void LoadPreferredHandlers()
        {
            Microsoft.Win32.RegistryKey key = null;
            string[] valueNames = null;
            string handlerName = "";
            string handlerClsid = "";
            string subtypeName = "";
            // count32 and count64 are the index of the next row in each list. Items[count] finds
            // the row just added only because Sorting is None while rows are added, so Items.Add
            // appends to the end.
            int count32 = 0;
            int count64 = 0;
            int category = 0;
            // BeginUpdate suspends repainting until the EndUpdate at the end of the method. The
            // try covers only the registry passes, so EndUpdate still runs when a pass throws.
            this.listView32.BeginUpdate();
            bool wow64;
            int index;
            // The items are emptied out of each group first, then the groups and the items
            // themselves are cleared. A repeated call therefore starts from empty lists.
            for (index = 0; index < this.listView32.Groups.Count; index++)
            {
                this.listView32.Groups[index].Items.Clear();
            }
            this.listView32.Groups.Clear();
            this.listView32.Items.Clear();
            // Three groups are added in a fixed order. Their positions 0, 1 and 2 are the category
            // values used as group indexes at the end of the method, so this order must stay
            // aligned with the category numbers.
            this.listView32.Groups.Add(TextDecoder.Decode(new byte[] {
            129,
            0}), TextDecoder.Decode(new byte[] {
            222,
            0,
            196,
            0,
            213,
            0,
            216,
            0,
            240,
            0}));
            // The header text of this second group uses the same encoded bytes that the
            // handler-name test for category 1 looks for. The first group's header matches the
            // test for category 0 in the same way.
            this.listView32.Groups.Add(TextDecoder.Decode(new byte[] {
            128,
            0}), TextDecoder.Decode(new byte[] {
            222,
            0,
            216,
            0,
            213,
            0,
            212,
            0,
            231,
            0}));
            this.listView32.Groups.Add(TextDecoder.Decode(new byte[] {
            131,
            0}), TextDecoder.Decode(new byte[] {
            223,
            0,
            223,
            0,
            222,
            0,
            223,
            0,
            218,
            0,
            198,
            0,
            228,
            0}));
            // With Sorting set to None, rows keep their insertion order during filling, which the
            // Items[count] lookups rely on. The switch to Ascending happens only after every row
            // exists.
            this.listView32.Sorting = SortOrder.None;
            // The second list is cleared and given the same three groups in the same order, so
            // both lists use one category-to-group mapping.
            this.listView64.BeginUpdate();
            for (index = 0; index < this.listView64.Groups.Count; index++)
            {
                this.listView64.Groups[index].Items.Clear();
            }
            this.listView64.Groups.Clear();
            this.listView64.Items.Clear();
            this.listView64.Groups.Add(TextDecoder.Decode(new byte[] {
            129,
            0}), TextDecoder.Decode(new byte[] {
            222,
            0,
            196,
            0,
            213,
            0,
            216,
            0,
            240,
            0}));
            this.listView64.Groups.Add(TextDecoder.Decode(new byte[] {
            128,
            0}), TextDecoder.Decode(new byte[] {
            222,
            0,
            216,
            0,
            213,
            0,
            212,
            0,
            231,
            0}));
            this.listView64.Groups.Add(TextDecoder.Decode(new byte[] {
            131,
            0}), TextDecoder.Decode(new byte[] {
            223,
            0,
            223,
            0,
            222,
            0,
            223,
            0,
            218,
            0,
            198,
            0,
            228,
            0}));
            this.listView64.Sorting = SortOrder.None;
            // One try covers all four passes, and its catch discards any exception. Examples are a
            // filter value name that new Guid cannot parse, or non-string data at the cast. Either
            // one ends all remaining reading, but the rows already added are still sorted and
            // grouped below.
            try
            {
                // In a 64-bit process the first list reads the Wow64 key with wow64 set to true,
                // so the name and category lookups use the Wow64 class-key prefixes. In a 32-bit
                // process the first list reads the plain key with wow64 false.
                if (IntPtr.Size == 8)
                {
                    wow64 = true;
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(LocalizedStrings.SecondaryStrings.PreferredFiltersWow64);
                }
                else
                {
                    wow64 = false;
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(LocalizedStrings.SecondaryStrings.PreferredFilters);
                }
                if (key != null)
                {
                    // Each value name is parsed as a GUID, and each value's data is the handler
                    // CLSID. A missing value reads as the empty string passed as the default.
                    valueNames = key.GetValueNames();
                    if (valueNames != null)
                    {
                        for (index = 0; index < valueNames.Length; index++)
                        {
                            handlerClsid = (string)key.GetValue(valueNames[index], "");
                            // GetFilterMediaCategory returns 1 or 0 when it finds one of the two
                            // media-type GUIDs. It returns -1 when the filter-instance key exists
                            // but yields no match, and 2 when it falls back to the media-object
                            // key and finds nothing there, or when reading throws.
                            handlerName = this.GetFilterName(handlerClsid, wow64);
                            category = this.GetFilterMediaCategory(handlerClsid, wow64);
                            // The row text comes from GetSubtypeName. The transform passes compare
                            // against this same text to decide whether to merge into a row.
                            this.listView32.Items.Add(GetSubtypeName(new Guid(valueNames[index])));
                            this.listView32.Items[count32].SubItems.Add(handlerName);
                            this.listView32.Items[count32].SubItems.Add(TextDecoder.Decode(new byte[] {
                            156,
                            0}));
                            // Only category 2 is refined by substring tests on the handler name. A
                            // name containing the first text becomes 1; failing that, a name
                            // containing the second text becomes 0; otherwise it stays 2. A row
                            // with category -1 is not tested and ends up outside every group.
                            if (category == 2)
                            {
                                if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                222,
                                0,
                                216,
                                0,
                                213,
                                0,
                                212,
                                0,
                                231,
                                0})))
                                {
                                    category = 1;
                                }
                                else
                                {
                                    if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                    222,
                                    0,
                                    196,
                                    0,
                                    213,
                                    0,
                                    216,
                                    0,
                                    240,
                                    0})))
                                    {
                                        category = 0;
                                    }
                                }
                            }
                            // The category is stored as text in subitem 3, and the grouping step
                            // reads it back with Convert.ToInt32.
                            this.listView32.Items[count32].SubItems.Add(category.ToString());
                            this.listView32.Items[count32].SubItems.Add(valueNames[index]);
                            this.listView32.Items[count32].SubItems.Add(handlerClsid);
                            this.listView32.Items[count32].SubItems.Add(TextDecoder.Decode(new byte[] {
                            156,
                            0}));
                            count32++;
                        }
                    }
                    // The key is closed and then nulled, so the finally does not close it again.
                    // It also makes the next pass's null test depend only on that pass's own
                    // OpenSubKey.
                    key.Close();
                    key = null;
                }
                // Only a 64-bit process opens the plain filter key for the second list. In a
                // 32-bit process key is still null from above, so this pass is skipped and the
                // second list stays empty.
                if (IntPtr.Size == 8)
                {
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(LocalizedStrings.SecondaryStrings.PreferredFilters);
                }
                if (key != null)
                {
                    valueNames = key.GetValueNames();
                    if (valueNames != null)
                    {
                        for (index = 0; index < valueNames.Length; index++)
                        {
                            handlerClsid = (string)key.GetValue(valueNames[index], "");
                            // This pass reads the plain key, so both lookups receive false for
                            // wow64 regardless of the variable's value.
                            handlerName = this.GetFilterName(handlerClsid, false);
                            category = this.GetFilterMediaCategory(handlerClsid, false);
                            this.listView64.Items.Add(GetSubtypeName(new Guid(valueNames[index])));
                            this.listView64.Items[count64].SubItems.Add(handlerName);
                            this.listView64.Items[count64].SubItems.Add(TextDecoder.Decode(new byte[] {
                            156,
                            0}));
                            if (category == 2)
                            {
                                if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                222,
                                0,
                                216,
                                0,
                                213,
                                0,
                                212,
                                0,
                                231,
                                0})))
                                {
                                    category = 1;
                                }
                                else
                                {
                                    if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                    222,
                                    0,
                                    196,
                                    0,
                                    213,
                                    0,
                                    216,
                                    0,
                                    240,
                                    0})))
                                    {
                                        category = 0;
                                    }
                                }
                            }
                            this.listView64.Items[count64].SubItems.Add(category.ToString());
                            this.listView64.Items[count64].SubItems.Add(valueNames[index]);
                            this.listView64.Items[count64].SubItems.Add(handlerClsid);
                            this.listView64.Items[count64].SubItems.Add(TextDecoder.Decode(new byte[] {
                            156,
                            0}));
                            count64++;
                        }
                    }
                    key.Close();
                    key = null;
                }
                // The transform passes use the same split as the filter passes: the Wow64 key goes
                // into the first list in a 64-bit process, and the plain key goes there otherwise.
                if (IntPtr.Size == 8)
                {
                    wow64 = true;
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(LocalizedStrings.SecondaryStrings.PreferredTransformsWow64);
                }
                else
                {
                    wow64 = false;
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(LocalizedStrings.SecondaryStrings.PreferredTransforms);
                }
                if (key != null)
                {
                    valueNames = key.GetValueNames();
                    if (valueNames != null)
                    {
                        for (index = 0; index < valueNames.Length; index++)
                        {
                            // Transform value names need not parse as GUIDs. When new Guid throws,
                            // the name is lowercased instead. If it also contains the same
                            // one-character text that GetFilterName puts before a bare CLSID, its
                            // first and last characters are dropped. For example, a 38-character
                            // wrapped name yields its 36 inner characters.
                            try
                            {
                                subtypeName = GetSubtypeName(new Guid(valueNames[index]));
                            }
                            catch
                            {
                                if (valueNames[index].Contains(TextDecoder.Decode(new byte[] {
                                202,
                                0})))
                                {
                                    subtypeName = valueNames[index].ToLower().Substring(1, valueNames[index].Length - 2);
                                }
                                else
                                {
                                    subtypeName = valueNames[index].ToLower();
                                }
                            }
                            handlerClsid = (string)key.GetValue(valueNames[index], "");
                            // Reads the same registry value again, so the argument equals
                            // handlerClsid. GetTransformName unwraps a 38-character CLSID itself.
                            handlerName = this.GetTransformName((string)key.GetValue(valueNames[index], ""), wow64);
                            // GetTransformMediaCategory returns only 1, 0 or 2. A transform that
                            // matches neither media type goes through the name tests and otherwise
                            // lands in the third group.
                            category = this.GetTransformMediaCategory(handlerClsid, wow64);
                            if (category == 2)
                            {
                                if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                222,
                                0,
                                216,
                                0,
                                213,
                                0,
                                212,
                                0,
                                231,
                                0})))
                                {
                                    category = 1;
                                }
                                else
                                {
                                    if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                    222,
                                    0,
                                    196,
                                    0,
                                    213,
                                    0,
                                    216,
                                    0,
                                    240,
                                    0})))
                                    {
                                        category = 0;
                                    }
                                }
                            }
                            // Rows are matched by exact, case-sensitive comparison with the
                            // subtype text. Rows added earlier in this same pass can also match,
                            // so a subtype that repeats updates that row instead of adding
                            // another.
                            bool found = false;
                            for (int itemIndex = 0; itemIndex < this.listView32.Items.Count; itemIndex++)
                            {
                                if (subtypeName == this.listView32.Items[itemIndex].Text)
                                {
                                    // The transform name goes into slot 2 and its CLSID into slot
                                    // 6. The existing row's category, value name and filter values
                                    // are kept, so a merged row stays in the filter's group.
                                    this.listView32.Items[itemIndex].SubItems[2].Text = handlerName;
                                    this.listView32.Items[itemIndex].SubItems[6].Text = handlerClsid;
                                    found = true;
                                    break;
                                }
                            }
                            // Without a match, a new row is added with the placeholder in the
                            // filter slots 1 and 5, and the transform's name, category, value name
                            // and CLSID in slots 2, 3, 4 and 6. This mirrors the filter-row
                            // layout.
                            if (false == found)
                            {
                                this.listView32.Items.Add(subtypeName);
                                this.listView32.Items[count32].SubItems.Add(TextDecoder.Decode(new byte[] {
                                156,
                                0}));
                                this.listView32.Items[count32].SubItems.Add(handlerName);
                                this.listView32.Items[count32].SubItems.Add(category.ToString());
                                this.listView32.Items[count32].SubItems.Add(valueNames[index]);
                                this.listView32.Items[count32].SubItems.Add(TextDecoder.Decode(new byte[] {
                                156,
                                0}));
                                this.listView32.Items[count32].SubItems.Add(handlerClsid);
                                count32++;
                            }
                        }
                    }
                    key.Close();
                    key = null;
                }
                // In a 64-bit process this pass reads the plain transform key into the second
                // list. wow64 is set to false here because the category call below passes the
                // variable rather than a literal.
                if (IntPtr.Size == 8)
                {
                    wow64 = false;
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(LocalizedStrings.SecondaryStrings.PreferredTransforms);
                }
                if (key != null)
                {
                    valueNames = key.GetValueNames();
                    if (valueNames != null)
                    {
                        for (index = 0; index < valueNames.Length; index++)
                        {
                            try
                            {
                                subtypeName = GetSubtypeName(new Guid(valueNames[index]));
                            }
                            catch
                            {
                                if (valueNames[index].Contains(TextDecoder.Decode(new byte[] {
                                202,
                                0})))
                                {
                                    subtypeName = valueNames[index].ToLower().Substring(1, valueNames[index].Length - 2);
                                }
                                else
                                {
                                    subtypeName = valueNames[index].ToLower();
                                }
                            }
                            handlerClsid = (string)key.GetValue(valueNames[index], "");
                            handlerName = this.GetTransformName((string)key.GetValue(valueNames[index], ""), false);
                            // wow64 is false whenever this pass runs, because it is set just above
                            // and a 32-bit process never opens this key.
                            category = this.GetTransformMediaCategory(handlerClsid, wow64);
                            if (category == 2)
                            {
                                if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                222,
                                0,
                                216,
                                0,
                                213,
                                0,
                                212,
                                0,
                                231,
                                0})))
                                {
                                    category = 1;
                                }
                                else
                                {
                                    if (handlerName.Contains(TextDecoder.Decode(new byte[] {
                                    222,
                                    0,
                                    196,
                                    0,
                                    213,
                                    0,
                                    216,
                                    0,
                                    240,
                                    0})))
                                    {
                                        category = 0;
                                    }
                                }
                            }
                            // Merges into the second list by the same rules as the first: an exact
                            // text match fills slots 2 and 6, and otherwise a new row is appended
                            // at count64.
                            bool found = false;
                            for (int itemIndex = 0; itemIndex < this.listView64.Items.Count; itemIndex++)
                            {
                                if (subtypeName == this.listView64.Items[itemIndex].Text)
                                {
                                    this.listView64.Items[itemIndex].SubItems[2].Text = handlerName;
                                    this.listView64.Items[itemIndex].SubItems[6].Text = handlerClsid;
                                    found = true;
                                    break;
                                }
                            }
                            if (false == found)
                            {
                                this.listView64.Items.Add(subtypeName);
                                this.listView64.Items[count64].SubItems.Add(TextDecoder.Decode(new byte[] {
                                156,
                                0}));
                                this.listView64.Items[count64].SubItems.Add(handlerName);
                                this.listView64.Items[count64].SubItems.Add(category.ToString());
                                this.listView64.Items[count64].SubItems.Add(valueNames[index]);
                                this.listView64.Items[count64].SubItems.Add(TextDecoder.Decode(new byte[] {
                                156,
                                0}));
                                this.listView64.Items[count64].SubItems.Add(handlerClsid);
                                count64++;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Closes a key still open after an exception interrupted a pass. It also closes
                // the key from the last pass, which is not closed inside the try.
                if (key != null)
                {
                    key.Close();
                }
            }
            // Grouping runs even after a failed read. Setting Sorting to Ascending sorts the rows
            // by their text. Each row is then added to the group whose index is its stored
            // category (0, 1 or 2), and a row with -1 is left without a group.
            int groupIndex = 0;
            this.listView32.Sorting = SortOrder.Ascending;
            for (int itemIndex = 0; itemIndex < this.listView32.Items.Count; itemIndex++)
            {
                groupIndex = Convert.ToInt32(this.listView32.Items[itemIndex].SubItems[3].Text);
                if (groupIndex >= 0)
                {
                    this.listView32.Groups[groupIndex].Items.Add(this.listView32.Items[itemIndex]);
                }
            }
            // Columns are sized to their header text, not their contents. EndUpdate then lets the
            // list repaint once with everything in place.
            this.listView32.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.listView32.EndUpdate();
            // The second list gets the same sort, grouping and column sizing. In a 32-bit process
            // it has no rows, so only its columns are resized.
            groupIndex = 0;
            this.listView64.Sorting = SortOrder.Ascending;
            for (int itemIndex = 0; itemIndex < this.listView64.Items.Count; itemIndex++)
            {
                groupIndex = Convert.ToInt32(this.listView64.Items[itemIndex].SubItems[3].Text);
                if (groupIndex >= 0)
                {
                    this.listView64.Groups[groupIndex].Items.Add(this.listView64.Items[itemIndex]);
                }
            }
            this.listView64.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.listView64.EndUpdate();
        }

        /// <summary>
        /// Returns a display name for a filter CLSID, taken from the default value of its class
        /// key. When that lookup yields nothing, it returns a trimmed, lowercase form of the CLSID
        /// text.
        /// </summary>
        private string GetFilterName(string clsid, bool wow64)
        {
            Microsoft.Win32.RegistryKey key = null;
            string name = "";
            try
            {
                // Guid.Empty gets a fixed text at once. A string that new Guid cannot parse throws
                // here, which skips the lookup and leaves name empty for the fallback.
                if (new Guid(clsid) == Guid.Empty)
                {
                    return TextDecoder.Decode(new byte[] {
                    200,
                    0,
                    223,
                    0,
                    240,
                    0});
                }
                // A bare 36-character CLSID is lowercased and wrapped with one character on each
                // side, giving 38 characters, the form joined to the key prefix below. Strings of
                // any other length are used as given.
                if (clsid.Length == 36)
                {
                    clsid = TextDecoder.Decode(new byte[] {
                    202,
                    0}) + clsid.ToLower() + TextDecoder.Decode(new byte[] {
                    204,
                    0});
                }
                // wow64 chooses between two class-key prefixes under HKEY_CLASSES_ROOT, and both
                // are followed by the same CLSID text.
                if (wow64 == true)
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(TextDecoder.Decode(new byte[] {
                    237,
                    0,
                    222,
                    0,
                    248,
                    0,
                    135,
                    0,
                    253,
                    0,
                    130,
                    0,
                    237,
                    0,
                    255,
                    0,
                    213,
                    0,
                    222,
                    0,
                    212,
                    0,
                    131,
                    0,
                    242,
                    0,
                    133,
                    0,
                    226,
                    0,
                    198,
                    0,
                    245,
                    0,
                    230,
                    0}) + clsid);
                }
                else
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(TextDecoder.Decode(new byte[] {
                    237,
                    0,
                    253,
                    0,
                    248,
                    0,
                    226,
                    0,
                    245,
                    0,
                    242,
                    0}) + clsid);
                }
                if (key != null)
                {
                    // The key's unnamed default value holds the name. If it is missing, the
                    // empty-string default sends the method to the fallback below.
                    name = (string)key.GetValue("", "");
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
            // The fallback takes 34 characters starting after the first. For a 38-character
            // wrapped CLSID, that drops one character at the front and three at the end. A value
            // shorter than 35 characters is shown whole.
            if (name == "")
            {
                name = (clsid.Length < 35 ? clsid : clsid.Substring(1, 34)).ToLower();
            }
            return name;
        }

        /// <summary>
        /// Returns 1 when a listed media type equals ConstantGuidsA.MediaTypeVideo and 0 when it
        /// equals MediaTypeAudio, whichever is found first. It first parses a binary value under
        /// the filter-instance key. If that key is missing, it scans two GUID lists under the
        /// media-object key instead. It returns -1 when the first key exists but holds no data or
        /// no match, and 2 after a fallback with no match or when anything throws.
        /// </summary>
        private int GetFilterMediaCategory(string clsid, bool wow64)
        {
            Microsoft.Win32.RegistryKey key = null;
            byte[] data = null;
            byte[] guidBytes = new byte[16];
            int offset = 0;
            Guid guid;
            try
            {
                // Wraps a bare CLSID to 38 characters for the filter-instance key. Unlike in
                // GetFilterName, the text is not lowercased.
                if (clsid.Length == 36)
                {
                    clsid = TextDecoder.Decode(new byte[] {
                    202,
                    0}) + clsid + TextDecoder.Decode(new byte[] {
                    204,
                    0});
                }
                int typeOffset = 0;
                int pinCount = 0;
                int typeCount = 0;
                if (wow64 == true)
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstancesWow64 + clsid, false);
                }
                else
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstances + clsid, false);
                }
                if (key != null)
                {
                    data = (byte[])key.GetValue(TextDecoder.Decode(new byte[] {
                    208,
                    0,
                    216,
                    0,
                    208,
                    0,
                    197,
                    0,
                    195,
                    0,
                    212,
                    0,
                    245,
                    0,
                    221,
                    0,
                    197,
                    0,
                    247,
                    0}));
                    if (data == null)
                    {
                        return -1;
                    }
                    // Skips the first 8 bytes, then reads the pin count as a 32-bit integer at
                    // offset 8. A count of zero or less skips straight to returning -1.
                    offset += 4;
                    offset += 4;
                    pinCount = BitConverter.ToInt32(data, offset);
                    if (pinCount > 0)
                    {
                        // For each pin, the scan moves offset just past the next occurrence of a
                        // fixed three-byte marker at or after the current offset. If no marker is
                        // found, offset stays where it was. The type count is then read 8 bytes
                        // further on.
                        for (int pin = 0; pin < pinCount; pin++)
                        {
                            for (int pinScan = offset; pinScan < data.Length; pinScan++)
                            {
                                // Reading two bytes ahead can run past the end of data when no
                                // marker appears before the last bytes. That throws, and the catch
                                // turns it into a result of 2.
                                if (data[pinScan] == 112 && data[pinScan + 1] == 105 && data[pinScan + 2] == 51)
                                {
                                    offset = pinScan + 3;
                                    break;
                                }
                            }
                            offset += 8;
                            typeCount = BitConverter.ToInt32(data, offset);
                            if (typeCount > 0)
                            {
                                // When the pin has types, offset moves to one byte before the next
                                // occurrence of a second three-byte marker, and the type records
                                // are walked from there.
                                for (int typeScan = offset; typeScan < data.Length; typeScan++)
                                {
                                    if (data[typeScan] == 116 && data[typeScan + 1] == 121 && data[typeScan + 2] == 51)
                                    {
                                        offset = typeScan - 1;
                                        break;
                                    }
                                }
                                // Each type record yields two 4-byte offsets into data, and each
                                // offset points at a 16-byte GUID. With the marker at position p,
                                // offset starts at p - 1. The first type therefore reads at p + 7
                                // and p + 11, and the next at p + 23 and p + 27, so records are 16
                                // bytes apart.
                                for (int type = 0; type < typeCount; type++)
                                {
                                    for (int part = 0; part < 2; part++)
                                    {
                                        if (part == 0)
                                        {
                                            offset += 8;
                                        }
                                        else
                                        {
                                            offset += 4;
                                        }
                                        typeOffset = BitConverter.ToInt32(data, offset);
                                        // typeOffset is an absolute position in data. If fewer
                                        // than 16 bytes remain there, Array.Copy throws and the
                                        // method returns 2.
                                        Array.Copy(data, typeOffset, guidBytes, 0, 16);
                                        guid = new Guid(guidBytes);
                                        if (guid == ConstantGuidsA.MediaTypeVideo)
                                        {
                                            return 1;
                                        }
                                        if (guid == ConstantGuidsA.MediaTypeAudio)
                                        {
                                            return 0;
                                        }
                                    }
                                    offset += 4;
                                }
                            }
                        }
                    }
                    // The filter-instance key existed, so the media-object fallback is not tried.
                    // The caller leaves -1 unchanged, which keeps the row out of every group.
                    return -1;
                }
                int pass = 0;
                // Drops the wrapping characters again for the media-object key. A CLSID shorter
                // than 37 characters makes Substring throw here, and the result is 2.
                clsid = clsid.Substring(1, 36);
                if (wow64 == true)
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjectsWow64 + clsid, false);
                }
                else
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjects + clsid, false);
                }
                if (key != null)
                {
                    // Two passes read two binary values, each a run of 16-byte GUIDs. Pass 1
                    // resets offset so it scans its own value from the start. A missing value
                    // leaves length at 0 and skips the scan.
                    do
                    {
                        int length = 0;
                        if (pass == 0)
                        {
                            data = (byte[])key.GetValue(TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            223,
                            0,
                            193,
                            0,
                            196,
                            0,
                            229,
                            0,
                            197,
                            0,
                            200,
                            0,
                            193,
                            0,
                            212,
                            0,
                            248,
                            0}));
                            if (data != null)
                            {
                                length = data.Length;
                            }
                        }
                        else
                        {
                            offset = 0;
                            data = (byte[])key.GetValue(TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            196,
                            0,
                            193,
                            0,
                            193,
                            0,
                            229,
                            0,
                            197,
                            0,
                            196,
                            0,
                            200,
                            0,
                            197,
                            0,
                            212,
                            0,
                            254,
                            0}));
                            if (data != null)
                            {
                                length = data.Length;
                            }
                        }
                        // GUIDs are checked two per loop, so offset advances 32 bytes at a time.
                        // For example, a 48-byte value is read at 0, 16 and 32, and then the copy
                        // from 48 runs past the end and throws. Unless a match returned first, the
                        // result is 2.
                        while (offset < length)
                        {
                            for (int half = 0; half < 2; half++)
                            {
                                Array.Copy(data, offset, guidBytes, 0, 16);
                                guid = new Guid(guidBytes);
                                if (guid == ConstantGuidsA.MediaTypeVideo)
                                {
                                    return 1;
                                }
                                if (guid == ConstantGuidsA.MediaTypeAudio)
                                {
                                    return 0;
                                }
                                offset += 16;
                            }
                        }
                        pass++;
                    } while (pass < 2);
                    // Reached when both passes find neither GUID or when the media-object key is
                    // missing; either way the method returns 2.
                    key.Close();
                }
                return 2;
            }
            catch
            {
                return 2;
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
        /// Resolves a transform CLSID to a display name in the same way GetFilterName does. A
        /// wrapped 38-character CLSID is reduced to its 36 inner characters before being joined to
        /// the transform-key prefix, and the key's default value is used as the name.
        /// </summary>
        private string GetTransformName(string clsid, bool wow64)
        {
            Microsoft.Win32.RegistryKey key = null;
            string name = "";
            try
            {
                // A string that new Guid cannot parse throws here, so it reaches the fallback with
                // clsid unchanged and possibly still wrapped.
                if (new Guid(clsid) == Guid.Empty)
                {
                    return TextDecoder.Decode(new byte[] {
                    200,
                    0,
                    223,
                    0,
                    240,
                    0});
                }
                if (clsid.Length == 38)
                {
                    clsid = clsid.Substring(1, 36);
                }
                if (wow64 == true)
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.TransformsWow64 + clsid);
                }
                else
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.Transforms + clsid);
                }
                if (key != null)
                {
                    name = (string)key.GetValue("", "");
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
            // For a 36-character CLSID, this keeps everything except the first and last
            // characters. A value shorter than 35 characters is shown whole.
            if (name == "")
            {
                name = (clsid.Length < 35 ? clsid : clsid.Substring(1, 34)).ToLower();
            }
            return name;
        }

        /// <summary>
        /// Returns 1 or 0 when either of the two binary GUID lists under the transform's key
        /// contains the video or audio media-type GUID. It returns 2 otherwise, including when the
        /// key is missing or reading throws, and it never returns -1. The scan steps are the same
        /// as in the media-object fallback of GetFilterMediaCategory.
        /// </summary>
        private int GetTransformMediaCategory(string clsid, bool wow64)
        {
            Microsoft.Win32.RegistryKey key = null;
            byte[] data = null;
            byte[] guidBytes = new byte[16];
            int offset = 0;
            int pass = 0;
            try
            {
                // Any string longer than 36 characters is cut to the 36 characters after its first
                // one. This strips the wrapping from a 38-character CLSID.
                if (clsid.Length > 36)
                {
                    clsid = clsid.Substring(1, 36);
                }
                if (wow64 == true)
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.TransformsWow64 + clsid, false);
                }
                else
                {
                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.Transforms + clsid, false);
                }
                if (key != null)
                {
                    Guid guid;
                    do
                    {
                        int length = 0;
                        if (pass == 0)
                        {
                            data = (byte[])key.GetValue(TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            223,
                            0,
                            193,
                            0,
                            196,
                            0,
                            229,
                            0,
                            197,
                            0,
                            200,
                            0,
                            193,
                            0,
                            212,
                            0,
                            248,
                            0}));
                            if (data != null)
                            {
                                length = data.Length;
                            }
                        }
                        else
                        {
                            offset = 0;
                            data = (byte[])key.GetValue(TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            196,
                            0,
                            193,
                            0,
                            193,
                            0,
                            229,
                            0,
                            197,
                            0,
                            196,
                            0,
                            200,
                            0,
                            197,
                            0,
                            212,
                            0,
                            254,
                            0}));
                            if (data != null)
                            {
                                length = data.Length;
                            }
                        }
                        // Uses the same 32-byte stepping as GetFilterMediaCategory. A value whose
                        // length is not a multiple of 32 ends with a copy past its end, which
                        // returns 2 unless a match came first.
                        while (offset < length)
                        {
                            for (int half = 0; half < 2; half++)
                            {
                                Array.Copy(data, offset, guidBytes, 0, 16);
                                guid = new Guid(guidBytes);
                                if (guid == ConstantGuidsA.MediaTypeVideo)
                                {
                                    return 1;
                                }
                                if (guid == ConstantGuidsA.MediaTypeAudio)
                                {
                                    return 0;
                                }
                                offset += 16;
                            }
                        }
                        pass++;
                    } while (pass < 2);
                    // Closing the key and then nulling it keeps the finally from closing it a
                    // second time.
                    key.Close();
                    key = null;
                }
                return 2;
            }
            catch
            {
                return 2;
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
        /// Maps a subtype GUID to its display text. Known GUIDs get fixed names, some others are
        /// formatted by FormatHelper.FormatFourCC, and the rest get their lowercase string form. This
        /// text is also the key used to merge rows.
        /// </summary>
        internal static string GetSubtypeName(Guid subtype)
        {
            // The byte form is taken at the start for the pattern test near the end. The listed
            // GUIDs are compared first, in order, and the first match returns its fixed text.
            byte[] bytes = subtype.ToByteArray();
            if (subtype == GuidTable.GuidSlot087)
            {
                return TextDecoder.Decode(new byte[] {
                252,
                0,
                245,
                0,
                225,
                0,
                242,
                0,
                240,
                0});
            }
            if (subtype == GuidTable.GuidSlot034)
            {
                return TextDecoder.Decode(new byte[] {
                252,
                0,
                242,
                0,
                225,
                0,
                253,
                0});
            }
            if (subtype == GuidTable.GuidSlot095)
            {
                return TextDecoder.Decode(new byte[] {
                252,
                0,
                231,
                0,
                225,
                0,
                238,
                0,
                240,
                0,
                245,
                0,
                248,
                0,
                242,
                0,
                245,
                0});
            }
            if (subtype == GuidTable.GuidSlot098)
            {
                return TextDecoder.Decode(new byte[] {
                129,
                0,
                226,
                0,
                135,
                0,
                252,
                0,
                128,
                0,
                246,
                0});
            }
            if (subtype == GuidTable.GuidSlot103)
            {
                return TextDecoder.Decode(new byte[] {
                130,
                0,
                225,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot120)
            {
                return TextDecoder.Decode(new byte[] {
                242,
                0,
                225,
                0,
                240,
                0,
                246,
                0,
                226,
                0,
                240,
                0,
                245,
                0,
                229,
                0,
                238,
                0,
                238,
                0,
                244,
                0,
                240,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot123)
            {
                return TextDecoder.Decode(new byte[] {
                242,
                0,
                225,
                0,
                240,
                0,
                246,
                0,
                249,
                0,
                238,
                0,
                244,
                0,
                244,
                0,
                240,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot122)
            {
                return TextDecoder.Decode(new byte[] {
                226,
                0,
                225,
                0,
                254,
                0,
                246,
                0,
                238,
                0,
                253,
                0,
                244,
                0,
                240,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot102)
            {
                return TextDecoder.Decode(new byte[] {
                213,
                0,
                225,
                0,
                222,
                0,
                246,
                0,
                200,
                0,
                240,
                0,
                225,
                0,
                213,
                0,
                216,
                0,
                222,
                0,
                196,
                0,
                208,
                0,
                128,
                0,
                221,
                0,
                244,
                0,
                208,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot031)
            {
                return TextDecoder.Decode(new byte[] {
                222,
                0,
                225,
                0,
                213,
                0,
                246,
                0,
                240,
                0,
                238,
                0,
                131,
                0,
                196,
                0,
                244,
                0,
                216,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot111)
            {
                return TextDecoder.Decode(new byte[] {
                128,
                0,
                226,
                0,
                216,
                0,
                213,
                0,
                196,
                0,
                240,
                0,
                222,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot090)
            {
                return TextDecoder.Decode(new byte[] {
                230,
                0,
                228,
                0,
                253,
                0,
                240,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot109)
            {
                return TextDecoder.Decode(new byte[] {
                128,
                0,
                240,
                0,
                240,
                0,
                240,
                0,
                238,
                0,
                230,
                0,
                242,
                0,
                227,
                0});
            }
            if (subtype == GuidTable.GuidSlot114)
            {
                return TextDecoder.Decode(new byte[] {
                194,
                0,
                252,
                0,
                212,
                0,
                196,
                0,
                194,
                0,
                216,
                0,
                222,
                0,
                253,
                0,
                238,
                0,
                222,
                0,
                194,
                0,
                213,
                0,
                221,
                0,
                240,
                0,
                194,
                0,
                230,
                0});
            }
            if (subtype == GuidTable.GuidSlot112)
            {
                return TextDecoder.Decode(new byte[] {
                137,
                0,
                252,
                0,
                222,
                0,
                196,
                0,
                213,
                0,
                216,
                0,
                240,
                0,
                231,
                0,
                230,
                0});
            }
            if (subtype == GuidTable.GuidSlot113)
            {
                return TextDecoder.Decode(new byte[] {
                136,
                0,
                252,
                0,
                222,
                0,
                196,
                0,
                213,
                0,
                216,
                0,
                240,
                0,
                231,
                0,
                230,
                0});
            }
            if (subtype == GuidTable.GuidSlot093)
            {
                return TextDecoder.Decode(new byte[] {
                136,
                0,
                252,
                0,
                210,
                0,
                231,
                0,
                222,
                0,
                216,
                0,
                240,
                0,
                212,
                0,
                230,
                0});
            }
            if (subtype == GuidTable.GuidSlot094)
            {
                return TextDecoder.Decode(new byte[] {
                129,
                0,
                252,
                0,
                212,
                0,
                231,
                0,
                216,
                0,
                222,
                0,
                210,
                0,
                240,
                0,
                128,
                0,
                230,
                0});
            }
            if (subtype == GuidTable.GuidSlot089)
            {
                return TextDecoder.Decode(new byte[] {
                230,
                0,
                240,
                0,
                253,
                0,
                240,
                0});
            }
            if (subtype == GuidTable.GuidSlot124)
            {
                return TextDecoder.Decode(new byte[] {
                252,
                0,
                231,
                0,
                245,
                0});
            }
            if (subtype == GuidTable.GuidSlot131)
            {
                return TextDecoder.Decode(new byte[] {
                243,
                0,
                252,
                0,
                238,
                0,
                227,
                0,
                255,
                0,
                240,
                0});
            }
            if (subtype == GuidTable.GuidSlot052)
            {
                return TextDecoder.Decode(new byte[] {
                194,
                0,
                222,
                0,
                221,
                0,
                211,
                0,
                245,
                0,
                245,
                0,
                238,
                0,
                200,
                0,
                225,
                0,
                221,
                0,
                196,
                0,
                245,
                0});
            }
            if (subtype == GuidTable.GuidSlot032)
            {
                return TextDecoder.Decode(new byte[] {
                130,
                0,
                222,
                0,
                240,
                0,
                211,
                0,
                200,
                0,
                238,
                0,
                221,
                0,
                242,
                0,
                245,
                0});
            }
            if (subtype == GuidTable.GuidSlot136)
            {
                return TextDecoder.Decode(new byte[] {
                242,
                0,
                240,
                0,
                253,
                0,
                247,
                0});
            }
            if (subtype == GuidTable.GuidSlot125)
            {
                return TextDecoder.Decode(new byte[] {
                131,
                0,
                226,
                0,
                229,
                0,
                245,
                0});
            }
            if (subtype == GuidTable.GuidSlot128)
            {
                return TextDecoder.Decode(new byte[] {
                242,
                0,
                240,
                0,
                253,
                0,
                240,
                0});
            }
            if (subtype == GuidTable.GuidSlot129)
            {
                return TextDecoder.Decode(new byte[] {
                194,
                0,
                196,
                0,
                193,
                0,
                254,
                0});
            }
            if (subtype == GuidTable.GuidSlot054)
            {
                return TextDecoder.Decode(new byte[] {
                245,
                0,
                229,
                0,
                238,
                0,
                226,
                0,
                249,
                0,
                245,
                0});
            }
            if (subtype == GuidTable.GuidSlot053)
            {
                return TextDecoder.Decode(new byte[] {
                245,
                0,
                222,
                0,
                212,
                0,
                211,
                0,
                195,
                0,
                229,
                0,
                238,
                0,
                200,
                0,
                196,
                0,
                221,
                0,
                249,
                0,
                245,
                0});
            }
            if (subtype == GuidTable.GuidSlot058)
            {
                return GuidTable.GuidSlot058.ToString().ToLower();
            }
            if (subtype == GuidTable.GuidSlot007)
            {
                return TextDecoder.Decode(new byte[] {
                222,
                0,
                225,
                0,
                213,
                0,
                246,
                0,
                231,
                0,
                238,
                0,
                131,
                0,
                216,
                0,
                244,
                0,
                212,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot001)
            {
                return TextDecoder.Decode(new byte[] {
                197,
                0,
                225,
                0,
                218,
                0,
                246,
                0,
                208,
                0,
                225,
                0,
                128,
                0,
                210,
                0,
                244,
                0,
                212,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot002)
            {
                return TextDecoder.Decode(new byte[] {
                213,
                0,
                225,
                0,
                222,
                0,
                246,
                0,
                200,
                0,
                208,
                0,
                225,
                0,
                128,
                0,
                221,
                0,
                244,
                0,
                208,
                0,
                252,
                0});
            }
            if (subtype == GuidTable.GuidSlot139)
            {
                return TextDecoder.Decode(new byte[] {
                226,
                0,
                131,
                0,
                238,
                0,
                133,
                0,
                135,
                0,
                244,
                0,
                249,
                0});
            }
            // When bytes 4 through 15 of the GUID equal this fixed sequence, the first four bytes
            // are read as a UInt32 with BitConverter and formatted by FormatHelper.FormatFourCC.
            // An empty result falls through to the lowercase GUID text.
            if (bytes[4] == 0 && bytes[5] == 0 && bytes[6] == 16 && bytes[7] == 0 && bytes[8] == 128 && bytes[9] == 0 && bytes[10] == 0 && bytes[11] == 170 && bytes[12] == 0 && bytes[13] == 56 && bytes[14] == 155 && bytes[15] == 113)
            {
                string name = FormatHelper.FormatFourCC(BitConverter.ToUInt32(bytes, 0));
                if (name != "")
                {
                    return name;
                }
            }
            // The fallback is the lowercase default string form: 36 characters with hyphens.
            // Transform value names that fail to parse are lowercased too, so they can still match
            // rows built from this text.
            return subtype.ToString().ToLower();
        }
    }
}
