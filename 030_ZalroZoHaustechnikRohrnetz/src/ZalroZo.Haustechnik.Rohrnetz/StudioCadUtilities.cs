using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// Bildet die Objekte des Rohrnetzes aus den Grafikobjekten der Zeichnung.
    /// </summary>
    public static class StudioCadUtilities
    {
        /// <summary>
        /// Das Rohr einer Linie: das Rohr, dessen Fachdaten die Linie trägt, sonst ein neues Rohr auf ihrem Layer, dessen
        /// Fachdaten sie nun trägt.
        /// </summary>
        public static CadEntity CreateEntityFromCad(CadLine cadLine)
        {
            var entityMetadata = cadLine.EntityMetadataProvider as EntityMetadata;
            var rohr = entityMetadata == null ? null : entityMetadata.Entity as RohrsegmentEntity;
            if (rohr == null)
            {
                rohr = new RohrsegmentEntity();
                rohr.AttachCadLine(cadLine);
            }
            return rohr;
        }
    }

    /// <summary>
    /// Die Namen der erweiterten Daten (XData) des Talrovel-CAD an Leitungen.
    /// </summary>
    public static class DnCADConstants
    {
        public const string Rohrtyp = "DN_ROHRTYP";

        public const string Rohrart = "DN_ROHRART";

        public const string Rohrnennweite = "DN_ROHRNENNWEITE";
    }

    /// <summary>
    /// Die Konstanten des Rohrnetzes im Talrovel-CAD.
    /// </summary>
    public static class RohrnetzConstants
    {
        /// <summary>
        /// Der Name des Blocks, der eine Kreuzung (einen Übersprung) darstellt.
        /// </summary>
        public const string CrossingSymbol = "RN_KREUZUNG";

        /// <summary>
        /// Der Name, unter dem die Daten eines Rohrnetzobjekts im Erweiterungsverzeichnis abgelegt werden.
        /// </summary>
        public const string XDataName = "RohrtechnikTalrovelCadObject";

        /// <summary>
        /// Das Trennzeichen in Listen von Objekt-Ids.
        /// </summary>
        public const string EntityIdDelimiter = ";";
    }

    /// <summary>
    /// Die Ids der Symbole, die das Rohrnetz selbst einfügt.
    /// </summary>
    public static class RohrnetzSymbols
    {
        public const string RohrnetzDoppeldoseSymbolId = "RN_DOPPELDOSE";
    }

    /// <summary>
    /// Die Ids von Symbolen der Symbolbibliothek, die das Rohrnetz gesondert behandelt.
    /// </summary>
    public static class SymbolID
    {
        /// <summary>
        /// Die Luft-Armaturen-Kombination (LuL).
        /// </summary>
        public const string LuL_ResourceId = "LuL";
    }
    /// <summary>
    /// Die Konventionen der Ids im Talrovel-CAD.
    /// </summary>
    public static class TalrovelCad
    {
        /// <summary>
        /// Das Trennzeichen zwischen den Teilen einer zusammengesetzten Id (z.B. Objekt und Gebäude).
        /// </summary>
        public const string StringIdSeparator = "|";
    }

    /// <summary>
    /// Die Farben (Indizes der CAD-Farbtabelle) der Markierungen des Rohrnetzes.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Der Rahmen der Box, die kopiert wird (Grün).
        /// </summary>
        public const int LineColorIndex = 3;

        /// <summary>
        /// Die Füllung der Box, die kopiert wird (Hellgrau).
        /// </summary>
        public const int FillColorIndex = 9;
    }
}
