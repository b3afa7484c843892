/*
 * Draws a paged strip of image-and-caption buttons, laid out as a row or a column, with scroll
 * arrows at both ends once there are more items than ButtonsPerPage. OnPaint renders into an
 * offscreen bitmap in four layers: the gradient background, then DrawHorizontalBar or
 * DrawVerticalBar, then the border, then the finished bitmap onto the screen. The bar draws the
 * arrows and calls DrawButtons for the window of items that starts at First. Mouse handling shares
 * state among OnMouseDown, OnClick and OnMouseUp. Mouse down records which arrow or item was
 * pressed, click raises ButtonClick, and mouse up moves First by one and clears the pressed flags.
 * Most appearance properties read from Theme while UseTheme is set; their setters store a local
 * value and repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
    /// <summary>
    /// Layout hard-codes 64-pixel arrow zones at both ends whenever paging is active, and the
    /// hit-testing and drawing code must agree on these zones.
    /// </summary>
    public class ButtonBar : ThemedControl
    {
        public delegate void ButtonClickEventHandler(ButtonBarItem item);  // Event Delegate for ButtonClick Events
        public enum ButtonBarOrientation { Horizontal, Vertical}
        #region Private Members
        private Color _ArrowColor = Color.Black;
        private Color _ArrowColorDisabled = Color.DarkGray;
        private Color _ArrowColorPressed = Color.Green;
        private Color _BorderColor = Color.Black;
        private Color _ButtonColorPressed = Color.White;
        /// <summary>
        /// Number of button slots per page and the divisor for every slot size, so it must stay
        /// positive.
        /// </summary>
        private int _ButtonsPerPage = 3;
        private Color _GradientEnd = Color.RoyalBlue;
        private Color _GradientStart = Color.DodgerBlue;
        private Color _HighlightColor = Color.White;
        private List<ButtonBarItem> _Items = new List<ButtonBarItem>();
        private Color _ShadowColor = Color.DarkGray;
        private Color _TextColorPressed = Color.Black;
        /// <summary>
        /// Kept between 0 and Items.Count - ButtonsPerPage by the arrow checks in OnMouseDown and
        /// by the clamp in RemoveItem.
        /// </summary>
        private int First;  // Index of the first button which is displayed
        private bool Arrow1Down;  // Is Left or Top arrow pressed.
        private bool Arrow2Down;  // Is Right or Bottom arrow pressed.
        private bool IsDown;  // is the mouse key pressed.
        private ButtonBarItem clicked; // button item which is pressed
        private int _BorderWidth;
        private ImageList _Images;
        private ButtonBarOrientation _Orientation;
        private int _Offset = 2;
        private TextStyle _TextStyle;
        private System.ComponentModel.IContainer components;
        #endregion
        public ButtonBar()
        {
            InitializeComponent();
            First = 0;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // this must be overriden to prevent the background from flickering
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Double buffering: everything is composed off screen and copied in one DrawImage,
            // which works together with the empty OnPaintBackground to avoid flicker.
            using (Bitmap bmp = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The gradient runs across the bar's thickness: top to bottom for a row, left
                    // to right for a column.
                    if (Orientation == ButtonBarOrientation.Horizontal)
                    {
                        g.GradientFill(ClientRectangle,
                            GradientStart, // Color beginning
                            GradientEnd, // Color - ending 
                            GraphicsExtension.FillDirection.TopToBottom);
                        DrawHorizontalBar(g);
                    }
                    else
                    {
                        g.GradientFill(ClientRectangle,
                            GradientStart, // Color beginning
                            GradientEnd, // Color - ending 
                            GraphicsExtension.FillDirection.LeftToRight);
                        DrawVerticalBar(g);
                    }
                    // Drawn last so the border sits on top of the arrows and buttons.
                    g.Draw3DBorder(ClientRectangle, BorderWidth, BorderColor);
                }

                pe.Graphics.DrawImage(bmp, 0, 0);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // A second button pressed while one is already down is ignored until OnMouseUp
                // clears IsDown.
                if (IsDown)
                    return;

                IsDown = true;

                // Each arrow press counts only when scrolling that way is possible. Example: 5
                // items, 3 per page, First = 2 gives 5 - 2 = 3, which is not greater than 3, so a
                // press on the right arrow sets nothing.
                if (Items.Count > ButtonsPerPage)
                {
                    if (Orientation == ButtonBarOrientation.Horizontal)
                    {
                        Arrow1Down = (e.X < 65 && First > 0);
                        Arrow2Down = (e.X > Width - 65 && Items.Count - First > ButtonsPerPage);
                    }
                    else
                    {
                        Arrow1Down = (e.Y < 65 && First > 0);
                        Arrow2Down = (e.Y > Height - 65 && Items.Count - First > ButtonsPerPage);
                    }
                }

                // Returns null inside the arrow zones and past the last item, so clicked is
                // cleared there and an arrow press never raises ButtonClick.
                ButtonBarItem item = GetItemAtCoordinates(e.X, e.Y);
                clicked = item;
                if (item != null)
                {
                    item.IsDown = true;
                    clicked = item;
                }

                Refresh();
            }
            finally
            {
                // Runs in finally so MouseDown subscribers are still notified if hit-testing
                // throws.
                base.OnMouseDown(e);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // Plain Click subscribers run before ButtonClick.
            base.OnClick(e);

            try
            {
                if (clicked != null)
                {
                    if (ButtonClick != null)
                        ButtonClick(clicked);

                    clicked.IsDown = false;
                }
            }
            finally
            {
                // Cleared even if a ButtonClick handler throws, so the next click cannot report a
                // stale item.
                clicked = null;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (IsDown)
                {
                    // First moves by exactly one per press; OnMouseDown only sets a flag when that
                    // step stays in range, so no clamp is needed here.
                    if (Arrow1Down)
                        First -= 1;
                    if (Arrow2Down)
                        First += 1;

                    Arrow1Down = false;
                    Arrow2Down = false;
                    IsDown = false;

                    // Releases every item, not only the one that was pressed, so no button stays
                    // drawn as pressed.
                    for (int i = 0; i < Items.Count; i++)
                        Items[i].IsDown = false;
                }
            }
            finally
            {
                Refresh();
                base.OnMouseUp(e);
            }
        }
       
        /// <summary>
        /// Converts a point to a slot index on the current page (0 to ButtonsPerPage - 1) or -1 for
        /// an arrow zone. Example: Width 400, 5 items, 3 per page, x = 200 gives xPosition 136, a
        /// button area of 272, a slot width of 90 and index 1. The integer remainder can yield
        /// index ButtonsPerPage at the far edge; GetItemAtCoordinates filters that out.
        /// </summary>
        protected int GetButtonIndex(int x, int y)
        {
            int SingleButtonWidth;
            int SingleButtonHeight;
            int ButtonArea;

            int Index;

            if (Orientation == ButtonBarOrientation.Horizontal)
            {
                int xPosition = x;

                if (Items.Count > ButtonsPerPage)
                {
                    // With paging, the 64-pixel strips at both ends belong to the arrows and the
                    // slots share what lies between them.
                    if (xPosition < 65 || xPosition > Width - 64)
                        return -1;

                    xPosition = xPosition - 64;
                    ButtonArea = Width - 128;
                }
                else
                {
                    // Without paging the slots fill the whole width. Example: Width 300, 3 per
                    // page, x = 250 gives a slot width of 100 and index 2.
                    ButtonArea = Width;
                }

                SingleButtonWidth = ButtonArea / ButtonsPerPage;
                Index = xPosition / SingleButtonWidth;
            }
            else
            {
                int yPosition = y;
                if (Items.Count > ButtonsPerPage)
                {
                    if (yPosition < 65 || yPosition > Height - 64)
                        return -1;

                    yPosition = yPosition - 64;
                    ButtonArea = Height - 128;
                }
                else
                {
                    ButtonArea = Height;
                }

                SingleButtonHeight = ButtonArea / ButtonsPerPage;
                Index = yPosition / SingleButtonHeight;
            }

            return Index;
        }
        /// <summary>
        /// Maps a page slot to the item index First + slot and returns null for arrows, surplus
        /// slots and empty trailing slots.
        /// </summary>
        protected ButtonBarItem GetItemAtCoordinates(int x, int y)
        {
            int index = GetButtonIndex(x, y);
            if (index < 0 || index >= ButtonsPerPage || First + index >= Items.Count)
                return null;

            return Items[First + index];
        }

        /// <summary>
        /// Direction 1 points right, 2 up, 3 down and any other value left. The triangle is inset 8
        /// pixels plus BorderWidth from rect. The fourth point repeats the first to close the
        /// polygon. The base is stroked dim gray and the two sides white for a bevelled look.
        /// </summary>
        private void DrawArrow(Graphics g, Rectangle rect, int direction, Color color)
        {
            Point[] arrow = new Point[4];

            using (SolidBrush fill = new SolidBrush(color))
            using (Pen dark = new Pen(Color.DimGray))
            using (Pen light = new Pen(Color.White))
            switch (direction)
            {
                case 1:  // right
                    arrow[0] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height / 2);
                    arrow[1] = new Point(rect.X + BorderWidth + 8, rect.Y + 8 + BorderWidth);
                    arrow[2] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height - 8 - BorderWidth);
                    arrow[3] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height / 2);

                    g.FillPolygon(fill, arrow);
                    g.DrawLine(dark, arrow[1], arrow[2]);
                    g.DrawLine(light, arrow[2], arrow[3]);
                    g.DrawLine(light, arrow[0], arrow[1]);
                    break;
                case 2:  // Top
                    arrow[0] = new Point(rect.X + rect.Width / 2, rect.Y + BorderWidth + 8);
                    arrow[1] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height - 8 - BorderWidth);
                    arrow[2] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height - 8 - BorderWidth);
                    arrow[3] = new Point(rect.X + rect.Width / 2, rect.Y + BorderWidth + 8);

                    g.FillPolygon(fill, arrow);
                    g.DrawLine(dark, arrow[1], arrow[2]);
                    g.DrawLine(light, arrow[2], arrow[3]);
                    g.DrawLine(light, arrow[0], arrow[1]);
                    break;
                case 3: // Bottom
                    arrow[0] = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - BorderWidth - 8);
                    arrow[1] = new Point(rect.X + BorderWidth + 8, rect.Y + 8 + BorderWidth);
                    arrow[2] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + 8 + BorderWidth);
                    arrow[3] = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height - BorderWidth - 8);

                    g.FillPolygon(fill, arrow);
                    g.DrawLine(dark, arrow[1], arrow[2]);
                    g.DrawLine(light, arrow[2], arrow[3]);
                    g.DrawLine(light, arrow[0], arrow[1]);
                    break;
                default:  // Left
                    arrow[0] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height / 2);
                    arrow[1] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + 8 + BorderWidth);
                    arrow[2] = new Point(rect.X + rect.Width - BorderWidth - 8, rect.Y + rect.Height - 8 - BorderWidth);
                    arrow[3] = new Point(rect.X + BorderWidth + 8, rect.Y + rect.Height / 2);

                    g.FillPolygon(fill, arrow);
                    g.DrawLine(dark, arrow[1], arrow[2]);
                    g.DrawLine(light, arrow[2], arrow[3]);
                    g.DrawLine(light, arrow[0], arrow[1]);
                    break;
            }
        }

        /// <summary>
        /// Lookup order is the item's own Image, then ImageName in Images, then ImageIndex. A name
        /// that is set but missing from the list returns null without falling back to the index. An
        /// item whose ImageIndex was never assigned holds 0 and so takes the first image when
        /// Images is set.
        /// </summary>
        private System.Drawing.Image GetImage(ButtonBarItem item)
        {
            if (item.Image == null)
            {
                if (Images != null && !string.IsNullOrEmpty(item.ImageName))
                    return Images.Images.ContainsKey(item.ImageName) ? Images.Images[item.ImageName] : null;
                if (Images != null && item.ImageIndex >= 0)
                    return Images.Images[item.ImageIndex];
                else
                    return null;
            }
            else
                return item.Image;
        }

        /// <summary>
        /// Draws at the image's own size, not scaled to rect: it is centred on rect's width and
        /// placed at rect.Y, and rect's height is not used.
        /// </summary>
        private void DrawButtonImage(Graphics g, ButtonBarItem item, Rectangle rect)
        {
            Bitmap img = (Bitmap)GetImage(item);
            try
            {
                if (img == null)
                {
                    // Fallback icons chosen by caption prefix, ignoring case. The checks are
                    // independent, so the last matching prefix wins, and any caption beginning
                    // with "NO", such as "Note", gets the close icon.
                    string text = item.Caption.ToUpper();
                    if (text.StartsWith("CANCEL")) img = Manager.Properties.Resources.cancel_32;
                    if (text.StartsWith("OK")) img = Manager.Properties.Resources.ok_32;
                    if (text.StartsWith("YES")) img = Manager.Properties.Resources.ok_32;
                    if (text.StartsWith("RETRY")) img = Manager.Properties.Resources.refresh_32;
                    if (text.StartsWith("NO")) img = Manager.Properties.Resources.close_a_32;
                    if (text.StartsWith("ABORT")) img = Manager.Properties.Resources.close_b_32;
                    if (text.StartsWith("ADD")) img = Manager.Properties.Resources.add_32;
                }

                if (img == null)
                    return;

                // Centred horizontally in rect. The vertical position is rect.Y.
                g.DrawImage(img, rect.X + (rect.Width / 2) - (img.Width / 2), rect.Y);
            }
            finally
            {
                // The item's own Image is kept for the item. Any other image is treated as owned
                // by this single draw and disposed after drawing.
                if (img != null && img != item.Image)
                    img.Dispose();
            }
        }
        /// <summary>
        /// Lays out and draws the visible items in the slots of rect. Example for a row: rect width
        /// 272, 3 per page, BorderWidth 1 gives a slot width of 90, a button width of 82, and the
        /// first button at x = 64 + 1 + 2 = 67. Slots past the last item stay empty.
        /// </summary>
        private void DrawButtons(Graphics g, Rectangle rect)
        {
            if (Items.Count == 0)
                return;

            System.Drawing.Rectangle ItemRect;
            ItemRect = default(Rectangle);
            Pen p = new Pen(BorderColor);
            Brush pressedBrush = new SolidBrush(TextColorPressed);
            Brush brush = new SolidBrush(ForeColor);
            try
            {
                if (Orientation == ButtonBarOrientation.Horizontal)
                {
                    int SingleWidth = rect.Width / ButtonsPerPage;
                    ItemRect.Y = BorderWidth + 3;
                    ItemRect.Width = SingleWidth - BorderWidth * 2 - 6;
                    ItemRect.Height = rect.Height - BorderWidth * 2 - 9;

                    for (int i = 0; i < ButtonsPerPage; i++)
                    {
                        if (First + i < Items.Count)
                        {
                            ItemRect.X = i * SingleWidth + rect.Left + BorderWidth + 2;
                            ButtonBarItem item = Items[First + i];
                            SizeF size = g.MeasureString(item.Caption, Font);
                            Rectangle imgRect;
                            imgRect = default(Rectangle);
                            // The image square is the button height minus the caption height and a
                            // 4-pixel margin, which leaves room for the caption drawn at the
                            // bottom centre.
                            imgRect.Height = ItemRect.Height - 4 - Convert.ToInt32(size.Height);
                            imgRect.Width = imgRect.Height;
                            imgRect.X = ItemRect.X + (ItemRect.Width / 2 - imgRect.Width / 2);
                            imgRect.Y = ItemRect.Y + 2;
                            // For a pressed button the rounded fill is painted first so the image
                            // and caption land on top of it. The caption also switches to
                            // TextColorPressed.
                            if (item.IsDown)
                            {
                                g.FillRoundedRectangle(p, ButtonColorPressed, ItemRect, new Size(8, 8));
                                DrawButtonImage(g, item, imgRect);
                                g.Draw3DText(item.Caption, Font, pressedBrush, ItemRect, TextAlignment.BottomCenter, TextStyle, Offset, HighlightColor, ShadowColor, 0);
                            }
                            else
                            {
                                DrawButtonImage(g, item, imgRect);
                                g.Draw3DText(item.Caption, Font, brush, ItemRect, TextAlignment.BottomCenter, TextStyle, Offset, HighlightColor, ShadowColor, 0);
                            }
                        }
                    }
                }
                else
                {
                    // In a column the slots divide the height. Each button spans the bar's width
                    // minus the borders and a 9-pixel margin.
                    int SingleHeight = rect.Height / ButtonsPerPage;
                    ItemRect.X = rect.Left + BorderWidth + 3;
                    ItemRect.Width = rect.Width - BorderWidth * 2 - 9;
                    ItemRect.Height = SingleHeight - BorderWidth * 2 - 6;

                    for (int i = 0; i < ButtonsPerPage; i++)
                    {
                        if (First + i < Items.Count)
                        {
                            ItemRect.Y = i * SingleHeight + rect.Top + BorderWidth + 2;
                            ButtonBarItem item = Items[First + i];
                            SizeF size = g.MeasureString(item.Caption, Font);
                            Rectangle imgRect;
                            imgRect = default(Rectangle);
                            imgRect.Height = ItemRect.Height - 4 - Convert.ToInt32(size.Height);
                            imgRect.Width = imgRect.Height;
                            imgRect.X = ItemRect.X + (ItemRect.Width / 2 - imgRect.Width / 2);
                            imgRect.Y = ItemRect.Y + 2;
                            if (item.IsDown)
                            {
                                g.FillRoundedRectangle(p, ButtonColorPressed, ItemRect, new Size(8, 8));
                                DrawButtonImage(g, item, imgRect);
                                g.Draw3DText(item.Caption, Font, pressedBrush, ItemRect, TextAlignment.BottomCenter, TextStyle, Offset, HighlightColor, ShadowColor, 0);
                            }
                            else
                            {
                                DrawButtonImage(g, item, imgRect);
                                g.Draw3DText(item.Caption, Font, brush, ItemRect, TextAlignment.BottomCenter, TextStyle, Offset, HighlightColor, ShadowColor, 0);
                            }
                        }
                    }
                }
            }
            finally
            {
                p.Dispose();
                brush.Dispose();
                pressedBrush.Dispose();
            }
        }
        /// <summary>
        /// Without paging the buttons take the whole client area. With paging, each arrow shows as
        /// pressed while it is held, normal while scrolling that way is possible, and
        /// ArrowColorDisabled otherwise.
        /// </summary>
        private void DrawHorizontalBar(Graphics g)
        {
            if (Items.Count > ButtonsPerPage)
            {
                if (Arrow1Down)
                    DrawArrow(g, new Rectangle(0, 0, 64, Height), 0, ArrowColorPressed);
                else if (First > 0)
                    DrawArrow(g, new Rectangle(0, 0, 64, Height), 0, ArrowColor);
                else
                    DrawArrow(g, new Rectangle(0, 0, 64, Height), 0, ArrowColorDisabled);

                if (Arrow2Down)
                    DrawArrow(g, new Rectangle(ClientRectangle.Width - 64 - 4, 0, 64, ClientRectangle.Height), 1, ArrowColorPressed);
                else if (Items.Count - First > ButtonsPerPage)
                    DrawArrow(g, new Rectangle(ClientRectangle.Width - 64 - 4, 0, 64, ClientRectangle.Height), 1, ArrowColor);
                else
                    DrawArrow(g, new Rectangle(ClientRectangle.Width - 64 - 4, 0, 64, ClientRectangle.Height), 1, ArrowColorDisabled);

                // The buttons fill the band between the two 64-pixel arrow zones, the same band
                // GetButtonIndex measures.
                DrawButtons(g, new Rectangle(64, 0, ClientRectangle.Width - 128, ClientRectangle.Height));

                // Dividers at the inner edges of the arrow zones are drawn only for a visible
                // border.
                if (BorderWidth > 0 && BorderColor != Color.Transparent)
                {
                    DrawVerticalDivider(g, new Rectangle(64, 0, BorderWidth + 2, Height), BorderColor);
                    DrawVerticalDivider(g, new Rectangle(Width - 64, 0, BorderWidth + 2, Height), BorderColor);
                }
            }
            else
                DrawButtons(g, ClientRectangle);
        }
        /// <summary>
        /// Unlike the horizontal bar, the arrows here use only ArrowColor or ArrowColorPressed,
        /// with no disabled state.
        /// </summary>
        private void DrawVerticalBar(Graphics g)
        {
            if (Items.Count > ButtonsPerPage)
            {
                if (Arrow1Down)
                    DrawArrow(g, new Rectangle(0, 0, Width, 64), 2, ArrowColorPressed);
                else
                    DrawArrow(g, new Rectangle(0, 0, Width, 64), 2, ArrowColor);

                if (Arrow2Down)
                    DrawArrow(g, new Rectangle(0, Height - 64, Width, 64), 3, ArrowColorPressed);
                else
                    DrawArrow(g, new Rectangle(0, Height - 64, Width, 64), 3, ArrowColor);

                DrawButtons(g, new Rectangle(0, 64, ClientRectangle.Width, ClientRectangle.Height - 128));

                if (BorderWidth > 0 && BorderColor != Color.Transparent)
                {
                    DrawHorizontalDivider(g, new Rectangle(0, 64, Width, BorderWidth + 2), BorderColor);
                    DrawHorizontalDivider(g, new Rectangle(0, Height - 64, Width, BorderWidth + 2), BorderColor);
                }
            }
            else
                DrawButtons(g, ClientRectangle);
        }
        /// <summary>
        /// A BorderWidth-thick line in the given colour, edged by a white line above it and a dim
        /// gray line below it for a bevel. The x end point is taken from rect.Width, which matches
        /// only when rect starts at x = 0.
        /// </summary>
        private void DrawHorizontalDivider(Graphics g, Rectangle rect, Color color)
        {
            g.DrawLine(new Pen(color, BorderWidth), rect.X + 1, rect.Y, rect.Width - 2, rect.Y);
            g.DrawLine(new Pen(System.Drawing.Color.White), rect.X + BorderWidth + 2, rect.Y - BorderWidth / 2 - 1, rect.Width - BorderWidth * 2 + 1, rect.Y - BorderWidth / 2 - 1);
            g.DrawLine(new Pen(System.Drawing.Color.DimGray), rect.X + BorderWidth + 2, rect.Y + BorderWidth / 2, rect.Width - BorderWidth * 2 + 1, rect.Y + BorderWidth / 2);
        }
        /// <summary>
        /// The vertical counterpart: the coloured line sits at rect.X, edged white on the left and
        /// dim gray on the right.
        /// </summary>
        private void DrawVerticalDivider(Graphics g, Rectangle rect, Color color)
        {
            g.DrawLine(new Pen(color, BorderWidth), rect.X, rect.Y + 1, rect.X, rect.Y + rect.Height - 1);
            g.DrawLine(new Pen(System.Drawing.Color.White), rect.X - BorderWidth / 2 - 1, rect.Y + BorderWidth + 1, rect.X - BorderWidth / 2 - 1, rect.Y + rect.Height - BorderWidth - 2);
            g.DrawLine(new Pen(System.Drawing.Color.DimGray), rect.X + BorderWidth / 2, rect.Y + BorderWidth + 1, rect.X + BorderWidth / 2, rect.Y + rect.Height - BorderWidth - 2);
        }

        /// <summary>
        /// Appends the list as given, duplicates included. Adding items does not repaint, so
        /// callers need to Refresh.
        /// </summary>
        public void AddItems(List<ButtonBarItem> buttons)
        {
            foreach (var item in buttons)
            {
                Items.Add(item);
            }
        }

        public ButtonBarItem AddItem(string Caption)
        {
            return AddItem(Caption, string.Empty, -1);
        }

        public ButtonBarItem AddItem(string Caption, int ImageIndex)
        {
            return AddItem(Caption, string.Empty, ImageIndex);
        }

        /// <summary>
        /// Passing string.Empty makes overload resolution choose the (Bitmap, string Tag) overload,
        /// so Tag ends up empty and Value stays null.
        /// </summary>
        public ButtonBarItem AddItem(string Caption, Bitmap Image)
        {
            return AddItem(Caption, Image, string.Empty);
        }

        /// <summary>
        /// Delegates to the (string Tag, int ImageIndex) overload with index -1, so GetImage finds
        /// no image from the list.
        /// </summary>
        public ButtonBarItem AddItem(string Caption, string Tag)
        {
            return AddItem(Caption, Tag, -1);
        }

        public ButtonBarItem AddItem(string Caption, Bitmap Image, object Value)
        {
            ButtonBarItem item = new ButtonBarItem();

            item.Caption = Caption;
            item.Image = Image;
            item.Value = Value;

            Items.Add(item);
            return item;
        }

        public ButtonBarItem AddItem(string Caption, int ImageIndex, object Value)
        {
            ButtonBarItem item = new ButtonBarItem();

            item.Caption = Caption;
            item.ImageIndex = ImageIndex;
            item.Value = Value;

            Items.Add(item);
            return item;
        }

        public ButtonBarItem AddItem(string Caption, Bitmap Image, string Tag)
        {
            ButtonBarItem item = new ButtonBarItem();

            item.Caption = Caption;
            item.Image = Image;
            item.Tag = Tag;

            Items.Add(item);
            return item;
        }

        public ButtonBarItem AddItem(string Caption, string Tag, int ImageIndex)
        {
            ButtonBarItem item = new ButtonBarItem();

            item.Caption = Caption;
            item.ImageIndex = ImageIndex;
            item.Tag = Tag;

            Items.Add(item);
            return item;
        }

        public ButtonBarItem AddItem(string Caption, string Tag, string ImageName)
        {
            ButtonBarItem item = new ButtonBarItem();

            item.Caption = Caption;
            item.ImageName = ImageName;
            item.Tag = Tag;

            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Returns the first exact, case-sensitive caption match, or -1 if there is none.
        /// </summary>
        public int IndexOfItem(string Caption)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Caption == Caption)
                    return i;
            }
            return -1;
        }

        public void RemoveItem(string Caption)
        {
            if (IndexOfItem(Caption) != -1)
                Items.Remove(Items[IndexOfItem(Caption)]);
            // Pulls First back so the last page stays full. Example: 6 items, 3 per page, First 3;
            // after a removal, 5 items gives Min(3, 2) = 2. With ButtonsPerPage items or fewer it
            // becomes 0.
            First = Math.Max(0, Math.Min(First, Items.Count - ButtonsPerPage));
        }

        // Event to be Raised to run methods subscribed to event.
        public event ButtonClickEventHandler ButtonClick;

        #region Customizable Properties
        /// <summary>
        /// Each themed property works the same way. While UseTheme is true the getter returns the
        /// Theme value, so a value set here is stored but not shown until UseTheme is off. Setters
        /// repaint at once.
        /// </summary>
        public Color ArrowColor
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.ArrowColor;
                }
                else
                {
                    return _ArrowColor;
                }
            }
            set
            {
                _ArrowColor = value;
                Refresh(); 
            }
        }
        public Color ArrowColorDisabled
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.ArrowColorDisabled;
                }
                else
                {
                    return _ArrowColorDisabled;
                }
            }
            set
            {
                _ArrowColorDisabled = value;
                Refresh(); 
            }
        }
        public Color ArrowColorPressed
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.ArrowColorPressed;
                }
                else
                {
                    return _ArrowColorPressed;
                }
            }
            set
            {
                _ArrowColorPressed = value;
                Refresh(); 
            }
        }
        public Color BorderColor
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.BorderColor;
                }
                else
                {
                    return _BorderColor;
                }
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
                if (UseTheme)
                {
                    return Theme.BorderWidth;
                }
                else
                {
                    return _BorderWidth;
                }
            }
            set
            {
                _BorderWidth = value;
                Refresh(); 
            }
        }
        public Color ButtonColorPressed
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.ButtonBar_ButtonPressed;
                }
                else
                {
                    return _ButtonColorPressed;
                }
            }
            set { _ButtonColorPressed = value; Refresh(); }
        }
        /// <summary>
        /// Not themed. Changing it repaints but does not re-clamp First.
        /// </summary>
        public int ButtonsPerPage
        {
            get { return _ButtonsPerPage; }
            set 
            {
                _ButtonsPerPage = value;
                Refresh(); 
            }
        }
        /// <summary>
        /// Declared with new, so code that reads ForeColor through a Control reference gets the
        /// base value, not the theme colour.
        /// </summary>
        public new Color ForeColor
        {
            get 
            {
                if (UseTheme)
                {
                    return Theme.Text_Color;
                }
                else
                {
                    return base.ForeColor;
                }
            }
            set {  base.ForeColor = value; Refresh(); }
        }
        public Color GradientEnd
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.ButtonBar_GradientEnd;
                }
                else
                {
                    return _GradientEnd;
                }
            }
            set
            {
                _GradientEnd = value;
                Refresh(); 
            }
        }
        public Color GradientStart
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.ButtonBar_GradientStart;
                }
                else
                {
                    return _GradientStart;
                }
            }
            set
            {
                _GradientStart = value;
                Refresh(); 
            }
        }
        public Color HighlightColor
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Text_HighlightColor;
                }
                else
                {
                    return _HighlightColor;
                }
            }
            set
            {
                _HighlightColor = value;
                Refresh(); 
            }
        }
        /// <summary>
        /// Setting the list does not repaint.
        /// </summary>
        public ImageList Images
        {
            get { return _Images; }
            set { _Images = value; }
        }
        /// <summary>
        /// The live list is exposed, so direct edits bypass the clamp on First in RemoveItem and
        /// need an explicit Refresh.
        /// </summary>
        public List<ButtonBarItem> Items
        {
            get { return _Items; }
        }
        public int Offset
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Text_Offset;
                }
                else
                {
                    return _Offset;
                }
            }
            set
            {
                _Offset = value;
                Refresh(); 
            }
        }
        /// <summary>
        /// Switches the layout, hit-testing and gradient direction together.
        /// </summary>
        public ButtonBarOrientation Orientation
        {
            get { return _Orientation; }
            set { _Orientation = value; Refresh(); }
        }

        public Color ShadowColor
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Text_ShadowColor;
                }
                else
                {
                    return _ShadowColor;
                }
            }
            set
            {
                _ShadowColor = value;
                Refresh(); 
            }
        }
        /// <summary>
        /// Not themed; it is the caption colour for a pressed button.
        /// </summary>
        public Color TextColorPressed
        {
            get 
            {
                return _TextColorPressed; 
            }
            set 
            { 
                _TextColorPressed = value; 
                Refresh(); 
            }
        }
        public TextStyle TextStyle
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Text_TextStyle;
                }
                else
                {
                    return _TextStyle;
                }
            }
            set
            {
                _TextStyle = value;
                Refresh(); 
            }
        }
        #endregion


        #region --- Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }

    /// <summary>
    /// Plain data for one button. IsDown is set and cleared by ButtonBar during a press and drives
    /// the pressed drawing.
    /// </summary>
    public class ButtonBarItem
    {
        #region --- Constructors ---------------------------
        public ButtonBarItem()
        {
        }
        #endregion

        #region --- Properties
        public string Caption { get; set; }
        public System.Drawing.Image Image { get; set; }
        public int ImageIndex { get; set; }
        public string ImageName { get; set; }
        public bool IsDown { get; set; }
        public string Tag { get; set; }
        public object Value { get; set; }
        #endregion
    }
}
