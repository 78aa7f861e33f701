/*
 * Edit dialog for one labelling template, holding the template and the positions, orientations and
 * text styles offered for choice. On OK, a non-empty text style is checked by adding a throwaway
 * record that names it to a new CAD database and looking that record up. A Teigha runtime
 * exception accepts the dialog at once. An ArgumentException makes the user decide whether to go
 * on, and Cancel stops the OK.
 */
using System;
using System.Collections.Generic;
using ZalroZo.EntityModel.Beschriftung;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Engine.CadApiHelper;
using ZalroZo.CadApi.GraphicPrimitives;
namespace ZalroZo.Haustechnik.Beschriftung.ViewModels
{
    internal class BeschriftungsVorlagenEditorViewModel : DialogViewModel
    {

        #region public Properties
        public BeschriftungsVorlage BeschriftungsVorlage
        {
            get;
            set;
        }

        public IEnumerable<KeyValuePair<BeschriftungsPosition, string>> AvailablePositions
        {
        get;
        set;
        }

        public IEnumerable<KeyValuePair<TextOrientation, string>> AvailableOrientations
        {
            get;
            set;
        }

        public IEnumerable<string> AvailableTextStyles
        {
            get;set;
        }

        #endregion

        protected override void OkButtonClick()
        {
            // A null or empty text style skips the check and is accepted directly.
            if (!string.IsNullOrEmpty(BeschriftungsVorlage.TextStyle))
            {
                try
                {
                    var dataBase = new ZalroZoCadDataBase();
                    // The temporary record exists only for the lookup and is removed again in the
                    // next step.
                    string ts = "JetztWirdErsetzt";
                    dataBase.TextStyleTable.AddNewRecord(new CadTextStyle(ts, BeschriftungsVorlage.TextStyle));
                    dataBase.TextStyleTable.GetTextStyle(ts);
                    dataBase.TextStyleTable.Remove(ts);
                }
                catch (Teigha.Runtime.Exception)
                {
                    // Accepts without showing the warning.
                    base.OkButtonClick();
                    return;
                }
                catch (ArgumentException)
                {
                    var result = ZalroZoMessageBox.Show(
                            string.Format("Warnung: Textstil '{0}' wird im\nAktuellen Projekt nicht gefunden.\nTrotzdem fortfahren?", BeschriftungsVorlage.TextStyle),
                            "Textstil nicht gefunden",
                            System.Windows.MessageBoxButton.OKCancel,
                            System.Windows.MessageBoxImage.Warning);
                    if (result == System.Windows.MessageBoxResult.Cancel)
                    {
                        // Cancel sets IsOkCanceled and returns before base.OkButtonClick runs.
                        IsOkCanceled = true;
                        return;
                    }
                }
            }
            // Reached for an empty style, for a check that threw nothing, and when the user
            // answered the warning with OK.
            base.OkButtonClick(); 
        }
    }
}
