/*
 * An on-screen keyboard with three layouts: lowercase (Alpha), uppercase (Shift), and digits and
 * symbols (Symbols). Pressing one of the mode keys changes Mode, and each change rebuilds the key
 * set. The rebuild clears the keys and loads that layout's template file if the file exists. If it
 * does not, the rebuild builds the layout from a string table plus the special keys and saves it
 * as the template, so later rebuilds of that layout come from the file. The whole rebuild runs
 * between BeginUpdate and EndUpdate, and then the base keyboard's own initialization runs.
 */
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
	/// <summary>
	/// Summary description for AlphaKeypad.
	/// </summary>
	public class AlphaKeypad : CustomKeyboard
	{
		#region KeyboardMode enumeration
		/// <summary>
		/// Each mode has its own template file and built-in table: Alpha uses alpha_keys, Shift
		/// uses shift_keys and Symbols uses symbol_keys.
		/// </summary>
		public enum KeyboardMode
		{
			Alpha,
			Symbols,
			Shift
		}
		#endregion

		#region Constant Values
		/// <summary>
		/// All three templates live under this folder, and InitializeKeyboard creates the folder
		/// before it looks for or writes a template.
		/// </summary>
		private const string KeyboardPath = "\\NAND_FLASH\\EXTERN\\KEYBOARDS";
		private const string UpperCaseKeyboardTemplate = KeyboardPath + "\\UPPER_CASE.KB";
		private const string LowerCaseKeyboardTemplate = KeyboardPath + "\\LOWER_CASE.KB";
		private const string SymbolKeyboardTemplate = KeyboardPath + "\\SYMBOL_KEYS.KB";
		#endregion

		private System.ComponentModel.IContainer components;

		#region Final Local Variables
		/// <summary>
		/// Indexed [row, column] on a 10-column grid; an empty string leaves a gap with no key. In
		/// row 2, columns 7 and 8 are left empty so the two-wide BACKSPACE key at (2, 7) can fill
		/// them.
		/// </summary>
		private string[,] alpha_keys = new string[3, 10]
		{
			{"q", "w", "e", "r", "t", "y", "u", "i", "o", "p"},
			{"a", "s", "d", "f", "g", "h", "j", "k", "l", ","},
			{"z", "x", "c", "v", "b", "n", "m", "", "", "."}
		};
		/// <summary>
		/// Same grid and same gaps as alpha_keys, with uppercase letters, so the built uppercase
		/// layout lines up key for key with the lowercase one.
		/// </summary>
		private string[,] shift_keys = new string[3, 10]
		{
			{"Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P"},
			{"A", "S", "D", "F", "G", "H", "J", "K", "L", ","},
			{"Z", "X", "C", "V", "B", "N", "M", "", "", "."}
		};
		/// <summary>
		/// Four rows of ten. The gaps at row 2, columns 6 and 7, hold the brace keys. The gaps at
		/// row 3, columns 8 and 9, hold the two-wide BACKSPACE key at (3, 8).
		/// </summary>
		private string[,] symbol_keys = new string[4, 10]
		{
			{"1", "2", "3", "4", "5", "6", "7", "8", "9", "0"},
			{"!", "@", "#", "$", "%", "^", "&", "*", "(", ")"},
			{"~", ".", "-", "_", "+", "=", "", "", ":", ";"},
			{"|", @"\", "/", "?", "\"", "'", "<", ">", "", ""}
		};
		#endregion

		#region Local Variables
		/// <summary>
		/// Starts in Shift, so the uppercase layout is the one InitializeKeyboard builds until Mode
		/// is changed.
		/// </summary>
		private KeyboardMode _Mode = KeyboardMode.Shift;
		#endregion

		#region Constructor
		public AlphaKeypad()
		{
			InitializeComponent();
		}
		#endregion

		#region Overriden Methods
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
		#endregion

		#region Public Properties
		[Category("Functionality"),
		 Description("The mode the keyboard is in")]
		public KeyboardMode Mode
		{
			get { return _Mode; }
			// The layout is rebuilt and repainted only when the mode actually changes; assigning
			// the current mode again does no file access and no repaint.
			set
			{
				if (_Mode != value)
				{
					_Mode = value;
					InitializeKeyboard();
					this.Refresh();
				}
			}
		}
		#endregion

		#region Overriden Methods
		/// <summary>
		/// Intercepts only the three mode-switching keys; every other key goes to the base
		/// keyboard.
		/// </summary>
		protected override void KeyPressed(KeyboardKey key)
		{
			switch (key.SpecialKey)
			{
				case KeyboardKey.SpecialKeyCode.ARROW_DOWN:
					Mode = KeyboardMode.Symbols;
					break;
				case KeyboardKey.SpecialKeyCode.ARROW_UP:
					Mode = KeyboardMode.Alpha;
					break;
				// SHIFT toggles between Alpha and Shift, and from any mode other than Alpha
				// (Symbols included) it goes to Alpha.
				case KeyboardKey.SpecialKeyCode.SHIFT:
					if (Mode == KeyboardMode.Alpha)
						Mode = KeyboardMode.Shift;
					else
						Mode = KeyboardMode.Alpha;
					break;
				// Text keys and the other special keys, such as ENTER, ESCAPE, BACKSPACE and
				// CLEAR, are left to the base keyboard.
				default:
					base.KeyPressed(key);
					break;
			}
		}
		/// <summary>
		/// Exactly one of the three branches runs, chosen by Mode. A loaded template replaces the
		/// built-in layout entirely, so editing the tables below has no effect on a device that
		/// already holds the template file.
		/// </summary>
		protected override void InitializeKeyboard()
		{
			try
			{
				// EndUpdate is in the finally block, so the update state is closed even if
				// directory or file access throws. In that case the exception propagates and
				// base.InitializeKeyboard is not reached.
				BeginUpdate();
				// Ensure the Directory Exists
				if (!Directory.Exists(KeyboardPath))
					Directory.CreateDirectory(KeyboardPath);
				// Clear out existing keys
				Keys.Clear();
				// Lowercase alpha keys
				if (Mode == KeyboardMode.Alpha)
				{
					// If the template exists, load it
					if (File.Exists(LowerCaseKeyboardTemplate))
						this.LoadFromFile(LowerCaseKeyboardTemplate);
					else
					{
						// Otherwise create it
						Rows = alpha_keys.GetLength(0) + 1;
						// One extra row beyond the table holds the special keys: 3 table rows + 1
						// = 4 rows. Row 3 runs CANCEL (0–1), SHIFT (2–3), SPACE (4–5), ?123 (6–7)
						// and ENTER (8–9), each two columns wide, filling all 10 columns.
						Columns = alpha_keys.GetLength(1);
						// Create the self contained keys
						for (int i = 0; i < alpha_keys.GetLength(0); i++)
							for (int j = 0; j < alpha_keys.GetLength(1); j ++)
							{
								string key = alpha_keys[i, j];
								// Empty table entries produce no key, which leaves room for the
								// wider special keys placed afterwards.
								if (!string.IsNullOrEmpty(key))
								{
									KeyboardKey k = new KeyboardKey();
									k.KeyStrokes = key;
									k.Row = i;
									k.Column = j;
									if (key == " ")
										k.Width = 2;
									Keys.Add(k);
								}
							}
						// SHIFT
						KeyboardKey skey = new KeyboardKey();
						skey.Caption = "SHIFT";
						skey.SpecialKey = KeyboardKey.SpecialKeyCode.SHIFT;
						skey.Row = 3;
						skey.Column = 2;
						skey.Width = 2;
						Keys.Add(skey);
						// BACKSPACE
						KeyboardKey bkey = new KeyboardKey();
						bkey.Caption = "BACKSPACE";
						bkey.SpecialKey = KeyboardKey.SpecialKeyCode.BACKSPACE;
						// Placed at row 2, column 7 with width 2, so it covers the two empty cells
						// at the end of the letter row, just before the "." key in column 9.
						bkey.Row = 2;
						bkey.Column = 7;
						bkey.Width = 2;
						Keys.Add(bkey);
						// SPACE BAR
						KeyboardKey space = new KeyboardKey();
						space.Caption = "SPACE";
						space.SpecialKey = KeyboardKey.SpecialKeyCode.SPACE;
						space.Row = 3;
						space.Column = 4;
						space.Width = 2;
						// The space bar gets its own white-on-black scheme, turning royal blue
						// with white text when pressed.
						space.ButtonColor = Color.White;
						space.BorderColor = Color.Black;
						space.ButtonColorPressed = Color.RoyalBlue;
						space.TextColor = Color.Black;
						space.TextColorPressed = Color.White;
						Keys.Add(space);
						// SYMBOLS/NUMBERS
						KeyboardKey symbols = new KeyboardKey();
						symbols.Caption = "?123";
						// Sends ARROW_DOWN, which KeyPressed turns into a switch to the Symbols
						// layout.
						symbols.SpecialKey = KeyboardKey.SpecialKeyCode.ARROW_DOWN;
						symbols.Row = 3;
						symbols.Column = 6;
						symbols.Width = 2;
						Keys.Add(symbols);
						// CANCEL
						KeyboardKey cancel = new KeyboardKey();
						cancel.Caption = "CANCEL";
						// Uses the ESCAPE code, which KeyPressed passes to the base keyboard.
						cancel.SpecialKey = KeyboardKey.SpecialKeyCode.ESCAPE;
						cancel.Row = 3;
						cancel.Column = 0;
						cancel.Width = 2;
						cancel.ButtonColor = Color.DarkRed;
						cancel.ButtonColorPressed = Color.Red;
						cancel.BorderColor = Color.White;
						cancel.TextColor = Color.White;
						Keys.Add(cancel);
						// ENTER
						KeyboardKey enter = new KeyboardKey();
						enter.Caption = "ENTER";
						enter.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
						enter.Row = 3;
						enter.Column = 8;
						enter.Width = 2;
						enter.ButtonColor = Color.DarkGreen;
						enter.ButtonColorPressed = Color.Lime;
						enter.BorderColor = Color.White;
						enter.TextColor = Color.White;
						Keys.Add(enter);
						// SAVE OUT THE TEMPLATE
						SaveToFile(LowerCaseKeyboardTemplate);
					}
				}
				// Uppercase alpha keys
				if (Mode == KeyboardMode.Shift)
				{
					// If the template exists, load it
					if (File.Exists(UpperCaseKeyboardTemplate))
						this.LoadFromFile(UpperCaseKeyboardTemplate);
					else
					{
						// The Shift layout matches Alpha in every position but takes its letters
						// from shift_keys and saves to UpperCaseKeyboardTemplate.
						Rows = shift_keys.GetLength(0) + 1;
						Columns = shift_keys.GetLength(1);
						// Create the self contained keys
						for (int i = 0; i < shift_keys.GetLength(0); i++)
							for (int j = 0; j < shift_keys.GetLength(1); j++)
							{
								string key = shift_keys[i, j];
								if (!string.IsNullOrEmpty(key))
								{
									KeyboardKey k = new KeyboardKey();
									k.KeyStrokes = key;
									k.Row = i;
									k.Column = j;
									if (key == " ")
										k.Width = 2;
									Keys.Add(k);
								}
							}
						// SHIFT
						KeyboardKey skey = new KeyboardKey();
						skey.Caption = "SHIFT";
						skey.SpecialKey = KeyboardKey.SpecialKeyCode.SHIFT;
						skey.Row = 3;
						skey.Column = 2;
						skey.Width = 2;
						Keys.Add(skey);
						// BACKSPACE
						KeyboardKey bkey = new KeyboardKey();
						bkey.Caption = "BACKSPACE";
						bkey.SpecialKey = KeyboardKey.SpecialKeyCode.BACKSPACE;
						bkey.Row = 2;
						bkey.Column = 7;
						bkey.Width = 2;
						Keys.Add(bkey);
						// SPACE BAR
						KeyboardKey space = new KeyboardKey();
						space.Caption = "SPACE";
						space.SpecialKey = KeyboardKey.SpecialKeyCode.SPACE;
						space.Row = 3;
						space.Column = 4;
						space.Width = 2;
						space.ButtonColor = Color.White;
						space.BorderColor = Color.Black;
						space.ButtonColorPressed = Color.RoyalBlue;
						space.TextColor = Color.Black;
						space.TextColorPressed = Color.White;
						Keys.Add(space);
						// SYMBOLS/NUMBERS
						KeyboardKey symbols = new KeyboardKey();
						symbols.Caption = "?123";
						symbols.SpecialKey = KeyboardKey.SpecialKeyCode.ARROW_DOWN;
						symbols.Row = 3;
						symbols.Column = 6;
						symbols.Width = 2;
						Keys.Add(symbols);
						// CANCEL
						KeyboardKey cancel = new KeyboardKey();
						cancel.Caption = "CANCEL";
						cancel.SpecialKey = KeyboardKey.SpecialKeyCode.ESCAPE;
						cancel.Row = 3;
						cancel.Column = 0;
						cancel.Width = 2;
						cancel.ButtonColor = Color.DarkRed;
						cancel.ButtonColorPressed = Color.Red;
						cancel.BorderColor = Color.White;
						cancel.TextColor = Color.White;
						Keys.Add(cancel);
						// ENTER
						KeyboardKey enter = new KeyboardKey();
						enter.Caption = "ENTER";
						enter.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
						enter.Row = 3;
						enter.Column = 8;
						enter.Width = 2;
						enter.ButtonColor = Color.DarkGreen;
						enter.ButtonColorPressed = Color.Lime;
						enter.BorderColor = Color.White;
						enter.TextColor = Color.White;
						Keys.Add(enter);
						// SAVE OUT THE TEMPLATE
						SaveToFile(UpperCaseKeyboardTemplate);
					}
				}
				// Alpha-Numeric keypad
				if (Mode == KeyboardMode.Symbols)
				{
					// If the template exists, load it
					if (File.Exists(SymbolKeyboardTemplate))
						this.LoadFromFile(SymbolKeyboardTemplate);
					else
					{
						// Here 4 table rows + 1 = 5 rows. Bottom row 4 holds CANCEL (0–1), CLEAR
						// (2–3), SPACE (4–5), ABC (6–7) and ENTER (8–9).
						Rows = symbol_keys.GetLength(0) + 1;
						Columns = symbol_keys.GetLength(1);
						// Create the self contained keys
						for (int i = 0; i < symbol_keys.GetLength(0); i++)
							for (int j = 0; j < symbol_keys.GetLength(1); j++)
							{
								string key = symbol_keys[i, j];
								if (!string.IsNullOrEmpty(key))
								{
									KeyboardKey k = new KeyboardKey();
									k.KeyStrokes = key;
									k.Row = i;
									k.Column = j;
									if (key == " ")
										k.Width = 2;
									Keys.Add(k);
								}
							}


						// ABC
						KeyboardKey special = new KeyboardKey();
						special.Caption = "ABC";
						// Sends ARROW_UP, which KeyPressed maps to Alpha, so leaving the symbols
						// layout always lands on lowercase rather than back on Shift.
						special.SpecialKey = KeyboardKey.SpecialKeyCode.ARROW_UP;
						special.Row = 4;
						special.Column = 6;
						special.Width = 2;
						special.ButtonColor = Color.DarkGreen;
						special.ButtonColorPressed = Color.Lime;
						special.BorderColor = Color.White;
						special.TextColor = Color.White;
						Keys.Add(special);
						// CLEAR
						KeyboardKey clear = new KeyboardKey();
						clear.Caption = "CLEAR";
						clear.SpecialKey = KeyboardKey.SpecialKeyCode.CLEAR;
						clear.Row = 4;
						clear.Column = 2;
						clear.Width = 2;
						Keys.Add(clear);
						// BACKSPACE
						KeyboardKey bkey = new KeyboardKey();
						bkey.Caption = "BACKSPACE";
						bkey.SpecialKey = KeyboardKey.SpecialKeyCode.BACKSPACE;
						// Fills the two empty trailing cells of row 3, columns 8 and 9.
						bkey.Row = 3;
						bkey.Column = 8;
						bkey.Width = 2;
						Keys.Add(bkey);
						// SPACE BAR
						KeyboardKey space = new KeyboardKey();
						space.Caption = "SPACE";
						space.SpecialKey = KeyboardKey.SpecialKeyCode.SPACE;
						space.Row = 4;
						space.Column = 4;
						space.Width = 2;
						// Unlike the letter layouts, this space bar keeps the default key colors.
						Keys.Add(space);
						// CANCEL
						KeyboardKey cancel = new KeyboardKey();
						cancel.Caption = "CANCEL";
						cancel.SpecialKey = KeyboardKey.SpecialKeyCode.ESCAPE;
						cancel.Row = 4;
						cancel.Column = 0;
						cancel.Width = 2;
						cancel.ButtonColor = Color.DarkRed;
						cancel.ButtonColorPressed = Color.Red;
						cancel.BorderColor = Color.White;
						cancel.TextColor = Color.White;
						Keys.Add(cancel);
						// ENTER
						KeyboardKey enter = new KeyboardKey();
						enter.Caption = "ENTER";
						enter.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
						enter.Row = 4;
						enter.Column = 8;
						enter.Width = 2;
						enter.ButtonColor = Color.DarkGreen;
						enter.ButtonColorPressed = Color.Lime;
						enter.BorderColor = Color.White;
						enter.TextColor = Color.White;
						Keys.Add(enter);
						// LEFT BRACE
						KeyboardKey lbrace = new KeyboardKey();
						lbrace.Caption = "{";
						// The braces are added as special keys with captions rather than as
						// KeyStrokes entries in symbol_keys, and they take the single-width gaps
						// at row 2, columns 6 and 7.
						lbrace.SpecialKey = KeyboardKey.SpecialKeyCode.LEFT_BRACE;
						lbrace.Row = 2;
						lbrace.Column = 6;
						Keys.Add(lbrace);
						// RIGHT BRACE
						KeyboardKey rbrace = new KeyboardKey();
						rbrace.Caption = "}";
						rbrace.SpecialKey = KeyboardKey.SpecialKeyCode.RIGHT_BRACE;
						rbrace.Row = 2;
						rbrace.Column = 7;
						Keys.Add(rbrace);
						// Save out the template
						SaveToFile(SymbolKeyboardTemplate);
					}
				}
			}
			finally
			{ EndUpdate(); }
			// Runs after EndUpdate, on whichever key set was just loaded or built.
			base.InitializeKeyboard();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
