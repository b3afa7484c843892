// Stand-in for DevExpress.XtraLayout: layout items as plain objects (the grid's layout view draws no cards).
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public string CustomizationFormText { get; set; }

        public bool TextVisible { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new List<BaseLayoutItem>();
        }

        public List<BaseLayoutItem> Items { get; private set; }
    }

    public class TabbedControlGroup : BaseLayoutItem
    {
        public TabbedControlGroup()
        {
            TabPages = new List<LayoutControlGroup>();
        }

        public List<LayoutControlGroup> TabPages { get; private set; }

        public LayoutControlGroup SelectedTabPage { get; set; }

        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { SelectedTabPage = TabPages[value]; }
        }
    }
}
