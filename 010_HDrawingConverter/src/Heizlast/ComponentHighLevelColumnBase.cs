using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using ZalroZo.CadApi.VectorDrawProvider;
using ZalroZo.Haustechnik.Rohrnetz.BoqModel;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Parts.PipeParts;

namespace ZalroZo.Haustechnik.Heizlast
{
    /// <summary>
    /// Die Säule eines Anschlusses eines Bauteils: der Anschluss mit seiner Stückliste, in die Zeichnung gesetzt.
    /// </summary>
    public class ComponentHighLevelColumnBase
    {
        /// <summary>
        /// Ob die Säule die Grundsäule eines Layouts ist.
        /// </summary>
        public bool LayoutColumnBase { get; set; }

        /// <summary>
        /// Die Stückliste des Anschlusses, mit seiner Lage.
        /// </summary>
        public Systemboq NewConnection { get; set; }

        /// <summary>
        /// Die Höhe, bis zu der die Säule reicht [m] (<see cref="ComponentHighLevelColumnHeizkoerperPlattenheizkoerper.InitLayout(double)"/>).
        /// </summary>
        public double Hoehe { get; protected set; }

        /// <summary>
        /// Setzt den Anschluss in die Zeichnung: eine Referenz auf den Block des Bauteils an der Lage des Anschlusses,
        /// gedreht um seinen Winkel, auf dem Layer (ohne Layer auf dem der Blockreferenz), dem Bauteil zugeordnet.
        /// </summary>
        public vdInsert DrawSingleConnection(VectorDrawDocument document, RohrnetzBaseEntity entity, vdInsert blockReference,
            RohrnetzBaseEntity.KonstruktiveElemente element, PipeKinds pipeKind, vdLayer layer)
        {
            var connection = new vdInsert { Block = blockReference.Block, Layer = layer ?? blockReference.Layer, Rotation = NewConnection.Angle * System.Math.PI / 180.0 };
            connection.InsertionPoint.SetPosition(NewConnection.PositionX, NewConnection.PositionY, NewConnection.PositionZ);
            connection.SetUserData("CONNECTION", element.ToString());
            connection.SetUserData("PIPEKIND", (int)pipeKind);
            document.Document.Model.Entities.AddItem(connection);
            entity.AddBlockReferenceEntity(connection);
            return connection;
        }
    }

    /// <summary>
    /// Die Säule eines Anschlusses eines Plattenheizkörpers: Beschriftung, Höhen von Signal, Anbindung und Stoß, Lage und
    /// Winkel.
    /// </summary>
    public class ComponentHighLevelColumnHeizkoerperPlattenheizkoerper : ComponentHighLevelColumnBase
    {
        public string LayoutAnnotation { get; set; }

        public double SignalHeight { get; set; }

        public double JunctionHeight { get; set; }

        public string Text { get; set; }

        public double ButtJunctionHeight { get; set; }

        public string HeightUnits { get; set; }

        public string AngleUnits { get; set; }

        public Position Position { get; set; }

        public double Angle { get; set; }

        /// <summary>
        /// Die Säule reicht bis zur Höhe [m].
        /// </summary>
        public void InitLayout(double hoehe)
        {
            Hoehe = hoehe;
        }

        /// <summary>
        /// Die Säule reicht von der Lage bis zur Höhe der Anbindung.
        /// </summary>
        public void InitLayout()
        {
            InitLayout(Position.z + JunctionHeight);
        }
    }
}
