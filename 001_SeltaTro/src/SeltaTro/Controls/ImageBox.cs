/*
 * Displays an image on a control, composing each frame in an off-screen bitmap before copying it
 * to the screen. Painting first lays down the background: a Transparent BackColor is handed to
 * DrawBackground, and any other colour fills the buffer solid. The Image property is drawn if set.
 * Otherwise, on Windows CE only, an image loaded by ImageName is drawn centred. Every property
 * setter stores its value and calls Refresh, so a change is repainted straight away.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SeltaTro.Controls
{
    public class ImageBox : TransparentControl
    {

        #region Fields

        /// <summary>
        /// When non-null, this takes priority over _ImageName in OnPaint.
        /// </summary>
        private Image _Image;
        /// <summary>
        /// Consulted only when _Image is null and the platform is Windows CE.
        /// </summary>
        private string _ImageName;
        private Color _BorderColor = Color.Black;
        private ImageMode _StretchMode;

        #endregion

        #region Constructors

        public ImageBox()
        {
            InitializeComponent();            
        }

        #endregion

        #region Methods

        #region Event Overrides

        /// <summary>
        /// Suppress default background painting.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //do nothing.
        }

        /// <summary>
        /// Overrides the default OnPaint to do custom painting.
        /// </summary>
        /// <param name="pe">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The buffer matches the client area, so the frame reaches the screen in a single
            // DrawImage call rather than in separate background and image draws.
            using (Bitmap Buffer = new Bitmap(ClientRectangle.Width, ClientRectangle.Height))
            {
                using (Graphics gfx = Graphics.FromImage(Buffer))
                {

                    // Only the exact Color.Transparent value takes the DrawBackground path; every
                    // other colour, including partly transparent ones, clears the buffer.
                    if (this.BackColor == Color.Transparent)
                    {
                        this.DrawBackground(gfx);
                    }
                    else
                    {
                        gfx.Clear(this.BackColor);
                    }

                    if(this.Image != null)
                    {
                        // The cast requires Image to be a Bitmap at run time; any other Image
                        // subtype throws InvalidCastException here.
                        gfx.DrawImageWithTransparency((Bitmap)this.Image, this.ClientRectangle);                        
                    }
                    else if(Environment.OSVersion.Platform == PlatformID.WinCE && !string.IsNullOrEmpty(this.ImageName))
                    {
                        // The resource image is loaded again on every paint. On other platforms
                        // with Image null, only the background is drawn.
                        var img = this.LoadPngFromResource(this.ImageName);
                        gfx.DrawPNGImage(img, this.ClientRectangle, ImageAlignmant.Center);
                    }
                }

                // The buffer is the size of the client area, so drawing it at 0,0 covers the
                // control.
                pe.Graphics.DrawImage(Buffer, 0, 0);
            }
        }

        #endregion

        #endregion

        #region Properties

        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;                
                // Refresh repaints at once rather than only invalidating, so each property change
                // costs a full OnPaint.
                this.Refresh();
            }
        }

        public Image Image
        {
            get { return _Image; }
            set
            {
                _Image = value;
                this.Refresh();
            }
        }

        public string ImageName
        {
            get { return _ImageName; }
            set { _ImageName = value;
            this.Refresh();
            }
        }

        public ImageMode StretchMode
        {
            get { return _StretchMode; }
            set
            {
                _StretchMode = value;
                this.Refresh();
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not when called
            // from a finalizer.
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
            components = new Container();
        }

        #endregion

        #endregion
        #region Enums

        public enum ImageMode
        {
            Stretch, Center
        }
        #endregion

        #endregion

    }
}
