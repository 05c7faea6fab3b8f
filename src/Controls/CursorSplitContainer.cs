namespace App.Controls {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    /// <summary>
    /// Custom SplitContainer ("splitterPanel") to fix bug where the splitterPanel cursor
    /// gets reset to default after using dropdown menus.
    /// </summary>
    public class CursorSplitContainer : System.Windows.Forms.SplitContainer {
        /// <summary>
        /// WM_SETCURSOR is sent whenever the cursor moves over the window. These ids are the
        /// standard user32 system cursor ids for the north-south (32645) and west-east (32644)
        /// sizing cursors.
        /// </summary>
        private const int WM_SETCURSOR = 0x0020;
        private const int IDC_SIZENS = 32512 + 133;
        private const int IDC_SIZEWE = 32512 + 132;

        /// <summary>
        /// Replacement WndProc to override certain window messages to prevent bug in .NET
        /// </summary>
        /// <param name="m">The message</param>
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            // This is handled only while the splitter can move; a fixed splitter falls through to
            // the base handler and gets the ordinary cursor. Vertical orientation means a vertical
            // bar dragged sideways, hence the west-east cursor.
            if ((m.Msg == WM_SETCURSOR && !IsSplitterFixed)) {
                IntPtr cursor = System.IntPtr.Zero;
                if ((this.Orientation == System.Windows.Forms.Orientation.Vertical)) {
                    // A null instance makes LoadCursor return the shared system cursor.
                    cursor = LoadCursor(System.IntPtr.Zero, IDC_SIZEWE);
                }
                else {
                    cursor = LoadCursor(System.IntPtr.Zero, IDC_SIZENS);
                }
                SetCursor(cursor);
                // The message is consumed without reaching the base handler, so nothing after this
                // resets the cursor set above.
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


        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((components != null)) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.   
        // Do not modify it using the code editor.
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }


        #endregion

        #region " Public Methods "

        public CursorSplitContainer() {
            InitializeComponent();
        }
        #endregion

    }

}
