/*
 * Presents a searchable, sorted list of rows and returns the chosen row's value to
 * Controller.MainForm. AddItems keeps a copy of the caller's table behind a DataView sorted on the
 * display column. Each change to SearchBox re-runs ShowItems, which filters that view and rebinds
 * the ListBox. OK or ENTER passes the selected row's ValueMember to CompleteStep, while CANCEL and
 * the header icon call ResetStation.
 */
using SeltaTro.Controls;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SolleNia
{
    public partial class ucList : UserControl
    {
        #region declarations
        /// <summary>
        /// Data and View stay null until AddItems runs, and ShowItems does nothing while Data is
        /// null.
        /// </summary>
        DataTable Data;
        string DisplayMember;
        string ValueMember;
        DataView View;
        #endregion

        public string Caption
        {
            get { return headerControl1.Text; }
            set { headerControl1.Text = value; }
        }

        #region constructor
        public ucList()
        {
            InitializeComponent();

            try
            {
                this.ButtonBar.AddItem("OK");
                this.ButtonBar.AddItem("CANCEL");
                this.ButtonBar.ButtonsPerPage = 2;

                Assembly assembly = Assembly.GetExecutingAssembly();
                // Path.ChangeExtension with an empty extension keeps the dot, so a module named
                // "Manager.exe" gives the resource name "Manager.SIDEKEYBOARD.kb".
                string resourceName = string.Format("{0}SIDEKEYBOARD.kb", Path.ChangeExtension(assembly.ManifestModule.Name, ""));
                Stream stream = assembly.GetManifestResourceStream(resourceName);

                // Without the embedded layout the keyboard keeps its designer settings; an
                // exception anywhere in this block is only traced.
                if (stream != null)
                {
                    Keyboard.LoadFromStream(stream);
                }
                this.headerControl1.Icon = Manager.Properties.Resources.home_48;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }
        #endregion

        #region Function
        public void ClearItems()
        {
            if (ListBox.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so a caller on another thread
                // goes on before the list is cleared.
                this.BeginInvoke(new MethodInvoker(ClearItems));
            }
            else
            {
                if (this.View != null)
                {
                    this.View.Dispose();
                    this.View = null;
                }

                if (this.Data != null)
                {
                    this.Data.Dispose();
                    this.Data = null;
                }
                ListBox.DataSource = null;
            }
        }

        public void AddItems(string DisplayMember, string ValueMember, DataTable Data)
        {
            if (SearchBox.InvokeRequired)
            {
                this.BeginInvoke(new AddItemInvoker(AddItems), new object[] { DisplayMember, ValueMember, Data });
            }
            else
            {
                ClearItems();
                // Copying means later changes to, or disposal of, the caller's table do not reach
                // the list, and ClearItems can dispose this copy.
                this.Data = Data.Copy();
                this.DisplayMember = DisplayMember;
                this.ValueMember = ValueMember;

                View = new DataView(this.Data);
                View.Sort = string.Format("{0} ASC", DisplayMember);
                // Clearing the text raises TextChanged only if it was non-empty, so ShowItems is
                // also called explicitly.
                SearchBox.Text = string.Empty;
                ShowItems();
            }
        }

        private void ShowItems()
        {
            try
            {
                if (Data == null)
                    return;
                ListBox.DataSource = null;                
                if (string.IsNullOrEmpty(SearchBox.Text))
                {
                    View.RowFilter = string.Empty;                    
                }
                else
                {
                    // CONVERT lets non-string display columns be matched, and the surrounding *
                    // wildcards make this a contains match: "ab" keeps every row whose text
                    // includes "ab" anywhere.
                    View.RowFilter = string.Format("CONVERT({0}, System.String) LIKE '*{1}*'",DisplayMember, EscapeFilterValue(SearchBox.Text));
                }
                ListBox.DataSource = View;
                ListBox.DisplayMember = DisplayMember;
                ListBox.ValueMember = ValueMember;

            }
            catch (Exception ex)
            {
                // An error before the rebinding leaves the list empty; the filter is cleared so
                // the next call starts from all rows.
                Trace.WriteLine(ex.ToString());
                if (View != null)
                    View.RowFilter = string.Empty;
            }
        }

        /// <summary>
        /// Makes search text literal inside a LIKE pattern: *, %, [ and ] are wrapped in brackets
        /// and a quote is doubled, so "50%" becomes "50[%]" and "it's" becomes "it''s".
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder result = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    result.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    result.Append("''");
                else
                    result.Append(ch);
            }
            return result.ToString();
        }

        #endregion

        #region Events
        private void headerControl1_OnIconClicked()
        {
            Controller.MainForm.ResetStation();
        }
        private void Keyboard_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (!SearchBox.Focused)
                    SearchBox.Focus();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void SearchBox_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(SearchBox.Text))
            {
                // Keeps the caret at the end, since keyboard keys append to the text.
                SearchBox.SelectionStart = SearchBox.Text.Length;
                SearchBox.SelectionLength = 0;
            }
            ShowItems();
        }

        private void ButtonBar_ButtonClick(ButtonBarItem item)
        {
            // Any other caption, here CANCEL, resets the station.
            if (item.Caption == "OK")
            {
               Accept();
            }
            else
                Controller.MainForm.ResetStation();
        }

        private void Accept()
        {
            // Nothing happens without a selection; the selected item is a DataRowView because the
            // list is bound to View.
            if (ListBox.SelectedItem != null)
            {
                DataRow Row = ((DataRowView)ListBox.SelectedItem).Row;
                Controller.MainForm.CompleteStep(Row[ValueMember].ToString());
            }
        }
        private void Keyboard_OnKeyPreview(SeltaTro.Controls.KeyPreviewArgs args)
        {
            args.Ignore = true;
            // Keys with no special code append their keystrokes. BACKSPACE and DELETE both remove
            // the last character, and other special codes are ignored.
            if (args.key.SpecialKey == KeyboardKey.SpecialKeyCode.NONE)
            {
                SearchBox.Text = SearchBox.Text + args.key.KeyStrokes;
                return;
            }
            switch (args.key.SpecialKey)
            {
                case KeyboardKey.SpecialKeyCode.ENTER:
                    Accept();
                    break;
                case KeyboardKey.SpecialKeyCode.SPACE:
                    SearchBox.Text = SearchBox.Text + " ";
                    break;
                case KeyboardKey.SpecialKeyCode.CLEAR:
                    SearchBox.Text = string.Empty;
                    break;
                case KeyboardKey.SpecialKeyCode.BACKSPACE:
                case KeyboardKey.SpecialKeyCode.DELETE:
                    if (!string.IsNullOrEmpty(SearchBox.Text))
                        SearchBox.Text = SearchBox.Text.Substring(0, SearchBox.Text.Length - 1);
                    break;
            }
        }
        private void ucList_Resize(object sender, EventArgs e)
        {
            // The keyboard panel takes 40% of the width, for example 277 of 693 pixels.
            panel1.Width = (int)(Width * 0.4);
        }

        
        #endregion

        #region Delegate
        /// <summary>
        /// Delegate method for invoking on main thread
        /// </summary>
        /// <param name="DisplayMember">Field to bind to display member</param>
        /// <param name="ValueMember">Field to bind to display value member</param>
        /// <param name="Data">Table of data</param>
        private delegate void AddItemInvoker(string DisplayMember, string ValueMember, DataTable Data);
        #endregion
    }
}
