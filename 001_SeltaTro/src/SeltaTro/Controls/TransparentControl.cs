using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Skins;
using SeltaTro.Themes;
using System.Reflection;

namespace SeltaTro.Controls
{
	/// <summary>
	/// Summary description for TransparentControl.
	/// </summary>
    public class TransparentControl : ThemedControl
	{
		private System.ComponentModel.Container components = null;
        private Color _BackColor = Color.Transparent;

        public TransparentControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // In the designer, use a flat fill with the parent's colour instead of a snapshot.
                if (this.IsDesignMode())
                {
                    // Painting over an item in the form's background will mess up the display,
                    // so in design mode bail out if trying to draw over an item in the form
                    if (this.BackColor == Color.Transparent)
                        e.Graphics.Clear(this.Parent.BackColor);
                    else
                        e.Graphics.Clear(BackColor);
                    return;
                }

                // A control with no parent, or with an opaque colour, gets a solid fill.
                if ((Parent == null) || (BackColor != Color.Transparent))
                    e.Graphics.Clear(BackColor);
                else
                {
                    Bitmap image = GetBackground();
                    try
                    {
                        // The source rectangle is this control's bounds in parent coordinates, so
                        // only the slice of the parent behind it is copied. A control at Left 20,
                        // Top 10, sized 100x30, copies parent pixels (20,10) to (120,40).
                        e.Graphics.DrawImage(image, new Rectangle(0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height),
                            new Rectangle(Left, Top, Width, Height), GraphicsUnit.Pixel);
                    }
                    finally
                    {
                        image.Dispose();
                    }
                }
            }
            catch
            {
                // Any failure while taking or drawing the snapshot, including a null bitmap, falls
                // back to the default background painting.
                base.OnPaintBackground(e);
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
		{
            base.OnPaint(pe);
		}

        /// <summary>
        /// Grab a snapshot of the parent, that will be used for the background
        /// </summary>
        /// <returns>A bitmap with a snapshot of the parent's background (or null)</returns>
        protected virtual Bitmap GetBackground()
        {
            if (Parent == null) return null;

            Type type = Parent.GetType();

            // The bitmap matches the parent's full size, and the caller owns and disposes it.
            Bitmap _background = new Bitmap(Parent.Width, Parent.Height);

            // For forms only the back colour is captured, not a background image or sibling
            // controls.
            if (typeof(Form).IsAssignableFrom(type))
            {
                // Use Form area
                using (Graphics g = Graphics.FromImage(_background))
                    g.Clear(Parent.BackColor);
            }
            else
            {
                // Try to deal with using non-Form items as parents - see if they implement OnPaintBackground
                MethodInfo pmi = type.GetMethod("OnPaintBackground", BindingFlags.Instance | BindingFlags.NonPublic);
                // OnPaintBackground is protected on Control, so this lookup finds it for any
                // Control parent.
                if (pmi != null)
                {
                    // Method was found, invoke to retrieve the parents background
                    using (Graphics g = Graphics.FromImage(_background))
                    {
                        PaintEventArgs pe = new PaintEventArgs(g, new Rectangle(1, 1, Parent.Width, Parent.Height));
                        pmi.Invoke(Parent, new object[] { pe });
                    }
                }
            }

            return _background;
        }

        protected virtual void DrawBackground(Graphics g)
        {
            // Get background of parent
            Bitmap image = GetBackground();
            try
            {
                // Unlike the paint path, a missing snapshot here draws nothing.
                if (image != null)
                    g.DrawImage(image, this.ClientRectangle,
                        new Rectangle(Left, Top, Width, Height),
                        GraphicsUnit.Pixel);
            }
            finally
            {
                if (image != null)
                    image.Dispose();
            }
        }

        /// <summary>
        /// This control keeps its own colour value, which defaults to Transparent. The painting
        /// code above reads this property, and setting it repaints immediately.
        /// </summary>
        public Color BackColor
        {
            get { return this._BackColor; }
            set
            {
                this._BackColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region Component Designer generated code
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
