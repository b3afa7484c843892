/*
 * Draws a rounded, gradient-filled button with an optional drop shadow, 3D text and an embedded
 * image, double-buffered like a plain image control. Mouse down and mouse up flip IsPressed, and
 * OnPaint reverses the gradient while it is set. A click can pass its DialogResult to the owning
 * form, and a guard ignores nested clicks. When UseTheme is true, the themed getters return values
 * from ThemedControl.Theme and ignore the stored fields, although the setters still store values
 * and repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace SeltaTro.Controls
{
    public class ImageButton : TransparentControl
    {

        #region Fields
        /// <summary>
        /// True between OnMouseDown and OnMouseUp; OnPaint swaps the gradient colours while it is
        /// set.
        /// </summary>
        protected bool IsPressed;
        private Color _BorderColor;
        private short _Radius;
        /// <summary>
        /// Re-entrancy guard for OnClick.
        /// </summary>
        private bool IsClicked;
        private string _ImageName;
        private TextAlignment _TextPosition;
        private TextStyle _TextStyle;
        private Color _ShadowColor = Color.DimGray;
        private int _ShadowDepth = 4;
        /// <summary>
        /// The constructor overrides both gradient defaults with DarkBlue and RoyalBlue; they
        /// differ from these initial values, so both setters store and refresh.
        /// </summary>
        private Color _GradientEnd = Color.RoyalBlue;
        private Color _GradientStart = Color.DodgerBlue;
        #endregion

        #region Constructors

        public ImageButton()
        {
            // Going through the setters means each assignment calls Refresh during construction.
            this.BorderColor = Color.Black;            
            this.GradientEnd = Color.DarkBlue;
            this.ForeColor = Color.White;
            this.Radius = 16;
            this.GradientStart = Color.RoyalBlue;
            this.TextPosition = TextAlignment.Center;
            this.TextStyle = TextStyle.Flat;
            this.DialogResult = System.Windows.Forms.DialogResult.None;
        }

        #endregion

        #region Methods

        #region Event Overrides

        protected override void OnClick(EventArgs e)
        {

            // A click raised while the Click handlers are still running is ignored. The finally
            // block clears the flag even if a handler throws.
            if (!IsClicked)
            {

                IsClicked = true;
                try
                {
                    if (this.DialogResult != DialogResult.None)
                    {
                        // The button must be on a form when DialogResult is not None. Setting a
                        // form's DialogResult closes the form when it was shown with ShowDialog.
                        this.FindForm().DialogResult = this.DialogResult;
                    }
                    
                    base.OnClick(e);
                }
                finally
                {
                    IsClicked = false;
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            IsPressed = true;

            // Queues a repaint that shows the reversed gradient.
            this.Invalidate();

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            IsPressed = false;

            this.Invalidate();

            base.OnMouseUp(e);
        }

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
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            

            using (Bitmap Buffer = new Bitmap(this.Width, this.Height))
            {

                Pen shadowPen = new Pen(this.ShadowColor);
                Pen rimPen = new Pen(this.BorderColor);

                Brush textBrush = new SolidBrush(this.ForeColor);
                Brush gradientEndBrush = new SolidBrush(this.GradientEnd);
                Brush shadowBrush = new SolidBrush(this.ShadowColor);

                try
                {

                    // For a 100x40 button with ShadowDepth 4, the face is at (0,0) and 96x36, and
                    // the shadow is at (4,4) and 96x36. The shadow therefore shows 4 px along the
                    // right and bottom edges.
                    Rectangle baseRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y,
                        this.ClientRectangle.Width - this.ShadowDepth, this.ClientRectangle.Height - this.ShadowDepth);

                    Rectangle shadowRect = new Rectangle(this.ClientRectangle.X + this.ShadowDepth, this.ClientRectangle.Y + this.ShadowDepth,
                        this.ClientRectangle.Width - this.ShadowDepth, this.ClientRectangle.Height - this.ShadowDepth);

                    Size cornerSize = new Size(this.Radius, this.Radius);

                    Color startColor = this.GradientStart;
                    Color endColor = this.GradientEnd;

                    // With the constructor colours, RoyalBlue→DarkBlue becomes DarkBlue→RoyalBlue
                    // while the button is pressed.
                    if (IsPressed)
                    {
                        startColor = this.GradientEnd;
                        endColor = this.GradientStart;
                    }

                    using (Graphics gfx = Graphics.FromImage(Buffer))
                    {

                        if (this.BackColor == Color.Transparent)
                        {
                            this.DrawBackground(gfx);
                        }
                        else
                        {
                            gfx.Clear(this.BackColor);
                        }

                        // A docked button draws no shadow, but its face is still reduced by
                        // ShadowDepth.
                        if (this.Dock == DockStyle.None && ShadowDepth > 0)
                        {
                            gfx.FillRoundedRectangle(new Pen(ShadowColor), ShadowColor, shadowRect, cornerSize);
                        }                        

                        // The face takes Radius directly, while the shadow uses the same value as
                        // a Size.
                        gfx.FillRoundedRectangle(rimPen, startColor, endColor, baseRect, this.Radius);

                        // The text is laid out within the face rectangle, so it stays clear of the
                        // shadow offset.
                        gfx.Draw3DText(this.Text, this.Font, new SolidBrush(this.ForeColor), baseRect, this.TextPosition, this.TextStyle, 2, Color.White, Color.DarkGray);

                        // Images are skipped in design mode. The resource is looked up in the
                        // assembly that defines the form's type.
                        if (!this.IsDesignMode() && !string.IsNullOrEmpty(ImageName))
                        {
                            Assembly assembly = this.FindForm().GetType().Assembly;

                            // Path.ChangeExtension with an empty extension keeps the trailing dot,
                            // so "App.exe" and "logo.png" give "App.Images.logo.png".
                            var imageResourceName = string.Format("{0}Images.{1}", Path.ChangeExtension(assembly.ManifestModule.Name, ""), ImageName);

                            // A null stream, meaning no resource matches the name, skips the image
                            // without error.
                            var stream = assembly.GetManifestResourceStream(imageResourceName);

                            if (stream != null)
                            {

                                var image = Image.FromStream(stream);

                                try
                                {
                                    // The image is drawn unscaled at the top-left corner, on top
                                    // of the face and the text.
                                    gfx.DrawImage(image, 0, 0);
                                }
                                finally
                                {
                                    image.Dispose();
                                }
                            }
                        }
                    }

                    e.Graphics.DrawImage(Buffer, 0, 0);

                }
                finally
                {
                    gradientEndBrush.Dispose();
                    textBrush.Dispose();
                    shadowBrush.Dispose();
                    rimPen.Dispose();
                    shadowPen.Dispose();
                    Buffer.Dispose();
                }

            }
        }

        #endregion

        #endregion

        #region Properties

        public Color BorderColor
        {
            // With UseTheme set, the theme value wins and the stored _BorderColor is ignored.
            get { return this.UseTheme ? ThemedControl.Theme.ImageButton_BorderColor : _BorderColor; }
            set { _BorderColor = value; this.Refresh(); }
        }

        /// <summary>
        /// With None, a click leaves the form's DialogResult untouched.
        /// </summary>
        public DialogResult DialogResult { get; set; }

        public short Radius
        {
            get { return this.UseTheme ? ThemedControl.Theme.ImageButton_Radius : _Radius; }
            set { _Radius = value; this.Refresh(); }
        }

        public Image Image { get; set; }

        public Color ShadowColor
        {
            get { return this.UseTheme ? ThemedControl.Theme.ImageButton_ShadowColor : _ShadowColor; }
            set { _ShadowColor = value; this.Refresh(); }
        }

        public int ShadowDepth
        {
            get { return this.UseTheme ? ThemedControl.Theme.ImageButton_ShadowDepth : _ShadowDepth; }
            set { _ShadowDepth = value; this.Refresh(); }
        }

        public Color GradientEnd
        {
            get { return this.UseTheme ? ThemedControl.Theme.ImageButton_GradientEnd : _GradientEnd; }
            set
            {
                // Unchanged values skip the repaint. Color equality also compares whether a colour
                // is named, so a named colour and an ARGB colour with the same channels count as
                // different.
                if (value != _GradientEnd)
                {
                    _GradientEnd = value;
                    this.Refresh();
                }
            }
        }


        public Color GradientStart
        {
            get { return this.UseTheme ? ThemedControl.Theme.ImageButton_GradientStart : _GradientStart; }
            set
            {
                if (value != _GradientStart)
                {
                    _GradientStart = value;
                    this.Refresh();
                }
            }
        }

        public string ImageName
        {
            get { return _ImageName; }
            set
            {
                // Repaints only when the name actually changes; the resource itself is read on the
                // next paint.
                if (value != _ImageName)
                {
                    this._ImageName = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Hides the base Text. Assigning through an ImageButton reference refreshes the control,
        /// while assigning through a Control reference bypasses this setter.
        /// </summary>
        public new string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.Refresh();
            }
        }        

        public TextAlignment TextPosition
        {
            // Unlike TextStyle, this is not read from the theme.
            get { return _TextPosition; }
            set { _TextPosition = value; this.Refresh(); }
        }

        public TextStyle TextStyle
        {
            // Themed text style comes from the shared Text_TextStyle entry rather than a
            // button-specific one.
            get { return this.UseTheme ? ThemedControl.Theme.Text_TextStyle : _TextStyle; }
            set { _TextStyle = value; this.Refresh(); }
        }
        #endregion

    }
}
