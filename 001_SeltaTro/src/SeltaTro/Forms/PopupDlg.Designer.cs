namespace SeltaTro.Forms
{
	partial class PopupDlg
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupDlg));
			this.buttonBar1 = new Controls.ButtonBar();
			this.headerControl1 = new Controls.HeaderControl();
			this.panelClient = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// buttonBar1
			// 
			this.buttonBar1.ArrowColor = System.Drawing.Color.Green;
			this.buttonBar1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
			this.buttonBar1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
			this.buttonBar1.BorderColor = System.Drawing.Color.Black;
			this.buttonBar1.BorderWidth = 2;
			this.buttonBar1.ButtonColorPressed = System.Drawing.Color.Empty;
			this.buttonBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonBar1.ForeColor = System.Drawing.Color.White;
			this.buttonBar1.GradientEnd = System.Drawing.Color.DodgerBlue;
			this.buttonBar1.GradientStart = System.Drawing.Color.RoyalBlue;
			this.buttonBar1.HighlightColor = System.Drawing.Color.White;
			this.buttonBar1.Images = null;
			this.buttonBar1.Location = new System.Drawing.Point(0, 415);
			this.buttonBar1.Name = "buttonBar1";
			this.buttonBar1.Offset = 1;
			this.buttonBar1.Orientation = SeltaTro.Controls.ButtonBar.ButtonBarOrientation.Horizontal;
			this.buttonBar1.ShadowColor = System.Drawing.Color.DimGray;
			this.buttonBar1.Size = new System.Drawing.Size(640, 65);
			this.buttonBar1.TabIndex = 6;
			this.buttonBar1.Text = "buttonBar1";
			this.buttonBar1.TextColorPressed = System.Drawing.Color.Black;
			this.buttonBar1.TextStyle = SeltaTro.TextStyle.Shadow;
			this.buttonBar1.UseTheme = true;
			this.buttonBar1.ButtonsPerPage = 2;
			this.buttonBar1.ButtonClick += new SeltaTro.Controls.ButtonBar.ButtonClickEventHandler( this.buttonBar1_ButtonClick );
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
			this.headerControl1.Icon = ((System.Drawing.Image)(resources.GetObject("headerControl1.Icon")));
			this.headerControl1.Location = new System.Drawing.Point(0, 0);
			this.headerControl1.Name = "headerControl1";
			this.headerControl1.Offset = 1;
			this.headerControl1.Orientation = SeltaTro.Controls.HeaderControl.ButtonBarOrientation.Horizontal;
			this.headerControl1.SelectedItemIndex = 0;
			this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
			this.headerControl1.ShowCloseButton = false;
			this.headerControl1.Size = new System.Drawing.Size(640, 48);
			this.headerControl1.TabIndex = 4;
			this.headerControl1.Text = "headerControl1";
			this.headerControl1.TextStyle = SeltaTro.TextStyle.Shadow;
			this.headerControl1.UseTheme = true;
			this.headerControl1.OnIconClicked += new SeltaTro.Controls.HeaderControl.IconClickedEventHandler( this.headerControl1_OnIconClicked );
			// 
			// panelClient
			// 
			this.panelClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelClient.Location = new System.Drawing.Point(0, 48);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(640, 367);
			// 
			// PopupDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.DodgerBlue;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.ControlBox = false;
			this.Controls.Add(this.panelClient);
			this.Controls.Add(this.buttonBar1);
			this.Controls.Add(this.headerControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PopupDlg";
			this.Text = "PopupDlg";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}

		#endregion

		private Controls.PopupPanel editor;
		private Controls.ButtonBar buttonBar1;
		private Controls.HeaderControl headerControl1;
		private System.Windows.Forms.Panel panelClient;
	}
}
