namespace SolleNia {
    partial class ucCreditCard {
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
            this.CardBox = new System.Windows.Forms.TextBox();
            this.ButtonBar = new SeltaTro.Controls.ButtonBar();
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
            this.headerControl1.Icon = null;
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Offset = 1;
            this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
            this.headerControl1.ShowCloseButton = false;
            this.headerControl1.Size = new System.Drawing.Size(640, 67);
            this.headerControl1.TabIndex = 1;
            this.headerControl1.Text = "INSERT CREDIT CARD.";
            this.headerControl1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.headerControl1.UseTheme = true;
            // 
            // CardBox
            // 
            this.CardBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.CardBox.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.CardBox.Name = "CardBox";
            this.CardBox.PasswordChar = '*';
            this.CardBox.TabIndex = 0;
            this.CardBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardBox_KeyDown);
            // 
            // ButtonBar
            // 
            this.ButtonBar.ArrowColor = System.Drawing.Color.Green;
            this.ButtonBar.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.ButtonBar.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.ButtonBar.BorderColor = System.Drawing.Color.Black;
            this.ButtonBar.BorderWidth = 2;
            this.ButtonBar.ButtonColorPressed = System.Drawing.Color.Empty;
            this.ButtonBar.ButtonsPerPage = 1;
            this.ButtonBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonBar.ForeColor = System.Drawing.Color.White;
            this.ButtonBar.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.ButtonBar.GradientStart = System.Drawing.Color.RoyalBlue;
            this.ButtonBar.HighlightColor = System.Drawing.Color.White;
            this.ButtonBar.Name = "ButtonBar";
            this.ButtonBar.Offset = 1;
            this.ButtonBar.ShadowColor = System.Drawing.Color.DimGray;
            this.ButtonBar.Size = new System.Drawing.Size(640, 89);
            this.ButtonBar.TabIndex = 2;
            this.ButtonBar.TextColorPressed = System.Drawing.Color.Black;
            this.ButtonBar.TextStyle = SeltaTro.TextStyle.Shadow;
            this.ButtonBar.UseTheme = false;
            this.ButtonBar.ButtonClick += new SeltaTro.Controls.ButtonBar.ButtonClickEventHandler(this.ButtonBar_ButtonClick);
            // 
            // ucCreditCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.CardBox);
            this.Controls.Add(this.ButtonBar);
            this.Controls.Add(this.headerControl1);
            this.Name = "ucCreditCard";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
        }

        #endregion

        private SeltaTro.Controls.HeaderControl headerControl1;
        private System.Windows.Forms.TextBox CardBox;
        private SeltaTro.Controls.ButtonBar ButtonBar;
    }
}
