/*
 * Keeps the WPF studio's user-interface settings in a configuration section fetched at application
 * level, together with keyed collections of saved window positions and named docking layouts. At
 * startup Configure closes every open document, applies the saved docking layout when layout
 * saving is enabled, and can reopen the last project. UpdateConfiguration later records the open
 * and active documents and saves the configuration. The window-location collection restores or
 * records a window's bounds by comparing the window's Tag text with each element's WindowID, and
 * adds a new element when none matches. Property values live in the ConfigurationElement value
 * store, so each getter casts the stored object back to its declared type.
 */
#region Using Directives

using System;
using System.Configuration;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;

using ZalroZo.Engine.DocumentModel;
using ZalroZo.Engine.Services.Configuration;
using ZalroZo.Services;
using ZalroZo.UI.WPF.Dialogs;

using DocumentsContainer = ZalroZo.UI.WPF.Views.Container.DocumentsContainer;
using Telerik.Windows.Controls;
#endregion

namespace ZalroZo.UI.WPF.Settings
{
    [UserEditableConfigurationSection("Benutzeroberfläche")]
    class UIConfigurationSection : StudioConfigurationSection
    {

        #region Properties        

        /// <summary>
        /// Looks up the section named UIConfiguration at application level through
        /// StudioConfigurationManager. The cast throws InvalidCastException if the object stored
        /// under that name is of another type.
        /// </summary>
        public static UIConfigurationSection DefaultSection
        {
            get
            {
                UIConfigurationSection section = (UIConfigurationSection)StudioConfigurationManager.GetSection("UIConfiguration", true, StudioConfigurationLevel.Application);
                return section;
            }
        }

        /// <summary>
        /// Holds the file path of the document that was active when UpdateConfiguration last ran.
        /// It is null when no document was active or when the active one had no file.
        /// </summary>
        [ConfigurationProperty("activedocument")]
        public string ActiveDocument
        {
            get
            {
                return (string)base["activedocument"];
            }
            set 
            {
                base["activedocument"] = value;
            }
        }

        /// <summary>
        /// Holds the serialized docking layout, which Configure hands unchanged to
        /// DocumentsContainer.ConfigureLayout. A null value means no layout is restored.
        /// </summary>
        [ConfigurationProperty("dockinglayout")]
        public string DockingLayout
        {
            get
            {
                return (string)base["dockinglayout"];
            }
            set
            {
                base["dockinglayout"] = value;
            }
        }

        /// <summary>
        /// Holds the project path that TryOpenLastProject opens. A path whose file no longer exists
        /// is ignored.
        /// </summary>
        [ConfigurationProperty("lastproject")]
        public string LastProject
        {
            get
            {
                return (string)base["lastproject"];
            }
            set
            {
                base["lastproject"] = value;
            }
        }

        /// <summary>
        /// The add, clear and remove names set the element tags used for this collection in the
        /// configuration file. Entries are keyed by LayoutConfigurationElement.Key.
        /// </summary>
        [ConfigurationProperty("Layouts", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(LayoutConfigurationCollection), AddItemName = "addElement", ClearItemsName = "clearElement", RemoveItemName = "removeElement")]
        public LayoutConfigurationCollection Layouts
        {
            get
            {
                return (LayoutConfigurationCollection)this["Layouts"];
            }
        }


        /// <summary>
        /// Defaults to false, so Configure does not open the last project unless a true value is
        /// stored. The display name and description are looked up by key in the string dictionary
        /// resource.
        /// </summary>
        [UserEditableConfigurationProperty, ConfigurationProperty("openlastproject", DefaultValue = false)]
        [LocalizedDisplayName("pack://application:,,,/ZalroZo;component/StringDictionary.xaml", "OpenLastProject")]
        [LocalizedDescription("pack://application:,,,/ZalroZo;component/StringDictionary.xaml", "OpenLastProjectDescription")]
        public bool OpenLastProject
        {
            get
            {
                return (bool)this["openlastproject"];
            }
            set
            {
                this["openlastproject"] = value;
            }
        }

