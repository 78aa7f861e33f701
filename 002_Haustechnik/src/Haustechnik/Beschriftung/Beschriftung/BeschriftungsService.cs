using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Talrovel.Services.UserInterface;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine;
using ZalroZo.Haustechnik.Beschriftung.Contracts;
using ZalroZo.Haustechnik.Beschriftung.Daten;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Haustechnik.Contracts;
using Talrovel.Util;
using Talrovel.Util.Diagnostics;
using Unity;
using Teigha.Geometry;
using ZalroZo.CadApi.CircuitModel;

namespace ZalroZo.Haustechnik.Beschriftung
{
    internal partial class BeschriftungsService : IBeschriftungsService
    {
        private IProgressIndicator _ProgressIndicator;

        private CadDocument _CadDocument;

        private IPositionierungsService _PositionierungsService;

        private Boolean _BeschriftungAnpassen;

        public bool ShowDebugData { get { return this._PositionierungsService.ShowDebugData; } set { this._PositionierungsService.ShowDebugData = value; } }

        public BeschriftungsService(IPositionierungsService positionierungsService, IProgressIndicator progressIndicator)
        {
            this._PositionierungsService = positionierungsService;
            this._ProgressIndicator = progressIndicator;
        }

        public void ErstelleBeschriftung(CadDocument cadDocument, IEnumerable<IBeschriftbareEntity> zuBeschriftendeEntities, string beschriftungsVorlageFileName, Boolean beschriftungAnpassen)
        {
            Guard.Against.ArgumentNull(cadDocument, "cadDocument");
            Guard.Against.InvalidParameter(beschriftungsVorlageFileName, "beschriftungsVorlageFileName", () => !String.IsNullOrWhiteSpace(beschriftungsVorlageFileName));

            var beschriftungsConfiguration =
                Talrovel.Util.Configuration.LoadOrCreate<BeschriftungsConfiguration>(
                    cadDocument.ProjektStammdaten.ProjektVerzeichnis,
                    () => new BeschriftungsConfiguration());


            if (zuBeschriftendeEntities == null)
            {
                zuBeschriftendeEntities = cadDocument.Circuits.GetEntities().OfType<IBeschriftbareEntity>();
            }

            Guard.Against.InvalidOperation(() => cadDocument.AcadDb != null);
            
            try
            {
                this._CadDocument = cadDocument;

                this._CadDocument.IsModified = true;


#if DEBUG
                var stopWatch = new Stopwatch();
                stopWatch.Start();
#endif

                this._PositionierungsService.BeschriftungsBereich = new BeschriftungsbereichBestimmer().Bestimme(this._CadDocument);




                this._BeschriftungAnpassen = beschriftungAnpassen;

                var beschriftungsVorlage = new BeschriftungsVorlage(beschriftungsVorlageFileName);

                var zuBeschriftendeEntitiesList = zuBeschriftendeEntities.Where(e => e.Beschriftung != null).ToArray();


                if (zuBeschriftendeEntitiesList.Count() == 0) 
                { 
                    return;
                }

                var placeholders = (from cadEntity in this._CadDocument.Circuits.GetEntities()
                                    where cadEntity.Beschriftung != null
                                    select cadEntity).ToArray();



                if (!this._BeschriftungAnpassen)
                {
                    //Bestehende Beschriftungen löschen
                    this.LöscheBeschriftungsFelder(this._CadDocument, placeholders);
                }

                //Bauteile für Beschriftung bestimmen
                
                this._ProgressIndicator.ProgressMinimum = 0; this._ProgressIndicator.ProgressMaximum = zuBeschriftendeEntitiesList.Count() > 0 ? zuBeschriftendeEntitiesList.Count(z => z is BeschriftungsEntity) : 1;

                var statusText = this._CadDocument.IsSchematic ? "Schematische Beschriftungen erzeugen" : "Beschriftungen erzeugen";

                this._ProgressIndicator.Description = statusText; this._ProgressIndicator.IsVisible = true;

                var effektiveSetting = this.ErmittleEffektivesBeschriftungsSetting(beschriftungsConfiguration, cadDocument, zuBeschriftendeEntitiesList, beschriftungsVorlage);


                int i = 0;

                var setting = effektiveSetting.GetNextSetting();

                while (setting != null)
                {
                    if (this._ProgressIndicator.IsCanceled)
                        break;

#if DEBUG
                    var innerStopWatch = new Stopwatch();
                    innerStopWatch.Start();
#endif

                    BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting = setting.Value;

                    zuBeschriftendeEntitiesList = zuBeschriftendeEntitiesList.Where(e => !(e is SchematischePosition)).ToArray();

                    IEnumerable<IBeschriftbareEntity> entities =
                        this.ErmittleAnwendbareBauteileFuerAutomatischeBeschriftung(beschriftungsSetting,
                                                                                    zuBeschriftendeEntitiesList);

                    var beschriftungsFelder = this.ErmittleBauteilBeschriftungenFuerAutomatischeBeschriftung(
                        beschriftungsSetting, entities.ToArray());


                    this.ZeichneBeschriftungsFelder(beschriftungsFelder, beschriftungsSetting);

#if DEBUG
                    innerStopWatch.Stop();

                    LoggingManager.Instance.Log(this, "Characteristics Timespan Beschriftung TYP " + beschriftungsSetting.BeschriftungsTypName + " : " + innerStopWatch.Elapsed.TotalSeconds);
#endif

                    setting = effektiveSetting.GetNextSetting();
                    this._ProgressIndicator.ProgressValue = i;
                    i++;
                }

                this._ProgressIndicator.Description = "Beschriftung Prüfen"; this._ProgressIndicator.IsCancelButtonEnabled = false; this._ProgressIndicator.IsVisible = true;
                List<Anschluss> Anschlüsse = this._CadDocument.Circuits.GetEntities().OfType<Anschluss>().ToList();
                foreach (var anschluss in Anschlüsse)
                {
                    if (anschluss.Anschlusstyp is VsRA || anschluss.Anschlusstyp is Keller)
                        if (anschluss.Placeholder != null && anschluss.Placeholder.ToDebugString().Contains("REPLACE_DIMENSION_TEXT"))
                        {
                            anschluss.BeschriftungskennzeichenUebernehmen();
                            anschluss.Placeholder = anschluss.Placeholder.ToString().Replace("REPLACE_DIMENSION_TEXT", Math.Round(anschluss.AnAbgangsDN).ToString());
                        }
                }


#if DEBUG
                stopWatch.Stop();

                LoggingManager.Instance.Log(this, "Characteristics Timespan Beschriftung : " + stopWatch.Elapsed.TotalSeconds);
#endif
            }
            finally
            {
                this._ProgressIndicator.IsVisible = false;
            }
        }

