/*
 * Shows a full-screen picker that lists candidate items, narrows them as the user types into a
 * text box, and returns the highlighted item when OK or Add closes it. Each static Choose overload
 * builds a dialog, binds a source, optionally appends an Add button, shows it modally and disposes
 * it. In live mode (the repository overload), each keystroke reruns a parameterized TOP 10 LIKE
 * query through the session. Otherwise it filters the in-memory items list by prefix. The side
 * keyboard layout is read from a file on flash storage, or is first copied there from an embedded
 * resource.
 */
namespace SeltaTro.Forms
{
    using SeltaTro.Controls;
    using SeltaTro.Data;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public class SelectionDialog : Form
    {
        /// <summary>
        /// Static, so it is shared by every dialog and handlers stay attached across dialogs until
        /// removed. It is raised only by Add, after Entry is checked as non-empty and before
        /// DialogResult is set, so a handler can still change the selection.
        /// </summary>
        public static event AddDelegate OnAddClick;

        private const string KeyboardTemplate = @"\NAND_FLASH\EXTERN\KEYBOARDS\SIDEKEYBOARD.KB";
        private const string KeyboardPath = @"\NAND_FLASH\EXTERN\KEYBOARDS";
        /// <summary>
        /// Picks the text-changed branch: true only in the repository overload, where session and
        /// ItemType are also set.
        /// </summary>
        private bool _LiveConnection;
        /// <summary>
        /// The list that local filtering searches and AddItem extends. It is null when the object
        /// overload receives a source that is not an IList, and local filtering then returns at
        /// once.
        /// </summary>
        private IList items;
        /// <summary>
        /// Used with reflection to find the DisplayMember property. The string overload leaves it
        /// unset, which is harmless because DisplayMember is then empty and the string branch runs.
        /// </summary>
        private Type ItemType;
        private string DisplayMember;
        private Session session;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// Starts enabled with a 250 ms interval and disables itself on its first tick, so it fires
        /// only once per dialog.
        /// </summary>
        private Timer timer1;

        public bool LiveConnection
        {
            get { return _LiveConnection; }
            set { _LiveConnection = value; }
        }

        /// <summary>
        /// The typed text. Add handlers read it to build a new item.
        /// </summary>
        public string Entry
        {
            get { return textBox1.Text; }
            set { textBox1.Text = value; }
        }

        public void AddItem(object item)
        {
            // Items cannot be modified while a DataSource is bound, so the item joins the dialog's
            // items, which are bound again. Selecting the new row makes it what OK returns.
            items.Add(item);
            listBox1.DataSource = null;
            listBox1.DataSource = items;
            listBox1.DisplayMember = DisplayMember;
            // In live mode the added item exists only in items. The next keystroke replaces the
            // list with query results.
            listBox1.SelectedItem = item;
        }

        /// <summary>
        /// OK and CANCEL are added here, so any Add button appended later by Choose comes after
        /// them. A failure while loading the keyboard is shown as a message, the dialog is still
        /// usable, and SizeButtonBar is skipped.
        /// </summary>
        public SelectionDialog()
        {
            InitializeComponent();

            try
            {
                this.buttonBar1.AddItem("OK");
                this.buttonBar1.AddItem("CANCEL");

                // An existing file takes precedence over the embedded resource, so a layout saved
                // earlier is reused.
                if (File.Exists(KeyboardTemplate))
                {
                    // load keyboard layout structure from file
                    this.customKeyboard1.LoadFromFile(KeyboardTemplate);
                }
                else
                {
                    if (!Directory.Exists(KeyboardPath)) { Directory.CreateDirectory(KeyboardPath); }

                    System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SIDEKEYBOARD.kb");
                    // Without the resource, the keyboard keeps its designer settings and nothing
                    // is saved, so the next dialog tries again.
                    if (stream != null)
                    {
                        this.customKeyboard1.LoadFromStream(stream);
                        this.customKeyboard1.SaveToFile(KeyboardTemplate);
                    }
                }
                SizeButtonBar();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Dispatches by caption, and any caption other than Add or OK cancels. Setting
        /// DialogResult ends the modal ShowDialog in Choose.
        /// </summary>
        private void buttonBar1_ButtonClick(ButtonBarItem item)
        {
            if (item.Caption == "Add")
            {
                if (string.IsNullOrEmpty(Entry))
                {
                    MessageDialog.ShowMessage("ERROR", "Please enter a value first.", 10);
                    return;
                }

                if (OnAddClick != null)
                {
                    OnAddClick(this);
                }
                // Choose then returns listBox1.SelectedItem: the row a handler selected, for
                // example via AddItem, or else the row already highlighted.
                DialogResult = DialogResult.OK;
                return;
            }

            if (item.Caption == "OK")
            {
                DialogResult = DialogResult.OK;
            }
            else { DialogResult = DialogResult.Cancel; }
        }

        public static object Choose(DataRepository repository, Type BOType, string DisplayMember, string Caption, bool SideKeyboard)
        {
            return Choose(repository, BOType, DisplayMember, Caption, SideKeyboard, false);
        }

        public static object Choose(DataRepository repository, Type BOType, string DisplayMember, string Caption, bool SideKeyboard, bool AllowAdd)
        {
            SelectionDialog dlg = new SelectionDialog();

            try
            {
                string CommandText = !string.IsNullOrEmpty(DisplayMember)
                    ? string.Format("SELECT TOP (10) * FROM [{0}] WHERE [{1}] LIKE @Param1 ORDER BY [{1}]", BOType.Name, DisplayMember)
                    : string.Format("SELECT TOP(10) * FROM [{0}] ORDER BY [{0}]", BOType.Name);

                List<SimpleObject> SimpleObjectCollection = repository.session.GetObjects(BOType, CommandText, new object[] { "%" + dlg.textBox1.Text + "%" });

                dlg.headerControl1.Text = Caption;
                dlg.items = SimpleObjectCollection;
                dlg.DisplayMember = DisplayMember;
                dlg.listBox1.DisplayMember = DisplayMember;
                dlg.listBox1.DataSource = SimpleObjectCollection;
                dlg.pnlKB.Visible = SideKeyboard;
                dlg.session = repository.session;
                // Makes every later keystroke requery through session instead of filtering items.
                dlg.LiveConnection = true;
                dlg.ItemType = BOType;

                if (AllowAdd)
                {
                    dlg.buttonBar1.AddItem("Add");
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.listBox1.SelectedItem;
                }
                else { return null; }
            }
            finally { dlg.Dispose(); }
        }

        public static object Choose(object DataSource, string DisplayMember, string Caption, bool SideKeyboard)
        {
            return Choose(DataSource, DisplayMember, Caption, SideKeyboard, false);
        }

        /// <summary>
        /// Unlike the generic and string overloads, this one has no catch, so exceptions from
        /// binding or from the dialog reach the caller.
        /// </summary>
        public static object Choose(object DataSource, string DisplayMember, string Caption, bool SideKeyboard, bool AllowAdd)
        {
            SelectionDialog dlg = new SelectionDialog();

            try
            {
                dlg.headerControl1.Text = Caption;
                dlg.items = DataSource as IList;
                // Gives the element type of the bound list, which local filtering uses to look up
                // DisplayMember.
                dlg.ItemType = ListBindingHelper.GetListItemType(DataSource);
                dlg.DisplayMember = DisplayMember;
                dlg.listBox1.DisplayMember = DisplayMember;
                dlg.listBox1.DataSource = DataSource;
                dlg.pnlKB.Visible = SideKeyboard;
                dlg.LiveConnection = false;

                if (AllowAdd)
                {
                    dlg.buttonBar1.AddItem("Add");
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return dlg.listBox1.SelectedItem;
                }
                else { return null; }
            }
            finally { dlg.Dispose(); }
        }

        public static T Choose<T>(List<T> DataSource, string DisplayMember, string Caption, bool SideKeyboard)
        {
            return Choose<T>(DataSource, DisplayMember, Caption, SideKeyboard, false);
        }

        /// <summary>
        /// Exceptions, including a failed cast of the selected item to T, are shown to the user and
        /// turn into default(T), the same value a cancel returns.
        /// </summary>
        public static T Choose<T>(List<T> DataSource, string DisplayMember, string Caption, bool SideKeyboard, bool AllowAdd)
        {
            SelectionDialog dlg = new SelectionDialog();

            try
            {
                dlg.items = DataSource;
                dlg.DisplayMember = DisplayMember;
                dlg.ItemType = typeof(T);
                dlg.headerControl1.Text = Caption;
                dlg.listBox1.DisplayMember = DisplayMember;
                dlg.listBox1.DataSource = DataSource;
                dlg.pnlKB.Visible = SideKeyboard;
                dlg.LiveConnection = false;

                if (AllowAdd)
                {
                    dlg.buttonBar1.AddItem("Add");
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return (T)dlg.listBox1.SelectedItem;
                }
                else { return default(T); }
            }
            catch (Exception e) { MessageDialog.ShowException(e); return default(T); }
            finally { dlg.Dispose(); }
        }

        public static string Choose(List<string> values, string Caption, bool SideKeyboard)
        {
            return Choose(values, Caption, SideKeyboard, false);
        }

        /// <summary>
        /// DisplayMember stays unset, so the items are shown and filtered as plain strings. Cancel
        /// and errors both return string.Empty.
        /// </summary>
        public static string Choose(List<string> values, string Caption, bool SideKeyboard, bool AllowAdd)
        {
            SelectionDialog dlg = new SelectionDialog();

            try
            {
                dlg.headerControl1.Text = Caption;
                dlg.LiveConnection = false;
                dlg.pnlKB.Visible = SideKeyboard;
                dlg.listBox1.DataSource = values;
                dlg.items = values;

                if (AllowAdd)
                {
                    dlg.buttonBar1.AddItem("Add");
                    // Sized so that OK, CANCEL and Add fit on one page of the bar.
                    dlg.buttonBar1.ButtonsPerPage = 3;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return (string)dlg.listBox1.SelectedItem;
                }
                else { return string.Empty; }
            }
            catch (System.Exception e) { MessageDialog.ShowException(e); return string.Empty; }
            finally { dlg.Dispose(); }
        }

        #region Overrides

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            SizeButtonBar();
        }

        #endregion

        /// <summary>
        /// Fills the height left below the list, minus 4 pixels. With the designer sizes, 455 -
        /// (306 + 0) - 4 gives 145.
        /// </summary>
        private void SizeButtonBar()
        {
            buttonBar1.Height = ClientRectangle.Height - (listBox1.Height + listBox1.Top) - 4;
        }

        /// <summary>
        /// Focus goes to the text box whenever the form becomes active, so keyboard input lands in
        /// the filter.
        /// </summary>
        private void SelectionDialog_Activated(object sender, EventArgs e)
        {
            textBox1.Focus();
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (LiveConnection)
            {
                // Without a matching property there is no column to query, and the current list
                // stays as it is.
                if (string.IsNullOrEmpty(DisplayMember) || ItemType.GetProperty(DisplayMember) == null) { return; }
                listBox1.DataSource = null;

                string CommandText = string.Format("SELECT TOP (10) * FROM [{0}] WHERE [{1}] LIKE @Param1 ORDER BY [{1}]", ItemType.Name, DisplayMember);

                // Only 10 rows come back per keystroke, so more specific text is needed to reach
                // later matches.
                List<SimpleObject> SimpleObjectCollection = session.GetObjects(ItemType, CommandText, new object[] { "%" + textBox1.Text + "%" });
                listBox1.DataSource = SimpleObjectCollection;
                // Unbinding cleared DisplayMember, so it is set again, as in the local branch.
                listBox1.DisplayMember = DisplayMember;
            }
            else
            {
                List<Object> list = new List<Object>();

                if (items == null) { return; }

                // The filter always runs over the full items list, not the last result, so
                // deleting characters widens the list again.
                listBox1.DataSource = null;

                if (string.IsNullOrEmpty(DisplayMember))
                {
                    // Each item is cast to string. The match is a case-sensitive prefix test, so
                    // "ab" keeps "abc" but not "Cab" or "Abc".
                    foreach (string s in items)
                    {
                        if (s.StartsWith(textBox1.Text)) { list.Add(s); }
                    }
                }
                else
                {
                    PropertyInfo pi = ItemType.GetProperty(DisplayMember);
                    if (pi == null) { return; }

                    foreach (var item in items)
                    {
                        // Compares the property value's ToString output by the same prefix rule.
                        if (pi.GetValue(item, null).ToString().StartsWith(textBox1.Text)) { list.Add(item); }
                    }
                }

                // When nothing matches, the list box stays without a data source and shows
                // nothing, so OK then has no selected item to return.
                if (list.Count > 0)
                {
                    listBox1.DataSource = list;
                    listBox1.DisplayMember = DisplayMember;
                }
            }
        }

        /// <summary>
        /// Focuses the text box once, a quarter second after creation.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            textBox1.Focus();
        }

        #region  Designer generated code 
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.pnlKB = new System.Windows.Forms.Panel();
            this.customKeyboard1 = new SeltaTro.Controls.CustomKeyboard();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonBar1 = new SeltaTro.Controls.ButtonBar();
            this.panel3 = new System.Windows.Forms.Panel();
            this.headerControl1 = new SeltaTro.Controls.HeaderControl();
            this.timer1 = new System.Windows.Forms.Timer();
            this.pnlKB.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(0, 43);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(448, 43);
            this.textBox1.TabIndex = 2;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // listBox1
            // 
            this.listBox1.BackColor = System.Drawing.Color.White;
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.listBox1.ForeColor = System.Drawing.Color.Black;
            this.listBox1.Location = new System.Drawing.Point(0, 0);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(448, 306);
            this.listBox1.TabIndex = 3;
            // 
            // pnlKB
            // 
            this.pnlKB.BackColor = System.Drawing.Color.White;
            this.pnlKB.Controls.Add(this.customKeyboard1);
            this.pnlKB.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlKB.Location = new System.Drawing.Point(448, 0);
            this.pnlKB.Name = "pnlKB";
            this.pnlKB.Size = new System.Drawing.Size(190, 455);
            // 
            // customKeyboard1
            // 
            this.customKeyboard1.BackColor = System.Drawing.Color.Transparent;
            this.customKeyboard1.Columns = 4;
            this.customKeyboard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customKeyboard1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.customKeyboard1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.customKeyboard1.Location = new System.Drawing.Point(0, 0);
            this.customKeyboard1.Name = "customKeyboard1";
            this.customKeyboard1.Radius = 8;
            this.customKeyboard1.Rows = 10;
            this.customKeyboard1.Size = new System.Drawing.Size(190, 455);
            this.customKeyboard1.Spacing = 2;
            this.customKeyboard1.TabIndex = 0;
            this.customKeyboard1.TechPassword = null;
            this.customKeyboard1.Text = "customKeyboard1";
            this.customKeyboard1.Timer = 0;
            this.customKeyboard1.UseGradient = false;
            this.customKeyboard1.UserPassword = null;
            this.customKeyboard1.UseTheme = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.headerControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(448, 455);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.buttonBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 395);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(448, 60);
            // 
            // buttonBar1
            // 
            this.buttonBar1.ArrowColor = System.Drawing.Color.Green;
            this.buttonBar1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.buttonBar1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.buttonBar1.BorderColor = System.Drawing.Color.Black;
            this.buttonBar1.BorderWidth = 2;
            this.buttonBar1.ButtonColorPressed = System.Drawing.Color.Empty;
            this.buttonBar1.ButtonsPerPage = 2;
            this.buttonBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonBar1.ForeColor = System.Drawing.Color.White;
            this.buttonBar1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.buttonBar1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.buttonBar1.HighlightColor = System.Drawing.Color.White;
            this.buttonBar1.Images = null;
            this.buttonBar1.Location = new System.Drawing.Point(0, 0);
            this.buttonBar1.Name = "buttonBar1";
            this.buttonBar1.Offset = 1;
            this.buttonBar1.Orientation = SeltaTro.Controls.ButtonBar.ButtonBarOrientation.Horizontal;
            this.buttonBar1.ShadowColor = System.Drawing.Color.DimGray;
            this.buttonBar1.Size = new System.Drawing.Size(448, 60);
            this.buttonBar1.TabIndex = 1;
            this.buttonBar1.Text = "buttonBar1";
            this.buttonBar1.TextColorPressed = System.Drawing.Color.Black;
            this.buttonBar1.TextStyle = TextStyle.Shadow;
            this.buttonBar1.UseTheme = true;
            this.buttonBar1.ButtonClick += new SeltaTro.Controls.ButtonBar.ButtonClickEventHandler(this.buttonBar1_ButtonClick);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.listBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 86);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(448, 311);
            // 
            // headerControl1
            // 
            this.headerControl1.ArrowColor = System.Drawing.Color.Green;
            this.headerControl1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.headerControl1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.headerControl1.BorderColor = System.Drawing.Color.Black;
            this.headerControl1.BorderWidth = 2;
            this.headerControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerControl1.ForeColor = System.Drawing.Color.White;
            this.headerControl1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.headerControl1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.headerControl1.HighlightColor = System.Drawing.Color.White;
            this.headerControl1.Icon = null;
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Offset = 1;
            this.headerControl1.Orientation = SeltaTro.Controls.HeaderControl.ButtonBarOrientation.Horizontal;
            this.headerControl1.SelectedItemIndex = 0;
            this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
            this.headerControl1.ShowCloseButton = false;
            this.headerControl1.Size = new System.Drawing.Size(448, 43);
            this.headerControl1.TabIndex = 0;
            this.headerControl1.Text = "headerControl1";
            this.headerControl1.TextStyle = TextStyle.Shadow;
            this.headerControl1.UseTheme = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SelectionDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlKB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SelectionDialog";
            this.Text = "SelectionDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.SelectionDialog_Activated);
            this.pnlKB.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private SeltaTro.Controls.HeaderControl headerControl1;
        private SeltaTro.Controls.ButtonBar buttonBar1;
        private TextBox textBox1;
        private ListBox listBox1;
        private Panel pnlKB;
        private CustomKeyboard customKeyboard1;


        #endregion

        /// <summary>
        /// Handlers receive the dialog so they can read Entry and call AddItem before OK is
        /// returned.
        /// </summary>
        public delegate void AddDelegate(SelectionDialog Sender);
    }
}
