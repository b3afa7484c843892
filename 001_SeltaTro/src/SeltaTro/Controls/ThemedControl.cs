using System;
using System.Windows.Forms;
using System.Drawing;
using SeltaTro.Themes;
using System.IO;
using System.Reflection;

namespace SeltaTro.Controls
{
	/// <summary>
	/// Summary description for ThemedControl.
	/// </summary>
	public class ThemedControl : System.Windows.Forms.Control
	{
		private System.ComponentModel.Container components = null;
        private bool _UseTheme = true;

        public ThemedControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // The handler is empty, so a theme change by itself does not repaint this control.
            ThemeManager.OnThemeChange += new ThemeManager.ThemeChangedEventHandler(ThemeManager_OnThemeChange);
		}

        private void ThemeManager_OnThemeChange(Theme theme)
        {
        }

        protected override void OnPaint(PaintEventArgs pe)
		{
            base.OnPaint(pe);
		}

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Repaint the whole control after a resize, not just the newly exposed area, so
            // size-dependent drawing stays correct.
            this.Invalidate();
        }

        /// <summary>
        /// Images are looked up in the assembly that defines the hosting form, not this control's
        /// assembly, so the control must already sit on a form. For module "App.exe" and name
        /// "logo.png" the resource is "App.Images.logo.png".
        /// </summary>
        protected byte[] LoadPngFromResource(string name)
        {
            if (String.IsNullOrEmpty(name))
                throw new Exception("Missing image name");

            // Get access to our own assembly
            Assembly assembly = this.FindForm().GetType().Assembly;

            // Format resource name
            string strResourceName = String.Format("{0}Images.{1}", 
                Path.ChangeExtension(assembly.ManifestModule.Name, ""), name);

            // Grab a stream to the resource
            var stream = (MemoryStream)assembly.GetManifestResourceStream(strResourceName);
            try
            {
                if (stream == null)
                    throw new Exception(String.Format("Image '{0}' not found", name));
                // ToArray copies the entire stream contents, whatever the current position.
                return stream.ToArray();
            }
            finally
            {
                if (stream != null)
                    stream.Dispose();
            }
        }

        protected static Theme Theme
        {
            get { return ThemeManager.CurrentTheme; }
        }

        public bool UseTheme
        {
            get
            {
                // The global switch wins over the per-control setting, but the stored value is
                // kept so it applies again once themes are re-enabled.
                if (ThemeManager.DisableThemes)
                    return false;
                else
                    return _UseTheme;
            }
            set
            {
                _UseTheme = value;
                // Refresh repaints right away, so the change shows without waiting for the next
                // paint cycle.
                Refresh();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

	}
}
