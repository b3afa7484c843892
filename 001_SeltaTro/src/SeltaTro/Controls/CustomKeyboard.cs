/*
 * Draws a grid-based touch keyboard into an off-screen bitmap and turns taps into keystrokes for
 * whatever control has the focus. Keys sit on a Columns × Rows grid, and every change to layout or
 * appearance calls DoDrawKeyboard, which rebuilds the buffer that OnPaint copies to the screen. A
 * mouse down records the point and draws the key pressed; the matching mouse up looks the key up
 * again from that same point and runs KeyPressed, which raises OnKeyPreview and then sends
 * keystrokes. Holding the logo key drives a timer-based password prompt that opens the user or
 * technician settings or raises OnPassword. Layouts are saved to and loaded from a versioned
 * binary format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using SeltaTro.Forms;
using SeltaTro.Utility;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
    public class CustomKeyboard : TransparentControl
    {
        /// <summary>
        /// Deadline after which WatchDog sends an escape. It is set from the Timer seconds and
        /// pushed forward on each key press, but is only checked while Timer is above zero.
        /// </summary>
        private DateTime TimeOut;
        /// <summary>
        /// Set by BeginUpdate and cleared by EndUpdate; while it is true, OnPaint and DrawKeyboard
        /// draw nothing.
        /// </summary>
        private bool IsUpdating;

        /// <summary>
        /// Pairs each mouse down with one mouse up. It is set on a down even when no key was hit,
        /// so the next up is consumed without acting.
        /// </summary>
        private bool _IsKeyPressed;
        /// <summary>
        /// Point of the last accepted mouse down. OnMouseUp resolves the key from this point rather
        /// than from the release point, so sliding off a key before releasing still acts on the key
        /// that went down.
        /// </summary>
        private Point ClickPoint;

        /// <summary>
        /// Off-screen bitmap the size of the control. DrawKey draws into it, OnPaint copies it, and
        /// DoDrawKeyboard replaces it on every rebuild.
        /// </summary>
        private Bitmap buffer;
        /// <summary>
        /// One-shot 200 ms delay started by a logo key press; its tick runs DoSetup after the
        /// mouse-up handling has returned.
        /// </summary>
        private Timer timerPassword;
        /// <summary>
        /// Hold detector for the logo key. It is armed for 3000 ms on the logo's mouse down and
        /// disabled on mouse up, so it only fires if the key is still held.
        /// </summary>
        private Timer tmrSetup;

        private int _Columns = 3;
        private int _Rows = 4;
        private string _TechPassword;
        /// <summary>
        /// Inactivity period in seconds before WatchDog sends an escape; 0 disables the watchdog.
        /// </summary>
        private int _Timer;
        private bool _UseGradient;
        private string _UserPassword;
        private List<KeyboardKey> _Keys = new List<KeyboardKey>();
        private Color _GradientEnd = Color.RoyalBlue;
        private Color _GradientStart = Color.DodgerBlue;
        /// <summary>
        /// Corner size in pixels of each key's rounded rectangle.
        /// </summary>
        private int _Radius = 8;
        /// <summary>
        /// Pixels of gap left on each side of a key inside its grid cell.
        /// </summary>
        private int _Spacing = 2;
        /// <summary>
        /// Runs every second from construction until Dispose and enforces the Timer inactivity
        /// period.
        /// </summary>
        private System.Windows.Forms.Timer WatchDog;
        private System.ComponentModel.IContainer components;

        public CustomKeyboard()
        {
            // Creates the components container that Dispose releases.
            this.InitializeComponent();

            // A touch leaves the focus where it is, so the keys it sends reach the focused field.
            this.SetStyle(ControlStyles.Selectable, false);
            
            this.timerPassword = new Timer();
            this.timerPassword.Interval = 200;
            this.timerPassword.Tick += new System.EventHandler(this.timerPassword_Tick);

            // New Setup Timer
            this.tmrSetup = new Timer();
            this.tmrSetup.Interval = 1000;
            this.tmrSetup.Tick += new EventHandler(this.tmrSetup_Tick);

            // Create a watchdog that will handle certain events
            this.TimeOut = DateTime.Now.AddSeconds(30);
            this.WatchDog = new System.Windows.Forms.Timer();
            this.WatchDog.Interval = 1000;
            this.WatchDog.Tick += new System.EventHandler(this.WatchDog_Tick);
            this.WatchDog.Enabled = true;

            // Setup the keyboard
            this.InitializeKeyboard();
            
        }

        /// <summary>
        /// Checked once per second. For example, with Timer = 10 and the last key at t, the escape
        /// goes out on the first tick after t + 10 s. Timer is then reset to 0, so the escape is
        /// sent only once.
        /// </summary>
        private void WatchDog_Tick(object sender, EventArgs e)
        {
            // If the timer based press events are set then check if 
            // it is time to cancel any pending request

            // If the timer has exceeded the set TimeOut then reset the 
            // timer and send an escape
            if (this.Timer > 0)
            {
                if (DateTime.Now > this.TimeOut)
                {
                    Timer = 0;
                    this.SendKeys("\u001B");
                }
            }
        }

        /// <summary>
        /// Raised from DoSetup with entered text that matched neither the user nor the tech
        /// password.
        /// </summary>
        public event PasswordEventHandler OnPassword;
        public delegate void PasswordEventHandler(string password);

        /// <summary>
        /// Raised before any key action; a handler that sets Ignore on the args cancels that key's
        /// keystrokes and special handling.
        /// </summary>
        public event KeyPreviewHandler OnKeyPreview;
        public delegate void KeyPreviewHandler(KeyPreviewArgs args);

        protected bool IsKeyPressed
        {
            get { return this._IsKeyPressed; }
            set { this._IsKeyPressed = value; }
        }

        /// <summary>
        /// Divides the control width in DrawKey and GetKeyAtCoordinates, so it must be positive.
        /// Changing it rebuilds the buffer.
        /// </summary>
        public int Columns
        {
            get { return this._Columns; }
            set {
                if (this._Columns != value)
                {
                    this._Columns = value;
                    this.DoDrawKeyboard();
                }
            }
        }

        /// <summary>
        /// When UseTheme is on, the theme's colour is returned and the stored value is ignored; the
        /// setter still stores and redraws.
        /// </summary>
        public Color GradientEnd
        {
            get { 
                if (base.UseTheme)
                {
                    return ThemedControl.Theme.Keyboard_GradientEnd;
                }
                return this._GradientEnd; 
            }
            set
            {
                if (this._GradientEnd != value)
                {
                    this._GradientEnd = value;
                    this.DoDrawKeyboard();
                    this.Refresh();
                }
            }
        }

        public Color GradientStart
        {
            get {
                if (base.UseTheme)
                {
                    return ThemedControl.Theme.Keyboard_GradientStart;
                }
                return this._GradientStart; 
            }
            set
            {
                if (this._GradientStart != value)
                {
                    this._GradientStart = value;
                    this.DoDrawKeyboard();
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// The live key list. Adding or removing through it directly does not redraw, unlike AddKey
        /// and RemoveKey.
        /// </summary>
        public List<KeyboardKey> Keys
        {
            get { return this._Keys; }            
        }

        public int Rows
        {
            get { return this._Rows; }
            set
            {
                if (this._Rows != value)
                {
                    this._Rows = value;
                    this.DoDrawKeyboard();
                }
            }
        }

        /// <summary>
        /// On Windows CE the stored "Passwords/Tech" setting takes priority and the field is only
        /// the fallback when that setting is empty; on other platforms only the field is used.
        /// </summary>
        public string TechPassword
        {
            get {
                if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    String pword = LocalSettings.ReadString("Passwords", "Tech", this._TechPassword);
                    if (String.IsNullOrEmpty(pword))
                        return this._TechPassword;
                    else
                        return pword;
                }
                return this._TechPassword; 
            }
            set { this._TechPassword = value; }
        }

        /// <summary>
        /// A positive value restarts the deadline at now plus that many seconds; 0 turns the
        /// watchdog check off and leaves TimeOut untouched.
        /// </summary>
        public int Timer
        {
            get { return this._Timer; }
            set
            {
                this._Timer = value;
                if (value > 0)
                {
                    this.TimeOut = DateTime.Now.AddSeconds(value);
                }
            }
        }

        /// <summary>
        /// Themed like the gradient colours. Unlike them, the setter repaints without rebuilding
        /// the buffer, so the keyboard background changes at the next DoDrawKeyboard.
        /// </summary>
        public bool UseGradient
        {
            get { 
                if (base.UseTheme)
                {
                    return ThemedControl.Theme.Keyboard_UseGradient;
                }
                return this._UseGradient; 
            }
            set
            {
                if (this._UseGradient != value)
                {
                    this._UseGradient = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Same lookup as TechPassword, using the "Passwords/User" setting.
        /// </summary>
        public string UserPassword
        {
            get {
                if (System.Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    String pword = LocalSettings.ReadString("Passwords", "User", this._UserPassword);
                    if (String.IsNullOrEmpty(pword))
                        return this._UserPassword;
                    else
                        return pword;
                }
                return this._UserPassword;
            }
            set { this._UserPassword = value; }
        }

        /// <summary>
        /// Action callback that OnMouseDown registers with AdminDialog, chosen by the item caption.
        /// A new password is stored only when the dialog returns non-empty text, and on Windows CE
        /// the stored value then overrides the property fields.
        /// </summary>
        private void diade_ExecuteAction(AdminPageItem item)
        {
            switch (item.Caption)
            {
                case "User Password":
                    String pword = PasswordDialog.GetPassword();
                    if (!String.IsNullOrEmpty(pword))
                    {

                        LocalSettings.WriteString("Passwords", "User", pword);
                    }
                    break;
                case "Tech Password":
                    pword = PasswordDialog.GetPassword();
                    if (!String.IsNullOrEmpty(pword))
                    {
                        LocalSettings.WriteString("Passwords", "Tech", pword);
                    }
                    break;
                default:
                    MessageDialog.ShowMessage("Admin Error", "Unrecognized action");
                    break;
            }
        }


        /// <summary>
        /// A second mouse down while a press is still active is ignored until the matching mouse
        /// up.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!this.IsKeyPressed)
            {
                this.ClickPoint.X = e.X;
                this.ClickPoint.Y = e.Y;

                // Get the key that was clicked and draw it as down
                KeyboardKey key = GetKeyAtCoordinates(e.X, e.Y);
                if (key != null)
                {

                    // Ignore this key if it is marked not visible
                    if (!key.Visible)
                    {
                        return;
                    }

                    // Is this a LOGO click
                    if (key.SpecialKey == KeyboardKey.SpecialKeyCode.LOGO)
                    {
                        // The user-password action is registered for both the user and technician
                        // groups; the tech-password action is registered for technicians only.
                        AdminDialog.RegisterCallback("Passwords", "User Password", AdminGroup.User, Manager.Properties.Resources.operator_128, diade_ExecuteAction);
                        AdminDialog.RegisterCallback("Passwords", "User Password", AdminGroup.Technician, Manager.Properties.Resources.operator_128, diade_ExecuteAction);

                        AdminDialog.RegisterCallback("Passwords", "Tech Password", AdminGroup.Technician, Manager.Properties.Resources.administrator_128, diade_ExecuteAction);
                        System.Diagnostics.Trace.WriteLine("Starting timer");
                        // The logo is not drawn down here, so only a hold of at least 3000 ms,
                        // which lets tmrSetup set Down, makes the later mouse up run KeyPressed
                        // for it.
                        this.tmrSetup.Interval = 3000;
                        this.tmrSetup.Enabled = true;

                    }
                    else
                    {
                        key.Down = true;
                        this.DrawKey(key);
                    }
                    Refresh();
                }
                this.IsKeyPressed = true;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Clears the press and stops tmrSetup, so a logo tap shorter than 3 s never reaches the
        /// password flow.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // If the key was pressed
            if (this.IsKeyPressed)
            {
                this.IsKeyPressed = false;
                this.tmrSetup.Enabled = false;

                // Get the key that was last pressed
                KeyboardKey key = GetKeyAtCoordinates(this.ClickPoint.X, this.ClickPoint.Y);
                
                if (key != null)
                {

                    // If the key was pressed do the key action
                    if (key.Down)
                    {
                        key.Down = false;
                        this.DrawKey(key);

                        // Perform the click action
                        this.KeyPressed(key);
                        Refresh();
                    }

                }
            }
            base.OnMouseUp(e);
        }


        /// <summary>
        /// Virtual so subclasses can change what a key does. It extends the inactivity deadline
        /// first, so even a key cancelled by OnKeyPreview counts as activity.
        /// </summary>
        protected virtual void KeyPressed(KeyboardKey key)
        {
            // If a timer is set then extend the timeout
            if (this.Timer > 0)
            {
                this.TimeOut = DateTime.Now.AddSeconds(this.Timer);
            }

            // Send the preview event handler
            if (this.OnKeyPreview != null)
            {
                KeyPreviewArgs args = new KeyPreviewArgs(key);
                this.OnKeyPreview(args);
                if (args.Ignore)
                {
                    return;
                }
            }

            // CLEAR, DELETE and the braces are sent in the SendKeys brace notation, where a
            // literal brace is written {{} or {}}. Other text goes through unchanged from
            // KeyStrokes.
            switch (key.SpecialKey)
            {
                // ENTER and ESCAPE finish the input, so they also set Timer to 0 and stop the
                // watchdog from sending a later escape.
                case KeyboardKey.SpecialKeyCode.ENTER:
                    this.Timer = 0;
                    this.SendKeys("\r");
                    break;
                case KeyboardKey.SpecialKeyCode.CLEAR:
                    this.SendKeys("{CLEAR}");
                    break;
                case KeyboardKey.SpecialKeyCode.DELETE:
                    this.SendKeys("{DELETE}");
                    break;
                case KeyboardKey.SpecialKeyCode.BACKSPACE:
                    this.SendKeys("\u0008");
                    break;
                case KeyboardKey.SpecialKeyCode.ESCAPE:
                    this.Timer = 0;
                    this.SendKeys("\u001B");
                    break;
                case KeyboardKey.SpecialKeyCode.SPACE:
                    this.SendKeys(" ");
                    break;
                // DoSetup runs from timerPassword's tick about 200 ms later instead of inside this
                // mouse handler.
                case KeyboardKey.SpecialKeyCode.LOGO:
                    this.timerPassword.Enabled = true;
                    break;
                case KeyboardKey.SpecialKeyCode.LEFT_BRACE:
                    this.SendKeys("{{}");
                    break;
                case KeyboardKey.SpecialKeyCode.RIGHT_BRACE:
                    this.SendKeys("{}}");
                    break;

                default:
                    this.SendKeys(key.KeyStrokes);
                    break;
            }
        }

        /// <summary>
        /// The buffer is tied to the control size, so any resize rebuilds it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.DoDrawKeyboard();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Do nothing so that the control doesn't paint over the
            // image
        }

        /// <summary>
        /// Copies the prebuilt buffer rather than drawing keys, so painting stays cheap; while
        /// updating, nothing is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (!this.IsUpdating)
            {
                // If in design mode or there are no keys then draw the background only
                if ((this.IsDesignMode()) || (this.Keys.Count == 0))
                {
                    if (this.UseGradient)
                    {
                        pe.Graphics.GradientFill(new Rectangle(0, 0, pe.ClipRectangle.Width, pe.ClipRectangle.Height),
                            this.GradientStart, this.GradientEnd, GraphicsExtension.FillDirection.TopToBottom);
                    }
                    else if (this.BackColor == Color.Transparent)
                    {
                        this.DrawBackground(pe.Graphics);
                    }
                    else
                    {
                        pe.Graphics.Clear(this.BackColor);
                    }
                }
                else
                {
                    // Replace out regular buffer with one that has the keyboard keys drawn
                    // instead
                    pe.Graphics.DrawImage(this.buffer, 0, 0);
                }
            }            
        }

        /// <summary>
        /// Pair with EndUpdate. Property setters still rebuild the buffer meanwhile, but
        /// DrawKeyboard leaves it blank and OnPaint shows nothing until EndUpdate redraws.
        /// </summary>
        public void BeginUpdate()
        {            
            this.IsUpdating = true;
        }

        public void EndUpdate()
        {
            this.IsUpdating = false;
            this.DoDrawKeyboard();
        }

        /// <summary>
        /// Clears the background buffer and redraws all keys
        /// </summary>
        private void DoDrawKeyboard()
        {
            // The old bitmap is released before a new one is made. Any exception is only traced,
            // and the finally block always repaints.
            try
            {
                if (this.buffer != null)
                {
                    this.buffer.Dispose();
                }
                if ((this.Width > 0) && (this.Height > 0))
                {
                    // Create a new buffer
                    this.buffer = new Bitmap(this.Width, this.Height);

                    // Draw the keybpard onto the buffer
                    this.DrawKeyboard(this.buffer);
                    
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }
            finally
            {
                // And invalidate the keyboard
                this.Refresh();
            }
        }

        /// <summary>
        /// The background is painted through the passed bitmap, while DrawKey always draws into
        /// this.buffer. The two must therefore be the same bitmap, as they are when DoDrawKeyboard
        /// calls this.
        /// </summary>
        protected virtual void DrawKeyboard(Bitmap keyboard)
        {
            if (!this.IsUpdating)
            {
                using (Graphics g = Graphics.FromImage(keyboard))
                {
                    // If using a gradient then draw it
                    if (this.UseGradient)
                    {
                        g.GradientFill(new Rectangle(0, 0, keyboard.Width, keyboard.Height),
                            this.GradientStart, this.GradientEnd, GraphicsExtension.FillDirection.TopToBottom);
                    }

                    // Draw the background first if it is transparent
                    else if (this.BackColor == Color.Transparent)
                    {
                        this.DrawBackground(g);
                    }
                    else
                    {
                        g.Clear(this.BackColor);
                    }

                    // Draw all of the keyboard keys
                    for (int i = 0; i < this.Keys.Count; i++)
                    {
                        KeyboardKey key = this.Keys[i];
                        // Hidden keys are skipped, leaving the background showing in their cells.
                        if (key.Visible)
                        {
                            this.DrawKey(key);
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// Draws the given key onto the keyboard buffer
        /// </summary>
        /// <param name="key"></param>
        protected virtual void DrawKey(KeyboardKey key)
        {
            if (key == null)
            {
                return;
            }
            Graphics g = Graphics.FromImage(this.buffer);

            // Get a new text drawing brush
            Brush drawingBrush = new SolidBrush(key.TextColor);
            Brush drawingBrushPressed = new SolidBrush(key.TextColorPressed);

            Pen drawingPen = new Pen(key.BorderColor);
            Pen drawingPenSized = new Pen(key.BorderColor, key.BorderWidth);

            Font keyFont = null;

            try
            {
                // Integer division: with Width 320 and 3 columns, cells are 106 px and the last 2
                // px on the right are never covered by a key.
                int xSplit = Width / Columns;
                int ySplit = Height / Rows;

                // Calculate the bounds for this object
                Rectangle keyRectangle = new Rectangle();
                // Example: Width 300, Height 400, 3 columns, 4 rows and Spacing 2 give 100 px
                // cells. A key at Column 1, Row 2, Width 2 gets X 102, Y 202, width 196 and height
                // 96.
                keyRectangle.X = key.Column * xSplit + this.Spacing;

                keyRectangle.Y = key.Row * ySplit + this.Spacing;

                    keyRectangle.Width = (key.Width * xSplit) - (this.Spacing * 2);
                    keyRectangle.Height = ySplit - (this.Spacing * 2);

                // Create a text rectangle that is indented by the border width plus 3
                int adjustBorderDraw = key.BorderWidth + 3;
                // Continuing the example with BorderWidth 1, the inset is 4, so the text area is
                // (106, 206, 188, 88).
                Rectangle rTextArea = new Rectangle(keyRectangle.X + adjustBorderDraw, keyRectangle.Y + adjustBorderDraw,
                    keyRectangle.Width - (adjustBorderDraw * 2), keyRectangle.Height - (adjustBorderDraw * 2));
                if (!String.IsNullOrEmpty(key.Caption))
                {
                    // Detect the maximum size font we can use for this text size
                    keyFont = AppropriateFont(g, 9, 48, rTextArea.Size, key.Caption, this.Font);
                }
                else
                {
                    // A copy of the control font, so the finally block can dispose keyFont without
                    // disposing this.Font.
                    keyFont = new Font(this.Font.FontFamily.Name, this.Font.Size, this.Font.Style);                    
                }

                // Should we draw as filled
                if (key.Down)
                {
                    // See if we are using a gradient
                    if (key.UseGradient)
                    {
                        // A pressed key swaps the gradient to run End-to-Start, using the
                        // control's gradient colours and not the key's own GradientStart or
                        // GradientEnd. Only the solid fill uses the key's BorderWidth pen.
                        g.FillRoundedRectangle(drawingPen, this.GradientEnd, this.GradientStart, keyRectangle, this.Radius);
                    }
                    else
                    {
                        g.FillRoundedRectangle(drawingPenSized, key.ButtonColorPressed, keyRectangle, new Size(this.Radius, this.Radius));
                    }

                    if (key.ImageDown != null)
                    {
                        // The image is stretched over the whole key; a caption is then drawn at
                        // the bottom centre instead of the middle.
                        g.DrawImage(key.ImageDown, new Rectangle(keyRectangle.X, keyRectangle.Y, keyRectangle.Width, keyRectangle.Height),
                            new Rectangle(0, 0, key.ImageDown.Width, key.ImageDown.Height), GraphicsUnit.Pixel);

                        //if we have a button down image along with text then draw the text at the bottom with a transparent
                        // background
                        if (!String.IsNullOrEmpty(key.Caption))
                        {
                            g.Draw3DText(key.Caption, keyFont,
                                drawingBrushPressed, keyRectangle, TextAlignment.BottomCenter, TextStyle.Flat, 2,
                                Color.White, Color.DarkGray, 0);
                        }
                    }
                    else if (!String.IsNullOrEmpty(key.Caption))
                    {
                        g.Draw3DText(key.Caption, keyFont,
                            drawingBrushPressed, keyRectangle, TextAlignment.Center, TextStyle.Flat, 2,
                            Color.White, Color.DarkGray, 0);
                    }
                }
                else
                {
                    // See if we are using a gradient
                    if (key.UseGradient)
                    {
                        g.FillRoundedRectangle(drawingPen, this.GradientStart, this.GradientEnd, keyRectangle, this.Radius);
                    }
                    else
                    {
                        g.FillRoundedRectangle(drawingPenSized, key.ButtonColor, keyRectangle, new Size(this.Radius, this.Radius));
                    }

                    if (key.ImageUp != null)
                    {
                        g.DrawImage(key.ImageUp, new Rectangle(keyRectangle.X, keyRectangle.Y, keyRectangle.Width, keyRectangle.Height),
                            new Rectangle(0, 0, key.ImageUp.Width, key.ImageUp.Height), GraphicsUnit.Pixel);
                        //if we have a button up image along with text then draw the text at the bottom with a transparent
                        // background
                        if (!String.IsNullOrEmpty(key.Caption))
                        {
                            g.Draw3DText(key.Caption, keyFont,
                                drawingBrush, keyRectangle, TextAlignment.BottomCenter, TextStyle.Flat, 2,
                                Color.White, Color.DarkGray, 0);
                        }
                    }
                    else if (!String.IsNullOrEmpty(key.Caption))
                    {
                        g.Draw3DText(key.Caption, keyFont,
                                drawingBrush, keyRectangle, TextAlignment.Center, TextStyle.Flat, 2,
                                Color.White, Color.DarkGray, 0);
                    }

                }


                
            }
            finally
            {
                // Every brush, pen, font and the Graphics object created above are released here,
                // even if drawing throws.
                drawingBrush.Dispose();
                drawingBrushPressed.Dispose();
                drawingPen.Dispose();
                drawingPenSized.Dispose();
                if (keyFont != null)
                {
                    keyFont.Dispose();
                }
                g.Dispose();
            }
        }


        /// <summary>
        /// Scales the font by the smaller of the height and width ratios and clamps the result. For
        /// example, a 10 pt caption measuring 50 × 12 in a 188 × 88 area gives ratios 7.33 and
        /// 3.76, so the result is 37.6 pt. A ratio of 0.5 would give 5 pt, which is raised to the 9
        /// pt minimum.
        /// </summary>
        static public Font AppropriateFont(Graphics g, float minFontSize, float maxFontSize,
    Size layoutSize, string s, Font f)
        {
            // With equal limits the result is simply a font of that size; when max is below min, f
            // is returned as passed in.
            if (maxFontSize == minFontSize)
                f = new Font(f.Name, minFontSize, f.Style);

            SizeF extent = g.MeasureString(s, f);
            if (maxFontSize <= minFontSize)
                return f;

            // Integer sizes divided by float extents, so these are float divisions.
            float hRatio = layoutSize.Height / extent.Height;
            float wRatio = layoutSize.Width / extent.Width;
            float ratio = (hRatio < wRatio) ? hRatio : wRatio;

            float newSize = f.Size * ratio;

            if (newSize < minFontSize)
                newSize = minFontSize;
            else if (newSize > maxFontSize)
                newSize = maxFontSize;

            // A new font is returned, which the caller must dispose.
            f = new Font(f.Name, newSize, f.Style);

            return f;
        }

        

        /// <summary>
        /// Overlapping keys are not checked; FindKey returns whichever overlapping key is earlier
        /// in the list.
        /// </summary>
        public virtual void AddKey(KeyboardKey key)
        {
            this.Keys.Add(key);
            this.DoDrawKeyboard();
        }

        public virtual void RemoveKey(KeyboardKey key)
        {
            this.Keys.Remove(key);
            this.DoDrawKeyboard();
        }

        /// <summary>
        /// Public entry to InitializeKeyboard, for rebuilding after the key set has been changed.
        /// </summary>
        public void Init()
        {
            this.InitializeKeyboard();
        }
        
        /// <summary>
        /// Virtual hook where a subclass can create its keys; the base version only resets the
        /// press state and redraws.
        /// </summary>
        protected virtual void InitializeKeyboard()
        {
            this.IsKeyPressed = false;
            this.DoDrawKeyboard();
        }

        public int Radius
        {
            get { return this._Radius; }
            set
            {
                if (this._Radius != value)
                {
                    this._Radius = value;
                    this.DoDrawKeyboard();
                }
            }
        }

        public int Spacing
        {
            get { return this._Spacing; }
            set
            {
                if (this._Spacing != value)
                {
                    this._Spacing = value;
                    this.DoDrawKeyboard();
                }
            }
        }

        /// <summary>
        /// Given a Row and Column we will return the key at that location
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="Column"></param>
        /// <returns></returns>
        protected KeyboardKey FindKey(int Row, int Column)
        {
            for (int i = 0; i < this.Keys.Count; i++)
            {
                KeyboardKey key = this.Keys[i];
                int Left = key.Column;
                int Right = key.Column + key.Width - 1;

                // If the key is in the row the check if the column
                // fits in the range for the key
                if (key.Row == Row)
                {
                    if ((Column >= Left) && (Column <= Right))
                    {
                        return key;
                    }
                }
            }

            // To get here means there was no key so return a nil value
            return null;
        }

        /// <summary>
        /// Width / Columns is integer division before conversion to float. With Width 320 and 3
        /// columns the cell is 106, so X = 319 maps to column 3, past the grid, and FindKey finds
        /// no key there.
        /// </summary>
        protected KeyboardKey GetKeyAtCoordinates(int X, int Y)
        {
            // Get the section width and height
            float xSplit = this.Width / this.Columns;
            float ySplit = this.Height / this.Rows;

            // Calculate what column and row the point is on
            int Column = (int)(X / xSplit);
            int Row = (int)(Y / ySplit);

            // Now find the key at this column and row
            return FindKey(Row, Column);
        }

        /// <summary>
        /// Virtual so a subclass can intercept or redirect every keystroke this control sends.
        /// </summary>
        protected virtual void SendKeys(String Keys)
        {
            GraphicsExtension.SendKeys(Keys);
        }

        /// <summary>
        /// One-shot: the timer is stopped before DoSetup, and any exception from the dialogs is
        /// swallowed so it never leaves the timer tick.
        /// </summary>
        private void timerPassword_Tick(object sender, EventArgs e)
        {

            try
            {
                // Disable the timer
                this.timerPassword.Enabled = false;
                this.DoSetup();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prompts for a password, then chooses the user settings, the tech settings or the
        /// OnPassword event. An empty entry or a cancel does nothing.
        /// </summary>
        protected virtual void DoSetup()
        {
            string password = PasswordDialog.GetPassword();
            if (String.IsNullOrEmpty(password))
            {
                return;
            }

            // A fixed reset code writes the passwords held in the fields back into LocalSettings,
            // so later Windows CE reads return those values. The code is then still compared below
            // like any other entry.
            if (password == "<reset-code>")
            {
                var answer = SeltaTro.Forms.MessageDialog.ShowMessage("Password Reset", "Reset User and Tech passwords?", "YES", "NO");
                if (answer.Caption == "YES")
                {
                    LocalSettings.WriteString("Passwords", "User", this._UserPassword);
                    LocalSettings.WriteString("Passwords", "Tech", this._TechPassword);
                }
            }

            // The user password is tested first, so when both passwords are equal the user
            // settings open.
            if (password == this.UserPassword)
            {
                // If the password matches the user then show the machine settings dialog
                this.ShowUserSettingsDialog();
            }
            else if (password == this.TechPassword)
            {
                // Tech password shows the technician settings dialog
                this.ShowTechSettingsDialog();
            }
            else
            {
                // Otherwise raise the password event for the shell to use
                if (this.OnPassword != null)
                {
                    this.OnPassword(password);
                }
            }
        }

        /// <summary>
        /// Fires once after a 3000 ms logo hold. It marks every LOGO key as down, which lets the
        /// coming mouse up run KeyPressed for it.
        /// </summary>
        private void tmrSetup_Tick(object sender, EventArgs e)
        {
            this.tmrSetup.Enabled = false;

            // If logo is still pushed then draw the logo key as down
            for (int i = 0; i < this.Keys.Count; i++)
            {
                KeyboardKey key = this.Keys[i];
                if (key.SpecialKey == KeyboardKey.SpecialKeyCode.LOGO)
                {
                    if (!key.Down)
                    {
                        key.Down = true;
                        this.DrawKey(key);
                        this.Refresh();
                        
                    }
                }
            }
        }

        /// <summary>
        /// FileMode.CreateNew throws if the file exists, hence the delete before it.
        /// </summary>
        public virtual void SaveToFile(String filename)
        {
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }

            System.IO.FileStream file = new System.IO.FileStream(filename, System.IO.FileMode.CreateNew);
            try
            {
                this.SaveToStream(file);
            }
            finally
            {
                file.Close();
                file.Dispose();
            }

        }

        /// <summary>
        /// Disposing the BinaryWriter also closes the passed stream, so the caller cannot write to
        /// it afterwards.
        /// </summary>
        public void SaveToStream(System.IO.Stream stream)
        {
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream))
            {
                this.SaveToWriter(writer);
            }
        }

        /// <summary>
        /// The field order here must match LoadFromReader exactly, because the format has no field
        /// tags, only position.
        /// </summary>
        protected virtual void SaveToWriter(System.IO.BinaryWriter writer)
        {
            // Write the current version
            writer.Write("1.0.0.1");
            
            // Write all of the global settings
            writer.Write(this.Columns);
            writer.Write(this.Radius);
            writer.Write(this.Rows);
            writer.Write(this.Spacing);
            writer.Write(this.UseGradient);
            writer.Write(this.GradientEnd.ToArgb());
            writer.Write(this.GradientStart.ToArgb());

            // Save the control's font
            writer.Write(base.Font.FontFamily.Name);
            // Size is stored in points as a double, and the font style as four separate flags.
            writer.Write((double)base.Font.SizeInPoints);
            writer.Write(base.Font.Bold);
            writer.Write(base.Font.Italic);
            writer.Write(base.Font.Strikeout);
            writer.Write(base.Font.Underline);

            // Save the number of Keys
            writer.Write(Keys.Count);
            foreach (KeyboardKey key in Keys)
            {
                writer.Write(key.BorderColor.ToArgb());
                writer.Write(key.BorderWidth);
                writer.Write(key.ButtonColor.ToArgb());
                writer.Write(key.ButtonColorPressed.ToArgb());
                // BinaryWriter.Write(string) rejects null, so null captions and keystrokes are
                // written as empty strings.
                if (String.IsNullOrEmpty(key.Caption))
                {
                    writer.Write(String.Empty);
                }
                else
                {
                    writer.Write(key.Caption);
                }
                writer.Write(key.Column);
                if (String.IsNullOrEmpty(key.KeyStrokes))
                {
                    writer.Write(String.Empty);
                }
                else
                {
                    writer.Write(key.KeyStrokes);
                }
                writer.Write(key.Row);
                writer.Write((int)key.SpecialKey);
                writer.Write(key.TextColor.ToArgb());
                writer.Write(key.TextColorPressed.ToArgb());
                writer.Write(key.Width);
                writer.Write(key.UseGradient);
                writer.Write(key.GradientEnd.ToArgb());
                writer.Write(key.GradientStart.ToArgb());

                // If this is the logo key then do not save the images
                if (key.SpecialKey == KeyboardKey.SpecialKeyCode.LOGO)
                {
                    writer.Write(0);
                    writer.Write(0);
                }
                else
                {
                    // Save off the images
                    this.SaveImage(writer, key.ImageDown);
                    this.SaveImage(writer, key.ImageUp);
                }
            }
        }

        /// <summary>
        /// Writes a length-prefixed PNG; a length of 0 means no image.
        /// </summary>
        protected void SaveImage(System.IO.BinaryWriter writer, System.Drawing.Image image)
        {
            if (image == null)
            {
                writer.Write(0);
                return;
            }

            // Convert the image to a memory stream so we can write the bytes
            // to the file
            using (System.IO.MemoryStream output = new System.IO.MemoryStream())
            {
                image.Save(output, System.Drawing.Imaging.ImageFormat.Png);
                // MemoryStream.ToArray still works after Close, so the bytes remain available
                // below.
                output.Close();

                // Save the number of bytes
                Byte[] bytes = output.ToArray();
                writer.Write(bytes.Length);
                writer.Write(bytes);
            }

        }

        /// <summary>
        /// Reads the length written by SaveImage; any length of 0 or less yields null.
        /// </summary>
        protected Bitmap LoadImage(System.IO.BinaryReader reader)
        {
            System.Drawing.Bitmap image;
            int imageBytes = reader.ReadInt32();
            if (imageBytes > 0)
            {
                // The stream must stay open for the lifetime of the bitmap, so it is not disposed here.
                System.IO.MemoryStream input = new System.IO.MemoryStream(reader.ReadBytes(imageBytes));
                image = new Bitmap(input);
            }
            else
            {
                return null;
            }
            return image;
        }

        /// <summary>
        /// A missing file throws instead of leaving the current layout in place.
        /// </summary>
        public virtual void LoadFromFile(string filename)
        {
            if (System.IO.File.Exists(filename))
            {
                System.IO.FileStream file = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                try
                {
                    // Start at the very begining of the file
                    file.Seek(0, System.IO.SeekOrigin.Begin);
                    this.LoadFromStream(file);
                }
                finally
                {
                    file.Close();
                    file.Dispose();
                }
            }
            else
            {
                throw new System.Exception(String.Format("'{0}' not found.", filename));
            }
        }

        /// <summary>
        /// Existing keys are cleared before reading, so if reading throws, the list holds only the
        /// keys read so far and no redraw happens. The BinaryReader closes the passed stream on
        /// exit.
        /// </summary>
        public void LoadFromStream(System.IO.Stream stream)
        {
            // Clear all of the existing keys
            this.Keys.Clear();

            // Read in the keyboard settings
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
            {
                LoadFromReader(reader);
            }

            // Redraw the keyboard
            this.DoDrawKeyboard();

            // Refresh this control
            this.Refresh();
        }

        /// <summary>
        /// Each property setter used here redraws the keyboard, so the loaded keys are drawn only
        /// by the final DoDrawKeyboard in LoadFromStream.
        /// </summary>
        protected virtual void LoadFromReader(System.IO.BinaryReader reader)
        {
            // Read the current version
            Version version = new Version(reader.ReadString());

            // Read in all of the global settings
            this.Columns = reader.ReadInt32();
            this.Radius = reader.ReadInt32();
            this.Rows = reader.ReadInt32();
            this.Spacing = reader.ReadInt32();

            if (version.CompareTo(new Version("1.0.0.0")) > 0)
            {
                this.UseGradient = reader.ReadBoolean();
                this.GradientEnd = Color.FromArgb(reader.ReadInt32());
                this.GradientStart = Color.FromArgb(reader.ReadInt32());
            }

            // Load the control's font
            String fontFamily = reader.ReadString();
            double fontSize = reader.ReadDouble();
            bool fontBold = reader.ReadBoolean();
            bool fontItalic = reader.ReadBoolean();
            bool fontStrikeout = reader.ReadBoolean();
            bool fontUnderline = reader.ReadBoolean();

            FontStyle fontStyle = FontStyle.Regular;
            if (fontBold)
            {
                fontStyle |= FontStyle.Bold;
            }
            if (fontItalic)
            {
                fontStyle |= FontStyle.Italic;
            }
            if (fontStrikeout)
            {
                fontStyle |= FontStyle.Strikeout;
            }
            if (fontUnderline)
            {
                fontStyle |= FontStyle.Underline;
            }
            // The font is rebuilt from the saved family, size and combined style flags.
            this.Font = new Font(fontFamily, (float)fontSize, fontStyle);

            // Now load all of the keys
            int keyCount = reader.ReadInt32();
            for (int i = 0; i < keyCount; i++)
            {
                KeyboardKey key = new KeyboardKey();

                // Load the key specific settings
                key.BorderColor = Color.FromArgb(reader.ReadInt32());
                key.BorderWidth = reader.ReadInt32();
                key.ButtonColor = Color.FromArgb(reader.ReadInt32());
                key.ButtonColorPressed = Color.FromArgb(reader.ReadInt32());
                key.Caption = reader.ReadString();
                key.Column = reader.ReadInt32();
                key.KeyStrokes = reader.ReadString();
                key.Row = reader.ReadInt32();
                key.SpecialKey = (KeyboardKey.SpecialKeyCode)reader.ReadInt32();
                key.TextColor = Color.FromArgb(reader.ReadInt32());
                key.TextColorPressed = Color.FromArgb(reader.ReadInt32());
                key.Width = reader.ReadInt32();

                if (version.CompareTo(new Version("1.0.0.0")) > 0)
                {
                    key.UseGradient = reader.ReadBoolean();
                    key.GradientEnd = Color.FromArgb(reader.ReadInt32());
                    key.GradientStart = Color.FromArgb(reader.ReadInt32());
                }

                // Mirrors the two zero placeholders that SaveToWriter writes for the logo key.
                if (key.SpecialKey == KeyboardKey.SpecialKeyCode.LOGO)
                {
                    reader.ReadInt32();
                    reader.ReadInt32();
                }
                else
                {
                    key.ImageDown = LoadImage(reader);
                    key.ImageUp = LoadImage(reader);
                }

                this.Keys.Add(key);

            }

  


        }

        /// <summary>
        /// Opens the technician settings for the assembly of the form hosting this control, so the
        /// control must be on a form.
        /// </summary>
        public void ShowTechSettingsDialog()
        {
            AdminDialog.ShowUserSettings(this.FindForm().GetType().Assembly, AdminGroup.Technician);
        }

        


        public void ShowUserSettingsDialog()
        {
            AdminDialog.ShowUserSettings(this.FindForm().GetType().Assembly, AdminGroup.User);
        }

        /// <summary>
        /// Timers are stopped and disposed first, with errors ignored, so no tick runs against a
        /// disposed control. The buffer is released whatever the disposing flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.WatchDog.Enabled = false;
                this.WatchDog.Dispose();

                this.tmrSetup.Enabled = false;
                this.tmrSetup.Dispose();

                this.timerPassword.Enabled = false;
                this.timerPassword.Dispose();

            }
            catch
            {
            }

            if (this.buffer != null)
            {
                this.buffer.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
