namespace SolleNia {
    partial class ucSimulator {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label3D1 = new SeltaTro.Controls.Label3D();
            this.WatchDogTimer = new System.Windows.Forms.Timer(this.components);
            this.WeightTimer = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label3D1
            // 
            this.label3D1.BorderColor = System.Drawing.Color.Black;
            this.label3D1.BorderWidth = 0;
            this.label3D1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3D1.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold);
            this.label3D1.ForeColor = System.Drawing.Color.Black;
            this.label3D1.HighlightColor = System.Drawing.Color.White;
            this.label3D1.Location = new System.Drawing.Point(0, 0);
            this.label3D1.Margin = new System.Windows.Forms.Padding(2);
            this.label3D1.Name = "label3D1";
            this.label3D1.Offset = 1;
            this.label3D1.Rotation = 0;
            this.label3D1.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D1.Size = new System.Drawing.Size(289, 90);
            this.label3D1.TabIndex = 0;
            this.label3D1.Text = "00 lb";
            this.label3D1.TextPosition = SeltaTro.TextAlignment.Center;
            this.label3D1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D1.UseTheme = true;
            // 
            // WatchDogTimer
            // 
            this.WatchDogTimer.Interval = 250;
            this.WatchDogTimer.Tick += new System.EventHandler(this.WatchDog_Tick);
            // 
            // WeightTimer
            // 
            this.WeightTimer.Interval = 250;
            this.WeightTimer.Tick += new System.EventHandler(this.WeightTimer_Tick);
            // 
            // ucSimulator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label3D1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ucSimulator";
            this.Size = new System.Drawing.Size(289, 90);
            this.ResumeLayout(false);

        }

        #endregion

        private SeltaTro.Controls.Label3D label3D1;
        private System.Windows.Forms.Timer WatchDogTimer;
        private System.Windows.Forms.Timer WeightTimer;
        private System.Windows.Forms.Timer timer1;
    }
}
