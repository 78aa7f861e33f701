using System.Collections.Generic;
using System.Linq;
using Talrovel.Interface;
using Talrovel.Interface.DPNI;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.ViewModels.ModuleFunctions;
using ZalroZo.CadApi;

namespace ZalroZo.Haustechnik.Rohrnetz.GewerkModel
{
    public abstract partial class RohrnetzGewerkViewModel
    {
        #region ctor

        /// <summary>
        /// Legt das Gewerk des Rohrnetzes an (TW, AW, HZ, NG).
        /// </summary>
        protected RohrnetzGewerkViewModel(GewerkId gewerkId, string name)
            : base(gewerkId, name, (int)gewerkId)
        {
        }

        #endregion

        #region DPNI

        /// <summary>
        /// Die Rohrnetzdaten (DPNI) des Gewerks im Talrovel-Berechnungsprogramm.
        /// </summary>
        protected abstract IDenDPNI GetDPNI();

        /// <summary>
        /// Das Talrovel-Berechnungsprogramm, an das das Gewerk seine Rohrnetze übergibt (aus dem Container der Anwendung).
        /// </summary>
        public ITalrovelBase TalrovelBase
        {
            // Resolved from the container on every access rather than cached.
            get { return ComponentInterface.Instance.Resolve<ITalrovelBase>(); }
        }

        /// <summary>
        /// Die Id des Gewerks im Talrovel-Berechnungsprogramm (die Modul-Id seiner Dialoge).
        /// </summary>
        public int RohrnetzGewerkId
        {
            // Both ids are the numeric value of GewerkId. GetEntity(int, string) compares against
            // RohrnetzModuleId, so that comparison follows only this second mapping.
            get { return (int)GewerkId; }
        }

        /// <summary>
        /// Die Id des Moduls, aus dessen Datenbank die Rohrnetzdaten geladen werden.
        /// </summary>
        public int RohrnetzModuleId
        {
            get { return (int)GewerkId; }
        }

        /// <summary>
        /// Übernimmt die Änderungen des Modells in den aktuellen Stand des Berechnungsprogramms.
        /// </summary>
        public void UpdateSnapshot()
        {
        }

        #endregion

        #region Services

        /// <summary>
        /// Das Meldungsprotokoll, in das die Befehle des Gewerks schreiben (aus dem Container der Anwendung).
        /// </summary>
        public IMessageLoggerService MessageLogger
        {
            get { return ComponentInterface.Instance.Resolve<IMessageLoggerService>(); }
        }

        /// <summary>
        /// Die Funktionen des Gewerks (z.B. der <see cref="RohrnetzProvider"/>).
        /// </summary>
        public object GewerkFunctions { get; set; }

        /// <summary>
        /// Richtet das Gewerk für die Zeichnung ein: es folgt ihren Änderungen und den Dialogen der Rohrnetzberechnung, und
        /// seine Funktion ist die Rohrnetzberechnung in der Zeichnung.
        /// </summary>
        public override void Initialize(CadDocument cadDocument)
        {
            base.Initialize(cadDocument);
            // Additions go to the modification handler, wrapped as DrawingObjectEventArgs. These
            // anonymous handlers cannot be unsubscribed by reference, and each call to Initialize
            // adds another pair.
            cadDocument.ModelSpace.GraphicObjectAdded += (sender, e) => Drawing_ObjectModified(sender, new DrawingObjectEventArgs(e.GraphicObject));
            cadDocument.ModelSpace.GraphicObjectRemoved += (sender, e) => Drawing_ObjectErased(sender, new DrawingObjectEventArgs(e.GraphicObject));
            TalrovelBase.CloseDialog += TalrovelBase_CloseDialog;
            // Replaced on each call with a collection whose provider is bound to this Gewerk.
            GewerkFunctions = new GewerkFunctionCollection(new RohrnetzProvider(this));
        }

        /// <summary>
        /// Der Standardlayer für Ventile und Armaturen des Gewerks: der erste Layer des Gewerks.
        /// </summary>
        public LogicalLayer DefaultVentilLayer
        {
            // Null both when Layers is unset and when it is empty.
            get { return Layers == null ? null : Layers.FirstOrDefault(); }
        }

        #endregion

        #region Entities

        /// <summary>
        /// Liest die Objekte und Verbindungen des Gewerks aus der Zeichnung.
        /// </summary>
        private void InitializeEntitiesAndConnections()
        {
        }

        /// <summary>
        /// Die Objekte des Gewerks in seiner Zeichnung.
        /// </summary>
        public IEnumerable<T> GetEntities<T>() where T : CadEntity
        {
            // Scans all entities of the Gewerk in the document on every call; nothing is cached.
            return GetAllEntitiesFromGewerk(CadDocument).OfType<T>();
        }

        /// <summary>
        /// Das Objekt des Gewerks mit der Id, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public T GetEntity<T>(string id) where T : CadEntity
        {
            // Linear search with ordinal string comparison; if ids are duplicated, the first match
            // wins.
            return GetEntities<T>().FirstOrDefault(entity => entity.ID == id);
        }

        /// <summary>
        /// Das Objekt des Moduls mit dem Schlüssel (seiner Id), <c>null</c>, wenn es nicht zum Gewerk gehört.
        /// </summary>
        public CadEntity GetEntity(int moduleId, string entityKey)
        {
            // A different moduleId yields null without scanning the drawing.
            return moduleId == RohrnetzModuleId ? GetEntity<CadEntity>(entityKey) : null;
        }

        #endregion
    }
}
