namespace SolleNia {
    partial class ucMessageBox {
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
            this.headerControl1 = new SeltaTro.Controls.HeaderControl();
            this.buttonBar1 = new SeltaTro.Controls.ButtonBar();
            this.label3D1 = new SeltaTro.Controls.Label3D();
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
            this.headerControl1.Location = new System.Drawing.Point(0, 0);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Offset = 1;
            this.headerControl1.Orientation = SeltaTro.Controls.HeaderControl.ButtonBarOrientation.Horizontal;
            this.headerControl1.SelectedItemIndex = 0;
            this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
            this.headerControl1.ShowCloseButton = false;
            this.headerControl1.Size = new System.Drawing.Size(677, 62);
            this.headerControl1.TabIndex = 1;
            this.headerControl1.Text = "headerControl1";
            this.headerControl1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.headerControl1.UseTheme = true;
            this.headerControl1.OnIconClicked += new SeltaTro.Controls.HeaderControl.IconClickedEventHandler(this.headerControl1_OnIconClicked);
            // 
            // buttonBar1
            // 
            this.buttonBar1.ArrowColor = System.Drawing.Color.Green;
            this.buttonBar1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.buttonBar1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.buttonBar1.BorderColor = System.Drawing.Color.Black;
            this.buttonBar1.BorderWidth = 2;
            this.buttonBar1.ButtonColorPressed = System.Drawing.Color.Empty;
            this.buttonBar1.ButtonsPerPage = 3;
            this.buttonBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonBar1.ForeColor = System.Drawing.Color.White;
            this.buttonBar1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.buttonBar1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.buttonBar1.HighlightColor = System.Drawing.Color.White;
            this.buttonBar1.Images = null;
            this.buttonBar1.Location = new System.Drawing.Point(0, 336);
            this.buttonBar1.Name = "buttonBar1";
            this.buttonBar1.Offset = 1;
            this.buttonBar1.Orientation = SeltaTro.Controls.ButtonBar.ButtonBarOrientation.Horizontal;
            this.buttonBar1.ShadowColor = System.Drawing.Color.DimGray;
            this.buttonBar1.Size = new System.Drawing.Size(677, 96);
            this.buttonBar1.TabIndex = 2;
            this.buttonBar1.Text = "buttonBar1";
            this.buttonBar1.TextColorPressed = System.Drawing.Color.Black;
            this.buttonBar1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.buttonBar1.UseTheme = true;
            this.buttonBar1.ButtonClick += new SeltaTro.Controls.ButtonBar.ButtonClickEventHandler(this.buttonBar1_ButtonClick);
            // 
            // label3D1
            // 
            this.label3D1.BackColor = System.Drawing.Color.DodgerBlue;
            this.label3D1.BorderColor = System.Drawing.Color.Black;
            this.label3D1.BorderWidth = 2;
            this.label3D1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3D1.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.label3D1.ForeColor = System.Drawing.Color.White;
            this.label3D1.HighlightColor = System.Drawing.Color.White;
            this.label3D1.Location = new System.Drawing.Point(0, 62);
            this.label3D1.Name = "label3D1";
            this.label3D1.Offset = 2;
            this.label3D1.Rotation = 0;
            this.label3D1.ShadowColor = System.Drawing.Color.Black;
            this.label3D1.Size = new System.Drawing.Size(677, 274);
            this.label3D1.TabIndex = 3;
            this.label3D1.Text = "label3D1";
            this.label3D1.TextPosition = SeltaTro.TextAlignment.TopLeft;
            this.label3D1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D1.UseTheme = false;
            // 
            // ucMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label3D1);
            this.Controls.Add(this.buttonBar1);
            this.Controls.Add(this.headerControl1);
            this.Name = "ucMessageBox";
            this.Size = new System.Drawing.Size(677, 432);
            this.ResumeLayout(false);

        }

        #endregion

        private SeltaTro.Controls.HeaderControl headerControl1;
        private SeltaTro.Controls.ButtonBar buttonBar1;
        private SeltaTro.Controls.Label3D label3D1;
    }
}
