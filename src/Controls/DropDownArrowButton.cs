// Custom button with an arrow on it image and custom background color for use in the GUI
namespace App.Controls {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using App.Layout;

	public partial class DropDownArrowButton : System.Windows.Forms.Button {

		#region " Internal Enumerations "

		/// <summary>
		/// Which way the drawn arrow points; None leaves both arrow images null, so OnPaint draws
		/// only the background.
		/// </summary>
		internal enum ArrowDirection { Down, Up, Right, Left, None }
		#endregion

		#region " Windows Form Designer generated code "

		private System.ComponentModel.IContainer components;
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

		#region " Internal Fields "

		/// <summary>
		/// When true, OnPaint always uses the standard button rendering. When false, the standard
		/// rendering appears only while the cursor is over the button or the attached menu is open;
		/// otherwise the area is filled flat with BackColor.
		/// </summary>
		internal bool UseBasePaint = true;
		internal bool ShowArrow = true;
		/// <summary>
		/// Point in this button's client coordinates where OnMouseDown shows the attached menu;
		/// AttachMenu overwrites it.
		/// </summary>
		internal System.Drawing.Point MenuOffset = new System.Drawing.Point(0, 0);

		/// <summary>
		/// Drawn with the ForeColor read when the image is built, so a later ForeColor change shows
		/// only after ConfigureArrow runs again. The disabled copy uses a fixed gray instead.
		/// </summary>
		private System.Drawing.Bitmap arrowImage;
		private System.Drawing.Bitmap disabledArrowImage;
		private System.Windows.Forms.ContextMenuStrip dropDownMenu;
		private DropDownArrowButton.ArrowDirection direction = DropDownArrowButton.ArrowDirection.None;
		/// <summary>
		/// Size of the rotated arrow image, kept for positioning in OnPaint; for Left and Right the
		/// unrotated width and height are swapped.
		/// </summary>
		private System.Drawing.Size arrowSize = new Size();
		#endregion

		#region " Public Methods "

		public DropDownArrowButton() {
			InitializeComponent();
			// Turning off Selectable keeps the button from receiving focus.
			this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
		}

		~DropDownArrowButton() {
			if ((arrowImage != null)) {
				arrowImage.Dispose();
				arrowImage = null;
			}
			if ((disabledArrowImage != null)) {
				disabledArrowImage.Dispose();
				disabledArrowImage = null;
			}
		}
		#endregion

		#region " Internal Methods "

		/// <summary>
		/// Sets the direction, then either sets the caption or, for an arrow-only button, trims the
		/// width by one pixel so the arrow can be centered exactly, and finally rebuilds both
		/// images. It reads Size and ForeColor, so call it after those are final.
		/// </summary>
		internal void ConfigureArrow(string text, int arrowHeight, DropDownArrowButton.ArrowDirection newDirection) {
			direction = newDirection;
			// With a caption the arrow sits near the right edge, so no width change is made; an
			// empty string leaves the existing Text unchanged.
			if ((text != "")) {
				this.Text = text;
			}
			else if ((direction == DropDownArrowButton.ArrowDirection.Down | direction == DropDownArrowButton.ArrowDirection.Up)) {
				// A Down or Up arrow is 2h-1 pixels wide, which is always odd, so an odd button
				// width leaves an even gap. For example, width 20 becomes 19, and a 7-pixel arrow
				// gets x = (19-7)/2 = 6, with 6 pixels on each side.
				if ((this.Size.Width % 2 == 0)) {
					this.Size = new Size(this.Size.Width - 1, this.Size.Height);
				}
			}
			else if ((direction == DropDownArrowButton.ArrowDirection.Right | direction == DropDownArrowButton.ArrowDirection.Left)) {
				// A rotated Left or Right arrow is h pixels wide, with h computed exactly as in
				// BuildArrowImages, and the width is made to match h's parity. For example, h = 5
				// and width 24 give width 23, and (23-5)/2 = 9 on each side.
				int scaledHeight = (int)(arrowHeight * (AppSettings.CurrentDpi / AppSettings.DesignDpi));
				if ((scaledHeight % 2 == 0)) {
					if ((this.Size.Width % 2 != 0)) {
						this.Size = new Size(this.Size.Width - 1, this.Size.Height);
					}
				}
				else {
					if ((this.Size.Width % 2 == 0)) {
						this.Size = new Size(this.Size.Width - 1, this.Size.Height);
					}
				}
			}
			BuildArrowImages(arrowHeight);
		}

