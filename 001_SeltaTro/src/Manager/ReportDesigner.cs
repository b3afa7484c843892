/*
 * Opens a given report in a modal DevExpress report designer and keeps the design panel's state
 * marked as Saved. DesignReport builds the form, loads the report, hooks the state handler and
 * blocks in ShowDialog until the user closes the window. The using block then disposes the form.
 */
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;

namespace Manager
{
    public partial class ReportDesigner : DevExpress.XtraEditors.XtraForm
    {
        public ReportDesigner()
        {
            InitializeComponent();
        }

        public static void DesignReport(XtraReport report)
        {
            using (ReportDesigner Form = new ReportDesigner())
            {
                Form.reportDesigner1.OpenReport(report);
                // Subscribed only after OpenReport, so the handler is attached to the panel that
                // now holds this report.
                Form.reportDesigner1.ActiveDesignPanel.ReportStateChanged += new ReportStateEventHandler(ActiveDesignPanel_ReportStateChanged);
                Form.ShowDialog();
            }
        }

        private static void ActiveDesignPanel_ReportStateChanged(object sender, ReportStateEventArgs e)
        {
            XRDesignPanel designPanel = (XRDesignPanel)sender;
            // Any change of state is turned back into Saved. The check skips the assignment when
            // the state is already Saved.
            if (designPanel.ReportState != ReportState.Saved)
                designPanel.ReportState = ReportState.Saved;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
