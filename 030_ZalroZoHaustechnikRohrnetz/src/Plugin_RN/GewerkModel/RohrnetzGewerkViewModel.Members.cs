using System.Collections.Generic;
using System.Linq;
using Talrovel.Interface;
using Talrovel.Interface.DPNI;
using Unity;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.Services.MessageLogger;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;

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
        /// Das Talrovel-Berechnungsprogramm, an das das Gewerk seine Rohrnetze übergibt.
        /// </summary>
        [Dependency]
        public ITalrovelBase TalrovelBase { get; set; }

        /// <summary>
        /// Die Id des Gewerks im Talrovel-Berechnungsprogramm (die Modul-Id seiner Dialoge).
        /// </summary>
        public int RohrnetzGewerkId
        {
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
        /// Das Meldungsprotokoll, in das die Befehle des Gewerks schreiben.
        /// </summary>
        [Dependency]
        public IMessageLoggerService MessageLogger { get; set; }

        /// <summary>
        /// Die Funktionen des Gewerks (z.B. der <see cref="RohrnetzProvider"/>).
        /// </summary>
        public object GewerkFunctions { get; set; }

        /// <summary>
        /// Der Standardlayer für Ventile und Armaturen des Gewerks: der erste Layer des Gewerks.
        /// </summary>
        public LogicalLayer DefaultVentilLayer
        {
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
        /// Die Objekte des Gewerks in der Zeichnung: die Objekte auf den Layern des Gewerks.
        /// </summary>
        public override IEnumerable<CadEntity> GetAllEntitiesFromGewerk(CadDocument cadDocument)
        {
            return cadDocument.Entities.Find<CadEntity>().Where(entity => LogicalLayers.Instance.IsLayerFromGewerk(entity.LayerID, GewerkId));
        }

        /// <summary>
        /// Die Objekte des Gewerks in seiner Zeichnung.
        /// </summary>
        public IEnumerable<T> GetEntities<T>() where T : CadEntity
        {
            return GetAllEntitiesFromGewerk(CadDocument).OfType<T>();
        }

        /// <summary>
        /// Das Objekt des Gewerks mit der Id, <c>null</c>, wenn es keines gibt.
        /// </summary>
        public T GetEntity<T>(string id) where T : CadEntity
        {
            return GetEntities<T>().FirstOrDefault(entity => entity.ID == id);
        }

        /// <summary>
        /// Das Objekt des Moduls mit dem Schlüssel (seiner Id), <c>null</c>, wenn es nicht zum Gewerk gehört.
        /// </summary>
        public CadEntity GetEntity(int moduleId, string entityKey)
        {
            return moduleId == RohrnetzModuleId ? GetEntity<CadEntity>(entityKey) : null;
        }

        #endregion
    }
}
