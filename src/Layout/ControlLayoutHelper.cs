using System.Windows.Forms;
using System.Drawing;
using System;
namespace App.Layout {
    /// <summary>Control manipulation helper methods</summary>
    class ControlLayoutHelper {
        /// <summary>Sets the X value of one group of controls so that their right edge lines up with the other group of controls.</summary>
        /// <param name="leftControls">First group of controls.</param>
        /// <param name="rightControls">Second group of controls.</param>
        /// <param name="spacing">The distance between the controls. Use -1 to use the larger of the combined margins.</param>
        internal static void AlignGroupsRight(Control[] leftControls, Control[] rightControls, int spacing) {
            // Every control in rightControls gets the same X: the largest X + Width + spacing over
            // leftControls. Y is kept. Left controls at X=10 width 50 and X=12 width 70, with
            // spacing 6, give X=88. An empty leftControls gives X=0.
            int rightEdge = 0;
            // -1 is the only sentinel. It becomes the largest right margin of the left group plus
            // the largest left margin of the right group, for example 3 + 3 = 6. Any other value,
            // negative included, is used as given.
            if ((spacing == -1)) {
                Int32 maxRightMargin = 0;
                Int32 maxLeftMargin = 0;
                for (Int32 index = 0; index < leftControls.Length; index++) {
                    Padding margin = leftControls[index].Margin;
                    maxRightMargin = Math.Max(margin.Right, maxRightMargin);
                }
                for (Int32 index = 0; index < rightControls.Length; index++) {
                    maxLeftMargin = Math.Max(rightControls[index].Margin.Left, maxLeftMargin);
                }
                spacing = maxRightMargin + maxLeftMargin;
            }

            for (Int32 index = 0; index < leftControls.Length; index++) {
                Point location = leftControls[index].Location;
                rightEdge = Math.Max(location.X + leftControls[index].Width + spacing, rightEdge);
            }
            for (Int32 index = 0; index < rightControls.Length; index++) {
                rightControls[index].Location = new System.Drawing.Point(rightEdge, rightControls[index].Location.Y);
            }
        }

        /// <summary>Sets the X value two groups of controls so that the left control's right edge lines up with the right control's left edge.</summary>
        /// <param name="left">Left controls.</param>
        /// <param name="right">Right controls.</param>
        /// <param name="spacing">The distance between the controls. Use -1 to use the combined margins of the left and right controls.</param>
        internal static void PlaceRightOf(Control left, Control right, int spacing) {
            // Only X changes: left at X=10, width 80 and margins 3 and 3 give right.X=96.
            if ((spacing == -1)) {
                Padding margin = left.Margin;
                spacing = margin.Right + right.Margin.Left;
            }
            right.Location = new Point(left.Location.X + left.Width + spacing, right.Location.Y);
        }

        /// <summary>Sets the Y value of two groups of controls so that the  upper control's bottom edge lines up with the lower control's top edge.</summary>
        /// <param name="upper">Upper controls.</param>
        /// <param name="lower">Lower controls.</param>
        /// <param name="spacing">The distance between the controls. Use -1 to use the combined margins of the upper and lower controls.</param>
        internal static void PlaceBelow(Control upper, Control lower, int spacing) {
            // Only Y changes, mirroring PlaceRightOf vertically.
            if ((spacing == -1)) {
                Padding margin = upper.Margin;
                spacing = margin.Bottom + lower.Margin.Top;
            }
            lower.Location = new Point(lower.Location.X, upper.Location.Y + upper.Height + spacing);
        }

        /// <summary>Alters the width of a combo box so that the dropdown box is wide enough to fit all the drop down items.</summary>
        /// <param name="comboBox">ComboBox.</param>
        internal static void FitDropDownWidth(ComboBox comboBox) {
            Size textSize = new Size();
            int maxWidth = 0;
            for (int index = 0; index < comboBox.Items.Count; index++) {
                textSize = TextRenderer.MeasureText(comboBox.Items[index].ToString(), comboBox.Font);
                if (maxWidth < textSize.Width) {
                    maxWidth = textSize.Width;
                }
            }
            // More items than MaxDropDownItems means the list shows a vertical scroll bar, which
            // takes width from the text.
            if (comboBox.Items.Count > comboBox.MaxDropDownItems) {
                maxWidth = maxWidth + SystemInformation.VerticalScrollBarWidth;
            }
            // Adds 5 pixels of padding beyond the widest measured item, so an empty list gives 5.
            comboBox.DropDownWidth = maxWidth + 5;
        }

        /// <summary>Resizes a ContextMenuStrip and child items as close to the specified dpi as is possible, assuming it was originally designed with the Compact Framework in mind.</summary>
        /// <param name="menu">ContextMenuStrip to be resized.</param>
        /// <param name="dpi">Desired Dpi resolution.</param>
        internal static void ScaleMenuFonts(ContextMenuStrip menu, float dpi) {
            // The two factors combine to size * dpi / CurrentDpi, since SystemDpi cancels. Each call rescales
            // the current font, so calling twice compounds the change.
            float baseSize = menu.Font.Size * (AppSettings.SystemDpi / AppSettings.CurrentDpi);
            float factor = dpi / AppSettings.SystemDpi;
            menu.Font = new Font(menu.Font.FontFamily, baseSize * factor, menu.Font.Style);
            Type itemType;
            foreach (ToolStripItem item in menu.Items) {
                itemType = item.GetType();
                // This is an exact type match, so subclasses are skipped. Other items keep taking
                // the menu's font unless they have their own set.
                if (itemType == typeof(ToolStripComboBox) || itemType == typeof(ToolStripTextBox)) {
                    baseSize = item.Font.Size * (AppSettings.SystemDpi / AppSettings.CurrentDpi);
                    factor = dpi / AppSettings.SystemDpi;
                    item.Font = new Font(item.Font.FontFamily, baseSize * factor, item.Font.Style);
                }
            }
        }

        /// <summary>Translates a value derived from the Compact Framework at 96 dpi to the .NET framework at another DPI.</summary>
        /// <param name="value">Original value.</param>
        /// <returns>Resized value.</returns>
        internal static float ScaleValue(float value) {
            // Guards the division below; a zero divisor returns value unchanged.
            if ((AppSettings.CurrentDpi == 0)) {
                return value;
            }
            return value * AppSettings.SystemDpi / AppSettings.CurrentDpi;
        }
    }
}
