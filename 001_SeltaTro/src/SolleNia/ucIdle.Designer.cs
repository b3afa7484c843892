namespace SolleNia
{
    partial class ucIdle
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label3D1 = new SeltaTro.Controls.Label3D();
            this.tmrRestart = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // label3D1
            // 
            this.label3D1.BackColor = System.Drawing.Color.Transparent;
            this.label3D1.BorderColor = System.Drawing.Color.Black;
            this.label3D1.BorderWidth = 0;
            this.label3D1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3D1.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.label3D1.ForeColor = System.Drawing.Color.Black;
            this.label3D1.HighlightColor = System.Drawing.Color.White;
            this.label3D1.Location = new System.Drawing.Point(0, 0);
            this.label3D1.Name = "label3D1";
            this.label3D1.Offset = 1;
            this.label3D1.Rotation = 0;
            this.label3D1.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D1.Size = new System.Drawing.Size(483, 269);
            this.label3D1.TabIndex = 0;
            this.label3D1.Text = "SYSTEM OFFLINE";
            this.label3D1.TextPosition = SeltaTro.TextAlignment.Center;
            this.label3D1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D1.UseTheme = true;
            this.label3D1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3D1_MouseDown);
            this.label3D1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.label3D1_MouseUp);
            // 
            // tmrRestart
            // 
            this.tmrRestart.Interval = 5000;
            this.tmrRestart.Tick += new System.EventHandler(this.tmrRestart_Tick);
            // 
            // ucIdle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label3D1);
            this.Name = "ucIdle";
            this.Size = new System.Drawing.Size(483, 269);
            this.ResumeLayout(false);
        }

        #endregion

        private SeltaTro.Controls.Label3D label3D1;
        private System.Windows.Forms.Timer tmrRestart;
    }
}
