/*
 * Keeps the active theme and the list of themes to choose from, combining themes registered in
 * memory with *.Theme files in a shared folder. The active theme is loaded on first use from the
 * name stored in LocalSettings, and the name is written back whenever a new theme is assigned.
 * Both that assignment and any change to DisableThemes raise OnThemeChange so listeners can
 * restyle. Lookups by name check RegisteredThemes before the folder, so a registered theme hides a
 * file of the same name.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

using SeltaTro.Forms;
using SeltaTro.Utility;
using System.Linq;

namespace SeltaTro.Themes
{
    public class ThemeManager
    {
        private static Theme _CurrentTheme = null;
        private static bool _DisableThemes = false;
        private static List<Theme> _RegisteredThemes = null;
        /// <summary>
        /// Default folder for theme files, under the machine-wide common application data folder.
        /// ThemesLocation can redirect it before names are listed or files are loaded.
        /// </summary>
        private static string _ThemesLocation = string.Format(@"{0}\B-TEK\Common Library\Themes",
                                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        
        public static Theme CurrentTheme
        {
            get
            {
                // The first access resolves the theme from the stored name. If the setting is
                // missing, ReadString stores an empty value and the getter falls back to a default
                // Theme. Assigning through the property rather than the field also saves the name
                // and raises the event.
                if (_CurrentTheme == null)
                {
                    try
                    {
                        string ThemeName = LocalSettings.ReadString("Theme", "Current", string.Empty);
                        if (string.IsNullOrEmpty(ThemeName))
                            CurrentTheme = new Theme();
                        else
                            CurrentTheme = LoadTheme(ThemeName);
                    }
                    catch
                    {
                        CurrentTheme = new Theme();
                    }
                }
                return _CurrentTheme;
            }

            set
            {
                // A null assignment is ignored, so the current theme and the stored name stay
                // unchanged.
                if (value != null)
                {
                    _CurrentTheme = value;
                    LocalSettings.WriteString("Theme", "Current", value.ThemeName);
                    if (OnThemeChange != null)
                    {
                        OnThemeChange(value);
                    }
                }
            }
        }

        public static bool DisableThemes
        {
            get
            {
                return _DisableThemes;
            }

            set
            {
                _DisableThemes = value;
                if (OnThemeChange != null)
                {
                    // Reading CurrentTheme here may itself trigger the first load if no theme has
                    // been resolved yet.
                    OnThemeChange(CurrentTheme);
                }
            }
        }

        public static List<Theme> RegisteredThemes
        {
            get
            {
                if (_RegisteredThemes == null)
                {
                    _RegisteredThemes = new List<Theme>();
                }
                return _RegisteredThemes;
            }
        }

        public delegate void ThemeChangedEventHandler(Theme theme);
        public static event ThemeChangedEventHandler OnThemeChange;

        public static string ThemesLocation
        {
            get { return _ThemesLocation; }
            set { _ThemesLocation = value; }
        }

        /// <summary>
        /// Exact, case-sensitive match on ThemeName. Returns -1 when no registered theme has that
        /// name.
        /// </summary>
        public static int IndexOfTheme(string name)
        {
            for (int i = 0; i < RegisteredThemes.Count; i++)
            {
                if (RegisteredThemes[i].ThemeName == name)
                {
                    return i;
                }
            }

            return -1;
        }

        public static string[] GetThemeNames()
        {
            List<string> names = new List<string>();

            foreach (Theme theme in RegisteredThemes)
                if (!string.IsNullOrEmpty(theme.ThemeName))
                    names.Add(theme.ThemeName);

            // The folder is created if it is absent so that GetFiles does not throw on a first
            // run.
            if (!Directory.Exists(ThemesLocation))
                Directory.CreateDirectory(ThemesLocation);

            string[] files = Directory.GetFiles(ThemesLocation);

            for (int i = 0; i < files.Length; i++)
            {
                string NameNoExt = Path.GetFileNameWithoutExtension(files[i]);
                // The extension test ignores case, and file names already used by a registered
                // theme are skipped. For example, registered Dark plus files Dark.theme,
                // Blue.THEME and notes.txt gives Dark, Blue.
                if (Path.GetExtension(files[i]).ToUpper() == ".THEME" && IndexOfTheme(NameNoExt) == -1)
                    names.Add(NameNoExt);
            }

            return names.ToArray();
        }

        public static Theme LoadTheme(string name)
        {
            //find a registered theme by the name
            foreach (Theme theme in RegisteredThemes)
                if (theme.ThemeName == name)
                    return theme;

            // A file-based theme is parsed again on every call and is not added to
            // RegisteredThemes.
            string themeFile = string.Format(@"{0}\{1}.Theme", ThemesLocation, name);
            if (File.Exists(themeFile))
            {
                FileStream fileStream = new FileStream(themeFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    fileStream.Seek(0, System.IO.SeekOrigin.Begin);
                    return LoadTheme(fileStream);
                }
                finally
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
            else
            {
                // The CurrentTheme getter catches this and uses a default theme.
                throw new Exception(string.Format("'{0}' not found.", name));
            }
        }
        /// <summary>
        /// Reads from the stream's current position. The by-name overload rewinds the file to the
        /// start before calling this.
        /// </summary>
        public static Theme LoadTheme(Stream stream)
        {
            Theme theme = new Theme();
            theme.LoadFromStream(stream);
            return theme;
        }
    }
}
