/*
 * Records pen strokes as lists of points and paints them both on screen and, on demand, into a
 * bitmap. A press starts a new stroke in the shared list, left-button moves extend it and repaint,
 * and release ends it. OnPaint and Signature both draw through DrawStrokes, so the screen and the
 * exported image use the same pen and both skip single-point strokes.
 */
namespace SolleNia {

    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Signature pad: each press-drag-release of the pen (mouse or touch) draws one stroke.
    /// Signature gives the strokes as a bitmap of the panel's size on its back colour.
    /// </summary>
    public class DrawingPanel : Control {

        /// <summary>
        /// Every stroke since the last Clear, in drawing order; a press released with no move keeps
        /// a stroke of one point, which is stored but never drawn.
        /// </summary>
        private readonly List<List<Point>> strokes = new List<List<Point>>();
        /// <summary>
        /// The stroke under way, or null between a release and the next press; moves while it is
        /// null add nothing.
        /// </summary>
        private List<Point> stroke;

        public DrawingPanel() {
            // Each move invalidates the whole control, so double buffering with all painting in
            // WM_PAINT keeps redraws from flickering; ResizeRedraw repaints after a resize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.LineColor = Color.Black;
            this.LineWidth = 2;
        }

        public Color LineColor { get; set; }

        public int LineWidth { get; set; }

        /// <summary>
        /// True once a stroke of more than one point has been drawn since the last Clear.
        /// </summary>
        public bool IsSigned {
            get { return this.strokes.Exists(s => s.Count > 1); }
        }

        public Bitmap Signature {
            get {
                // A Bitmap cannot have a zero side, so Max keeps a zero-sized panel exportable;
                // for example, Width 0 gives an image 1 pixel wide.
                Bitmap image = new Bitmap(System.Math.Max(this.Width, 1), System.Math.Max(this.Height, 1));
                using(Graphics g = Graphics.FromImage(image)) {
                    g.Clear(this.BackColor);
                    this.DrawStrokes(g);
                }
                // Each get builds a new bitmap that the caller owns and must dispose.
                return image;
            }
        }

        public void Clear() {
            this.strokes.Clear();
            this.stroke = null;
            this.Invalidate();
        }

        private void DrawStrokes(Graphics g) {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using(Pen pen = new Pen(this.LineColor, this.LineWidth) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round }) {
                foreach(List<Point> s in this.strokes) {
                    // DrawLines needs at least two points, so a tap with no drag draws nothing.
                    if(s.Count > 1)
                        g.DrawLines(pen, s.ToArray());
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.Clear(this.BackColor);
            this.DrawStrokes(e.Graphics);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            this.stroke = new List<Point> { e.Location };
            this.strokes.Add(this.stroke);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            if(this.stroke != null && e.Button == MouseButtons.Left) {
                this.stroke.Add(e.Location);
                this.Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e) {
            this.stroke = null;
            base.OnMouseUp(e);
        }
    }
}
