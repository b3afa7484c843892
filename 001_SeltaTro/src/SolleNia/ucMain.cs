/*
 * Hosts the station's main screen: a top panel holding a scale control, the weight simulator and a
 * logo picture box, a gallery menu in the middle, and a logo button along the bottom. Callers fill
 * Items through AddItem or AddItems, which rebuild the list and push it to the menu through
 * RefreshMenu. Clicking a menu entry sends its value to the main form's CompleteStep. Start,
 * called when the form loads, brings the simulator to the front, starts its weight polling and
 * sets Started. Stop halts both the scale and the simulator and clears Started.
 */
namespace SolleNia {

    using System;
    using System.Windows.Forms;
    using SeltaTro.Controls;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Diagnostics;
    using SeltaTro.Scales;

    public partial class ucMain : UserControl {

        private ScaleControl scale;
        private ucSimulator simulator;
        private PictureBox logo;

        public bool LocalScale {
            get {
                return true;
            }
        }


        /// <summary>
        /// Backing list for the menu. Changing it in place shows nothing until RefreshMenu runs.
        /// </summary>
        private List<GalleryItem> _Items = new List<GalleryItem>();

        /// <summary>
        /// Assigning a new list redraws the menu at once; code that edits the existing list must
        /// call RefreshMenu itself.
        /// </summary>
        public List<GalleryItem> Items {
            get { return _Items; }
            set {
                _Items = value;
                RefreshMenu();
            }
        }

        public bool Started { get; set; }

        public void RefreshMenu() {
            // From another thread, BeginInvoke queues this same method on the UI thread and
            // returns without waiting, so the menu updates after this call has returned.
            if(this.InvokeRequired) {
                this.BeginInvoke(new MethodInvoker(RefreshMenu));
                return;
            }

            this.ucMainMenu1.PopulateGallery(this.Items);
        }

        public ucMain() {
            // load stuff
            this.InitializeComponent();

            this.Started = false;

            // BACK SCALE
            this.scale = new ScaleControl();
            // All three children fill pnlTop, so only the one in front is visible; Start brings
            // the simulator to the front.
            this.pnlTop.Controls.Add(this.scale);
            this.scale.Parent = this.pnlTop;
            this.scale.Dock = DockStyle.Fill;
            this.scale.Visible = true;

            // FRONT SCALE
            this.simulator = new ucSimulator();
            this.pnlTop.Controls.Add(this.simulator);
            this.simulator.Parent = this.pnlTop;
            this.simulator.Dock = DockStyle.Fill;
            this.simulator.Visible = true;

            // CUSTOM LOGO CONTROL
            this.logo = new PictureBox();
            this.pnlTop.Controls.Add(this.logo);
            this.logo.Parent = this.pnlTop;
            this.logo.Dock = DockStyle.Fill;
            this.logo.Visible = true;
        }

        private void LoadLogo() {
            try {
                this.logo.BringToFront();

                string filename = @"\NAND_FLASH\Extern\banner.jpg";

                // With no banner file, the picture box stays empty; a load error is traced and
                // swallowed.
                if(!System.IO.File.Exists(filename))
                    return;
                else {
                    this.logo.Image = new Bitmap(filename);
                }
            }
            catch(Exception e) {
                Trace.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// This is called by the form when the form loads, this allows us to disable
        /// things at the proper depage.
        /// </summary>
        public void Start() {
            // make sure this is on top.
            this.simulator.BringToFront();
            // Enables the simulator's weight timer. The menu is then refreshed so items added
            // before Start appear.
            this.simulator.Start();

            // refresh our menu.
            this.RefreshMenu();

            this.Started = true;
        }

        /// <summary>
        /// This is called when the application is being closed...
        /// </summary>
        public void Stop() {
            this.scale.Stop();
            this.simulator.Stop();

            this.Started = false;
        }

        private void ucMainMenu1_ItemClicked(GalleryItem item) {
            try {
                // Items with a null Value are ignored. Rows whose value column was null carry an
                // empty string, so they still complete a step with "". A failure inside
                // CompleteStep is traced and shown by CompleteStep.
                if(Controller.MainForm != null) {
                    if(item.Value != null) {
                        Controller.MainForm.CompleteStep(item.Value.ToString());
                    }
                }
            } catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        public void ClearItems() {
            // Takes items from the front until the list is empty and disposes each image, since
            // GetIcon makes a new bitmap per item. The menu is not refreshed here; AddItems
            // refreshes it after refilling.
            while(this.Items.Count > 0) {
                try {
                    GalleryItem item = this.Items[0];
                    this.Items.Remove(item);
                    if(item.Image != null)
                        item.Image.Dispose();
                }
                catch(Exception e) { Trace.WriteLine(e.ToString()); }
            }
        }

        public void AddItem(string Caption, string Entry, Image Icon) {
            try {
                GalleryItem item = new GalleryItem() { Caption = Caption, Value = Entry, Image = Icon };

                // Without a given icon, the caption names the file: a caption of Tea loads Tea.jpg
                // from the Icons folder, or leaves Image null if that file is missing.
                if(item.Image == null)
                    item.Image = this.GetIcon(item.Caption);

                this.Items.Add(item);

                this.RefreshMenu();
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        public void AddItems(string DisplayMember, string ValueMember, System.Data.DataTable Data) {
            // Old items and their images are released first. A failure on any row leaves the rows
            // added so far in Items and skips the refresh.
            try {
                this.ClearItems();

                foreach(System.Data.DataRow rw in Data.Rows) {
                    GalleryItem item = new GalleryItem();

                    // A null display cell becomes the caption Empty, which also selects an icon
                    // file named Empty.jpg.
                    if(!rw.IsNull(DisplayMember))
                        item.Caption = rw[DisplayMember].ToString();
                    else
                        item.Caption = "Empty";

                    if(!rw.IsNull(ValueMember))
                        item.Value = rw[ValueMember].ToString();
                    else
                        item.Value = string.Empty;

                    item.Image = this.GetIcon(item.Caption);

                    this.Items.Add(item);
                }
                this.RefreshMenu();
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }
        }

        private Image GetIcon(string Caption) {
            try {
                string filename = string.Format(@"\NAND_Flash\Extern\Icons\{0}.jpg", Caption);

                if(System.IO.File.Exists(filename)) {
                    // The bitmap reads from a memory copy that stays open as long as it lives.
                    return new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filename)));
                }

                return null;
            }
            catch(Exception e) { Trace.WriteLine(e.ToString()); }

            return null;
        }

        /// <summary>
        /// BeforePassword stops the main form's features and AfterPassword starts them again,
        /// around the logo button's password handling.
        /// </summary>
        private void logoButton1_AfterPassword() {
            Controller.MainForm.StartFeatures();
        }

        private void logoButton1_BeforePassword() {
            Controller.MainForm.StopFeatures();
        }

        public void ResetLight() {
        }

        private void logoButton1_OnPassword(string password) {
        }
    }
}
