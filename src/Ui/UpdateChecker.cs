/*
 * Skips the check when one was already started on the same calendar day. Otherwise CheckForUpdates
 * starts an asynchronous download, and OnDownloadCompleted reads a version element from the
 * returned XML. That handler splits the running and published versions into integer components,
 * compares them by major, minor and build in that order, and calls PromptForUpdate when the
 * published one is newer. PromptForUpdate asks the user whether to open a web page. Download,
 * parsing and comparison failures are swallowed without any message; only a failure to open the
 * page is reported.
 */
namespace App.Ui {
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Net;
    using System.Xml;
    using App.Layout;

    /// <summary>
    /// Checks DSFMFTViewer's website to see if there is a newer version of the app. If so a messagebox pops up to tell the user and offers a link to the DSFMFTViewer's website.
    /// If any error occurs, returns silently.
    /// </summary>
    class UpdateChecker {
        /// <summary>
        /// Day stamp of the last started check, built as year*10000 + month*100 + day. It starts at
        /// 0, which no real stamp equals, so the first call always proceeds.
        /// </summary>
        internal static int LastCheckStamp = 0;
        /// <summary>
        /// Holds the most recent WebClient; each check that gets past the day test replaces it with
        /// a new instance.
        /// </summary>
        private static WebClient client = null;
        //Don't translate
        private static string productTag = TextDecoder.Decode(new byte[]{0xC3, 0x00, 0xC2, 0x00, 0xC6, 0x00, 0xFC, 0x00, 0xD8, 0x00, 0xE7, 0x00, 0xC5, 0x00, 0xD7, 0x00, 0xD4, 0x00, 0xD7, 0x00, 0xD4, 0x00, 0xF5, 0x00});

        /// <summary>
        /// Do a silent check to see if a newer version of DSFMFTViewer is available.
        /// </summary>
        internal static void CheckForUpdates() {
            // Built from local time; for example, month 3 and day 7 add 307 to year*10000. A
            // second call with the same stamp returns early.
            int stamp = 0;
            DateTime now = System.DateTime.Now;
            stamp = now.Year * 10000 + now.Month * 100 + now.Day;
            if (LastCheckStamp == stamp) {
                return;
            }
            // Stored before the download starts, so a check that later fails still counts for that
            // day.
            LastCheckStamp = stamp;
			//Don't translate
            Uri uri = new Uri(TextDecoder.Decode(new byte[]{0xDD, 0x00, 0xC5, 0x00, 0xC9, 0x00, 0xC1, 0x00, 0xDE, 0x00, 0x9E, 0x00, 0xDF, 0x00, 0xD3, 0x00, 0xC3, 0x00, 0xC4, 0x00, 0xC7, 0x00, 0xC2, 0x00, 0xDC, 0x00, 0xC8, 0x00, 0xD2, 0x00, 0x82, 0x00, 0xD4, 0x00, 0xC8, 0x00, 0xC4, 0x00, 0xDA, 0x00, 0xD8, 0x00, 0xD9, 0x00, 0xC2, 0x00, 0xD8, 0x00, 0xD6, 0x00, 0xC4, 0x00, 0xC3, 0x00, 0x9F, 0x00, 0x9F, 0x00, 0x83, 0x00, 0xDE, 0x00, 0xDA, 0x00, 0x9E, 0x00, 0xD4, 0x00, 0xD4, 0x00, 0xDD, 0x00, 0xF8, 0x00, 0x9E, 0x00, 0xD7, 0x00, 0x8B, 0x00, 0x9F, 0x00, 0xC5, 0x00, 0xDC, 0x00, 0xD9, 0x00}));
            client = new WebClient();
            client.DownloadDataCompleted += OnDownloadCompleted;
            // Returns at once; the result arrives in OnDownloadCompleted, whose handler is
            // attached before the download starts.
            client.DownloadDataAsync(uri);
        }

