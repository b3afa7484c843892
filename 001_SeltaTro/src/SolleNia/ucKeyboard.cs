/*
 * Provides a touch keyboard above an edit box whose text is the value being entered.
 * UpdateKeyboard builds the key grid for the current Mode from NumberKeys or AlphaKeys, plus
 * CLEAR, CANCEL and ENTER keys. On-screen presses, and physical keys forwarded through ProcessKey
 * and ProcessSpecialKey, all end in customKeyboard1_OnKeyPreview. That method edits Entry within
 * MaxLength and the optional Mask, and raises OnEnter or OnCancel. Setting Mask resets Entry, sets
 * MaxLength to the mask length and lets FillMask insert the literal mask characters ahead of
 * input.
 */
using SeltaTro;
using SeltaTro.Controls;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolleNia
{
    public partial class ucKeyboard : UserControl
    {
        public delegate void KeyPressDelegate(object sender);

        public enum KeyboardMode
        {
            Qwerty,
            Numeric
        }

        public event KeyPressDelegate OnCancel;
        public event KeyPressDelegate OnEnter;

        /// <summary>
        /// Laid out three per row; the empty string leaves a gap, so the last row reads blank, 0,
        /// point.
        /// </summary>
        private string[] NumberKeys = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "", "0", "." };

        /// <summary>
        /// Laid out ten per row: a digit row, then three letter rows, the last holding nine keys
        /// followed by SPACE.
        /// </summary>
        private string[] AlphaKeys = new string[] { 
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
            "Q", "W", "E", "R", "T", "Y", "U", "I", "O", "P",
            "A", "S", "D", "F", "G", "H", "J", "K", "L", "-",
            "Z", "X", "C", "V", "B", "N", "M", ",", "."

        };

        public ucKeyboard()
        {
            InitializeComponent();
            Entry = string.Empty;
            // _Mode already defaults to Qwerty, the enum's first value, so this assignment sees no
            // change and does not rebuild; the explicit UpdateKeyboard call below builds the first
            // layout.
            Mode = KeyboardMode.Qwerty;
            UpdateKeyboard();
        }

        /// <summary>
        /// A missing file leaves the current layout as it is and raises no error.
        /// </summary>
        public void LoadCustomKeyboard(string Filename)
        {
            if (File.Exists(Filename))
            {
                customKeyboard1.LoadFromFile(Filename);
            }
        }

        private void customKeyboard1_MouseDown(object sender, MouseEventArgs e)
        {
            editBox1.Focus();
        }

        /// <summary>
        /// Only Enter is mapped. Backspace comes through ProcessKey as character 8, so mapping it
        /// here too would delete twice. Any other key code is forwarded without a special code or
        /// keystrokes being set.
        /// </summary>
        public void ProcessSpecialKey(KeyEventArgs e)
        {
            KeyboardKey key = new KeyboardKey();
            if (e.KeyCode == Keys.Enter)
                key.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
            KeyPreviewArgs args = new KeyPreviewArgs(key);
            customKeyboard1_OnKeyPreview(args);
        }

        /// <summary>
        /// Maps a typed character onto the same KeyboardKey form the on-screen keys use: '\r'
        /// becomes ENTER, character 8 becomes BACKSPACE, and anything else is sent as a
        /// one-character keystroke with its case kept.
        /// </summary>
        public void ProcessKey(KeyPressEventArgs e)
        {
            KeyboardKey key = new KeyboardKey();
            if (e.KeyChar == '\r')
                key.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
            else if (e.KeyChar == (char)Keys.Back)
                key.SpecialKey = KeyboardKey.SpecialKeyCode.BACKSPACE;
            else
                key.KeyStrokes = string.Format("{0}", e.KeyChar);
            KeyPreviewArgs args = new KeyPreviewArgs(key);
            customKeyboard1_OnKeyPreview(args);
        }

        private void customKeyboard1_OnKeyPreview(KeyPreviewArgs args)
        {
            // Set before any branch, so every key is flagged the same way whether it is used or
            // dropped.
            args.Ignore = true;
            // Enter, Cancel, Clear and Backspace are tested before the length limit so they still
            // work on a full entry.
            if (args.key.SpecialKey == KeyboardKey.SpecialKeyCode.ENTER)
            {
                if (OnEnter != null)
                    OnEnter(this);
                return;
            }

            if (args.key.SpecialKey == KeyboardKey.SpecialKeyCode.ESCAPE)
            {
                if (OnCancel != null)
                    OnCancel(this);
                return;
            }

            if (args.key.SpecialKey == KeyboardKey.SpecialKeyCode.CLEAR)
            {
                // FillMask puts the leading literals back, so with Mask "(###)" a clear leaves "("
                // rather than an empty box.
                Entry = string.Empty;
                FillMask();
                return;
            }

            if (args.key.SpecialKey == KeyboardKey.SpecialKeyCode.BACKSPACE)
            {
                // Removes one character of any kind, literal mask characters included; nothing is
                // filled back in afterwards.
                if (Entry.Length > 0)
                    Entry = Entry.Substring(0, Entry.Length - 1);
                return;
            }

            // A MaxLength of 0 means no limit. With a mask, MaxLength equals the mask length, so
            // this also stops input once the mask is full.
            if (MaxLength > 0 && Entry.Length >= MaxLength)
            {
                return;
            }

            if (string.IsNullOrEmpty(Mask))
            {
                // In Numeric mode a point on an empty entry becomes "0.", so the point never comes
                // first and any later point is dropped.
                if (args.key.KeyStrokes == "." && Mode == KeyboardMode.Numeric)
                {                    
                    if (Entry.IndexOf('.') > 0)
                    {
                        return; //Already have decimal point
                    }
                    if (Entry.Length == 0)
                    {
                        Entry += "0.";
                    }
                    else
                        Entry += ".";

                    return;

                }
                // Without a mask, the keystroke text is appended as it is, including SPACE's " ";
                // a null keystroke adds nothing to the string.
                Entry += args.key.KeyStrokes;

            }
            else
            {
                //Format editbox with mask first
                if (Entry.Length >= _Mask.Length)
                    return;
                // The mask character at the next free position decides what is accepted: '#' takes
                // a digit, '@' an uppercase letter A to Z, and '*' either. Lowercase letters and
                // mismatches are dropped, including a key tested against a literal position,
                // although FillMask then adds that literal.
                char mask = Mask[Entry.Length];
                Trace.WriteLine(string.Format("Mask character: {0}",mask));
                if (string.IsNullOrEmpty(args.key.KeyStrokes))
                    return;
                // Only the first character of a multi-character keystroke is used.
                char key = args.key.KeyStrokes[0];
                Trace.WriteLine(string.Format("Key pressed: {0}",key));

                if (mask == '#' && (key >= '0' && key <= '9'))
                {
                    Entry += key.ToString();
                }

                if (mask == '@' && (key >= 'A' && key <= 'Z'))
                {
                    Entry += key.ToString();
                }

                if (mask == '*')
                {
                    if ((key >= '0' && key <= '9') || (key>= 'A' && key <= 'Z'))
                        Entry += key.ToString();
                }
                // Runs after every masked key, so literals that follow an accepted character
                // appear at once. With "##-##", typing 1 then 2 gives "12", and FillMask then
                // makes it "12-".
                FillMask();

            }
        }

        /// <summary>
        /// Appends literal mask characters (anything other than #, @ and *) from the current end of
        /// Entry until it meets a placeholder or the end of the mask. With "(###)" and an empty
        /// entry it appends "(" and stops at '#'; after three digits it appends ")".
        /// </summary>
        public void FillMask()
        {
            if (string.IsNullOrEmpty(Mask))
                return;
            if (Entry.Length < Mask.Length)
            {
                Trace.WriteLine("Fill mask");
                char mask = Mask[Entry.Length];
                Trace.WriteLine(string.Format("Mask character: {0}", mask));
                while (mask != '#' && mask != '@' && mask != '*' && Mask.Length > Entry.Length)
                {                    
                    Entry += mask;
                    if (Mask.Length > Entry.Length)
                        mask = Mask[Entry.Length];
                }

            }
        }
        /// <summary>
        /// Printable keys wrap once the column reaches Columns - 2, which leaves the last two
        /// columns free for the double-width CLEAR, CANCEL and ENTER keys on rows 0 to 2. Numeric
        /// mode uses 5 columns, so keys wrap after three; Qwerty uses 12, so they wrap after ten.
        /// </summary>
        private void UpdateKeyboard()
        {
            customKeyboard1.Keys.Clear();
            KeyboardKey key;
            int row = 0;
            int column = 0;
            if (Mode == KeyboardMode.Numeric)
            {
                customKeyboard1.Columns = 5;
                customKeyboard1.Rows = 4;
                for (int i = 0; i < NumberKeys.Length; i++)
                {
                    // An empty entry only advances the column, leaving a blank cell.
                    if (string.IsNullOrEmpty(NumberKeys[i]))
                        column++;
                    else
                    {
                        key = new KeyboardKey();
                        key.KeyStrokes = NumberKeys[i];
                        key.Row = row;
                        key.Column = column++;
                        customKeyboard1.Keys.Add(key);
                    }
                    if (column >= customKeyboard1.Columns - 2)
                    {
                        column = 0;
                        row++;
                    }
                }
            }
            else
            {
                customKeyboard1.Columns = 12;
                customKeyboard1.Rows = 4;
                for (int i = 0; i < AlphaKeys.Length; i++)
                {
                    if (string.IsNullOrEmpty(AlphaKeys[i]))
                        column++;
                    else
                    {
                        key = new KeyboardKey();
                        key.KeyStrokes = AlphaKeys[i];
                        key.Row = row;
                        key.Column = column++;
                        customKeyboard1.Keys.Add(key);
                    }
                    if (column >= customKeyboard1.Columns - 2)
                    {
                        column = 0;
                        row++;
                    }
                }                                
                // SPACE takes the right-hand two columns of row 3, below ENTER.
                key = new KeyboardKey();
                key.Caption = "SPACE";
                key.KeyStrokes = " ";
                key.Row = 3;
                key.Column = customKeyboard1.Columns - 2;
                key.Width = 2;
                customKeyboard1.Keys.Add(key);
            }
            key = new KeyboardKey();
            key.Caption = "CLEAR";
            key.SpecialKey = KeyboardKey.SpecialKeyCode.CLEAR;
            key.Row = 0;
            key.Column = customKeyboard1.Columns - 2;
            key.Width = 2;
            customKeyboard1.Keys.Add(key);

            key = new KeyboardKey();
            key.Caption = "CANCEL";
            key.SpecialKey = KeyboardKey.SpecialKeyCode.ESCAPE;
            key.Row = 1;
            key.Column = customKeyboard1.Columns- 2;
            key.ButtonColor = Color.DarkRed;
            key.ButtonColorPressed = Color.Red;
            key.BorderColor = Color.White;
            key.TextColor = Color.White;
            key.Width = 2;            
            customKeyboard1.Keys.Add(key);

            key = new KeyboardKey();
            key.Caption = "ENTER";
            key.SpecialKey = KeyboardKey.SpecialKeyCode.ENTER;
            key.Row = 2;
            key.Column = customKeyboard1.Columns - 2;
            key.ButtonColor = Color.DarkGreen;
            key.ButtonColorPressed = Color.Lime;
            key.BorderColor = Color.White;
            key.TextColor = Color.White;
            key.Width = 2;            
            customKeyboard1.Keys.Add(key);

            
            // Called only once the whole key list is in place.
            customKeyboard1.Init();            
        }        

        /// <summary>
        /// The edit box text is the only store of the entry; every edit above reads and writes it
        /// through this property.
        /// </summary>
        public string Entry
        {
            get { return editBox1.Text; }
            set { editBox1.Text = value; }
        }

        /// <summary>
        /// Setting Mask always clears Entry. An empty or null mask leaves MaxLength at its previous
        /// value; a non-empty mask sets it to the mask length and pre-fills the leading literals.
        /// </summary>
        public string Mask
        {
            get { return _Mask; }
            set
            {
                _Mask = value;
                Entry = string.Empty;
                if (!string.IsNullOrEmpty(value))
                {
                    MaxLength = _Mask.Length;
                    FillMask();
                }
            }
        }

        public int MaxLength { get; set; }

        /// <summary>
        /// The keys are rebuilt only when the mode actually changes.
        /// </summary>
        public KeyboardMode Mode {
            get { return _Mode; }
            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    UpdateKeyboard();
                }
            }
        }

        public string Caption
        {
            get { return headerControl1.Text; }
            set
            {
                headerControl1.Text = value;
            }
        }

        private string _Mask;
        private KeyboardMode _Mode;


        public void FocusEditor()
        {
            if (!editBox1.Focused)
                editBox1.Focus();
        }
    }
}
