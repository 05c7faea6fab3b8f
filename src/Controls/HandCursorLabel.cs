namespace App.Controls {
    using System.Windows.Forms;
    /// <summary>
    /// Label for a link: it shows the hand cursor.
    /// </summary>
    public class HandCursorLabel : System.Windows.Forms.Label {
        public HandCursorLabel() {
            this.Cursor = Cursors.Hand;
        }
    }
}
