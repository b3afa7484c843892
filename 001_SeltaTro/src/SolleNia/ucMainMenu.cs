/*
 * Wraps a gallery control. PopulateGallery copies the given items into it and sizes the grid, and
 * gallery clicks are passed on unchanged through ItemClicked.
 */
namespace SolleNia {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SeltaTro.Controls;

    public partial class ucMainMenu : UserControl {

        public delegate void MenuItemClickedHandler(GalleryItem item);
        public event MenuItemClickedHandler ItemClicked;

        public ucMainMenu() {
            InitializeComponent();
        }

        private void galleryControl1_ItemClicked(object sender, GalleryItem item) {
            if(this.ItemClicked != null)
                this.ItemClicked(item);
        }

        public void PopulateGallery(List<GalleryItem> Items) {
            this.galleryControl1.Items.Clear();
            foreach(GalleryItem item in Items) {
                this.galleryControl1.Items.Add(item);
            }
            if(Items.Count > 3) {
                // More than three items use three columns and enough rows for all of them. Adding
                // 0.9 and then truncating works as a ceiling: 4 items give 1.33+0.9=2.23, so 2
                // rows, and 7 items give 3 rows.
                this.galleryControl1.Rows = (int)Math.Round((Items.Count / 3.0) + 0.9, 1);
                this.galleryControl1.Columns = 3;
            }
            else {
                // Up to three items sit in a single row of that many columns, and Rows keeps its
                // current value.
                this.galleryControl1.Columns = Items.Count;
            }
            this.galleryControl1.Refresh();
        }
    }
}
