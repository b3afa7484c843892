/*
 * Describes one key of an on-screen keyboard: its grid Row and Column, Width, up and pressed
 * colors, optional images or gradient, and either typed KeyStrokes or a SpecialKeyCode. The
 * constructor sets the defaults: white button, black text, a 2-pixel black border, width 1,
 * visible and no special key. The KeyStrokes and SpecialKey setters change other properties, so
 * the order of assignment matters.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
	public class KeyboardKey
	{
		public enum SpecialKeyCode
		{
			NONE,
			ENTER,
			BACKSPACE,
			DELETE,
			ESCAPE,
			ARROW_UP,
			ARROW_DOWN,
			ARROW_LEFT,
			ARROW_RIGHT,
			CLEAR,
			SPACE,
			SHIFT,
			LOGO,
			LEFT_BRACE,
			RIGHT_BRACE,
			F1,
			F2,
			F3,
			F4,
			F5,
			F6,
			F7,
			F8,
			F9,
			F10
		}

		private string _KeyStrokes;
		private SpecialKeyCode _SpecialKey;

		private Color _GradientEnd = Color.RoyalBlue;
		private Color _GradientStart = Color.DodgerBlue;

		public KeyboardKey()
		{
			BorderColor = Color.Black;
			BorderWidth = 2;
			ButtonColor = Color.White;
			ButtonColorPressed = Color.Black;
			TextColor = Color.Black;
			TextColorPressed = Color.White;
			Down = false;
			SpecialKey = SpecialKeyCode.NONE;
			Width = 1;
			UseGradient = false;
			Visible = true;
		}

		public Color BorderColor { get; set; }

		public int BorderWidth { get; set; }

		public Color ButtonColor { get; set; }

		public Color ButtonColorPressed { get; set; }

		public string Caption { get; set; }

		public int Column { get; set; }

		public bool Down { get; set; }

		public int Row { get; set; }

		public Color TextColor { get; set; }

		public Color TextColorPressed { get; set; }

		public int Width { get; set; }

		public Bitmap ImageDown { get; set; }

		public Bitmap ImageUp { get; set; }

		public bool UseGradient { get; set; }

		public bool Visible { get; set; }

		public Color GradientEnd
		{
			get
			{
				return _GradientEnd;
			}
			set
			{
				_GradientEnd = value;
			}
		}

		public Color GradientStart
		{
			get
			{
				return _GradientStart;
			}
			set
			{
				_GradientStart = value;
			}
		}

		public string KeyStrokes
		{
			get
			{
				return _KeyStrokes;
			}
			set
			{
				// Caption copies the keystrokes only while it is null or empty, so set Caption
				// first to keep a different label; KeyStrokes = "7" with no Caption gives Caption
				// "7".
				if (string.IsNullOrEmpty(Caption))
					Caption = value;

				_KeyStrokes = value;
			}
		}

		public SpecialKeyCode SpecialKey
		{
			get
			{
				return _SpecialKey;
			}
			set
			{
				_SpecialKey = value;
				// Only LOGO replaces ImageDown and ImageUp with resource bitmaps; every other code
				// leaves the current images as they are.
				if (value == SpecialKeyCode.LOGO)
				{
					ImageDown = Manager.Properties.Resources.ZENDALIA_Config_Down;
					ImageUp = Manager.Properties.Resources.ZENDALIA_Config_Up;
				}
			}
		}

	}
}
