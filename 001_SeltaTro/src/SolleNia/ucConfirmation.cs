/*
 * Shows each row of a transaction table as a "Caption: Entry" line and passes the driver's answer
 * to the main form. OK confirms, while any other button or the home icon resets the station.
 */
namespace SolleNia {

    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Windows.Forms;
    using SeltaTro.Controls;

    /// <summary>
    /// Confirmation step: lists the entries of the transaction (columns Caption and Entry) for the
    /// driver to accept or cancel.
    /// </summary>
    public partial class ucConfirmation : UserControl {

        private DataTable _DataSource;

        public DataTable DataSource {
            get { return _DataSource; }
            set {
                _DataSource = value;
                // Clearing comes first, so setting null leaves an empty list; a row with Caption
                // "Weight" and Entry "1200" shows as "Weight: 1200".
                this.ListBox.Items.Clear();
                if(value == null)
                    return;
                foreach(DataRow rw in value.Rows)
                    this.ListBox.Items.Add(string.Format("{0}: {1}", rw["Caption"], rw["Entry"]));
            }
        }

        public ucConfirmation() {
            InitializeComponent();
            this.ButtonBar.AddItem("OK");
            this.ButtonBar.AddItem("CANCEL");
            this.headerControl1.Icon = global::Manager.Properties.Resources.home_48;
        }

        private void ButtonBar_ButtonClick(ButtonBarItem item) {
            try {
                // Only the exact caption "OK" confirms; errors from the main form are traced and
                // not rethrown.
                if(item.Caption == "OK")
                    Controller.MainForm.Confirmed();
                else
                    Controller.MainForm.ResetStation();
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        private void headerControl1_OnIconClicked() {
            Controller.MainForm.ResetStation();
        }
    }
}
