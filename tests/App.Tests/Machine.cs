/*
 * Builds the private test machine and gives tests reach into the form. The static constructor runs
 * before any member is used; it requires HOME in the temp folder, points the registry to a folder
 * under Root and puts the data folder first on PATH. Start creates and shows a new MainForm, Get
 * and Call read private fields and invoke private methods by name, and Dismissing closes every
 * modal dialog a callback opens and records it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using App.Ui;
using SampleData;

namespace App.Tests
{
    /// <summary>
    /// A private registry and home folder, the sample machine data, and access to the form's
    /// parts as the program joins them.
    /// </summary>
    static class Machine
    {
        /// <summary>
        /// The process id keeps parallel test runs from sharing a registry or data folder.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "app-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        public static readonly string DataDirectory = Path.Combine(Root, "data");
        /// <summary>
        /// Finds private and public, instance and static members alike, so handlers and fields are
        /// reached whatever their access.
        /// </summary>
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        static Machine()
        {
            // Mono reads HOME (where CurrentUser lives) at start, so the test command sets it.
            if (!Environment.GetEnvironmentVariable("HOME").StartsWith(Path.GetTempPath().TrimEnd('/'))) {
                throw new InvalidOperationException("Run the tests with HOME in a temporary folder.");
            }
            // The registry keys the tests write go to a file tree under Root instead of the user's
            // real registry.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
            // Putting the data folder first makes path searches find the sample files there before
            // any others.
            Environment.SetEnvironmentVariable("PATH", DataDirectory + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public static void WriteSamples()
        {
            MachineData.Write(DataDirectory);
        }

        public static MainForm Start()
        {
            // Each close counts a start; a count of 1 would greet with a first-run message box.
            App.Layout.AppSettings.StartCount = 0;
            var form = new MainForm();
            form.Show();
            // Processes pending messages so load and layout have run before a test inspects the
            // form.
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object target, string name)
        {
            // A missing field makes GetField return null and this line throw; a field of another
            // type fails the cast.
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        public static object Call(object target, string name, params object[] arguments)
        {
            // GetMethod takes no argument types, so a method name with overloads makes it throw;
            // arguments must match the one method exactly.
            return target.GetType().GetMethod(name, Members).Invoke(target, arguments);
        }

        public static ListView List(MainForm form, string name)
        {
            return Get<ListView>(form, name);
        }

        /// <summary>
        /// Returns the first row whose text matches, or null if none does.
        /// </summary>
        public static ListViewItem Row(ListView list, string text)
        {
            foreach (ListViewItem item in list.Items) {
                if (item.Text == text) {
                    return item;
                }
            }
            return null;
        }

        public static void Select(ListView list, string text)
        {
            list.SelectedItems.Clear();
            // A text that matches no row throws here, because Row returned null.
            Row(list, text).Selected = true;
            Application.DoEvents();
        }

        /// <summary>Runs action and closes the dialogs it opens; returns, for each, its caption
        /// and, for a message box, its text and its icon's kind.</summary>
        public static List<string> Dismissing(Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires inside the message
            // loop of a modal dialog that action opened.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate {
                // The open forms are copied first because closing one changes
                // Application.OpenForms while it is being enumerated.
                foreach (Form open in new List<Form>(EnumerateForms())) {
                    if (open.Modal) {
                        var text = open.GetType().GetField("msgbox_text", Members);
                        var icon = open.GetType().GetField("icon_image", Members);
                        // Each entry reads caption|text|icon kind; a form without the message box
                        // fields gives empty text and kind.
                        captions.Add(open.Text + "|" + (text == null ? "" : text.GetValue(open)) + "|" + (icon == null ? "" : IconKind(icon.GetValue(open))));
                        open.Close();
                    }
                }
            };
            timer.Start();
            try {
                action();
            } finally {
                timer.Stop();
                timer.Dispose();
            }
            return captions;
        }

        static string IconKind(object icon)
        {
            // Compares by reference with the shared SystemIcons instances; any other icon gives an
            // empty kind.
            if (icon == System.Drawing.SystemIcons.Information) {
                return "information";
            }
            if (icon == System.Drawing.SystemIcons.Warning) {
                return "warning";
            }
            return icon == System.Drawing.SystemIcons.Error ? "error" : "";
        }

        static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form open in Application.OpenForms) {
                yield return open;
            }
        }
    }
}
