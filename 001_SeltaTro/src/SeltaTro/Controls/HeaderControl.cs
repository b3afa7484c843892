/*
 * Paints a header strip with a gradient, a 3D border and centred 3D text. When it holds a list of
 * HeaderItem captions, the user steps through them with arrow zones at the two ends. Colours,
 * border width, text offset and text style come from Theme while UseTheme is set, and from the
 * backing fields otherwise. Mouse-down records which arrow zone was pressed so it paints in the
 * pressed colour, and mouse-up acts on it by moving SelectedItemIndex, whose setter copies the
 * caption into Text and raises OnSelectedItemIndexChanged. With no items, the icon on the left and
 * the close image on the right act as click targets instead.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
	public class HeaderControl : ThemedControl
	{
		public enum ButtonBarOrientation
		{
			Horizontal = 0,
			Vertical = 1
		}
		
		/// <summary>
		/// Arrow1Down is the previous arrow (left or top) and Arrow2Down the next arrow (right or
		/// bottom). Each is set in OnMouseDown only when the press lands in its zone and a move
		/// that way is possible, and both are cleared in OnMouseUp.
		/// </summary>
		private bool Arrow1Down;
		private bool Arrow2Down;
		private Color _ArrowColor = Color.Black;
		private Color _ArrowColorDisabled = Color.DarkGray;
		private Color _ArrowColorPressed = Color.Green;
		private Color _BorderColor = Color.Black;
		/// <summary>
		/// With the default of zero, the draw methods skip the arrow dividers because they test
		/// BorderWidth &gt; 0.
		/// </summary>
		private int _BorderWidth;
		private Color _GradientEnd = Color.RoyalBlue;
		private Color _GradientStart = Color.DodgerBlue;
		private Color _HighlightColor = Color.White;
		private Image _Icon;
		private List<HeaderItem> _Items = new List<HeaderItem>();
		private int _Offset = 2;
		private ButtonBarOrientation _Orientation;
		/// <summary>
		/// The field itself is never range-checked; SelectedItem does the bounds test and returns
		/// null when the index falls outside Items.
		/// </summary>
		private int _SelectedItemIndex;
		private Color _ShadowColor = Color.DarkGray;
		private bool _ShowCloseButton;
		private TextStyle _TextStyle;
		private IContainer components;
		
		/// <summary>
		/// Static, so one bitmap is shared by every instance; it is drawn only in horizontal mode
		/// with ShowCloseButton set and no items.
		/// </summary>
		private static Bitmap close_button = Manager.Properties.Resources.close_a_32;
		

		public event IconClickedEventHandler OnIconClicked;
		public event SelectedItemIndexChangedEventHandler OnSelectedItemIndexChanged;

		public delegate void IconClickedEventHandler();
		public delegate void SelectedItemIndexChangedEventHandler(int value);

		public HeaderControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The setter writes the backing field even while UseTheme is on, so a stored value only
		/// shows once UseTheme is turned off; the other themed properties below follow the same
		/// pattern.
		/// </summary>
		public Color ArrowColor
		{
			get
			{
				if (UseTheme)
					return Theme.ArrowColor;
				else
					return _ArrowColor;
			}
			set
			{
				_ArrowColor = value;
				this.Refresh();
			}
		}

		public Color ArrowColorDisabled
		{
			get
			{
				if (UseTheme)
					return Theme.ArrowColorDisabled;
				else
					return _ArrowColorDisabled;
			}
			set
			{
				_ArrowColorDisabled = value;
				this.Refresh();
			}
		}

		public Color ArrowColorPressed
		{
			get
			{
				if (UseTheme)
					return Theme.ArrowColorPressed;
				else
					return _ArrowColorPressed;
			}
			set
			{
				_ArrowColorPressed = value;
				this.Refresh();
			}
		}

		public Color BorderColor
		{
			get
			{
				if (UseTheme)
					return Theme.BorderColor;
				else
					return _BorderColor;
			}
			set
			{
				_BorderColor = value;
				this.Refresh();
			}
		}
		
		public int BorderWidth
		{
			get
			{
				if (UseTheme)
					return Theme.BorderWidth;
				else
					return _BorderWidth;
			}
			set
			{
				_BorderWidth = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Declared with new, so code that reaches this control through a Control reference reads
		/// base.ForeColor, not the theme colour; the text brush in the draw methods uses this
		/// property.
		/// </summary>
		public new Color ForeColor
		{
			get
			{
				if (UseTheme)
					return Theme.Text_Color;
				else
					return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
				this.Refresh();
			}
		}

		public Color GradientEnd
		{
			get
			{
				if (UseTheme)
					return Theme.HeaderControl_GradientEnd;
				else
					return _GradientEnd;
			}
			set
			{
				_GradientEnd = value;
				this.Refresh();
			}
		}

		public Color GradientStart
		{
			get
			{
				if (UseTheme)
					return Theme.HeaderControl_GradientStart;
				else
					return _GradientStart;
			}
			set
			{
				_GradientStart = value;
				this.Refresh();
			}
		}

		public Color HighlightColor
		{
			get
			{
				if (UseTheme)
					return Theme.Text_HighlightColor;
				else
					return _HighlightColor;
			}
			set
			{
				_HighlightColor = value;
				this.Refresh();
			}
		}

		public Image Icon
		{
			get
			{
				return _Icon;
			}
			set
			{
				_Icon = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Returns the live list, so adding or removing through it neither repaints nor adjusts
		/// SelectedItemIndex.
		/// </summary>
		public List<HeaderItem> Items
		{
			get
			{
				return _Items;
			}
		}

		public int Offset
		{
			get
			{
				if (UseTheme)
					return Theme.Text_Offset;
				else
					return _Offset;
			}
			set
			{
				_Offset = value;
				this.Refresh();
			}
		}

		public ButtonBarOrientation Orientation
		{
			get
			{
				return _Orientation;
			}
			set
			{
				_Orientation = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Example: with three items and SelectedItemIndex 3, the bounds test fails and this
		/// returns null.
		/// </summary>
		public HeaderItem SelectedItem
		{
			get
			{
				if (SelectedItemIndex >= 0 && SelectedItemIndex < Items.Count)
					return Items[SelectedItemIndex];
				else
					return null;
			}
		}

		public int SelectedItemIndex
		{
			get
			{
				return _SelectedItemIndex;
			}
			// Repainting happens through the Text setter. Text is updated before the event fires,
			// so handlers already see the new caption, and the event is raised even when the value
			// has not changed.
			set
			{
				_SelectedItemIndex = value;

				if (this.SelectedItem == null)
					this.Text = string.Empty;
				else
					this.Text = this.SelectedItem.Caption;

				if (OnSelectedItemIndexChanged != null)
					OnSelectedItemIndexChanged(value);
			}
		}

		public Color ShadowColor
		{
			get
			{
				if (UseTheme)
					return Theme.Text_ShadowColor;
				else
					return _ShadowColor;
			}
			set
			{
				_ShadowColor = value;
				this.Refresh();
			}
		}

		public bool ShowCloseButton
		{
			get
			{
				return _ShowCloseButton;
			}
			set
			{
				_ShowCloseButton = value;
				this.Refresh();
			}
		}

		public new string Text
		{
			get
			{                
				return base.Text;
			}
			set
			{
                base.Text = value;
				this.Refresh();
			}
		}

		public TextStyle TextStyle
		{
			get
			{
				if (UseTheme)
					return Theme.Text_TextStyle;
				else
					return _TextStyle;
			}
			set
			{
				_TextStyle = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Left empty because OnPaint clears and fills the whole control from its own bitmap, so no
		/// separate erase pass is needed.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			// Drawing goes to an off-screen bitmap first and is copied to the screen in one
			// DrawImage call; the finally block disposes the bitmap even if drawing throws.
			Bitmap bm = new Bitmap(this.Width, this.Height);
			try
			{
				Rectangle ArrowAndBorderRect = new Rectangle(0, 0, this.Width, this.Height);
				using (Graphics g = Graphics.FromImage(bm))
				{
					g.Clear(this.BackColor);
					// The gradient runs across the bar's short side: top to bottom for a
					// horizontal bar, left to right for a vertical one.
					if (this.Orientation == ButtonBarOrientation.Horizontal)
					{
						g.GradientFill(ArrowAndBorderRect, this.GradientStart, this.GradientEnd, GraphicsExtension.FillDirection.TopToBottom);
						DrawHorizontalBar(g);
					}
					else
					{
						g.GradientFill(ArrowAndBorderRect, this.GradientStart, this.GradientEnd, GraphicsExtension.FillDirection.LeftToRight);
						DrawVerticalBar(g);
					}
					// The border is drawn last so it sits on top of the arrows and the text.
					g.Draw3DBorder(this.ClientRectangle, this.BorderWidth, this.BorderColor);
				}
				pe.Graphics.DrawImage(bm, 0, 0);
			}
			finally
			{
				bm.Dispose();
			}
		}

		/// <summary>
		/// The hit zones are 65 px from each end, while the arrows are drawn 64 px wide. Example:
		/// Width 300, two items, index 0, press at X 250: 250 &gt; 235 and 0 &lt; 1, so Arrow2Down
		/// is set. base.OnMouseDown runs in finally, so MouseDown still fires if Refresh throws.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				if (this.Items.Count > 0)
				{
					if (this.Orientation == ButtonBarOrientation.Horizontal)
					{
						this.Arrow1Down = (e.X < 65 && this.SelectedItemIndex > 0);
						this.Arrow2Down = (e.X > this.Width - 65 && this.SelectedItemIndex < this.Items.Count - 1);
					}
					else
					{
						this.Arrow1Down = (e.Y < 65 && this.SelectedItemIndex > 0);
						this.Arrow2Down = (e.Y > this.Height - 65 && this.SelectedItemIndex < this.Items.Count - 1);
					}
					this.Refresh();
				}
			}
			finally
			{
				base.OnMouseDown(e);
			}
		}

		/// <summary>
		/// The arrow moves depend only on the state recorded at mouse-down, not on where the button
		/// is released. Example: index 1 of 3 with Arrow1Down set gives index 0, and Text becomes
		/// the first caption.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				if (this.Arrow1Down)
				{
					if (this.SelectedItemIndex > 0)
						this.SelectedItemIndex--;
				}

				if (this.Arrow2Down)
				{
					if (this.SelectedItemIndex < this.Items.Count - 1)
						this.SelectedItemIndex++;
				}

				this.Arrow1Down = false;
				this.Arrow2Down = false;

				// The icon click only counts with no items and X within the icon's width from the
				// left edge.
				if (Icon != null && this.Items.Count == 0 && e.X <= Icon.Width)
					if (OnIconClicked != null)
						OnIconClicked();

				// Closing the form returns early to skip Refresh, and the finally block still
				// passes the event on to the base class.
				if (ShowCloseButton && this.Items.Count == 0)
					if (e.X >= ClientRectangle.Width - 64)
					{
						FindForm().Close();
						return;
					}

				this.Refresh();
			}
			finally
			{
				base.OnMouseUp(e); //pass on the event (just for good practice)
			}
		}

		/// <summary>
		/// Direction 0 (the default case) points left, 1 right, 2 up and 3 down. Each triangle is
		/// inset 8 px plus BorderWidth from the edges of rect. Example: rect (0,0,64,40),
		/// BorderWidth 0, direction 0 gives a tip at (8,20) and a base from (56,8) to (56,32).
		/// points[3] repeats the tip to close the outline. The base edge gets a dim-grey line and
		/// the two sloped edges get white lines for a bevelled look.
		/// </summary>
		private void DrawArrow(Graphics g, Rectangle rect, int direction, Color color)
		{
			Point[] points = new Point[4];
			using (SolidBrush fill = new SolidBrush(color))
			using (Pen dark = new Pen(Color.DimGray))
			using (Pen light = new Pen(Color.White))
			switch (direction)
			{
				case 1:
					points[0] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height / 2);
					points[1] = new Point(rect.X + BorderWidth + 8, rect.Y + 8 + BorderWidth);
					points[2] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height - 8 - BorderWidth);
					points[3] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height / 2);
					g.FillPolygon(fill, points);
					g.DrawLine(dark, points[1], points[2]);
					g.DrawLine(light, points[2], points[3]);
					g.DrawLine(light, points[0], points[1]);
					break;
				case 2:
					points[0] = new Point(rect.X + rect.Width / 2, rect.Y + BorderWidth + 8);
					points[1] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height - 8 - BorderWidth);
					points[2] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height - 8 - BorderWidth);
					points[3] = new Point(rect.X + rect.Width / 2, rect.Y + BorderWidth + 8);
					g.FillPolygon(fill, points);
					g.DrawLine(dark, points[1], points[2]);
					g.DrawLine(light, points[2], points[3]);
					g.DrawLine(light, points[0], points[1]);
					break;
				case 3:
					points[0] = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - BorderWidth - 8);
					points[1] = new Point(rect.X + BorderWidth + 8, rect.Y + 8 + BorderWidth);
					points[2] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + 8 + BorderWidth);
					points[3] = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - BorderWidth - 8);
					g.FillPolygon(fill, points);
					g.DrawLine(dark, points[1], points[2]);
					g.DrawLine(light, points[2], points[3]);
					g.DrawLine(light, points[0], points[1]);
					break;
				default:
					points[0] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height / 2);
					points[1] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + 8 + BorderWidth);
					points[2] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height - 8 - BorderWidth);
					points[3] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height / 2);
					g.FillPolygon(fill, points);
					g.DrawLine(dark, points[1], points[2]);
					g.DrawLine(light, points[2], points[3]);
					g.DrawLine(light, points[0], points[1]);
					break;
			}

		}

		/// <summary>
		/// A new font and brush are made on each paint and disposed in finally. The themed font
		/// takes only a name and size, so it is drawn in the regular style.
		/// </summary>
		private void DrawHorizontalBar(Graphics g)
		{
			Font font;
			if (UseTheme)
				font = new Font(Theme.HeaderControl_FontName, Theme.HeaderControl_FontSize);
			else
				font = new Font(this.Font.FontFamily.Name, this.Font.Size, this.Font.Style);
			Brush brush = new SolidBrush(ForeColor);
			try
			{
				if (this.Items.Count > 0)
				{
					// Colour precedence is pressed, then enabled when a move is possible, then
					// disabled at the end of the list.
					if (Arrow1Down)
						DrawArrow(g, new Rectangle(0, 0, 64, this.Height), 0, ArrowColorPressed);
					else if (SelectedItemIndex > 0)
						DrawArrow(g, new Rectangle(0, 0, 64, this.Height), 0, ArrowColor);
					else
						DrawArrow(g, new Rectangle(0, 0, 64, this.Height), 0, ArrowColorDisabled);

					// The right arrow starts at Width − 68 (64 wide plus a 4 px margin) and points
					// right (direction 1).
					if (Arrow2Down)
						DrawArrow(g, new Rectangle(this.Width - 64 - 4, 0, 64, this.Height), 1, ArrowColorPressed);
					else if (SelectedItemIndex < Items.Count - 1)
						DrawArrow(g, new Rectangle(this.Width - 64 - 4, 0, 64, this.Height), 1, ArrowColor);
					else
						DrawArrow(g, new Rectangle(this.Width - 64 - 4, 0, 64, this.Height), 1, ArrowColorDisabled);

					if (BorderWidth > 0 && BorderColor != Color.Transparent)
					{
						// The dividers sit at x = 64 and x = Width − 64, at the inner edges of the
						// two arrow zones.
						DrawVerticalDivider(g, new Rectangle(64, 0, BorderWidth + 2, Height), BorderColor);
						DrawVerticalDivider(g, new Rectangle(Width - 64, 0, BorderWidth + 2, Height), BorderColor);
					}
				}
				else
				{
					// The icon and close image appear only when there are no items, which matches
					// the conditions OnMouseUp tests. Icon must be a Bitmap because it is cast
					// here.
					if (Icon != null)
					{
						Rectangle rect = new Rectangle(this.ClientRectangle.X + BorderWidth + 2, this.ClientRectangle.Y + BorderWidth + 2, Icon.Width, this.ClientRectangle.Height - BorderWidth * 2 - 4);
						g.DrawImageWithTransparency((Bitmap)Icon, rect);

					}
					if (ShowCloseButton)
					{
						// The close image is placed 66 px plus BorderWidth from the right edge and
						// is 64 px wide, inside the 64 px zone that OnMouseUp checks.
						Rectangle rect = new Rectangle(this.ClientRectangle.Width - BorderWidth - 66, this.ClientRectangle.Y + BorderWidth + 2, 64, this.ClientRectangle.Height - BorderWidth * 2 - 4);
						g.DrawImageWithTransparency(close_button, rect);
					}
				}

                // The text is centred over the whole client area at angle 0, so it can overlap the
                // arrows on a narrow control.
                if (!String.IsNullOrEmpty(this.Text))
                {
                    g.Draw3DText(this.Text, font, brush, this.ClientRectangle, TextAlignment.Center, this.TextStyle, Offset, HighlightColor, ShadowColor, 0);
                }
			}
			finally
			{
				brush.Dispose();
				font.Dispose();
			}
		}

		/// <summary>
		/// Same flow as DrawHorizontalBar, but the arrows are 64 px tall strips at the top (up,
		/// previous) and bottom (down, next), the text is drawn at 90 degrees, and no icon or close
		/// image is drawn.
		/// </summary>
		private void DrawVerticalBar(Graphics g)
		{
			Font font;
			if (UseTheme)
				font = new Font(Theme.HeaderControl_FontName, Theme.HeaderControl_FontSize);
			else
				font = new Font(this.Font.FontFamily.Name, this.Font.Size, this.Font.Style);
			Brush brush = new SolidBrush(ForeColor);
			try
			{
				if (this.Items.Count > 0)
				{
					if (Arrow1Down)
						DrawArrow(g, new Rectangle(0, 0, this.Width, 64), 2, ArrowColorPressed);
					else if (SelectedItemIndex > 0)
						DrawArrow(g, new Rectangle(0, 0, this.Width, 64), 2, ArrowColor);
					else
						DrawArrow(g, new Rectangle(0, 0, this.Width, 64), 2, ArrowColorDisabled);

					if (Arrow2Down)
						DrawArrow(g, new Rectangle(0, this.Height - 64, this.Width, 64), 3, ArrowColorPressed);
					else if (SelectedItemIndex < Items.Count - 1)
						DrawArrow(g, new Rectangle(0, this.Height - 64, this.Width, 64), 3, ArrowColor);
					else
						DrawArrow(g, new Rectangle(0, this.Height - 64, this.Width, 64), 3, ArrowColorDisabled);

					if (BorderWidth > 0 && BorderColor != Color.Transparent)
					{
						DrawHorizontalDivider(g, new Rectangle(0, 64, Width, BorderWidth + 2), BorderColor);
						DrawHorizontalDivider(g, new Rectangle(0, Height - 64, Width, BorderWidth + 2), BorderColor);
					}
				}

                if (!String.IsNullOrEmpty(this.Text))
                {
                    g.Draw3DText(this.Text, font, brush, this.ClientRectangle, TextAlignment.Center, this.TextStyle, Offset, HighlightColor, ShadowColor, 90);
                }
			}
			finally
			{
				brush.Dispose();
				font.Dispose();
			}
		}

		/// <summary>
		/// Draws a groove: a BorderWidth-thick line at rect.Y, a white line just above it and a
		/// dim-grey line just below it. Example: BorderWidth 2 and Y 64 put the white line at y 62,
		/// the main line at 64 and the grey line at 65.
		/// </summary>
		private void DrawHorizontalDivider(Graphics g, Rectangle rect, Color color)
		{
			Pen pen = new Pen(color, BorderWidth);
			Pen extrudedPen = new Pen(Color.White);
			Pen insetPen = new Pen(Color.DimGray);

			try
			{
				g.DrawLine(pen, rect.X + 1, rect.Y, rect.Width - 2, rect.Y);
				g.DrawLine(extrudedPen, rect.X + BorderWidth + 2, rect.Y - BorderWidth / 2 - 1, rect.Width - BorderWidth * 2 + 1, rect.Y - BorderWidth / 2 - 1);
				g.DrawLine(insetPen, rect.X + BorderWidth + 2, rect.Y + BorderWidth / 2, rect.Width - BorderWidth * 2 + 1, rect.Y + BorderWidth / 2);
			}
			finally
			{
				pen.Dispose();
				extrudedPen.Dispose();
				insetPen.Dispose();
			}
		}

		/// <summary>
		/// The vertical counterpart of DrawHorizontalDivider. Example: BorderWidth 2 and X 64 put
		/// the white line at x 62, the main line at 64 and the grey line at 65.
		/// </summary>
		private void DrawVerticalDivider(Graphics g, Rectangle rect, Color color)
		{
			Pen pen = new Pen(color, BorderWidth);
			Pen extrudedPen = new Pen(Color.White);
			Pen insetPen = new Pen(Color.DimGray);

			try
			{
				g.DrawLine(pen, rect.X, rect.Y + 1, rect.X, rect.Y + rect.Height - 1);
				g.DrawLine(extrudedPen, rect.X - BorderWidth / 2 - 1, rect.Y + BorderWidth + 1, rect.X - BorderWidth / 2 - 1, rect.Y + rect.Height - BorderWidth - 2);
				g.DrawLine(insetPen, rect.X + BorderWidth / 2, rect.Y + BorderWidth + 1, rect.X + BorderWidth / 2, rect.Y + rect.Height - BorderWidth - 2);
			}
			finally
			{
				pen.Dispose();
				extrudedPen.Dispose();
				insetPen.Dispose();
			}
		}

		/// <summary>
		/// Duplicate captions are allowed, and neither the selection nor the display is updated, so
		/// call Refresh or set SelectedItemIndex afterwards.
		/// </summary>
		public HeaderItem AddItem(string Caption)
		{
			HeaderItem item = new HeaderItem();
			item.Caption = Caption;
			Items.Add(item);
			return item;
		}

		/// <summary>
		/// Returns the first item whose caption is equal under ordinal string comparison, or −1
		/// when none matches.
		/// </summary>
		public int IndexOfItem(string Caption)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				if (Items[i].Caption == Caption)
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Removes only the first matching caption. SelectedItemIndex is not adjusted, so it can
		/// end up past the end of the list, and SelectedItem then returns null.
		/// </summary>
		public void RemoveItem(string Caption)
		{
			if (IndexOfItem(Caption) == -1)
				return;

			Items.Remove(Items[IndexOfItem(Caption)]);
		}

		/// <summary>
		/// Disposes the designer's component container and then defers to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();

		}
		#endregion
	}
}
