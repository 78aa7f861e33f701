namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
    using ZalroZo.EntityModel;
    using ZalroZo.Haustechnik.Entities.Building;
    using System.Collections.Generic;
    using System.Linq;
    using Talrovel.Util.Commands;
    using Talrovel.Util.Patterns.MVVM;
    using Teigha.Geometry;
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.Haustechnik.GebaeudeModel;

    [CadEntityRegistration("Strangsymbol", "Strangsymbol")]
    public partial class StrangEntity : RohrnetzEntity
    {
        /// <summary>
        /// Der Layer, auf dem die Verbindungen des Strangsymbols zu den Strangsymbolen desselben Strangs gezeigt werden.
        /// </summary>
        private const string TempLayer = "STRANG_TEMP";

        public override bool ConvertToDpni
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Symbols with an equal StrangId count as one Strang. The comparison is string equality,
        /// so two symbols without an id also match each other.
        /// </summary>
        public string StrangId
        {
            get;
            set;
        }
        public override string LocalizedEntityTypeName
        {
            get { return "Strangsymbol"; }
        }

        /// <summary>
        /// Das Kontextmenü des Bauteils und: die Verbindungen zu den Strangsymbolen desselben Strangs zeigen.
        /// </summary>
        public override System.Collections.ObjectModel.ObservableCollection<Talrovel.Util.Commands.Command> GetContextMenu()
        {
            // The base menu gets one extra entry that runs the same action as gaining focus.
            var menu = base.GetContextMenu();
            menu.Add(new WpfCommandAdapter("ZeigeStrangVerbindungen", "Strangverbindungen zeigen", "Zeigt die Verbindungen zu den Strangsymbolen desselben Strangs in den anderen Etagen.",
                new DelegateCommand<object>(parameter => ZeigeStrangVerbindungen()), null, null));
            return menu;
        }

        public override bool OnAddingEntity()
        {
            return true;
        }

        public override bool OnEntityAdded()
        {
            return true;
        }

        /// <summary>
        /// Gaining focus draws the lines to the other symbols, and losing focus clears them. Only
        /// the focused symbol's lines are on the temp layer at any time.
        /// </summary>
        public override void OnGotFocus()
        {
            ZeigeStrangVerbindungen();
        }

        public override void OnLostFocus()
        {
            CreateEmptyTempLayer();
        }

        public override bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Makes sure the temp layer exists, then removes every graphic object on it. The objects
        /// are copied with ToList first, so removing them does not change the sequence being
        /// enumerated.
        /// </summary>
        private void CreateEmptyTempLayer()
        {
            CadDocument.AddOrGetStudioLayerForLayerName(TempLayer);
            foreach (CadGraphicObject graphicObject in CadDocument.ModelSpace.GetGraphicObjects().Where(graphicObject => graphicObject.LayerID == TempLayer).ToList())
            {
                CadDocument.ModelSpace.Remove(graphicObject);
            }
        }

        /// <summary>
        /// Die Etagen des Gebäudes, in denen weder dieses noch ein Strangsymbol desselben Strangs liegt.
        /// </summary>
        internal IEnumerable<EtagenEntity> GetEtagenOhneVerbundenesStrangsymbol()
        {
            var gebaeude = new Gebaeude(CadDocument);
            // Position is turned into a point by adding it to the origin. The floor is looked up
            // for this symbol and for every symbol of the same Strang.
            var etagenMitStrang = GetVerbundeneStrangSymbole().Concat(new[] { this }).Select(strang => gebaeude.GetEtageFromPoint(Point3d.Origin + strang.Position));
            // Except returns each remaining floor once, even if several symbols share a floor.
            return gebaeude.Etagen.Except(etagenMitStrang).ToList();
        }

        /// <summary>
        /// Die anderen Strangsymbole desselben Strangs in der Zeichnung.
        /// </summary>
        private IEnumerable<StrangEntity> GetVerbundeneStrangSymbole()
        {
            // This is a deferred query over the document, so it is evaluated again on every
            // enumeration.
            return CadDocument.Entities.Find<StrangEntity>().Where(strang => strang != this && strang.StrangId == StrangId);
        }

        /// <summary>
        /// Zeigt auf dem temporären Layer je Strangsymbol desselben Strangs eine Linie zu ihm.
        /// </summary>
        private void ZeigeStrangVerbindungen()
        {
            // The layer is cleared first, so repeated focus changes do not stack lines from
            // earlier calls.
            CreateEmptyTempLayer();
            foreach (StrangEntity strang in GetVerbundeneStrangSymbole())
            {
                CadDocument.ModelSpace.AddGraphicObject(new CadLine(TempLayer, Point3d.Origin + Position, Point3d.Origin + strang.Position));
            }
        }
    }
}
