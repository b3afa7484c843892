/*
 * Draws a label with 3D-styled text through Draw3DText, wrapping words itself when the text is
 * wider than the area inside the border. Each paint renders into an offscreen bitmap: the
 * background, then the text lines, then the border last, before copying the bitmap to the screen
 * in one call. GetTextSize measures the wrapped height that OnPaint needs to place the text
 * vertically. When UseTheme is set, the highlight, shadow, offset and style come from
 * ThemedControl.Theme instead of the stored fields. Every setter calls Refresh, so each property
 * change repaints at once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SeltaTro.Controls
{

    public class Label3D : TransparentControl
    {
        private Color _BorderColor = Color.Black;
        private int _BorderWidth;
        private Color _HighlightColor = Color.White;
        private int _Offset = 2;
        private Color _ShadowColor = Color.DarkGray;
        private int _Rotation;
        private TextAlignment _TextPosition;
        private TextStyle _TextStyle;

        /// <summary>
        /// Each of these assignments goes through a setter that calls Refresh.
        /// </summary>
        public Label3D()
        {
            BorderWidth = 0;
            ForeColor = Color.Black;
            TextPosition = TextAlignment.Center;
            TextStyle = TextStyle.Flat;
            Size = new Size(150, 30);
        }

        /// <summary>
        /// Returns the measured text size when it fits on one line. Otherwise it keeps the full
        /// client width and returns the height of the greedily wrapped lines plus 4. The bitmap
        /// exists only to obtain a Graphics for measuring, and it is disposed in the finally block.
        /// </summary>
        private Size GetTextSize()
        {
            Size size = new Size(ClientRectangle.Width, ClientRectangle.Height);
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            try
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    SizeF msize = g.MeasureString(Text, Font);
                    // The check uses the whole client width, not the inset area. When the text is
                    // too wide, the width stays at ClientRectangle.Width, which pushes OnPaint
                    // into its wrapping branch.
                    if (msize.Width < size.Width)
                    {
                        size.Width = (int)msize.Width;
                        size.Height = (int)msize.Height;
                    }
                    else
                    {
                        string[] strings = Text.Split(' ');
                        // The wrapped height starts at 4 pixels of padding before any line heights
                        // are added.
                        float height = 4;
                        string line = string.Empty;
                        for (int i = 0; i < strings.Length; i++)
                        {
                            SizeF stringLength = g.MeasureString(line, Font);
                            SizeF wordLength = g.MeasureString(strings[i] + " ", Font);
                            // The word joins the current line only while the line's width plus the
                            // word with a trailing space stays below the client width. Otherwise
                            // the current line's height is counted and the word starts a new line.
                            if (ClientRectangle.Width > (int)(stringLength.Width + wordLength.Width))
                            {
                                if (string.IsNullOrEmpty(line))
                                    line = strings[i];
                                else
                                    line = string.Format("{0} {1}", line, strings[i]);
                            }
                            else
                            {
                                height += (int)stringLength.Height;
                                line = strings[i];
                            }
                        }
                        // The last line is never closed by the loop, so its height is added here.
                        if (!string.IsNullOrEmpty(line))
                        {
                            SizeF stringLength = g.MeasureString(line, Font);
                            height += stringLength.Height;
                        }
                        size.Height = (int)height;
                    }
                }
                return size;
            }
            finally
            {
                bmp.Dispose();
            }
        }

        /// <summary>
        /// Left empty so the background is not erased separately; OnPaint fills the whole buffer,
        /// which avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// The text area is inset by BorderWidth + 2 on every side. With a 150-pixel-wide label and
        /// BorderWidth 0, the inset is 2 and the text area is 146 pixels wide.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Font drawFont = Font;
            int inset = (BorderWidth + 2);
            Rectangle rect = new Rectangle(ClientRectangle.X + inset,
                                           ClientRectangle.Y + inset,
                                           ClientRectangle.Width - (inset * 2),
                                           ClientRectangle.Height - (inset * 2));

            // A bitmap cannot be created with zero or negative size, so painting stops here while
            // the control has no area.
            if (Width <= 0 || Height <= 0)
                return;
            Bitmap buffer = new Bitmap(Width, Height);
            try
            {
                using (Graphics gfx = Graphics.FromImage(buffer))
                {
                    // A transparent back color draws through DrawBackground instead of a clear,
                    // which would paint a solid fill.
                    if (BackColor == Color.Transparent)
                        DrawBackground(gfx);
                    else
                        gfx.Clear(BackColor);

                    Size txtsize = GetTextSize();

                    // Draws in a single call when the measured width fits inside the inset area. A
                    // 100-pixel text in the 146-pixel area takes this path. A 160-pixel text gets
                    // 150 back from GetTextSize, and 146 > 150 fails, so it wraps.
                    if (ClientRectangle.Width - (inset * 2) > txtsize.Width)
                    {
                        using (SolidBrush drawBrush = new SolidBrush(ForeColor))
                        {
                            gfx.Draw3DText(Text, drawFont, drawBrush, rect, TextPosition, TextStyle, Offset, HighlightColor, ShadowColor, Rotation);

                        }
                    }
                    else
                    {
                        // Center alignments place the wrapped block around the middle using
                        // GetTextSize's total height. With a height of 30 and a text height of 40,
                        // rect.Y = 15 - 20 = -5. Top alignments keep rect.Y at the inset.
                        if (TextPosition == TextAlignment.Center
                            || TextPosition == TextAlignment.CenterLeft
                            || TextPosition == TextAlignment.CenterRight)
                            rect.Y = ClientRectangle.Height / 2 - (txtsize.Height / 2);

                        // Bottom alignments put the block's last line just above the bottom inset.
                        if (TextPosition == TextAlignment.BottomCenter
                            || TextPosition == TextAlignment.BottomLeft
                            || TextPosition == TextAlignment.BottomRight)
                            rect.Y = ClientRectangle.Height - txtsize.Height - inset;

                        // Lines split only at spaces, so a single word wider than the area stays
                        // on its own line unbroken.
                        string[] strings = Text.Split(' ');
                        string line = string.Empty;
                        for (int i = 0; i < strings.Length; i++)
                        {
                            SizeF stringLength = gfx.MeasureString(line, Font);
                            SizeF wordLength = gfx.MeasureString(strings[i] + " ", Font);
                            // The break threshold here is ClientRectangle.Width - 7, measured with
                            // the same greedy rule as GetTextSize.
                            if (ClientRectangle.Width - 7 > (int)(stringLength.Width + wordLength.Width))
                            {
                                if (string.IsNullOrEmpty(line))
                                    line = strings[i];
                                else
                                    line = string.Format("{0} {1}", line, strings[i]);
                            }
                            else
                            {
                                // Each finished line is drawn in a rectangle as tall as its
                                // measured height, then rect.Y moves down by that height for the
                                // next line.
                                rect.Height = (int)stringLength.Height;
                                using (SolidBrush drawBrush = new SolidBrush(ForeColor))
                                {
                                    gfx.Draw3DText(line, drawFont, drawBrush, rect, TextPosition, TextStyle, Offset, HighlightColor, ShadowColor, Rotation);
                                }
                                rect.Y += rect.Height;
                                line = strings[i];
                            }
                        }
                        // The loop never draws the last line, so it is drawn here at the current
                        // rect.Y.
                        if (!string.IsNullOrEmpty(line))
                        {
                            rect.Height = (int)gfx.MeasureString(line, Font).Height;
                            using (SolidBrush drawBrush = new SolidBrush(ForeColor))
                            {
                                gfx.Draw3DText(line, drawFont, drawBrush, rect, TextPosition, TextStyle, Offset, HighlightColor, ShadowColor, Rotation);
                            }
                        }
                    }
                    // The border is drawn after the text and over the full client rectangle, so it
                    // covers any text reaching the edges.
                    gfx.Draw3DBorder(ClientRectangle, BorderWidth, BorderColor);
                }
                // Copies the finished frame to the screen in one operation; the buffer is disposed
                // in the finally block even if drawing throws.
                e.Graphics.DrawImage(buffer, 0, 0);
            }
            finally
            {
                buffer.Dispose();
            }
        }

        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
                Refresh();
            }
        }

        public int BorderWidth
        {
            get
            {
                return _BorderWidth;
            }
            set
            {
                _BorderWidth = value;
                Refresh();
            }
        }

        public Color HighlightColor
        {
            get
            {
                // While UseTheme is on, the theme value wins. The setter still stores its value,
                // which returns once UseTheme is off.
                if (UseTheme)
                    return ThemedControl.Theme.Text_HighlightColor;
                return _HighlightColor;
            }
            set
            {
                _HighlightColor = value;
                Refresh();
            }
        }

        public int Offset
        {
            get
            {
                if (UseTheme)
                    return ThemedControl.Theme.Text_Offset;
                return _Offset;
            }
            set
            {
                _Offset = value;
                Refresh();
            }
        }

        public int Rotation
        {
            get
            {
                return _Rotation;
            }
            set
            {
                _Rotation = value;
                Refresh();
            }
        }

        public Color ShadowColor
        {
            get
            {
                if (UseTheme)
                    return ThemedControl.Theme.Text_ShadowColor;
                return _ShadowColor;
            }
            set
            {
                _ShadowColor = value;
                Refresh();
            }
        }

        public new string Text
        {
            get
            {
                // Turns the literal two-character sequences backslash-r and backslash-n into real
                // CR and LF, so a designer-entered "A\nB" shows as two lines.
                return base.Text.Replace("\\r", "\r").Replace("\\n", "\n");
            }
            set
            {
                base.Text = value;
                Refresh();
            }
        }

        public TextAlignment TextPosition
        {
            get
            {
                return _TextPosition;
            }
            set
            {
                _TextPosition = value;
                Refresh();
            }
        }

        /// <summary>
        /// Hides the base TextStyle member, and the theme overrides it the same way as
        /// HighlightColor.
        /// </summary>
        public new TextStyle TextStyle
        {
            get
            {
                if (UseTheme)
                    return ThemedControl.Theme.Text_TextStyle;
                return _TextStyle;
            }
            set
            {
                _TextStyle = value;
                Refresh();
            }
        }
    }

}
