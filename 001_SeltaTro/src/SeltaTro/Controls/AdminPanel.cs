/*
 * A popup panel whose background is a top-to-bottom gradient from GradientStart to GradientEnd on
 * Windows CE and a plain BackColor fill on other platforms. Setting either gradient color repaints
 * the panel at once. GroupName, Hidden and Mode are stored values with no logic in this class.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
	/// <summary>
	/// Summary description for AdminPanel.
	/// </summary>
	public class AdminPanel : PopupPanel
	{
		private System.ComponentModel.IContainer components;

		#region Final Local Variables
		private Color _GradientEnd = System.Drawing.Color.Navy;
		private Color _GradientStart = System.Drawing.Color.LightSkyBlue;
		#endregion

		#region Constructor
		public AdminPanel()
		{
			InitializeComponent();
		}
		#endregion

		#region Public Properties
		public Color GradientEnd
		{
			get { return _GradientEnd; }
			set { _GradientEnd = value; this.Refresh(); }
		}
		public Color GradientStart
		{
			get { return _GradientStart; }
			set { _GradientStart = value; this.Refresh(); }
		}
		public string GroupName { get; set; }
		public bool Hidden { get; set; }
		public AdminGroup Mode { get; set; }
		#endregion

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The platform check is the only thing that chooses between the gradient and the solid
			// fill, so the gradient colors have no visible effect off Windows CE.
			if (Environment.OSVersion.Platform == PlatformID.WinCE)
				GraphicsExtension.GradientFill(e.Graphics, this.ClientRectangle, this.GradientStart, this.GradientEnd, GraphicsExtension.FillDirection.TopToBottom);
			else
				e.Graphics.Clear(this.BackColor);
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then always lets the base
		/// panel release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdminPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "AdminControl";
            this.Size = new System.Drawing.Size(495, 377);
            this.ResumeLayout(false);

        }
    }
}
