namespace SolleNia {
    partial class ucGallery {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.headerControl1 = new SeltaTro.Controls.HeaderControl();
            this.ucMainMenu1 = new SolleNia.ucMainMenu();
            this.SuspendLayout();
            // 
            // headerControl1
            // 
            this.headerControl1.ArrowColor = System.Drawing.Color.Green;
            this.headerControl1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.headerControl1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.headerControl1.BorderColor = System.Drawing.Color.Black;
            this.headerControl1.BorderWidth = 2;
            this.headerControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerControl1.ForeColor = System.Drawing.Color.White;
            this.headerControl1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.headerControl1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.headerControl1.HighlightColor = System.Drawing.Color.White;
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Offset = 1;
            this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
            this.headerControl1.ShowCloseButton = false;
            this.headerControl1.Size = new System.Drawing.Size(640, 67);
            this.headerControl1.TabIndex = 1;
            this.headerControl1.Text = "headerControl1";
            this.headerControl1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.headerControl1.UseTheme = true;
            this.headerControl1.OnIconClicked += new SeltaTro.Controls.HeaderControl.IconClickedEventHandler(this.headerControl1_OnIconClicked);
            // 
            // ucMainMenu1
            // 
            this.ucMainMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucMainMenu1.Name = "ucMainMenu1";
            this.ucMainMenu1.TabIndex = 2;
            this.ucMainMenu1.ItemClicked += new SolleNia.ucMainMenu.MenuItemClickedHandler(this.ucMainMenu1_ItemClicked);
            // 
            // ucGallery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ucMainMenu1);
            this.Controls.Add(this.headerControl1);
            this.Name = "ucGallery";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
        }

        #endregion

        private SeltaTro.Controls.HeaderControl headerControl1;
        private SolleNia.ucMainMenu ucMainMenu1;
    }
}
