/*
 * Shows a full-size caption that also works as a hidden press-and-hold control. Pressing the label
 * starts tmrRestart and releasing it stops the timer. Only a hold that lasts the whole interval
 * reaches the tick, which calls Controller.MainForm.DisableIdle.
 */
using SeltaTro.Controls;
using System;
using System.Windows.Forms;

namespace SolleNia
{
    public partial class ucIdle : UserControl
    {
        public string Caption
        {
            get { return label3D1.Text; }
            set { label3D1.Text = value;}
        }

        public ucIdle()
        {
            InitializeComponent();
        }

        private void tmrRestart_Tick(object sender, EventArgs e)
        {
            // Stopped first, so one hold triggers only once.
            tmrRestart.Enabled = false;
            if (Controller.MainForm != null)
            {
                Controller.MainForm.DisableIdle();
            }
        }

        private void label3D1_MouseDown(object sender, MouseEventArgs e)
        {
            tmrRestart.Enabled = true;
        }

        private void label3D1_MouseUp(object sender, MouseEventArgs e)
        {
            tmrRestart.Enabled = false;
        }
    }
}
