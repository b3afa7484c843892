/*
 * Designer component that exposes the static ThemeManager.CurrentTheme and DisableThemes as
 * instance properties, so they can be set on a form. Every instance reads and writes the same
 * shared ThemeManager state, so changing it on one changes it for all.
 */
using System.ComponentModel;

namespace SeltaTro.Themes
{
	public class ThemeMgr : System.ComponentModel.Component
	{
		private System.ComponentModel.IContainer components;

		public ThemeMgr()
		{
			InitializeComponent();
		}

		public ThemeMgr(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public Theme CurrentTheme
		{
			// Nothing is stored on the instance; each get and set goes straight to ThemeManager.
			get { return ThemeManager.CurrentTheme; }
			set { ThemeManager.CurrentTheme = value; }
		}

		public bool DisableThemes
		{
			get { return ThemeManager.DisableThemes; }
			set { ThemeManager.DisableThemes = value; }
		}


		#region Component Designer generated code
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
		#endregion

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
