/*
 * Displays the live weight for this machine's station. Start and Stop switch a 250 ms WeightTimer
 * on and off. Each tick finds the station whose name equals the machine name and shows that
 * station's scale weight in the label.
 */
namespace SolleNia {

    using System;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class ucSimulator : UserControl {

        private char _Polarity = ' ';
        private bool _Motion;
        private char _Status = ' ';
        private double _Weight;

        public char Polarity {
            get { return this._Polarity; }
        }

        public bool Motion {
            get { return this._Motion; }
            set {
                if(value != this._Motion) {
                    this._Motion = value;
                }
            }
        }

        public char Status {
            get { return this._Status; }
        }

        public string Units { get; set; }

        public double Weight {
            get { return this._Weight; }
        }

        public ucSimulator() {
            InitializeComponent();
        }

        /// <summary>
        /// This is called by the form when the form loads, this allows us to disable
        /// things at the proper depage.
        /// </summary>
        public void Start() {
            this.WeightTimer.Enabled = true;
        }
        public void Stop() {
            this.WeightTimer.Enabled = false;
        }

        private void WatchDog_Tick(object sender, EventArgs e) {
        }

        /// <summary>
        /// As a forms timer this runs on the UI thread, so it can set the label directly. Errors
        /// are traced, and the next tick tries again.
        /// </summary>
        private void WeightTimer_Tick(object sender, EventArgs e) {
            try {
                //find ourselves.
                foreach(Unattended.Station s in Unattended.StationManager.Stations) {
                    if(s.Name == System.Environment.MachineName) {
                        double weight = ScaleServerService.ScaleManager.Instance.GetScaleWeight(s.ScaleId);
                        // The weight is shown with no decimals, so 12.6 appears as 13 lb. If
                        // several stations match, the last one's weight stays on the label; with
                        // no match, the label keeps its old text.
                        this.label3D1.Text = string.Format("{0:#0} lb", weight);
                    }
                }
            }
            catch(Exception exp) { Trace.WriteLine(exp.ToString()); }
        }
    }
}
