namespace DenSym_GUI
{
    using System;

    /// <summary>
    /// Stark typisierte Ressourcenklasse für MainResource.resx (Meldungen und Registry Pfad
    /// der Symbolbibliothek).
    /// </summary>
    internal class MainResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal MainResource()
        {
        }

        /// <summary>
        /// Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DenSym_GUI.MainResource", typeof(MainResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        /// Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>Sucht eine lokalisierte Zeichenfolge, die "Fehler" ähnelt.</summary>
        internal static string Error
        {
            get { return ResourceManager.GetString("Error", resourceCulture); }
        }

        /// <summary>Sucht den Registry Pfad (unter HKEY_LOCAL_MACHINE) mit dem Installationspfad ("Path").</summary>
        internal static string RegPath
        {
            get { return ResourceManager.GetString("RegPath", resourceCulture); }
        }

        /// <summary>Sucht eine lokalisierte Zeichenfolge, die "Falsche Startparameter für die Symbolbibliothek!" ähnelt.</summary>
        internal static string WrongStartParams
        {
            get { return ResourceManager.GetString("WrongStartParams", resourceCulture); }
        }
    }
}
