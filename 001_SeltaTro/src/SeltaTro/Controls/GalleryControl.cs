/*
 * Shows the GalleryItem entries in Items as a paged grid of Rows by Columns buttons, each with an
 * optional image and a word-wrapped caption, and lets the user page with arrow buttons and pick
 * items by clicking. OnPaint computes the layout rectangles (left and right arrow strips, a bottom
 * page label and the center grid) into fields and paints everything into an off-screen bitmap.
 * OnMouseDown and GetItemAtCoordinates hit-test against those same rectangles, so clicks map to
 * cells only after a paint has laid them out. Pressing an arrow steps the page at once and enables
 * a timer that keeps stepping while the button is held; OnMouseUp stops it. Item state lives on
 * each GalleryItem's IsDown flag, together with SelectedItems in multi-select mode or pressedItem
 * in single-select mode, whose click events OnMouseUp raises. Many appearance properties return
 * Theme values while UseTheme is set.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Data;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
    /// <summary>
    /// Derives from ThemedControl, whose UseTheme and Theme members the property getters consult.
    /// It creates no child controls: every item, arrow and label is drawn. Items is the one source
    /// for both painting and hit testing, laid out page by page in row-major order.
    /// </summary>
    public class GalleryControl : ThemedControl
    {
        /// <summary>
        /// Width in pixels of the left and right arrow strips; OnPaint also uses it to inset the
        /// center grid when there is more than one page.
        /// </summary>
        private const int ArrowSize = 64;

        #region Declare Variables
        /// <summary>
        /// Re-entry guard for OnMouseUp: it is false while the click events run, so a nested
        /// mouse-up arriving from inside an ItemClicked or SelectedIndexChanged handler is ignored.
        /// </summary>
        private bool canclick = true;
        /// <summary>
        /// Size of the page label text measured in the last OnPaint; its height sets the height of
        /// the bottom strip.
        /// </summary>
        private SizeF lblSize;
        private List<GalleryItem> _Items = new List<GalleryItem>();
        /// <summary>
        /// In multi-select mode OnMouseDown changes this list and each item's IsDown flag together;
        /// SelectItem also adds here. Membership is checked by reference.
        /// </summary>
        private List<GalleryItem> _SelectedItems = new List<GalleryItem>();
        private Color _ArrowColor = Color.Black;
        private Color _ArrowColorDisabled = Color.DarkGray;
        private Color _ArrowColorPressed = Color.Green;
        private int _BorderWidth;
        private Color _BorderColor = Color.Black;
        private Color _ButtonBorderColor = Color.Transparent;
        private int _ButtonBorderWidth = 1;
        private Color _ButtonColor = Color.Transparent;
        private Color _ButtonColorPressed = Color.White;
        private int _Columns = 3;
        private Color _GradientEnd = Color.DarkBlue;
        private Color _GradientStart = Color.RoyalBlue;
        private Color _HighlightColor = Color.White;
        private ImageList _Images;
        private bool _MultiSelect;
        private int _Rows = 2;
        private int _SelectedPage;
        private Color _ShadowColor;
        private int _ShadowDepth;
        private int _Spacing = 4;
        private Color _TextColor = Color.Black;
        private Color _TextColorPressed = Color.Black;

        private int button_height;
        /// <summary>
        /// Layout rectangles recomputed by every OnPaint. OnMouseDown, GetItemAtCoordinates,
        /// rowHeight and columnWidth read them, so before the first paint they are all empty.
        /// </summary>
        private Rectangle bottom_rectangle;
        private Rectangle center_rectangle;
        private Rectangle left_rectangle;
        private Rectangle right_rectangle;

        /// <summary>
        /// Set while an arrow is held: they pick the pressed arrow colour in OnPaint and tell
        /// timer1_Tick which way to keep stepping; OnMouseUp clears them.
        /// </summary>
        private bool leftDown;
        private bool rightDown;
        /// <summary>
        /// Item pressed in single-select mode, kept from OnMouseDown until OnMouseUp reports and
        /// releases it.
        /// </summary>
        private GalleryItem pressedItem;

        /// <summary>
        /// Earliest time the held-arrow timer may step again: 1.5 seconds after the press, then 250
        /// ms after each repeated step.
        /// </summary>
        private DateTime StepTime;
        private System.ComponentModel.IContainer components;
        private Timer timer1;
        private TextStyle _TextStyle;
        #endregion

        #region Delegates
        public delegate void IndexChangedHandler(object sender, int index);
        public delegate void ItemClickedHandler(object sender, GalleryItem item);
        public delegate void PageChangeHandler(object sender);
        #endregion

        #region Events
        /// <summary>
        /// Raised from OnMouseUp only in single-select mode, with the item pressed in OnMouseDown.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public event ItemClickedHandler ItemClicked;
        /// <summary>
        /// Raised on every assignment to SelectedPage, including one that sets the same page again,
        /// and so also by ClearAll and each arrow step.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public event PageChangeHandler PageChanged;
        /// <summary>
        /// Carries the position of the pressed item in Items, not its position within the current
        /// page.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public event IndexChangedHandler SelectedIndexChanged;
        #endregion

        #region Constructor

        /// <summary>
        /// Only creates the repeat timer; the layout rectangles stay empty until the first paint.
        /// </summary>
        public GalleryControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Steps one page back and wraps from the first page to the last: with 3 pages, page 0 goes
        /// to 2. The SelectedPage setter raises PageChanged but does not repaint.
        /// </summary>
        protected void PreviousPage()
        {
            if (SelectedPage > 0)
                SelectedPage--;
            else
                SelectedPage = pageCount - 1;
        }

        /// <summary>
        /// Steps one page forward and wraps from the last page back to page 0.
        /// </summary>
        protected void NextPage()
        {
            if (SelectedPage < pageCount - 1)
                SelectedPage++;
            else
                SelectedPage = 0;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Adds an item whose image comes from the ImageList at imageIndex; it is appended to the
        /// end of Items and no repaint is requested.
        /// </summary>
        public GalleryItem AddItem(string caption, int imageIndex, object Value)
        {
            var Item = new GalleryItem();
            Item.Caption = caption;
            Item.ImageIndex = imageIndex;
            Item.Value = Value;
            Items.Add(Item);
            return Item;
        }

        /// <summary>
        /// Adds an item with its own Image, which DrawItem prefers over any ImageList index.
        /// </summary>
        public GalleryItem AddItem(String caption, Image image, Object Value)
        {
            var Item = new GalleryItem();
            Item.Caption = caption;
            Item.Image = image;
            Item.Value = Value;
            Items.Add(Item);
            return Item;
        }

        public void AddItems(List<String> items)
        {
            AddItems(items.ToArray());
        }

        /// <summary>
        /// Each string becomes both caption and Value; passing null as the image selects the Image
        /// overload, since null cannot convert to int.
        /// </summary>
        public void AddItems(String[] items)
        {
            foreach (String item in items)
            {
                AddItem(item, null, item);
            }
        }

        /// <summary>
        /// Captions only: ImageMember and ValueMember both end up empty, so each item's Value is
        /// the source element itself.
        /// </summary>
        public void AddItems<T>(List<T> items, String CaptionMember)
        {
            AddItems<T>(items, CaptionMember, String.Empty);
        }

        public void AddItems<T>(List<T> items, String CaptionMember, String ImageMember)
        {
            AddItems<T>(items, CaptionMember, String.Empty, ImageMember);
        }

        /// <summary>
        /// Reads the named public properties of each element through GetProperty. The caption uses
        /// ToString, so a null caption value throws. An int image value becomes ImageIndex; any
        /// other value is cast to Image, so null leaves no image and another type throws
        /// InvalidCastException. An empty ValueMember stores the element itself as Value.
        /// </summary>
        public void AddItems<T>(List<T> items, String CaptionMember, String ValueMember, String ImageMember)
        {
            foreach (var item in items)
            {
                var gi = new GalleryItem();

                if (!String.IsNullOrEmpty(CaptionMember))
                    gi.Caption = GetProperty(item, CaptionMember).ToString();

                if (!String.IsNullOrEmpty(ImageMember))
                {
                    var image = GetProperty(item, ImageMember);
                    if (image is int || image is Int32)
                        gi.ImageIndex = (int)image;
                    else
                        gi.Image = (Image)image;
                }
                if (!string.IsNullOrEmpty(ValueMember))
                    gi.Value = GetProperty(item, ValueMember);
                else
                    gi.Value = item;

                Items.Add(gi);
            }
        }

        public void AddItems(object[] items, String CaptionMember, String ImageMember)
        {
            AddItems(items, CaptionMember, String.Empty, ImageMember);
        }

        /// <summary>
        /// Same mapping as the generic overload, except that the caption value is cast to string
        /// instead of converted with ToString, so a non-string property throws InvalidCastException
        /// while null gives a null caption.
        /// </summary>
        public void AddItems(object[] items, String CaptionMember, String ValueMember, String ImageMember)
        {
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                var gi = new GalleryItem();
                if (!String.IsNullOrEmpty(CaptionMember))
                {
                    gi.Caption = (string)GetProperty(item, CaptionMember);
                }
                if (!string.IsNullOrEmpty(ImageMember))
                {
                    var image = GetProperty(item, ImageMember);
                    if (image is int || image is Int32)
                    {
                        gi.ImageIndex = (int)image;
                    }
                    else
                    {
                        gi.Image = (Image)image;
                    }
                }

                if (!string.IsNullOrEmpty(ValueMember))
                {
                    gi.Value = GetProperty(item, ValueMember);
                }
                else
                {
                    gi.Value = item;
                }
                Items.Add(gi);
            }
        }

        /// <summary>
        /// Internal Use
        /// </summary>
        protected virtual object GetProperty(object item, string Name)
        {
            // Looks up a public property by its exact, case-sensitive name on the runtime type of
            // item, so elements of a mixed array may have different types. Each failure throws a
            // plain Exception. Being virtual, a derived control can read values another way.
            if (item == null)
            {
                throw new Exception("Null item");
            }
            if (string.IsNullOrEmpty(Name))
            {
                throw new Exception("Missing property name");
            }
            PropertyInfo PropertyInfo = item.GetType().GetProperty(Name);
            if (PropertyInfo == null)
            {
                throw new Exception(String.Format("Property {0} not found", Name));
            }
            return PropertyInfo.GetValue(item, null);
        }

        /// <summary>
        /// Also resets SelectedPage to 0, which raises PageChanged; no repaint is requested.
        /// </summary>
        public void ClearAll()
        {
            Items.Clear();
            SelectedItems.Clear();
            this.SelectedPage = 0;
        }

        /// <summary>
        /// Adds the item once; a second call with the same instance changes nothing. IsDown is set
        /// at once so the item draws as pressed on the next paint, which this method does not
        /// request.
        /// </summary>
        public void SelectItem(GalleryItem Value)
        {
            if (SelectedItems.Where(item => item == Value).FirstOrDefault() == null)
            {
                SelectedItems.Add(Value);
                Value.IsDown = true;
            }
        }

        /// <summary>
        /// Both sides of == are typed object, so this compares references: a separately boxed
        /// number or a string built at run time will not match an equal value stored in Items.
        /// Every item whose Value matches is selected.
        /// </summary>
        public void SelectItem(object Value)
        {
            var selecteditems = Items.Where(item => item.Value == Value).ToList();
            foreach (var gi in selecteditems)
            {
                if (SelectedItems.Where(item => item == gi).FirstOrDefault() == null)
                {
                    SelectedItems.Add(gi);
                    gi.IsDown = true;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The live list; adding or removing through it does not repaint.
        /// </summary>
        public List<GalleryItem> Items
        {
            get { return _Items; }
        }

        public List<GalleryItem> SelectedItems
        {
            get { return _SelectedItems; }
        }

        /// <summary>
        /// Like the other theme-backed properties below, the getter returns the Theme value while
        /// UseTheme is set, and the setter always stores the local value and repaints, so a value
        /// set while themed only shows once UseTheme is cleared.
        /// </summary>
        [System.ComponentModel.Category("Appearence")]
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

        [System.ComponentModel.Category("Appearence")]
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

        [System.ComponentModel.Category("Appearence")]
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

        [System.ComponentModel.Category("Appearence")]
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

        [System.ComponentModel.Category("Appearence")]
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

        [System.ComponentModel.Category("Appearence")]
        public Color ButtonBorderColor
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Gallery_ButtonBorderColor;
                }
                else
                {
                    return _ButtonBorderColor;
                }
            }
            set
            {
                _ButtonBorderColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Not theme-backed; DrawCaption subtracts it when placing a bottom caption.
        /// </summary>
        [System.ComponentModel.Category("Appearence")]
        public int ButtonBorderWidth
        {
            get { return _ButtonBorderWidth; }
            set
            {
                _ButtonBorderWidth = value;
                Refresh();
            }
        }

        [System.ComponentModel.Category("Appearence")]
        public Color ButtonColor
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Gallery_ButtonColor;
                }
                else
                {
                    return _ButtonColor;
                }
            }
            set
            {
                _ButtonColor = value;
                Refresh();
            }
        }

        [System.ComponentModel.Category("Appearence")]
        public Color ButtonColorPressed
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Gallery_ButtonPressed;
                }
                else
                {
                    return _ButtonColorPressed;
                }
            }
            set
            {
                _ButtonColorPressed = value;
                Refresh();
            }
        }

        /// <summary>
        /// Values below 1 are ignored, which keeps the divisions by Columns in columnWidth and
        /// DrawItems, and by itemsPerPage in pageCount, away from zero.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public int Columns
        {
            get { return _Columns; }
            set
            {
                if (value > 0)
                {
                    _Columns = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Declared with new, so code that reaches the control through a Control reference reads
        /// base.ForeColor and never the theme colour. OnPaint uses it for the page label.
        /// </summary>
        [System.ComponentModel.Category("Appearence")]
        new public Color ForeColor
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Gallery_ForeColor;
                }
                else
                {
                    return base.ForeColor;
                }
            }
            set
            {
                base.ForeColor = value;
                Refresh();
            }
        }
        [System.ComponentModel.Category("Appearence")]
        public Color GradientEnd
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Gallery_GradientEnd;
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

        [System.ComponentModel.Category("Appearence")]
        public Color GradientStart
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Gallery_GradientStart;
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

        [System.ComponentModel.Category("Appearence")]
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
        /// Assigning a new ImageList does not repaint.
        /// </summary>
        [System.ComponentModel.Category("Appearence")]
        public ImageList Images
        {
            get { return _Images; }
            set { _Images = value; }
        }

        /// <summary>
        /// Switching modes leaves existing IsDown flags and SelectedItems as they are.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public bool MultiSelect
        {
            get { return _MultiSelect; }
            set
            {
                _MultiSelect = value;
                Refresh();
            }
        }

        /// <summary>
        /// Values below 1 are ignored, keeping the divisions by Rows in rowHeight and DrawItems
        /// away from zero.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public int Rows
        {
            get { return _Rows; }
            set
            {
                if (value > 0)
                {
                    _Rows = value;
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Stores any value without range checks and does not repaint. PreviousPage and NextPage
        /// keep it between 0 and pageCount - 1 when there are items.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        public int SelectedPage
        {
            get { return _SelectedPage; }
            set
            {
                _SelectedPage = value;
                if (PageChanged != null)
                {
                    PageChanged(this);
                }
            }
        }

        [System.ComponentModel.Category("Appearence")]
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

        [System.ComponentModel.Category("Appearence")]
        public int ShadowDepth
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Text_Offset;
                }
                else
                {
                    return _ShadowDepth;
                }
            }
            set
            {
                _ShadowDepth = value;
                Refresh();
            }
        }

        /// <summary>
        /// Inset in pixels between a cell and its button, and inside each arrow strip;
        /// FormatCaption takes it off the wrap width again.
        /// </summary>
        [System.ComponentModel.Category("Appearence")]
        public int Spacing
        {
            get { return _Spacing; }
            set
            {
                _Spacing = value;
                Refresh();
            }
        }

        /// <summary>
        /// Unlike TextColorPressed, this getter ignores the theme.
        /// </summary>
        [System.ComponentModel.Category("Appearence")]
        public Color TextColor
        {
            get
            {
                return _TextColor;
            }
            set
            {
                _TextColor = value;
                Refresh();
            }
        }

        [System.ComponentModel.Category("Appearence")]
        public Color TextColorPressed
        {
            get
            {
                if (UseTheme)
                {
                    return Theme.Gallery_TextColorPressed;
                }
                else
                {
                    return _TextColorPressed;
                }
            }
            set
            {
                _TextColorPressed = value;
                Refresh();
            }
        }

        [System.ComponentModel.Category("Appearence")]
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

        /// <summary>
        /// Cells per page; with the default 2 rows by 3 columns that is 6.
        /// </summary>
        protected int itemsPerPage { get { return Rows * Columns; } }

        /// <summary>
        /// Rounds up so a partly filled last page counts: 7 items at 6 per page gives ceil(7 / 6.0)
        /// = 2 pages; no items gives 0.
        /// </summary>
        protected int pageCount
        {
            get
            {
                return (int)Math.Ceiling((double)Items.Count / (double)itemsPerPage);
            }
        }

        /// <summary>
        /// Cell size from the center rectangle of the last paint, by integer division, so any
        /// remainder pixels at the right and bottom of the grid are not drawn as part of a cell.
        /// </summary>
        protected int rowHeight { get { return center_rectangle.Height / Rows; } }

        protected int columnWidth { get { return center_rectangle.Width / Columns; } }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs on the UI thread while an arrow is held. A step waits for the first tick after
        /// StepTime, so holding an arrow steps once on the press, again after about 1.5 s, then
        /// roughly every 300 ms with the default 100 ms timer interval. Exceptions from a step or a
        /// PageChanged handler are discarded.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (leftDown && DateTime.Now > StepTime)
                {
                    StepTime = DateTime.Now.AddMilliseconds(250);
                    PreviousPage();
                }
                if (rightDown && DateTime.Now > StepTime)
                {
                    StepTime = DateTime.Now.AddMilliseconds(250);
                    NextPage();
                }
            }
            catch { }
        }

        /// <summary>
        /// Clicks above or below the center rectangle are ignored, which with several pages
        /// excludes the bottom label strip. Arrow hits are judged by X alone against the last
        /// painted arrow rectangles. An arrow press steps the page at once and enables the timer,
        /// and the item hit test still runs afterwards for the same point.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Y < center_rectangle.Y || e.Y > center_rectangle.Y + center_rectangle.Height)
                return;

            if (pageCount > 1)
            {
                if (e.X <= left_rectangle.X + left_rectangle.Width)
                {
                    leftDown = true;
                    StepTime = DateTime.Now.AddSeconds(1.5);
                    timer1.Enabled = true;
                    PreviousPage();
                }
            }

            if (pageCount > 0)
            {
                if (e.X >= right_rectangle.X)
                {
                    rightDown = true;
                    StepTime = DateTime.Now.AddSeconds(1.5);
                    timer1.Enabled = true;
                    NextPage();
                }
            }

            GalleryItem gi = GetItemAtCoordinates(e.X, e.Y);
            if (gi != null)
            {
                // Multi-select toggles membership and the highlight together, so SelectedItems and
                // IsDown stay in step. Single-select only marks the press and keeps the pressed item
                // for OnMouseUp, and never touches SelectedItems.
                if (MultiSelect)
                {
                    if (SelectedItems.IndexOf(gi) == -1)
                    {
                        SelectedItems.Add(gi);
                        gi.IsDown = true;
                    }
                    else
                    {
                        SelectedItems.Remove(gi);
                        gi.IsDown = false;
                    }
                }
                else
                {
                    gi.IsDown = true;
                    pressedItem = gi;
                }
            }
            // Refresh paints synchronously, so the page step and the pressed state show before the
            // button is released.
            Refresh();
        }

        /// <summary>
        /// Maps a point to an item on the current page: column and row come from integer division
        /// by the cell size, then index = itemsPerPage * SelectedPage + Columns * row + column.
        /// Example: 3 columns, 2 rows, page 1, a click in row 1, column 2 gives 6 * 1 + 3 * 1 + 2 =
        /// 11. Spacer items are returned like any other; an index past the end of Items gives null.
        /// </summary>
        private GalleryItem GetItemAtCoordinates(int x, int y)
        {
            if (x < center_rectangle.X || x > center_rectangle.X + center_rectangle.Width ||
                y < center_rectangle.Y || y > center_rectangle.Y + center_rectangle.Height)
            {
                return null;
            }
            int X = (x - center_rectangle.X) / columnWidth;
            int Y = (y - center_rectangle.Y) / rowHeight;
            int index = itemsPerPage * SelectedPage + Columns * Y + X;

            if (index >= 0 && index < Items.Count)
            {
                return Items[index];
            }
            return null;
        }

        /// <summary>
        /// In single-select mode, the item pressed in OnMouseDown is reported here and released,
        /// even if the pointer has moved off it. An item marked by SelectItem and not pressed is
        /// neither reported nor released. In multi-select mode no events are raised, and IsDown
        /// stays set as the selection mark.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (canclick)
            {
                canclick = false;
                try
                {
                    // Turning the timer off here is what ends the auto-repeat of a held arrow.
                    if (leftDown)
                    {
                        timer1.Enabled = false;
                        leftDown = false;
                    }

                    if (rightDown)
                    {
                        timer1.Enabled = false;
                        rightDown = false;
                    }

                    // Finds pressedItem by reference to get its index for SelectedIndexChanged; if
                    // the same instance sits in Items more than once, both events fire once per
                    // occurrence. Nothing fires after a press on an arrow or an empty cell.
                    for (int i = 0; i < Items.Count; i++)
                    {
                        GalleryItem item = Items[i];
                        if (item == pressedItem && !MultiSelect)
                        {
                            if (SelectedIndexChanged != null)
                            {
                                SelectedIndexChanged(this, i);
                            }
                            if (ItemClicked != null)
                            {
                                ItemClicked(this, item);
                            }
                            item.IsDown = false;
                        }
                    }
                    // Cleared even when the pressed item was removed from Items in the meantime,
                    // so an old press is not reported later.
                    pressedItem = null;
                    Refresh();
                }
                finally
                {
                    canclick = true;
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Left empty so the background is not painted separately; OnPaint covers the whole client
        /// area by copying its bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Draws the current page row by row, starting at index itemsPerPage * SelectedPage and
        /// stopping when Items runs out, so a short last page leaves trailing cells blank. A spacer
        /// still uses up its cell but is not drawn. With a theme it builds its own bold font and
        /// disposes it afterwards; otherwise it borrows the control's Font, which must not be
        /// disposed.
        /// </summary>
        private void DrawItems(Graphics g)
        {
            int start = itemsPerPage * SelectedPage;
            int width = center_rectangle.Width / Columns;
            int height = center_rectangle.Height / Rows;
            Rectangle rect = new Rectangle(0, 0, width, height);

            Font text_font = null;
            if (UseTheme)
            {
                text_font = new Font(Theme.Gallery_FontName,
                    Theme.Gallery_FontSize,
                    FontStyle.Bold);
            }
            else
            {
                text_font = Font;
            }

            for (int row = 0; row < Rows; row++)
            {
                for (int col = 0; col < Columns; col++)
                {
                    if (start < Items.Count)
                    {
                        GalleryItem item = Items[start++];
                        if (!item.IsSpacer)
                        {
                            rect.X = col * width + center_rectangle.X;
                            rect.Y = row * height + center_rectangle.Y;
                            DrawItem(g, item, rect, text_font);
                        }
                    }
                }
            }
            if (text_font != Font)
                text_font.Dispose();
        }
        /// <summary>
        /// Draws into a bitmap the size of the client area, then copies it to the screen in one
        /// call. The font is always a new instance, a copy of Font when unthemed, so the finally
        /// block can dispose it without touching the control's own Font.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Bitmap bmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            Font text_font;
            if (UseTheme)
            {
                text_font = new Font(Theme.Gallery_FontName,
                    Theme.Gallery_FontSize,
                    FontStyle.Bold);

            }
            else
            {
                text_font = new Font(Font.FontFamily.Name, Font.Size, Font.Style);
            }
            try
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.GradientFill(ClientRectangle, GradientStart, GradientEnd,
                        GraphicsExtension.FillDirection.TopToBottom);

                    // The label is built and measured even with one page, since its height sets
                    // the bottom strip and the arrow height; it is only drawn with several pages.
                    // It is measured with Font but drawn with text_font.
                    string message = String.Format("Page {0} of {1}", SelectedPage + 1, pageCount);
                    lblSize = g.MeasureString(message, Font);
                    // Example: client 400 by 300, BorderWidth 2, label height 15: the bottom strip
                    // has Y = 300 - 15 - 9 = 276 and height 23; the arrows are 64 wide and 300 - 4
                    // - 23 = 273 high, the right one at X = 400 - 64 - 2 = 334.
                    bottom_rectangle.X = BorderWidth;
                    bottom_rectangle.Y = ClientRectangle.Height - (int)lblSize.Height - 9;
                    bottom_rectangle.Height = (int)lblSize.Height + 8;
                    bottom_rectangle.Width = ClientRectangle.Width - BorderWidth * 2;
                    left_rectangle.X = BorderWidth;
                    left_rectangle.Y = BorderWidth;
                    left_rectangle.Width = ArrowSize;
                    left_rectangle.Height = ClientRectangle.Height - BorderWidth * 2 - bottom_rectangle.Height;
                    right_rectangle.X = ClientRectangle.Width - ArrowSize - BorderWidth;
                    right_rectangle.Y = left_rectangle.Y;
                    right_rectangle.Width = left_rectangle.Width;
                    right_rectangle.Height = left_rectangle.Height;

                    if (pageCount > 1)
                    {
                        // The grid sits between the arrows: with the numbers above, X = 66 and
                        // width 334 - 66 = 268.
                        center_rectangle.X = BorderWidth + ArrowSize;
                        center_rectangle.Y = BorderWidth;
                        center_rectangle.Width = right_rectangle.X - center_rectangle.X;
                        center_rectangle.Height = right_rectangle.Height;

                        if (leftDown)
                        {
                            DrawArrow(g, left_rectangle, 0, ArrowColorPressed);
                        }
                        else
                        {
                            DrawArrow(g, left_rectangle, 0, ArrowColor);
                        }
                        if (rightDown)
                        {
                            DrawArrow(g, right_rectangle, 1, ArrowColorPressed);
                        }
                        else
                        {
                            DrawArrow(g, right_rectangle, 1, ArrowColor);
                        }

                        using (Brush foreColor = new SolidBrush(ForeColor))
                        {
                            g.Draw3DText(message, text_font, foreColor, bottom_rectangle, TextAlignment.BottomCenter, TextStyle, ShadowDepth, HighlightColor, ShadowColor);
                        }
                    }
                    else
                    {
                        // With one page, or none, the grid takes the whole area inside the border,
                        // including where the arrows and label would go.
                        center_rectangle.X = BorderWidth;
                        center_rectangle.Y = BorderWidth;
                        center_rectangle.Width = ClientRectangle.Width - BorderWidth * 2;
                        center_rectangle.Height = ClientRectangle.Height - BorderWidth * 2;
                    }

                    if (Items.Count > 0)
                    {
                        DrawItems(g);
                    }
                    // Drawn last so it lies over the gradient and over any cell reaching the edge.
                    g.Draw3DBorder(ClientRectangle, BorderWidth, BorderColor);
                }
                pe.Graphics.DrawImage(bmp, 0, 0);
            }
            finally
            {
                bmp.Dispose();
                text_font.Dispose();
            }
        }

        /// <summary>
        /// Internal Method
        /// </summary>
        private List<string> FormatCaption(Graphics g, string Caption, Rectangle rect, Font text_font)
        {
            // Splits the caption at '\n' and word-wraps each piece wider than MaxLen, greedily
            // adding words to a line until the next one would overflow. A single word wider than
            // MaxLen stays whole on its own line. Lines that fit are trimmed, which also drops a
            // trailing '\r'.
            List<string> Lines = new List<string>();

            // rect is already the inset button rectangle, so Spacing is taken off a second time: a
            // 92-pixel button with Spacing 4 wraps at 92 - 8 - 4 = 80 pixels.
            int MaxLen = rect.Width - Spacing * 2 - 4;

            string[] Subs = Caption.Split('\n');
            foreach (var line in Subs)
            {
                if ((int)g.MeasureString(line, text_font).Width > MaxLen)
                {
                    string[] words = line.Replace('\r', ' ').Split(' ');
                    string part = string.Empty;
                    foreach (var word in words)
                    {
                        if (String.IsNullOrEmpty(part))
                        {
                            part = word;
                        }
                        else
                        {
                            if ((int)g.MeasureString(part + word, text_font).Width > MaxLen)
                            {
                                Lines.Add(part.Trim());
                                part = word;
                            }
                            else
                            {
                                part = part + " " + word;
                            }
                        }
                    }
                    if (!String.IsNullOrEmpty(part))
                        Lines.Add(part);
                }
                else
                {
                    Lines.Add(line.Trim());
                }
            }
            return Lines;
        }

        /// <summary>
        /// Draws the lines from FormatCaption one below another, centered horizontally, and returns
        /// the measured height of the whole caption, which counts its '\n' breaks but not the
        /// wrapping; an empty caption draws nothing and returns 0. DrawItem uses that height to
        /// make room for the image.
        /// </summary>
        private int DrawCaption(Graphics g, string Caption, Rectangle rect, Font text_font, Color text_color, TextAlignment position)
        {
            if (String.IsNullOrEmpty(Caption))
            {
                return 0;
            }

            using (SolidBrush text_brush = new SolidBrush(text_color))
            {
                int height = (int)g.MeasureString(Caption, text_font).Height;

                var lines = FormatCaption(g, Caption, rect, text_font);
                // The start Y is raised by twice Spacing, then placed. Example: rect Y 10, height
                // 92, Spacing 4, caption height 15, ButtonBorderWidth 1: bottom placement gives 10
                // - 8 + 92 - 15 - 1 - 2 = 76, center placement 10 - 8 + 46 - 7 = 41.
                rect.Y -= Spacing * 2;
                // Any position other than Center is placed at the bottom.
                if (position == TextAlignment.Center)
                    rect.Y += rect.Height / 2 - (height / 2);
                else
                    rect.Y += rect.Height - height - ButtonBorderWidth - 2;

                foreach (var caption in lines)
                {
                    g.Draw3DText(caption, 
                        text_font, 
                        text_brush, 
                        rect, 
                        TextAlignment.TopCenter, 
                        TextStyle, 
                        ShadowDepth,
                        HighlightColor,
                        ShadowColor);
                    rect.Y += (int)g.MeasureString(caption, text_font).Height;
                }
                return height;
            }
        }

        /// <summary>
        /// Draws one cell: a rounded button inside rect inset by Spacing, then either a centered
        /// caption or an image above a bottom caption. A pressed item always gets a button in
        /// ButtonColorPressed; an unpressed one gets a button only when ButtonColor is not
        /// transparent. A transparent ButtonBorderColor makes the outline take the fill colour.
        /// Being virtual, a derived control can draw cells its own way.
        /// </summary>
        protected virtual void DrawItem(Graphics g, GalleryItem item, Rectangle rect, Font text_font)
        {
            Pen BrdrPen = null;
            Color text_color;
            Bitmap image = null;

            Rectangle rect2 = new Rectangle(
                rect.X + Spacing,
                rect.Y + Spacing,
                rect.Width - (Spacing) * 2,
                rect.Height - Spacing * 2);

            try
            {
                if (item.IsDown)
                {
                    text_color = TextColorPressed;

                    if (ButtonBorderColor == Color.Transparent)
                    {
                        BrdrPen = new Pen(ButtonColorPressed);
                    }
                    else
                    {
                        BrdrPen = new Pen(ButtonBorderColor);
                    }
                    g.FillRoundedRectangle(BrdrPen, ButtonColorPressed, rect2,
                        new Size(16, 16));
                }
                else
                {
                    text_color = TextColor;

                    if (ButtonColor != Color.Transparent)
                    {
                        if (ButtonBorderColor == Color.Transparent)
                        {
                            BrdrPen = new Pen(ButtonColor);
                        }
                        else
                        {
                            BrdrPen = new Pen(ButtonBorderColor);
                        }
                        g.FillRoundedRectangle(BrdrPen, ButtonColor, rect2,
                            new Size(16, 16));
                    }
                }

                // An item's own Image wins over the ImageList; ImageIndex is used only when an
                // ImageList is set and the index is in range, so the default -1 gives no image.
                if (item.Image == null)
                {
                    if (Images != null && item.ImageIndex >= 0 && item.ImageIndex < Images.Images.Count)
                    {
                        image = (Bitmap)Images.Images[item.ImageIndex];
                    }
                }
                else
                {
                    // Drawn from a new Bitmap, which is disposed after drawing, leaving the item's
                    // own Image undisposed.
                    image = new Bitmap(item.Image);
                }

                if (image == null)
                {
                    DrawCaption(g, item.Caption, rect2, text_font, text_color, TextAlignment.Center);
                }
                else
                {
                    // This first call serves to learn the caption height; the second call below
                    // paints the caption again over the image where they overlap.
                    int textheight = DrawCaption(g, item.Caption, rect2, text_font, text_color, TextAlignment.BottomCenter);
                    Rectangle rect3 = new Rectangle();

                    // Example: rect2 at Y 10 and 92 high, a 48 by 48 image and caption height 15:
                    // Y = 10 + (77 / 2 - 33 / 2) = 10 + (38 - 16) = 32, and the image is drawn 48
                    // wide and 33 high, centered horizontally.
                    rect3.X = rect2.X + (rect2.Width / 2 - image.Width / 2);
                    rect3.Y = rect2.Y + ((rect2.Height - textheight) / 2 - (image.Height - textheight) / 2);
                    rect3.Width = image.Width;
                    rect3.Height = image.Height - textheight;
                    g.DrawImageWithTransparency(image, rect3);
                    DrawCaption(g, item.Caption, rect2, text_font, text_color, TextAlignment.BottomCenter);
                    image.Dispose();
                }
            }
            finally
            {
                if (BrdrPen != null)
                    BrdrPen.Dispose();
            }
        }

        /// <summary>
        /// Draws an arrow button inset by Spacing, then a triangle 4 pixels inside it pointing left
        /// for direction 0 and right for any other value. The polygon repeats its tip as the last
        /// point. The vertical back edge is drawn dark and the two slanted edges light, giving a
        /// raised look.
        /// </summary>
        private void DrawArrow(Graphics g, Rectangle rect, int direction, Color color)
        {
            Pen BrdrPen = new Pen(BorderColor);

            try
            {
                g.FillRoundedRectangle(BrdrPen, ButtonColor, new Rectangle(rect.X + Spacing, rect.Y + Spacing, rect.Width - (Spacing) * 2, rect.Height - Spacing * 2), new Size(16, 16));

                Point[] points = new Point[4];
                if (direction == 0)
                {
                    //Left Point
                    points[0] = new Point(rect.X + Spacing + 4, rect.Y + rect.Height / 2);
                    points[1] = new Point(rect.X + rect.Width - Spacing - 4, rect.Y + Spacing + 4);
                    points[2] = new Point(rect.X + rect.Width - Spacing - 4, rect.Y + rect.Height - Spacing - 4);
                    points[3] = new Point(rect.X + Spacing + 4, rect.Y + rect.Height / 2);
                }
                else
                {
                    //Right Point
                    points[0] = new Point(rect.X + rect.Width - Spacing - 4, rect.Y + rect.Height / 2);
                    points[1] = new Point(rect.X + Spacing + 4, rect.Y + Spacing + 4);
                    points[2] = new Point(rect.X + Spacing + 4, rect.Y + rect.Height - Spacing - 4);
                    points[3] = new Point(rect.X + rect.Width - Spacing - 4, rect.Y + rect.Height / 2);
                }
                using (SolidBrush fill = new SolidBrush(color))
                using (Pen dark = new Pen(Color.DimGray))
                using (Pen light = new Pen(Color.White))
                {
                    g.FillPolygon(fill, points);
                    g.DrawLine(dark, points[1], points[2]);
                    g.DrawLine(light, points[2], points[3]);
                    g.DrawLine(light, points[0], points[1]);
                }
            }
            finally
            {
                BrdrPen.Dispose();
            }
        }
        #endregion
        #region Initialization

        /// <summary>
        /// Creates the repeat timer and wires its Tick handler; its Interval stays at the default
        /// and it stays disabled until an arrow is pressed.
        /// </summary>
        private void InitializeComponent()
        {
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// One gallery entry: caption, optional image, any Value and two flags. IsDown is both the
    /// pressed look and, in multi-select mode, the selection mark; IsSpacer keeps its cell empty
    /// while still taking its place in the grid.
    /// </summary>
    public class GalleryItem
    {
        /// <summary>
        /// -1 means no ImageList image: DrawItem uses only indexes from 0 to the list count minus
        /// one.
        /// </summary>
        private int _ImageIndex = -1;
        public string Caption { get; set; }
        public Image Image { get; set; }

        public int ImageIndex
        {
            get { return _ImageIndex; }
            set { _ImageIndex = value; }
        }
        public bool IsDown { get; set; }
        public bool IsSpacer { get; set; }
        public object Value { get; set; }
    }
}
