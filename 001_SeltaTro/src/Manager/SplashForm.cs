using System;
using System.Drawing;
using System.Windows.Forms;

namespace Manager
{
    /// <summary>
    /// Shown while the main window builds its controls and opens the configuration; Status tells
    /// which step is running.
    /// </summary>
    public class SplashForm : Form
    {
        private readonly Label lblStatus = new Label();

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 80);
            BackColor = Color.White;
            lblStatus.Dock = DockStyle.Fill;
            lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            lblStatus.Font = new Font(Font.FontFamily, 11F);
            Controls.Add(lblStatus);
            Text = "SolleNia Unattended Manager";
        }

        public string Status
        {
            get { return lblStatus.Text; }
            set
            {
                lblStatus.Text = value;
                // Painted at once: the caller goes on working on this thread.
                lblStatus.Refresh();
            }
        }
    }
}
