namespace Presenter
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pnlEmulator = new System.Windows.Forms.Panel();
            this.updateController1 = new Kjs.AppLife.Update.Controller.UpdateController(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // pnlEmulator
            // 
            this.pnlEmulator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmulator.Location = new System.Drawing.Point(0, 0);
            this.pnlEmulator.Name = "pnlEmulator";
            this.pnlEmulator.Size = new System.Drawing.Size(808, 378);
            this.pnlEmulator.TabIndex = 0;
            // 
            // updateController1
            // 
            this.updateController1.BypassProxyOnLocal = true;
            this.updateController1.ClientAccessKey = null;
            this.updateController1.DisableAppLifeServerChecks = false;
            this.updateController1.UseHostAssemblyVersion = true;
            this.updateController1.DownloadUpdateCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.updateController1_DownloadUpdateCompleted);
            this.updateController1.UpdateStarting += new Kjs.AppLife.Update.Controller.UpdateStartingEventHandler(this.updateController1_UpdateStarting);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(808, 378);
            this.Controls.Add(this.pnlEmulator);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "SolleNia Unattended";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlEmulator;
        private Kjs.AppLife.Update.Controller.UpdateController updateController1;
        private System.Windows.Forms.Timer timer1;
        #endregion
    }
}