		/// <summary>
		/// The menu must not be null. Removing the handler before adding it keeps repeated calls
		/// with the same menu from subscribing it twice.
		/// </summary>
		internal void AttachMenu(System.Windows.Forms.ContextMenuStrip menu, System.Drawing.Point offset) {
			dropDownMenu = menu;
			MenuOffset = offset;
			this.dropDownMenu.Closing -= new System.Windows.Forms.ToolStripDropDownClosingEventHandler(DropDownMenuClosing);
			this.dropDownMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(DropDownMenuClosing);
		}

		/// <summary>
		/// The attached menu's Closing handler. A press on this button while the menu is open is
		/// left to OnMouseDown, which closes the menu instead of opening it again; the button is
		/// repainted because OnPaint depends on the menu's visibility.
		/// </summary>
		private void DropDownMenuClosing(object sender, System.Windows.Forms.ToolStripDropDownClosingEventArgs e) {
			// Parent is checked first because IsCursorOver converts the cursor position through
			// the parent. Only closes caused by a click in the application are cancelled; other
			// close reasons proceed.
			if ((e.CloseReason == System.Windows.Forms.ToolStripDropDownCloseReason.AppClicked && this.Parent != null && IsCursorOver())) {
				e.Cancel = true;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Disposes any existing images, then, unless direction is None, draws a downward triangle
		/// at the scaled height in two colors and rotates both copies to the requested direction.
		/// </summary>
		private void BuildArrowImages(int arrowHeight) {
			if ((arrowImage != null)) {
				arrowImage.Dispose();
				arrowImage = null;
			}
			if ((disabledArrowImage != null)) {
				disabledArrowImage.Dispose();
				disabledArrowImage = null;
			}
			if ((direction != DropDownArrowButton.ArrowDirection.None)) {
				// The int cast truncates the scaled height; ConfigureArrow repeats this formula so
				// that its width parity matches the image.
				int height = (int)(arrowHeight * (AppSettings.CurrentDpi / AppSettings.DesignDpi));
				// The image is (2h-1) x h. Each row is two pixels narrower and one pixel further
				// in than the row above it. For example, h=4 gives a 7x4 image with rows 7, 5, 3
				// and 1 wide, with the 1-pixel tip on row 3.
				arrowImage = new System.Drawing.Bitmap(height * 2 - 1, height);
				disabledArrowImage = new System.Drawing.Bitmap(height * 2 - 1, height);
				System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(arrowImage);
				System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0, 0, arrowImage.Width, arrowImage.Height);
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.ForeColor);
				graphics.FillRectangle(System.Drawing.Brushes.Transparent, bounds);
				int left = 0;
				int top = 0;
				// The condition width >= -width + 1 holds only while width is at least 1, so the
				// loop stops after the one-pixel tip row.
				for (Int32 width = arrowImage.Width; width >= -width + 1; width -= 2) {
					graphics.FillRectangle(brush, left, top, width, 1);
					left += 1;
					top += 1;
				}
				brush.Dispose();
				graphics.Dispose();

				// The disabled copy repeats the same rows with a fixed gray brush, reusing bounds
				// because both bitmaps have one size.
				graphics = System.Drawing.Graphics.FromImage(disabledArrowImage);
				brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 160, 160, 160));
				graphics.FillRectangle(System.Drawing.Brushes.Transparent, bounds);
				left = 0;
				top = 0;
				for (Int32 width = disabledArrowImage.Width; width >= -width + 1; width -= 2) {
					graphics.FillRectangle(brush, left, top, width, 1);
					left += 1;
					top += 1;
				}
				brush.Dispose();
				graphics.Dispose();
				// The triangle is drawn pointing down, so Down needs no rotation. A 90-degree
				// clockwise turn moves the tip to the left, 180 degrees to the top, and 270
				// degrees to the right.
				switch (this.direction) {
					case DropDownArrowButton.ArrowDirection.Left:
						arrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
						disabledArrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
						break;
					case DropDownArrowButton.ArrowDirection.Up:
						arrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
						disabledArrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
						break;
					case DropDownArrowButton.ArrowDirection.Right:
						arrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
						disabledArrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
						break;
				}
				// Set only when images are built; with None it keeps its last value, which OnPaint
				// never reads because arrowImage is then null.
				arrowSize = new System.Drawing.Size(arrowImage.Width, arrowImage.Height);
			}
		}

		#endregion

		#region " Alternate Drawing "

		private void BuildChevronImages(int arrowHeight) {
			arrowHeight -= 1;
			if ((arrowImage != null)) {
				arrowImage.Dispose();
				arrowImage = null;
			}
			if ((disabledArrowImage != null)) {
				disabledArrowImage.Dispose();
				disabledArrowImage = null;
			}
			if ((direction != DropDownArrowButton.ArrowDirection.None)) {
				int height = (int)(arrowHeight * (AppSettings.CurrentDpi / AppSettings.DesignDpi));
				int width = height * 2 + 1;
				arrowImage = new System.Drawing.Bitmap(width, height * 2);
				disabledArrowImage = new System.Drawing.Bitmap(width, height * 2);
				System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(arrowImage);
				System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(0, 0, arrowImage.Width, arrowImage.Height);
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(this.ForeColor);
				graphics.FillRectangle(System.Drawing.Brushes.Transparent, bounds);
				Int32 center = width / 2;
				int top = 1;
				graphics.FillRectangle(brush, center, 0, 1, arrowHeight);
				for (Int32 offset = 1; offset <= arrowHeight; offset++) {
					graphics.FillRectangle(brush, center - offset, top, 1, arrowHeight);
					graphics.FillRectangle(brush, center + offset, top, 1, arrowHeight);
					top += 1;
				}
				brush.Dispose();
				graphics.Dispose();

				graphics = System.Drawing.Graphics.FromImage(disabledArrowImage);
				brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 160, 160, 160));
				graphics.FillRectangle(System.Drawing.Brushes.Transparent, bounds);
				center = width / 2;
				top = 1;
				graphics.FillRectangle(brush, center, 0, 1, arrowHeight);
				for (Int32 offset = 1; offset <= arrowHeight; offset++) {
					graphics.FillRectangle(brush, center - offset, top, 1, arrowHeight);
					graphics.FillRectangle(brush, center + offset, top, 1, arrowHeight);
					top += 1;
				}
				brush.Dispose();
				graphics.Dispose();

				switch (this.direction) {
					case DropDownArrowButton.ArrowDirection.Left:
						arrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
						disabledArrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
						break;
					case DropDownArrowButton.ArrowDirection.Up:
						arrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
						disabledArrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
						break;
					case DropDownArrowButton.ArrowDirection.Right:
						arrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
						disabledArrowImage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
						break;
				}

				arrowSize = new System.Drawing.Size(arrowImage.Width, arrowImage.Height);
			}
		}
		#endregion

		#region " Protected Methods "

		/// <summary>
		/// A left press with a menu attached toggles the menu: a hidden menu is shown at
		/// MenuOffset, and a visible one is closed. The closing press gets here only because
		/// DropDownMenuClosing cancels the click-outside close.
		/// </summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
			if ((e.Button == System.Windows.Forms.MouseButtons.Left & this.dropDownMenu != null)) {
				if ((!this.dropDownMenu.Visible)) {
					this.dropDownMenu.Show(this, MenuOffset);
					base.OnMouseDown(e);
				}
				else {
					// Base handling runs before Close, so the press is processed while the menu is
					// still open.
					base.OnMouseDown(e);
					this.dropDownMenu.Close();
				}
			}
			else {
				base.OnMouseDown(e);
			}
		}

		/// <summary>
		/// With a menu attached, the release never reaches the base button handler; only buttons
		/// without a menu get standard mouse-up handling.
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
			if ((this.dropDownMenu == null)) {
				base.OnMouseUp(e);
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
			if ((UseBasePaint || IsCursorOver() || (this.dropDownMenu != null && this.dropDownMenu.Visible))) {
				base.OnPaint(e);
			}
			else {
				System.Drawing.SolidBrush backBrush = new System.Drawing.SolidBrush(this.BackColor);
				e.Graphics.FillRectangle(backBrush, e.Graphics.ClipBounds);
				backBrush.Dispose();
			}

			// The arrow is drawn over the background; without an image (direction None, or
			// ConfigureArrow not yet called) only the background is painted.
			if ((arrowImage == null)) {
				return;
			}
			int x = 0;
			// Integer division rounds the gap down, so an odd leftover puts the extra pixel below
			// the arrow.
			int y = (this.Height - arrowSize.Height) / 2;
			if ((this.Text == "")) {
				x = (this.Width - arrowSize.Width) / 2;
				switch (direction) {
					// When the button and arrow heights share parity, the gap is even, and the
					// centered arrow is then raised one pixel. For example, height 20 and arrow
					// height 4 give y = 8, moved to 7.
					case DropDownArrowButton.ArrowDirection.Down:
						if ((this.Height % 2 == 0 & arrowSize.Height % 2 == 0) | (this.Height % 2 != 0 & arrowSize.Height % 2 != 0)) {
							y -= 1;
						}
						break;
					case DropDownArrowButton.ArrowDirection.Left:
						if ((this.Width % 2 == 0 & arrowSize.Width % 2 == 0) | (this.Width % 2 != 0 & arrowSize.Width % 2 != 0)) {
							x += 1;
						}
						else {
							x += 1;
						}
						break;
					case DropDownArrowButton.ArrowDirection.Up:
						if ((this.Height % 2 == 0 & arrowSize.Height % 2 == 0) | (this.Height % 2 != 0 & arrowSize.Height % 2 != 0)) {
						}
						else {
							y += 1;
						}
						break;
					// When the button and arrow widths share parity, the arrow moves one pixel
					// left of center; otherwise x stays as computed.
					case DropDownArrowButton.ArrowDirection.Right:
						if ((this.Width % 2 != 0 & arrowSize.Width % 2 == 0) | (this.Width % 2 == 0 & arrowSize.Width % 2 != 0)) {
						}
						else {
							x -= 1;
						}
						break;
				}
			}
			else {
				// With a caption, the arrow ends up its width plus half its width plus three
				// pixels from the right edge. For example, width 80 and arrow width 7 give
				// 80-2-7-1 = 70, then 70-3 = 67.
				x = this.Width - 2 - arrowSize.Width - 1;
				x -= (arrowSize.Width / 2);
			}
			if ((this.Enabled)) {
				e.Graphics.DrawImage(arrowImage, x, y);
			}
			else {
				e.Graphics.DrawImage(disabledArrowImage, x, y);
			}
		}

		/// <summary>
		/// Compares the cursor, converted to the parent's client coordinates, with this button's
		/// Location and size. The test is inclusive on the left and top and exclusive on the right
		/// and bottom. Parent must not be null.
		/// </summary>
		private bool IsCursorOver() {
			bool over = false;
			System.Drawing.Point cursor = this.Parent.PointToClient(System.Windows.Forms.Cursor.Position);
			if ((cursor.X >= this.Location.X)) {
				if ((cursor.X < this.Location.X + this.Width)) {
					if ((cursor.Y >= this.Location.Y)) {
						if ((cursor.Y < this.Location.Y + this.Height)) {
							over = true;
						}
					}
				}
			}
			return over;
		}

		#endregion
	}
}
