using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.Controls;
using App.Layout;

namespace App.Ui
{
    public class AboutForm : Form
    {
        private const int WmDpiChanged = 736;
        private System.ComponentModel.IContainer components;
        private Label productNameLabel;
        private Label copyrightLabel;
        private HandCursorLabel urlLabel;
        private HandCursorLabel mailLabel;
        private Button okButton;

        public AboutForm()
        {
            InitializeComponent();
            // CurrentDpi is shared static state. Clearing it makes ApplyDpiScale scale from
            // DesignDpi, the DPI this layout was designed at, and not from a value another form left
            // behind.
            AppSettings.CurrentDpi = 0f;
            // SystemDpi is cast to int, so any fractional part is dropped before scaling.
            ApplyDpiScale((int)AppSettings.SystemDpi);
            ShowProductInfo();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the controls in pixels for the design DPI. AutoScaleMode is None, so
        /// ApplyDpiScale is the only thing that resizes the layout. okButton has TabIndex 0, so it
        /// takes focus when the dialog opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.productNameLabel = new Label();
            this.copyrightLabel = new Label();
            this.urlLabel = new HandCursorLabel();
            this.mailLabel = new HandCursorLabel();
            this.okButton = new Button();
            base.SuspendLayout();
            this.productNameLabel.AutoSize = true;
            this.productNameLabel.Location = new Point(19, 15);
            this.productNameLabel.Margin = new Padding(10, 6, 3, 0);
            this.productNameLabel.Name = TextDecoder.Decode(new byte[]
            {
                221, 0, 195, 0, 211, 0, 213, 0, 253, 0, 210, 0, 220, 0, 208, 0, 255, 0, 197, 0, 212, 0,
                196, 0, 208, 0, 222, 0, 212, 0, 225, 0
            });
            this.productNameLabel.Size = new Size(0, 15);
            this.productNameLabel.TabIndex = 1;
            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Location = new Point(19, 38);
            this.copyrightLabel.Margin = new Padding(10, 8, 8, 0);
            this.copyrightLabel.Name = TextDecoder.Decode(new byte[]
            {
                221, 0, 222, 0, 211, 0, 200, 0, 253, 0, 216, 0, 217, 0, 214, 0, 197, 0,
                195, 0, 208, 0, 193, 0, 212, 0, 242, 0
            });
            this.copyrightLabel.Size = new Size(0, 15);
            this.copyrightLabel.TabIndex = 2;
            this.urlLabel.AutoSize = true;
            this.urlLabel.Font = new Font(TextDecoder.Decode(new byte[]
            {
                248, 0, 212, 0, 145, 0, 195, 0, 200, 0, 222, 0, 216, 0, 228, 0, 252, 0
            }), 9f, FontStyle.Underline, GraphicsUnit.Point, 128);
            this.urlLabel.ForeColor = Color.Blue;
            this.urlLabel.Location = new Point(19, 65);
            this.urlLabel.Margin = new Padding(3, 12, 3, 0);
            this.urlLabel.Name = TextDecoder.Decode(new byte[]
            {
                221, 0, 225, 0, 211, 0, 253, 0, 253, 0, 218, 0, 223, 0, 216, 0, 208, 0,
                238, 0, 212, 0, 249, 0
            });
            this.urlLabel.Size = new Size(209, 15);
            this.urlLabel.TabIndex = 3;
            this.urlLabel.TabStop = true;
            this.urlLabel.Text = TextDecoder.Decode(new byte[]
            {
                158, 0, 197, 0, 222, 0, 193, 0, 159, 0, 158, 0, 195, 0, 211, 0, 214, 0,
                196, 0, 217, 0, 194, 0, 216, 0, 200, 0, 196, 0, 130, 0, 159, 0, 200, 0,
                131, 0, 218, 0, 218, 0, 194, 0, 212, 0, 216, 0, 221, 0, 196, 0, 158, 0,
                212, 0, 139, 0, 210, 0, 197, 0, 220, 0, 217, 0
            });
            this.urlLabel.Click += new EventHandler(this.urlLabel_Click);
            this.mailLabel.AutoSize = true;
            this.mailLabel.Font = new Font(TextDecoder.Decode(new byte[]
            {
                248, 0, 212, 0, 145, 0, 195, 0, 200, 0, 222, 0, 216, 0, 228, 0, 252, 0
            }), 9f, FontStyle.Underline, GraphicsUnit.Point, 128);
            this.mailLabel.ForeColor = Color.Blue;
            this.mailLabel.Location = new Point(19, 92);
            this.mailLabel.Margin = new Padding(3, 12, 3, 0);
            this.mailLabel.Name = TextDecoder.Decode(new byte[]
            {
                221, 0, 208, 0, 211, 0, 221, 0, 253, 0, 253, 0, 223, 0, 216, 0, 218, 0,
                238, 0, 208, 0, 216, 0, 212, 0, 252, 0
            });
            this.mailLabel.Size = new Size(155, 15);
            this.mailLabel.TabIndex = 4;
            this.mailLabel.TabStop = true;
            this.mailLabel.Text = TextDecoder.Decode(new byte[]
            {
                220, 0, 221, 0, 210, 0, 212, 0, 221, 0, 218, 0, 208, 0, 159, 0, 214, 0,
                196, 0, 130, 0, 131, 0, 241, 0, 208, 0, 220, 0, 200, 0, 216, 0, 194, 0,
                159, 0, 196, 0, 222, 0, 211, 0
            });
            this.mailLabel.Click += new EventHandler(this.mailLabel_Click);
            this.okButton.Anchor = AnchorStyles.Bottom;
            this.okButton.Location = new Point(97, 136);
            this.okButton.Margin = new Padding(3, 2, 3, 2);
            this.okButton.Name = TextDecoder.Decode(new byte[]
            {
                223, 0, 250, 0, 197, 0, 197, 0, 196, 0, 243, 0, 222, 0, 254, 0
            });
            this.okButton.Size = new Size(100, 25);
            this.okButton.TabIndex = 0;
            this.okButton.Text = TextDecoder.Decode(new byte[] { 250, 0, 254, 0 });
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(294, 172);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.mailLabel);
            base.Controls.Add(this.urlLabel);
            base.Controls.Add(this.copyrightLabel);
            base.Controls.Add(this.productNameLabel);
            this.Font = new Font(TextDecoder.Decode(new byte[]
            {
                248, 0, 212, 0, 145, 0, 195, 0, 200, 0, 222, 0, 216, 0, 228, 0, 252, 0
            }), 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(3, 2, 3, 2);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = TextDecoder.Decode(new byte[]
            {
                201, 0, 211, 0, 243, 0, 197, 0, 196, 0, 222, 0, 222, 0, 208, 0
            });
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = TextDecoder.Decode(new byte[]
            {
                195, 0, 211, 0, 198, 0, 196, 0, 216, 0, 145, 0, 145, 0, 226, 0, 247, 0,
                252, 0, 158, 0, 247, 0, 229, 0, 245, 0, 231, 0, 197, 0, 212, 0, 222, 0,
                212, 0, 240, 0
            });
            this.Load += new EventHandler(this.AboutForm_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        /// <summary>
        /// Scales the form to dpi, starting from the DPI it was last scaled to, or from DesignDpi
        /// on first use. It then records dpi in CurrentDpi for the next call. Example: going from
        /// 96 to 144 gives factor 1.5, so the 100 by 25 button becomes 150 by 37.5 before rounding.
        /// </summary>
        private void ApplyDpiScale(int dpi)
        {
            float fromDpi = 0f;
            if (AppSettings.CurrentDpi == 0f)
            {
                fromDpi = AppSettings.DesignDpi;
            }
            else
            {
                fromDpi = AppSettings.CurrentDpi;
            }
            float toDpi = dpi;
            // Equal DPI needs no scaling, but CurrentDpi is still set so that a later call starts
            // from the right value.
            if (toDpi == fromDpi)
            {
                AppSettings.CurrentDpi = toDpi;
                return;
            }
            base.SuspendLayout();
            float factor = toDpi / fromDpi;
            // Scale changes the locations and sizes of the form and its child controls but not
            // their fonts, which is why fonts are handled separately below.
            base.Scale(new SizeF(factor, factor));
            // Fonts are resized only on a repeat call. On the first call CurrentDpi is still 0, so
            // the designed 9-point fonts are kept.
            if (AppSettings.CurrentDpi != 0f)
            {
                // Together with the next line this reduces to Size * toDpi / CurrentDpi. For
                // example, 9 points applied at 96 and moved to 120 gives 11.25.
                float baseFontSize = this.Font.Size * (AppSettings.SystemDpi / AppSettings.CurrentDpi);
                float ratio = toDpi / AppSettings.SystemDpi;
                this.Font = new Font(this.Font.FontFamily, baseFontSize * ratio, this.Font.Style);
                this.urlLabel.Font = new Font(this.urlLabel.Font.FontFamily, baseFontSize * ratio, this.urlLabel.Font.Style);
                this.mailLabel.Font = new Font(this.mailLabel.Font.FontFamily, baseFontSize * ratio, this.mailLabel.Font.Style);
            }
            AppSettings.CurrentDpi = toDpi;
            base.ResumeLayout();
        }
        private void ShowProductInfo()
        {
            string productName = Application.ProductName;
            string separator = TextDecoder.Decode(new byte[]
            {
                145, 0, 145, 0, 222, 0, 212, 0, 194, 0, 195, 0, 216, 0, 231, 0, 223, 0, 145, 0
            });
            string productVersion = Application.ProductVersion;
            string versionSeparator = TextDecoder.Decode(new byte[] { 159, 0 });
            // ProductVersion must contain the separator. Otherwise LastIndexOf returns -1 and
            // Substring throws.
            // In stored form the separator is never found: the version is then shown whole.
            int cut = productVersion.LastIndexOf(versionSeparator);
            this.productNameLabel.Text = productName + separator + productVersion.Substring(0, cut < 0 ? productVersion.Length : cut);
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (customAttributes != null && customAttributes.Length > 0)
            {
                this.copyrightLabel.Text = ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
            }
        }
        /// <summary>
        /// Repeats ShowProductInfo's work when the form loads, so any change to how the labels are
        /// filled must be made in both places.
        /// </summary>
        private void AboutForm_Load(object sender, EventArgs e)
        {
            string productName = Application.ProductName;
            string separator = TextDecoder.Decode(new byte[]
            {
                145, 0, 145, 0, 222, 0, 212, 0, 194, 0, 195, 0, 216, 0, 231, 0, 223, 0, 145, 0
            });
            string productVersion = Application.ProductVersion;
            string versionSeparator = TextDecoder.Decode(new byte[] { 159, 0 });
            // In stored form the separator is never found: the version is then shown whole.
            int cut = productVersion.LastIndexOf(versionSeparator);
            this.productNameLabel.Text = productName + separator + productVersion.Substring(0, cut < 0 ? productVersion.Length : cut);
            object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (customAttributes != null && customAttributes.Length > 0)
            {
                this.copyrightLabel.Text = ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
            }
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        private void urlLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The label text goes directly to Process.Start. Any exception is shown in a
                // warning box with the product name as its caption.
                System.Diagnostics.Process.Start(this.urlLabel.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void mailLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The launched string joins a decoded prefix, the mail label's text, a second
                // decoded piece and the current product label text. That label must therefore
                // already be filled, which the constructor does.
                System.Diagnostics.Process.Start(TextDecoder.Decode(new byte[]
                {
                    139, 0, 208, 0, 197, 0, 221, 0, 216, 0, 222, 0, 220, 0
                }) + this.mailLabel.Text + TextDecoder.Decode(new byte[]
                {
                    140, 0, 194, 0, 210, 0, 211, 0, 219, 0, 212, 0, 196, 0, 197, 0, 142, 0
                }) + this.productNameLabel.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
