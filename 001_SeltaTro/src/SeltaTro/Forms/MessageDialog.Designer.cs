namespace SeltaTro.Forms
{
    partial class MessageDialog
    {

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer();
            this.gradientPanel1 = new SeltaTro.Controls.GradientPanel();
            this.label3D1 = new SeltaTro.Controls.Label3D();
            this.buttonBar1 = new SeltaTro.Controls.ButtonBar();
            this.headerControl1 = new SeltaTro.Controls.HeaderControl();
            this.timer2 = new System.Windows.Forms.Timer();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.BorderWidth = 1;
            this.gradientPanel1.Controls.Add(this.label3D1);
            this.gradientPanel1.Controls.Add(this.buttonBar1);
            this.gradientPanel1.Controls.Add(this.headerControl1);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.GradientEnd = System.Drawing.Color.DarkBlue;
            this.gradientPanel1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.ShadowColor = System.Drawing.Color.Empty;
            this.gradientPanel1.ShadowDepth = 0;
            this.gradientPanel1.Size = new System.Drawing.Size(390, 190);
            this.gradientPanel1.TabIndex = 0;
            // 
            // label3D1
            // 
            this.label3D1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3D1.BorderColor = System.Drawing.Color.Transparent;
            this.label3D1.BorderWidth = 0;
            this.label3D1.ForeColor = System.Drawing.Color.White;
            this.label3D1.HighlightColor = System.Drawing.Color.White;
            this.label3D1.Location = new System.Drawing.Point(3, 48);
            this.label3D1.Name = "label3D1";
            this.label3D1.Offset = 2;
            this.label3D1.Rotation = 0;
            this.label3D1.ShadowColor = System.Drawing.Color.DarkGray;
            this.label3D1.Size = new System.Drawing.Size(384, 75);
            this.label3D1.TabIndex = 5;
            this.label3D1.Text = "label3D1";
            this.label3D1.TextPosition = SeltaTro.TextAlignment.TopLeft;
            this.label3D1.TextStyle = SeltaTro.TextStyle.Flat;
            this.label3D1.UseTheme = false;
            this.label3D1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MessageDialog_KeyUp);
            this.label3D1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MessageDialog_KeyPress);
            // 
            // buttonBar1
            // 
            this.buttonBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBar1.ArrowColor = System.Drawing.Color.Green;
            this.buttonBar1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.buttonBar1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.buttonBar1.BorderColor = System.Drawing.Color.Black;
            this.buttonBar1.BorderWidth = 0;
            this.buttonBar1.ButtonColorPressed = System.Drawing.Color.White;
            this.buttonBar1.ButtonsPerPage = 3;
            this.buttonBar1.ForeColor = System.Drawing.Color.White;
            this.buttonBar1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.buttonBar1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.buttonBar1.HighlightColor = System.Drawing.Color.White;
            this.buttonBar1.Images = null;
            this.buttonBar1.Location = new System.Drawing.Point(3, 123);
            this.buttonBar1.Name = "buttonBar1";
            this.buttonBar1.Offset = 2;
            this.buttonBar1.Orientation = SeltaTro.Controls.ButtonBar.ButtonBarOrientation.Horizontal;
            this.buttonBar1.ShadowColor = System.Drawing.Color.DimGray;
            this.buttonBar1.Size = new System.Drawing.Size(384, 64);
            this.buttonBar1.TabIndex = 4;
            this.buttonBar1.Text = "buttonBar1";
            this.buttonBar1.TextColorPressed = System.Drawing.Color.Black;
            this.buttonBar1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.buttonBar1.UseTheme = false;
            this.buttonBar1.ButtonClick += new SeltaTro.Controls.ButtonBar.ButtonClickEventHandler(this.buttonBar1_ButtonClick);
            this.buttonBar1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MessageDialog_KeyUp);
            this.buttonBar1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MessageDialog_KeyPress);
            // 
            // headerControl1
            // 
            this.headerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerControl1.ArrowColor = System.Drawing.Color.Green;
            this.headerControl1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
            this.headerControl1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
            this.headerControl1.BorderColor = System.Drawing.Color.Black;
            this.headerControl1.BorderWidth = 0;
            this.headerControl1.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.headerControl1.ForeColor = System.Drawing.Color.White;
            this.headerControl1.GradientEnd = System.Drawing.Color.DodgerBlue;
            this.headerControl1.GradientStart = System.Drawing.Color.RoyalBlue;
            this.headerControl1.HighlightColor = System.Drawing.Color.White;
            this.headerControl1.Icon = null;
            this.headerControl1.Location = new System.Drawing.Point(3, 4);
            this.headerControl1.Name = "headerControl1";
            this.headerControl1.Offset = 2;
            this.headerControl1.Orientation = SeltaTro.Controls.HeaderControl.ButtonBarOrientation.Horizontal;
            this.headerControl1.SelectedItemIndex = 0;
            this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
            this.headerControl1.ShowCloseButton = false;
            this.headerControl1.Size = new System.Drawing.Size(384, 44);
            this.headerControl1.TabIndex = 3;
            this.headerControl1.Text = "Caption";
            this.headerControl1.TextStyle = SeltaTro.TextStyle.Shadow;
            this.headerControl1.UseTheme = false;
            this.headerControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MessageDialog_KeyUp);
            this.headerControl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MessageDialog_KeyPress);
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // MessageDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(390, 190);
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageDialog";
            this.TopMost = true;
            this.OnShown += new SeltaTro.Forms.BaseDialog.OnShownEventHandler(this.MessageDialog_OnShown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MessageDialog_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MessageDialog_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MessageDialog_KeyUp);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
