/*
 * Builds a full-screen settings menu whose buttons either open configuration panels or run
 * registered callbacks. ShowUserSettings gathers entries from two sources: AdminPanel subclasses
 * found by reflection in the calling assembly and this one, and the static RegisteredPanels list
 * filled by RegisterPanel and RegisterCallback. Only entries whose mode matches or is Both are
 * kept. SetupGallery sorts them by group and caption, lays them out so each page holds one group,
 * and records a header per page that page changes then display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;


using SeltaTro.Controls;

namespace SeltaTro.Forms
{
    public class AdminDialog : BaseDialog
    {
        /// <summary>
        /// Shared by every dialog instance; each dialog copies matching entries from it and never
        /// removes any.
        /// </summary>
        static List<AdminPageItem> _RegisteredPanels = new List<AdminPageItem>();
        public static List<AdminPageItem> RegisteredPanels { get { return _RegisteredPanels; } }

        private System.ComponentModel.IContainer components;
        private SeltaTro.Controls.HeaderControl headerControl1;
        private SeltaTro.Controls.GalleryControl galleryControl1;

        /// <summary>
        /// One header per gallery page, in page order; galleryControl1_PageChanged indexes it with
        /// the selected page number.
        /// </summary>
        List<String> headers = new List<String>();
        /// <summary>
        /// Entries for this dialog only, filled by ScanAssembly and AddRegisteredPanels before
        /// SetupGallery sorts and lays them out.
        /// </summary>
        List<AdminPageItem> items = new List<AdminPageItem>();

        public AdminDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both collection steps must fill items before SetupGallery runs, and the gallery must be
        /// built before the modal ShowDialog. The executing assembly is scanned only when it
        /// differs from the caller, so its panels are not listed twice. The dialog is disposed
        /// whether or not anything throws.
        /// </summary>
        public static void ShowUserSettings(Assembly caller, AdminGroup mode)
        {
            AdminDialog dlg = new AdminDialog();
            try
            {
                dlg.ScanAssembly(caller, mode);
                if (caller != Assembly.GetExecutingAssembly())
                    dlg.ScanAssembly(Assembly.GetExecutingAssembly(), mode);

                dlg.AddRegisteredPanels(mode);

                dlg.SetupGallery();
                dlg.ShowDialog();
            }
            finally
            {
                dlg.Dispose();
            }
        }

        /// <summary>
        /// Copies shared registrations whose mode equals the requested one or is Both into this
        /// dialog's items.
        /// </summary>
        private void AddRegisteredPanels(AdminGroup mode)
        {
            foreach(AdminPageItem item in RegisteredPanels)
            {
                if(item.Mode == mode || item.Mode == AdminGroup.Both)
                {
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Lays out the sorted items so every group starts on a new page. With Rows 2 and Columns 3
        /// a page holds 6 slots: group A with 4 items and then group B with 7 gives A in slots 1-4,
        /// 2 spacers, B filling page two and one slot of page three, so headers are A, B, B. Any
        /// exception is traced, and whatever was already added stays.
        /// </summary>
        private void SetupGallery()
        {
            try
            {
                if (items.Count < 1)
                    return;
                // Sorting with AdminPageItem.CompareTo keeps each group's items together, which
                // the group-change test below relies on.
                items.Sort();
                int spacesRequired = galleryControl1.Rows * galleryControl1.Columns;

                // Count items on a page
                int count = 0;
                string group = items[0].GroupName;

                headers.Add(group);
                headerControl1.Text = group;

                for (int i = 0; i < items.Count; i++)
                {
                    AdminPageItem item = items[i];
                    // A new group begins: pad the rest of the current page with spacers, then
                    // record the new group's header.
                    if (group != item.GroupName)
                    {
                        for (int j = count; j < spacesRequired; j++)
                        {
                            this.AddSpacer();
                            count++;
                        }
                        group = item.GroupName;
                        count = 0;
                        headers.Add(group);
                    }

                    galleryControl1.AddItem(item.Caption, (Bitmap)item.Icon, item);
                    count++;

                    // The page is full. The next item's group is taken now, so if that item opens
                    // a new group the test above sees no change and adds neither spacers nor a
                    // second header.
                    if (count >= spacesRequired)
                    {
                        count = 0;
                        if (i < items.Count - 1)
                            group = items[i + 1].GroupName;
                        headers.Add(group);
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Adds a slot marked as a spacer, used only to pad a page.
        /// </summary>
        private void AddSpacer()
        {
            GalleryItem spacer = new GalleryItem();
            spacer.IsSpacer = true;
            this.galleryControl1.Items.Add(spacer);
        }

        /// <summary>
        /// Instantiates every type assignable to AdminPanel except AdminPanel itself, so each needs
        /// a parameterless constructor. It reads the display data, disposes the instance, and keeps
        /// only panels that are not Hidden and whose mode matches or is Both. The stored item holds
        /// the type, not the instance.
        /// </summary>
        private void ScanAssembly(Assembly asm, AdminGroup mode)
        {
            Type panelType = typeof(AdminPanel);
           
            foreach (Type type in asm.GetTypes())
            {
                if (panelType.IsAssignableFrom(type))
                {
                    if (type != panelType)
                    {
                        AdminPanel panel = (AdminPanel)Activator.CreateInstance(type);
                        try
                        {
                            if (panel.Mode == mode || panel.Mode == AdminGroup.Both)
                            {
                                if (!panel.Hidden)
                                {
                                    items.Add(new AdminPageItem(panel.Caption, panel.GroupName, panel.Icon, type, panel.Mode));
                                }
                            }
                        }
                        finally
                        {
                            panel.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear search by page type; returns -1 when the type is not registered.
        /// </summary>
        public static int IndexOfRegisteredPanel(Type type)
        {
            for (int i = 0; i < RegisteredPanels.Count; i++)
            {
                if (RegisteredPanels[i].PageType == type)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// All three keys must match, so the same caption under another mode is a separate entry;
        /// returns null when none matches.
        /// </summary>
        public static AdminPageItem LocateCallback(string Group, string Caption, AdminGroup Mode)
        {
            foreach(AdminPageItem item in RegisteredPanels)
            {
                if(item.GroupName == Group && item.Caption == Caption && item.Mode == Mode)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Keyed by group, caption and mode: if an entry already exists the call does nothing, and
        /// the new icon and callback are not attached.
        /// </summary>
        public static void RegisterCallback(string Group, string Caption, AdminGroup Mode, Image Icon, AdminPageItem.CallbackHandler callback)
        {
            AdminPageItem item = LocateCallback(Group, Caption, Mode);
            if (item == null)
            {
                item = new AdminPageItem();
                item.Action = AdminPageItem.ItemType.Callback;
                item.Mode = Mode;
                item.GroupName = Group;
                item.Caption = Caption;
                item.Icon = Icon;
                item.ExecuteAction += callback;
                RegisteredPanels.Add(item);
            }
        }
        /// <summary>
        /// Skips a type already registered; otherwise a temporary instance is created only to read
        /// its display data.
        /// </summary>
        public static void RegisterPanel(Type type)
        {
            foreach (AdminPageItem item in RegisteredPanels)
            {
                if (item.PageType == type)
                {
                   return;
                }
            }

            AdminPanel panel = (AdminPanel)Activator.CreateInstance(type);
            try
            {
                RegisteredPanels.Add(new AdminPageItem(panel.Caption, panel.GroupName, panel.Icon, type, panel.Mode));
            }
            finally
            {
                panel.Dispose();
            }
        }


        /// <summary>
        /// Keeps the header in step with the page using the list built by SetupGallery; an index
        /// outside it shows fallback text.
        /// </summary>
        private void galleryControl1_PageChanged(object sender)
        {
            if (galleryControl1.SelectedPage >= 0 && galleryControl1.SelectedPage < headers.Count)
                headerControl1.Text = headers[galleryControl1.SelectedPage];
            else
                headerControl1.Text = "Oops";
        }

        /// <summary>
        /// Items carrying no value are ignored; ShowPanel items open their page type, and any other
        /// action runs the item's handlers.
        /// </summary>
        private void galleryControl1_ItemClicked(object sender, GalleryItem item)
        {
            if (item.Value == null)
                return;
            AdminPageItem adminItem = (AdminPageItem)item.Value;

            if (adminItem.Action == AdminPageItem.ItemType.ShowPanel)
            {
                PopupDlg.ShowPanel(adminItem.PageType);
            }
            else
            {
                adminItem.DoCallback();
            }
        }

        /// <summary>
        /// Chooses its work by the item's caption; a caption matching none of the three branches
        /// does nothing.
        /// </summary>
        static void diade_ExecuteAction(AdminPageItem item)
        {
            if (item.Caption == "Date / Time")
            {
                Process p = new Process();
                try
                {
                    // Blocks until the started program exits, then clears cached culture data so
                    // later date and time formatting sees any changed settings.
                    p.StartInfo = new ProcessStartInfo("ctlpnl.exe", "cplmain.cpl,13");
                    p.Start();
                    p.WaitForExit();
                    System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();
                }
                finally
                {
                    p.Dispose();
                }
            }
            if (item.Caption == "Reboot")
            {
                Process.Start("\\Windows\\SetPowerState.exe", "reboot");
            }
            if (item.Caption == "Network")
            {
                Process p = new Process();
                try
                {
                    p.StartInfo.FileName = "connmc.exe";
                    p.StartInfo.WorkingDirectory = "\\windows";
                    // Started directly instead of through the shell, from the given working
                    // directory, and the handler waits for it to exit.
                    p.StartInfo.UseShellExecute = false;
                    p.Start();
                    p.WaitForExit();
                }
                finally
                {
                    p.Dispose();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
          this.galleryControl1 = new SeltaTro.Controls.GalleryControl();
          this.headerControl1 = new SeltaTro.Controls.HeaderControl();
          this.SuspendLayout();
          // 
          // galleryControl1
          // 
          this.galleryControl1.ArrowColor = System.Drawing.Color.Green;
          this.galleryControl1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
          this.galleryControl1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
          this.galleryControl1.BorderColor = System.Drawing.Color.Black;
          this.galleryControl1.BorderWidth = 2;
          this.galleryControl1.ButtonBorderColor = System.Drawing.Color.Transparent;
          this.galleryControl1.ButtonBorderWidth = 1;
          this.galleryControl1.ButtonColor = System.Drawing.Color.Transparent;
          this.galleryControl1.ButtonColorPressed = System.Drawing.Color.Empty;
          this.galleryControl1.Columns = 3;
          this.galleryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
          this.galleryControl1.ForeColor = System.Drawing.Color.Black;
          this.galleryControl1.GradientEnd = System.Drawing.Color.ForestGreen;
          this.galleryControl1.GradientStart = System.Drawing.Color.LightGreen;
          this.galleryControl1.HighlightColor = System.Drawing.Color.White;
          this.galleryControl1.Images = null;
          this.galleryControl1.Location = new System.Drawing.Point(0, 65);
          this.galleryControl1.Name = "galleryControl1";
          this.galleryControl1.Rows = 2;
          this.galleryControl1.SelectedPage = 0;
          this.galleryControl1.ShadowColor = System.Drawing.Color.DimGray;
          this.galleryControl1.ShadowDepth = 2;
          this.galleryControl1.Size = new System.Drawing.Size(640, 415);
          this.galleryControl1.Spacing = 4;
          this.galleryControl1.TabIndex = 2;
          this.galleryControl1.Text = "galleryControl1";
          this.galleryControl1.TextColor = System.Drawing.Color.Black;
          this.galleryControl1.TextColorPressed = System.Drawing.Color.Black;
          this.galleryControl1.TextStyle = TextStyle.Shadow;
          this.galleryControl1.UseTheme = true;
          this.galleryControl1.PageChanged += new SeltaTro.Controls.GalleryControl.PageChangeHandler(this.galleryControl1_PageChanged);
          this.galleryControl1.ItemClicked += new SeltaTro.Controls.GalleryControl.ItemClickedHandler(this.galleryControl1_ItemClicked);
          // 
          // headerControl1
          // 
          this.headerControl1.ArrowColor = System.Drawing.Color.Green;
          this.headerControl1.ArrowColorDisabled = System.Drawing.Color.DarkGray;
          this.headerControl1.ArrowColorPressed = System.Drawing.Color.Chartreuse;
          this.headerControl1.BorderColor = System.Drawing.Color.Black;
          this.headerControl1.BorderWidth = 2;
          this.headerControl1.Dock = System.Windows.Forms.DockStyle.Top;
          this.headerControl1.ForeColor = System.Drawing.Color.White;
          this.headerControl1.GradientEnd = System.Drawing.Color.DodgerBlue;
          this.headerControl1.GradientStart = System.Drawing.Color.RoyalBlue;
          this.headerControl1.HighlightColor = System.Drawing.Color.White;
          this.headerControl1.Icon = null;
          this.headerControl1.Location = new System.Drawing.Point(0, 0);
          this.headerControl1.Name = "headerControl1";
          this.headerControl1.Offset = 2;
          this.headerControl1.Orientation = SeltaTro.Controls.HeaderControl.ButtonBarOrientation.Horizontal;
          this.headerControl1.SelectedItemIndex = 0;
          this.headerControl1.ShadowColor = System.Drawing.Color.DimGray;
          this.headerControl1.ShowCloseButton = true;
          this.headerControl1.Size = new System.Drawing.Size(640, 65);
          this.headerControl1.TabIndex = 1;
          this.headerControl1.Text = "Settings Menu";
          this.headerControl1.TextStyle = TextStyle.Shadow;
          this.headerControl1.UseTheme = true;
          // 
          // AdminDialog
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
          this.AutoScroll = true;
          this.BackColor = System.Drawing.Color.DodgerBlue;
          this.ClientSize = new System.Drawing.Size(640, 480);
          this.ControlBox = false;
          this.Controls.Add(this.galleryControl1);
          this.Controls.Add(this.headerControl1);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
          this.Name = "AdminDialog";
          this.Text = "AdminDialog";
          this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
          this.ResumeLayout(false);

        }
    }

    public class AdminPageItem : System.IComparable<AdminPageItem>
    {
        public delegate void CallbackHandler(AdminPageItem item);
        public event CallbackHandler ExecuteAction;
        /// <summary>
        /// Defines what kind of panel is to be displayed.
        /// </summary>
        public enum ItemType { ShowPanel =0, Callback };

        /// <summary>
        /// Defaults to ShowPanel; RegisterCallback sets Callback after construction.
        /// </summary>
        public AdminPageItem()
        {
            Action = ItemType.ShowPanel;
        }

        /// <summary>
        /// An empty caption falls back to the type's name and an empty group to Default, so sorting
        /// and page grouping compare non-empty text.
        /// </summary>
        public AdminPageItem(string caption, string group, Image image, Type type, AdminGroup mode)
        {
            if (String.IsNullOrEmpty(caption))
                this.Caption = type.Name;
            else
                this.Caption = caption;

            if (String.IsNullOrEmpty(group))
                this.GroupName = "Default";
            else
                this.GroupName = group;

            this.Action = ItemType.ShowPanel;
            this.Icon = image;
            this.Mode = mode;
            this.PageType = type;
        }

        /// <summary>
        /// Runs every subscribed handler and does nothing when there are none. An exception is
        /// traced and shown in a message box naming the caption instead of reaching the click
        /// handler.
        /// </summary>
        public void DoCallback()
        {
            try
            {
                if(ExecuteAction != null)
                    ExecuteAction(this);
            }
            catch(Exception e)
            {
                string msg = String.Format("Error processing action '{0}': {1}", Caption, e.Message);
                System.Diagnostics.Trace.WriteLine(msg);
                MessageDialog.ShowMessage("Action Error", msg, "OK");
            }
        }
        public ItemType Action { get; set; }
        public string Caption { get; set; }
        public string GroupName { get; set; }
        public Image Icon { get; set; }
        public AdminGroup Mode { get; set; }
        public Type PageType { get; set; }

        /// <summary>
        /// Orders by group name, then caption, so SetupGallery finds each group's items next to
        /// each other.
        /// </summary>
        public int CompareTo(AdminPageItem other)
        {
            int result = GroupName.CompareTo(other.GroupName);
            if(result == 0)
                result = Caption.CompareTo(other.Caption);
            return result;
        }
    }
}
