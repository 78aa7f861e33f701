/*
 * Backs a dialog that edits the label template of one labelable entity. A selection change in the
 * sorted selection view model writes the selected variables and a format string into the template
 * and refreshes the preview text built from the entity. On OK, if SaveAsDefault is set, the
 * template is replaced through BeschriftungsEditorVorlagenProvider and stored as the factory
 * template. SaveSettings is a separate step that stores the settings under the entity's label type
 * key and saves the template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.Engine.ViewModels;
using ZalroZo;
using System.Windows.Input;
using System.ComponentModel;
using ZalroZo.EntityModel.Beschriftung;
using System.Windows;
using System.Xml.Serialization;
using ZalroZo.Engine;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    public partial class BeschriftungsEditorViewModel:DialogViewModel
    {
        public ICommand EditTextStylesCommand { get; set; }
        public IBeschriftbareEntity ZuBeschriftendeEntity { get; private set; }
        public SortedSelectionViewModel MerkmalEditorViewModel { get; private set; }
        public BeschriftungsVorlage BeschriftungsVorlage { get; set; }
        public BeschriftungsSetting BeschriftungsSettings { get;  set; }

        /// <summary>
        /// Forwards every settings property change to HandlePropertyChanged, whichever property
        /// changed.
        /// </summary>
        void _BeschriftungsSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            HandlePropertyChanged();                        
        }        


        public IEnumerable<BeschriftungsPosition> AvailablePositions { get; set; }
        
        public bool SaveAsDefault { get; set; }
        public string SaveAsDefaultDescription
        {
            // Reads the runtime type of the entity, so the entity must be set before this text is
            // requested.
            get { return "Factory-Default-Eigenschaften für Entity " +  ZuBeschriftendeEntity.GetType().Name; }
        }
        public string PreviewText { get; private set; }
        
        public IEnumerable<string> AvailableTextStyles { get; set; }
        public IEnumerable<TextOrientation> AvailableTextOrientations { get; set; }

        /// <summary>
        /// Keeps the order of the given strings: for "T.F" it adds every item whose table name is T
        /// and field name is F. Strings that match nothing are dropped, and a repeated string adds
        /// its matches again.
        /// </summary>
        private static BeschriftungsVariable [] ConvertString2BeschriftungsValues(string [] values, IEnumerable<BeschriftungsVariable> allItems)
        {
            List<BeschriftungsVariable> result = new List<BeschriftungsVariable>();
            foreach (string value in values)
            {
                foreach (var itm in allItems)
                {                   
                    var name = String.Format("{0}.{1}", itm.BeschriftungsTableName, itm.BeschriftungsFieldName);
                    if (name == value)
                        result.Add(itm);
                }
            }
            return result.ToArray();
        }


        private void MerkmalEditor_SelectionChanged(object sender, EventArgs e)
        {
            // The format string is built before the preview because GetPreviewText reads the
            // variables just stored in the template.
            string formatString = GetFormatString(MerkmalEditorViewModel.GetSelectedItems());
            BeschriftungsVorlage.BeschriftungsVariable = MerkmalEditorViewModel.GetSelectedItems().ToArray();
            BeschriftungsVorlage.FormatString = formatString;
            PreviewText = GetPreviewText();
        }

        private string GetFormatString(IEnumerable<BeschriftungsVariable> beschriftungsVariablen)
        {
            // For two variables formatted as X and Y the result is X, the separator, then Y; an
            // empty selection gives an empty string.
            return string.Join(BeschriftungsEditorVorlagenProvider.SEPARATOR, beschriftungsVariablen.Select(i => i.BeschriftungsVariableString2Format()).ToArray());
        }

        internal string GetDefaultFormatString()
        {
            // Without an entity there is no default; otherwise a plain entity gets only its table
            // name.
            if (ZuBeschriftendeEntity == null)
                return null;
            string formatString = ZuBeschriftendeEntity.TableName;
            if (ZuBeschriftendeEntity is ILinearHaustechnikEntity)
            {
                // Linear entities get two comma-separated entries, the special description first
                // and then the general one, both qualified by the table name.
                formatString = ZuBeschriftendeEntity.TableName + "." + BeschriftungsSetting.SpezielleBeschreibungsArt + "," + ZuBeschriftendeEntity.TableName + "." + BeschriftungsSetting.AllgemeineBeschreibungsArt;
            }
            return formatString;
        }

        private string GetPreviewText()
        {
            // No preview without a template or with no selected variables.
            if (BeschriftungsVorlage == null || BeschriftungsVorlage.BeschriftungsVariable == null || BeschriftungsVorlage.BeschriftungsVariable.Length == 0)
                return null;
            return BeschriftungsVorlage.GetValue(ZuBeschriftendeEntity, true);
        }


        protected override void OkButtonClick()
        {
            base.OkButtonClick();

            // The base OK handling runs first; the template returned by the exchange replaces the
            // current one before it is saved as factory default.
            if (SaveAsDefault && BeschriftungsVorlage!=null)
            {
                BeschriftungsVorlage = BeschriftungsEditorVorlagenProvider.ExchangeCreateTemporaryVorlage(BeschriftungsVorlage, ZuBeschriftendeEntity);
                BeschriftungsEditorVorlagenProvider.SaveFactoryVorlage(BeschriftungsVorlage);
            }
        }

        public void SaveSettings()
        {
            // Needs both the template and the entity to be set.
            BeschriftungsVorlage.SaveBeschriftungsSetting(ZuBeschriftendeEntity.Beschriftungstyp.BeschriftungsTypKey, BeschriftungsSettings);
            BeschriftungsVorlage.Save();
        }

        public bool CanSaveAsDefault { get; set; }

    }
}
