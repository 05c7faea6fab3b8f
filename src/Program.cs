using System;
using System.Windows.Forms;
using App.Ui;

namespace App
{
    static class Program
    {
        /// <summary>
        /// Starts the main window, or, with the argument LaunchHelperProcess passes, the 32-bit
        /// helper's hidden window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0 && args[0] == TextDecoder.Decode(new byte[] { 133, 0, 199, 0, 198, 0, 212, 0, 230, 0, 195, 0, 212, 0, 198, 0, 222, 0, 216, 0, 135, 0, 158, 0 })) {
                MainForm.RunHelper();
                return;
            }
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
