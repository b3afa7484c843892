namespace SolleNia
{
    partial class UnattendedForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer tmrStart;

        private System.Windows.Forms.Timer tmrRestart;

        private System.Windows.Forms.Timer timerGate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmrStart = new System.Windows.Forms.Timer();
            this.tmrRestart = new System.Windows.Forms.Timer();
            this.timerGate = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // tmrStart
            // 
            this.tmrStart.Enabled = true;
            this.tmrStart.Interval = 1000;
            this.tmrStart.Tick += new System.EventHandler(this.tmrStart_Tick);
            // 
            // tmrRestart
            // 
            this.tmrRestart.Interval = 5000;
            this.tmrRestart.Tick += new System.EventHandler(this.tmrRestart_Tick);
            // 
            // timerGate
            // 
            this.timerGate.Interval = 5000;
            this.timerGate.Tick += new System.EventHandler(this.timerGate_Tick);
            // 
            // UnattendedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UnattendedForm";
            this.Text = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.UnattendedForm_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.UnattendedForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UnattendedForm_KeyUp);
            this.Resize += new System.EventHandler(this.UnattendedForm_Resize);
            this.ResumeLayout(false);
        }
    }
}
