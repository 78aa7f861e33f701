using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Commands;
using ZalroZo.EntityModel.Entities.MarkerEntities;

namespace ZalroZo.EntityModel
{
    /// <summary>
    /// Das Objektmodell des Studios für die Objekte der Plugins: die aktive Zeichnung mit ihren Grafikobjekten (die
    /// Datenbank), ihr Editor und die Auswahl.
    /// </summary>
    public class ZalroZoPlugin
    {
        private static readonly ZalroZoPlugin _instance = new ZalroZoPlugin();
        private readonly CadCommandContext _context = new CadCommandContext();

        private ZalroZoPlugin()
        {
            Database = new DrawingDatabase(this);
            DrawingEditor = new DrawingEditor(this);
            SelectionManager = new SelectionManager();
        }

        public static ZalroZoPlugin Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Die Zeichnung, in der die Plugins gerade arbeiten: ohne gesetzte die aktive Zeichnung des Arbeitsbereichs.
        /// </summary>
        public CadDocument ActiveDocument
        {
            get { return _context.CurrentDocument; }
            set { _context.CurrentDocument = value; }
        }

        public DrawingDatabase Database { get; private set; }

        public DrawingEditor DrawingEditor { get; private set; }

        public SelectionManager SelectionManager { get; private set; }
    }

    /// <summary>
    /// Die Grafikobjekte der aktiven Zeichnung über ihre Handles und die Objekte, die an ihnen hängen.
    /// </summary>
    public class DrawingDatabase
    {
        private readonly ZalroZoPlugin _plugin;

        public DrawingDatabase(ZalroZoPlugin plugin)
        {
            _plugin = plugin;
        }

        /// <summary>
        /// Die Grafikobjekte der aktiven Zeichnung über ihre Handles (<c>null</c> für einen unbekannten Handle).
        /// </summary>
        public IDictionary<string, CadGraphicObject> CadObjects
        {
            get
            {
                return _plugin.ActiveDocument == null
                    ? new Dictionary<string, CadGraphicObject>()
                    : _plugin.ActiveDocument.ModelSpace.GetGraphicObjects().ToDictionary(o => o.Handle.Value, o => o);
            }
        }

        /// <summary>
        /// Die Objekte auf dem Layer, deren Grafikobjekte das Grafikobjekt berühren.
        /// </summary>
        public IEnumerable<CadEntity> GetCoupledObjects(CadGraphicObject graphicObject, string layerId)
        {
            if (graphicObject == null || graphicObject.CadDocument == null)
            {
                return Enumerable.Empty<CadEntity>();
            }
            return graphicObject.CadDocument.Entities.GetConnectedEntitiesFromCadObject<CadEntity>(graphicObject.EntityMetadataProvider == null ? null : graphicObject.EntityMetadataProvider.Entity)
                .Where(entity => entity.LayerID == layerId);
        }
    }

    /// <summary>
    /// Der Editor der aktiven Zeichnung: fügt Grafikobjekte ein und führt Befehle an Objekten aus.
    /// </summary>
    public class DrawingEditor
    {
        private readonly ZalroZoPlugin _plugin;

        public DrawingEditor(ZalroZoPlugin plugin)
        {
            _plugin = plugin;
            CommandManager = new EntityCommandManager();
        }

        public EntityCommandManager CommandManager { get; private set; }

        /// <summary>
        /// Fügt das Grafikobjekt auf dem Layer in die aktive Zeichnung ein (ist es schon darin, bleibt es).
        /// </summary>
        public CadGraphicObject InsertObject(CadGraphicObject graphicObject, string layerId)
        {
            graphicObject.LayerID = layerId;
            if (_plugin.ActiveDocument != null && graphicObject.CadDocument != _plugin.ActiveDocument)
            {
                _plugin.ActiveDocument.ModelSpace.AddGraphicObject(graphicObject);
            }
            return graphicObject;
        }
    }

    /// <summary>
    /// Die Auswahl des Studios: die Objekte, die markiert sind.
    /// </summary>
    public class SelectionManager
    {
        /// <summary>
        /// Wählt das Objekt mit dem Handle aus (die Auswahlmarkierungen werden ersetzt).
        /// </summary>
        public void ChangeSelection(EntitySelectionArgs selectionArgs)
        {
            EntityMarkers.Current.ClearSelectionMarkers();
            if (selectionArgs.Handle != null)
            {
                EntityMarkers.Current.AddSelectionMarker(new MarkerEntity(selectionArgs.Handle.Value) { MarkerKey = selectionArgs.SelectConnected ? "SelectConnected" : "Select" });
            }
        }
    }
}
