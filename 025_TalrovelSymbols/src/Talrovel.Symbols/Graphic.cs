/*
 * Holds the drawable elements of one symbol graphic under a key. FromXml builds it from an XML
 * node: it reads the id attribute, then maps each child element by its lower-cased name to a
 * Connection, Line, Circle, Rectangle or TextBox. It fills their internal fields from attributes
 * parsed with the US culture and skips any other child. GetSymbolString turns the list back into
 * text by chaining each element's own record. Elements hands out the live list, so callers can add
 * or remove elements directly.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace Talrovel.Symbols
{
    /// <summary>
    /// Lädt die grafische Repräsentation eines Symbols und bietet Methoden zum
    /// Ändern dieser Symbol-Grafiken.
    /// </summary>
    [ComVisible(false)]
    public class Graphic
    {
        /// <summary>Eindeutiger Schlüssel (wie bei ID) der Grafik</summary>
        public string ID
        {
            get { return id; }
        }

        /// <summary>Einzelne Elemente der grafischen Repräsentation eines Symbols.</summary>
        public List<ISymbolElement> Elements
        {
            get { return elements; }
        }

        #region Constructor(s)

        public Graphic()
        {
        }

        public Graphic(string id)
        {
            this.id = id;
        }

        #endregion

        #region Nonpublic fields and properties

        /// <summary>
        /// Empty after the parameterless constructor; FromXml always overwrites it with the node's
        /// id attribute.
        /// </summary>
        internal string id = string.Empty;

        private List<ISymbolElement> elements = new List<ISymbolElement>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Erstellt einen String, der die aktuelle grafische Repräsentation des 
        /// Symbols im SymbolitemFormat beinhaltet.
        /// </summary>
        /// 
        /// <returns>Der erstele String</returns>
        public string GetSymbolString()
        {
            string res = string.Empty;

            // Each record is followed by '@', including the last one. An empty list gives "", and
            // two connections give "CONNECTION;...;@CONNECTION;...;@".
            foreach (ISymbolElement elem in elements)
            {
                res += elem.GetSymbolString() + "@";
            }
            return res;
        }

        /// <summary>
        /// Erstellt ein neues Graphic Objekt anhand eines XmlNode.
        /// </summary>
        /// 
        /// <param name="node">Das XmlNode Objekt</param>
        /// 
        /// <returns>Das erstellte Graphic Objekt</returns>
        public static Graphic FromXml(XmlNode node)
        {
            // Number attributes are written with '.' decimals, so parsing with the US culture
            // reads "1.5" as one and a half whatever the machine's culture is.
            System.Globalization.CultureInfo usCulture
                = new System.Globalization.CultureInfo("EN-us");

            Graphic graph = new Graphic();
            // A missing id attribute makes the indexer return null, and reading Value then throws.
            graph.id = node.Attributes["id"].Value;

            // ChildNodes also yields comments and text; their names, such as "#comment", match no
            // case and are skipped.
            foreach (XmlNode node2 in node.ChildNodes)
            {
                // Element names are compared in lower case, so "Line" and "LINE" are both read as
                // lines.
                switch (node2.Name.ToLower())
                {
                    case "connection":
                        {
                            Elements.Connection conn = new Elements.Connection();

                            // Every attribute of a recognised element is required: a missing or
                            // malformed one throws, and the whole graphic is not built.
                            conn.x = double.Parse(node2.Attributes["x"].Value, usCulture);
                            conn.y = double.Parse(node2.Attributes["y"].Value, usCulture);
                            conn.z = double.Parse(node2.Attributes["z"].Value, usCulture);

                            // multiple Layer werden per Komma getrennt angegeben.
                            string layerstr = node2.Attributes["layer"].Value;
                            // In XML the layers are comma-separated, unlike the constructor's
                            // semicolons. LayerString joins with commas, so "A,B" reads in and
                            // writes back unchanged.
                            string[] layers= layerstr.Split(",".ToCharArray());
                            conn.layers.AddRange(layers);

                            // Enum.Parse ignores case here, so "flow" and "FLOW" both give Flow;
                            // an unknown name throws.
                            conn.type = (ConnectionType)
                                System.Enum.Parse(typeof(ConnectionType), node2.Attributes["type"].Value, true);

                            // Only the text "true", in any case, counts as visible; "1" or "yes"
                            // yield false.
                            conn.visible = (node2.Attributes["visible"].Value.ToLower() == "true");

                            conn.geodetic_Height = double.Parse(node2.Attributes["geodetic_height"].Value, usCulture);

                            graph.Elements.Add(conn);

                            break;
                        }
                    case "line":
                        {
                            // A line reads both end points, each with three coordinates.
                            Elements.Line item = new Elements.Line();

                            item.x1 = double.Parse(node2.Attributes["x1"].Value, usCulture);
                            item.y1 = double.Parse(node2.Attributes["y1"].Value, usCulture);
                            item.z1 = double.Parse(node2.Attributes["z1"].Value, usCulture);

                            item.x2 = double.Parse(node2.Attributes["x2"].Value, usCulture);
                            item.y2 = double.Parse(node2.Attributes["y2"].Value, usCulture);
                            item.z2 = double.Parse(node2.Attributes["z2"].Value, usCulture);
                            graph.Elements.Add(item);
                            break;
                        }
                    case "circle":
                        {
                            // A circle reads position, size and the rx, ry and rz values, the same
                            // attributes as a rectangle without the radii.
                            Elements.Circle item = new Elements.Circle();

                            item.x = double.Parse(node2.Attributes["x"].Value, usCulture);
                            item.y = double.Parse(node2.Attributes["y"].Value, usCulture);
                            item.z = double.Parse(node2.Attributes["z"].Value, usCulture);

                            item.width = double.Parse(node2.Attributes["width"].Value, usCulture);
                            item.height = double.Parse(node2.Attributes["height"].Value, usCulture);

                            item.rx = double.Parse(node2.Attributes["rx"].Value, usCulture);
                            item.ry = double.Parse(node2.Attributes["ry"].Value, usCulture);
                            item.rz = double.Parse(node2.Attributes["rz"].Value, usCulture);

                            graph.Elements.Add(item);
                            break;
                        }
                    case "rectangle":
                        {
                            Elements.Rectangle item = new Elements.Rectangle();

                            item.x = double.Parse(node2.Attributes["x"].Value, usCulture);
                            item.y = double.Parse(node2.Attributes["y"].Value, usCulture);
                            item.z = double.Parse(node2.Attributes["z"].Value, usCulture);

                            item.width = double.Parse(node2.Attributes["width"].Value, usCulture);
                            item.height = double.Parse(node2.Attributes["height"].Value, usCulture);

                            item.rx = double.Parse(node2.Attributes["rx"].Value, usCulture);
                            item.ry = double.Parse(node2.Attributes["ry"].Value, usCulture);
                            item.rz = double.Parse(node2.Attributes["rz"].Value, usCulture);

                            // Only rectangles carry the additional radius_x and radius_y
                            // attributes.
                            item.radius_x = double.Parse(node2.Attributes["radius_x"].Value, usCulture);
                            item.radius_y = double.Parse(node2.Attributes["radius_y"].Value, usCulture);

                            graph.Elements.Add(item);
                            break;
                        }
                    case "textbox":
                        {
                            Elements.TextBox item = new Elements.TextBox();
                            item.x = double.Parse(node2.Attributes["x"].Value, usCulture);
                            item.y = double.Parse(node2.Attributes["y"].Value, usCulture);
                            item.z = double.Parse(node2.Attributes["z"].Value, usCulture);

                            item.width = double.Parse(node2.Attributes["width"].Value, usCulture);
                            item.height = double.Parse(node2.Attributes["height"].Value, usCulture);

                            item.rx = double.Parse(node2.Attributes["rx"].Value, usCulture);
                            item.ry = double.Parse(node2.Attributes["ry"].Value, usCulture);
                            item.rz = double.Parse(node2.Attributes["rz"].Value, usCulture);

                            // A text box also reads its own id, its text and an alignment. The
                            // alignment is parsed case-insensitively into TextAlign, so "center"
                            // gives Center.
                            item.id = node2.Attributes["id"].Value;
                            item.text = node2.Attributes["text"].Value;
                            item.textAlign = (TextAlign)
                                System.Enum.Parse(typeof(TextAlign),
                                node2.Attributes["align"].Value, true);

                            graph.Elements.Add(item);
                            break;
                        }
                }
            }
            // Elements keep the document order of the recognised children, which is also the order
            // GetSymbolString writes them in.
            return graph;
        }

        #endregion
    }
}