        private IEnumerable<BauteilBeschriftung> ErmittleBauteilBeschriftungenFuerAutomatischeBeschriftung(BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting, IBeschriftbareEntity[] entities)
        {
            var result = new List<BauteilBeschriftung>();

            foreach (var entity in entities)
            {
                if (this.SilentMode && ((IStatus)entity).IstAbgebaut) continue;

                IBeschriftbareEntity beschriftbareEntity = this._CadDocument.Clone(entity) as IBeschriftbareEntity;

                if (beschriftbareEntity == null || beschriftbareEntity.Placeholder == null) continue;

                beschriftbareEntity.Placeholder = beschriftbareEntity.Placeholder.ToString();

                var setting = new BeschriftungsSetting(beschriftungsSetting.Signatur, beschriftbareEntity);
                setting.LoadBeschriftungEinstellungen();


                //  Der Placeholder muss angepasst werden, damit er den gewünschten Wert liefert (z. B. Schreibweise in Großbuchstaben)
                PlaceholderHolder placeholderHolder = beschriftbareEntity.Beschriftung;
                placeholderHolder.UpdateCharacteristicMapping(beschriftbareEntity.Placeholder);
                beschriftbareEntity.Placeholder = placeholderHolder.PlaceholderBits;

                

                String beschriftungsText;
                placeholderHolder.Walk(p => placeholderHolder.FilterBitName(p));

                if (beschriftbareEntity.Placeholder.ToString().Contains("REPLACE_DIMENSION_TEXT"))
                    beschriftungsText = beschriftbareEntity.Placeholder.ToString().Replace("REPLACE_DIMENSION_TEXT", Math.Round(((Anschluss)beschriftbareEntity).AnAbgangsDN).ToString());
                else if (beschriftbareEntity.Placeholder.ToString().ToUpper() == "4XPROJEKTZENTRIERTALPHANUMERISCHNVIERSTELLIG")
                    beschriftungsText = "N" + Math.Round(((Anschluss)beschriftbareEntity).AnAbgangsDN).ToString();
                else if (beschriftbareEntity.Placeholder.ToString().ToUpper() == "7XPROJEKTLINIENTYPKONFORM7STELLIG")
                    beschriftungsText = "Kap" + Math.Round(((Anschluss)beschriftbareEntity).AnAbgangsDN).ToString();
                else
                    beschriftungsText = beschriftbareEntity.GetBeschriftungsHelperOrDefault().GetBeschriftungsTextDelegate(setting, beschriftbareEntity)(setting.BeschriftungsText);

                var beschriftung = new BauteilBeschriftung
                {
                    ZuBeschriftendeEntity = beschriftbareEntity,
                    BeschriftungsText = beschriftungsText
                };

                result.Add(beschriftung);
            }

            return result;
        }

