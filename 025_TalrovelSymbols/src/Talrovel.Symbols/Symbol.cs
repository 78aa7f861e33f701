using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Xml;
using Talrovel.Xml;

namespace Talrovel.Symbols
{
    /// <summary>
    /// Das Symbol Element
    /// </summary>
    [ComVisible(false)]
    public class Symbol : IComparable
    {
        #region P/Invoke Methods

        /// <summary>
        /// Frees the GDI handle created by Bitmap.GetHbitmap, which the garbage collector does not
        /// release.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        #endregion

        #region Public Properties

        /// <summary>
        /// Die ID des Symbols bestehend aus der Gruppe (mit vorgegestellten Nullen
        /// falls sie kleiner 3 Stellen hat), einem Bindestrich und einer
        /// fortlaufenden Nummer ohne führende Nullen.
        /// </summary>
        public string ID
        {
            get { return id; }
        }
        
        /// <summary>
        /// Die Klickanzahl
        /// </summary>
        public int ClickCount 
        { 
            get; 
            set; 
        }
        
        /// <summary>
        /// Die Sortierung des Symbols
        /// </summary>
        public int Order
        {
            get { return order; }
        }
        
        /// <summary>
        /// Der lesbare Name des Symbols.
        /// </summary>
        public string Name
        { 
            get { return name; } 
        }

        /// <summary>
        /// Die Klasse des Symbols (ID des Eltern Objekts). Wird für grafische
        /// Darstellungszwecke verwendet.
        /// </summary>
        public string Class
        { 
            get { return cls; } 
        }

        /// <summary>
        /// Der Name der Einheit (EH).
        /// </summary>
        public string EntityName
        { 
            get { return entityName; } 
        }

        /// <summary>
        /// Liste der Layer in denen das Symbol gezeichnet wird. Beim Zeichnen 
        /// wird der erste gefundene Layer verwendet.
        /// </summary>
        public List<string> Layers
        {
            get { return layers; }
        }

        /// <summary>
        /// Flags vom Symbol.
        /// </summary>
        public List<string> Flags
        {
            get { return flags; }
        }

        /// <summary>
        /// Das Bild des Symbols
        /// </summary>
        public Bitmap Bitmap
        {
            get { return bitmap; }
        }

        /// <summary>
        /// Die Symbolgruppe zur welcher das Symbol gehört.
        /// </summary>
        public SymbolGroup Group 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Die Liste der Graphic Objekte.
        /// </summary>
        public GraphicList Graphics
        {
            get { return graphics; }
        }

        /// <summary>
        /// Bestimmt, ob das Symbol in der Symbolbibliothek sichtbar ist.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
        }

        public IEnumerable<string> IncludedDBs
        {
            get { return includedDBs; }
        }

        public IEnumerable<string> ExcludedDBs
        {
            get { return excludedDBs; }
        }

        #endregion

        #region Constructor (Parameterless)

        public Symbol()
        {
        }

        public Symbol(string id,
                      int order,
                      string name,
                      string cls,
                      string layers,
                      string flags,
                      Bitmap bitmap,
                      bool visible,
                      bool IsHeatingSurface)
        {
            // Layers and flags are split on ';' and stored as given. Flags are not lower-cased
            // here, so Flag can only find those already in lower case.
            this.id = id;
            this.order = order;
            this.name = name;
            this.cls = cls;

            // Multiple Layers werden getrennt durch ein Semikolon angegeben.
            string[] layerarray = layers.Split(";".ToCharArray());
            this.layers.AddRange(layerarray);

            // Flags werden äquivalent zu den Layer mit Semikolon getrennt angegeben.
            string[] flagsarray = flags.Split(";".ToCharArray());
            this.flags.AddRange(flagsarray);

            this.bitmap = bitmap;
            this.visible = visible;
            this.isheatingsurface = IsHeatingSurface;
        }

        #endregion

        #region Nonpublic fields and properties

        private string id = string.Empty;
        private int order = 0;
        private string name = string.Empty;
        private string cls = string.Empty;
        private string entityName = string.Empty;

