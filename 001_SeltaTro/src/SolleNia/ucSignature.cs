/*
 * Collects a signature. The designer's timer checks the drawing panel every 250 ms and enables the
 * complete button only once the panel reports a signature. The button then hands the panel's
 * signature to the main form's SaveSignature.
 */
namespace SolleNia {

    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using SeltaTro.Controls;
    using System.Drawing.Drawing2D;

    public partial class ucSignature : UserControl {

        public ucSignature() {
            InitializeComponent();
        }

        public void Clear() {
            try {
                this.drawingPanel1.Clear();
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        private void button1_Click(object sender, EventArgs e) {
            if(Controller.MainForm != null) {
                Controller.MainForm.SaveSignature(this.drawingPanel1.Signature);
            }
        }

        private void timer1_Tick(object sender, EventArgs e) {
            try {
                this.button1.Enabled = this.drawingPanel1.IsSigned;
            }
            catch {
            }
        }
    }
}
