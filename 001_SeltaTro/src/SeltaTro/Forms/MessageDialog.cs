/*
 * Shows modal message boxes through one shared static form instance: each static ShowMessage call
 * resets that instance's caption, text, countdown and button list, picks a default button, shows
 * the form and returns whichever item ends up selected. When the base dialog raises its shown
 * event, InitializeDialog copies the item list into the button bar, sizes the form to the wrapped
 * message within the Min/Max bounds, centers it and may start a one-second countdown. The dialog
 * ends through a button click, the countdown reaching zero, or Enter/Escape choosing a matching
 * button and closing after a short delay. On closing, the countdown suffix is stripped from the
 * selected caption and a static completion event fires.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SeltaTro.Controls;
using SeltaTro.Themes;

namespace SeltaTro.Forms
{
    public partial class MessageDialog : BaseDialog
    {
        public delegate void MessageDialogEventHandler(MessageDialog dialog);
        /// <summary>
        /// Raised from MessageDialog_Closing on every close, after the selected caption is
        /// restored; exceptions from handlers are written to Trace and swallowed.
        /// </summary>
        public static event MessageDialogEventHandler OnDialogComplete;
        /// <summary>
        /// Raised by ShowDialog just before the form is shown modally, with the same exception
        /// handling.
        /// </summary>
        public static event MessageDialogEventHandler OnDialogShown;

        /// <summary>
        /// Reads and writes the message label font of the shared instance. Setting builds a new
        /// Font that keeps the current name and style, so only the size changes; ShowMessage does
        /// not reset it, so the size carries over to later calls.
        /// </summary>
        public static float FontSize
        {
            get 
            {
                // 10 is returned when the shared instance is null.
                if (dialog == null) return 10;
                return dialog.label3D1.Font.Size;
            }
            set
            {
                if (dialog != null) dialog.label3D1.Font = new System.Drawing.Font(dialog.label3D1.Font.Name, value, dialog.label3D1.Font.Style);
            }
        }

        /// <summary>
        /// Replaces the shared instance's message font outright; like FontSize, the font carries
        /// over to every later ShowMessage call.
        /// </summary>
        public static Font MessageFont
        {
            get
            {
                if (dialog.label3D1 == null)
                    return null;
                else
                    return dialog.label3D1.Font;
            }
            set
            {
                if (dialog != null) 
                    dialog.label3D1.Font = value;
            }
        }

        /// <summary>
        /// The single form behind all static ShowMessage overloads, created once at type
        /// initialization and reused, so each call must reset every piece of per-show state before
        /// showing it.
        /// </summary>
        private static MessageDialog dialog = new MessageDialog();
        /// <summary>
        /// Remaining countdown seconds; set from Timer in InitializeDialog and decremented once per
        /// timer1 tick.
        /// </summary>
        private int Counter;
        /// <summary>
        /// Caption of the default button without the countdown suffix, so ShowCounter can rebuild
        /// "OK (3)" from "OK" on every tick.
        /// </summary>
        private string ButtonText;
        /// <summary>
        /// Source list for the buttons; buttonBar1 only receives these items when InitializeDialog
        /// copies them at show time.
        /// </summary>
        private List<ButtonBarItem> _Items = new List<ButtonBarItem>();
        private System.ComponentModel.IContainer components;
        private Timer timer1;
        private GradientPanel gradientPanel1;
        private ButtonBar buttonBar1;
        private HeaderControl headerControl1;
        private Label3D label3D1;
        private bool _UseTheme = true;
        private Timer timer2;

        #region constructor
        public MessageDialog()
            : base()
        {
            InitializeComponent();

            // Bounds that GetTextSize clamps to: with a 1920x1080 primary screen the dialog is at
            // least 960x540 and at most 1920x1080.
            MinHeight = Screen.PrimaryScreen.Bounds.Height / 2;
            MinWidth = Screen.PrimaryScreen.Bounds.Width / 2;
            MaxHeight = Screen.PrimaryScreen.Bounds.Height;
            MaxWidth = Screen.PrimaryScreen.Bounds.Width;
        }
        #endregion

        #region paint
        // Stop the background from being udpated
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Outside design mode nothing is painted here, leaving OnPaint to cover the whole
            // client area with the rounded gradient.
            if (this.IsDesignMode()) base.OnPaintBackground(e);
        }

        // draw the rounded corners on the form
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen p = new System.Drawing.Pen(Color.Black))
            {
                e.Graphics.FillRoundedRectangle(p, System.Drawing.Color.RoyalBlue, System.Drawing.Color.DarkBlue, ClientRectangle, 16);
            }
        }
        #endregion

        #region properties
        public List<ButtonBarItem> Items { get { return _Items; } }

        public String Caption
        {
            get { return headerControl1.Text; }
            set { headerControl1.Text = value; }
        }

        public int MaxHeight { get; set; }

        public int MaxWidth { get; set; }

        public String Message
        {
            get { return label3D1.Text; }
            set { label3D1.Text = value; }
        }

        /// <summary>
        /// A zero or negative Min/Max value switches off the matching clamp in GetTextSize.
        /// </summary>
        public int MinHeight { get; set; }

        public int MinWidth { get; set; }

        /// <summary>
        /// Countdown length in seconds, since timer1 ticks every 1000 ms; only values above zero
        /// start a countdown, so the -1 passed by the button-list overload means the dialog waits
        /// for the user.
        /// </summary>
        public int Timer { get; set; }

        /// <summary>
        /// Preset to the default button before showing and replaced by a click or key choice;
        /// ShowMessage returns it, so an expired countdown returns the default button.
        /// </summary>
        public ButtonBarItem SelectedItem { get; set; }

        /// <summary>
        /// ThemeManager.DisableThemes forces false regardless of the stored flag.
        /// </summary>
        public bool UseTheme
        {
            get
            {
                if (ThemeManager.DisableThemes) return false;
                return _UseTheme;
            }
            set { _UseTheme = value; }
        }

        #endregion

        #region public functions


        public static void ShowException(Exception ex)
        {
            // Only one level is unwrapped: the inner exception's message is shown when present,
            // otherwise the exception's own message, each time with a single OK button.
            if (ex.InnerException == null)
            {
                ShowMessage("ERROR", ex.Message);
            }
            else ShowMessage("ERROR", ex.InnerException.Message);
        }

        /// <summary>
        /// Show a message using the default dialog
        /// </summary>
        /// <param name="caption">The caption to show</param>
        /// <param name="msg">The message to show</param>
        public static void ShowMessage(String caption, String msg)
        {
            MessageDialog.ShowMessage(caption, msg, new String[] { "OK" });
        }

        /// <summary>
        /// Show the message using the default dialog
        /// </summary>
        /// <param name="caption">The caption to show</param>
        /// <param name="msg">The message to show</param>
        /// <param name="timer">The amount of time to wait</param>
        public static void ShowMessage(String caption, String msg, int timer)
        {
            // Default index 0 makes OK the countdown button, so with timer 5 the button reads "OK
            // (5)" and the dialog closes with OK after five seconds.
            MessageDialog.ShowMessage(caption, msg, timer, 0, new String[] { "OK" });
        }

        /// <summary>
        /// Show the message using the default dialog
        /// </summary>
        /// <param name="caption">The caption to show</param>
        /// <param name="msg">the message to show</param>
        /// <param name="buttons">the buttons to show</param>
        /// <returns></returns>
        public static ButtonBarItem ShowMessage(String caption, String msg, params String[] buttons)
        {
            // -1 switches off the countdown, and index 0 makes the first button the preset
            // SelectedItem.
            return ShowMessage(caption, msg, -1, 0, buttons);
        }

        /// <summary>
        /// Show the message using the default dialog
        /// </summary>
        /// <param name="caption">the caption</param>
        /// <param name="msg">the message</param>
        /// <param name="timer">the amount of time before closing with a default value</param>
        /// <param name="defaultindex">0-based index of the default button</param>
        /// <param name="buttons">a list of button texts</param>
        /// <returns></returns>
        public static ButtonBarItem ShowMessage(String caption, String msg, int timer, int defaultindex, String[] buttons)
        {
            return ShowMessage(caption, msg, timer, defaultindex, buttons, ThemeManager.CurrentTheme);
        }

        /// <summary>
        /// Show the message using the default dialog
        /// </summary>
        /// <param name="caption">the caption</param>
        /// <param name="msg">the message</param>
        /// <param name="timer">the amount of time before closing with a default value</param>
        /// <param name="defaultindex">0-based index of the default button</param>
        /// <param name="buttons">a list of button texts</param>
        /// <param name="theme">the theme to use</param>
        /// <returns></returns>
        public static ButtonBarItem ShowMessage(String caption, String msg, int timer, int defaultindex, String[] buttons, Theme theme)
        {
            try
            {
                dialog.Caption = caption;
                dialog.Message = msg;

                dialog.Timer = timer;
                // Counter and timer1 are reset because the shared form may still carry state from
                // the previous call; timer1 is restarted only in InitializeDialog.
                dialog.Counter = 0;
                dialog.timer1.Enabled = false;
                dialog.SelectedItem = null;

                // Both lists are cleared: Items is rebuilt below, and buttonBar1 is refilled from
                // it when the form is shown.
                dialog.Items.Clear();
                dialog.buttonBar1.Items.Clear();

                for (int i = 0; i < buttons.Length; i++)
                {
                    ButtonBarItem item = dialog.AddItem(buttons[i]);
                    // A defaultindex outside 0..buttons.Length-1 leaves SelectedItem null, since
                    // it is cleared above.
                    if (defaultindex == i)
                        dialog.SelectedItem = item;
                }

                dialog.UseTheme = false;
                // Blocks until a button, key or countdown sets DialogResult; the shown event runs
                // InitializeDialog during this call.
                dialog.ShowDialog();
                return dialog.SelectedItem;
            }
            finally
            {
                // Runs even if showing throws, so the shared form never keeps an old caption.
                dialog.Caption = String.Empty;
            }
        }

        /// <summary>
        /// Show the message using the default dialog
        /// </summary>
        /// <param name="caption">the caption</param>
        /// <param name="msg">the message</param>
        /// <param name="timer">the amount of time before closing with a default value</param>
        /// <param name="defaultindex">0-based index of the default button</param>
        /// <param name="buttons">the buttons to show</param>
        /// <returns></returns>
        public static ButtonBarItem ShowMessage(String caption, String msg, int timer, int defaultindex, ButtonBarItem[] buttons)
        {
            return ShowMessage(caption, msg, timer, defaultindex, buttons, ThemeManager.CurrentTheme);
        }

        /// <summary>
        /// Show the message using the default dialog
        /// </summary>
        /// <param name="caption">the caption</param>
        /// <param name="msg">the message</param>
        /// <param name="timer">the amount of time before closing with a default value</param>
        /// <param name="defaultindex">0-based index of the default button</param>
        /// <param name="buttons">the buttons to show</param>
        /// <param name="theme">the theme to use</param>
        /// <returns></returns>
        public static ButtonBarItem ShowMessage(String caption, String msg, int timer, int defaultindex, ButtonBarItem[] buttons, Theme theme)
        {
            try
            {
                dialog.Caption = caption;
                dialog.Message = msg;

                dialog.Timer = timer;
                dialog.Counter = 0;
                dialog.timer1.Enabled = false;
                dialog.SelectedItem = null;

                dialog.Items.Clear();
                dialog.buttonBar1.Items.Clear();

                for (int i = 0; i < buttons.Length; i++)
                {
                    ButtonBarItem item = buttons[i];
                    // Caller-supplied items go in unchanged, so the countdown suffix written into
                    // the default item's Caption lands on the caller's object;
                    // MessageDialog_Closing strips it again before this method returns.
                    dialog.Items.Add(item);
                    // With no matching index, an expiring countdown closes with Cancel and null is
                    // returned.
                    if (defaultindex == i)
                        dialog.SelectedItem = item;
                }

                dialog.UseTheme = false;
                dialog.ShowDialog();
                return dialog.SelectedItem;
            }
            finally
            {
                dialog.Caption = String.Empty;
            }
        }

        private void MessageDialog_OnShown(object sender)
        {
            // Deferred until the base dialog reports the form shown, so sizing and the countdown
            // start only once ShowDialog is under way.
            InitializeDialog();
        }

        private void InitializeDialog()
        {
            // Placeholders keep the header, label and button bar from being empty when an instance
            // is shown without content.
            if (String.IsNullOrEmpty(Caption))
                Caption = "Did you forget something?";

            if (String.IsNullOrEmpty(Message))
                Message = "OK, now this is just sad...";

            if (Items.Count == 0)
                AddItem("OK");


            // Clearing first keeps repeated shows of the same instance from duplicating buttons.
            buttonBar1.Items.Clear();
            buttonBar1.AddItems(Items);

            // Page size is the button count capped at three: two buttons give two per page, five
            // give three.
            if (buttonBar1.Items.Count < 3)
                buttonBar1.ButtonsPerPage = buttonBar1.Items.Count;
            else
                buttonBar1.ButtonsPerPage = 3;

            // Centering must follow sizing because it uses the new Width and Height; for example,
            // a 960x540 form on a 1920x1080 screen is placed at (480, 270).
            Size size = GetTextSize();
            this.Width = size.Width;
            this.Height = size.Height;

            this.Left = Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
            this.Top = Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2;
            buttonBar1.Refresh();

            // Counter starts at Timer, and ShowCounter at once writes "Caption (Timer)" onto the
            // default button. With no default item, ButtonText is empty and nothing is shown, but
            // the timer still runs and closes the dialog.
            if (Timer > 0)
            {
                Counter = Timer;
                if (SelectedItem == null)
                    ButtonText = String.Empty;
                else
                    ButtonText = SelectedItem.Caption;

                timer1.Enabled = true;
                ShowCounter();

            }
        }

        public void LoadTheme(Theme theme)
        {
            // When themes are globally disabled, the designer colors stay in place.
            if (ThemeManager.DisableThemes) return;

            // Load theme values from the given theme


            buttonBar1.ArrowColor = theme.MsgDlg_ArrowColor;
            buttonBar1.ArrowColorDisabled = theme.MsgDlg_ArrowColorDisabled;
            buttonBar1.ArrowColorPressed = theme.MsgDlg_ArrowColorPressed;
            buttonBar1.GradientEnd = theme.MsgDlg_ToolbarEnd;
            buttonBar1.GradientStart = theme.MsgDlg_ToolbarStart;

            gradientPanel1.BorderColor = theme.MsgDlg_BorderColor;
            gradientPanel1.GradientEnd = theme.MsgDlg_MessageEnd;
            gradientPanel1.GradientStart = theme.MsgDlg_MessageStart;

            headerControl1.GradientEnd = theme.MsgDlg_HeaderEnd;
            headerControl1.GradientStart = theme.MsgDlg_HeaderStart;

            // Unlike FontSize, this replaces name, size and style together, with the style forced
            // to Regular.
            label3D1.Font = new System.Drawing.Font(theme.MsgDlg_FontName, theme.MsgDlg_FontSize, FontStyle.Regular);
            label3D1.HighlightColor = theme.MsgDlg_HighlightColor;
            label3D1.Offset = theme.MsgDlg_Offset;
            label3D1.ShadowColor = theme.MsgDlg_ShadowColor;
            label3D1.ForeColor = theme.MsgDlg_TextColor;
            label3D1.TextStyle = theme.MsgDlg_TextStyle;
        }

        /// <summary>
        /// Appends only to Items; the buttons appear when InitializeDialog copies Items into the
        /// bar.
        /// </summary>
        public void AddItems(List<ButtonBarItem> buttons)
        {
            foreach (ButtonBarItem item in buttons)
                Items.Add(item);
        }

        public ButtonBarItem AddItem(String Caption)
        {
            return AddItem(Caption, -1);
        }

        public ButtonBarItem AddItem(String Caption, int ImageIndex)
        {
            ButtonBarItem item = new ButtonBarItem();
            item.Caption = Caption;
            item.ImageIndex = ImageIndex;
            Items.Add(item);

            return item;
        }

        public ButtonBarItem AddItem(String Caption, String ImageName)
        {
            ButtonBarItem item = new ButtonBarItem();
            item.Caption = Caption;
            item.ImageName = ImageName;
            Items.Add(item);

            return item;
        }

        /// <summary>
        /// Exact, case-sensitive match against the current Caption, and the first match wins; a
        /// caption still carrying a countdown suffix such as "OK (3)" won't match "OK".
        /// </summary>
        public int IndexOfItem(String Caption)
        {
            for (int i = 0; i < Items.Count; i++)
                if (Items[i].Caption == Caption)
                    return i;
            return -1;
        }

        public void RemoveItem(String Caption)
        {
            // Only the first item with that caption is removed, and a caption that is not found is
            // ignored.
            if (IndexOfItem(Caption) == -1) return;

            Items.Remove(Items[IndexOfItem(Caption)]);
        }
        #endregion

        #region private functions
        private void buttonBar1_ButtonClick(ButtonBarItem item)
        {
            // A click ends the dialog at once, unlike key choices, which wait for timer2; setting
            // DialogResult closes the modal form.
            SelectedItem = item;
            this.DialogResult = DialogResult.OK;
        }

        private void ShowCounter()
        {
            // Without a default item there is no button to label, so the countdown runs without
            // showing.
            if (SelectedItem != null)
            {
                // Counter 3 with ButtonText "OK" gives "OK (3)"; at zero the plain caption
                // returns.
                if (Counter > 0)
                    SelectedItem.Caption = String.Format("{0} ({1})", ButtonText, Counter);
                else
                    SelectedItem.Caption = ButtonText;
                buttonBar1.Refresh();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Counter was set to Timer before the first tick, so Timer = 3 shows "OK (2)", "OK
                // (1)", then "OK", and closes on the third tick, three seconds after showing.
                Counter--;

                ShowCounter();

                if (Counter == 0)
                {
                    timer1.Enabled = false;
                    // An expired countdown without a default button reports Cancel, and the caller
                    // gets a null SelectedItem.
                    if (SelectedItem == null)
                        DialogResult = DialogResult.Cancel;
                    else
                        DialogResult = DialogResult.OK;
                }
            }
            catch { }
        }

        private Size GetTextSize()
        {
            // Starts from the minimum size; the bitmap exists only to get a Graphics for
            // MeasureString and is disposed in the finally block.
            Size size = new Size(MinWidth, MinHeight);

            Bitmap bmp = new Bitmap(size.Width, size.Height);

            try
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // single line check
                    SizeF len = g.MeasureString(Message, this.Font);
                    if (len.Width < size.Width)
                    {
                        // Width is the text width plus 8 pixels, and height adds the header and
                        // the button bar; text of 300x16 with header 44 and bar 64 gives 308x132,
                        // which the clamps below raise to MinWidth x MinHeight.
                        size.Width = (int)len.Width + 8;
                        size.Height = (int)len.Height + this.headerControl1.Height + this.buttonBar1.Height + 8;
                    }
                    else
                    {
                        // break the string into lines
                        String[] words = Message.Split(' ');
                        // Starts with 4 pixels of padding and grows by one line height for each
                        // wrap.
                        float height = 4;

                        // Usable width subtracts both borders plus 4 pixels, so MinWidth 960 with
                        // border 1 gives 954.
                        int width = size.Width - this.gradientPanel1.BorderWidth * 2 - 4;

                        String line = String.Empty;
                        for (int i = 0; i < words.Length; i++)
                        {
                            SizeF lineSize = g.MeasureString(line, this.Font);
                            SizeF wordSize = g.MeasureString(words[i] + " ", this.Font);
                            // Greedy wrapping: the word joins the current line while the truncated
                            // combined width stays below the limit; otherwise the current line's
                            // height is counted and the word starts a new line.
                            if (width > (int)(lineSize.Width + wordSize.Width))
                            {
                                if (String.IsNullOrEmpty(line))
                                    line = words[i];
                                else
                                    line = String.Format("{0} {1}", line, words[i]);
                            }
                            else
                            {
                                height += (int)lineSize.Height;
                                line = words[i];
                            }
                        }

                        // The final line is never counted inside the loop, so it is added here.
                        if (!String.IsNullOrEmpty(line))
                        {
                            SizeF lineSize = g.MeasureString(line, this.Font);
                            height += lineSize.Height;
                        }
                        // Three lines of 16 pixels give 4 + 48 + 44 + 64 + 2 + 10 = 172; in this
                        // branch the width stays at MinWidth.
                        size.Height = (int)height + this.headerControl1.Height + this.buttonBar1.Height + this.gradientPanel1.BorderWidth * 2 + 10;
                    }

                    // Each clamp applies only when its bound is positive, and minimums run before
                    // maximums, so if a minimum exceeded a maximum the maximum would win.
                    if (MinWidth > 0 && size.Width < MinWidth)
                        size.Width = MinWidth;

                    if (MinHeight > 0 && size.Height < MinHeight)
                        size.Height = MinHeight;

                    if (MaxHeight > 0 && size.Height > MaxHeight)
                        size.Height = MaxHeight;

                    if (MaxWidth > 0 && size.Width > MaxWidth)
                        size.Width = MaxWidth;

                    return size;
                }
            }
            finally
            {
                bmp.Dispose();
            }
        }

        /// <summary>
        /// Declared with new, so it runs only when called through a MessageDialog reference, as the
        /// static ShowMessage overloads do. Exceptions from OnDialogShown handlers are traced and
        /// swallowed, so the dialog still appears.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try
            {

                if (OnDialogShown != null)
                    OnDialogShown(this);
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }

            return base.ShowDialog();
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Disabled on its first tick, so a key choice closes the dialog about one second later
            // with OK, even for a Cancel or No button; the chosen item is in SelectedItem.
            timer2.Enabled = false;
            DialogResult = DialogResult.OK;
        }

        public void SelectItem(ButtonBarItem item)
        {
            if (item != null)
            {
                Trace.WriteLine(item.Caption);

                // Stopping timer1 first keeps an expiring countdown from replacing the chosen item
                // or closing the dialog early.
                timer1.Enabled = false;
                SelectedItem = item;
                timer2.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to the form and to the header, label and button bar, so Escape works whichever of
        /// them has focus. It picks the first button whose caption, upper-cased and without its
        /// countdown suffix, is CANCEL or NO; if no button matches, nothing happens.
        /// </summary>
        private void MessageDialog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                foreach (ButtonBarItem item in buttonBar1.Items)
                {
                    String text = GetCaption(item).ToUpper();
                    if (text == "CANCEL" || text == "NO")
                    {
                        SelectItem(item);
                        return;
                    }
                }
            }
        }

        private void MessageDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same lookup runs for Enter ('\r'), matching OK or YES.
            if (e.KeyChar == '\r')
            {
                Trace.WriteLine("Enter!");
                foreach (ButtonBarItem item in buttonBar1.Items)
                {
                    String text = GetCaption(item).ToUpper();
                    if (text == "OK" || text == "YES")
                    {
                        SelectItem(item);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Drops the text from the first '(' onward and trims the rest, so "OK (3)" becomes "OK". A
        /// '(' at position 0 is kept, while any caption with a later '(' is cut in the same way.
        /// </summary>
        private String GetCaption(ButtonBarItem item)
        {
            if (item == null) return String.Empty;

            int opening = item.Caption.IndexOf('(');

            if (opening > 0)
            {
                return item.Caption.Substring(0, opening).Trim();
            }
            else return item.Caption;
        }

        private void MessageDialog_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                Trace.WriteLine("Closing");
                // Restores the default button's caption after a countdown, which matters when the
                // caller supplied the item and reads or reuses it.
                if (SelectedItem != null)
                    SelectedItem.Caption = GetCaption(SelectedItem);

                // Fires on each close of any instance, after the caption is restored.
                if (OnDialogComplete != null)
                    OnDialogComplete(this);
            }
            catch (Exception ex) { Trace.WriteLine(ex.ToString()); }
        }

        protected override void Dispose(bool disposing)
        {
            Trace.WriteLine("Disposing");
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
