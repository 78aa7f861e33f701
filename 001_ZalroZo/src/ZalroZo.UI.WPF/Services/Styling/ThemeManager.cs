/*
 * Keeps the themes listed in Resources/Themes.xml under the application location and merges the
 * current theme's resource dictionary into the application resources. The constructor loads the
 * list and then selects the theme named "Default" through the CurrentTheme setter, which is the
 * same path SetTheme takes.
 */
namespace ZalroZo.UI.WPF.Services.Styling
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Xml.Linq;
    using ZalroZo.Engine.Infos;
    using System.Linq;

    public class ThemeManager
    {
        private readonly IApplicationInfo _applicationInfo;
        private Theme _currentTheme;
        private readonly List<Theme> _themes;

        /// <summary>
        /// The setter removes the previous theme's dictionary before adding the new one, so at most
        /// one theme dictionary from this manager is merged at a time. Setting the same theme again
        /// removes it and adds it back.
        /// </summary>
        public Theme CurrentTheme
        {
            get
            {
                return _currentTheme;
            }
            set
            {
                // A null theme changes nothing, so passing an unknown name through GetThemeByName
                // leaves the current theme in place.
                if (value == null || value.Dictionary == null) {
                    return;
                }

                if (_currentTheme != null) {
                    Application.Current.Resources.MergedDictionaries.Remove(_currentTheme.Dictionary);
                }
                _currentTheme = value;

                Application.Current.Resources.MergedDictionaries.Add(_currentTheme.Dictionary);
            }
        }
        
        public IEnumerable<Theme> Themes
        {
            get { return _themes; }
        }

        /// <summary>
        /// Die Themes nach ihrem Namen.
        /// </summary>
        public IDictionary<string, Theme> ThemeTempates
        {
            // A new dictionary is built on each access, and two themes with the same Name make
            // ToDictionary throw an ArgumentException.
            get { return _themes.ToDictionary(theme => theme.Name); }
        }

        internal ThemeManager(IApplicationInfo applicationInfo)
        {
            _applicationInfo = applicationInfo;
            _themes = new List<Theme>();
            // Loading writes to Application.Current.Resources, so the WPF Application must exist
            // before this manager is created.
            LoadThemes();
        }

        /// <summary>
        /// Setzt das Theme der Anwendung.
        /// </summary>
        public void SetTheme(Theme theme)
        {
            CurrentTheme = theme;
        }

        /// <summary>
        /// A null or blank name falls back to "Default". Any other name needs an exact,
        /// case-sensitive match and yields null when nothing matches.
        /// </summary>
        public Theme GetThemeByName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) {
                return GetThemeByName("Default");
            } else {
                return _themes.Where(theme => theme.Name == name).FirstOrDefault();
            }
        }

        private void LoadThemes()
        {
            string themesXmlPath = Path.Combine(_applicationInfo.ApplicationLocation, "Resources", "Themes.xml");

            if (!File.Exists(themesXmlPath)) {
                return;
            }

            XDocument doc = XDocument.Load(themesXmlPath);
            IEnumerable<XElement> themes = doc.Descendants("Theme");

            _themes.Clear();
            // Every Theme element anywhere in the document needs both a Name and a Uri attribute,
            // because First throws when one is missing.
            _themes.AddRange(themes.Select(theme =>
            {
                return new Theme(
                    theme.Attributes("Name").First().Value,
                    theme.Attributes("Uri").First().Value);
            }));
            CurrentTheme = GetThemeByName("Default");
        }

        public class Theme
        {
            private ResourceDictionary _dictionary;

            public Theme(string name, string uri)
            {
                Name = name;
                Uri = new Uri(uri, UriKind.Relative);
            }

            public ResourceDictionary Dictionary
            {
                get
                {
                    // The dictionary is created on first use and cached, so the CurrentTheme
                    // setter removes the very instance it added. The relative Uri is resolved
                    // against the application location.
                    return _dictionary ?? (_dictionary = new ResourceDictionary
                                                         {
                                                             Source = new Uri(Path.Combine(ApplicationCore.Current.ApplicationInfo.ApplicationLocation, Uri.OriginalString))
                    });
                }
            }
            
            public string Name
            {
                get;
                private set;
            }

            public Uri Uri
            {
                get;
                private set;
            }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
