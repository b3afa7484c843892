namespace SolleNia
{
    partial class ucKeyboard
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
            this.headerControl1 = new SeltaTro.Controls.HeaderControl();
            this.editBox1 = new SeltaTro.Controls.EditBox();
            this.customKeyboard1 = new SeltaTro.Controls.CustomKeyboard();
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
            this.headerControl1.Size = new System.Drawing.Size(547, 62);
            this.headerControl1.TabIndex = 0;
            this.headerControl1.Text = "headerControl1";
            this.headerControl1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.headerControl1.UseTheme = true;
            // 
            // editBox1
            // 
            this.editBox1.BackColor = System.Drawing.Color.White;
            this.editBox1.BorderColor = System.Drawing.Color.Black;
            this.editBox1.BorderWidth = 1;
            this.editBox1.Caption = null;
            this.editBox1.CursorStyle = SeltaTro.CursorStyle.None;
            this.editBox1.DataType = SeltaTro.EditValueType.String;
            this.editBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.editBox1.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.editBox1.Keyboard = SeltaTro.KeypoardType.None;
            this.editBox1.Location = new System.Drawing.Point(0, 62);
            this.editBox1.Name = "editBox1";
            this.editBox1.PasswordChar = '\0';
            this.editBox1.SelectionLength = 0;
            this.editBox1.SelectionStart = 0;
            this.editBox1.Size = new System.Drawing.Size(547, 54);
            this.editBox1.TabIndex = 1;
            this.editBox1.UseTheme = false;
            // 
            // customKeyboard1
            // 
            this.customKeyboard1.BackColor = System.Drawing.Color.White;
            this.customKeyboard1.Columns = 3;
            this.customKeyboard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customKeyboard1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.customKeyboard1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.customKeyboard1.Location = new System.Drawing.Point(0, 116);
            this.customKeyboard1.Name = "customKeyboard1";
            this.customKeyboard1.Radius = 8;
            this.customKeyboard1.Rows = 4;
            this.customKeyboard1.Size = new System.Drawing.Size(547, 258);
            this.customKeyboard1.Spacing = 2;
            this.customKeyboard1.TabIndex = 4;
            this.customKeyboard1.TechPassword = null;
            this.customKeyboard1.Text = "customKeyboard1";
            this.customKeyboard1.UseGradient = false;
            this.customKeyboard1.UserPassword = null;
            this.customKeyboard1.UseTheme = false;
            this.customKeyboard1.OnKeyPreview += new SeltaTro.Controls.CustomKeyboard.KeyPreviewHandler(this.customKeyboard1_OnKeyPreview);
            // 
            // ucKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.customKeyboard1);
            this.Controls.Add(this.editBox1);
            this.Controls.Add(this.headerControl1);
            this.Name = "ucKeyboard";
            this.Size = new System.Drawing.Size(547, 374);
            this.ResumeLayout(false);
        }

        #endregion

        private SeltaTro.Controls.HeaderControl headerControl1;
        private SeltaTro.Controls.EditBox editBox1;
        private SeltaTro.Controls.CustomKeyboard customKeyboard1;
    }
}
