/*
 * A custom-drawn single-line text box with a button zone at its right edge. Its text comes from
 * key releases, which OnKeyUp maps to characters through GetKeyChar and filters by DataType, or
 * from a dialog opened by clicking that zone. Painting goes to an off-screen bitmap: OnPaint draws
 * the cursor, the border and the text, and DrawText then measures the text to set CursorX for the
 * next paint. On Windows CE a one-second timer toggles DrawCursor and repaints, which makes the
 * cursor blink. Border color and width come from the theme whenever UseTheme is set.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
    public class EditBox : ThemedControl
    {
        #region " Events & Delegates "
        public delegate void ButtonClickHandler(object sender);
        /// <summary>
        /// When this has subscribers, a click in the button zone raises it and no built-in keyboard
        /// dialog is shown.
        /// </summary>
        public event ButtonClickHandler OnButtonClick;

        public delegate void ValueChangedHandler(string value);
        /// <summary>
        /// Raised with the new string on every assignment to Text, including each accepted
        /// keystroke, even if the value is unchanged.
        /// </summary>
        public event ValueChangedHandler OnValueChanged;
        #endregion

        #region " Private Variables "
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Drives the cursor blink; it is created disabled and only enabled by the constructor on
        /// Windows CE.
        /// </summary>
        private Timer timer1;

        private Color _BorderColor = Color.Black;

        private int _BorderWidth;

        /// <summary>
        /// Recomputed by DrawText after each paint; the starting value of 4 is used only until the
        /// first paint.
        /// </summary>
        private int CursorX = 4;
        private int CursorY = 4;

        private CursorStyle _CursorStyle;
        /// <summary>
        /// Set in OnMouseDown so that OnClick, which gets no coordinates, can tell whether the
        /// press landed in the button zone.
        /// </summary>
        private Point ClickPoint;
        /// <summary>
        /// Toggled by timer1_Tick; while false, OnPaint draws no cursor.
        /// </summary>
        private bool DrawCursor;
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets/Sets the Title that is displayed when the Button is Tapped in the Edit Box.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets/Sets the Border color for the Edit Box.
        /// </summary>
        public Color BorderColor
        {
            get
            {
                // While UseTheme is true, the stored _BorderColor is ignored, so setting this
                // property has no visible effect until the theme is turned off.
                if (UseTheme)
                {
                    return Theme.BorderColor;
                }
                else 
                { 
                    return _BorderColor; 
                }
            }

            set 
            { 
                _BorderColor = value; 
                Refresh(); 
            }
        }

        /// <summary>
        /// Gets/Sets the Border width for the Edit Box.
        /// </summary>
        public int BorderWidth
        {
            get
            {
                // As with BorderColor, the theme value wins while UseTheme is true; DrawText also
                // adds this width into the cursor position.
                if (UseTheme)
                {
                    return Theme.BorderWidth;
                }
                else
                {
                    return _BorderWidth;
                }
            }

            set
            {
                _BorderWidth = value;
                Refresh();
            }
        }

        /// <summary>
        /// Gets/Sets the type of cursor to display in the Edit Box.
        /// </summary>
        public CursorStyle CursorStyle { get { return _CursorStyle; } set { _CursorStyle = value; Refresh(); } }

        /// <summary>
        /// Gets/Sets the Type of KeyboardType to display when the user presses the button in the Edit Box.
        /// </summary>
        public KeypoardType Keyboard { get; set; }

        /// <summary>
        /// Gets/Sets the EditValueType for the Edit Box.
        /// </summary>
        public EditValueType DataType { get; set; }

        /// <summary>
        /// Gets/Sets the Text value of the Control.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                // OnValueChanged is raised after the repaint, so handlers see a control that
                // already shows the new text.
                base.Text = value;
                Refresh();
                if (OnValueChanged != null)
                    OnValueChanged(value);
            }
        }

        /// <summary>
        /// Gets/Sets the Password Character in the Edit Box.
        /// </summary>
        public char PasswordChar { get; set; }

        /// <summary>
        /// Gets/Sets the selection length in the Edit Box.
        /// </summary>
        public int SelectionLength { get; set; }

        /// <summary>
        /// Gets/Sets the starting location for the Selection in the Edit Box.
        /// </summary>
        public int SelectionStart { get; set; }
        #endregion

        #region " Constuctor "
        public EditBox()
        {
            InitializeComponent();

            // Only Windows CE starts the blink timer; on other platforms DrawCursor stays false
            // and no cursor is drawn.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                timer1.Enabled = true;
        }
        #endregion
        #region " Methods "

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ClickPoint.X = e.X;
            ClickPoint.Y = e.Y;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Turns a key event into the character it should insert, or '\0' if the key is not mapped.
        /// Codes 65 to 90 are letters: with Shift they are cast straight to 'A' to 'Z', and without
        /// Shift 32 is added to give lowercase. It is virtual so that a derived control can supply
        /// its own layout.
        /// </summary>
        protected virtual char GetKeyChar(KeyEventArgs e)
        {
            if (e.Shift)
            {
                // Uppercase alpha chars
                if ((int)e.KeyCode > 64 && (int)e.KeyCode < 91)
                {
                    return (char)(int)e.KeyCode;
                }

                // Special chars
                switch ((int)e.KeyCode)
                {
                    case 48:
                        return ')';
                    case 49:
                        return '!';
                    case 50:
                        return '@';
                    case 51:
                        return '#';
                    case 52:
                        return '$';
                    case 53:
                        return '%';
                    case 54:
                        return '^';
                    case 55:
                        return '&';
                    case 56:
                        return '*';
                    case 57:
                        return '(';
                    case 32: 
                        return ' ';
                    case 186:
                        return ':';
                    case 187:
                        return '+';
                    case 188:
                        return '<';
                    case 189:
                        return '_';
                    case 190:
                        return '>';
                    case 191:
                        return '?';
                    case 192:
                        return '~';
                    case 219:
                        return '{';
                    case 220:
                        return '|';
                    case 221:
                        return '}';
                    case 222:
                        return '"';
                    default:
                        break;
                }
            }
            else
            {
                // Lowercase alpha chars
                if ((int)e.KeyCode > 64 && (int)e.KeyCode < 91)
                {
                    // Example: key code 65 plus 32 is 97, which is 'a'.
                    return (char)((int)e.KeyCode + 32);
                }

                // Numerals
                if ((int)e.KeyCode > 47 && (int)e.KeyCode < 58)
                {
                    return (char)(int)e.KeyCode;
                }

                // Numpad digits
                if ((int)e.KeyCode > 95 && (int)e.KeyCode < 106)
                {
                    // Numpad codes 96 to 105 are shifted down by 48 onto the digit characters, for
                    // example 97 minus 48 is 49, which is '1'.
                    return (char)((int)e.KeyCode - 48);
                }

                // Special chars
                switch ((int)e.KeyCode)
                {
                    // Backspace is passed through as character 8, which OnKeyUp treats as
                    // deletion; with Shift held it falls to the default and is ignored.
                    case 8:
                        return (char)(int)e.KeyCode;
                    case 32: 
                        return ' ';
                    case 107:
                        return '+';
                    case 186:
                        return ';';
                    case 187:
                        return '=';
                    case 188:
                        return ',';
                    case 189:
                        return '-';
                    case 190:
                        return '.';
                    case 191:
                        return '/';
                    case 220:
                        return '\\';
                    case 222:
                        return '\'';
                    default:
                        break;
                }
            }
            return '\0'; // Not handled
        }

        /// <summary>
        /// Raises the KeyDown event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The work is done on key release, not key press, so each key adds at most one character
        /// per release. The finally block repaints on every path, including the early returns.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            try
            {
                base.OnKeyUp(e);

               char inchar;
               inchar = GetKeyChar(e);

                // Unmapped keys change nothing, but the finally block still repaints.
                if (inchar == '\0') 
                    return;

                if (inchar == (char)12)
                { 
                    Text = string.Empty;
                    return;
                }

                // Deletes only the last character; SelectionStart and SelectionLength are not
                // consulted.
                if (inchar == (char)Keys.Back)
                {
                    if (!string.IsNullOrEmpty(Text))
                        Text = Text.Remove(Text.Length - 1, 1) ;
                    return;
                }

                //Numeric key input handling
                if (DataType == EditValueType.Integer)
                {
                    // Integer input rejects the decimal point outright.
                    if (inchar == '.')
                        return;

                    // A minus sign is accepted only as the first character. After Text becomes
                    // "-", the digit range check below rejects '-', so it is not appended a second
                    // time.
                    if (inchar == '-')
                    {
                        if ((string.IsNullOrEmpty(Text)))
                            Text = "-";
                        else
                            return;
                    }

                    if ((inchar < '0') || (inchar > '9'))
                        return;         //Numeric value beyond 0 to 9
                }
                else if (DataType == EditValueType.Double)
                {
                    if (inchar == '-')
                    {
                        if ((string.IsNullOrEmpty(Text)))
                            Text = "-";
                        else
                            return;
                    }

                    if (inchar == '.')
                    {
                        // A second point is refused. When the box is empty, "0." is written
                        // instead, so the text never starts with a bare point.
                        if (Text.IndexOf('.') > 0)
                            return;

                        if (Text.Length == 0)
                            Text += "0.";
                        else
                            Text += ".";
                    }

                    // Once a point has been written above, this range check rejects '.' itself, so
                    // only the explicit text set above is kept.
                    if (((int)inchar < 48) || ((int)inchar > 57))
                        return;         //Numeric value beyond 0 to 9
                }

                // Update the TextBox text
                Text += inchar.ToString();
            }
            finally
            {
                Refresh();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // The button zone is the rightmost 52 pixels, judged from where the mouse went down
            // and not where it was released.
            if (ClickPoint.X > Width - 52)
            {
                try
                {
                    // Any user can subscribe to this event and provide their own input dialog.
                    if (OnButtonClick != null)
                    {
                        OnButtonClick(this);

                        // This return skips base.OnClick, so Click subscribers are not notified
                        // when a custom button handler is attached.
                        return;
                    }
                    else if (Keyboard == KeypoardType.Alpha)
                    {
                        string s = Text;
                        if (Forms.KeyboardDialog.GetStringValue(Caption, ref s) == DialogResult.OK)
                        {
                            Text = s;
                        }
                    }
                    else if (Keyboard != KeypoardType.None)
                    {
                        double d = 0;
                        if (!string.IsNullOrEmpty(Text))
                        {
                            d = Convert.ToDouble(Text, CultureInfo.InvariantCulture);
                        }
                        if (Forms.KeyboardDialog.GetNumericValue(Caption, ref d) == DialogResult.OK)
                        {
                            // The invariant culture keeps '.' as the decimal separator, matching
                            // the parse above and the key filtering in OnKeyUp.
                            Text = d.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Left empty because OnPaint fills the whole client area from its buffer, so erasing here
        /// would only add flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // All drawing goes to this bitmap and is copied to the screen in one step; the finally
            // block disposes it even if drawing throws.
            Bitmap buffer = new Bitmap(Width, Height);

            try
            {
                using (Graphics g = Graphics.FromImage(buffer))
                {
                    g.Clear(base.BackColor);

                    // Example: a 100 by 30 control gives a text rectangle at (7, 4) of size 92 by
                    // 22.
                    Rectangle BackRect = new Rectangle(7, 4, Width - 8, Height - 8);
                    
                    if (DrawCursor)
                    {
                        // CursorX comes from the previous paint's DrawText, so after a keystroke
                        // the cursor position catches up one paint later.
                        Rectangle CursorRect = new Rectangle(CursorX, CursorY, 2, BackRect.Height);

                        if(CursorStyle == CursorStyle.Horizontal)
                        {
                            // Horizontal style becomes an underline 2 pixels high at the bottom of
                            // the text area, as wide as that area is tall; with a 30-pixel control
                            // that is 22 by 2.
                            CursorRect.Y = BackRect.Y + BackRect.Height - 2;
                            CursorRect.Height = 2;
                            CursorRect.Width = BackRect.Height;
                        }

                        if (CursorStyle == CursorStyle.Cube)
                        {
                            // Cube style makes the cursor square, for example 22 by 22 for a
                            // 30-pixel-high control.
                            CursorRect.Width = CursorRect.Height;
                        }

                        g.FillRectangle(new SolidBrush(Color.Black),CursorRect);

                    }

                    if (Keyboard == KeypoardType.None)
                    {
                        g.Draw3DBorder(ClientRectangle, BorderWidth, BorderColor);
                    }
                    else
                    {
                        // When a keyboard is set, the border and separator are drawn only for a
                        // positive width; with no keyboard the border is drawn regardless.
                        if (BorderWidth > 0)
                        {
                            g.Draw3DBorder(ClientRectangle, BorderWidth, BorderColor);

                            // These two lines divide the text area from the button zone. For a
                            // control 100 wide, BackRect.Width is 92, so they fall at x = 93
                            // (white) and x = 94 (border color).
                            g.DrawLine(new Pen(Color.White), BackRect.Width + 1, 2, BackRect.Width + 1, ClientRectangle.Height - 3);
                            g.DrawLine(new Pen(BorderColor), BackRect.Width + 2, 2, BackRect.Width + 2, ClientRectangle.Height - 2);
                        }
                    }

                    DrawText(g, BackRect);
                }

                pe.Graphics.DrawImage(buffer, 0, 0);
            }
            finally
            {
                buffer.Dispose();
            }
        }

        private void DrawText(Graphics g, Rectangle DisplayRect)
        {
            string sText = string.Empty;

            if (PasswordChar != '\0')
            {
                // In password mode, each character is shown as an asterisk, whatever PasswordChar
                // is set to.
                for (int i = 0; i < Text.Length; i++)
                {
                    sText += "*";
                }
            }
            else
            {
                sText = Text;
            }

            g.Draw3DText(sText, Font, new SolidBrush(ForeColor), DisplayRect, TextAlignment.CenterLeft, TextStyle.Shadow, 2, Color.White, Color.DarkGray, 0);

            SizeF sf = g.MeasureString(sText, Font);

            // Example: text measuring 40 pixels with a border width of 2 puts the cursor at x = 51
            // on the next paint.
            CursorX = (int)sf.Width + this.BorderWidth + 9;

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // With CursorStyle None, the flag is forced off rather than toggled, so the cursor
                // disappears at once on the next tick.
                if (CursorStyle != CursorStyle.None)
                    DrawCursor = !DrawCursor;
                else
                    DrawCursor = false;

                Refresh();
            }
            catch  
            {
                
            }
        }

        /// <summary>
        /// Disposing components also disposes timer1, which InitializeComponent adds to it, so the
        /// blink stops when the control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timer1 = new Timer();
            components.Add(timer1);
            SuspendLayout();
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(timer1_Tick);
            ResumeLayout(false);
        }
        #endregion
    }
}
