/*
 * Finds, registers and unregisters server files tied to class ids, checks whether those ids appear
 * under several registry roots, and supplies small helpers for reading native memory and calling
 * COM vtable slots. Registration, and unregistration by file, start an external tool whose path
 * and arguments come from TextDecoder.Decode, and count an exit code of 0 as success. When no
 * server file exists, the four-argument UnregisterServer deletes the id's keys itself: it asks
 * CheckRegistration first, then picks locations by scope and registryView. IsX86Image reads a
 * file's PE header and decides which tool location a 64-bit process uses. The pointer helpers
 * share no state, and callers own every buffer and interface pointer they pass in.
 */
using System;
using ComInterop;

namespace App.Layout {
    /// <summary>
    /// Stateless static helpers. Every member is internal static, so callers need no instance and
    /// the registry and tool methods can run in any order. Each one opens and closes its own keys,
    /// streams or processes within the call.
    /// </summary>
    internal class PathResolver {
        /// <summary>
        /// Builds a key path from a decoded root, the class id and a decoded suffix, then reads
        /// that key's default value. It returns that value, or an empty string when the key is
        /// missing or any step throws. The key is opened read-only (false), unlike the writable
        /// opens in CheckRegistration and UnregisterServer.
        /// </summary>
        internal static string GetInprocServerPath(string classId, int registryView) {
            Microsoft.Win32.RegistryKey key = null;
            string value = "";
            string result;
            try {
                // Only an id of exactly 36 characters gets the decoded prefix and suffix added
                // around it. An id of any other length is used as given, so a caller that passes
                // an id already wrapped is not wrapped twice.
                if (classId.Length == 36) {
                    byte[] openBytes = new byte[] { 202, 0 };
                    string prefix = TextDecoder.Decode(openBytes);
                    string id = classId;
                    byte[] closeBytes = new byte[] { 204, 0 };
                    classId = prefix + id + TextDecoder.Decode(closeBytes);
                }
                // View 3264 selects the longer decoded root. Every other value, 64 included, falls
                // through to the shorter root in the else branch. The decoded suffix after the id
                // is the same in both branches.
                if (registryView == 3264) {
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
                        0
                    }) + classId + TextDecoder.Decode(new byte[] {
                        131,
                        0,
                        248,
                        0,
                        195,
                        0,
                        193,
                        0,
                        199,
                        0,
                        222,
                        0,
                        212,
                        0,
                        226,
                        0,
                        210,
                        0,
                        195,
                        0,
                        195,
                        0,
                        212,
                        0,
                        223,
                        0,
                        130,
                        0,
                        237,
                        0
                    }), false);
                } else {
                    // Uses the same id and decoded suffix as the 3264 branch. Only the root text
                    // in front of the id differs.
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
                        0
                    }) + classId + TextDecoder.Decode(new byte[] {
                        131,
                        0,
                        248,
                        0,
                        195,
                        0,
                        193,
                        0,
                        199,
                        0,
                        222,
                        0,
                        212,
                        0,
                        226,
                        0,
                        210,
                        0,
                        195,
                        0,
                        195,
                        0,
                        212,
                        0,
                        223,
                        0,
                        130,
                        0,
                        237,
                        0
                    }), false);
                }
                // A missing key leaves value as the empty string it started with, so "not
                // registered" and "registered with an empty path" return the same result.
                if (key != null) {
                    // The empty name asks for the key's default value. The second argument makes
                    // GetValue return "" instead of null when that value is absent, so ToString
                    // does not throw in that case.
                    value = key.GetValue("", "").ToString();
                }
                result = value;
                return result;
            } catch {
                // Any exception, including a null classId failing on the Length check, turns into
                // an empty string. Callers cannot tell it apart from an absent key.
                result = "";
                return result;
            } finally {
                // Runs on both return paths, so the key opened by either branch is closed exactly
                // once.
                if (key != null) {
                    key.Close();
                }
            }
        }
        /// <summary>
        /// Runs the decoded registration tool on serverPath, waits for it to finish, and returns
        /// true only when it exits with code 0. Where the tool is found depends on whether this
        /// process is 32-bit and whether the target file is an x86 image.
        /// </summary>
        internal static bool RegisterServer(string serverPath) {
            // Starts non-zero so that a failure to start or wait, which the empty catch swallows,
            // still makes the method return false.
            int exitCode = 1;
            string systemDirectory = Environment.SystemDirectory;
            // This instance is replaced by the one Process.Start returns in whichever branch runs.
            // The finally block closes only the variable's final value.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            try {
                try {
                    // A 4-byte IntPtr means a 32-bit process. The tool is then taken from
                    // SystemDirectory as reported to this process, and the target file's image
                    // type is not checked.
                    if (IntPtr.Size == 4) {
                        string toolPath = System.IO.Path.Combine(systemDirectory, TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        // The argument is the decoded opening text, serverPath, the decoded
                        // closing text and a decoded option suffix, in that order. The opening and
                        // closing byte tables are identical.
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        // Process.Start can return null. In that case the later WaitForExit
                        // throws, the catch swallows it, and exitCode stays 1.
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    } else if (PathResolver.IsX86Image(serverPath)) {
                        // A 64-bit process registering an x86 image takes the tool from a decoded
                        // directory under the parent of SystemDirectory instead of from
                        // SystemDirectory itself. The file name is the same as in the other
                        // branches.
                        string toolPath = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(systemDirectory), TextDecoder.Decode(new byte[] {
                            133,
                            0,
                            200,
                            0,
                            230,
                            0,
                            222,
                            0,
                            230,
                            0,
                            194,
                            0,
                            135,
                            0,
                            226,
                            0
                        })), TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    } else {
                        // A 64-bit process with a target that IsX86Image rejects uses the same
                        // tool path as the 32-bit branch.
                        string toolPath = System.IO.Path.Combine(systemDirectory, TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    }
                    // Blocks until the tool exits; there is no timeout, so a tool that never exits
                    // stalls the caller.
                    process.WaitForExit();
                    exitCode = process.ExitCode;
                } catch {
                }
            } finally {
                // Runs even when Start or WaitForExit threw, so a started process handle is
                // released on every path that reaches here.
                if (process != null) {
                    process.Close();
                }
            }
            // Only exit code 0 counts as success. Any other code, or the initial 1 left after a
            // swallowed exception, returns false.
            if (exitCode == 0) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same tool selection, start, wait and exit-code check as RegisterServer. The only
        /// difference is a longer decoded argument suffix after the quoted path, which begins with
        /// the same three byte pairs as the registration suffix.
        /// </summary>
        internal static bool UnregisterServer(string serverPath) {
            int exitCode = 1;
            string systemDirectory = Environment.SystemDirectory;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            try {
                try {
                    if (IntPtr.Size == 4) {
                        string toolPath = System.IO.Path.Combine(systemDirectory, TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        // This suffix byte table has six pairs where RegisterServer's has three.
                        // The extra pairs select the unregister behaviour of the same tool.
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0,
                            196,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    } else if (PathResolver.IsX86Image(serverPath)) {
                        // A 64-bit process with an x86 target again takes the tool from the
                        // decoded directory under SystemDirectory's parent.
                        string toolPath = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(systemDirectory), TextDecoder.Decode(new byte[] {
                            133,
                            0,
                            200,
                            0,
                            230,
                            0,
                            222,
                            0,
                            230,
                            0,
                            194,
                            0,
                            135,
                            0,
                            226,
                            0
                        })), TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0,
                            196,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    } else {
                        string toolPath = System.IO.Path.Combine(systemDirectory, TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0,
                            196,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    }
                    // No timeout here either, and a null process from Start throws into the empty
                    // catch, leaving the result false.
                    process.WaitForExit();
                    exitCode = process.ExitCode;
                } catch {
                }
            } finally {
                if (process != null) {
                    process.Close();
                }
            }
            if (exitCode == 0) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unregisters either by running the tool on an existing serverPath or, when there is no
        /// such file, by deleting the id's registry keys directly. It returns true when the tool
        /// exits with 0 or when the deletion pass finishes without throwing, and false when both
        /// serverPath and classId are empty.
        /// </summary>
        internal static bool UnregisterServer(string serverPath, string classId, ExtensionEntry.ScopeKind scope, int registryView) {
            int exitCode = 1;
            string systemDirectory = Environment.SystemDirectory;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            try {
                // An empty classId skips this check. CheckRegistration returns false only when it
                // throws, for example on an id shorter than it can take Substring from, so this
                // early return fires only in that case.
                if (classId != "" && !PathResolver.CheckRegistration(classId, scope, registryView)) {
                    return false;
                }
                Microsoft.Win32.RegistryKey key;
                // The tool runs only when serverPath names a file that exists. Otherwise control
                // moves to the registry branch, provided classId is not empty.
                if (serverPath != "" && System.IO.File.Exists(serverPath)) {
                    if (IntPtr.Size == 4) {
                        string toolPath = System.IO.Path.Combine(systemDirectory, TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        // Uses the same long decoded suffix as the single-argument
                        // UnregisterServer.
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0,
                            196,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    } else if (PathResolver.IsX86Image(serverPath)) {
                        string toolPath = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(systemDirectory), TextDecoder.Decode(new byte[] {
                            133,
                            0,
                            200,
                            0,
                            230,
                            0,
                            222,
                            0,
                            230,
                            0,
                            194,
                            0,
                            135,
                            0,
                            226,
                            0
                        })), TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0,
                            196,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    } else {
                        string toolPath = System.IO.Path.Combine(systemDirectory, TextDecoder.Decode(new byte[] {
                            212,
                            0,
                            212,
                            0,
                            212,
                            0,
                            194,
                            0,
                            131,
                            0,
                            130,
                            0,
                            195,
                            0,
                            199,
                            0,
                            159,
                            0,
                            214,
                            0,
                            201,
                            0,
                            195,
                            0
                        }));
                        byte[] openBytes = new byte[] { 147, 0 };
                        string opening = TextDecoder.Decode(openBytes);
                        string target = serverPath;
                        byte[] closeBytes = new byte[] { 147, 0 };
                        process = System.Diagnostics.Process.Start(toolPath, opening + target + TextDecoder.Decode(closeBytes) + TextDecoder.Decode(new byte[] {
                            194,
                            0,
                            158,
                            0,
                            145,
                            0,
                            196,
                            0,
                            158,
                            0,
                            145,
                            0
                        }));
                    }
                    // Process.Start can return null. WaitForExit then throws into the outer catch,
                    // and exitCode stays 1.
                    process.WaitForExit();
                    exitCode = process.ExitCode;
                } else if (classId != "") {
                    // The registry branch needs no process. The Process created at the top stays
                    // in the variable and is what the finally block closes.
                    key = null;
                    // Wraps a bare 36-character id the same way GetInprocServerPath and
                    // CheckRegistration do, so the paths built below match the ones those methods
                    // probe.
                    if (classId.Length == 36) {
                        byte[] openBytes = new byte[] { 202, 0 };
                        string prefix = TextDecoder.Decode(openBytes);
                        string id = classId;
                        byte[] closeBytes = new byte[] { 204, 0 };
                        classId = prefix + id + TextDecoder.Decode(closeBytes);
                    }
                    // For scope 0 only the first of three locations that exists is deleted. First
                    // comes ClassesRoot with FilterInstancesWow64 or FilterInstances and the
                    // wrapped id, then ClassesRoot with MediaObjectsWow64 or MediaObjects and the
                    // bare id, then CurrentUser with UserFilterInstances or
                    // UserFilterInstancesWow64. This order differs from the probe order in
                    // CheckRegistration.
                    if (scope == 0) {
                        // The key with the id is opened writable only to test that it exists. The
                        // deletion itself happens from the parent key opened next.
                        if (registryView == 3264) {
                            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstancesWow64 + classId, true);
                        } else {
                            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstances + classId, true);
                        }
                        // Closes the probe key before reopening its parent, so no handle into the
                        // subtree is held while DeleteSubKeyTree runs on it.
                        if (key != null) {
                            key.Close();
                            if (registryView == 3264) {
                                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstancesWow64, true);
                            } else {
                                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstances, true);
                            }
                            if (key != null) {
                                try {
                                    // A failed delete, such as denied access, is swallowed. The
                                    // method goes on and can still report success.
                                    key.DeleteSubKeyTree(classId);
                                } catch {
                                }
                                key.Close();
                            }
                        } else {
                            if (registryView == 3264) {
                                // Substring(1, 36) drops the first character of the wrapped id and
                                // keeps the next 36. An id shorter than 37 characters makes it
                                // throw into the outer catch, which leaves exitCode at 1.
                                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjectsWow64 + classId.Substring(1, 36), true);
                            } else {
                                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjects + classId.Substring(1, 36), true);
                            }
                            if (key != null) {
                                key.Close();
                                if (registryView == 3264) {
                                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjectsWow64, true);
                                } else {
                                    key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjects, true);
                                }
                                if (key != null) {
                                    try {
                                        // Deletes under the bare id, matching the name probed just
                                        // above.
                                        key.DeleteSubKeyTree(classId.Substring(1, 36));
                                    } catch {
                                    }
                                    key.Close();
                                }
                            } else {
                                // The CurrentUser branch tests registryView against 64, so view
                                // 3264 selects UserFilterInstancesWow64 here.
                                if (registryView == 64) {
                                    // In this fallback the id stays wrapped, as in the
                                    // FilterInstances probe.
                                    key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstances + classId, true);
                                } else {
                                    key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64 + classId, true);
                                }
                                if (key != null) {
                                    key.Close();
                                    if (registryView == 64) {
                                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstances, true);
                                    } else {
                                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64, true);
                                    }
                                    if (key != null) {
                                        try {
                                            // Failures are swallowed here too. Reaching this point
                                            // does not mean the subtree is gone.
                                            key.DeleteSubKeyTree(classId);
                                        } catch {
                                        }
                                        key.Close();
                                    }
                                }
                            }
                        }
                    } else {
                        // Any scope other than 0 looks only under TransformsWow64 or Transforms
                        // with the bare 36-character id.
                        if (registryView == 3264) {
                            // Substring throws for ids shorter than 37 characters. The outer catch
                            // then keeps exitCode at 1.
                            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.TransformsWow64 + classId.Substring(1, 36), true);
                        } else {
                            key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.Transforms + classId.Substring(1, 36), true);
                        }
                        // As in the scope 0 paths, the id key is only a presence test. Deletion
                        // goes through the reopened parent.
                        if (key != null) {
                            key.Close();
                            if (registryView == 3264) {
                                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.TransformsWow64, true);
                            } else {
                                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.Transforms, true);
                            }
                            if (key != null) {
                                try {
                                    key.DeleteSubKeyTree(classId.Substring(1, 36));
                                } catch {
                                }
                                key.Close();
                            }
                        }
                    }
                    // Runs for every scope after the scope-specific deletion. It opens the decoded
                    // root that GetInprocServerPath and CheckRegistration put in front of the id,
                    // writable this time.
                    if (registryView == 3264) {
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
                            0
                        }), true);
                    } else {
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
                            0
                        }), true);
                    }
                    if (key != null) {
                        try {
                            // Removes the whole wrapped-id subtree under that root. If it is
                            // absent, the exception is swallowed like the other deletes.
                            key.DeleteSubKeyTree(classId);
                        } catch {
                        }
                        key.Close();
                    }
                    // Set no matter whether any key was found or deleted. Any exception thrown
                    // before this line skips it, and the method returns false.
                    exitCode = 0;
                }
            } catch {
            } finally {
                // In the registry branch this is the Process created at the top, which was never
                // started.
                if (process != null) {
                    process.Close();
                }
            }
            // For example, an empty serverPath with a non-empty classId whose deletions all ran
            // returns true, while empty serverPath and empty classId leave exitCode at 1 and
            // return false.
            if (exitCode == 0) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Probes the decoded root and then scope-specific locations for the class id, stopping at
        /// the first key that opens. It returns false only when an exception is thrown; when every
        /// probe misses, it still returns true.
        /// </summary>
        internal static bool CheckRegistration(string classId, ExtensionEntry.ScopeKind scope, int registryView) {
            Microsoft.Win32.RegistryKey key = null;
            bool result;
            try {
                // Same wrapping rule as the other methods: only a 36-character id gets the decoded
                // prefix and suffix.
                if (classId.Length == 36) {
                    byte[] openBytes = new byte[] { 202, 0 };
                    string prefix = TextDecoder.Decode(openBytes);
                    string id = classId;
                    byte[] closeBytes = new byte[] { 204, 0 };
                    classId = prefix + id + TextDecoder.Decode(closeBytes);
                }
                if (registryView == 3264) {
                    // Opened writable, so a key that exists but cannot be written to reads as
                    // absent or makes OpenSubKey throw. The result of this first probe does not
                    // decide the return value.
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
                        0
                    }) + classId, true);
                } else {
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
                        0
                    }) + classId, true);
                }
                // Setting key to null after closing stops the finally block from closing the same
                // handle a second time.
                if (key != null) {
                    key.Close();
                    key = null;
                }
                // For scope 0 the probes run in a fixed order and stop at the first hit. First
                // comes ClassesRoot with FilterInstancesWow64 or FilterInstances and the wrapped
                // id, then CurrentUser with UserFilterInstances or UserFilterInstancesWow64, then
                // ClassesRoot with MediaObjectsWow64 or MediaObjects and the bare id.
                if (scope == 0) {
                    if (registryView == 3264) {
                        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstancesWow64 + classId, true);
                    } else {
                        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.FilterInstances + classId, true);
                    }
                    // The early return leaves this key open here. The finally block closes it.
                    if (key != null) {
                        result = true;
                        return result;
                    }
                    // This probe compares registryView with 64 rather than 3264, so view 3264
                    // selects UserFilterInstancesWow64 here.
                    if (registryView == 64) {
                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstances + classId, true);
                    } else {
                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(LocalizedStrings.SecondaryStrings.UserFilterInstancesWow64 + classId, true);
                    }
                    if (key != null) {
                        result = true;
                        return result;
                    }
                    // Strips the wrapping for the MediaObjects probe. For a wrapped id of 38
                    // characters, Substring(1, 36) returns characters 1 to 36, which is the
                    // original bare id when the decoded prefix is one character long.
                    classId = classId.Substring(1, 36);
                    if (registryView == 3264) {
                        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjectsWow64 + classId, true);
                    } else {
                        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.MediaObjects + classId, true);
                    }
                    if (key != null) {
                        result = true;
                        return result;
                    }
                } else {
                    // Substring(1, 36) throws for ids shorter than 37 characters, which sends
                    // control to the catch and returns false.
                    classId = classId.Substring(1, 36);
                    if (registryView == 3264) {
                        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.TransformsWow64 + classId, true);
                    } else {
                        key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(LocalizedStrings.SecondaryStrings.Transforms + classId, true);
                    }
                    if (key != null) {
                        result = true;
                        return result;
                    }
                }
                // Reached when no probe found a key, and it still returns true. The scope probes
                // therefore only shorten the path and never change the answer.
                result = true;
                return result;
            } catch {
                // Any exception, such as a null id or a Substring out of range, is the only way
                // this method returns false.
                result = false;
                return result;
            } finally {
                // Closes whichever key was left open by an early return, or does nothing when the
                // last probe found nothing.
                if (key != null) {
                    key.Close();
                }
            }
        }
        /// <summary>
        /// Reads the start of the file, finds the PE header through the offset after the first MZ
        /// pair, and compares the header's machine field with 332. Any failure leaves machine at
        /// its default of 332, so a missing or unreadable file returns true.
        /// </summary>
        internal static bool IsX86Image(string path) {
            System.IO.FileStream stream = null;
            // Only the first 4096 bytes are read. A header offset beyond that range makes the
            // later read throw, the catch swallows it, and the method returns true.
            byte[] buffer = new byte[4096];
            int count = 0;
            int peOffset = 0;
            // The default equals the value tested at the end, so every error path and every file
            // where no header is found counts as a match.
            ushort machine = 332;
            try {
                try {
                    // Opening a missing or locked file throws into the empty catch, which leaves
                    // the default answer in place.
                    stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // A single Read can return fewer bytes than requested. Only the first count
                    // bytes are then scanned, although the buffer is still indexed up to its full
                    // length.
                    count = stream.Read(buffer, 0, buffer.Length);
                    for (int index = 0; index < count; index++) {
                        // 77 and 90 are the MZ signature, and the 32-bit value 60 bytes past it is
                        // the offset of the PE header. The loop stops at the first match, so a
                        // later MZ pair in the image data does not move peOffset.
                        if (buffer[index] == 77 && buffer[index + 1] == 90) {
                            // Reads a little-endian 32-bit value. For example, bytes 128, 0, 0, 0
                            // at index+60 give peOffset 128, so the header is looked for at buffer
                            // offset 128. Note that this offset is added to 0 rather than to
                            // index.
                            peOffset = BitConverter.ToInt32(buffer, index + 60);
                            break;
                        }
                    }
                    // A file with no MZ pair, or an offset of 0 or below, keeps machine at 332 and
                    // returns true.
                    if (peOffset > 0) {
                        // The machine field sits 4 bytes past the 4-byte PE signature. With
                        // peOffset 128 it is read from bytes 132 and 133 as a little-endian 16-bit
                        // value.
                        machine = BitConverter.ToUInt16(buffer, peOffset + 4);
                    }
                } catch {
                }
            } finally {
                if (stream != null) {
                    stream.Close();
                }
            }
            // Any other machine value, such as one read from a header that starts with a different
            // code, returns false.
            if (machine == 332) {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies count 16-byte blocks from native memory into Guid values, reading byte by byte at
        /// offset 16 * index. For count 2 it reads bytes 0 to 15 and then 16 to 31. A count of 0
        /// returns null, not an empty array.
        /// </summary>
        internal static Guid[] ReadGuids(IntPtr buffer, uint count) {
            Guid[] result = null;
            if (count > 0U) {
                result = new Guid[count];
                // One scratch array is reused for every element. new Guid(bytes) copies the 16
                // bytes into the value-type Guid, so later overwrites do not change earlier
                // results.
                byte[] bytes = new byte[16];
                for (int index = 0; index < count; index++) {
                    for (int offset = 0; offset < 16; offset++) {
                        // The offset is computed in int, so it overflows once 16 * index passes
                        // int.MaxValue. The caller keeps ownership of buffer and must keep it
                        // valid for count * 16 bytes.
                        bytes[offset] = System.Runtime.InteropServices.Marshal.ReadByte(buffer, 16 * index + offset);
                    }
                    result[index] = new Guid(bytes);
                }
            }
            return result;
        }
        /// <summary>
        /// Marshals count consecutive NativeRecord structures out of native memory, stepping by
        /// Marshal.SizeOf(NativeRecord). For size 24, element 2 is read at buffer + 48. A count of
        /// 0 returns null, and the method never frees buffer.
        /// </summary>
        internal static NativeRecord[] ReadRecords(IntPtr buffer, uint count) {
            NativeRecord[] result = null;
            IntPtr item = IntPtr.Zero;
            // The stride is the marshaled size, not the managed size. The native array must
            // therefore be laid out exactly as NativeRecord's marshaling describes.
            int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(NativeRecord));
            int pointerSize = IntPtr.Size;
            if (count > 0U) {
                result = new NativeRecord[count];
                for (int index = 0; index < count; index++) {
                    // On a 32-bit process the address is formed with ToInt32 so the sum fits the
                    // pointer width. On a 64-bit process ToInt64 keeps the high bits of the
                    // address.
                    if (pointerSize == 4) {
                        item = new IntPtr(buffer.ToInt32() + size * index);
                    } else {
                        item = new IntPtr(buffer.ToInt64() + size * index);
                    }
                    // PtrToStructure copies each record into a new managed value. The results stay
                    // valid after the caller releases the native buffer.
                    result[index] = (NativeRecord)System.Runtime.InteropServices.Marshal.PtrToStructure(item, typeof(NativeRecord));
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the HRESULT unchanged, 0 on success. When it succeeds, result holds an interface
        /// pointer with a reference the caller must release.
        /// </summary>
        internal static int QueryInterface(IntPtr instance, Guid interfaceId, out IntPtr result) {
            // interfaceId is a by-value copy, so passing it by ref to Marshal does not change the
            // caller's Guid.
            return System.Runtime.InteropServices.Marshal.QueryInterface(instance, ref interfaceId, out result);
        }
        /// <summary>
        /// Clears length bytes one WriteByte call at a time. A length of 0 or less writes nothing.
        /// The caller must own at least length writable bytes at buffer.
        /// </summary>
        internal static void ZeroMemory(IntPtr buffer, int length) {
            for (int index = 0; index < length; index++) {
                System.Runtime.InteropServices.Marshal.WriteByte(buffer, index, 0);
            }
        }
        /// <summary>
        /// Turns one slot of a COM object's vtable into a callable delegate. delegateType must
        /// match that slot's native signature, including the leading this pointer, or the call will
        /// corrupt the stack. No reference is added to instance.
        /// </summary>
        internal static Delegate GetVtableDelegate(IntPtr instance, int slot, Type delegateType) {
            // The first pointer-sized value at a COM interface pointer is the address of its
            // vtable.
            IntPtr vtable = System.Runtime.InteropServices.Marshal.ReadIntPtr(instance);
            // Slots are pointer-sized. For slot 3, a 64-bit process reads at vtable + 24 and a
            // 32-bit process at vtable + 12.
            IntPtr function = System.Runtime.InteropServices.Marshal.ReadIntPtr(vtable, IntPtr.Size * slot);
            // The delegate does not keep instance alive. The caller must hold its reference for as
            // long as it calls the delegate.
            return System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(function, delegateType);
        }
    }
}
