/*
 * Shows a full-screen numeric PIN entry dialog. The text box is filled from an on-screen keypad or
 * from physical keys. The constructor builds the keypad. GetPassword shows the dialog modally and
 * reads the entered text back. The OnShown handler starts a one-shot timer, whose tick moves focus
 * to the text box. Enter and Escape, caught at form level, close the dialog with OK or Cancel.
 */
namespace SeltaTro.Forms
{
	using System;
	using System.Windows.Forms;
	using SeltaTro.Controls;
	using SeltaTro.Utility;
	using SeltaTro.Themes;


	public partial class PasswordDialog : BaseDialog
	{
		public PasswordDialog()
		{
			InitializeComponent();
		    // Must run after InitializeComponent, because it fills customKeyboard1, which the
		    // designer code creates.
		    InitializeKeyboard();
		}


        /// <summary>
        /// Reads and writes the masked text box directly, so the value is whatever has been typed,
        /// including an empty string.
        /// </summary>
        public string Password
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

		/// <summary>
		/// Read row by row into a 3-wide grid; the two empty strings hold cells open so "0" lands
		/// in the middle column of the last row.
		/// </summary>
		private string[] keys = new string[] {
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"",
			"0",
			""
		};


	    protected void InitializeKeyboard()
	    {
	        // Replaces the designer's value of 3.
	        customKeyboard1.Columns = 6;
	        // Digit keys use columns 1 to 3; column 4 is left for the action keys added below.
	        int col = 1;
	        int row = 0;
	        KeyboardKey key;

	        for (int i = 0; i < keys.Length; i++)
	        {
	            // Empty entries create no key, but col still advances, leaving a gap.
	            if (!String.IsNullOrEmpty(keys[i]))
	            {
	                key = new KeyboardKey();
	                key.KeyStrokes = keys[i];
	                key.Row = row;
	                key.Column = col;
	                customKeyboard1.Keys.Add(key);
	            }

	            col++;
	            // Wraps after column 3: entries 0-2 go to row 0, 3-5 to row 1, 6-8 to row 2, and
	            // 9-11 to row 3.
	            if (col == 4)
	            {
	                col = 1;
	                row++;
	            }
	        }

	            key = new KeyboardKey();
	            key.Caption = "CLEAR";
	            key.SpecialKey = KeyboardKey.SpecialKeyCode.CLEAR;
	            key.Row = 0;
	            key.Column = 4;
	            customKeyboard1.Keys.Add(key);

	            key = new KeyboardKey();
	            key.Caption = "BACKSPACE";
	            key.SpecialKey = KeyboardKey.SpecialKeyCode.BACKSPACE;
	            key.Row = 1;
	            key.Column = 4;
	            customKeyboard1.Keys.Add(key);
			

	            key = new KeyboardKey();
	            key.Caption = "CANCEL";
	            key.SpecialKey = KeyboardKey.SpecialKeyCode.ESCAPE;
	            key.Row = 2;
	            key.Column = 4;
	            key.ButtonColor = System.Drawing.Color.DarkRed;
	            key.ButtonColorPressed = System.Drawing.Color.Red;
	            key.BorderColor = System.Drawing.Color.White;
	            key.TextColor = System.Drawing.Color.White;
	            customKeyboard1.Keys.Add(key);
			
	            key = new KeyboardKey();
	            key.Caption = "ENTER";
	            key.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
	            key.Row = 3;
	            key.Column = 4;
	            key.ButtonColor = System.Drawing.Color.DarkGreen;
	            key.ButtonColorPressed = System.Drawing.Color.Lime;
	            key.BorderColor = System.Drawing.Color.White;
	            key.TextColor = System.Drawing.Color.White;
	            customKeyboard1.Keys.Add(key);

	        // Repaints so the keys added here appear.
	        customKeyboard1.Refresh();
	    }


	    public static string GetPassword()
		{
			PasswordDialog dlg = new PasswordDialog();
			try
			{
                // Falls back to 30 when the "Keyboard"/"TimeOut" setting is absent, which matches
                // the designer default.
                dlg.customKeyboard1.Timer = LocalSettings.ReadInt("Keyboard", "TimeOut", 30);
                // Any result other than OK, including Cancel from Escape, yields an empty string
                // rather than null.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.Password;
                }
                else
                {
                    return string.Empty;
                }
			}
			finally
			{
				// Disposed in finally so the form is released even if reading settings or showing
				// it throws; Password is read before this.
				dlg.Dispose();
			}
		}


		private void PasswordDialog_OnShown(object sender)
		{
			// Theme colours override the designer gradients only at show time; with themes
			// disabled, the designer colours stay.
			if (!ThemeManager.DisableThemes)
			{
				headerControl1.GradientEnd = ThemeManager.CurrentTheme.PasswordDlg_HeaderEnd;
				headerControl1.GradientStart = ThemeManager.CurrentTheme.PasswordDlg_HeaderStart;

				customKeyboard1.GradientEnd = ThemeManager.CurrentTheme.PasswordDlg_GradientEnd;
				customKeyboard1.GradientStart = ThemeManager.CurrentTheme.PasswordDlg_GradientStart;
			}

			// Focus is given on the first timer tick rather than here in the show handler.
			timer1.Enabled = true;
		}


		private void timer1_Tick(object sender, EventArgs e)
		{
			// Disabled first so the tick fires only once per show.
			timer1.Enabled = false;
			textBox1.Focus();
		}

		private void PasswordDialog_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Clear)
			{
				textBox1.Text = String.Empty;
			}
		}

		private void PasswordDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPreview lets the form see keys before the text box. 13 is Enter and 27 is Escape;
			// setting DialogResult on a modal form closes it.
			if (e.KeyChar == 13)
			{
				this.DialogResult = DialogResult.OK;
			}
			if (e.KeyChar == 27)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}
	}
}
