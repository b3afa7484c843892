/*
 * Holds one set of colors, fonts and sizes that themed controls can read, and stores part of it in
 * a binary ".Theme" file. Each constructed instance is added to ThemeManager.RegisteredThemes and
 * then filled with built-in defaults by SetDefaults. Setting DefaultTheme to true makes the
 * instance ThemeManager.CurrentTheme. Saving runs SaveToFile, then SaveToStream, then
 * SaveToWriter, and loading runs the matching Load methods in the same order. Subclasses can
 * extend the file format by overriding SaveToWriter and LoadFromReader together, so that the read
 * order matches the write order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
namespace SeltaTro.Themes
{
	/// <summary>
	/// Summary description for Theme.
	/// </summary>
	public class Theme : System.ComponentModel.Component
	{
		/// <summary>
		/// Backing field for DefaultTheme. Setting it to false leaves ThemeManager.CurrentTheme as
		/// it was.
		/// </summary>
		bool _DefaultTheme;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The instance is registered before SetDefaults runs, so the registry briefly holds a
		/// theme whose properties are still zero or empty.
		/// </summary>
		public Theme()
		{
			InitializeComponent();
			ThemeManager.RegisteredThemes.Add(this);
			SetDefaults();
		}

		public Theme(System.ComponentModel.IContainer container)
		{
			// The instance joins the designer container first, so the container disposes it along
			// with the form.
			container.Add(this);
			InitializeComponent();
			ThemeManager.RegisteredThemes.Add(this);
			SetDefaults();
		}

		public bool DefaultTheme
		{
			get { return _DefaultTheme; }
			set
			{
				_DefaultTheme = value;
				// Only true changes the current theme. Setting DefaultTheme to true on a second
				// theme moves ThemeManager.CurrentTheme to that one.
				if (value)
				{
					ThemeManager.CurrentTheme = this;
				}
			}
		}

		public string ThemeName { get; set; }

		#region Theme File IO
		/// <summary>
		/// Writes the theme to a path whose extension is forced to ".Theme". A bare name is placed
		/// under ThemeManager.ThemesLocation, and that folder is created if it is missing.
		/// </summary>
		public void SaveToFile(string filename)
		{

			// This removes the exact path the caller passed, which may differ from the ".Theme"
			// path written below.
			if (File.Exists(filename))
			{
				File.Delete(filename);
			}
			// For example, "Dark" becomes "Dark.Theme" with no folder, so it is saved as
			// ThemesLocation\Dark.Theme, while "C:\x\Dark.txt" is saved as "C:\x\Dark.Theme".
			string strFilename = Path.ChangeExtension(filename, ".Theme");
			string folder = Path.GetDirectoryName(strFilename);
			if (string.IsNullOrEmpty(folder))
			{
				folder = ThemeManager.ThemesLocation;
				strFilename = Path.Combine(folder, strFilename);
			}
			if (!Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}

			// FileMode.CreateNew throws if the file already exists, so any earlier ".Theme" file
			// must be deleted first.
			if (File.Exists(strFilename))
			{
				File.Delete(strFilename);
			}

			FileStream stream = new FileStream(strFilename, FileMode.CreateNew);
			try
			{
				SaveToStream(stream);
			}
			finally { stream.Close(); stream.Dispose(); }
		}

		/// <summary>
		/// Disposing the BinaryWriter also closes the stream it wraps, so the caller's stream
		/// cannot be used after this returns.
		/// </summary>
		public void SaveToStream(Stream stream)
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				SaveToWriter(writer);
			}
		}

		/// <summary>
		/// The format is a length-prefixed version string followed by ArrowColor,
		/// ArrowColorDisabled and ArrowColorPressed as 32-bit ARGB integers. LoadFromReader must
		/// read the same fields in the same order.
		/// </summary>
		protected virtual void SaveToWriter(BinaryWriter writer)
		{
			writer.Write("1.0.0.0");
			writer.Write(ArrowColor.ToArgb());
			writer.Write(ArrowColorDisabled.ToArgb());
			writer.Write(ArrowColorPressed.ToArgb());
		}
		public virtual void LoadFromFile(string filename)
		{
			// Paths are resolved the same way as in SaveToFile, so a bare name such as "Dark" is
			// looked up as ThemesLocation\Dark.Theme.
			string strFilename = Path.ChangeExtension(filename, ".Theme");
			string folder = Path.GetDirectoryName(strFilename);
			if (string.IsNullOrEmpty(folder))
			{
				strFilename = Path.Combine(ThemeManager.ThemesLocation, strFilename);
			}

			if (File.Exists(strFilename))
			{
				FileStream stream = new FileStream(strFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
				try
				{
					stream.Seek(0, SeekOrigin.Begin);
					LoadFromStream(stream);
				}
				finally { stream.Close(); stream.Dispose(); }
			}
			else
			{
				// A missing file raises a plain Exception, and the theme's current values are left
				// unchanged.
				throw new Exception(string.Format("'{0}' not found.", strFilename));
			}
		}

		/// <summary>
		/// Like SaveToStream, this closes the caller's stream when the reader is disposed.
		/// </summary>
		public void LoadFromStream(Stream stream)
		{
			using (BinaryReader br = new BinaryReader(stream))
			{
				LoadFromReader(br);
			}
		}

		protected virtual void LoadFromReader(BinaryReader reader)
		{
			// The version string must be consumed so that the reader moves past it to the color
			// integers.
			string vers = reader.ReadString();
			ArrowColor = Color.FromArgb(reader.ReadInt32());
			ArrowColorDisabled = Color.FromArgb(reader.ReadInt32());
			ArrowColorPressed = Color.FromArgb(reader.ReadInt32());
		}
		#endregion 

		/// <summary>
		/// Built-in values applied on construction, which LoadFromFile later overwrites only for
		/// the three arrow colors. ButtonBar_ButtonPressed is not set here and stays Color.Empty.
		/// </summary>
		private void SetDefaults()
		{
				ArrowColor = Color.Green;
				ArrowColorDisabled = Color.DarkGray;
				ArrowColorPressed = Color.Chartreuse;

				BorderColor = Color.Black;
				BorderWidth = 2;

				ButtonBar_FontName = "Arial";
				ButtonBar_FontSize = 10;
				ButtonBar_GradientEnd = Color.DodgerBlue;
				ButtonBar_GradientStart = Color.RoyalBlue;

				HeaderControl_FontName = "Arial";
				HeaderControl_FontSize = 20;
				HeaderControl_GradientEnd = Color.DodgerBlue;
				HeaderControl_GradientStart = Color.RoyalBlue;

				ImageButton_BackColor = Color.Transparent;
				ImageButton_BorderColor = Color.Black;
				ImageButton_GradientEnd = Color.DodgerBlue;
				ImageButton_ForeColor = Color.White;
				ImageButton_Radius = 16;
				ImageButton_GradientStart = Color.RoyalBlue;
				ImageButton_ShadowColor = Color.DimGray;
				ImageButton_ShadowDepth = 4;

				Gallery_ButtonBorderColor = Color.Black;
				Gallery_ButtonColor = Color.White;
				Gallery_ButtonPressed = Color.Black;
				Gallery_FontName = "Arial";
				Gallery_FontSize = 10;
				Gallery_ForeColor = Color.Black;
				Gallery_GradientEnd = Color.ForestGreen;
				Gallery_GradientStart = Color.LightGreen;
				Gallery_TextColorPressed = Color.White;

				KbDlg_BackColor = Color.White;
				KbDlg_GradientEnd = Color.SeaGreen;
				KbDlg_GradientStart = Color.MediumSeaGreen;
				KbDlg_HeaderEnd = Color.DodgerBlue;
				KbDlg_HeaderStart = Color.RoyalBlue;
				KbDlg_UseGradient = true;

				Keyboard_GradientEnd = Color.DodgerBlue;
				Keyboard_GradientStart = Color.RoyalBlue;
				Keyboard_Radius = 8;
				Keyboard_Spacing = 2;
				Keyboard_UseGradient = false;

				MsgDlg_ArrowColor = Color.Green;
				MsgDlg_ArrowColorDisabled = Color.DarkGray;
				MsgDlg_ArrowColorPressed = Color.Chartreuse;
				MsgDlg_BorderColor = Color.Black;
				MsgDlg_FontName = "Arial";
				MsgDlg_FontSize = 10;
				MsgDlg_HeaderEnd = Color.DodgerBlue;
				MsgDlg_HeaderStart = Color.RoyalBlue;
				MsgDlg_HighlightColor = Color.White;
				// A maximum height of 0 is kept alongside a minimum height of 150.
				MsgDlg_MaxHeight = 0;
				// This depends on the primary screen at construction time. For example, a
				// 1920-pixel-wide screen gives (int)(1920 * .75) = 1440.
				MsgDlg_MaxWidth = (int)(Screen.PrimaryScreen.Bounds.Width * .75);
				MsgDlg_MessageEnd = Color.DodgerBlue;
				MsgDlg_MessageStart = Color.RoyalBlue;
				MsgDlg_MinHeight = 150;
				MsgDlg_MinWidth = 200;
				MsgDlg_Offset = 1;
				MsgDlg_ShadowColor = Color.DimGray;
				MsgDlg_TextColor = Color.White;
				MsgDlg_TextStyle = TextStyle.Shadow;
				MsgDlg_ToolbarEnd = Color.DodgerBlue;
				MsgDlg_ToolbarStart = Color.RoyalBlue;

				PasswordDlg_GradientEnd = Color.Maroon;
				PasswordDlg_GradientStart = Color.LightCoral;
				PasswordDlg_HeaderEnd = Color.Navy;
				PasswordDlg_HeaderStart = Color.PowderBlue;

				Text_Color = Color.White;
				Text_HighlightColor = Color.White;
				Text_Offset = 1;
				Text_ShadowColor = Color.DimGray;
				Text_TextStyle = TextStyle.Shadow;

		}

		public Color ArrowColor { get; set; }
		public Color ArrowColorDisabled { get; set; }
		public Color ArrowColorPressed { get; set; }
		public Color BorderColor { get; set; }
		public int BorderWidth { get; set; }
		public Color ButtonBar_ButtonPressed { get; set; }
		public string ButtonBar_FontName { get; set; }
		public int ButtonBar_FontSize { get; set; }
		public Color ButtonBar_GradientEnd { get; set; }
		public Color ButtonBar_GradientStart { get; set; }
		public Color Gallery_ButtonBorderColor { get; set; }
		public Color Gallery_ButtonColor { get; set; }
		public Color Gallery_ButtonPressed { get; set; }
		public string Gallery_FontName { get; set; }
		public int Gallery_FontSize { get; set; }
		public Color Gallery_ForeColor { get; set; }
		public Color Gallery_GradientEnd { get; set; }
		public Color Gallery_GradientStart { get; set; }
		public Color Gallery_TextColorPressed { get; set; }
		public string HeaderControl_FontName { get; set; }
		public int HeaderControl_FontSize { get; set; }
		public Color HeaderControl_GradientEnd { get; set; }
		public Color HeaderControl_GradientStart { get; set; }
		public Color ImageButton_BackColor { get; set; }
		public Color ImageButton_BorderColor { get; set; }
		public Color ImageButton_ForeColor { get; set; }
		public Color ImageButton_GradientEnd { get; set; }
		public Color ImageButton_GradientStart { get; set; }
		public short ImageButton_Radius { get; set; }
		public Color ImageButton_ShadowColor { get; set; }
		public int ImageButton_ShadowDepth { get; set; }
		public Color Keyboard_GradientEnd { get; set; }
		public Color Keyboard_GradientStart { get; set; }
		public int Keyboard_Radius { get; set; }
		public int Keyboard_Spacing { get; set; }
		public bool Keyboard_UseGradient { get; set; }
		public Color KbDlg_BackColor { get; set; }
		public Color KbDlg_GradientEnd { get; set; }
		public Color KbDlg_GradientStart { get; set; }
		public Color KbDlg_HeaderEnd { get; set; }
		public Color KbDlg_HeaderStart { get; set; }
		public bool KbDlg_UseGradient { get; set; }
		public Color MsgDlg_ArrowColor { get; set; }
		public Color MsgDlg_ArrowColorDisabled { get; set; }
		public Color MsgDlg_ArrowColorPressed { get; set; }
		public Color MsgDlg_BorderColor { get; set; }
		public string MsgDlg_FontName { get; set; }
		public int MsgDlg_FontSize { get; set; }
		public Color MsgDlg_HeaderEnd { get; set; }
		public Color MsgDlg_HeaderStart { get; set; }
		public Color MsgDlg_HighlightColor { get; set; }
		public int MsgDlg_MaxHeight { get; set; }
		public int MsgDlg_MaxWidth { get; set; }
		public Color MsgDlg_MessageEnd { get; set; }
		public Color MsgDlg_MessageStart { get; set; }
		public int MsgDlg_MinHeight { get; set; }
		public int MsgDlg_MinWidth { get; set; }
		public int MsgDlg_Offset { get; set; }
		public Color MsgDlg_ShadowColor { get; set; }
		public Color MsgDlg_TextColor { get; set; }
		public TextStyle MsgDlg_TextStyle { get; set; }
		public Color MsgDlg_ToolbarEnd { get; set; }
		public Color MsgDlg_ToolbarStart { get; set; }
		public Color PasswordDlg_GradientEnd { get; set; }
		public Color PasswordDlg_GradientStart { get; set; }
		public Color PasswordDlg_HeaderEnd { get; set; }
		public Color PasswordDlg_HeaderStart { get; set; }
		public Color Text_Color { get; set; }
		public Color Text_HighlightColor { get; set; }
		public int Text_Offset { get; set; }
		public Color Text_ShadowColor { get; set; }
		public TextStyle Text_TextStyle { get; set; }

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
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

		/// <summary>
		/// Creates the container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

	}
}
