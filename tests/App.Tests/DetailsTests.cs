/*
 * Drives the main form against the sample registry data and reads back what it shows or writes.
 * Each test class rewrites the samples in its constructor, and xUnit builds a new instance for
 * every fact, so changes one test makes (such as a new merit) never reach the next. A test selects
 * a row by its text, calls private handlers by name through the Machine helpers, and then checks
 * labels, check boxes, list views, the clipboard or the registry values directly. DetailsTests
 * covers the detail pane, PopupButtonTests the arrow buttons and their menus, and MeritTests the
 * writing of merits into filter data and transform attributes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using App.Controls;
using App.Ui;
using Microsoft.Win32;
using SampleData;
using Xunit;
using static App.Tests.Machine;

namespace App.Tests
{
    public class DetailsTests
    {
        /// <summary>
        /// Runs before every fact because xUnit constructs the class anew for each one, so each
        /// test starts from the untouched sample registry.
        /// </summary>
        public DetailsTests()
        {
            WriteSamples();
        }

        /// <summary>
        /// Reads the Text of the form's Label field with this name; a wrong name makes GetField
        /// return null and the lookup throw instead of returning an empty string.
        /// </summary>
        static string Text(MainForm form, string label)
        {
            return Get<Label>(form, label).Text;
        }

        [Fact]
        public void SelectingAFilterShowsItsRegistrationFileAndMediaTypes()
        {
            using (var form = Start()) {
                Select(List(form, "measureList"), "Sample Video Decoder");
                Assert.Equal("Sample Video Decoder", Text(form, "hiddenFocusLabel"));
                // The class id is shown in braced form here, while the list's second column holds
                // it unbraced.
                Assert.Equal(MachineData.Braced(MachineData.VideoFilter), Text(form, "TargetLabel"));
                // A merit is shown as 0x and eight hex digits, so 0x600000 reads "0x00600000".
                Assert.Equal("0x00600000", Text(form, "meritLabel"));
                Assert.Equal(MachineData.ServerFile(DataDirectory), Text(form, "filePathBox"));
                Assert.Equal(FontStyle.Underline, Get<Label>(form, "filePathBox").Font.Style);
                Assert.Equal("2.5.1.0", Text(form, "versionLabel"));
                Assert.Equal("Sample Codec Pack", Text(form, "productNameLabel"));
                Assert.Equal("Sample media component", Text(form, "descriptionLabel"));
                Assert.Equal("Sample Components", Text(form, "companyNameLabel"));
                var types = List(form, "componentsListView");
                // One input and one output pin, each with its major type and FOURCC subtype.
                Assert.Equal(2, types.Groups.Count);
                Assert.Equal(2, types.Items.Count);
                // Column 1 of a media type row holds the subtype as its FOURCC text.
                Assert.Equal("H264", types.Items[0].SubItems[1].Text);
                // Repainting only the right half of the path lays the text out as a whole paint does.
                var path = Get<Label>(form, "filePathBox");
                // Reference image: the whole client area painted at once.
                var whole = Paint(path, path.ClientRectangle);
                // The right half starts at Width / 2 and takes the rest, so an odd width such as
                // 101 gives Left 50 and width 51 and no column is missed.
                var half = new Rectangle(path.Width / 2, 0, path.Width - path.Width / 2, path.Height);
                var part = Paint(path, half);
                var drawn = 0;
                // Every pixel of the clipped paint must match the full paint. The alpha sum in
                // drawn makes the test fail if both images are blank, since two empty images would
                // also match.
                for (var x = half.Left; x < half.Right; x++) {
                    for (var y = 0; y < path.Height; y++) {
                        Assert.Equal(whole.GetPixel(x, y), part.GetPixel(x, y));
                        drawn += whole.GetPixel(x, y).A;
                    }
                }
                Assert.NotEqual(0, drawn);
            }
        }

        /// <summary>
        /// Paints a control into a new transparent bitmap of its size. The clip is set on the
        /// Graphics and also passed in the PaintEventArgs, so OnPaint sees the same region it may
        /// draw in. Pixels outside the clip stay transparent.
        /// </summary>
        static Bitmap Paint(Control control, Rectangle clip)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            using (var graphics = Graphics.FromImage(bitmap)) {
                graphics.SetClip(clip);
                Call(control, "OnPaint", new PaintEventArgs(graphics, clip));
            }
            return bitmap;
        }

        [Fact]
        public void ADmoShowsItsTypeValuesAndNoMerit()
        {
            using (var form = Start()) {
                Select(List(form, "measureList"), "Sample Audio DMO");
                Assert.Equal(2, List(form, "componentsListView").Items.Count);
                // A DMO has no merit, so the label stays empty and the edit menu item must not
                // open the input box.
                Assert.Equal("", Text(form, "meritLabel"));
                Call(form, "OnMeritMenuItemClick", Get<ToolStripMenuItem>(form, "editMeritMenuItem"), EventArgs.Empty);
                Assert.False(Get<TextBox>(form, "inputBox").Visible);
            }
        }

        [Fact]
        public void ATransformChecksExactlyTheAttributeBoxesItsDataSets()
        {
            using (var form = Start()) {
                // Transforms live in primaryList, which only the flat view radio makes visible.
                Call(form, "OnViewRadioChanged", Get<RadioButton>(form, "flatViewRadio"), EventArgs.Empty);
                Select(List(form, "primaryList"), "Sample Video Transform");
                Assert.Equal(2, List(form, "componentsListView").Items.Count);
                // The first transform's data sets the primary flag but not the secondary one, and
                // the option boxes stay hidden for it.
                Assert.True(Get<CheckBox>(form, "primaryFlagCheck").Visible && Get<CheckBox>(form, "primaryFlagCheck").Checked);
                Assert.True(Get<CheckBox>(form, "secondaryFlagCheck").Visible);
                Assert.False(Get<CheckBox>(form, "secondaryFlagCheck").Checked);
                Assert.False(Get<CheckBox>(form, "option4Check").Visible);
                // Flags 0x4 and 0x20; without awareness attributes the COM query fails (no such
                // class here) and those boxes stay hidden.
                Select(List(form, "primaryList"), "Sample Audio Transform");
                Assert.True(Get<CheckBox>(form, "option4Check").Checked && Get<CheckBox>(form, "option5Check").Checked);
                Assert.False(Get<CheckBox>(form, "primaryFlagCheck").Visible);
                Assert.False(Get<CheckBox>(form, "secondaryFlagCheck").Visible);
            }
        }

        [Fact]
        public void The32BitViewShowsThe32BitRegistration()
        {
            using (var form = Start()) {
                Select(List(form, "measureList"), "Sample Video Decoder");
                // The same decoder carries a different merit in the 32-bit view: 0x00200000 there
                // against 0x00600000 in the 64-bit view.
                Call(form, "OnArchRadioChanged", Get<RadioButton>(form, "bit32Radio"), EventArgs.Empty);
                Assert.Equal("0x00200000", Text(form, "meritLabel"));
                // Choosing bit32Radio through the handler must also clear the other architecture
                // radio.
                Assert.False(Get<RadioButton>(form, "radioArch64").Checked);
                Call(form, "OnArchRadioChanged", Get<RadioButton>(form, "radioArch64"), EventArgs.Empty);
                Assert.Equal("0x00600000", Text(form, "meritLabel"));
            }
        }

        [Fact]
        public void CopyAllPutsTheNameAndMediaTypesOnTheClipboard()
        {
            using (var form = Start()) {
                Select(List(form, "measureList"), "Sample Audio Renderer");
                Call(form, "CopyToClipboard", Get<ToolStripMenuItem>(form, "copyAllItem"), EventArgs.Empty);
                var text = Clipboard.GetText();
                Assert.StartsWith("Sample Audio Renderer", text);
                // Guid.ToString gives the lowercase form without braces, so the copied text must
                // hold the type in exactly that form.
                Assert.Contains(new Guid("00000001-0000-0010-8000-00AA00389B71").ToString(), text);
            }
        }
    }

    public class PopupButtonTests
    {
        [Fact]
        public void EachArrowButtonOpensItsOwnMenuAndTheMeritButtonFollowsItsLabel()
        {
            using (var form = Start()) {
                // Each arrow button's private dropDownMenu must be the same instance as the form's
                // menu, not a copy.
                Assert.Same(Get<ContextMenuStrip>(form, "introMenu"), Get<ContextMenuStrip>(Get<DropDownArrowButton>(form, "topArrowButton"), "dropDownMenu"));
                Assert.Same(Get<ContextMenuStrip>(form, "meritMenu"), Get<ContextMenuStrip>(Get<DropDownArrowButton>(form, "slidePopup"), "dropDownMenu"));
                Assert.Same(Get<ContextMenuStrip>(form, "footerMenu"), Get<ContextMenuStrip>(Get<DropDownArrowButton>(form, "warningPopup"), "dropDownMenu"));
                var label = Get<Label>(form, "meritLabel");
                var button = Get<DropDownArrowButton>(form, "slidePopup");
                label.Text = "0x00600000 and more";
                // DoEvents lets the pending layout run, so the button moves after the label grows.
                Application.DoEvents();
                // The button sits right after the label, separated by the label's right margin and
                // the button's left margin, as a flow layout places them.
                Assert.Equal(label.Right + label.Margin.Right + button.Margin.Left, button.Left);
                // A down arrow is widest at its top row, an up arrow at its bottom row.
                var down = Get<Bitmap>(Get<DropDownArrowButton>(form, "topArrowButton"), "arrowImage");
                // The arrow image of a down arrow is drawn at its top-left pixel but not at its
                // bottom-left pixel; an up arrow is the reverse.
                Assert.NotEqual(0, down.GetPixel(0, 0).A);
                Assert.Equal(0, down.GetPixel(0, down.Height - 1).A);
                var up = Get<Bitmap>(Get<DropDownArrowButton>(form, "noticePopup"), "arrowImage");
                Assert.Equal(0, up.GetPixel(0, 0).A);
            }
        }
    }

    public class MeritTests
    {
        public MeritTests()
        {
            WriteSamples();
        }

        /// <summary>
        /// Reads the merit as the UInt32 at byte offset 4 of the filter's binary data value.
        /// </summary>
        static uint FilterMerit()
        {
            using (var key = Registry.ClassesRoot.OpenSubKey(MachineData.Filters + MachineData.Braced(MachineData.VideoFilter))) {
                return BitConverter.ToUInt32((byte[])key.GetValue(MachineData.FilterData), 4);
            }
        }

        /// <summary>
        /// Finds the codec merit entry in the attribute blob with FindGuidOffset and reads the
        /// UInt32 at the offset it returns.
        /// </summary>
        static uint TransformMerit()
        {
            using (var key = Registry.ClassesRoot.OpenSubKey(MachineData.Transforms + MachineData.VideoTransform)) {
                var data = (byte[])key.GetValue(MachineData.AttributesValue);
                return BitConverter.ToUInt32(data, ComInterop.OsCompat.FindGuidOffset(data, MachineData.CodecMerit));
            }
        }

        [Fact]
        public void PresetsAndATypedValueChangeAFiltersMerit()
        {
            using (var form = Start()) {
                Select(List(form, "measureList"), "Sample Video Decoder");
                // Preset menu items 1 to 4 map in order to these merits, highest first.
                var presets = new uint[] { 0x800000, 0x600000, 0x400000, 0x200000 };
                for (var index = 0; index < 4; index++) {
                    Call(form, "OnMeritMenuItemClick", Get<ToolStripMenuItem>(form, "meritPresetMenuItem" + (index + 1)), EventArgs.Empty);
                    Assert.Equal(presets[index], FilterMerit());
                    Assert.Equal("0x" + presets[index].ToString("X8"), Get<Label>(form, "meritLabel").Text);
                }
                // Double-clicking the merit label opens the input box filled with the current
                // merit, which is the last preset, 0x00200000.
                Call(form, "OnMeritLabelDoubleClick", null, EventArgs.Empty);
                var input = Get<TextBox>(form, "inputBox");
                Assert.True(input.Visible);
                Assert.Equal("0x00200000", input.Text);
                input.Text = "0x00123456";
                // Enter applies the typed hex value, so "0x00123456" is stored as 0x123456, and
                // the box is hidden.
                Call(form, "OnInputKeyDown", input, new KeyEventArgs(Keys.Enter));
                Assert.Equal(0x123456u, FilterMerit());
                Assert.False(input.Visible);
            }
        }

        [Fact]
        public void APresetChangesATransformsCodecMerit()
        {
            using (var form = Start()) {
                Call(form, "OnViewRadioChanged", Get<RadioButton>(form, "flatViewRadio"), EventArgs.Empty);
                Select(List(form, "primaryList"), "Sample Video Transform");
                // The first preset gives a transform the same 0x800000 it gives a filter, written
                // into the attribute blob.
                Call(form, "OnMeritMenuItemClick", Get<ToolStripMenuItem>(form, "meritPresetMenuItem1"), EventArgs.Empty);
                Assert.Equal(0x800000u, TransformMerit());
            }
        }

        [Fact]
        public void ATypedValueThatIsNoNumberChangesNothingAndIsReported()
        {
            using (var form = Start()) {
                Select(List(form, "measureList"), "Sample Video Decoder");
                Call(form, "OnMeritMenuItemClick", Get<ToolStripMenuItem>(form, "editMeritMenuItem"), EventArgs.Empty);
                // "0xnumber" has the prefix but no hex digits, so applying it must report one
                // dialog and leave the sample merit 0x600000 unchanged.
                Get<TextBox>(form, "inputBox").Text = "0xnumber";
                var dialogs = Dismissing(() => Call(form, "OnApplyMeritClick", null, EventArgs.Empty));
                Assert.Single(dialogs);
                Assert.Equal(0x600000u, FilterMerit());
                // Escape closes the box without writing anything.
                Call(form, "OnInputKeyDown", Get<TextBox>(form, "inputBox"), new KeyEventArgs(Keys.Escape));
                Assert.False(Get<TextBox>(form, "inputBox").Visible);
                Assert.Equal(0x600000u, FilterMerit());
                Call(form, "OnViewRadioChanged", Get<RadioButton>(form, "flatViewRadio"), EventArgs.Empty);
                Select(List(form, "primaryList"), "Sample Video Transform");
                Call(form, "OnMeritMenuItemClick", Get<ToolStripMenuItem>(form, "editMeritMenuItem"), EventArgs.Empty);
                // Text without the 0x prefix is rejected too, and the transform keeps its sample
                // merit 0x300000.
                Get<TextBox>(form, "inputBox").Text = "merit";
                Assert.Single(Dismissing(() => Call(form, "OnApplyMeritClick", null, EventArgs.Empty)));
                Assert.Equal(0x300000u, TransformMerit());
            }
        }
    }
}
