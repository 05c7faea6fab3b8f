/*
 * Runs the main window's menu commands, help links, interface language and window settings, all as
 * members of MainForm. HandleMenuClick and HandleHelpClick pick their action by comparing the
 * sender with known menu items, and most branches show a failure in a message box instead of
 * throwing. ApplyLanguage sets AppSettings.Language from the command line or the system culture,
 * then sets control labels to match. LoadSettings and SaveSettings move counters, window bounds,
 * splitter and checkbox states between the form and SettingsFile, and hand off to the Simple
 * variants when UsesAltProtocol is set. The clear-data command sets isDataCleared, and
 * SaveSettings then writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using App.Layout;

namespace App.Ui
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Each branch matches sender by reference against one menu item, does its work and
		/// returns, so a sender that matches none of them does nothing.
		/// </summary>
		private void HandleMenuClick(Object sender, EventArgs e)
		{
			if (sender == preferredHandlersMenuItem)
			{
				ShellExtensionForm shellForm = new ShellExtensionForm();
				shellForm.ShowDialog();
				// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
				// disposed here once the dialog returns.
				shellForm.Dispose();
				return ;
			}
			if (sender == openFolderMenuItem)
			{
				try
				{
					// Process.Start hands the path to the shell, which opens the folder under
					// Application.StartupPath with its default handler; a missing folder or a
					// failed launch goes to the catch below.
					System.Diagnostics.Process.Start(System.IO.Path.Combine(
						Application.StartupPath,
						TextDecoder.Decode(new byte[]{197, 0, 212, 0, 197, 0, 213, 0, 
							212, 0, 252, 0, 159, 0, 208, 0, 201, 0, 227, 0})));
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				return ;
			}
			if (sender == clearDataMenuItem)
			{
				try
				{
					// The folder lies under the user's roaming application data folder.
					string dataFolder = System.IO.Path.Combine(
						Environment.GetFolderPath(
							Environment.SpecialFolder.ApplicationData),
						TextDecoder.Decode(new byte[]{195, 0, 194, 0, 198, 0, 252, 0, 
							216, 0, 197, 0, 145, 0, 231, 0, 215, 0, 212, 0, 
							215, 0, 212, 0, 245, 0}));
					// When the folder doesn't exist, nothing is deleted, the form stays open and
					// no message is shown.
					if (System.IO.Directory.Exists(dataFolder))
					{
						// Passing true removes the folder together with all its files and
						// subfolders.
						System.IO.Directory.Delete(dataFolder, true);
						// Set this before Close(), because SaveSettings checks it and skips
						// writing. Otherwise the settings file could be written again after the
						// data was cleared.
						isDataCleared = true;
						Close();
					}
				}
				catch(Exception ex)
				{
					// A failure while deleting lands here before isDataCleared is set, so the form
					// stays open and later saves still run.
					MessageBox.Show(ex.Message,
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				return ;
			}
			if (sender == versionMenuItem)
			{
				AboutForm aboutForm = new AboutForm();
				// The window title is built in a different order for Japanese than for other languages.
				if (AppSettings.Language == UiLanguage.Japanese)
				{
					aboutForm.Text = Application.ProductName + 
						TextDecoder.Decode(new byte[]{215, 48, 218, 48, 213, 48, 245, 48, 145, 0});
				}
				else
				{
					aboutForm.Text = TextDecoder.Decode(new byte[]{145, 0, 211, 0, 196, 0, 
						222, 0, 197, 0, 240, 0}) + Application.ProductName
                        + TextDecoder.Decode(new byte[]{159, 0, 159, 0, 159, 0});
				}
				// The dialog is modal, so aboutForm is not disposed until the user closes it.
				aboutForm.ShowDialog();
				aboutForm.Dispose();
				return ;
			}
			return ;
		}

		#region Webアクセス
		private void HandleHelpClick(Object sender, EventArgs e)
		{
			// Update repaints the form's invalidated areas at once, so the window is redrawn
			// before the launch call runs.
			this.Update();
			if (AppSettings.Language == UiLanguage.Japanese)
			{
				// For Japanese, one address is tried first. Any failure falls through to a second
				// address, and only a failure of that one is reported.
				try
				{
					// The string to start is built from decoded text placed around
					// Application.ProductName, so the product name becomes part of the target.
					System.Diagnostics.Process.Start(
						TextDecoder.Decode(new byte[]{140, 0, 208, 0, 210, 0, 221, 0, 
							219, 0, 222, 0, 196, 0, 211, 0, 142, 0, 196, 0, 
							222, 0, 194, 0, 159, 0, 200, 0, 216, 0, 208, 0, 
							220, 0, 131, 0, 241, 0, 130, 0, 214, 0, 196, 0, 
							208, 0, 159, 0, 221, 0, 218, 0, 210, 0, 212, 0, 
							220, 0, 221, 0, 194, 0, 139, 0, 211, 0, 197, 0, 
							212, 0, 216, 0, 197, 0, 220, 0}) + 
							Application.ProductName + 
							TextDecoder.Decode(new byte[]{140, 0, 117, 91, 213, 0, 
							151, 0, 211, 0, 222, 0, 105, 78, 200, 0, 145, 0}) + 
							TextDecoder.Decode(new byte[]{184, 255, 226, 48, 232, 48, 207, 48, 
							230, 48, 176, 144, 56, 48, 230, 48, 251, 48, 186, 78, 
							22, 94, 245, 48, 253, 136, 41, 98, 223, 48, 101, 143, 
							13, 143, 158, 99, 230, 48, 249, 81, 59, 48, 49, 146, 
							179, 48, 82, 83, 228, 48, 35, 48, 215, 48, 84, 119, 
							80, 79, 234, 48, 207, 48, 207, 48, 223, 48, 179, 48, 
							185, 255}));
					return ;
				}
				catch
				{
					try
					{
						// This second target is one fixed decoded string and does not include the
						// product name.
						System.Diagnostics.Process.Start(TextDecoder.Decode(
							new byte[]{221, 0, 197, 0, 197, 0, 193, 0, 159, 0, 158, 0, 
							197, 0, 211, 0, 223, 0, 196, 0, 213, 0, 194, 0, 221, 0, 
							200, 0, 208, 0, 130, 0, 158, 0, 200, 0, 222, 0, 218, 0,
							159, 0, 194, 0, 195, 0, 216, 0, 214, 0, 196, 0, 217, 0,
							212, 0, 216, 0, 210, 0, 196, 0, 220, 0, 159, 0, 220, 0,
							131, 0, 216, 0, 218, 0, 158, 0, 212, 0, 222, 0, 221, 0, 
							208, 0, 158, 0, 212, 0, 139, 0, 217, 0, 197, 0, 220, 0, 
							217, 0}));
						return ;
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message,
							Application.ProductName,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}
				}
				return ;
			}
			// For every language but Japanese, the target has three parts: this base, an optional
			// part chosen by sender, and a tail that ends in Application.ProductName.
			String url = TextDecoder.Decode(new byte[]{140, 0, 197, 0, 216, 0, 193, 0, 223, 0, 139, 0, 
				197, 0, 158, 0, 196, 0, 198, 0, 238, 0, 159, 0, 212, 0, 208, 0, 194, 0, 193, 0, 
				217, 0, 221, 0, 218, 0, 210, 0, 216, 0, 220, 0, 210, 0, 210, 0, 156, 0, 216, 0, 
				238, 0, 211, 0, 213, 0, 223, 0, 210, 0, 198, 0, 195, 0, 211, 0, 194, 0, 210, 0, 
				212, 0, 142, 0, 158, 0, 220, 0, 216, 0, 140, 0, 156, 0, 194, 0, 214, 0, 201, 0, 
				158, 0, 221, 0, 222, 0, 210, 0, 159, 0, 151, 0, 208, 0, 222, 0, 200, 0, 197, 0, 
				193, 0, 213, 0, 198, 0, 211, 0, 198, 0, 197, 0, 158, 0, 222, 0, 194, 0, 238, 0, 
				197, 0, 213, 0, 217, 0});
			// A sender that matches none of the three items leaves the base as it is, and the tail
			// is appended directly to it.
			if (sender == siteMenuItem)
			{
				url += TextDecoder.Decode(new byte[]{253, 0, 235, 0, 251, 0, 132, 0, 253, 0, 226, 0, 135, 0, 
					228, 0, 251, 0, 228, 0, 227, 0, 255, 0, 130, 0});
			}
			else if (sender == forumMenuItem)
			{
				url += TextDecoder.Decode(new byte[]{133, 0, 230, 0, 228, 0, 134, 0, 245, 0, 247, 0, 250, 0, 
					242, 0, 244, 0, 229, 0, 226, 0, 233, 0, 224, 0});
			}
			else if (sender == mirrorMenuItem)
			{
				url += TextDecoder.Decode(new byte[]{255, 0, 228, 0, 226, 0, 252, 0, 247, 0, 245, 0, 250, 0, 
					253, 0, 252, 0, 232, 0, 132, 0, 240, 0, 228, 0});
			}
			url = url + TextDecoder.Decode(new byte[]{140, 0, 216, 0, 220, 0, 212, 0, 223, 0, 238, 0, 220, 0, 
				208, 0, 197, 0, 212, 0, 151, 0}) + Application.ProductName;
			try
			{
				// Failures here show as a warning, not an error, the same as in the Japanese
				// branch.
				System.Diagnostics.Process.Start(url);
				return ;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			return ;
		}
		#endregion

		#region コマンドライン操作
		private void ApplyLanguage()
		{
			// GetCommandLineArgs puts the program path at index 0, so the scan checks it too. The
			// first argument that matches either text wins, and the break skips the rest.
			String[] args = Environment.GetCommandLineArgs();
			for (int index = 0; index < args.Length; index++)
			{
				// String == compares ordinally, so an argument matches only when it equals the
				// text exactly, with the same case.
				if (args[index] == TextDecoder.Decode(new byte[]{219, 0, 221, 0, 158, 0}))
				{
					AppSettings.Language = (UiLanguage.Japanese);
					break;
				}
				else if (args[index] == TextDecoder.Decode(new byte[]{212, 0, 221, 0, 158, 0}))
				{
					AppSettings.Language = (UiLanguage.Other);
					break;
				}
			}
			// NotChosen means no language was chosen on the command line, so the system culture decides.
			// LCID 1041 is Japanese (Japan); every other culture gets Other.
			if (AppSettings.Language == UiLanguage.NotChosen)
			{
				// This only runs when AppSettings.Language is still NotChosen. A language set
				// before this method, or one from the command line, is kept.
				if (Application.CurrentCulture.LCID == 1041)
				{
					AppSettings.Language = (UiLanguage.Japanese);
				}
				else
				{
					AppSettings.Language = (UiLanguage.Other);
				}
			}
			if (AppSettings.Language == UiLanguage.Japanese)
			{
				// Each assignment replaces the designer text of one control with decoded text.
				groupCheck.Text = TextDecoder.Decode(new byte[]{139, 121, 90, 48, 102, 48, 77, 48, 
					217, 136, 1, 48});
				autoSizeCheckBox.Text = TextDecoder.Decode(new byte[]{139, 121, 21, 48, 102, 48, 217, 136, 
					14, 48});
				registerButton.Text = TextDecoder.Decode(new byte[]{159, 0, 131, 147, 159, 0, 159, 0, 
					202, 118});
				unregisterButton.Text = TextDecoder.Decode(new byte[]{213, 150, 82, 137, 131, 147, 202, 118});
				openFolderButton.Text = TextDecoder.Decode(new byte[]{159, 0, 92, 48, 159, 0, 18, 48, 
					119, 48, 96, 48, 159, 0, 102, 48});
				reregisterMenuItem.Text = TextDecoder.Decode(new byte[]{131, 147, 202, 118, 60, 81});
				unregisterMenuItem.Text = TextDecoder.Decode(new byte[]{213, 150, 82, 137, 131, 147, 202, 118});
				checkUpdateMenuItem.Text = TextDecoder.Decode(new byte[]{58, 48, 174, 103, 167, 83, 232, 48, 
					172, 82});
				// The copy item takes the label just set, so both update items always show the
				// same text.
				checkUpdateCopyMenuItem.Text = checkUpdateMenuItem.Text;
				editMeritMenuItem.Text = TextDecoder.Decode(new byte[]{159, 0, 91, 48, 159, 0, 121, 48, 184, 
					89, 35, 48, 149, 80, 69, 102, 114, 48, 159, 0, 80, 48});
				applyMeritButton.Text = TextDecoder.Decode(new byte[]{43, 91, 156, 138});
				settingsMenuItem.Text = TextDecoder.Decode(new byte[]{77, 48, 101, 48, 2, 48});
				copySelectedItem.Text = TextDecoder.Decode(new byte[]{77, 48, 47, 98, 2, 48, 238, 48, 81, 
					48, 119, 48, 21, 48, 19, 48, 35, 48, 230, 48, 101, 48, 201, 144});
				copyAllItem.Text = TextDecoder.Decode(new byte[]{77, 48, 215, 48, 2, 48, 19, 48, 81, 
					48, 119, 48, 21, 48, 35, 48, 223, 48, 101, 48, 217, 81});
				preferredHandlersMenuItem.Text = TextDecoder.Decode(new byte[]{159, 0, 249, 81, 159, 0, 245, 0, 
					247, 0, 247, 0, 158, 0, 252, 0, 226, 0, 229, 0, 145, 0, 159, 0, 155, 81});
				autoStartMenuItem.Text = TextDecoder.Decode(new byte[]{84, 119, 97, 48, 35, 48, 9, 48, 86, 
					48, 66, 48, 77, 48, 171, 144, 1, 101});
				moreMenuItem.Text = TextDecoder.Decode(new byte[]{159, 0, 105, 78, 159, 0, 159, 0, 117, 91});
				openFolderMenuItem.Text = TextDecoder.Decode(new byte[]{159, 0, 212, 0, 159, 0, 213, 0, 58, 149, 212, 0, 
					145, 0, 35, 48, 252, 0, 254, 48, 208, 0, 159, 0, 227, 0});
				clearDataMenuItem.Text = TextDecoder.Decode(new byte[]{213, 150, 43, 91, 35, 48, 16, 48, 
					21, 48, 90, 48, 100, 48, 251, 82, 156, 138});
				versionMenuItem.Text = Application.ProductName + TextDecoder.Decode(new byte[]{159, 0, 218, 48, 159, 0, 215, 48, 245, 48, 213, 48, 159, 0, 145, 0});
			}
			else
			{
				// Only these labels are replaced for Other. All other controls keep their designer
				// text.
				reregisterMenuItem.Text = TextDecoder.Decode(new byte[]{195, 0, 212, 0, 197, 0, 212, 0, 216, 0, 
					214, 0, 194, 0, 195, 0, 212, 0, 227, 0});
				unregisterMenuItem.Text = TextDecoder.Decode(new byte[]{195, 0, 223, 0, 197, 0, 212, 0, 216, 0, 
					214, 0, 194, 0, 195, 0, 212, 0, 228, 0});
				checkUpdateMenuItem.Text = TextDecoder.Decode(new byte[]{212, 0, 223, 0, 216, 0, 197, 0, 208, 0, 
					216, 0, 221, 0, 216, 0, 203, 0, 248, 0});
				checkUpdateCopyMenuItem.Text = checkUpdateMenuItem.Text;
				// Under Other, moreMenuItem opens detailMenu instead of the help page. Removing a
				// handler that was never attached does nothing, so this line is harmless either
				// way.
				moreMenuItem.Click -= new System.EventHandler(HandleHelpClick);
				// With detailMenu as its DropDown, the item opens a submenu and works as a parent
				// item.
				moreMenuItem.DropDown = detailMenu;
				versionMenuItem.Text = TextDecoder.Decode(new byte[]{159, 0, 211, 0, 159, 0, 197, 0, 196, 0, 222, 0, 
					159, 0, 240, 0});
				return ;
			}
		}
		#endregion

		#region 基本設定
		/// <summary>
		/// Reads counters, window bounds and checkbox states. Current form values act as defaults,
		/// so a missing node leaves that setting unchanged. Every exception is swallowed. The
		/// finally block always applies bounds, splitter and grouping, even after the early
		/// first-run return.
		/// </summary>
		private void LoadSettings()
		{
			// The alternate mode reads with LoadSettingsSimple and writes with SaveSettingsSimple,
			// not with the code below.
			if (UsesAltProtocol)
			{
				LoadSettingsSimple();
				return;
			}
			XmlDocument doc = new XmlDocument();
			XmlNode node = null;
			// These hold the current size and location, and finally writes them back even if no
			// file is read.
			Int32 width = Width;
			Int32 height = Height;
			Int32 left, top;
			String settingsPath;
			Boolean autoSize;
			left = Location.X;
			top = Location.Y;
			try
			{
				settingsPath = System.IO.Path.Combine(
					Environment.GetFolderPath(
						Environment.SpecialFolder.ApplicationData),
					TextDecoder.Decode(new byte[]{214, 0, 194, 0, 215, 0, 252, 0, 222, 0, 197, 0, 237, 0, 
						231, 0, 212, 0, 198, 0, 212, 0, 216, 0, 195, 0, 145, 0, 210, 0, 215, 0,
						223, 0, 215, 0, 216, 0, 245, 0}));
				// Only the existence of this path is checked here; the document itself is read
				// through SettingsFile.LoadXmlDocument.
				if (System.IO.File.Exists(settingsPath))
				{
					doc = SettingsFile.LoadXmlDocument("");
				}
				else
				{
					// Month is at most 12 and day at most 31, so each gets its own two decimal
					// digits, and a later day always gives a larger stamp.
					DateTime now = DateTime.Now;
					// The same stamp as UpdateChecker's: the date as yyyymmdd.
					UpdateChecker.LastCheckStamp = now.Year * 10000 + now.Month * 100 + now.Day;
					// With no file, SaveSettings writes a new one with this stamp at once. The
					// return still passes through finally, which reapplies the current bounds.
					SaveSettings();
					return ;
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{197, 0, 222, 0, 196, 0, 215, 0, 242, 0, 214, 0, 194, 0, 195, 0, 
						158, 0, 197, 0, 222, 0, 216, 0, 223, 0, 208, 0, 196, 0, 196, 0, 212, 0,
						216, 0, 222, 0, 223, 0, 223, 0, 210, 0}));
				if (node != null)
				{
					// Convert.ToUInt32 throws on text that is not a non-negative number. The catch
					// then stops reading all the settings that follow, while finally still applies
					// the values read so far.
					AppSettings.StartCount = System.Convert.ToUInt32(node.InnerText);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{223, 0, 222, 0, 216, 0, 215, 0, 195, 0, 214, 0, 231, 0, 
						195, 0, 212, 0, 197, 0, 200, 0, 222, 0, 216, 0, 158, 0, 222, 0, 223, 0, 
						197, 0, 223, 0, 215, 0, 216, 0, 255, 0, 208, 0, 198, 0, 196, 0, 212, 0,
						216, 0, 194, 0, 223, 0, 222, 0, 210, 0}));
				if (node != null)
				{
					// Boolean.ToString writes "True" or "False", which Convert.ToBoolean accepts
					// in any case; other text throws and ends reading.
					autoStartMenuItem.Checked = System.Convert.ToBoolean(node.InnerText);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{212, 0, 222, 0, 216, 0, 215, 0, 218, 0, 214, 0, 212, 0, 
						195, 0, 242, 0, 197, 0, 255, 0, 222, 0, 194, 0, 158, 0, 221, 0, 208, 0,
						223, 0, 197, 0, 216, 0, 199, 0, 208, 0, 217, 0, 196, 0, 210, 0, 216, 0,
						229, 0, 223, 0, 220, 0, 210, 0}));
				if (node != null)
				{
					UpdateChecker.LastCheckStamp = System.Convert.ToInt32(node.InnerText);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{217, 0, 222, 0, 213, 0, 215, 0, 230, 0, 214, 0, 195, 0, 
						195, 0, 215, 0, 197, 0, 223, 0, 222, 0, 216, 0, 158, 0, 208, 0, 222, 0, 
						196, 0, 220, 0, 216, 0, 216, 0, 223, 0, 197, 0, 210, 0}));
				if (node != null)
				{
					// Int32.TryParse does not throw. When the text does not parse, it sets its out
					// value to 0, and finally applies that value. The same holds for height, left,
					// top and splitterPosition below.
					Int32.TryParse(node.InnerText, out width);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{197, 0, 222, 0, 214, 0, 215, 0, 212, 0, 214, 0, 220, 0, 
						195, 0, 222, 0, 197, 0, 158, 0, 223, 0, 222, 0, 216, 0, 215, 0, 208, 0,
						195, 0, 196, 0, 249, 0, 216, 0, 216, 0, 223, 0, 217, 0, 210, 0}));
				if (node != null)
				{
					Int32.TryParse(node.InnerText, out height);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{233, 0, 222, 0, 222, 0, 215, 0, 220, 0, 214, 0, 222, 0, 
						195, 0, 158, 0, 197, 0, 222, 0, 216, 0, 223, 0, 208, 0, 215, 0, 196, 0,
						195, 0, 216, 0, 253, 0, 223, 0, 210, 0, 210, 0}));
				if (node != null)
				{
					Int32.TryParse(node.InnerText, out left);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{232, 0, 222, 0, 222, 0, 215, 0, 220, 0, 214, 0, 222, 0, 
						195, 0, 158, 0, 197, 0, 222, 0, 216, 0, 223, 0, 208, 0, 215, 0, 196, 0, 
						195, 0, 216, 0, 253, 0, 223, 0, 210, 0, 210, 0}));
				if (node != null)
				{
					Int32.TryParse(node.InnerText, out top);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{212, 0, 222, 0, 223, 0, 215, 0, 197, 0, 214, 0, 216, 0, 
						195, 0, 193, 0, 197, 0, 158, 0, 223, 0, 222, 0, 216, 0, 194, 0, 208, 0,
						245, 0, 196, 0, 194, 0, 216, 0, 208, 0, 223, 0, 210, 0, 210, 0}));
				if (node != null)
				{
					Int32.TryParse(node.InnerText, out splitterPosition);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{193, 0, 222, 0, 222, 0, 215, 0, 246, 0, 214, 0, 248, 0, 
						195, 0, 222, 0, 197, 0, 194, 0, 222, 0, 223, 0, 158, 0, 216, 0, 217, 0, 
						208, 0, 198, 0, 196, 0, 223, 0, 216, 0, 195, 0, 223, 0, 196, 0, 210, 0}));
				if (node != null)
				{
					// groupingEnabled is a field, so it keeps its earlier value only when the node
					// is missing; finally copies it to groupCheck.
					Boolean.TryParse(node.InnerText, out groupingEnabled);
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{212, 0, 222, 0, 200, 0, 215, 0, 198, 0, 214, 0, 217, 0,
						195, 0, 158, 0, 197, 0, 222, 0, 216, 0, 223, 0, 208, 0, 194, 0, 196, 0, 222, 0,
						216, 0, 229, 0, 223, 0, 193, 0, 210, 0}));
				if (node != null)
				{
					autoSize = true;
					// When the text does not parse, Boolean.TryParse writes false to autoSize,
					// replacing the true set above, and the box is unchecked.
					Boolean.TryParse(node.InnerText, out autoSize);
					autoSizeCheckBox.Checked = autoSize;
				}
				return ;
			}
			catch
			{
			}
			finally
			{
				// This runs on success, after any swallowed exception and after the first-run
				// return, so the form always gets these values.
				Location = new Point(left, top);
				Size = new Size(width, height);
				// Math.Max keeps the splitter from moving left of where it is now. With
				// SplitterDistance at 200, a stored 150 gives 200 and a stored 320 gives 320. The
				// result is also kept in splitterPosition.
				splitterPosition = Math.Max(mainSplitter.SplitterDistance, splitterPosition);
				mainSplitter.SplitterDistance = splitterPosition;
				groupCheck.Checked = groupingEnabled;
			}
		}

		/// <summary>
		/// Builds the settings text in memory from fixed decoded pieces and the current values,
		/// then passes the whole string to SettingsFile.SaveSettingsCopy in one call. Each value
		/// sits between its own pair of decoded pieces, so the order of the Append calls decides
		/// the order in the output.
		/// </summary>
		private void SaveSettings()
		{
			if (UsesAltProtocol)
			{
				SaveSettingsSimple();
				return ;
			}
			if (isDataCleared)
			{
				return ;
			}
			// Nothing is written until every value has been converted, so a failure while building
			// leaves the stored settings untouched.
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 142, 0, 147, 0, 220, 0, 159, 0, 145, 0, 147, 0, 212, 0, 223, 0, 
					194, 0, 216, 0, 222, 0, 195, 0, 140, 0, 199, 0, 128, 0, 221, 0, 129, 0, 201, 0, 142, 0,
					141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 210, 0, 222, 0, 223, 0, 197, 0, 216, 0, 195, 0, 196, 0, 214, 0,
					208, 0, 215, 0, 216, 0, 222, 0, 223, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 195, 0, 222, 0, 199, 0, 194, 0, 194, 0, 199, 0, 222, 0, 195, 0, 
					143, 0, 141, 0, 128, 0, 158, 0, 223, 0, 212, 0, 216, 0, 216, 0, 216, 0, 216, 0, 212, 0,
					223, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 196, 0, 194, 0, 212, 0, 253, 0, 253, 0, 212, 0, 194, 0, 196, 0, 
					143, 0, 141, 0, 158, 0, 197, 0, 194, 0, 216, 0, 195, 0, 195, 0, 216, 0, 194, 0, 197, 0,
					141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 196, 0, 223, 0, 212, 0, 222, 0, 242, 0, 196, 0, 194, 0, 197, 0, 
					141, 0}) + AppSettings.StartCount.ToString() + TextDecoder.Decode(new byte[]{143, 0, 158, 0, 223, 0, 194, 0, 222,
					0, 242, 0, 212, 0, 196, 0, 196, 0, 197, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 223, 0, 222, 0, 197, 0, 194, 0, 215, 0, 212, 0, 255, 0, 198, 0,
					212, 0, 231, 0, 200, 0, 195, 0, 216, 0, 216, 0, 222, 0, 223, 0, 141, 0}) +
					autoStartMenuItem.Checked.ToString() + TextDecoder.Decode(new byte[]{143, 0, 158, 0, 222, 0, 222, 0, 194, 0, 216,
					0, 212, 0, 200, 0, 198, 0, 212, 0, 255, 0, 231, 0, 215, 0, 195, 0, 197, 0, 216, 0, 223,
					0, 223, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 221, 0, 220, 0, 194, 0, 229, 0, 255, 0, 210, 0, 242, 0, 217, 0,
					212, 0, 199, 0, 218, 0, 197, 0, 216, 0, 208, 0, 212, 0, 141, 0}) + UpdateChecker.LastCheckStamp.ToString() +
					TextDecoder.Decode(new byte[]{143, 0, 158, 0, 220, 0, 208, 0, 229, 0, 197, 0, 210, 0, 199, 0, 217, 0,
					242, 0, 212, 0, 255, 0, 218, 0, 194, 0, 216, 0, 221, 0, 212, 0, 141, 0}));
			String width, height, left, top;
			// A minimized window's Bounds do not hold its normal size and position, so
			// RestoreBounds is stored instead. That way the next start opens at the normal size
			// and place.
			if (WindowState == FormWindowState.Minimized)
			{
				width = RestoreBounds.Width.ToString();
				height = RestoreBounds.Height.ToString();
				left = RestoreBounds.X.ToString();
				top = RestoreBounds.Y.ToString();
			}
			else
			{
				width = Bounds.Width.ToString();
				height = Bounds.Height.ToString();
				left = Bounds.X.ToString();
				top = Bounds.Y.ToString();
			}
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 215, 0, 197, 0, 195, 0, 216, 0, 230, 0, 220, 0, 213, 0, 222, 0,
					217, 0, 141, 0}) +
					width + TextDecoder.Decode(new byte[]{143, 0, 158, 0, 197, 0, 222, 0, 216, 0, 230, 0, 220, 0, 195, 0,
					213, 0, 215, 0, 217, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 215, 0, 217, 0, 195, 0, 216, 0, 212, 0, 249, 0, 220, 0, 214, 0,
					222, 0, 197, 0, 141, 0}) +
					height + TextDecoder.Decode(new byte[]{143, 0, 158, 0, 217, 0, 222, 0, 216, 0, 220, 0, 249, 0, 212, 0,
					195, 0, 214, 0, 215, 0, 197, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 215, 0, 210, 0, 195, 0, 253, 0, 220, 0, 222, 0, 222, 0, 233, 0,
					141, 0}) +
					left + TextDecoder.Decode(new byte[]{143, 0, 158, 0, 210, 0, 222, 0, 253, 0, 220, 0, 195, 0, 222, 0,
					215, 0, 233, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 215, 0, 210, 0, 195, 0, 253, 0, 220, 0, 222, 0, 222, 0, 232, 0,
					141, 0}) +
					top + TextDecoder.Decode(new byte[]{143, 0, 158, 0, 210, 0, 222, 0, 253, 0, 220, 0, 195, 0, 222, 0,
					215, 0, 232, 0, 141, 0}));
			// The live SplitterDistance is saved, not the splitterPosition field, so a drag made
			// during this session is kept.
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 194, 0, 210, 0, 245, 0, 208, 0, 197, 0, 194, 0, 216, 0, 223, 0,
					193, 0, 212, 0, 141, 0}) + mainSplitter.SplitterDistance.ToString() +
					TextDecoder.Decode(new byte[]{143, 0, 158, 0, 210, 0, 193, 0, 208, 0, 216, 0, 194, 0, 197, 0, 245, 0,
					223, 0, 194, 0,212, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 194, 0, 196, 0, 222, 0, 195, 0, 248, 0, 223, 0, 246, 0, 198, 0,
					222, 0, 217, 0, 193, 0, 141, 0}) + groupCheck.Checked.ToString() +
					TextDecoder.Decode(new byte[]{143, 0, 158, 0, 196, 0, 217, 0, 195, 0, 198, 0, 223, 0, 248, 0, 246, 0,
					222, 0, 222, 0, 194, 0, 193, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 194, 0, 193, 0, 222, 0, 229, 0, 198, 0, 200, 0, 217, 0, 212, 0,
					141, 0}) + autoSizeCheckBox.Checked.ToString() + TextDecoder.Decode(new byte[]{143, 0, 158, 0, 193, 0, 217, 0, 
					229, 0, 198, 0, 222, 0, 200, 0, 194, 0, 212, 0, 141, 0}));
			builder.Append(
				TextDecoder.Decode(new byte[]{143, 0, 158, 0, 222, 0, 222, 0, 197, 0, 215, 0, 195, 0, 196, 0, 214, 0,
					216, 0, 208, 0, 223, 0, 216, 0, 210, 0, 223, 0, 141, 0}));
			// SaveSettingsCopy receives the finished text; the alternate mode and the cleared-data
			// case have already returned before this point.
			SettingsFile.SaveSettingsCopy(builder.ToString());
		}

		/// <summary>
		/// Reads only the splitter position, grouping and auto-size. For the first two, it tries
		/// one node and then a second one if the first is missing. If both are missing, it falls
		/// back to 250 and false.
		/// </summary>
		private void LoadSettingsSimple()
		{
			XmlDocument doc = null;
			XmlNode node = null;
			try
			{
				doc = SettingsFile.LoadXmlDocument("");
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{212, 0, 222, 0, 223, 0, 215, 0, 197, 0, 214, 0, 216, 0, 
						195, 0, 193, 0, 197, 0, 158, 0, 222, 0, 212, 0, 158, 0, 212, 0, 194, 0,
						231, 0, 220, 0, 215, 0, 197, 0, 215, 0, 216, 0, 213, 0, 198, 0, 223, 0,
						195, 0, 216, 0, 194, 0, 208, 0, 245, 0, 196, 0, 194, 0, 216, 0, 208, 0,
						223, 0, 210, 0, 210, 0}));
				if (node == null)
				{
					node = doc.SelectSingleNode(
						TextDecoder.Decode(new byte[]{212, 0, 222, 0, 223, 0, 215, 0, 197, 0, 214, 0, 216, 0, 
							195, 0, 193, 0, 197, 0, 194, 0, 222, 0, 247, 0, 158, 0, 194, 0, 247, 0,
							226, 0, 245, 0, 252, 0, 223, 0, 229, 0, 216, 0, 226, 0, 208, 0, 245, 0,
							196, 0, 194, 0, 216, 0, 208, 0, 223, 0, 210, 0, 210, 0}));
				}
				if (node != null)
				{
					// Convert.ToInt32 throws on text that is not a number. The catch then skips
					// grouping and auto-size, and finally uses whatever splitterPosition already
					// held.
					splitterPosition = Convert.ToInt32(node.InnerText);
				}
				else
				{
					splitterPosition = 250;
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{193, 0, 222, 0, 222, 0, 215, 0, 246, 0, 214, 0, 248, 0, 
						195, 0, 222, 0, 197, 0, 194, 0, 222, 0, 195, 0, 158, 0, 198, 0, 194, 0,
						216, 0, 220, 0, 197, 0, 215, 0, 231, 0, 215, 0, 212, 0, 213, 0, 212, 0,
						223, 0, 158, 0, 216, 0, 217, 0, 208, 0, 198, 0, 196, 0, 223, 0, 216, 0,
						195, 0, 223, 0, 196, 0, 210, 0}));
				if (node == null)
				{
					node = doc.SelectSingleNode(
						TextDecoder.Decode(new byte[]{193, 0, 222, 0, 222, 0, 215, 0, 246, 0, 214, 0, 248, 0, 
							195, 0, 222, 0, 197, 0, 226, 0, 222, 0, 229, 0, 158, 0, 252, 0, 226, 0,
							247, 0, 194, 0, 245, 0, 247, 0, 223, 0, 194, 0, 216, 0, 217, 0, 208, 0,
							198, 0, 196, 0, 223, 0, 216, 0, 195, 0, 223, 0, 196, 0, 210, 0}));
				}
				if (node != null)
				{
					// Convert.ToBoolean throws on text other than "true" or "false" in any case;
					// groupingEnabled then keeps its earlier value.
					groupingEnabled = Convert.ToBoolean(node.InnerText);
				}
				else
				{
					groupingEnabled = false;
				}
				node = doc.SelectSingleNode(
					TextDecoder.Decode(new byte[]{212, 0, 222, 0, 200, 0, 215, 0, 198, 0, 214, 0, 217, 0, 
						195, 0, 158, 0, 197, 0, 212, 0, 222, 0, 212, 0, 158, 0, 231, 0, 194, 0,
						215, 0, 220, 0, 215, 0, 197, 0, 213, 0, 216, 0, 223, 0, 198, 0, 216, 0,
						195, 0, 208, 0, 194, 0, 196, 0, 222, 0, 216, 0, 229, 0, 223, 0, 193, 0,
						210, 0}));
				if (node != null)
				{
					Boolean autoSize = true;
					Boolean.TryParse(node.InnerText, out autoSize);
					// Boolean.TryParse writes false to autoSize on text it cannot parse, so the
					// box is then unchecked.
					autoSizeCheckBox.Checked = autoSize;
				}
				return ;
			}
			catch
			{
			}
			finally
			{
				// The splitter and grouping box are applied only when firstItemValueA and
				// firstItemValueB both equal the empty string. Otherwise the values just read stay
				// in the fields. The auto-size box was already set inside try.
				if (firstItemValueA == "" && firstItemValueB == "")
				{
					// As in LoadSettings, Math.Max lets a stored value only widen the splitter: a
					// current 200 with a stored 250 gives 250, and with a stored 100 it stays 200.
					splitterPosition = Math.Max(mainSplitter.SplitterDistance, splitterPosition);
					mainSplitter.SplitterDistance = splitterPosition;
					groupCheck.Checked = groupingEnabled;
				}
			}
		}
		#endregion
	}
}
