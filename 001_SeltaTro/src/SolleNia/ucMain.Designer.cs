namespace SolleNia {
    partial class ucMain {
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.logoButton1 = new SeltaTro.Controls.LogoButton();
            this.ucMainMenu1 = new ucMainMenu();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.White;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(547, 150);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.logoButton1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 383);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(547, 62);
            // 
            // logoButton1
            // 
            this.logoButton1.BackColor = System.Drawing.Color.Transparent;
            this.logoButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.logoButton1.IsPressed = false;
            this.logoButton1.Location = new System.Drawing.Point(347, 0);
            this.logoButton1.Name = "logoButton1";
            this.logoButton1.Size = new System.Drawing.Size(200, 62);
            this.logoButton1.TabIndex = 0;
            this.logoButton1.TechPassword = null;
            this.logoButton1.Text = "logoButton1";
            this.logoButton1.TimerDuration = 3;
            this.logoButton1.UserPassword = null;
            this.logoButton1.UseTheme = true;
            this.logoButton1.OnPassword += new SeltaTro.Controls.LogoButton.PasswordEventHandler(this.logoButton1_OnPassword);
            this.logoButton1.BeforePassword += new SeltaTro.Controls.LogoButton.LogoEventHandler(this.logoButton1_BeforePassword);
            this.logoButton1.AfterPassword += new SeltaTro.Controls.LogoButton.LogoEventHandler(this.logoButton1_AfterPassword);
            // 
            // ucMainMenu1
            // 
            this.ucMainMenu1.BackColor = System.Drawing.Color.White;
            this.ucMainMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucMainMenu1.Location = new System.Drawing.Point(0, 150);
            this.ucMainMenu1.Name = "ucMainMenu1";
            this.ucMainMenu1.Size = new System.Drawing.Size(547, 233);
            this.ucMainMenu1.TabIndex = 4;
            this.ucMainMenu1.ItemClicked += new ucMainMenu.MenuItemClickedHandler(this.ucMainMenu1_ItemClicked);
            // 
            // ucMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ucMainMenu1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlTop);
            this.Name = "ucMain";
            this.Size = new System.Drawing.Size(547, 445);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel panel1;
        private SeltaTro.Controls.LogoButton logoButton1;
        private ucMainMenu ucMainMenu1;
    }
}
