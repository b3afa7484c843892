namespace SolleNia.Admin {
    partial class ScaleViewerSettings {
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.label3D8 = new SeltaTro.Controls.Label3D();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.label3D7 = new SeltaTro.Controls.Label3D();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.label3D6 = new SeltaTro.Controls.Label3D();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label3D5 = new SeltaTro.Controls.Label3D();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3D4 = new SeltaTro.Controls.Label3D();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label3D3 = new SeltaTro.Controls.Label3D();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label3D2 = new SeltaTro.Controls.Label3D();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.comboBox6);
            this.panel2.Controls.Add(this.label3D8);
            this.panel2.Controls.Add(this.comboBox5);
            this.panel2.Controls.Add(this.label3D7);
            this.panel2.Controls.Add(this.comboBox4);
            this.panel2.Controls.Add(this.label3D6);
            this.panel2.Controls.Add(this.comboBox3);
            this.panel2.Controls.Add(this.label3D5);
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label3D4);
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.label3D3);
            this.panel2.Controls.Add(this.comboBox2);
            this.panel2.Controls.Add(this.label3D2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(603, 377);
            this.panel2.TabIndex = 0;
            // 
            // comboBox6
            // 
            this.comboBox6.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox6.Items.AddRange(new object[] {
            "B-TEK / Condec",
            "Bilanciai Extended"});
            this.comboBox6.Location = new System.Drawing.Point(301, 53);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(281, 31);
            this.comboBox6.TabIndex = 31;
            // 
            // label3D8
            // 
            this.label3D8.BorderColor = System.Drawing.Color.Black;
            this.label3D8.BorderWidth = 0;
            this.label3D8.ForeColor = System.Drawing.Color.Black;
            this.label3D8.HighlightColor = System.Drawing.Color.White;
            this.label3D8.Location = new System.Drawing.Point(301, 17);
            this.label3D8.Name = "label3D8";
            this.label3D8.Offset = 1;
            this.label3D8.Rotation = 0;
            this.label3D8.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D8.Size = new System.Drawing.Size(150, 30);
            this.label3D8.TabIndex = 30;
            this.label3D8.Text = "String Format";
            this.label3D8.TextPosition = SeltaTro.TextAlignment.CenterLeft;
            this.label3D8.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D8.UseTheme = true;
            // 
            // comboBox5
            // 
            this.comboBox5.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox5.Items.AddRange(new object[] {
            "7",
            "8"});
            this.comboBox5.Location = new System.Drawing.Point(331, 219);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(150, 31);
            this.comboBox5.TabIndex = 29;
            // 
            // label3D7
            // 
            this.label3D7.BorderColor = System.Drawing.Color.Black;
            this.label3D7.BorderWidth = 0;
            this.label3D7.ForeColor = System.Drawing.Color.Black;
            this.label3D7.HighlightColor = System.Drawing.Color.White;
            this.label3D7.Location = new System.Drawing.Point(331, 183);
            this.label3D7.Name = "label3D7";
            this.label3D7.Offset = 1;
            this.label3D7.Rotation = 0;
            this.label3D7.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D7.Size = new System.Drawing.Size(100, 30);
            this.label3D7.TabIndex = 28;
            this.label3D7.Text = "Data Bits";
            this.label3D7.TextPosition = SeltaTro.TextAlignment.CenterLeft;
            this.label3D7.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D7.UseTheme = true;
            // 
            // comboBox4
            // 
            this.comboBox4.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox4.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even"});
            this.comboBox4.Location = new System.Drawing.Point(172, 219);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(150, 31);
            this.comboBox4.TabIndex = 27;
            // 
            // label3D6
            // 
            this.label3D6.BorderColor = System.Drawing.Color.Black;
            this.label3D6.BorderWidth = 0;
            this.label3D6.ForeColor = System.Drawing.Color.Black;
            this.label3D6.HighlightColor = System.Drawing.Color.White;
            this.label3D6.Location = new System.Drawing.Point(172, 183);
            this.label3D6.Name = "label3D6";
            this.label3D6.Offset = 1;
            this.label3D6.Rotation = 0;
            this.label3D6.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D6.Size = new System.Drawing.Size(100, 30);
            this.label3D6.TabIndex = 26;
            this.label3D6.Text = "Parity";
            this.label3D6.TextPosition = SeltaTro.TextAlignment.CenterLeft;
            this.label3D6.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D6.UseTheme = true;
            // 
            // comboBox3
            // 
            this.comboBox3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox3.Items.AddRange(new object[] {
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox3.Location = new System.Drawing.Point(14, 219);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(150, 31);
            this.comboBox3.TabIndex = 25;
            // 
            // label3D5
            // 
            this.label3D5.BorderColor = System.Drawing.Color.Black;
            this.label3D5.BorderWidth = 0;
            this.label3D5.ForeColor = System.Drawing.Color.Black;
            this.label3D5.HighlightColor = System.Drawing.Color.White;
            this.label3D5.Location = new System.Drawing.Point(14, 183);
            this.label3D5.Name = "label3D5";
            this.label3D5.Offset = 1;
            this.label3D5.Rotation = 0;
            this.label3D5.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D5.Size = new System.Drawing.Size(100, 30);
            this.label3D5.TabIndex = 24;
            this.label3D5.Text = "Baud";
            this.label3D5.TextPosition = SeltaTro.TextAlignment.CenterLeft;
            this.label3D5.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D5.UseTheme = true;
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new System.Drawing.Point(301, 142);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(109, 30);
            this.textBox2.TabIndex = 23;
            // 
            // label3D4
            // 
            this.label3D4.BorderColor = System.Drawing.Color.Black;
            this.label3D4.BorderWidth = 0;
            this.label3D4.ForeColor = System.Drawing.Color.Black;
            this.label3D4.HighlightColor = System.Drawing.Color.White;
            this.label3D4.Location = new System.Drawing.Point(301, 106);
            this.label3D4.Name = "label3D4";
            this.label3D4.Offset = 1;
            this.label3D4.Rotation = 0;
            this.label3D4.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D4.Size = new System.Drawing.Size(150, 30);
            this.label3D4.TabIndex = 22;
            this.label3D4.Text = "Port";
            this.label3D4.TextPosition = SeltaTro.TextAlignment.CenterLeft;
            this.label3D4.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D4.UseTheme = true;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(14, 142);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(281, 30);
            this.textBox1.TabIndex = 21;
            // 
            // label3D3
            // 
            this.label3D3.BorderColor = System.Drawing.Color.Black;
            this.label3D3.BorderWidth = 0;
            this.label3D3.ForeColor = System.Drawing.Color.Black;
            this.label3D3.HighlightColor = System.Drawing.Color.White;
            this.label3D3.Location = new System.Drawing.Point(14, 106);
            this.label3D3.Name = "label3D3";
            this.label3D3.Offset = 1;
            this.label3D3.Rotation = 0;
            this.label3D3.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D3.Size = new System.Drawing.Size(150, 30);
            this.label3D3.TabIndex = 20;
            this.label3D3.Text = "Host IP Address";
            this.label3D3.TextPosition = SeltaTro.TextAlignment.CenterLeft;
            this.label3D3.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D3.UseTheme = true;
            // 
            // comboBox2
            // 
            this.comboBox2.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox2.Items.AddRange(new object[] {
            "COM",
            "TCP"});
            this.comboBox2.Location = new System.Drawing.Point(14, 53);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(281, 31);
            this.comboBox2.TabIndex = 19;
            // 
            // label3D2
            // 
            this.label3D2.BorderColor = System.Drawing.Color.Black;
            this.label3D2.BorderWidth = 0;
            this.label3D2.ForeColor = System.Drawing.Color.Black;
            this.label3D2.HighlightColor = System.Drawing.Color.White;
            this.label3D2.Location = new System.Drawing.Point(14, 17);
            this.label3D2.Name = "label3D2";
            this.label3D2.Offset = 1;
            this.label3D2.Rotation = 0;
            this.label3D2.ShadowColor = System.Drawing.Color.DimGray;
            this.label3D2.Size = new System.Drawing.Size(150, 30);
            this.label3D2.TabIndex = 18;
            this.label3D2.Text = "Port Mode";
            this.label3D2.TextPosition = SeltaTro.TextAlignment.CenterLeft;
            this.label3D2.TextStyle = SeltaTro.TextStyle.Shadow;
            this.label3D2.UseTheme = true;
            // 
            // ScaleViewerSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Cyan;
            this.Caption = "Scale";
            this.Controls.Add(this.panel2);
            this.GroupName = "Scales";
            this.Mode = SeltaTro.AdminGroup.Technician;
            this.Name = "ScaleViewerSettings";
            this.Size = new System.Drawing.Size(603, 377);
            this.OnSave += new SeltaTro.Controls.PopupPanel.AdminEventHandler(this.ScaleViewerSettings_OnSave);
            this.OnShown += new SeltaTro.Controls.PopupPanel.AdminEventHandler(this.ScaleViewerSettings_OnShown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboBox2;
        private SeltaTro.Controls.Label3D label3D2;
        private System.Windows.Forms.TextBox textBox2;
        private SeltaTro.Controls.Label3D label3D4;
        private System.Windows.Forms.TextBox textBox1;
        private SeltaTro.Controls.Label3D label3D3;
        private System.Windows.Forms.ComboBox comboBox3;
        private SeltaTro.Controls.Label3D label3D5;
        private System.Windows.Forms.ComboBox comboBox6;
        private SeltaTro.Controls.Label3D label3D8;
        private System.Windows.Forms.ComboBox comboBox5;
        private SeltaTro.Controls.Label3D label3D7;
        private System.Windows.Forms.ComboBox comboBox4;
        private SeltaTro.Controls.Label3D label3D6;
    }
}