        private void ZeichneBeschriftungsFelder(IEnumerable<BauteilBeschriftung> beschriftungsFelder, BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting)
        {
            var nichtUmfassenderKeller = (from b in beschriftungsFelder
                                         where b.ZuBeschriftendeEntity.Beschriftungstyp is Keller
                                         let umfassenderKeller =
                                             ZalroZo.Haustechnik.Beschriftung.Positionierung.Strategies.Keller.
                                             UmfassenderKeller.Umfasst(
                                                 b.ZuBeschriftendeEntity.AufhängePunkt,
                                                 this._CadDocument.Circuits.GetEntities<IBeschriftbareEntity>())
                                         where umfassenderKeller != null && InOutRectangleTest.Test(b.ZuBeschriftendeEntity.AufhängePunkt.ToPoint2d(), umfassenderKeller.GetBoundingRect()) == InOutRectangleTestResult.InTheRectangle
                                         where b.ZuBeschriftendeEntity is Anschluss != true
                                         select b).ToList();

            var anschluss = from b in beschriftungsFelder
                            where !nichtUmfassenderKeller.Contains(b)
                            select b;

            
            var beschriftungenZurPositionierung = nichtUmfassenderKeller.Concat(anschluss);


            Debug.Assert(beschriftungenZurPositionierung.Count() == beschriftungsFelder.Count());

            if (beschriftungenZurPositionierung.Count() > 0)
            {
                LoggingManager.Instance.Log(this, "Anzahl der zu positionierenden Beschriftung: " + beschriftungenZurPositionierung.Count());
                if (beschriftungenZurPositionierung.Count() != beschriftungsFelder.Count())
                    LoggingManager.Instance.LogError(this, "Sequenzlänge falsch: " + beschriftungenZurPositionierung.Count() + " " + beschriftungsFelder.Count());

                var strategies = this._PositionierungsService.Positioniere(beschriftungenZurPositionierung, beschriftungsSetting, this._BeschriftungAnpassen,
                                                                           this._CadDocument.CollisionDetector.Data);

                IEnumerable<BauteilBeschriftung> bauteilBeschriftungen = from tuple in beschriftungenZurPositionierung
                                                                         join s in strategies
                                                                             on tuple.ZuBeschriftendeEntity equals
                                                                             s.ZuBeschriftendeEntity
                                                                         select tuple;


                Debug.Assert(bauteilBeschriftungen.Count() == beschriftungenZurPositionierung.Count());

                var zeichnendeBeschriftung = (from bb in bauteilBeschriftungen
                                              let strategie = strategies.First(s => bb.ZuBeschriftendeEntity == s.ZuBeschriftendeEntity)
                                              let rang = strategie.GetType() == typeof(Anfang) ? 0 :
                                                  strategie.GetType() == typeof(Etageanfang) ? 1 :
                                                  strategie.GetType() == typeof(AnfUndEndeEtage) ? 1 :
                                                  strategie.GetType() == typeof(AnfUndEndeNichte1Und2) ? 2 :
                                                  strategie.GetType() == typeof(Ende) ? 3 :
                                                  strategie.GetType() == typeof(Nullage) ? 4 :
                                                  strategie.GetType() == typeof(BeschriftungenUnterscheiden1stCase) ? 5 :
                                                  strategie.GetType() == typeof(BeschriftungenUnterscheiden2ndCase) ? 6 : int.MaxValue
                                              orderby rang descending
                                              select new { BeschriftungsBauteil = bb, Strategie = strategie }).ToList();

                Negativmerkmal.NegativbereicheZuTextFeldern(zeichnendeBeschriftung.Select(z => z.BeschriftungsBauteil).OfType<BauteilBeschriftung>(), zeichnendeBeschriftung.Select(z => z.Strategie).OfType<PositionierungsStrategie>());    
                foreach (var item in zeichnendeBeschriftung)
                {
                    if (this._ProgressIndicator.IsCanceled)
                        break;

                    if (item.Strategie.GetType() == typeof(Positionierung.Strategies.Keller.UmfassenderKeller))
                    {
                        LoggingManager.Instance.Log(this, "Umfassender Keller mit Balanciert: " + item.BeschriftungsBauteil.ZuBeschriftendeEntity.ID + ", in X " + item.BeschriftungsBauteil.ZuBeschriftendeEntity.AufhängePunkt.X + ", Strategie: " + item.Strategie.GetType().ToString() + ", Ast:" + ((Zweig)item.BeschriftungsBauteil.ZuBeschriftendeEntity.AstBis1.AstBis1).Durchmesser + ", Keller: " + nichtUmfassenderKeller.Any());
                        item.BeschriftungsBauteil.Draw(this._CadDocument, item.Strategie.GetVereinigtesSettings(beschriftungsSetting, item.BeschriftungsBauteil.ZuBeschriftendeEntity));
                    }
                    else if (item.Strategie.GetType() != typeof(Positionierung.Strategies.Keller.UmfassenderKeller))
                    {
                        if (item.BeschriftungsBauteil.ZuBeschriftendeEntity is Anschluss)
                        {
                            LoggingManager.Instance.Log(this, "Beschriftung KPA wird plaziert, in X: " + item.BeschriftungsBauteil.AufhängePunkt.X + ", in Y:" + item.BeschriftungsBauteil.AufhängePunkt.Y + ", DN:" + ((Anschluss)item.BeschriftungsBauteil.ZuBeschriftendeEntity).AnAbgangsDN + ", Anschluss: " + anschluss.Any());
                        }
                        else
                        {
                            LoggingManager.Instance.Log(this, "Nicht umfassender Keller mit Unbalanciert wird geladen: " + item.BeschriftungsBauteil.ZuBeschriftendeEntity.ID + ", in X " + item.BeschriftungsBauteil.ZuBeschriftendeEntity.AufhängePunkt.X + ", Strategie: " + item.Strategie.GetType().ToString() + ", Ast:" + ((Zweig)item.BeschriftungsBauteil.ZuBeschriftendeEntity.AstBis1.AstBis1).Durchmesser + ", Keller: " + nichtUmfassenderKeller.Any());
                        }
                        item.BeschriftungsBauteil.Draw(this._CadDocument, item.Strategie.GetVereinigtesSettings(beschriftungsSetting, item.BeschriftungsBauteil.ZuBeschriftendeEntity));
                    }
                }
            }
        }