        /// <summary>
        /// Holds the paths of the open documents, joined with semicolons by UpdateConfiguration.
        /// Two files a.xml and b.xml are stored as "a.xml;b.xml".
        /// </summary>
        [ConfigurationProperty("openeddocuments", IsRequired = false)]
        public string OpenedDocuments 
        {
            get { return (string)base["openeddocuments"]; } 
            set { base["openeddocuments"] = value; } 
        }


        [DisplayName("Dokumente abdockbar")]
        [Description("Gibt an, ob die Dokumentfenster abgedockt werden können.")]
        [ConfigurationProperty("AllowDocumentFloating", DefaultValue = true)]
        [UserEditableConfigurationProperty]
        public bool AllowDocumentFloating
        {
            get { return (bool)this["AllowDocumentFloating"]; }
            set { this["AllowDocumentFloating"] = value; }
        }


        [DisplayName("Werkzeugfenster abdockbar")]
        [Description("Gibt an, ob die Werkzeugfenster abgedockt werden können.")]
        [ConfigurationProperty("AllowToolViewsFloating", DefaultValue = true)]
        [UserEditableConfigurationProperty]
        public bool AllowToolViewsFloating
        {
            get { return (bool)this["AllowToolViewsFloating"]; }
            set { this["AllowToolViewsFloating"] = value; }
        }


        /// <summary>
        /// Defaults to true. When it is false, Configure ignores DockingLayout even if a layout is
        /// stored.
        /// </summary>
        [DisplayName("Fenster Anordnung speichern")]
        [Description("Gibt an, ob die Position und der Dockstatus der einzelnen fenster gespeichert wird.")]
        [ConfigurationProperty("saveviewlayout", DefaultValue = true)]
        [UserEditableConfigurationProperty]
        public bool SaveViewLayout
        {
            get { return (bool)this["saveviewlayout"]; }
            set { this["saveviewlayout"] = value; }
        }


        /// <summary>
        /// Falls back to the default name in the attribute when no value is stored. Unlike the
        /// floating options, it carries no UserEditableConfigurationProperty flag.
        /// </summary>
        [ConfigurationProperty("ThemeName", DefaultValue = "Telviro")]
        public string ThemeName
        {
            get { return (string)this["ThemeName"]; }
            set { this["ThemeName"] = value; }
        }
     
        /// <summary>
        /// Entries are keyed by WindowID through
        /// WindowLocationConfigurationCollection.GetElementKey. The collection uses the same
        /// element tag names as Layouts.
        /// </summary>
        [ConfigurationProperty("WindowsLocations", IsDefaultCollection = false), ConfigurationCollection(typeof(WindowLocationConfigurationCollection), AddItemName = "addElement", ClearItemsName = "clearElement", RemoveItemName = "removeElement")]
        public WindowLocationConfigurationCollection WindowsLocations
        {
            get
            {
                return (WindowLocationConfigurationCollection)this["WindowsLocations"];
            }
        }
     
        #endregion

        /// <summary>
        /// Konfiguriert den Status des Projekt beim Start.
        /// Dies umfasst folgendes:
        /// - Schließt alle offenen Dokumente
        /// - Lädt die Anordnung der Fenster
        /// - Wenn OpenLastProject, dann wird das letzte Projekt gestartet.
        /// </summary>
        public void Configure()
        {
            // Löscht alle offene Dokumente und schliesst sie.
            DocumentsContainer.Instance.ClosingAll();

            // Details zu den Toolview-Fenstern wird nun geladen.
            if (DockingLayout != null && SaveViewLayout)
            {
                // Runs only after ClosingAll, so the layout is applied once the previous documents
                // have been closed.
                DocumentsContainer.Instance.ConfigureLayout(DockingLayout);
            }

            // Runs last, after the layout has been restored.
            if (OpenLastProject)
                TryOpenLastProject();
        }

