/*
 * Polls three scales named "A", "B" and "C" on a timer and shows each weight in its own label,
 * with their sum as a gross total. A button lets the operator complete the main form's current
 * step. On each tick, the shared Gross field is reset and then built up by three GetWeight calls,
 * so the total is complete only after all three calls. Start and Stop toggle the timer, which the
 * designer code already enables at construction.
 */
using System;

namespace SolleNia
{
	/// <summary>
	/// Summary description for ucScales.
	/// </summary>
	public class ucScales : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Running sum of the scale weights for the current tick; GetWeight adds to it and the tick
		/// handler resets it.
		/// </summary>
		private double Gross;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel6;
		private SeltaTro.Controls.Label3D label3D4;
		private System.Windows.Forms.Panel panel5;
		private SeltaTro.Controls.Label3D label3D3;
		private System.Windows.Forms.Panel panel4;
		private SeltaTro.Controls.Label3D label3D2;
		private SeltaTro.Controls.Label3D label3D1;
		private System.Windows.Forms.Timer timer1;
		private SeltaTro.Controls.Label3D label3D8;
		private SeltaTro.Controls.Label3D label3D7;
		private SeltaTro.Controls.Label3D label3D6;
		private SeltaTro.Controls.Label3D label3D5;
		private System.Windows.Forms.Timer timer2;
		#region Properties
		public string Caption 
		{
			set { btnStart.Text = value; }
			get { return btnStart.Text; }
		}
		#endregion
		#region Construction / Destruction
		public ucScales()
		{
			InitializeComponent();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Enables polling; any exception is only written to trace output.
		/// </summary>
		public void Start()
		{
			try
			{
				timer1.Enabled = true;
			}
			catch(Exception Ex)
			{
				System.Diagnostics.Trace.WriteLine( Ex.ToString() );
			}
		}	
		public void Stop()
		{
			try
			{
				timer1.Enabled = false;
			}
			catch(Exception Ex)
			{
				System.Diagnostics.Trace.WriteLine( Ex.ToString() );
			}
		}	
		
		
		#endregion
		#region Event Handlers
		private void panel2_Resize(object sender, System.EventArgs e)
		{
		}		

		private void START_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(Controller.MainForm != null)
				{
					// Passes an empty string to the main form's step completion; nothing happens
					// when MainForm is null.
					Controller.MainForm.CompleteStep(string.Empty);
				}
			}
			catch(Exception Ex)
			{
				System.Diagnostics.Trace.WriteLine( Ex.ToString() );
			}
		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			try
			{
				// Must run before the GetWeight calls, or the total would keep growing each tick;
				// e.g. A=100 and B=250 with C unknown gives "350 lb".
				Gross = 0;
				label3D5.Text = GetWeight("A");
				label3D6.Text = GetWeight("B");
				label3D7.Text = GetWeight("C");
					
				if(Gross == 0)
				{
					// A zero total shows the same "00 lb" text the labels start with.
					label3D8.Text = "00 lb";
				}
				else 
				{
					label3D8.Text = string.Format("{0} {1}", Gross, "lb");
				}
			}
			catch(Exception Ex)
			{
				System.Diagnostics.Trace.WriteLine( Ex.ToString() );
			}
		}
		/// <summary>
		/// Returns a label's text and, as a side effect, adds the scale's weight to Gross. If the
		/// manager is absent or the name is invalid, it returns "00 lb" and adds nothing; if the
		/// scale lookup returns null, it returns "Missing '&lt;name&gt;'".
		/// </summary>
		private string GetWeight(string ScaleName)
		{
			if(ScaleServerService.ScaleManager.Instance != null && ScaleServerService.ScaleManager.Instance.IsValidScale(ScaleName))
			{
				ScaleServerService.Scale theScale = ScaleServerService.ScaleManager.Instance.GetScale(ScaleName);
						

				if(theScale != null)
				{
					Gross += theScale.Weight;

					if(theScale.Weight == 0d)
					{
						return string.Format("00 {0}", theScale.Units);
					}
					else 
					{
						return string.Format("{0} {1}", theScale.Weight, theScale.Units);
					}
				}
				else
				{
					return string.Format("Missing '{0}'", ScaleName);
				}
			}
			else 
			{
				return "00 lb";
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns both timers, so disposing it releases them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnStart = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label3D4 = new SeltaTro.Controls.Label3D();
			this.panel5 = new System.Windows.Forms.Panel();
			this.label3D3 = new SeltaTro.Controls.Label3D();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label3D2 = new SeltaTro.Controls.Label3D();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label3D1 = new SeltaTro.Controls.Label3D();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.label3D5 = new SeltaTro.Controls.Label3D();
			this.label3D6 = new SeltaTro.Controls.Label3D();
			this.label3D7 = new SeltaTro.Controls.Label3D();
			this.label3D8 = new SeltaTro.Controls.Label3D();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnStart);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 491);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(979, 52);
			this.panel1.TabIndex = 1;
			// 
			// btnStart
			// 
			this.btnStart.BackColor = System.Drawing.Color.PaleGreen;
			this.btnStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnStart.Font = new System.Drawing.Font("Tahoma", 28F, System.Drawing.FontStyle.Bold);
			this.btnStart.Location = new System.Drawing.Point(0, 0);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(979, 52);
			this.btnStart.TabIndex = 0;
			this.btnStart.Text = "START";
			this.btnStart.UseVisualStyleBackColor = false;
			this.btnStart.Click += new System.EventHandler(this.START_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel6);
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(979, 491);
			this.panel2.TabIndex = 0;
			this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.label3D8);
			this.panel6.Controls.Add(this.label3D4);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Location = new System.Drawing.Point(0, 342);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(979, 149);
			this.panel6.TabIndex = 0;
			// 
			// label3D4
			// 
			this.label3D4.BorderColor = System.Drawing.Color.Black;
			this.label3D4.BorderWidth = 0;
			this.label3D4.Dock = System.Windows.Forms.DockStyle.Left;
			this.label3D4.ForeColor = System.Drawing.Color.Black;
			this.label3D4.HighlightColor = System.Drawing.Color.White;
			this.label3D4.Location = new System.Drawing.Point(0, 0);
			this.label3D4.Name = "label3D4";
			this.label3D4.Offset = 1;
			this.label3D4.Rotation = 0;
			this.label3D4.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D4.Size = new System.Drawing.Size(75, 149);
			this.label3D4.TabIndex = 2;
			this.label3D4.Text = "GROSS WEIGHT";
			this.label3D4.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D4.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D4.UseTheme = true;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.label3D7);
			this.panel5.Controls.Add(this.label3D3);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 226);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(979, 116);
			this.panel5.TabIndex = 1;
			// 
			// label3D3
			// 
			this.label3D3.BorderColor = System.Drawing.Color.Black;
			this.label3D3.BorderWidth = 0;
			this.label3D3.Dock = System.Windows.Forms.DockStyle.Left;
			this.label3D3.ForeColor = System.Drawing.Color.Black;
			this.label3D3.HighlightColor = System.Drawing.Color.White;
			this.label3D3.Location = new System.Drawing.Point(0, 0);
			this.label3D3.Name = "label3D3";
			this.label3D3.Offset = 1;
			this.label3D3.Rotation = 0;
			this.label3D3.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D3.Size = new System.Drawing.Size(75, 116);
			this.label3D3.TabIndex = 2;
			this.label3D3.Text = "TRAILER AXLE";
			this.label3D3.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D3.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D3.UseTheme = true;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label3D6);
			this.panel4.Controls.Add(this.label3D2);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 107);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(979, 119);
			this.panel4.TabIndex = 2;
			// 
			// label3D2
			// 
			this.label3D2.BorderColor = System.Drawing.Color.Black;
			this.label3D2.BorderWidth = 0;
			this.label3D2.Dock = System.Windows.Forms.DockStyle.Left;
			this.label3D2.ForeColor = System.Drawing.Color.Black;
			this.label3D2.HighlightColor = System.Drawing.Color.White;
			this.label3D2.Location = new System.Drawing.Point(0, 0);
			this.label3D2.Name = "label3D2";
			this.label3D2.Offset = 1;
			this.label3D2.Rotation = 0;
			this.label3D2.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D2.Size = new System.Drawing.Size(75, 119);
			this.label3D2.TabIndex = 2;
			this.label3D2.Text = "DRIVE AXLE";
			this.label3D2.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D2.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D2.UseTheme = true;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label3D5);
			this.panel3.Controls.Add(this.label3D1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(979, 107);
			this.panel3.TabIndex = 3;
			// 
			// label3D1
			// 
			this.label3D1.BorderColor = System.Drawing.Color.Black;
			this.label3D1.BorderWidth = 0;
			this.label3D1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label3D1.ForeColor = System.Drawing.Color.Black;
			this.label3D1.HighlightColor = System.Drawing.Color.White;
			this.label3D1.Location = new System.Drawing.Point(0, 0);
			this.label3D1.Name = "label3D1";
			this.label3D1.Offset = 1;
			this.label3D1.Rotation = 0;
			this.label3D1.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D1.Size = new System.Drawing.Size(75, 107);
			this.label3D1.TabIndex = 2;
			this.label3D1.Text = "STEER AXLE";
			this.label3D1.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D1.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D1.UseTheme = true;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label3D5
			// 
			this.label3D5.BorderColor = System.Drawing.Color.Black;
			this.label3D5.BorderWidth = 0;
			this.label3D5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3D5.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label3D5.ForeColor = System.Drawing.Color.Black;
			this.label3D5.HighlightColor = System.Drawing.Color.White;
			this.label3D5.Location = new System.Drawing.Point(75, 0);
			this.label3D5.Name = "label3D5";
			this.label3D5.Offset = 1;
			this.label3D5.Rotation = 0;
			this.label3D5.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D5.Size = new System.Drawing.Size(904, 107);
			this.label3D5.TabIndex = 3;
			this.label3D5.Text = "00 lb";
			this.label3D5.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D5.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D5.UseTheme = true;
			// 
			// label3D6
			// 
			this.label3D6.BorderColor = System.Drawing.Color.Black;
			this.label3D6.BorderWidth = 0;
			this.label3D6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3D6.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label3D6.ForeColor = System.Drawing.Color.Black;
			this.label3D6.HighlightColor = System.Drawing.Color.White;
			this.label3D6.Location = new System.Drawing.Point(75, 0);
			this.label3D6.Name = "label3D6";
			this.label3D6.Offset = 1;
			this.label3D6.Rotation = 0;
			this.label3D6.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D6.Size = new System.Drawing.Size(904, 119);
			this.label3D6.TabIndex = 4;
			this.label3D6.Text = "00 lb";
			this.label3D6.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D6.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D6.UseTheme = true;
			// 
			// label3D7
			// 
			this.label3D7.BorderColor = System.Drawing.Color.Black;
			this.label3D7.BorderWidth = 0;
			this.label3D7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3D7.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label3D7.ForeColor = System.Drawing.Color.Black;
			this.label3D7.HighlightColor = System.Drawing.Color.White;
			this.label3D7.Location = new System.Drawing.Point(75, 0);
			this.label3D7.Name = "label3D7";
			this.label3D7.Offset = 1;
			this.label3D7.Rotation = 0;
			this.label3D7.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D7.Size = new System.Drawing.Size(904, 116);
			this.label3D7.TabIndex = 4;
			this.label3D7.Text = "00 lb";
			this.label3D7.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D7.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D7.UseTheme = true;
			// 
			// label3D8
			// 
			this.label3D8.BorderColor = System.Drawing.Color.Black;
			this.label3D8.BorderWidth = 0;
			this.label3D8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3D8.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label3D8.ForeColor = System.Drawing.Color.Black;
			this.label3D8.HighlightColor = System.Drawing.Color.White;
			this.label3D8.Location = new System.Drawing.Point(75, 0);
			this.label3D8.Name = "label3D8";
			this.label3D8.Offset = 1;
			this.label3D8.Rotation = 0;
			this.label3D8.ShadowColor = System.Drawing.Color.DimGray;
			this.label3D8.Size = new System.Drawing.Size(904, 149);
			this.label3D8.TabIndex = 4;
			this.label3D8.Text = "00 lb";
			this.label3D8.TextPosition = SeltaTro.TextAlignment.Center;
			this.label3D8.TextStyle = SeltaTro.TextStyle.Shadow;
			this.label3D8.UseTheme = true;
			// 
			// ucScales
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "ucScales";
			this.Size = new System.Drawing.Size(979, 543);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
