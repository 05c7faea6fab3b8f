namespace App.Controls {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Drawing;
    /// <summary>
    /// Customized Label to fix bug with label cursor disappearing after using dropdown menus.
    /// Also limit display of label to a single line and offer ellipsis for display if text is clipped.
    /// </summary>
    public class EllipsisLabel : System.Windows.Forms.Label {
        /// <summary>
        /// IDC_HAND is the standard user32 hand cursor id (32649).
        /// </summary>
        private const int WM_SETCURSOR = 0x0020;
        private const int IDC_HAND = 32512 + 137;

        /// <summary>
        /// Replacement WndProc to override some odd behaviors with the label cursor.
        /// </summary>
        /// <param name="m">The message</param>
        protected override void WndProc(ref Message m) {
            // Only a Hand cursor is forced; any other Cursor value gets the default handling. The
            // message is consumed so the base handler cannot replace the hand.
            if (m.Msg == WM_SETCURSOR & this.Cursor == Cursors.Hand) {
                IntPtr cursor = LoadCursor(System.IntPtr.Zero, IDC_HAND);
                SetCursor(cursor);
                m.Result = IntPtr.Zero;
            }
            else {
                base.WndProc(ref m);
            }
        }

        #region " Windows Form Designer generated code "

        private System.ComponentModel.IContainer components;



        [DllImport("user32.dll")]
        private static extern IntPtr LoadCursor(IntPtr instance, int cursorName);

        [DllImport("user32.dll")]
        private static extern IntPtr SetCursor(IntPtr cursor);


        public EllipsisLabel() {
            InitializeComponent();
        }

        //Overrides OnPaint to do text-trimming calculations
        protected override void OnPaint(PaintEventArgs e) {
            // The base painting is replaced entirely, so only Text, Font and ForeColor shape the
            // text. Without a word-break flag the text stays on one line. PathEllipsis puts the
            // ellipsis inside the text and keeps its end in view.
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.PathEllipsis);
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
    }
}