        /// <summary>
        /// Sets a new Project built from LastProject as ActiveProject on the IProjectServices
        /// returned by the application controller's FirstOrDefault. File.Exists returns false for a
        /// null or empty path, so nothing happens when no project was recorded.
        /// </summary>
        public void TryOpenLastProject()
        {
            if (File.Exists(LastProject))
            {
                ApplicationCore.Current.ApplicationController.FirstOrDefault<IProjectServices>().ActiveProject = new Project(LastProject);
            }
        }

        /// <summary>
        /// Aktualisiert die Konfigurationsdatei mit dem Details zu den Toolview-Fenster
        /// </summary>
        public void UpdateConfiguration()
        {
            // Get alle geöffnete Dokument und speicher ihre Dateipfad in einer String mit : gespeichert.
            var q = DocumentsContainer.Instance.Where(x => x.DocumentFile != null && File.Exists(x.DocumentFile)).Select(x => x.DocumentFile);
            // Only documents whose file path is set and still exists on disk are recorded. When
            // none qualifies, null is stored instead of an empty string.
            this.OpenedDocuments = q.Any() ? String.Join(";", q.ToArray()) : null;

            // Stores the active document's DocumentFile, or null when no document is active.
            if (DocumentsContainer.Instance.ActiveDocument != null)
                this.ActiveDocument = DocumentsContainer.Instance.ActiveDocument.DocumentFile;
            else
                this.ActiveDocument = null;

            // Writes the values set above through StudioConfigurationManager.
            StudioConfigurationManager.Save();
        }
    }    

    /// <summary>
    /// Describes one saved window placement. WindowID identifies the window, Left and Top are
    /// required, and Maximized defaults to false. Configure treats a Width or Height of 0 as unset.
    /// </summary>
    class WindowLocationConfigurationElement : ConfigurationElement
    {
        public WindowLocationConfigurationElement() 
        {
        }

        /// <summary>
        /// Fills every property except Maximized, which keeps its default of false.
        /// </summary>
        public WindowLocationConfigurationElement(string windowID, double top, double left, double width, double height) 
        {
            this.WindowID = windowID;
            this.Top = top;
            this.Left = left;
            this.Width = width;
            this.Height = height;
        }

        #region Properties

        [ConfigurationProperty("windowID", IsRequired = true)]
        public string WindowID
        {
            get { return (string)this["windowID"]; }
            set { this["windowID"] = value; }
        }

        [ConfigurationProperty("left", IsRequired = true)]
        public double Left
        {
            get { return (double)this["left"]; }
            set { this["left"] = value; }
        }

        [ConfigurationProperty("top", IsRequired = true)]
        public double Top
        {
            get { return (double)this["top"]; }
            set { this["top"] = value; }
        }

        [ConfigurationProperty("width")]
        public double Width
        {
            get { return (double)this["width"]; }
            set { this["width"] = value; }
        }

        [ConfigurationProperty("height")]
        public double Height
        {
            get { return (double)this["height"]; }
            set { this["height"] = value; }
        }

        /// <summary>
        /// Gibt an, ob das Fenster ursprunglich auf Vollbildmodus angezeigt werden soll.
        /// </summary>
        [ConfigurationProperty("maximized", DefaultValue = false)]
        public bool Maximized
        {
            get { return (bool)this["maximized"]; }
            set { this["maximized"] = value; }
        }

        #endregion

        /// <summary>
        /// Konfiguriert die Position eines Fenster
        /// </summary>
        /// <param name="window"></param>
        public void Configure(Window window)
        {
            // A null window, or an element whose WindowID is the empty string, leaves the window
            // unchanged.
            if (this.WindowID != String.Empty && window != null)
            {                
                    // A maximized element only sets the window state. In that case no position or
                    // size is applied, and the window keeps its own bounds.
                    window.WindowState = this.Maximized ? WindowState.Maximized : WindowState.Normal;

                    if (!this.Maximized)
                    {
                        // A zero Width or Height is replaced by half of the window's current
                        // ActualWidth or ActualHeight and written back into the element. For
                        // example, a window 1200 pixels wide gets a stored width of 600.
                        if (this.Width == 0)
                            this.Width = window.ActualWidth / 2;
                        if (this.Height == 0)
                            this.Height = window.ActualHeight / 2;

                        window.Left = this.Left;
                        window.Top = this.Top;
                        window.Width = this.Width;
                        window.Height = this.Height;
                    }
            }
        }

