/*
 * Shows a prompt with a header caption, a message body and a bar of answer buttons. AddItems turns
 * a DataTable into ButtonBarItems, and RefreshMenu pushes them to the button bar. Pressing a
 * button passes its value to the main form's CompleteStep, and tapping the header icon resets the
 * station.
 */
namespace SolleNia {

    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using SeltaTro;
    using SeltaTro.Controls;
    using System.Collections.Generic;

    public partial class ucMessageBox : UserControl {

        private List<ButtonBarItem> _Items = new List<ButtonBarItem>();

        public string Caption {
            get { return this.headerControl1.Text; }
            set { this.headerControl1.Text = value; }
        }

        /// <summary>
        /// Reads and writes the message label rather than the control's own text.
        /// </summary>
        public string Text {
            get { return this.label3D1.Text; }
            set { this.label3D1.Text = value; }
        }

        public List<ButtonBarItem> Items {
            get { return _Items; }
            set {
                _Items = value;
                this.RefreshMenu();
            }
        }

        public ucMessageBox() {
            InitializeComponent();

            // set up the items...
            this.headerControl1.Icon = global::Manager.Properties.Resources.home_48;
        }

        public void RefreshMenu() {
            // A call from another thread is queued on the UI thread with BeginInvoke and returns
            // at once.
            if(this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(RefreshMenu));
                return;
            }

            // The bar is cleared first so that repeated calls do not stack buttons. Setting
            // ButtonsPerPage to the item count puts every button on one page.
            this.buttonBar1.Items.Clear();
            this.buttonBar1.AddItems(this.Items);
            this.buttonBar1.ButtonsPerPage = this.Items.Count;
            this.buttonBar1.Refresh();
        }

        public void AddItems(string DisplayMember, string ValueMember, DataTable Data) {
            try {
                this.Items.Clear();

                foreach(DataRow rw in Data.Rows) {
                    ButtonBarItem item = new ButtonBarItem();

                    // A null cell becomes the caption Empty or an empty value, so each row yields
                    // a button, and rows built here always have a non-null Value when clicked.
                    if(!rw.IsNull(DisplayMember))
                        item.Caption = rw[DisplayMember].ToString();
                    else
                        item.Caption = "Empty";

                    if(!rw.IsNull(ValueMember))
                        item.Value = rw[ValueMember].ToString();
                    else
                        item.Value = string.Empty;
                    // Traces each button as its caption followed by its value in quotes.
                    Trace.WriteLine(string.Format("{0} ('{1}')", item.Caption, item.Value.ToString()));

                    this.Items.Add(item);
                }
                this.RefreshMenu();
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        private void buttonBar1_ButtonClick(ButtonBarItem item) {
            if(Controller.MainForm != null) {
                Controller.MainForm.CompleteStep(item.Value.ToString());
            }
        }
        private void headerControl1_OnIconClicked() {
            Controller.MainForm.ResetStation();
        }
    }
}
