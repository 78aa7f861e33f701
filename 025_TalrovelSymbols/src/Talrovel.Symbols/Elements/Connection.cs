/*
 * Defines the connection kinds and a point element that stores a position, layer names, a kind, a
 * visibility flag and a geodetic height. It turns them into one semicolon-separated record line.
 * Instances are filled either through the full constructor or, by Graphic.FromXml, directly
 * through the internal fields. Because of that, the fields stay internal rather than private.
 */
using System;
using System.Runtime.InteropServices;

namespace Talrovel.Symbols
{
    #region ConnectionType Enumaration

    /// <summary>
    /// Definiert die Verbindungsart für das Connection Element
    /// </summary>
    [ComVisible(false)]
    public enum ConnectionType
    {
        Out = 0,
        In = 1,
        Neutral = 2,
        // Anschlüsse der Heizflächen (HSBuilder): Vorlauf, Rücklauf, beides
        Flow = 3,
        Return = 4,
        Bifilar = 5
    }

    #endregion
}

namespace Talrovel.Symbols.Elements
{
    [ComVisible(false)]
    public class Connection : ISymbolElement
    {
        #region Constructor (Parameterless)

        public Connection()
        {
        }


        #endregion

        /// <summary>
        /// Layers arrive separated by semicolons and must not be null, or Split throws. For
        /// example, "A;B" adds "A" and "B", while an empty string adds a single empty entry.
        /// </summary>
        public Connection(double x, double y, double z, string layers, ConnectionType type,
                          bool visible, double geodetic_Height)
        {
            this.x = x;
            this.y = y;
            this.z = z;

            // Multiple Layers werden per Semikolon setrennt angegeben
            string[] layerarray = layers.Split(";".ToCharArray());
            this.layers.AddRange(layerarray);

            this.type = type;
            this.visible = visible;
            this.geodetic_Height = geodetic_Height;
        }

        internal double x, y, z;
        internal bool visible;
        internal double geodetic_Height;
        internal System.Collections.Generic.List<string> layers = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Neutral is what a Connection keeps when it comes from the parameterless constructor and
        /// the type is never set.
        /// </summary>
        internal ConnectionType type = ConnectionType.Neutral;

        #region Properties

        public double X
        {
            get { return x; }
        }

        public double Y
        {
            get { return y; }
        }

        public double Z
        {
            get { return z; }
        }

        public System.Collections.Generic.List<string> Layers
        {
            get { return layers; }
        }

        public string LayerString
        {
            get
            {
                // Multiple Layer werden per Komma getrennt ausgegeben.
                string res = String.Empty;

                // Joins the layers with commas, so constructor input "A;B" reads back as "A,B". A
                // leading empty entry adds no comma, because res is still empty: ["", "B"] gives
                // "B".
                foreach (string layer in layers)
                {
                    if (res != String.Empty)
                    {
                        res += ",";
                    }
                    res += layer;
                }
                return res;
            }
        }

        public ConnectionType Type
        {
            get { return type; }
        }

        public string TypeString
        {
            // Lower-case enum name, for example Flow gives "flow".
            get { return type.ToString().ToLower(); }
        }

        public bool Visible
        {
            get { return visible; }
        }

        public double Geodetic_Height
        {
            get { return geodetic_Height; }
        }

        #endregion

        #region ISymbolElement Members

        public string GetSymbolString()
        {
            // Uses the US culture so coordinates always get a '.' decimal point and three
            // decimals. The whole line is then upper-cased, including layer names and the bool
            // text. For example, x=1.5, y=2, z=0, layers A and B, Flow, visible and height 10.25
            // give "CONNECTION;1.500;2.000;0.000;A,B;FLOW;TRUE;10.250;".
            return String.Format((IFormatProvider)new System.Globalization.CultureInfo("EN-us"),
                                                  "CONNECTION;{0:0.000};{1:0.000};{2:0.000};{3};{4};{5};{6:0.000};",
                (object) x,
                (object) y,
                (object) z,
                (object) LayerString,
                (object) type.ToString(),
                (object) visible.ToString(),
                (object) geodetic_Height
                ).ToUpper();
        }

        #endregion
    }
}
