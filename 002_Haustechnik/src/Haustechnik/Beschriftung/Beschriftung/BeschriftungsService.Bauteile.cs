using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ZalroZo.CadApi.CircuitModel;
using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.EntityModel.Entities.MarkerEntities;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.Haustechnik.Beschriftung.Repositories;

namespace ZalroZo.Haustechnik.Beschriftung
{
    /// <summary>
    /// Welche Bauteile nach welcher Einstellung einer Vorlage beschriftet werden, das Löschen der Beschriftungen
    /// beschrifteter Objekte, und der Dienst für die Befehle des Plugins (die Beschriftung der aktiven Zeichnung).
    /// </summary>
    internal partial class BeschriftungsService
    {
        private readonly Dictionary<Type, object> _Options = new Dictionary<Type, object>();

        /// <summary>
        /// Gibt an, ob abgebaute Bauteile beim automatischen Beschriften übergangen werden.
        /// </summary>
        public bool SilentMode { get; set; }

        #region Bauteile und Einstellungen der automatischen Beschriftung

        /// <summary>
        /// Die Einstellungen der Vorlage, nach denen beschriftet wird: ihre Einstellungen je Bauteiltyp in ihrer
        /// Reihenfolge (die Daten der Vorlage werden aus ihrer Datei gelesen, wenn sie noch nicht geladen sind).
        /// </summary>
        private EffektivesBeschriftungsSetting ErmittleEffektivesBeschriftungsSetting(BeschriftungsConfiguration beschriftungsConfiguration, CadDocument cadDocument,
            IEnumerable<IBeschriftbareEntity> zuBeschriftendeEntities, BeschriftungsVorlage beschriftungsVorlage)
        {
            if (beschriftungsVorlage.DataSet == null)
            {
                beschriftungsVorlage.LoadDataSet();
            }
            return new EffektivesBeschriftungsSetting(beschriftungsVorlage.DataSet.BeschriftungsSettings);
        }

        /// <summary>
        /// Die Bauteile, die nach der Einstellung beschriftet werden: die ihres Bauteiltyps (bei einem Anschluss sein
        /// Anschlusstyp, sonst sein Beschriftungstyp).
        /// </summary>
        private IEnumerable<IBeschriftbareEntity> ErmittleAnwendbareBauteileFuerAutomatischeBeschriftung(BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting,
            IEnumerable<IBeschriftbareEntity> zuBeschriftendeEntities)
        {
            return zuBeschriftendeEntities.Where(entity =>
            {
                var anschluss = entity as Anschluss;
                BeschriftungsTyp typ = anschluss != null ? anschluss.Anschlusstyp : entity.Beschriftungstyp;
                return typ != null && typ.BeschriftungsTypKey == beschriftungsSetting.BeschriftungsTypName;
            }).ToList();
        }

        /// <summary>
        /// Löscht die Beschriftungen des Objekts, wenn es zu den zu löschenden gehört, mit ihren Anhängepunkten.
        /// </summary>
        private void LöscheBeschriftungenAssoziierterCadEntities(CadEntity cadEntity, IEnumerable<CadEntity> zulöschendeEntities, List<AttachmentPoint> aps)
        {
            if (!zulöschendeEntities.Contains(cadEntity) || cadEntity.CadDocument == null)
            {
                return;
            }
            foreach (var beschriftung in cadEntity.CadDocument.Entities.Find<BeschriftungsEntity>().Where(b => b.BeschrifteteEntityHandle == cadEntity.CadObjectId && !b.IsErased).ToList())
            {
                beschriftung.Erase();
            }
            foreach (var ap in aps.Where(ap => ap.EntityHandle == cadEntity.CadObjectId).ToList())
            {
                aps.Remove(ap);
                cadEntity.CadDocument.AttachmentPoints.Remove(ap);
            }
        }

        /// <summary>
        /// Die Einstellungen einer Vorlage, eine nach der anderen.
        /// </summary>
        private class EffektivesBeschriftungsSetting
        {
            private readonly Queue<BeschriftungsVorlageDataSet.BeschriftungsSettingsRow> _Settings;

            public EffektivesBeschriftungsSetting(IEnumerable<BeschriftungsVorlageDataSet.BeschriftungsSettingsRow> settings)
            {
                _Settings = new Queue<BeschriftungsVorlageDataSet.BeschriftungsSettingsRow>(settings);
            }