        /// <summary>
        /// Only a window whose Tag is a string is recorded, and that Tag becomes the WindowID.
        /// ConfigureLocation can find the window again only if it carries the same Tag. Bounds are
        /// stored even for a maximized window, but Configure does not apply them in that case.
        /// </summary>
        internal void StoreLocation(Window window)
        {
            if (window != null && window.Tag is String)
            {
                this.WindowID = String.Format("{0}", window.Tag);

                this.Maximized = window.WindowState == WindowState.Maximized;

                this.Left = window.Left;
                this.Width = window.Width;
                this.Top = window.Top;
                this.Height = window.Height;
            }
        }
    }

    class WindowLocationConfigurationCollection : ConfigurationElementCollection<WindowLocationConfigurationElement>
    {
        /// <summary>
        /// The key decides which element counts as the same entry in the collection. An element of
        /// another type gets a null key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            if (element is WindowLocationConfigurationElement)
            {
                WindowLocationConfigurationElement locationElement = (WindowLocationConfigurationElement)element;
                return locationElement.WindowID;
            }

            return null;
        }

        /// <summary>
        /// Stellt die gespeicherte Position eines Fensters wieder her.
        /// </summary>
        /// <param name="window"></param>
        public void ConfigureLocation(StudioBaseWindow window)
        {
            // A window without a Tag is skipped. Only the first element whose WindowID equals the
            // Tag's text is applied, and a window with no match keeps its current placement.
            if (window == null || window.Tag == null)
                return;

            string windowID = window.Tag.ToString();
            foreach (WindowLocationConfigurationElement locationElement in this)
            {
                if (locationElement.WindowID == windowID)
                {
                    locationElement.Configure(window);
                    return;
                }
            }
        }

        /// <summary>
        /// Speichert die Position eines Fensters.
        /// </summary>
        /// <param name="window"></param>
        public void StoreLocation(StudioBaseWindow window)
        {
            // Updates the first element whose WindowID equals the Tag's text and stops there.
            if (window == null || window.Tag == null)
                return;

            string windowID = window.Tag.ToString();
            foreach (WindowLocationConfigurationElement locationElement in this)
            {
                if (locationElement.WindowID == windowID)
                {
                    locationElement.StoreLocation(window);
                    return;
                }
            }

            // No element matched, so a new one is filled from the window and added with BaseAdd.
            // GetElementKey keys it by the WindowID that StoreLocation set.
            WindowLocationConfigurationElement newElement = new WindowLocationConfigurationElement();
            newElement.StoreLocation(window);
            BaseAdd(newElement);
        }
    }

    /// <summary>
    /// Describes one named docking layout. Key identifies it within LayoutConfigurationCollection,
    /// and Layout holds the layout text; both are required.
    /// </summary>
    class LayoutConfigurationElement : ConfigurationElement
    {
        public LayoutConfigurationElement() 
        {
        }

        public LayoutConfigurationElement(string key, string layout) 
        {
            this.Key = key;
            this.Layout = layout;
        }

        #region Properties

        [ConfigurationProperty("key", IsRequired = true)]
        public string Key
        {
            get { return (string)this["key"]; }
            set { this["key"] = value; }
        }

        [ConfigurationProperty("layout", IsRequired = true)]
        public string Layout
        {
            get { return (string)this["layout"]; }
            set { this["layout"] = value; }
        }

        #endregion
    }

    class LayoutConfigurationCollection : ConfigurationElementCollection<LayoutConfigurationElement>
    {
        /// <summary>
        /// Entries are keyed by Key, and elements of another type get a null key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            if (element is LayoutConfigurationElement)
            {
                LayoutConfigurationElement layoutElement = (LayoutConfigurationElement)element;
                return layoutElement.Key;
            }

            return null;
        }
    }    
}
