// Stand-in for DevExpress.XtraLayout: layout items as plain objects (the grid's layout view draws no cards).
namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem
    {
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
    }

    public class TabbedControlGroup : BaseLayoutItem
    {
    }
}
