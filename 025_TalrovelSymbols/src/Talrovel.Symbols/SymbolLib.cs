using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Talrovel.Xml;
using System.Collections.ObjectModel;
using System.Linq;

namespace Talrovel.Symbols
{
    /// <summary>
    /// Umsetzung der Symbolbibliothek
    /// </summary>
    [ComVisible(false)]
    public class SymbolLib
    {
        #region Private Fields

        private string databasePath = string.Empty;
        private string cultureID = string.Empty;
        #endregion
        #region Non public Collections/Members    
        /// <summary>
        /// Never cleared: every Load, LoadSymbolGroup and AddSymbol call appends, and duplicate IDs
        /// are kept.
        /// </summary>
        private readonly ObservableCollection<Symbol> _symbols = new ObservableCollection<Symbol>();
        #endregion        

        #region Public Properties
        /// <summary>
        /// Der Pfad zur aktuell geladenen DB.
        /// </summary>
        public string DatabasePath
        {
            get { return databasePath; }
        }

        /// <summary>
        /// Die CultureID welche der Symbolbibliothek benutzt.
        /// </summary>
        public string CultureID
        {
            get { return cultureID; }
        }

        /// <summary>
        /// Alle Symbole der geladenen DB.
        /// </summary>
        public IEnumerable<Symbol> Symbols
        {
            get { return _symbols; }
        }
        #endregion


        #region Public Methods

        public void Load(string path)
        {
            // Without a culture, names are read for "DE".
            Load(path, "DE");
        }

        public void Load(string path, string cultureid)
        {
            // Set before the files are checked, so they hold the new values even when nothing gets
            // loaded.
            databasePath = path;
            cultureID = cultureid;

            DenXmlDocument doc = new DenXmlDocument();
            var group_path = Path.Combine(path, "groups.xml");
            
            // An unencrypted groups.xml takes precedence over groups.sym. With neither present,
            // the method returns without loading anything.
            if (File.Exists(group_path))
            {
                // Unverschlüsselte groups.xml lesen
                ((XmlDocument)doc).Load(group_path);
            }
            else
            {
                // verschlüsseltes groups.sym lesen
                group_path = Path.Combine(path, "groups.sym");
                if (File.Exists(group_path))
                {
                    doc.LoadCrypted(group_path);
                }
                else
                {
                    return;
                }
            }

            foreach (XmlNode groupnode in ((XmlNode)doc).SelectNodes("groups/group"))
            {
                // The id attribute is required and parsed with the invariant culture.
                int id = Int32.Parse(groupnode.Attributes["id"].Value, CultureInfo.InvariantCulture);
                XmlNode txtNode = groupnode.SelectSingleNode("text/item[attribute::type=\"name\" and attribute::culture=\"" + cultureid + "\"]");

                String name = string.Empty;
                if (txtNode != null)
                {
                    name = txtNode.Attributes["value"].Value;
                }
                else
                {
                    name = string.Empty;
                }

                // A missing order attribute gives 0.
                Int32 order = new Int32();
                if (groupnode.Attributes["order"] != null)
                {
                    order = Int32.Parse(groupnode.Attributes["order"].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    order = 0;
                }

                SymbolGroup group = new SymbolGroup(id, name, order);
                // The folder name pads the id to three digits: 7 gives GROUP_007, while 1234 stays
                // GROUP_1234. A missing folder throws DirectoryNotFoundException.
                LoadSymbolGroup(group, Path.Combine(path, string.Format("GROUP_{0:000}", id)), cultureid);
            }
        }

        /// <summary>
        /// Lädt die Symbole anhand eines Symbolpfad.
        /// </summary>
        /// <param name="group">Die Symbolgruppe für welche die Symbole geladen werden sollen.</param>
        /// <param name="path">Der Symbolpfad</param>
        public void LoadSymbolGroup(SymbolGroup group, string path, string cultureid)
        {
            // Unverschlüsselte XML Symbol Dateien laden    
            var files = Directory.GetFiles(path, "*.xml", SearchOption.TopDirectoryOnly);
            // .xml files are loaded before .sym files. One unreadable file aborts the load, and
            // symbols already added remain.
            foreach (string filename in files)
            {
                Symbol sym = Symbol.FromXmlFile(group, filename, cultureid);

                if (sym != null)
                {
                    _symbols.Add(sym);
                }
            }

            // Verschlüsselte XML Symbol Dateien laden    
            files = Directory.GetFiles(path, "*.sym", SearchOption.TopDirectoryOnly);
            foreach (string filename in files)
            {
                Symbol sym = Symbol.FromCryptedXmlFile(group, filename, cultureid);

                if (sym != null)
                {
                    _symbols.Add(sym);
                }
            }
        }

        /// <summary>
        /// Erstellt ein Objekt anhand der ID.
        /// </summary>
        /// <param name="id">Die ID des gesuchten Symbols</param>
        /// <returns>Bei Erfolg ein Symbol Objekt, sonst null.</returns>
        public Symbol GetSymbol(string id)
        {
            // Case-insensitive match on ID. The first matching symbol wins, and null is returned
            // when none matches.
            return _symbols.Cast<Symbol>().Where(sym => String.Compare(sym.ID, id, true) == 0).FirstOrDefault();
        }

        #endregion

        /// <summary>
        /// Nimmt das Symbol einer Symbolliste in die Bibliothek auf.
        /// </summary>
        internal void AddSymbol(Symbol symbol)
        {
            // No duplicate check is made.
            _symbols.Add(symbol);
        }
    }
}
