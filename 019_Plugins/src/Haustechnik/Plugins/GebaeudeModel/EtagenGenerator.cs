/*
 * Asks the user for floor parameters in a property dialog, then hands the existing floors and the
 * drawing to the view model, which builds the floor list. GetUserInput must run before
 * ErstelleEtagenEntities. It stores the existing floors sorted by floor number, and the second
 * call greys those floors out and passes them on.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Haustechnik.Services;
using ZalroZo.Haustechnik.Entities;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Errors;
using ZalroZo.Engine.Services.MessageLogger;
using Teigha.Geometry;
using ZalroZo.Haustechnik.ExtensionMethods;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.Engine.CommandModel;
using Talrovel.Services.UserInterface.StandardDialogs;

namespace ZalroZo.Haustechnik.GebaeudeModel
{
    class EtagenGenerator
    {
        /// <summary>
        /// Etagen, die bereits vorhanden sind
        /// </summary>
        private List<EtagenEntity> _VorhandeneEtagen;
        private Point3d _BottomLeftPoint;
        private readonly EtagenGeneratorViewModel _ViewModel;

        public EtagenGenerator(EtagenGeneratorViewModel viewModel)
        {
            _ViewModel = viewModel;
        }


        /// <summary>
        /// Benutzer nach Werten für die Etagen fragen
        /// </summary>
        internal bool GetUserInput(IEnumerable<EtagenEntity> etagenEntities)
        {
            // Sorts ascending by FloorNr, so floors 2, -1, 0 become -1, 0, 2. The sorted list is
            // kept in the field for ErstelleEtagenEntities, which reads it without checking for
            // null.
            _VorhandeneEtagen = etagenEntities.OrderBy(entity => entity.FloorNr).ToList();
            // The dialog edits the view model in place. The outcome is read from its DialogResult
            // afterwards, and a null result also counts as not confirmed.
            ComponentInterface.Instance.Resolve<IPropertyDialog>().EditObject(_ViewModel, "Etagengenerator", "Die Nummern der untersten und obersten Etage, Geschosshöhe, Deckenstärke und Gebäudebreite (m)");

            // abgebrochen, wenn der Benutzer den Dialog nicht mit OK schließt
            return _ViewModel.DialogResult == true;
        }

        /// <summary>
        /// Zeichnet die eingegebenen Etagen; die vorhandenen (hellgrau) bleiben.
        /// </summary>
        internal void ErstelleEtagenEntities(CadDocument cadDocument)
        {
            _VorhandeneEtagen.ForEach(etage => etage.Farbe = System.Drawing.Color.LightGray);
            _ViewModel.EtagenEntities = new ObservableCollection<EtagenEntity>(_VorhandeneEtagen);
            // EtagenEntities and DrawingContext are assigned first because GeneriereEtagenListe
            // takes no arguments and works only on the view model's state.
            _ViewModel.DrawingContext = cadDocument;
            _ViewModel.GeneriereEtagenListe();
        }


    }
}
