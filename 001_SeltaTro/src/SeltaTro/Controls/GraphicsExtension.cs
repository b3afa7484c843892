/*
 * Static extension methods for System.Drawing and Windows Forms that draw rounded rectangles,
 * gradients, bevelled 3D borders, lines and text, and adjust colours. Every rounded shape goes
 * through GetRoundedRect, which falls back to GetCapsule when the radius is too large for the
 * rectangle. The public Fill and Draw overloads turn their arguments into a float rectangle and a
 * radius, build a path, and dispose it once it is drawn. Draw3DBorder shrinks a rectangle step by
 * step through DrawBevel and DrawSides, and the public Draw3DText works out a position before the
 * private overload paints the text layers. The class holds no mutable state, so calls can come in
 * any order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
    public static class GraphicsExtension
    {
        /// <summary>
        /// Builds a closed rounded-rectangle path from four corner arcs, each drawn inside a square
        /// whose side is twice the radius. The caller owns the returned path and must dispose it.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // A zero or negative radius gives a plain rectangle with square corners.
            if (radius <= 0.0F)
            {
                System.Drawing.Drawing2D.GraphicsPath mPath = new System.Drawing.Drawing2D.GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            // if the corner radius is greater than or equal to 
            // half the width, or height (whichever is shorter) 
            // then return a capsule instead of a lozenge 
            if (radius >= (System.Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
                return GetCapsule(baseRect);
            // create the arc for the rectangle sides and declare 
            // a graphics path object for the drawing 
            float diameter = radius * 2.0F;
            SizeF sizeF = new SizeF(diameter, diameter);
            // Example: rect (0,0,100,60) with radius 10 gives a 20x20 arc box at (0,0), then at X
            // 80, then at Y 40, then back at X 0. GDI+ angles run clockwise from the positive x
            // axis.
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            // top left arc 

            path.AddArc(arc, 180, 90);

            // top right arc 
            arc.X = baseRect.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc 
            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc
            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);

            // GraphicsPath joins each arc to the end of the one before with a straight line, which
            // makes the top, right and bottom edges. CloseFigure adds the left edge back to the
            // start of the first arc.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Draws a stadium shape with semicircular ends across the shorter side. Used when the
        /// radius would make the corner arcs meet.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath GetCapsule(RectangleF baseRect)
        {
            float diameter;
            RectangleF arc;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            try
            {
                if (baseRect.Width > baseRect.Height)
                {
                    // return horizontal capsule 
                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    // Example: a 100x40 rect gives a 40x40 box at the left, swept from 90 through
                    // 180 to 270 (bottom, left, top), then at X 60 from 270 through 360 to 90
                    // (top, right, bottom).
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // return vertical capsule 
                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    // The vertical case works the same way with top and bottom semicircles, each
                    // as wide as the rectangle.
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // return circle 
                    path.AddEllipse(baseRect);
                }
            }
            catch
            {
                // If building the arcs throws, an ellipse filling the rectangle is added to the
                // same path instead.
                path.AddEllipse(baseRect);
            }
            finally
            {
                // Runs on both the normal and the fallback path, so the returned figure is always
                // closed.
                path.CloseFigure();
            }
            return path;
        }

        /// <summary>
        /// Integer overload. It converts every argument to float and hands it to the float version.
        /// </summary>
        public static void DrawRoundRectangle(this Graphics g, Pen pen, int x, int y, int width, int height, int radius)
        {
            float fx = Convert.ToSingle(x);
            float fy = Convert.ToSingle(y);
            float fwidth = Convert.ToSingle(width);
            float fheight = Convert.ToSingle(height);
            float fradius = Convert.ToSingle(radius);
            DrawRoundRectangle(g, pen, fx, fy, fwidth, fheight, fradius);
        }

        public static void DrawRoundRectangle(this Graphics g, Pen pen, float x, float y, float width, float height, float radius)
        {
            // A new path is built on each call and disposed right after drawing. Nothing is cached
            // between calls.
            using(System.Drawing.Drawing2D.GraphicsPath path = GetRoundedRect(new RectangleF(x, y, width, height), radius))
            {
                g.DrawPath(pen, path);
            }
        }

        public static void FillRoundRectangle(this Graphics g, Brush brush, float x, float y, float width, float height, float radius)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = GetRoundedRect(new RectangleF(x, y, width, height), radius))
            {
                g.FillPath(brush, path);
            }
        }

        /// <summary>
        /// Fills with a solid colour and then outlines, so the border is drawn on top of the fill
        /// edge. Only ellipseSize.Width is used, as the corner radius; the height is ignored.
        /// </summary>
        public static void FillRoundedRectangle(this Graphics g,
            Pen border, 
            Color color, 
            Rectangle rectangle, 
            Size ellipseSize)
        {

            using(SolidBrush bkgBrush = new SolidBrush(color))
            {
                // The temporary SolidBrush is disposed before the border is drawn. The border pen
                // belongs to the caller.
                FillRoundRectangle(g, bkgBrush, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, ellipseSize.Width);
            }

            DrawRoundRectangle(g, border, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, ellipseSize.Width);
        }

        /// <summary>
        /// Same as the colour overload, but the caller supplies and keeps ownership of the brush,
        /// which is not disposed here.
        /// </summary>
        public static void FillRoundedRectangle(this Graphics g, Pen border, Brush brush, 
            Rectangle rectangle, Size ellipseSize)
        {

            FillRoundRectangle(g, brush, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, ellipseSize.Width);
            DrawRoundRectangle(g, border, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height, ellipseSize.Width);
        }
        /// <summary>
        /// On Windows CE it composes a gradient through two off-screen bitmaps and a colour key. On
        /// any other platform it fills solid with GradientEnd only, and GradientStart and the fill
        /// direction have no effect there.
        /// </summary>
        public static void FillRoundedRectangle(this Graphics graphics, Pen border, 
            Color GradientStart, Color GradientEnd, FillDirection FillDirection, 
            Rectangle rectangle, int Radius)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                // Both bitmaps match the target size, and rc is the same area at origin 0,0. All
                // three disposable objects are released in the finally block.
                Bitmap myBitmap = new Bitmap(rectangle.Width, rectangle.Height);

                Bitmap newimage = new Bitmap(rectangle.Width, rectangle.Height);
                Rectangle rc = new Rectangle(0, 0, rectangle.Width, rectangle.Height);
                System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
                try
                {
                    // The key colour must differ from the border colour, or the border would be
                    // keyed out as well. That is why Blue is used when the border itself is
                    // Tomato.
                    Color TransparenceColor = Color.Tomato;
                    if (border.Color == Color.Tomato)
                        TransparenceColor = Color.Blue;

                    using (Graphics gMyBitmap = Graphics.FromImage(myBitmap))
                    {
                        gMyBitmap.Clear(Color.Transparent);
                        Size ellipseSize = new Size(Radius, Radius);
                        // Draws the mask: the rounded interior filled with the key colour,
                        // outlined with the border pen.
                        gMyBitmap.FillRoundedRectangle(border, TransparenceColor, rc, ellipseSize);
                    }

                    // Makes exactly the key colour transparent, so when the mask is laid over the
                    // gradient the interior shows the gradient and the border stays on top.
                    attr.SetColorKey(TransparenceColor, TransparenceColor);

                    using (Graphics gNewimage = Graphics.FromImage(newimage))
                    {

                        gNewimage.GradientFill(rc, GradientStart, GradientEnd, FillDirection);
                        gNewimage.DrawImage(myBitmap, rc, 0, 0, myBitmap.Width, myBitmap.Height,
                            GraphicsUnit.Pixel, attr);
                    }
                    // The same attributes object is reused with a new key for the final copy onto
                    // the target rectangle.
                    attr.SetColorKey(Color.Transparent, Color.Transparent);
                    graphics.DrawImage(newimage, rectangle, 0, 0, newimage.Width, newimage.Height, GraphicsUnit.Pixel, attr);
                }
                finally
                {
                    attr.Dispose();
                    newimage.Dispose();
                    myBitmap.Dispose();
                }
            
            }
            else
            {
                graphics.FillRoundedRectangle(border, GradientEnd,
                     rectangle, new Size(Radius, Radius));
            }
        }

        public static void FillRoundedRectangle(this Graphics g, Pen border, 
            Color GradientStart, Color GradientEnd, 
            Rectangle rectangle, int Radius)
        {
            // An angle of 90 degrees makes the gradient run from GradientStart at the top of the
            // rectangle to GradientEnd at the bottom. The brush is disposed once the fill and the
            // border are done.
            using (LinearGradientBrush brush = new LinearGradientBrush(rectangle, GradientStart, GradientEnd, 90))
            {
                g.FillRoundedRectangle(border, brush, rectangle, 
                    new Size(Radius, Radius));
            }
        }

        public static void FillRoundedTexturedRectangle(this Graphics graphics, 
            Pen border, Bitmap texture, 
            Rectangle rectangle, Size ellipseSize)
        {
            graphics.FillRectangle(new SolidBrush(Color.White), rectangle);
            graphics.DrawRectangle(border, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1));
        }

        /// <summary>
        /// GradientFill treats any value other than LeftToRight as vertical.
        /// </summary>
        public enum FillDirection
        {
            LeftToRight= 0,
            TopToBottom = 1
        }

        public const int GRADIENT_FILL_RECT_H = 0x0;
        public const int GRADIENT_FILL_RECT_V = 0x1;

        /// <summary>
        /// Fills the whole rectangle with a linear gradient: 0 degrees runs from left to right and
        /// 90 degrees from top to bottom. The brush is always disposed, even if the fill throws.
        /// </summary>
        public static void GradientFill(this Graphics gr, Rectangle rc, 
            Color GradientStart, Color GradientEnd, FillDirection fillDir)
        {
            LinearGradientBrush brush;
            if (fillDir == FillDirection.LeftToRight)
                brush =  new LinearGradientBrush(rc, GradientStart, GradientEnd,
                    0F);
            else
                    brush = new LinearGradientBrush(rc, GradientStart, GradientEnd,
                    90F);
            try
            {
                gr.FillRectangle(brush, rc);
            }
            finally
            {
                brush.Dispose();
            }
        }

        /// <summary>
        /// Paints text layers at a given point. Raised puts the shadow colour down and to the right
        /// by depth and the highlight up and to the left. Recessed swaps the two colours. Shadow
        /// adds only the lower-right shadow copy. In every style the main brush is drawn last at
        /// (x, y), so it covers the offset copies.
        /// </summary>
        private static void Draw3DText(Graphics gr, string s, System.Drawing.Font font, Brush brush,
                        float x, float y, TextStyle style, int depth, Color highlight, Color shadow)
        {
            // NoWrap and NoClip keep the offset copies on one line and unclipped, matching the
            // main text's position.
            StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

            Brush ShadowBrush = new SolidBrush(shadow);
            try
            {
                if (style == TextStyle.Raised || style == TextStyle.Recessed)
                {
                    Color c1 = highlight;
                    Color c2 = shadow;

                    if (style == TextStyle.Recessed)
                    {
                        c1 = shadow;
                        c2 = highlight;
                    }

                    // The lower-right copy is drawn before the upper-left one, so where they
                    // overlap the upper-left colour wins.
                    using (Brush c2Brush = new SolidBrush(c2))
                        gr.DrawString(s, font, c2Brush, x + depth, y + depth, fmt);

                    using (Brush c1Brush = new SolidBrush(c1))
                        gr.DrawString(s, font, c1Brush, x - depth, y - depth, fmt);

                    gr.DrawString(s, font, brush, x, y);
                }

                if (style == TextStyle.Shadow)
                {
                    gr.DrawString(s, font, ShadowBrush, x + depth, y + depth, fmt);
                }

                // Any style other than the three handled above gets only this plain draw.
                gr.DrawString(s, font, brush, x, y, fmt);
            }
            finally
            {
                ShadowBrush.Dispose();
                fmt.Dispose();
            }
        }

        /// <summary>Method to draw a 3D Text.</summary>
        ///	<param name="gr">The Graphics device on to which the text need to be drawn.</param>
        ///	<param name="s">The actual text string.</param>
        ///	<param name="font">The Font object which needs to be used.</param>
        ///	<param name="brush">The Brush to be used.</param>
        ///	<param name="layoutRectangle">The layout rectangle.</param>
        ///	<param name="align">The alignment of the text.</param>
        ///	<param name="style">The Style of the Text.</param>
        ///	<param name="depth">The depth of the 3D effect in pixels.</param>
        ///	<param name="highlight">The highlight color.</param>
        ///	<param name="shadow">The shadow color.</param>
        ///	<param name="Rotation">The angle of rotation.</param>
        public static void Draw3DText(this Graphics gr, string s, System.Drawing.Font font, Brush brush, Rectangle layoutRectangle, TextAlignment align, 
			TextStyle style, int depth, Color highlight, Color shadow, int Rotation = 0) 
		{
			// Empty or null text, or a null font, draws nothing and changes no transform.
			if(string.IsNullOrEmpty(s) || font == null)  
				return;
			SizeF size = gr.MeasureString(s, font);  
			// Centres the measured text in the layout rect. Width/2 and Height/2 are integer
			// divisions. Example: layout 200x50 and text 80x20 give offsets of 60 and 15.
			float drawHOffset = layoutRectangle.Width/2 - (size.Width/2);
			float drawVOffset = layoutRectangle.Height/2 - (size.Height/2);

			float x = 0, y = 0;
            
			// Only a positive rotation takes this path. Zero or negative values fall to the
			// unrotated branch, and alignment is ignored when rotating.
			if(Rotation > 0) 
			{
				x = -(size.Width/2);
				y = -(size.Height/2);
				// The origin moves to half the layout width and height, without adding the layout
				// X or Y, and the text is drawn centred on that point.
				gr.TranslateTransform(layoutRectangle.Width/2, layoutRectangle.Height/2);
				gr.RotateTransform(Rotation);
				Draw3DText(gr, s, font, brush, x,y, style, depth, highlight, shadow);
				// Leaves the Graphics with the identity transform, not whatever transform the
				// caller had set before.
				gr.ResetTransform();
			} 
			else 
			{
				// The centred position is the default, so any alignment not listed in the switch
				// keeps it.
				x = drawHOffset + layoutRectangle.X;
				y = drawVOffset + layoutRectangle.Y;

				switch (align) 
				{
					case TextAlignment.BottomCenter :
						// Edge alignments keep a gap of depth pixels, so the offset 3D layers stay
						// inside the box. Example: height 50, text height 20, depth 2 and Y 0 give
						// y = 28.
						y = layoutRectangle.Height - size.Height - depth + layoutRectangle.Y;
						break;

					case TextAlignment.BottomLeft :
						y = layoutRectangle.Height - size.Height - depth + layoutRectangle.Y;
						x = depth + layoutRectangle.X;
						break;

					case TextAlignment.BottomRight :
						y = layoutRectangle.Height - size.Height - depth + layoutRectangle.Y;
						x = layoutRectangle.Width - size.Width - depth + layoutRectangle.X;
						break;

					case TextAlignment.CenterLeft :
						x = depth + layoutRectangle.X;
						break;

					case TextAlignment.CenterRight :
						x = layoutRectangle.Width - size.Width - depth + layoutRectangle.X;
                        
						break;

					case TextAlignment.TopCenter :
						y = depth + layoutRectangle.Y;  
						break;

					case TextAlignment.TopLeft :
						y = depth + layoutRectangle.Y;
						x = depth + layoutRectangle.X;
						break;
					
					case TextAlignment.TopRight :
						y = depth + layoutRectangle.Y;
						x = layoutRectangle.Width - size.Width - depth + layoutRectangle.X;
						break;
				}

                Draw3DText(gr, s, font, brush, x, y, style, depth, highlight, shadow);
			}
		}
        
        /// <summary>
        /// Draws a line as three strokes: a 1px highlight, the main stroke Width pixels wide offset
        /// by 1, and a 1px shadow offset by Width + 1. The offset is downward for horizontal lines,
        /// rightward for vertical ones and along both axes for any other slope.
        /// </summary>
        public static void Draw3DLine(this Graphics g, int x1, int y1, int x2, int y2, 
            int Width, Color Color, Color HighlightColor, Color ShadowColor)
        {
            // A zero-length line throws instead of drawing anything.
            if (x1 == x2 && y1 == y2)
                throw new Exception("Cannot draw 3D line"); 
            else if (y1 == y2)
            {
                // Example: a horizontal line at y 10 with Width 3 puts the highlight at 10, the
                // main stroke at 11 and the shadow at 14.
                g.DrawLine(new Pen(HighlightColor), x1, y1, x2, y2);
                g.DrawLine(new Pen(Color, Width), x1, y1 + 1, x2, y2 + 1);
                g.DrawLine(new Pen(ShadowColor), x1, y1 + Width + 1, x2, y2 + Width + 1);
            }
            else if (x1 == x2)
            {
                g.DrawLine(new Pen(HighlightColor), x1, y1, x2, y2);
                g.DrawLine(new Pen(Color, Width), x1 + 1, y1, x2 + 1, y2);
                g.DrawLine(new Pen(ShadowColor), x1 + Width + 1, y1, x2 + Width + 1, y2);
            }
            else
            {
                g.DrawLine(new Pen(HighlightColor), x1, y1, x2, y2);
                g.DrawLine(new Pen(Color, Width), x1 + 1, y1 + 1, x2 + 1, y2 + 1);
                g.DrawLine(new Pen(ShadowColor), x1 + Width + 1, y1 + Width + 1,
                                                              x2 + Width + 1, y2 + Width + 1);
            }
        }

        /// <summary>
        /// Draws a bevelled frame inward from the rectangle's edge and returns the area left inside
        /// it. When the width is zero or less, or the colour is Transparent, nothing is drawn and
        /// rect comes back unchanged.
        /// </summary>
        public static Rectangle Draw3DBorder(this Graphics g, Rectangle rect, 
            int BorderWidth, Color BorderColor)
        {
            if (BorderWidth > 0 && BorderColor != Color.Transparent)
            {
                // Order matters: an outer 1px ring lit top-left, then BorderWidth solid rings,
                // then an inner 1px ring with the lighting reversed. Each pass starts where the
                // one before left rect.
                DrawBevel(g, ref rect, Color.White, Color.DimGray, 1);
                DrawBevel(g, ref rect, BorderColor, BorderColor, BorderWidth);
                DrawBevel(g, ref rect, Color.DimGray, Color.White, 1);
                // rect has already been shrunk by BorderWidth + 2 bevel passes, each adding 1 to X
                // and Y, taking 2 from Width and 2 from Height. Example: BorderWidth 3 gives five
                // passes, so X + 5 and Width - 10, before BorderWidth is taken off again here.
                return new Rectangle(rect.X, rect.Y, rect.Width - BorderWidth,
                    rect.Height + 1);
            } else
                return rect;
        }

       
        /// <summary>
        /// Draws a one-pixel frame with the top and left sides in one colour and the right and
        /// bottom sides in another. The far edges sit at Width-1 and Height-1, so the frame stays
        /// inside rect.
        /// </summary>
        private static void DrawSides(Graphics g, Rectangle rect, 
            Color ULColor, Color LRColor)
        {
            using (Pen pen = new Pen(ULColor))
            {
                //draw top and left
                g.DrawLine(pen, rect.X, rect.Y, rect.X, rect.Y + rect.Height - 1);
                g.DrawLine(pen, rect.X, rect.Y, rect.X + rect.Width - 1, rect.Y);

                //draw right and bottom
                pen.Color = LRColor;
                // The same pen is reused after its colour changes, so only one pen is created and
                // disposed per call.
                g.DrawLine(pen, rect.X + rect.Width - 1, rect.Y, rect.X + rect.Width - 1, rect.Y + rect.Height - 1);
                g.DrawLine(pen, rect.X, rect.Y + rect.Height - 1, rect.X + rect.Width - 1, rect.Y + rect.Height - 1);
            }
        }
        /// <summary>
        /// Draws Width nested frames, each one pixel inside the last. Because rect is passed by
        /// ref, the caller ends up with the rectangle shrunk by Width on every side.
        /// </summary>
        private static void DrawBevel(Graphics g, ref Rectangle rect, 
            Color ULColor, Color LRColor, int Width)
        {
            // A Width of zero or less draws nothing and leaves rect unchanged.
            for (int I = 0; I < Width; I++)
            {
                DrawSides(g, rect, ULColor, LRColor);
                //move rect in a bit
                rect.X++;
                rect.Y++;
                rect.Width -= 2;
                rect.Height -= 2;
            }
        }

    

        /// <summary>Lightens a color by the given factor.</summary>
        /// <param name="inColor">The color to lighten.</param>
        /// <param name="correctionFactor">The amount to correct the lighting by.
        /// <para>A value between -1 and 0 will darken the color</para>
        /// <para>A value between 0 and 1 will lighten the color</para>
        /// </param>
        /// <returns>The corrected color.</returns>
        public static Color Lighten(this Color inColor, double correctionFactor)
        {
            // Returns an opaque colour, since the input alpha is not carried over. Fractions are
            // truncated by the int casts.
            double red = inColor.R, green = inColor.G, blue = inColor.B;

            if (correctionFactor < 0)
            {
                // A negative factor scales each channel toward black. Example: factor -0.25 on a
                // red value of 200 gives 200 * 0.75 = 150.
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                // A non-negative factor moves each channel toward 255 by that fraction of the gap.
                // Example: factor 0.5 on 100 gives 155 * 0.5 + 100 = 177.5, which becomes 177.
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }

            // Color.FromArgb throws if a channel falls outside 0 to 255, which happens when the
            // factor is below -1 or above 1.
            return Color.FromArgb((int)red, (int)green, (int)blue);
        }

        public static void DrawPNGImage(this Graphics g, byte[] pbBuf, Rectangle rect, ImageAlignmant align)
        {
        }

        public static int AlphaBlend(this Graphics gxBuffer, Image image,
                                    Rectangle srcRect, Rectangle dstRect)
        {
            return 0;
        }

        /// <summary>
        /// Walks up the Parent chain, starting from the control's parent rather than the control
        /// itself, and returns the first ancestor that is a Form, or null if none is found. Where
        /// Control has its own parameterless FindForm, ctrl.FindForm() binds to that instance
        /// method instead of this one.
        /// </summary>
        public static Form FindForm(this Control ctrl)
        {

            Type fType = typeof(Form);

            for (Control testCtrl = ctrl.Parent; testCtrl != null; testCtrl = testCtrl.Parent)
            {
                if (fType.IsAssignableFrom(testCtrl.GetType()))
                {
                    return testCtrl as Form;
                }
            }
            return null;
        }
        public static void SendKeys(string Keys)
        {
            // These characters have special meaning to SendKeys, so each is wrapped in braces to
            // be sent literally. Braces are left as they are: callers pass key codes such as
            // {CLEAR} and {{}. No replacement produces another escaped character, so the order
            // does not matter. A null argument throws here.
            string strSafeCommandText = Keys.Replace("+", "{+}");
            // Example: "50%(x)" becomes "50{%}{(}x{)}".
            strSafeCommandText = strSafeCommandText.Replace("~", "{~}");
            strSafeCommandText = strSafeCommandText.Replace("^", "{^}");
            strSafeCommandText = strSafeCommandText.Replace("%", "{%}");
            strSafeCommandText = strSafeCommandText.Replace("(", "{(}");
            strSafeCommandText = strSafeCommandText.Replace(")", "{)}");
            strSafeCommandText = strSafeCommandText.Replace("[", "{[}");
            strSafeCommandText = strSafeCommandText.Replace("]", "{]}");
            //available only on the Win32 desktop
            System.Windows.Forms.SendKeys.Send(strSafeCommandText);
        }


        #region Arcs
        /// <summary>
        /// The CreateArc method does all the work, step by step
        /// </summary>
        /// <param name="StartAngle">The start angle of the arc</param>
        /// <param name="SweepAngle">The end of the arc</param>
        /// <param name="PointsInArc">The number of points to calculate</param>
        /// <param name="Radius">The radius of the arc</param>
        /// <param name="xOffset">X offset for the start of the arc</param>
        /// <param name="yOffset">Y offset for the start of the arc</param>
        /// <param name="LineWidth">The width of the arc</param>
        /// <returns></returns>
        private static Point[] CreateArc(float StartAngle, float SweepAngle, int PointsInArc, 
                                            int Radius, int xOffset, int yOffset, int LineWidth)
        {
            // make sure you are not sending in a negative number and 
            // Points in graph is not too big
            if (PointsInArc < 0)
                PointsInArc = 0;
            if(PointsInArc > 360)
                PointsInArc = 360;

                // make an array of points. 
            Point[] pntPoints = new Point[PointsInArc * 2];

            // loop for graph points amount.
            //notice that in this loop we calucualte inner 
            //and outer place for pen with pen size/width
            int I, O, T, TW;
            double A;
            // Each step adds SweepAngle / PointsInArc degrees, so the last point lies one step
            // short of the full sweep. Example: 4 points over 90 degrees give 0, 22.5, 45 and
            // 67.5. With 0 points the loop does not run and an empty array is returned.
            for (int PointNumber = 0; PointNumber < PointsInArc; PointNumber++)
            {
                // calculate in radian
                A = (StartAngle + (SweepAngle / PointsInArc) * PointNumber)
                       * 0.01745329251994329444444444444444; //deg to radian

                //calculate outer points
                O = (int)(Radius * System.Math.Sin(A));
                // Angle 0 points straight up and angles grow clockwise on screen, because y is
                // taken as Radius minus the cosine term.
                T = (int)(Radius * System.Math.Cos(A));

                //calculate inner points
                I = (int)((Radius - LineWidth) * System.Math.Sin(A));
                TW = (int)((Radius - LineWidth) * System.Math.Cos(A));

                // Shifts the circle so its bounding square starts at (xOffset, yOffset) and spans
                // twice the radius. The int casts truncate toward zero before the shift.
                O += Radius + xOffset;
                T = Radius - T + yOffset;
            
                I += Radius + xOffset;
                TW = Radius - TW + yOffset;

                //add points to array
                pntPoints[PointNumber] = new Point(O, T);
                // Outer points fill the first half in order and inner points fill the second half
                // backward, so the array traces the outer edge and then returns along the inner
                // edge as one band outline.
                pntPoints[PointsInArc * 2 - (PointNumber + 1)] = new Point(I, TW);
            }

            //return the points to be drawn
            return pntPoints;
        }
        /// <summary>
        /// Extension method to draw a curve
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="pen"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        public static void DrawAnArc(this Graphics graphics,Pen pen, 
            int x, int y, int width, int height, int startAngle, int sweepAngle)
        {
            Point[] pntPoints3 = CreateArc(0, 45.0f, 100, 50, x, y, 1);

            Pen pnBlack = new Pen(Color.Black);
            graphics.DrawLines(pnBlack, pntPoints3);

            Pen pnBlue = new Pen(Color.Blue);
            graphics.DrawRectangle(pnBlue, 50, 50, 100, 100);

            Pen pnRed = new Pen(Color.Red);
            graphics.DrawArc(pnRed, 50, 50, 100, 100, 0, 180);

        }
        #endregion

        /// <summary>
        /// Uses the image's top-left pixel as the transparent colour. GetPixel needs a Bitmap,
        /// which is why this overload does not take an Image.
        /// </summary>
        public static void DrawImageWithTransparency(this Graphics g, 
            Bitmap image, Rectangle rect)
        {
            Color color = image.GetPixel(0, 0);
            g.DrawImageWithTransparency(image, rect, color);
        }
        public static void DrawImageWithTransparency(this Graphics g, 
            Image image, Rectangle rect, Color TransparentColor)
        {
            System.Drawing.Imaging.ImageAttributes attr = new System.Drawing.Imaging.ImageAttributes();
            try
            {
                // Low and high key values are equal, so only that exact colour is dropped. The
                // whole source image is scaled into rect.
                attr.SetColorKey(TransparentColor, TransparentColor);
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attr);
            }
            finally
            {
                attr.Dispose();
            }
        }
    }
}