            /// <summary>
            /// Die nächste Einstellung, <c>null</c>, wenn es keine mehr gibt.
            /// </summary>
            public Eintrag GetNextSetting()
            {
                return _Settings.Count == 0 ? null : new Eintrag(_Settings.Dequeue());
            }

            public class Eintrag
            {
                public Eintrag(BeschriftungsVorlageDataSet.BeschriftungsSettingsRow value)
                {
                    Value = value;
                }

                public BeschriftungsVorlageDataSet.BeschriftungsSettingsRow Value { get; private set; }
            }
        }

        #endregion

        #region Die Beschriftung der aktiven Zeichnung (für die Befehle)

        /// <summary>
        /// Die Zeichnung, die beschriftet wird: die zuletzt beschriftete, sonst die aktive Zeichnung des Studios.
        /// </summary>
        private CadDocument Zeichnung
        {
            get { return this._CadDocument ?? new CadCommandContext().CurrentDocument; }
        }

        public List<BeschriftungsEntity> InitialisiereBeschriftung()
        {
            this._CadDocument = this.Zeichnung;
            return this._CadDocument == null ? new List<BeschriftungsEntity>() : this._CadDocument.Entities.Find<BeschriftungsEntity>().ToList();
        }

        public bool BauteilMarkierungenVorhanden()
        {
            return this.GetAlleMarkiertenHandles().Any();
        }

        /// <summary>
        /// Beschriftet alle Objekte der Zeichnung mit der vorgegebenen Vorlage (<see cref="BeschriftungsConfiguration"/>
        /// des Projekts) neu.
        /// </summary>
        public void ErzeugeBeschriftung(List<BeschriftungsEntity> beschriftungsEntities, bool createRecord)
        {
            var cadDocument = this.Zeichnung;
            var beschriftungsConfiguration = Talrovel.Util.Configuration.LoadOrCreate<BeschriftungsConfiguration>(cadDocument.ProjektStammdaten.ProjektVerzeichnis, () => new BeschriftungsConfiguration());
            var vorlagenDatei = Path.Combine(BeschriftungsvorlagenRepository.VorlagenVerzeichnis, beschriftungsConfiguration.DefaultBeschriftungsStyle + BeschriftungsVorlage.FileExtension);
            this.ErstelleBeschriftung(cadDocument, null, vorlagenDatei, false);
        }

        public void AktualisiereBeschriftung(List<BeschriftungsEntity> beschriftungsEntities, bool createRecord)
        {
            this.UpdateLabeling(this.Zeichnung);
        }

        public T GetBeschriftungOptions<T>()
        {
            object options;
            if (!this._Options.TryGetValue(typeof(T), out options))
            {
                options = typeof(T).IsInterface ? (object)new List<BeschriftungsRegel>() : Activator.CreateInstance<T>();
                this._Options[typeof(T)] = options;
            }
            return (T)options;
        }

        public void SetBeschriftungOptions<T>(T options)
        {
            this._Options[typeof(T)] = options;
        }

        public IEnumerable<string> GetAlleMarkiertenHandles()
        {
            var cadDocument = this.Zeichnung;
            if (cadDocument == null)
            {
                return Enumerable.Empty<string>();
            }
            return cadDocument.Circuits.GetEntities()
                .Where(entity => entity.Markings.Contains(BeschriftungsVorlage.BeschriftungsVorlageMarking.Name))
                .Select(entity => entity.CadObjectId)
                .ToList();
        }

        public void LöscheCheckEntitiesUndArcs()
        {
            foreach (var marker in EntityMarkers.Current.HighlightMarkers.ToList())
            {
                marker.Erase();
            }
        }

        public void LöscheBeschriftungsfelder(List<CadEntity> zulöschendeEntities = null)
        {
            this.LöscheBeschriftungsFelder(this.Zeichnung, zulöschendeEntities);
        }

        /// <summary>
        /// Baut jede Beschriftung der Zeichnung aus ihrem Objekt neu auf; Beschriftungen ohne Objekt werden gelöscht.
        /// </summary>
        public void ResetBeschriftung()
        {
            foreach (var beschriftung in this.Zeichnung.Entities.Find<BeschriftungsEntity>().ToList())
            {
                beschriftung.UpdateFromTargetEntity();
            }
        }

        #endregion
    }
}