        public void LöscheBeschriftungsFelder(CadDocument cadDocument, IEnumerable<CadEntity> zulöschendeEntities = null)
        {
            if (zulöschendeEntities == null)
            {
                zulöschendeEntities = cadDocument.Circuits.GetEntities();
            }

            Guard.Against.ArgumentNull(cadDocument);
            Guard.Against.Null(cadDocument.AcadDb);


            IEnumerable<IBeschriftbareEntity> entities;

            entities = from b in cadDocument.Circuits.GetEntities().OfType<IBeschriftbareEntity>()
                       select b;

            List<AttachmentPoint> aps = new List<AttachmentPoint>();
            //fügt die Anhängepunkte in aps hinzu
            foreach (AttachmentPoint ap in cadDocument.AttachmentPoints.GetAttachmentPoints())
            {
                aps.Add(ap);
            }
                foreach (var cadEntity in entities.OfType<CadEntity>())
                {
                    this._ProgressIndicator.Description = "Beschriftungsfelder löschen... "; this._ProgressIndicator.IsCancelButtonEnabled = true; this._ProgressIndicator.IsVisible = true;
                    if (this._ProgressIndicator.IsCanceled)
                        break;

                    this.LöscheBeschriftungenAssoziierterCadEntities(cadEntity, zulöschendeEntities, aps);
                }

        }

        public void UpdateLabeling(CadDocument CadDocument)
        {

            this._BeschriftungAnpassen = true;
            var entities = (from cadEntity in CadDocument.Circuits.GetEntities().OfType<IBeschriftbareEntity>()
                            where cadEntity.Beschriftung != null
                            select cadEntity).ToArray();


            LoggingManager.Instance.Log(this, "Entities Anzahl: " + entities.Count());



            this.ErstelleBeschriftung(CadDocument, entities, BeschriftungsVorlage.FileExtension, true);

            CadDocument.IsModified = false;

        }
    }
}
