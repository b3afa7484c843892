/*
 * Turns table rows into gallery items, shows them in the embedded menu, and sends the value of a
 * clicked item to the main form as the step's answer; the home icon resets the station instead.
 * Items is a live list, so callers that change it directly must call RefreshMenu before the menu
 * shows the change.
 */
namespace SolleNia {

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;
    using SeltaTro.Controls;

    /// <summary>
    /// Gallery step: a header with the prompt and a home button over a gallery of the choices.
    /// </summary>
    public partial class ucGallery : UserControl {

        private List<GalleryItem> _Items = new List<GalleryItem>();

        public string Caption {
            get { return this.headerControl1.Text; }
            set { this.headerControl1.Text = value; }
        }

        public List<GalleryItem> Items {
            get { return _Items; }
        }

        public ucGallery() {
            InitializeComponent();
            this.headerControl1.Icon = global::Manager.Properties.Resources.home_48;
        }

        public void RefreshMenu() {
            // RefreshMenu may be called off the UI thread; it then queues itself on that thread
            // and returns without waiting.
            if(this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(RefreshMenu));
                return;
            }
            this.ucMainMenu1.PopulateGallery(this.Items);
        }

        public void ClearItems() {
            this.Items.Clear();
            this.RefreshMenu();
        }

        public void AddItems(string DisplayMember, string ValueMember, DataTable Data) {
            try {
                // Replaces rather than appends, so earlier items are dropped even when Data has no
                // rows; a null Data or a missing column is caught and traced before RefreshMenu
                // runs.
                this.Items.Clear();
                foreach(DataRow rw in Data.Rows) {
                    GalleryItem item = new GalleryItem();
                    // Null cells show as "Empty" and give an empty value, so items built here
                    // never have a null Value.
                    item.Caption = rw.IsNull(DisplayMember) ? "Empty" : rw[DisplayMember].ToString();
                    item.Value = rw.IsNull(ValueMember) ? string.Empty : rw[ValueMember].ToString();
                    this.Items.Add(item);
                }
                this.RefreshMenu();
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        private void ucMainMenu1_ItemClicked(GalleryItem item) {
            try {
                // A null Value is skipped rather than sent, and errors from the main form are
                // traced, not rethrown.
                if(Controller.MainForm != null && item.Value != null)
                    Controller.MainForm.CompleteStep(item.Value.ToString());
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        private void headerControl1_OnIconClicked() {
            Controller.MainForm.ResetStation();
        }
    }
}
