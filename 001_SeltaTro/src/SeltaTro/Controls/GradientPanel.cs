/*
 * Panel that paints a top-to-bottom gradient background with an outline. When undocked, it
 * reserves ShadowDepth pixels along the right and bottom edges, fills an offset shadow rectangle
 * there, then draws the gradient and a one-pixel outline over the remaining area. When docked, it
 * fills the whole client area and adds a 3D border of BorderWidth. OnPaintBackground and OnPaint
 * compute the same inset rectangle, so the outline lines up with the gradient. Each property
 * setter calls Refresh, so a change repaints at once.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
	/// <summary>
	/// Summary description for GradientPanel.
	/// </summary>
	public class GradientPanel : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Color _GradientEnd = Color.DarkBlue;
		private Color _GradientStart = Color.RoyalBlue;
		/// <summary>
		/// The border and shadow fields start as the default Color and zero until set; with
		/// ShadowDepth zero, no shadow strip shows.
		/// </summary>
		private Color _BorderColor;
		private int _BorderWidth;
		private Color _ShadowColor;
		private int _ShadowDepth;


		public GradientPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			// Only undocked panels get the drop shadow; docked ones use the full client area and
			// ignore ShadowDepth.
			if (this.Dock == DockStyle.None)
			{
				base.OnPaintBackground(e);
				// With a 200x100 client area and ShadowDepth 5, rCopy is 195x95 at (0,0) and
				// rShadow is 195x95 at (5,5), leaving a 5-pixel shadow strip at the right and
				// bottom.
				Rectangle rCopy = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y,
												this.ClientRectangle.Width - this.ShadowDepth,
                                                this.ClientRectangle.Height - this.ShadowDepth);

				Rectangle rShadow = new Rectangle(this.ClientRectangle.X+ShadowDepth, this.ClientRectangle.Y+ShadowDepth,
                                                  this.ClientRectangle.Width - this.ShadowDepth,
                                                  this.ClientRectangle.Height - this.ShadowDepth);

                // The shadow is filled before the gradient so the gradient covers the overlapping
                // part.
                using (Brush shadow = new SolidBrush(this.ShadowColor))
                {
                    e.Graphics.FillRectangle(shadow, rShadow);
                }

                GraphicsExtension.GradientFill(e.Graphics, rCopy, this.GradientStart, this.GradientEnd,
                    GraphicsExtension.FillDirection.TopToBottom);
			}
			else
			{
                GraphicsExtension.GradientFill(e.Graphics, this.ClientRectangle, this.GradientStart, this.GradientEnd,
                    GraphicsExtension.FillDirection.TopToBottom);
                // BorderWidth is used only on this docked path.
                GraphicsExtension.Draw3DBorder(e.Graphics, this.ClientRectangle, this.BorderWidth, this.BorderColor);
			}
		}


		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
            using (Pen pen = new Pen(this.BorderColor))
            {
                if (this.Dock == DockStyle.None)
                {
                    Rectangle rCopy = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y,
                                                    this.ClientRectangle.Width - this.ShadowDepth,
                                                    this.ClientRectangle.Height - this.ShadowDepth);

                    // Uses the same inset rectangle as the background, so the outline frames the
                    // gradient and not the shadow.
                    pe.Graphics.DrawRectangle(pen, rCopy);
                }
                else
                {
                    pe.Graphics.DrawRectangle(pen, this.ClientRectangle);
                }
            }
		}

		public Color BorderColor
		{
			get { return this._BorderColor; }
			// Refresh repaints right away, so setting several properties in a row redraws once per
			// property.
			set { this._BorderColor = value; this.Refresh();}
		}

		public int BorderWidth
		{
			get { return this._BorderWidth; }
			set { this._BorderWidth = value; this.Refresh();}
		}

		public Color GradientEnd
		{
			set { this._GradientEnd = value; this.Refresh(); }
			get { return this._GradientEnd; }
		}

		public Color GradientStart
		{
			set { this._GradientStart = value; this.Refresh(); }
			get { return this._GradientStart; }
		}

		public Color ShadowColor
		{
			get { return this._ShadowColor; }
			set { this._ShadowColor = value; this.Refresh(); }
		}

		public int ShadowDepth
		{
			get { return this._ShadowDepth; }
			set { this._ShadowDepth = value; this.Refresh(); }
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
