/*
 * Checks what the main form lists: an emptied registry must still give a working, empty window,
 * and the sample data must give sorted rows in the filter and DMO list (measureList) and the
 * transform list (primaryList). Rows carry an image index for the registry views that hold them,
 * and grouping sorts rows by the major types of their pins or media types. Further tests change
 * the registry while the form is open and call Reload, checking that new entries appear, that the
 * selection survives and that regrouping follows the changed types.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using SampleData;
using Xunit;
using static App.Tests.Machine;

namespace App.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowStartsAndClosesOnAnEmptyRegistry()
        {
            // Deletes every subkey under the three roots, which live in the private registry
            // folder Machine sets. This class has no constructor calling WriteSamples, so the test
            // runs on a truly empty registry.
            foreach (var root in new[] { Registry.ClassesRoot, Registry.LocalMachine, Registry.CurrentUser }) {
                foreach (var name in root.GetSubKeyNames()) {
                    root.DeleteSubKeyTree(name);
                }
            }
            var form = Start();
            Assert.True(form.Visible);
            Assert.Empty(List(form, "measureList").Items);
            // Closing a shown modeless form disposes it, which the next assertion relies on.
            form.Close();
            Assert.True(form.IsDisposed);
        }
    }

    public class DirectShowListTests
    {
        public DirectShowListTests()
        {
            WriteSamples();
        }

        [Fact]
        public void ListsFiltersAndDmosSortedWithTheirViews()
        {
            using (var form = Start()) {
                var list = List(form, "measureList");
                Assert.True(list.Visible);
                // Filters and DMOs share one list in ordinal name order.
                var names = new[] { "Sample Audio DMO", "Sample Audio Renderer", "Sample Orphan Filter", "Sample Stream Splitter", "Sample User Filter", "Sample Video Decoder", "Sample Video DMO" };
                Assert.Equal(names.Length, list.Items.Count);
                for (var index = 0; index < names.Length; index++) {
                    Assert.Equal(names[index], list.Items[index].Text);
                }
                // 0 = 32-bit view only, 1 = 64-bit view only, 2 = both.
                Assert.Equal(2, Row(list, "Sample Video Decoder").ImageIndex);
                Assert.Equal(2, Row(list, "Sample Audio DMO").ImageIndex);
                Assert.Equal(1, Row(list, "Sample Audio Renderer").ImageIndex);
                Assert.Equal(0, Row(list, "Sample Stream Splitter").ImageIndex);
                // The second column holds the class id without braces.
                Assert.Equal(MachineData.VideoFilter, Row(list, "Sample Video Decoder").SubItems[1].Text);
            }
        }

        [Fact]
        public void GroupingSortsByMajorTypeAndElseIntoTheThirdGroup()
        {
            using (var form = Start()) {
                var list = List(form, "measureList");
                // The first toggle turns grouping on; audio types fall into group 0, video types
                // into group 1 and everything else into group 2.
                Call(form, "OnGroupingToggled", null, EventArgs.Empty);
                Assert.Equal(3, list.Groups.Count);
                Assert.Same(list.Groups[0], Row(list, "Sample Audio Renderer").Group);
                Assert.Same(list.Groups[0], Row(list, "Sample Audio DMO").Group);
                Assert.Same(list.Groups[1], Row(list, "Sample Video Decoder").Group);
                Assert.Same(list.Groups[1], Row(list, "Sample Video DMO").Group);
                Assert.Same(list.Groups[1], Row(list, "Sample User Filter").Group);
                // Pins of several major types match neither group.
                Assert.Same(list.Groups[2], Row(list, "Sample Stream Splitter").Group);
                // The second toggle removes the groups but keeps all seven rows.
                Call(form, "OnGroupingToggled", null, EventArgs.Empty);
                Assert.Empty(list.Groups);
                Assert.Equal(7, list.Items.Count);
                // A DMO that takes video and gives audio matches neither group either.
                using (var key = Registry.ClassesRoot.OpenSubKey(MachineData.Dmos + MachineData.VideoDmo, true)) {
                    // The output types value is a major type GUID followed by its subtype GUID, 16
                    // bytes each, so one pair is 32 bytes.
                    var types = new System.Collections.Generic.List<byte>(MachineData.Audio.ToByteArray());
                    types.AddRange(MachineData.Pcm.ToByteArray());
                    key.SetValue(MachineData.OutputTypes, types.ToArray(), RegistryValueKind.Binary);
                }
                // Reload reads the registry again; grouping was off since the second toggle, so
                // the third toggle turns it back on.
                Call(form, "Reload");
                Call(form, "OnGroupingToggled", null, EventArgs.Empty);
                Assert.Same(list.Groups[2], Row(list, "Sample Video DMO").Group);
            }
        }

        [Fact]
        public void ReloadPicksUpANewRegistrationAndKeepsTheSelection()
        {
            using (var form = Start()) {
                var list = List(form, "measureList");
                Select(list, "Sample Audio Renderer");
                using (var key = Registry.ClassesRoot.CreateSubKey(MachineData.Dmos + MachineData.MissingHandler)) {
                    // The key's default value gives the new DMO its name.
                    key.SetValue("", "Sample Late DMO");
                }
                Registry.ClassesRoot.CreateSubKey(MachineData.VideoDecoders + MachineData.MissingHandler).Close();
                Call(form, "Reload");
                Assert.NotNull(Row(list, "Sample Late DMO"));
                // The row selected before Reload is still selected afterwards.
                Assert.True(Row(list, "Sample Audio Renderer").Selected);
            }
        }
    }

    public class MediaFoundationListTests
    {
        public MediaFoundationListTests()
        {
            WriteSamples();
        }

        [Fact]
        public void ListsTransformsAndTheRadiosShowExactlyOneList()
        {
            using (var form = Start()) {
                var transforms = List(form, "primaryList");
                var filters = List(form, "measureList");
                // Transforms are listed in name order.
                Assert.Equal(new[] { "Sample Audio Transform", "Sample Legacy Transform", "Sample Video Transform" }, new[] { transforms.Items[0].Text, transforms.Items[1].Text, transforms.Items[2].Text });
                // Image indexes follow the same legend as the filter list.
                Assert.Equal(1, Row(transforms, "Sample Audio Transform").ImageIndex);
                Assert.Equal(0, Row(transforms, "Sample Legacy Transform").ImageIndex);
                Assert.Equal(2, Row(transforms, "Sample Video Transform").ImageIndex);
                Call(form, "OnViewRadioChanged", Get<RadioButton>(form, "flatViewRadio"), EventArgs.Empty);
                Assert.True(transforms.Visible);
                Assert.False(filters.Visible);
                Call(form, "OnViewRadioChanged", Get<RadioButton>(form, "groupedViewRadio"), EventArgs.Empty);
                Assert.False(transforms.Visible);
                Assert.True(filters.Visible);
            }
        }

        [Fact]
        public void GroupingSortsTransformsByTheirTypes()
        {
            using (var form = Start()) {
                var list = List(form, "primaryList");
                // One toggle groups the transform list too, by the types of each transform.
                Call(form, "OnGroupingToggled", null, EventArgs.Empty);
                Assert.Same(list.Groups[0], Row(list, "Sample Audio Transform").Group);
                Assert.Same(list.Groups[1], Row(list, "Sample Video Transform").Group);
                Assert.Same(list.Groups[2], Row(list, "Sample Legacy Transform").Group);
            }
        }
    }
}
