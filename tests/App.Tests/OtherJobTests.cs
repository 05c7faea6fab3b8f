/*
 * Covers the form's remaining jobs: unregistering a component, registering files through
 * PathResolver and by drag and drop, the property page button, the preferred handler dialog,
 * settings written on close and deleted by a menu item, the language chosen from the culture and
 * the about box. Dialog results are checked through the caption|text|kind entries that Dismissing
 * returns, so a test can assert how many dialogs opened and which icon they used.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using App.Layout;
using App.Ui;
using Microsoft.Win32;
using SampleData;
using Xunit;
using static App.Tests.Machine;

namespace App.Tests
{
    public class RegistrationTests
    {
        public RegistrationTests()
        {
            WriteSamples();
        }

        [Fact]
        public void UnregisteringAComponentWhoseFileIsGoneRemovesItsKeysAndRow()
        {
            using (var form = Start()) {
                var list = List(form, "measureList");
                Select(list, "Sample Orphan Filter");
                // Assert.Single fails unless exactly one dialog opened, and it returns that
                // dialog's entry.
                var dialog = Assert.Single(Dismissing(() => Call(form, "OnRegistrationMenuItemClick", Get<ToolStripMenuItem>(form, "unregisterMenuItem"), EventArgs.Empty)));
                Assert.EndsWith("|information", dialog);
                Assert.Null(Row(list, "Sample Orphan Filter"));
                // The filter's registry key is removed along with its row, even though its file is
                // gone.
                Assert.Null(Registry.ClassesRoot.OpenSubKey(MachineData.Filters + MachineData.Braced(MachineData.OrphanFilter)));
                // Other rows stay in the list.
                Assert.NotNull(Row(list, "Sample Video Decoder"));
            }
        }

        [Fact]
        public void TheRegistrationToolSucceedsForAPeImageOnly()
        {
            // The sample server file both registers and unregisters; a file that is not a PE image
            // or does not exist gives false.
            Assert.True(PathResolver.RegisterServer(MachineData.ServerFile(DataDirectory)));
            Assert.True(PathResolver.UnregisterServer(MachineData.ServerFile(DataDirectory)));
            Assert.False(PathResolver.RegisterServer(Path.Combine(DataDirectory, "notpe.dll")));
            Assert.False(PathResolver.RegisterServer(Path.Combine(DataDirectory, "missing.dll")));
            // Only the signature at the start of the file leads to the machine field.
            var image = File.ReadAllBytes(MachineData.ServerFile(DataDirectory));
            // The copy also holds "MZ" at byte 1024, yet it still registers, so only the signature
            // at the start counts.
            image[1024] = (byte)'M';
            image[1025] = (byte)'Z';
            var copy = Path.Combine(DataDirectory, "signature64.dll");
            File.WriteAllBytes(copy, image);
            Assert.True(PathResolver.RegisterServer(copy));
        }

        [Fact]
        public void OnlyFileDropsAreAcceptedAndADroppedFileIsRegistered()
        {
            using (var form = Start()) {
                var files = new DataObject(DataFormats.FileDrop, new[] { MachineData.ServerFile(DataDirectory) });
                var drop = new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                // A file drop is accepted with the Copy effect.
                Call(form, "OnUnregisterDragEnter", null, drop);
                Assert.Equal(DragDropEffects.Copy, drop.Effect);
                var text = new DragEventArgs(new DataObject(DataFormats.Text, "x"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                // Text data is refused: the effect stays None.
                Call(form, "OnFileDragEnter", null, text);
                Assert.Equal(DragDropEffects.None, text.Effect);
                var dialog = Assert.Single(Dismissing(() => Call(form, "OnRegisterDragDrop", null, drop)));
                // The success message names the dropped file and shows the information icon.
                Assert.EndsWith("|" + MachineData.ServerFile(DataDirectory) + "|information", dialog);
                var notPe = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(DataDirectory, "notpe.dll") });
                dialog = Assert.Single(Dismissing(() => Call(form, "OnRegisterDragDrop", null, new DragEventArgs(notPe, 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy))));
                // A file that is not a PE image gives a warning whose text ends with its name and
                // a line break.
                Assert.EndsWith("notpe.dll" + Environment.NewLine + "|warning", dialog);
                Assert.NotNull(Row(List(form, "measureList"), "Sample Video Decoder"));
            }
        }
    }

    public class WindowsPathTests
    {
        public WindowsPathTests()
        {
            WriteSamples();
        }

        [Fact]
        public void ThePropertyPageButtonReportsTheFailureInsteadOfThrowing()
        {
            using (var form = Start()) {
                Select(List(form, "measureList"), "Sample Video Decoder");
                // Property pages cannot open here, so the click must end in one reported dialog
                // while the form stays open.
                Assert.Single(Dismissing(() => Call(form, "OnPropertyPagesClick", null, EventArgs.Empty)));
                Assert.True(form.Visible);
            }
        }
    }

    public class PreferredHandlerTests
    {
        public PreferredHandlerTests()
        {
            WriteSamples();
        }

        /// <summary>
        /// Finds a row by handler name in column 1 or column 2, or returns null.
        /// </summary>
        static ListViewItem Entry(ListView list, string handler)
        {
            foreach (ListViewItem item in list.Items) {
                if (item.SubItems[1].Text == handler || item.SubItems[2].Text == handler) {
                    return item;
                }
            }
            return null;
        }

        [Fact]
        public void TheDialogListsEachViewsPreferredHandlersInTheirGroups()
        {
            using (var form = Start()) {
                // The menu item opens the dialog modally, so Dismissing closes it; a second
                // instance is then shown modeless for inspection.
                Assert.Single(Dismissing(() => Call(form, "HandleMenuClick", Get<ToolStripMenuItem>(form, "preferredHandlersMenuItem"), EventArgs.Empty)));
            }
            using (var dialog = new ShellExtensionForm()) {
                dialog.Show();
                Application.DoEvents();
                var native = Get<ListView>(dialog, "listView64");
                var wow = Get<ListView>(dialog, "listView32");
                Assert.True(native.Visible);
                var video = Entry(native, "Sample Video Decoder");
                Assert.Equal("H264", video.Text);
                Assert.Equal("Sample Video Transform", video.SubItems[2].Text);
                // The video handler falls in group 1 and the audio handler in group 0, as in the
                // main list.
                Assert.Same(native.Groups[1], video.Group);
                Assert.Same(native.Groups[0], Entry(native, "Sample Audio Renderer").Group);
                Assert.Equal("Sample Audio Transform", Entry(native, "Sample Audio Renderer").SubItems[2].Text);
                // A handler that is not registered shows a part of its id.
                Assert.NotNull(Entry(native, MachineData.MissingHandler.ToLower().Substring(0, 34)));
                // A handler with no entry in this view is not listed.
                Assert.Null(Entry(native, "Sample Stream Splitter"));
                // The 32-bit radio shows the other view's list and hides the 64-bit one.
                Call(dialog, "RadioButtonClick", Get<RadioButton>(dialog, "radioButton32"), EventArgs.Empty);
                Assert.True(wow.Visible);
                Assert.False(native.Visible);
                Assert.Equal("Sample Legacy Transform", Entry(wow, "Sample Stream Splitter").SubItems[2].Text);
            }
        }
    }

    public class SettingsAndMenuTests
    {
        [Fact]
        public void ClosingWritesTheSettingsAndClearingDataDeletesThemForGood()
        {
            var applicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The settings folder under the application data folder.
            var folder = Path.Combine(applicationData, TextDecoder.Decode(new byte[] { 195, 0, 194, 0, 198, 0, 252, 0, 216, 0, 197, 0, 145, 0, 231, 0, 215, 0, 212, 0, 215, 0, 212, 0, 245, 0 }));
            var form = Start();
            // Closing the form writes the settings, creating the folder.
            form.Close();
            Assert.True(Directory.Exists(folder));
            Assert.NotEmpty(Directory.GetFiles(applicationData));
            form = Start();
            // Clearing data disposes the form and deletes the settings folder.
            Call(form, "HandleMenuClick", Get<ToolStripMenuItem>(form, "clearDataMenuItem"), EventArgs.Empty);
            Assert.True(form.IsDisposed);
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void AJapaneseCultureSelectsTheJapaneseTextsAndAnyOtherTheOthers()
        {
            using (var form = Start()) {
                var culture = Thread.CurrentThread.CurrentCulture;
                try {
                    // LCID 1041 is the Japanese culture; the original culture is restored in
                    // finally.
                    Application.CurrentCulture = new CultureInfo(1041);
                    Assert.Equal(1041, Application.CurrentCulture.LCID);
                    // NotChosen makes ApplyLanguage pick the language from the current culture.
                    AppSettings.Language = UiLanguage.NotChosen;
                    Call(form, "ApplyLanguage");
                    Assert.Equal(UiLanguage.Japanese, AppSettings.Language);
                    Application.CurrentCulture = new CultureInfo("en-US");
                    AppSettings.Language = UiLanguage.NotChosen;
                    Call(form, "ApplyLanguage");
                    Assert.Equal(UiLanguage.Other, AppSettings.Language);
                    // After the language is applied, the More menu item must still drop down the
                    // detail menu.
                    Assert.Same(Get<ContextMenuStrip>(form, "detailMenu"), Get<ToolStripMenuItem>(form, "moreMenuItem").DropDown);
                } finally {
                    Application.CurrentCulture = culture;
                }
            }
        }

        [Fact]
        public void TheAboutBoxOpensFromTheMainMenu()
        {
            using (var form = Start()) {
                // The about box opens modally, and Dismissing closes it so the call can return.
                Assert.Single(Dismissing(() => Call(form, "HandleMenuClick", Get<ToolStripMenuItem>(form, "versionMenuItem"), EventArgs.Empty)));
            }
        }
    }
}
