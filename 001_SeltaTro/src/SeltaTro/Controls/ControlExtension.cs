/*
 * Adds an IsDesignMode extension that reads LicenseManager.UsageMode and ignores the control
 * passed in.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SeltaTro.Controls
{

    public static class ControlExtension
    {
        public static bool IsDesignMode(this Control ctrl)
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }
    }

}
