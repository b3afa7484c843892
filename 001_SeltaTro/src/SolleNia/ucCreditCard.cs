/*
 * Collects a swiped card as typed text in a masked box and, on Enter, splits it into up to three
 * tracks for the main form. Cancel empties the box and raises OnCancel. Setting Caption also moves
 * focus to the box, so the next swipe lands there.
 */
namespace SolleNia {

    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using SeltaTro.Controls;

    /// <summary>
    /// Credit card step. The card reader types the swipe into the card box as keys
    /// (%track1?;track2?;track3? and Enter); the tracks then go to the station.
    /// </summary>
    public partial class ucCreditCard : UserControl {

        public delegate void CancelHandler();
        public event CancelHandler OnCancel;

        public string Caption {
            get { return this.headerControl1.Text; }
            set {
                this.headerControl1.Text = value;
                this.CardBox.Focus();
            }
        }

        public ucCreditCard() {
            InitializeComponent();
            this.ButtonBar.AddItem("CANCEL");
        }

        private void ButtonBar_ButtonClick(ButtonBarItem item) {
            this.CardBox.Text = string.Empty;
            if(this.OnCancel != null)
                this.OnCancel();
        }

        private void CardBox_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode != Keys.Enter)
                return;
            // Suppressing the key keeps the Enter out of the box before it is parsed and emptied.
            e.SuppressKeyPress = true;
            // Tracks missing from the swipe stay empty strings, not null.
            string[] tracks = new string[] { string.Empty, string.Empty, string.Empty };
            // For example, "%ABC?;123?" splits into "%ABC", ";123" and "", giving track 1 "ABC",
            // track 2 "123" and an empty track 3; the first ';' part fills track 2 and any later
            // one fills track 3.
            foreach(string part in this.CardBox.Text.Split('?')) {
                string track = part.Trim();
                if(track.StartsWith("%"))
                    tracks[0] = track.Substring(1);
                else if(track.StartsWith(";"))
                    tracks[tracks[1].Length == 0 ? 1 : 2] = track.Substring(1);
            }
            // The box is emptied before sending, so a failed send still leaves it ready for the
            // next swipe.
            this.CardBox.Text = string.Empty;
            try {
                if(Controller.MainForm != null)
                    Controller.MainForm.SendCreditCard(tracks[0], tracks[1], tracks[2]);
            }
            catch(Exception ex) { Trace.WriteLine(ex.ToString()); }
        }
    }
}
