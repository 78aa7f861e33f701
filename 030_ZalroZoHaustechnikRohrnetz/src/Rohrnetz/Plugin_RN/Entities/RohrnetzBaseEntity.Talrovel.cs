using System.Collections.Generic;
using VectorDraw.Professional.vdFigures;
using ZalroZo.Haustechnik.Rohrnetz.Parts.PipeParts;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    /// <summary>
    /// Die Daten eines Bauteils aus einer Talrovel-Zeichnung (DBK): seine Teilstreckendaten, sein Heizflächensymbol und
    /// die Blockreferenzen der Zeichnung, die es darstellen.
    /// </summary>
    public abstract partial class RohrnetzBaseEntity
    {
        #region Konstruktive Elemente und Regelung

        /// <summary>
        /// Ein konstruktives Element eines Bauteils (z.B. sein anschlussnaher Anschluss).
        /// </summary>
        public class KonstruktiveElemente
        {
            private readonly string _name;

            private KonstruktiveElemente(string name)
            {
                _name = name;
            }

            /// <summary>
            /// Der Anschluss nahe an der Anbindung.
            /// </summary>
            public static readonly KonstruktiveElemente AnschlussnaheSupply = new KonstruktiveElemente("AnschlussnaheSupply");

            /// <summary>
            /// Der Anschluss fern von der Anbindung.
            /// </summary>
            public static readonly KonstruktiveElemente AnschlussferneSupply = new KonstruktiveElemente("AnschlussferneSupply");

            /// <summary>
            /// Die Elemente eines Plattenheizkörpers: beide Anschlüsse.
            /// </summary>
            public static readonly IEnumerable<KonstruktiveElemente> PlattenheizkoerperLayout = new[] { AnschlussnaheSupply, AnschlussferneSupply };

            public override string ToString()
            {
                return _name;
            }
        }

        /// <summary>
        /// Die Bauarten der Heizflächen (Werte der Heizflächen-Stückliste).
        /// </summary>
        public enum ConstructionTypes
        {
        }

        /// <summary>
        /// Die Regelung eines Heizkörpers: Anlage R.
        /// </summary>
        public const string HeizkoerperAnlageR = "AnlageR";

        /// <summary>
        /// Die Regelung eines Heizkörpers: Anlage oder Anlage R.
        /// </summary>
        public const string HeizkoerperAnlageOderAnlageR = "AnlageOderAnlageR";

        #endregion

        #region Heizfläche

        /// <summary>
        /// Die Nummer des Symbols des Bauteils in der Talrovel-Zeichnung (z.B. 951424 für einen Plattenheizkörper).
        /// </summary>
        public double SymbolBase { get; set; }

        /// <summary>
        /// Die Rohrart der Anbindung.
        /// </summary>
        public PipeKinds PipeKind { get; set; }

        /// <summary>
        /// Die Bauart.
        /// </summary>
        public ConstructionTypes Construction { get; set; }

        /// <summary>
        /// Der Außendurchmesser der Anbindung [mm].
        /// </summary>
        public double Da { get; set; }

        /// <summary>
        /// Die Höhe des Bauteils [mm].
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Die konstruktiven Elemente des Bauteils.
        /// </summary>
        public IEnumerable<KonstruktiveElemente> ConstructiveElementsLayout { get; set; } = new KonstruktiveElemente[0];

        /// <summary>
        /// Das Heizelement des Bauteils (z.B. seine Elementlast), oder <c>null</c>.
        /// </summary>
        public object Heizelement { get; set; }

        /// <summary>
        /// Die Daten der Anschlüsse nah und fern der Anbindung.
        /// </summary>
        public Anschlussdaten Anschlussnaheanschlussdaten { get; set; } = new Anschlussdaten();

        public Anschlussdaten Anschlussferneanschlussdaten { get; set; } = new Anschlussdaten();

        /// <summary>
        /// Die Blockreferenzen der fernen Anschlüsse, die aus der Talrovel-Zeichnung ins Studio übernommen sind.
        /// </summary>
        public List<vdInsert> AnschlussferneBlockReferenzenDbkStudio { get; } = new List<vdInsert>();

        /// <summary>
        /// Die Blockreferenzen der Talrovel-Zeichnung, die das Bauteil darstellen.
        /// </summary>
        public List<vdInsert> BlockReferenzen { get; } = new List<vdInsert>();

        /// <summary>
        /// Nimmt die Blockreferenz unter die Blockreferenzen des Bauteils auf.
        /// </summary>
        public void AddBlockReference(vdInsert blockReference)
        {
            if (!BlockReferenzen.Contains(blockReference))
            {
                BlockReferenzen.Add(blockReference);
            }
        }

        /// <summary>
        /// Ordnet die Blockreferenz dem Bauteil zu: das Bauteil wird ihr Objekt.
        /// </summary>
        public void AddBlockReferenceEntity(vdInsert blockReference)
        {
            blockReference.ExtendedEntity.Parent = this;
        }

        #endregion

        #region Teilstreckendaten der Talrovel-Zeichnung

        public string Class { get; set; }
        public int FloorNr { get; set; }
        public double Connectionheight { get; set; }
        public double Length { get; set; }
        public string Strangnr { get; set; }
        public double Diameter { get; set; }
        public string DiameterType { get; set; }
        public string DiameterGroup { get; set; }
        public string LengthGroup { get; set; }
        public double Width { get; set; }
        public string MaterialTyp { get; set; }
        public double SupportRadius { get; set; }
        public double Arbeitsdruck { get; set; }
        public double DefaultArbeitsdruck { get; set; }
        public string Service { get; set; }
        public double Gefaelle { get; set; }
        public bool FixGefaelle { get; set; }
        public string ReferenceId { get; set; }
        public double AngleAddon { get; set; }
        public double StartOffset { get; set; }
        public double AncestorsOffset { get; set; }
        public string AediInsPoint { get; set; }
        public string Strangidentifier { get; set; }
        public string Bezeichnung { get; set; }
        public string TextMPosition { get; set; }
        public string Anno { get; set; }
        public string Anno1 { get; set; }
        public string LayerName { get; set; }
        public double Tslen { get; set; }
        public double Conhight { get; set; }
        public double AngleTo { get; set; }
        public bool Angle45 { get; set; }
        public bool Angle90 { get; set; }
        public double LaengenabschlagLinks { get; set; }
        public double LaengenabschlagRechts { get; set; }
        public double Vorwaendung { get; set; }
        public double DefaultGefaelle { get; set; }
        public double GefaelleHz { get; set; }
        public double DefaultGefaelleHz { get; set; }
        public double Length_Span { get; set; }
        public string GefaelleHzInfo { get; set; }
        public string GefaelleInfo { get; set; }
        public string Mjc { get; set; }
        public string Mjc2 { get; set; }
        public string Fpins { get; set; }
        public double Condiameter { get; set; }
        public int Tsno { get; set; }
        public double Rotangle { get; set; }

        #endregion
    }

    /// <summary>
    /// Die Daten eines Anschlusses eines Bauteils: die Blockreferenz, die ihn in der Zeichnung darstellt.
    /// </summary>
    public class Anschlussdaten
    {
        public vdInsert Layout { get; set; } = new vdInsert();
    }

    /// <summary>
    /// Die Rohre der Talrovel-Zeichnungen.
    /// </summary>
    public static class PipeService
    {
        /// <summary>
        /// Die Nennweite der Rohre eines Layers: die Zahl am Ende seiner Id (z.B. 20 für "idLayerDBKHeizung_DN20"),
        /// 0, wenn die Id auf keine Zahl endet.
        /// </summary>
        public static double LayerIdToDn(string layerId)
        {
            int start = layerId.Length;
            while (start > 0 && char.IsDigit(layerId[start - 1]))
            {
                start--;
            }
            return start == layerId.Length ? 0 : double.Parse(layerId.Substring(start), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