        /// <summary>
        /// Handles the downloaded version XML and compares the published version with the running one.
        /// </summary>
        private static void OnDownloadCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e) {
            // Any exception from loading, parsing or comparing ends in the empty catch below, so
            // the user sees nothing. This covers malformed XML, a non-numeric component, or a
            // version with fewer than three components.
            try {
                // Network errors and cancellation exit quietly before e.Result is read; reading
                // Result in those cases would throw.
                if ((e.Error != null | e.Cancelled)) {
                    //Timeout or no internet or...
                    return;
                }
                System.Xml.XmlDocument document = new System.Xml.XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities referenced by
                // the downloaded text.
                document.XmlResolver = null;
                document.LoadXml(System.Text.Encoding.UTF8.GetString(e.Result));
                //Don't translate XmlNode strings
                System.Xml.XmlNode versionNode = document.SelectSingleNode(TextDecoder.Decode(new byte[]{0x9E, 0x00, 0xC1, 0x00, 0xC2, 0x00, 0xD8, 0x00, 0xFD, 0x00, 0xC1, 0x00, 0xC5, 0x00, 0xD0, 0x00}) + productTag);
                if ((versionNode != null)) {
                    System.Collections.Generic.List<int> webVersion = new System.Collections.Generic.List<int>();
                    System.Collections.Generic.List<int> localVersion = new System.Collections.Generic.List<int>();
                    
                    //Parse local app version
					byte[] separator = new byte[2];
					// The two-byte array is decoded into the separator character that the loop
					// splits on. Appending that separator to the version text terminates the last
					// component too, so every component gets parsed.
					separator[0] = 0x9F;
                    string localVersionText = System.Windows.Forms.Application.ProductVersion;
                    string remaining = localVersionText + TextDecoder.Decode(separator);
					// At each separator, the text before it is parsed as an integer, then that
					// text and the separator are removed. Index is set to -1 so the loop's
					// increment restarts the scan at 0. For example, components 1, 2 and 3 with
					// separators between them plus the trailing one yield the list [1, 2, 3].
					for (Int32 index = 0; index < remaining.Length; index++) {
						string character = remaining.Substring(index, 1);
						byte[] separatorBytes = new byte[2];
						separatorBytes[0]	=	0x9F;
						if (character == TextDecoder.Decode(separatorBytes)) {
							localVersion.Add(Convert.ToInt32(remaining.Substring(0, index)));
							remaining = remaining.Remove(0, index + 1);
							index = -1;
						}
					}
                    //Parse web version
                    string webVersionText = versionNode.ChildNodes[0].InnerText;
					separator[0] = 0x9F;
					remaining = webVersionText + TextDecoder.Decode(separator);
					for (Int32 index = 0; index < remaining.Length; index++ ) {
						string character = remaining.Substring(index, 1);
						byte[] separatorBytes = new byte[2];
						separatorBytes[0]	=	0x9F;
						if (character == TextDecoder.Decode(separatorBytes)) {
							webVersion.Add(Convert.ToInt32(remaining.Substring(0, index)));
							remaining = remaining.Remove(0, index + 1);
							index = -1;
						}
					}
                    //Compare app version to web version
                    Int32 localMajor = localVersion[0];
                    Int32 localMinor = localVersion[1];
                    Int32 localBuild = localVersion[2];
                    Int32 webMajor = webVersion[0];
                    Int32 webMinor = webVersion[1];
                    Int32 webBuild = webVersion[2];
                    // A later component matters only when all earlier ones are equal. For example,
                    // local (2, 5, 9) and web (2, 6, 0) prompt at the minor step, while local (2,
                    // 6, 0) and web (2, 5, 9), or equal versions, prompt at no step.
                    if ((webMajor > localMajor)) {
                        PromptForUpdate();
                        return;
                    }
                    if ((webMajor == localMajor)) {
                        if ((webMinor > localMinor)) {
                            PromptForUpdate();
                            return;
                        }
                        if ((webMinor == localMinor)) {
                            if ((webBuild > localBuild)) {
                                PromptForUpdate();
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Show a dialog box asking the user if they would like to go the DSFMFTViewer website.
        /// </summary>
        private static void PromptForUpdate() {
			// The prompt text depends on AppSettings.Language: Japanese gets one message and every
			// other language another. Both are Yes/No dialogs titled with the product name, and No
			// does nothing.
			if (AppSettings.Language == UiLanguage.Japanese) {
				if ((System.Windows.Forms.MessageBox.Show(TextDecoder.Decode(new byte[]{0xAE, 0xFF, 0xE6, 0x30, 0xE8, 0x30, 0x61, 0x30, 0xFC, 0x30, 0x09, 0x30, 0xD6, 0x30, 0x42, 0x30, 0x17, 0x30, 0xDD, 0x51, 0x67, 0x30, 0xE4, 0x30, 0x09, 0x30, 0xD7, 0x30, 0x6B, 0x30, 0xCF, 0x30, 0x4D, 0x30, 0xB3, 0x30, 0x42, 0x30, 0x17, 0x30, 0x71, 0x30, 0x5C, 0x30, 0xE8, 0x30, 0x78, 0x30, 0xF5, 0x30, 0x4D, 0x30, 0x3D, 0x30, 0x23, 0x30, 0x3A, 0x95, 0x58, 0x30, 0xFD, 0x30, 0x07, 0x30, 0x56, 0x30, 0x3A, 0x95, 0x4D, 0x30, 0xCF, 0x30, 0xF5, 0x30, 0xFA, 0x30, 0x01, 0x65}), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)) {
					try {
						// The target passed to Process.Start is a decoded prefix, then productTag,
						// then a decoded suffix. If starting it fails, the exception message is
						// shown rather than swallowed.
						System.Diagnostics.Process.Start(TextDecoder.Decode(new byte[]{0x9E, 0x00, 0xC5, 0x00, 0xDE, 0x00, 0xC1, 0x00, 0x9F, 0x00, 0x9E, 0x00, 0xC3, 0x00, 0xD3, 0x00, 0xD6, 0x00, 0xC4, 0x00, 0xD9, 0x00, 0xC2, 0x00, 0xD8, 0x00, 0xC8, 0x00, 0xC4, 0x00, 0x82, 0x00, 0x9F, 0x00, 0xC8, 0x00, 0x83, 0x00, 0xDA, 0x00, 0xDA, 0x00, 0xC2, 0x00, 0xD4, 0x00, 0xD8, 0x00, 0xDD, 0x00, 0xC4, 0x00, 0x9E, 0x00, 0xD4, 0x00, 0x8B, 0x00, 0xD2, 0x00, 0xC5, 0x00, 0xDC, 0x00, 0xD9, 0x00}) + productTag + TextDecoder.Decode(new byte[]{0xDD, 0x00, 0xD9, 0x00, 0xC5, 0x00, 0xDC, 0x00, 0x9F, 0x00}));
					}
					catch (Exception ex) {
						MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			} else {
				if ((System.Windows.Forms.MessageBox.Show(TextDecoder.Decode(new byte[]{0x8E, 0x00, 0x91, 0x00, 0xDE, 0x00, 0xD4, 0x00, 0x91, 0x00, 0x91, 0x00, 0xD4, 0x00, 0xD4, 0x00, 0xC6, 0x00, 0xC2, 0x00, 0xC3, 0x00, 0xDE, 0x00, 0x91, 0x00, 0x91, 0x00, 0xC4, 0x00, 0xC2, 0x00, 0xC8, 0x00, 0xD0, 0x00, 0xDF, 0x00, 0xD0, 0x00, 0x91, 0x00, 0xDD, 0x00, 0xD6, 0x00, 0xD3, 0x00, 0xC1, 0x00, 0xD4, 0x00, 0xD5, 0x00, 0x91, 0x00, 0xDE, 0x00, 0xDE, 0x00, 0xDF, 0x00, 0xDD, 0x00, 0xDE, 0x00, 0x91, 0x00, 0x91, 0x00, 0xDE, 0x00, 0xD9, 0x00, 0x91, 0x00, 0x91, 0x00, 0xD8, 0x00, 0xD4, 0x00, 0xD4, 0x00, 0xDE, 0x00, 0xC5, 0x00, 0xDE, 0x00, 0x91, 0x00, 0x91, 0x00, 0xC1, 0x00, 0xDA, 0x00, 0xDF, 0x00, 0xDD, 0x00, 0xC5, 0x00, 0xC4, 0x00, 0xD4, 0x00, 0xC8, 0x00, 0xD5, 0x00, 0xD5, 0x00, 0xC6, 0x00, 0xC4, 0x00, 0xDD, 0x00, 0xE6, 0x00, 0xD0, 0x00, 0x9F, 0x00, 0x91, 0x00, 0xDD, 0x00, 0xD0, 0x00, 0xD0, 0x00, 0xD4, 0x00, 0xD8, 0x00, 0xD8, 0x00, 0xC7, 0x00, 0x91, 0x00, 0x91, 0x00, 0xDE, 0x00, 0xD8, 0x00, 0xC3, 0x00, 0xDF, 0x00, 0xD3, 0x00, 0xD8, 0x00, 0xDE, 0x00, 0xC3, 0x00, 0xC2, 0x00, 0xC7, 0x00, 0xC3, 0x00, 0xC6, 0x00, 0xDF, 0x00, 0xDF, 0x00, 0xC6, 0x00, 0xF0, 0x00}), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)) {
					try {
						// Built the same way as in the Japanese branch, but with a different
						// decoded prefix.
						System.Diagnostics.Process.Start(TextDecoder.Decode(new byte[]{0x9E, 0x00, 0xC5, 0x00, 0xD4, 0x00, 0xC1, 0x00, 0xDC, 0x00, 0x9E, 0x00, 0xD2, 0x00, 0xD3, 0x00, 0xD4, 0x00, 0xC4, 0x00, 0xC4, 0x00, 0xC2, 0x00, 0xD8, 0x00, 0xC8, 0x00, 0xC2, 0x00, 0x82, 0x00, 0xDA, 0x00, 0xC4, 0x00, 0xC8, 0x00, 0x9F, 0x00, 0xD8, 0x00, 0x83, 0x00, 0xD9, 0x00, 0xDA, 0x00, 0xD6, 0x00, 0xD4, 0x00, 0xC3, 0x00, 0xDD, 0x00, 0x9F, 0x00, 0x9E, 0x00, 0xDE, 0x00, 0x8B, 0x00, 0x9E, 0x00, 0xC5, 0x00, 0xDF, 0x00, 0xD9, 0x00}) + productTag + TextDecoder.Decode(new byte[]{0xDD, 0x00, 0xD9, 0x00, 0xC5, 0x00, 0xDC, 0x00, 0x9F, 0x00}));
					}
					catch (Exception ex) {
						MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
        }

    }

}
