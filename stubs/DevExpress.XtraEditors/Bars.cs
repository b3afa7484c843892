// Stand-in for DevExpress.XtraBars: the main menu bar becomes a MenuStrip, the status bar a StatusStrip, other bars ToolStrips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// XtraBars also has None and Standalone; this stub knows only the four edges.
    /// </summary>
    public enum BarDockStyle { Left, Top, Right, Bottom }

    /// <summary>
    /// Carries no Item or Link, unlike XtraBars, where e.Item gives the clicked item. Here the
    /// BarItem arrives only as the sender.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs()
        {
        }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    public class BarItem : Component
    {
        private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        private string caption;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                foreach (ToolStripItem item in shown)
                    item.Text = value;
            }
        }

        public event ItemClickEventHandler ItemClick;

        internal ToolStripItem Show()
        {
            ToolStripItem item = CreateStripItem();
            item.Text = caption;
            shown.Add(item);
            return item;
        }

        internal virtual ToolStripItem CreateStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Click += (sender, e) => { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs()); };
            return item;
        }

        internal static void AddLinks(ToolStripItemCollection items, List<LinkPersistInfo> links)
        {
            foreach (LinkPersistInfo link in links)
            {
                if (link.BeginGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                items.Add(link.Item.Show());
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem CreateStripItem()
        {
            return new ToolStripLabel();
        }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new List<LinkPersistInfo>();
        }

        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }

        internal override ToolStripItem CreateStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            AddLinks(item.DropDownItems, LinksPersistInfo);
            return item;
        }
    }

    public class Bar
    {
        public Bar()
        {
            LinksPersistInfo = new List<LinkPersistInfo>();
            DockStyle = BarDockStyle.Top;
        }

        public string Text { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public List<LinkPersistInfo> LinksPersistInfo { get; private set; }
    }

    /// <summary>The form edge where bars of the same dock style are shown.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }

    /// <summary>On EndInit puts each bar, as a strip, in the dock control of its side (or on Form).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
            Bars = new List<Bar>();
            DockControls = new List<BarDockControl>();
        }

        public List<Bar> Bars { get; private set; }

        public List<BarDockControl> DockControls { get; private set; }

        public Control Form { get; set; }

        public Bar MainMenu { get; set; }

        public Bar StatusBar { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // Strips are built once here, so bars or links added after EndInit never appear, and
            // only caption changes reach strips already shown. In XtraBars the manager also shows
            // bars and items added later.
            foreach (Bar bar in Bars)
            {
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Text = bar.Text;
                BarItem.AddLinks(strip.Items, bar.LinksPersistInfo);
                DockStyle side = bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right
                    : bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                Control host = DockControls.Find(dock => dock.Dock == side) ?? Form;
                if (host == null)
                    continue;
                strip.Dock = side;
                host.Controls.Add(strip);
                if (bar == MainMenu && Form is Form)
                    ((Form)Form).MainMenuStrip = (MenuStrip)strip;
            }
        }
    }
}