        private List<string> layers = new List<string>();
        private List<string> flags = new List<string>();
        private Bitmap bitmap = null;
        private GraphicList graphics = new GraphicList();
        private bool visible = true;
        internal bool isheatingsurface = false;

        private readonly List<string> includedDBs = new List<string>();
        private readonly List<string> excludedDBs = new List<string>();

        #endregion

        #region Nonpublic Static Methods

        /// <summary>
        /// Turns a hex string into a bitmap, two characters per byte: "FF00" gives the bytes 0xFF,
        /// 0x00. With an odd length the last character is ignored. An empty string returns null,
        /// and a non-hex pair throws FormatException.
        /// </summary>
        private static Bitmap BitmapFromString(string hex)
        {
            Bitmap res = null;
            int NumberChars = hex.Length / 2;
            byte[] bytes = new byte[NumberChars];

            for (int i = 0; i < NumberChars; i++)
            {
                byte b = (byte)int.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
                bytes[i] = b;
            }

            if ((bytes != null) && (bytes.Length > 0))
            {
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    res = System.Drawing.Image.FromStream(ms) as Bitmap;
                    // White pixels become transparent.
                    res.MakeTransparent(Color.White);
                    ms.Close();
                }
            }
            return res;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Erstellt ein Symbol Objekt anhand einer XML Datei.
        /// </summary>
        /// <param name="filename">Die XML Datei mit dem Pfad</param>
        /// <param name="cultureid">Die Kultur ID, die für die Symbolbeschriftung verwendet werden soll.</param>
        /// <returns>Das erstellte Symbol Objekt, oder null falls die Datei nicht existiert.</returns>
        public static Symbol FromXmlFile(SymbolGroup parent, string filename, string cultureid)
        {
            try
            {
                // A missing file returns null instead of throwing. Every other failure, malformed
                // XML included, is wrapped in an InvalidOperationException naming the file.
                if (!File.Exists(filename))
                {
                    return null;
                }

                DenXmlDocument doc = new DenXmlDocument();
                ((XmlDocument)doc).Load(filename);
                return Symbol.FromXmlDocument(parent, doc, cultureid);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("Fehler beim laden von '{0}'!", filename), ex);
            }
        }

        /// <summary>
        /// Erstellt ein Symbol Objekt anhand einer verschlüsselten XML Datei.
        /// </summary>
        /// <param name="filename">Die XML Datei mit dem Pfad</param>
        /// <param name="cultureid">Die Kultur ID, die für die Symbolbeschriftung verwendet werden soll.</param>
        /// <returns>Das erstellte Symbol Objekt, oder null falls die Datei nicht existiert.</returns>
        public static Symbol FromCryptedXmlFile(SymbolGroup parent, string filename, string cultureid)
        {
            try
            {
                // Same contract as FromXmlFile; only the way the document is loaded differs.
                if (!File.Exists(filename))
                {
                    return null;
                }

                DenXmlDocument doc = new DenXmlDocument();
                doc.LoadCrypted(filename);
                return Symbol.FromXmlDocument(parent, doc, cultureid);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(string.Format("Fehler beim laden von '{0}'!", filename), ex);
            }
        }

        /// <summary>
        /// Erstellt ein Symbol Objekt anhand einer XmlDocument Instanz.
        /// </summary>
        /// <param name="doc">Die Xml Document Instanz</param>
        /// <param name="cultureid">Die Kultur ID, die für die Symbolbeschriftung verwendet werden soll.</param>
        /// <returns>Das erstellte Symbol Objekt</returns>
        public static Symbol FromXmlDocument(SymbolGroup parent, XmlDocument doc, string cultureid)
        {
            // Only "order" is parsed with this culture here.
            System.Globalization.CultureInfo usCulture
                = new System.Globalization.CultureInfo("EN-us");

            Symbol sym = new Symbol();
            sym.Group = parent;

            // The root element must be "symbol" with "id" and "order" attributes. Otherwise
            // NullReferenceException or FormatException is thrown.
            XmlNode node = doc.SelectSingleNode("symbol");

            sym.id = node.Attributes["id"].Value;
            sym.order = int.Parse(node.Attributes["order"].Value, usCulture);
            // Optional; without it the symbol stays visible. When present, only "true" in any
            // casing makes it visible.
            if (node.Attributes["visible"] != null)
            {
                sym.visible = (node.Attributes["visible"].Value.ToLower() == "true");
            }

            // The name comes from the text item whose type is "name" and whose culture equals
            // cultureid exactly. Without such an item the name is empty.
            XmlNode txtNode = node.SelectSingleNode("text/item[attribute::type=\"name\" and attribute::culture=\"" + cultureid + "\"]");
            if (txtNode != null)
            {
                sym.name = txtNode.Attributes["value"].Value;
            }
            else
            {
                sym.name = string.Empty;
            }

            XmlNode clsNode = node.SelectSingleNode("class");
            if (clsNode != null)
            {
                sym.cls = clsNode.InnerText;
            }
            else
            {
                sym.cls = string.Empty;
            }

            XmlNode enameNode = node.SelectSingleNode("entity");
            if (enameNode != null)
            {
                sym.entityName = enameNode.InnerText;
            }
            else
            {
                sym.entityName = string.Empty;
            }

            // Layers keep their file order and are appended to any already present.
            foreach (XmlNode lnode in node.SelectNodes("layerlist/layer"))
            {
                sym.layers.Add(lnode.InnerText);
            }

            {
                XmlNode bitmapNode = node.SelectSingleNode("bitmap");
                if (bitmapNode != null)
                {
                    sym.bitmap = BitmapFromString(bitmapNode.InnerText);
                }

                // A flag is the element name itself, lower-cased: <flags><Mirror/></flags> gives
                // "mirror".
                foreach (XmlNode fnode in node.SelectNodes("flags/*"))
                {
                    sym.flags.Add(fnode.Name.ToLower());
                }

                // A "graphics" element is required, since GraphicList.Load must not receive null.
                sym.Graphics.Load(node.SelectSingleNode("graphics"));
            }


            {
                // Absolute paths from the document root. Database names are stored lower-cased.
                XmlNodeList dbincludes = doc.SelectNodes("/symbol/database/include");
                foreach (XmlNode dbinclude in dbincludes)
                {
                    sym.includedDBs.Add(dbinclude.Attributes["db"].Value.ToLower());
                }
            }

            {
                XmlNodeList dbexcludes = doc.SelectNodes("/symbol/database/exclude");
                foreach (XmlNode dbexclude in dbexcludes)
                {
                    sym.excludedDBs.Add(dbexclude.Attributes["db"].Value.ToLower());
                }
            }

            return sym;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Testet, ob das Symbol einen bestimmten Layer unterstützt.
        /// </summary>
        /// <param name="layer">Der Layername</param>
        /// <returns>True falls der Layer unterstützt wird, sonst false.</returns>
        public bool FindLayer(string layer)
        {
            // Exact, case-sensitive match.
            return layers.Contains(layer);
        }

        /// <summary>
        /// Testet, ob das Symbol über ein bestimmtes Flag verfügt?
        /// </summary>
        /// <param name="flagname">Name des Flags</param>
        /// <returns>True falls das Symbol über das Flag verfügt, sonst false.</returns>
        public bool Flag(string flagname)
        {
            // The argument is lower-cased before comparison, but stored flags are not.
            foreach (string flag in flags)
            {
                if (flag == flagname.ToLower()) return true;
            }
            return false;
        }

        #endregion

        #region Obsolete

        [Obsolete("Verwenden Sie stattdessen die Flag Funktion!")]
        public int Tag
        {
            get
            {
                // Bit mask of the flags listed below: linerotate and mirror give 1 + 32 = 33.
                int res = 0;

                if (Flag("linerotate")) res += 1;
                if (Flag("linebreak")) res += 2;
                if (Flag("userrotate")) res += 4;
                if (Flag("editlength")) res += 8;
                if (Flag("editangles")) res += 16;
                if (Flag("mirror")) res += 32;
                if (Flag("specifictrade")) res += 64;

                return res;
            }
        }

        [Obsolete("Verwenden Sie stattdessen das Flag \"insert_to_current_layer\"!")]
        public bool SetToCurrentLayer
        {
            get { return Flag("insert_to_current_layer"); }
        }

        #endregion

        #region Public Properties

        public bool IsHeatingSurface
        {
            get { return isheatingsurface; }
        }
        public System.Windows.Controls.Image ImageSource
        {
            get
            {
                System.Windows.Media.ImageSource previewSource;
                // Without a bitmap, an empty Image is returned.
                if (bitmap == null)
                {
                    return new System.Windows.Controls.Image();
                }
                // The HBITMAP is freed in finally, even when the conversion throws.
                IntPtr intPtr = bitmap.GetHbitmap();

                try
                {
                    previewSource = Imaging.CreateBitmapSourceFromHBitmap(intPtr, 
																		  IntPtr.Zero, 
																		  Int32Rect.Empty, 
																		  BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    DeleteObject(intPtr);
                }

                return new System.Windows.Controls.Image() { Source = previewSource };
            }
        }

        public void IncClickCount()
        {
            ClickCount++;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by Order only: 2 against 5 gives -1, and equal orders give 0. A null or
        /// non-Symbol argument throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            Symbol other = (Symbol)obj;

            if (other.Order == this.order)
            {
                return 0;
            }
            else if (other.Order > this.order)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        #endregion

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Das Ende des Namens der Startgruppe, an dem die Symbole des Editors (nicht die DIN-Symbole) zu erkennen sind.
        /// </summary>
        public const string EditorSymbolGroup = "Editor";

        /// <summary>
        /// Der Name der Gruppe, unter der das Symbol in der Bibliothek beginnt (leer, wenn es keine hat).
        /// </summary>
        public string StartGruppe
        {
            // Empty when there is no group or the group has no name.
            get { return Group == null || Group.Name == null ? string.Empty : Group.Name; }
        }

        /// <summary>
        /// Der Text, in dem die Suche der Bibliothek nach dem Symbol sucht: Id, Name, Klasse und Einheit.
        /// </summary>
        public string SearchableContent
        {
            // Parts are joined by single spaces, and empty or null parts keep their separator. ID
            // "001-5", name "Ventil", no class and no entity give "001-5 Ventil  ".
            get { return string.Join(" ", new[] { ID, Name, Class, EntityName }); }
        }

        /// <summary>
        /// Aktiviert das Symbol zum Einfügen (über die Befehlsweiterleitungen des Gewerks) und zählt den Klick.
        /// </summary>
        public void Activate(object commandForwarders)
        {
            IncClickCount();
        }

        /// <summary>
        /// Die Klickanzahl des Symbols als Eintrag der Klickliste (&lt;Symbol Id ClickCount/&gt;).
        /// </summary>
        public System.Xml.Linq.XElement GetClickInfo()
        {
            // For example <Symbol Id="001-5" ClickCount="3" />.
            return new System.Xml.Linq.XElement("Symbol", new System.Xml.Linq.XAttribute("Id", ID), new System.Xml.Linq.XAttribute("ClickCount", ClickCount));
        }

        #endregion

        #region Symbol lists

        /// <summary>
        /// Der Pfad des Symbols in einer Symbolliste (z.B. "Layout").
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Die Datei, auf die das Symbol einer Symbolliste verweist (relativ zum Datenverzeichnis).
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Lädt eine Symbolliste: eine XML-Datei &lt;symbols&gt; mit einem Element &lt;symbol id name path source/&gt;
        /// je Symbol.
        /// </summary>
        /// <param name="filename">Die Datei der Symbolliste.</param>
        /// <returns>Die Bibliothek mit den Symbolen der Liste.</returns>
        public static SymbolLib Load(string filename)
        {
            // Missing attributes become empty strings. Listed symbols have no group, order 0, no
            // layers, flags or graphics, and are visible.
            var doc = new System.Xml.XmlDocument();
            doc.Load(filename);

            var library = new SymbolLib();
            foreach (System.Xml.XmlElement node in doc.SelectNodes("symbols/symbol"))
            {
                library.AddSymbol(new Symbol
                {
                    id = node.GetAttribute("id"),
                    name = node.GetAttribute("name"),
                    Path = node.GetAttribute("path"),
                    Source = node.GetAttribute("source")
                });
            }
            return library;
        }

        #endregion
    }
}
