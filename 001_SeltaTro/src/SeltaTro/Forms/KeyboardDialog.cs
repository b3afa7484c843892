/*
 * Shows a full-screen on-screen keyboard for entering a text, integer or decimal value, reached
 * mainly through the static Get*Value helpers, which all reuse one shared instance. Each helper
 * sets Keyboard, Caption, Value and DataType on that instance and calls ShowDialog. ShowDialog
 * puts in an alpha or numeric keypad as needed, docks it in the lower panel, applies the theme and
 * raises OnKeyboardShown before showing the form modally. Enter or Escape sets DialogResult, which
 * closes the form. OnClosing then raises OnKeyboardComplete, and the helper copies the text back
 * through its ref argument only on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using SeltaTro.Utility;

using SeltaTro.Controls;
using System.Diagnostics;
using SeltaTro.Themes;

namespace SeltaTro.Forms
{
    public class KeyboardDialog : BaseDialog
    {
        public delegate void KeyboardEventHandler(KeyboardDialog dialog);
        /// <summary>
        /// One shared instance serves every static Get*Value call, so the caption, value and keypad
        /// carry over between calls until they are overwritten.
        /// </summary>
        static KeyboardDialog dialog = new KeyboardDialog();

        /// <summary>
        /// These are static events, so a handler subscribed once hears every use of the dialog and
        /// gets the instance as its argument.
        /// </summary>
        public static event KeyboardEventHandler OnKeyboardComplete;
        public static event KeyboardEventHandler OnKeyboardShown;

        /// <summary>
        /// Created on first show in ShowDialog, and replaced only when the requested keyboard type
        /// no longer matches the current keypad.
        /// </summary>
        private CustomKeyboard kb = null;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private SeltaTro.Controls.HeaderControl headerControl1;
        private SeltaTro.Controls.EditBox textBox1;
        private SeltaTro.Controls.GradientPanel gradientPanel2;

        #region Properties
        public string Caption { get { return headerControl1.Text; } set { headerControl1.Text = value; } }
        public EditValueType DataType { get; set; }
        public KeypoardType Keyboard { get; set; }
        /// <summary>
        /// Setting a non-empty value puts the caret after the last character, so typing appends;
        /// for empty text the selection is left as it is.
        /// </summary>
        public string Value { get { return textBox1.Text; } set { 
            textBox1.Text = value; 
            if (textBox1.Text.Length > 0)
            {
                this.textBox1.SelectionStart = this.textBox1.Text.Length;
                this.textBox1.SelectionLength = 0;
            }
        } }
        #endregion

        #region Load/Close

        public KeyboardDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// OnKeyboardComplete is raised before the base closing logic; an exception from a handler
        /// is written to trace output and does not stop the close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (OnKeyboardComplete != null)
                    OnKeyboardComplete(this);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Does nothing when themes are globally disabled. Otherwise it turns off each control's
        /// own theming, so the passed theme's colours are used, then repaints the keypad. kb must
        /// already exist, which ShowDialog ensures by calling this last.
        /// </summary>
        public void LoadTheme(Theme theme)
        {
            if (!ThemeManager.DisableThemes)
            {
                headerControl1.UseTheme = false;
				headerControl1.GradientEnd = theme.KbDlg_HeaderEnd;
				headerControl1.GradientStart = theme.KbDlg_HeaderStart;

				kb.UseTheme = false;
				kb.BackColor = Color.Purple;
                kb.GradientEnd = theme.KbDlg_GradientEnd;
                kb.GradientStart = theme.KbDlg_GradientStart;
                kb.Spacing = theme.Keyboard_Spacing;
                kb.Radius = theme.Keyboard_Radius;
                kb.UseGradient = true;
                kb.Refresh(); 
            }
        }

        new public DialogResult ShowDialog()
        {
            return ShowDialog(ThemeManager.CurrentTheme);            
        }

        /// <summary>
        /// Example: with Keyboard = Numeric and an AlphaKeypad left from an earlier text entry, the
        /// old keypad is disposed and replaced by a new NumberKeypad; if the type already matches,
        /// the existing keypad is kept.
        /// </summary>
        new public DialogResult ShowDialog(Theme theme)
        {
            if ((Keyboard == KeypoardType.Alpha) &&
                (((kb == null) || (kb is NumberKeypad))))
            {
                if (kb != null)
                    kb.Dispose();

                kb = new AlphaKeypad();
            }
            if ((Keyboard == KeypoardType.Numeric) &&
                (((kb == null) || (kb is AlphaKeypad))))
            {
                if (kb != null)
                    kb.Dispose();

                kb = new NumberKeypad();
            }

            textBox1.DataType = DataType;

            // Alpha entry starts in Shift mode on every show.
            if (Keyboard == KeypoardType.Alpha)
                (kb as AlphaKeypad).Mode = AlphaKeypad.KeyboardMode.Shift;

            this.gradientPanel2.Controls.Add(kb);
            kb.Parent = this.gradientPanel2;
            kb.Dock = DockStyle.Fill;
            kb.Visible = true;
            kb.Font = this.Font;
            // The timeout comes from local setting "Keyboard"/"TimeOut", and is 30 when the
            // setting is absent.
            kb.Timer = LocalSettings.ReadInt("Keyboard", "TimeOut", 30);
            this.LoadTheme(theme);

            if (OnKeyboardShown != null)
                OnKeyboardShown(this);

            return base.ShowDialog();
        }

        #region Get Values
        private void kb_OnKeyPreview(KeyPreviewArgs args)
        {
        }

        /// <summary>
        /// DoEvents runs before and after the modal show so pending messages are processed. On any
        /// result other than OK, value is left unchanged.
        /// </summary>
        public static DialogResult GetStringValue(string caption, ref string value)
        {
            Application.DoEvents();

            dialog.Keyboard = KeypoardType.Alpha;
            dialog.Caption = caption;
            dialog.Value = value;
            dialog.DataType = EditValueType.String;
            dialog.textBox1.DataType = EditValueType.String;

            DialogResult rslt = dialog.ShowDialog();
            if (rslt == DialogResult.OK)
            {
                value = dialog.Value;
            }

            Application.DoEvents();
            return rslt;
        }

        /// <summary>
        /// Zero is shown as an empty box, and an empty result on OK keeps the old value. If
        /// anything in the block throws, such as Convert.ToInt32 on text beyond Int32 range, an
        /// error is shown and the dialog reopens at Retry. Because value is assigned only after a
        /// successful conversion, the retry starts from the original value.
        /// </summary>
        public static DialogResult GetIntegerValue(string caption, ref int value)
        {
            Application.DoEvents();

        Retry:
            try
            {
                dialog.Keyboard = KeypoardType.Numeric;
                dialog.Caption = caption;
                dialog.DataType = EditValueType.Integer;
                if (value == 0)
                    dialog.Value = string.Empty;
                else
                    dialog.Value = value.ToString();

                DialogResult rslt = dialog.ShowDialog();
                if ((rslt == DialogResult.OK) && (!string.IsNullOrEmpty(dialog.Value)))
                {
                    if (string.IsNullOrEmpty(dialog.Value))
                        value = 0;
                    else
                        value = Convert.ToInt32(dialog.Value);
                }

                Application.DoEvents();
                return rslt;
            }
            catch (Exception)
            {
                MessageDialog.ShowMessage("Error", "The Number Entered Was Too Big");
                goto Retry;
            }
        }

        /// <summary>
        /// Works like GetIntegerValue, but formats and parses with the invariant culture, so 2.5 is
        /// shown and read back as "2.5" whatever the device locale.
        /// </summary>
        public static DialogResult GetNumericValue(string caption, ref double value)
        {
            Application.DoEvents();
        Retry:

            try
            {

                dialog.Keyboard = KeypoardType.Numeric;
                dialog.Caption = caption;
                dialog.DataType = EditValueType.Double;
                if (value == 0)
                    dialog.Value = string.Empty;
                else
                    dialog.Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);

                DialogResult rslt = dialog.ShowDialog();
                if ((rslt == DialogResult.OK) && (!string.IsNullOrEmpty(dialog.Value)))
                {
                    if (string.IsNullOrEmpty(dialog.Value))
                        value = 0;
                    else
                        value = Convert.ToDouble(dialog.Value, System.Globalization.CultureInfo.InvariantCulture);
                }

                Application.DoEvents();
                return rslt;
            }
            catch (Exception)
            {
                MessageDialog.ShowMessage("Error", "The Number Entered Was Too Big");
                goto Retry;
            }
        }
        #endregion
        #endregion

        #region Control events
        /// <summary>
        /// The timer only switches itself off on its first tick; KeyboardDialog_OnShown switches it
        /// on.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
        }

        private void KeyboardDialog_OnShown(object sender)
        {
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// Escape zeroes the keypad timer and cancels, and Clear empties the text. Setting
        /// DialogResult on the modal form closes it, which runs OnClosing.
        /// </summary>
        private void KeyboardDialog_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                kb.Timer = 0;
                this.DialogResult = DialogResult.Cancel;
            }

            if (e.KeyCode == Keys.Clear)
            {
                Value = "";
            }
        }

        /// <summary>
        /// Enter arrives as '\r' and accepts the entry with OK after zeroing the keypad timer.
        /// </summary>
        private void KeyboardDialog_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                kb.Timer = 0;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Focus is passed straight to the edit box so typed keys land in it.
        /// </summary>
        private void KeyboardDialog_GotFocus(object sender, EventArgs e)
        {
            this.textBox1.Focus();
        }

        /// <summary>
        /// KeyPreview lets the form see each key first; this moves focus back to the edit box if it
        /// was lost.
        /// </summary>
        private void KeyboardDialog_KeyDown(object sender, KeyEventArgs e)
        {
            if(!textBox1.Focused)
                textBox1.Focus();
        }
        #endregion

        /// <summary>
        /// The keypad is disposed whatever the disposing flag says, and any exception from that is
        /// swallowed so the rest of disposal still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (this.kb != null)
                    this.kb.Dispose();
            }
            catch { }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// The controls are docked in reverse order of adding: the header is docked at the top, the
        /// edit box below it, and the keypad panel fills the rest. KeyPreview = true routes keys
        /// through the form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.timer1 = new System.Windows.Forms.Timer();
            this.headerControl1 = new SeltaTro.Controls.HeaderControl();
            this.textBox1 = new SeltaTro.Controls.EditBox();
            this.gradientPanel2 = new SeltaTro.Controls.GradientPanel();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // headerControl1
            // 
            this.headerControl1.ArrowColor = System.Drawing.Color.Green;
            this.headerControl1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.headerControl1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.headerControl1.BorderColor = System.Drawing.Color.Black;
            this.headerControl1.BorderWidth = 0;
            this.headerControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerControl1.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.headerControl1.ForeColor = System.Drawing.Color.White;
            this.headerControl1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.headerControl1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.headerControl1.HighlightColor = System.Drawing.Color.White;
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Offset = 2;
            this.headerControl1.Orientation = SeltaTro.Controls.HeaderControl.ButtonBarOrientation.Horizontal;
            this.headerControl1.SelectedItemIndex = 0;
            this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
            this.headerControl1.Size = new System.Drawing.Size(640, 44);
            this.headerControl1.TabIndex = 4;
            this.headerControl1.Text = "Caption";
            this.headerControl1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.headerControl1.UseTheme = false;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.White;
            this.textBox1.BorderColor = System.Drawing.Color.Black;
            this.textBox1.BorderWidth = 0;
            this.textBox1.Caption = null;
            this.textBox1.CursorStyle = SeltaTro.CursorStyle.Vertical;
            this.textBox1.DataType = SeltaTro.EditValueType.Integer;
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox1.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.textBox1.Keyboard = SeltaTro.KeypoardType.None;
            this.textBox1.Location = new System.Drawing.Point(0, 44);
            this.textBox1.Name = "textBox1";
            this.textBox1.SelectionLength = 0;
            this.textBox1.SelectionStart = 0;
            this.textBox1.Size = new System.Drawing.Size(640, 49);
            this.textBox1.TabIndex = 5;
            this.textBox1.UseTheme = false;
            // 
            // gradientPanel2
            // 
            this.gradientPanel2.BorderColor = System.Drawing.Color.Empty;
            this.gradientPanel2.BorderWidth = 0;
            this.gradientPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel2.GradientEnd = System.Drawing.Color.SeaGreen;
            this.gradientPanel2.GradientStart = System.Drawing.Color.MediumSeaGreen;
            this.gradientPanel2.Location = new System.Drawing.Point(0, 93);
            this.gradientPanel2.Name = "gradientPanel2";
            this.gradientPanel2.ShadowColor = System.Drawing.Color.Empty;
            this.gradientPanel2.ShadowDepth = 0;
            this.gradientPanel2.Size = new System.Drawing.Size(640, 387);
            // 
            // KeyboardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.gradientPanel2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.headerControl1);
            this.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "KeyboardDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.OnShown += new SeltaTro.Forms.BaseDialog.OnShownEventHandler(this.KeyboardDialog_OnShown);
            this.GotFocus += new System.EventHandler(this.KeyboardDialog_GotFocus);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyboardDialog_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyboardDialog_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyboardDialog_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
