/*
 * Builds a four-column numeric keypad from KeyboardKey entries. Digits, minus and point fill a
 * 3-by-4 grid, and column 3 holds CLEAR, BACKSPACE, CANCEL and ENTER from top to bottom. The base
 * InitializeKeyboard runs only after all keys are added.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
	public class NumberKeypad : CustomKeyboard
    {
        /// <summary>
        /// Listed in row order, so the grid reads 1 2 3, 4 5 6, 7 8 9, - 0 . from the top.
        /// </summary>
        private string[] keys = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "-", "0" , "."};
		private IContainer components;

		public NumberKeypad()
		{
			InitializeComponent();
		}

		#region Overrides...

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void InitializeKeyboard()
		{
			Columns = 4;

			int col = 0;
			int row = 0;
			KeyboardKey key;
			for (int i = 0; i < keys.Length; i++)
			{
				key = new KeyboardKey();
				// Setting KeyStrokes also fills the empty Caption, so each digit key is labelled
				// with its own character.
				key.KeyStrokes = keys[i];
				key.Row = row;
				key.Column = col++;
			
				// Wrapping at 3 rather than at Columns keeps the fourth column free for the
				// special keys; the twelfth key ends with row 4 started but unused.
				if (col == 3)
				{
					col = 0;
					row++;
				}

				Keys.Add(key);
			}

			key = new KeyboardKey();
			key.Caption = "CLEAR";
			key.SpecialKey = KeyboardKey.SpecialKeyCode.CLEAR;
			key.Row = 0;
			key.Column = 3;
			Keys.Add(key);

            key = new KeyboardKey();
            key.Caption = "BACKSPACE";
            key.SpecialKey = KeyboardKey.SpecialKeyCode.BACKSPACE;
			key.Row = 1;
			key.Column = 3;
			Keys.Add(key);

			key = new KeyboardKey();
			key.Caption = "CANCEL";
			// CANCEL sends the ESCAPE code, and both it and ENTER get their own colors against the
			// white default keys.
			key.SpecialKey = KeyboardKey.SpecialKeyCode.ESCAPE;
			key.Row = 2;
			key.Column = 3;

			key.ButtonColor = Color.DarkRed;
			key.ButtonColorPressed = Color.Red;
			key.BorderColor = Color.White;
			key.TextColor = Color.White;
			Keys.Add(key);

			key = new KeyboardKey();
			key.Caption = "ENTER";
			key.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
			key.Row = 3;
			key.Column = 3;

			key.ButtonColor = Color.DarkGreen;
			key.ButtonColorPressed = Color.Lime;
			key.BorderColor = Color.White;
			key.TextColor = Color.White;
			Keys.Add(key);


			// Called last so the base class sees the full key list.
			base.InitializeKeyboard();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code

		private void InitializeComponent()
		{
			components = new Container();
		}

		#endregion
	}

}
