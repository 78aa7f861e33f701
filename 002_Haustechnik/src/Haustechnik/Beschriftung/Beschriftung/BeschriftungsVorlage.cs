/*
 * Represents one label template: a BeschriftungsVorlageDataSet plus the file it belongs to.
 * Templates come from a file path, from CreateNew, from CreateBeschriftungsvorlage or from
 * CreateCopy. CreateNew writes an empty data set to disk at once; CreateBeschriftungsvorlage
 * builds four default settings in memory. GetBeschriftungsSetting picks the settings row that fits
 * an entity, and SaveBeschriftungsSetting replaces one row by building a modified copy. Save
 * writes a merged copy, with global settings added, to FileName as XML.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Haustechnik.Beschriftung.Daten;
using System.IO;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using Talrovel.Util.Data;

namespace ZalroZo.Haustechnik.Beschriftung
{
    public partial class BeschriftungsVorlage
    {
        private BeschriftungsVorlageDataSet _dataSet;

        public const string FileExtension = ".beschriftungsvorlage";

        public const string NeuerVorlageName = "Eigene Vorlage";
        
        private string _fileName;

        /// <summary>
        /// Setting a non-null path also derives FileNameWithoutPath; for example, a path ending in
        /// Standard.beschriftungsvorlage gives Standard. Setting null keeps the previously derived
        /// name.
        /// </summary>
        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                this._fileName = value;
                if (value != null)
                {
                    this.FileNameWithoutPath = Path.GetFileNameWithoutExtension(value);
                }
            }
        }

        public string FileNameWithoutPath { get; set; }

        public string DisplayName { get; private set; }

        public BeschriftungsVorlageDataSet DataSet
        {
            get
            {
                return this._dataSet;
            }
            private set
            {
                this._dataSet = value;
            }
        }

        #region Konstruktoren
        public BeschriftungsVorlage()
        {
            
        }

        /// <summary>
        /// FileName must be assigned first, because DisplayName is copied from the name its setter
        /// derives; this constructor assigns no DataSet.
        /// </summary>
        public BeschriftungsVorlage(string fullFileName)
        {
            this.FileName = fullFileName;
            this.DisplayName = FileNameWithoutPath;
        }
        #endregion

        /// <summary>
        /// Returns the derived base name, which stays null if FileName was never set to a non-null
        /// path.
        /// </summary>
        public string GetFileName()
        {
            Guard.Against.InvalidOperation(() => this.DataSet != null && this.FileName == null);

            return this.FileNameWithoutPath;
        }

        /// <summary>
        /// Removes only the file at FileName; the object and its DataSet stay in memory.
        /// </summary>
        internal void Delete()
        {
            File.Delete(FileName);
        }

        /// <summary>
        /// Works on a copy, so this template is unchanged. The first Vorlagen row is renamed, so
        /// the data set needs at least one such row. The result has a display name but no FileName,
        /// so it needs one before Save.
        /// </summary>
        internal BeschriftungsVorlage CreateCopy(string neuerVorlagenName)
        {
            var copy = this.GetDataSet();

            copy.Vorlagen[0].BeschriftungsVorlageName = neuerVorlagenName;
            

            return new BeschriftungsVorlage {DataSet = copy, DisplayName = neuerVorlagenName};
        }

        /// <summary>
        /// Builds an in-memory template with one Vorlagen row and four settings rows: KPA and HA
        /// connections, and the VsRA and Keller label types. Each row uses the Normal text style
        /// and the label colour; no file is written and FileName stays null.
        /// </summary>
        public static BeschriftungsVorlage CreateBeschriftungsvorlage(string displayName)
        {
            Guard.Against.InvalidParameter(displayName, () => !String.IsNullOrWhiteSpace(displayName));

            var dataset = new BeschriftungsVorlageDataSet();

            BeschriftungsVorlageDataSet.VorlagenRow vorlageRow = dataset.Vorlagen.NewVorlagenRow();
            vorlageRow.BeschriftungsVorlageName = displayName;

            dataset.Vorlagen.AddVorlagenRow(vorlageRow);

            dataset.BeschriftungsSettings.AddBeschriftungsSettingsRow("Anschluss", (int)Anschlusstyp.KPA,
                                                                      BeschriftungsTextStyles.Normal,
                                                                      Farben.Beschriftung);
            dataset.BeschriftungsSettings.AddBeschriftungsSettingsRow("HA-Anschluss", (int) Anschlusstyp.HA,
                                                                      BeschriftungsTextStyles.Normal,
                                                                      Farben.Beschriftung);
            dataset.BeschriftungsSettings.AddBeschriftungsSettingsRow("Standard-VSRA",
                                                                      BeschriftungsTyp.VsRA.ID,
                                                                      BeschriftungsTextStyles.Normal,
                                                                      Farben.Beschriftung);
            dataset.BeschriftungsSettings.AddBeschriftungsSettingsRow("Standard-KELLER",
                                                                      BeschriftungsTyp.Keller.ID,                                                                      
                                                                      BeschriftungsTextStyles.Normal,
                                                                      Farben.Beschriftung);

            return new BeschriftungsVorlage { DataSet = dataset};
        }

        /// <summary>
        /// Chooses the type key in this order: an HA connection whose placeholder value has
        /// AnTeilstrecke set, then any other Anschluss as KPA, then the VsRA key, then the entity's
        /// general label type key. The first settings row with that name supplies signature, text
        /// style and fields.
        /// </summary>
        public BeschriftungsSetting GetBeschriftungsSetting(IBeschriftbareEntity zuBeschriftendeEntity)
        {
            Guard.Against.ArgumentNull(() => zuBeschriftendeEntity);

            string beschriftungsTyp;
            if (EntityFacet.Beschriftung.PlaceholderHolder.GetValue(zuBeschriftendeEntity.Placeholder).AnTeilstrecke.IsNotNull() && Anschlusstyp.HA.Equals(((Anschluss)zuBeschriftendeEntity).Anschlusstyp))
                beschriftungsTyp = Anschlusstyp.HA.Name;
            else if (zuBeschriftendeEntity is Anschluss)
                beschriftungsTyp = Anschlusstyp.KPA.Name;
            else if (zuBeschriftendeEntity.Beschriftungstyp is VsRA)
                beschriftungsTyp = ((VsRA) zuBeschriftendeEntity.Beschriftungstyp).BeschriftungsTypKey;
            else
                beschriftungsTyp = ((BeschriftungsTyp)zuBeschriftendeEntity.Beschriftungstyp).BeschriftungsTypKey;

            var result = this.DataSet.BeschriftungsSettings.FirstOrDefault(x => x.BeschriftungsTypName == beschriftungsTyp);
            // A template without a row for the chosen type is an error, reported with the
            // template's display name and the type key.
            if (result == null)
            {
                throw new Exception(String.Format("Die Beschriftungsvorlage {0} enthält keine Beschriftungseinstellungen für den Typ {1}.", this.DisplayName, beschriftungsTyp));
            }
            
            var beschriftungsSetting = new BeschriftungsSetting(result.Signatur, zuBeschriftendeEntity);

            // The row stores only the style name; an unknown name leaves TextStyle null.
            beschriftungsSetting.TextStyle = BeschriftungsTextStyles.GetTextStyle(result.Textstyle);
            beschriftungsSetting.Felder = result.Felder;
            
            return beschriftungsSetting;
        }


        /// <summary>
        /// Returns a copy of structure and data, so callers can change rows without touching the
        /// current DataSet until they assign the copy back.
        /// </summary>
        private BeschriftungsVorlageDataSet GetDataSet()
        {
            return this.DataSet.Copy() as BeschriftungsVorlageDataSet;            
        }


        /// <summary>
        /// Removes the first existing row for the type from the current data set, then takes a
        /// copy. In the copy it finds or adds a text style row under the setting's style name and
        /// adds a new settings row, and the copy then becomes DataSet. Any further rows with the
        /// same type name stay in place.
        /// </summary>
        internal void SaveBeschriftungsSetting(string beschriftungsTyp, BeschriftungsSetting setting)
        {            
            var settingRows = this.DataSet.BeschriftungsSettings.Where(s => s.BeschriftungsTypName == beschriftungsTyp);

            var bestehendeRow = settingRows.FirstOrDefault();
            if (bestehendeRow != null)
                this.DataSet.BeschriftungsSettings.RemoveBeschriftungsSettingsRow(bestehendeRow);

            var vorgabeKopieDataSet = this.GetDataSet();


            var textstyle = vorgabeKopieDataSet.Textstyles.FirstOrDefault(t => t.TextstyleId == setting.TextStyle.TextStyleName);
            if (textstyle == null)
            {
                textstyle = vorgabeKopieDataSet.Textstyles.AddTextstylesRow(setting.TextStyle.TextStyleName, setting.TextStyle.TextStyleName);
            }

            // AcceptChanges marks every row unchanged, then SetAdded flags only the first row as
            // added again; the row found or added just above ensures Rows[0] exists.
            vorgabeKopieDataSet.Textstyles.AcceptChanges();
            vorgabeKopieDataSet.Textstyles.Rows[0].SetAdded();

            vorgabeKopieDataSet.BeschriftungsSettings.AddBeschriftungsSettingsRow(beschriftungsTyp,
                                                                                  vorgabeKopieDataSet.Textstyles.
                                                                                      FirstOrDefault(
                                                                                          t =>
                                                                                          t.TextstyleId ==
                                                                                          setting.TextStyle.
                                                                                              TextStyleName),
                                                                                  Farben.Beschriftung.ToString(),
                                                                                  "",
                                                                                  ZalroZo.CadApi.DictionaryExtensions.WindowsColorFromCadColor(setting.TextColor).ToString(),
                                                                                  ZalroZo.CadApi.DictionaryExtensions.WindowsBrushFromCadColor(setting.BackgroundColor).ToString(),
                                                                                  setting.Signatur.ToString());

            // Same step for the settings table; the row just added ensures Rows[0] exists.
            vorgabeKopieDataSet.BeschriftungsSettings.AcceptChanges();
            vorgabeKopieDataSet.BeschriftungsSettings.Rows[0].SetAdded();

            this.DataSet = vorgabeKopieDataSet;
        }

        public void Save()
        {
                 var saveSet = new BeschriftungsVorlageDataSet();
                 // Merge copies the rows into a fresh data set, so the additions below reach only
                 // the file, not the in-memory DataSet.
                 saveSet.Merge(this._dataSet);

            //Für den Fall, dass die Grundeinstellung "BeschriftungLaufrichtungAusgewogen" noch nicht in den Settings enthalten ist, wird sie
            //jetzt beim Speichern nachgetragen
            var vorlageRow = saveSet.Vorlagen.FirstOrDefault();
            if (vorlageRow != null)
            {
                if (saveSet.AllgemeineEinstellungen.Rows.Count == 0)
                {
                    Boolean einstellung = ZalroZo.Haustechnik.Settings.Settings.BeschriftungLaufrichtungAusgewogen;
                    saveSet.AllgemeineEinstellungen.AddAllgemeineEinstellungenRow(einstellung.ToString());
                }

                // Both tolerances are taken from the global settings on every save, overwriting
                // the values the template held.
                vorlageRow.ToleranzEnde = ZalroZo.Haustechnik.Settings.Settings.BeschriftungslaufrichtungToleranzAmEnde;
                vorlageRow.ToleranzEtage = ZalroZo.Haustechnik.Settings.Settings.BeschriftungslaufrichtungToleranzEtage;
            }

            // FileName must be set; templates from CreateCopy or CreateBeschriftungsvorlage have
            // none until one is assigned.
            saveSet.WriteXml(this.FileName);
        }

        /// <summary>
        /// Builds the path from the configured template directory, the given name and
        /// FileExtension; for example, the name Standard gives Standard.beschriftungsvorlage in
        /// that directory. An empty data set is written there at once, so the file exists before
        /// any edit; DisplayName is not set.
        /// </summary>
        internal static BeschriftungsVorlage CreateNew(string fileName)
        {
            var result = new BeschriftungsVorlage { FileName = Path.Combine(ZalroZo.Haustechnik.Settings.Settings.BeschriftungsVorlagenVerzeichnis, fileName + BeschriftungsVorlage.FileExtension)};

            var dataset = new BeschriftungsVorlageDataSet();

            dataset.WriteXml(result.FileName);

            result.DataSet = dataset;

            return result;
         }

    }
}
