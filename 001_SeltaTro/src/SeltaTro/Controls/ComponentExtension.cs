/*
 * Reports design-time use through LicenseManager.UsageMode, which is process-wide, not per
 * component instance.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SeltaTro.Controls
{
    public static class ComponentExtension
    {
        public static bool IsDesignMode(this Component obj)
        {
            return (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
        }
    }
}
