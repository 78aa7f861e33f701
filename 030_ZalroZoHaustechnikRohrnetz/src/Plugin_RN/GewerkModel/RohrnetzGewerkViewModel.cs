/*
 * Tracks whether a pipe-network trade has been captured (IstErfasst) and calculated
 * (IsCalculated), and passes toolbar actions on to named application commands. When a dialog for
 * the matching module closes, OnStateChanged may refresh the snapshot, marks the trade as captured
 * and raises StateChanged. Erasing or modifying a drawing object on one of the trade's layers
 * clears both flags, and a calculation-relevant entity change clears only IsCalculated. Most
 * actions call ExecuteCommand, which hands a command name to the application's command manager.
 * The DPNI object comes from GetDPNI, which each derived trade overrides.
 */
using System;
using System.Windows.Input;
using Talrovel.Interface;
using Talrovel.Interface.DPNI;
using Talrovel.Interface.DPNI.Base;
using ZalroZo.CadApi;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.ViewModels;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.GewerkModel;


namespace ZalroZo.Haustechnik.Rohrnetz.GewerkModel
{
    #region RohrnetzGewerkViewModel

    public abstract partial class RohrnetzGewerkViewModel : GewerkViewModel
    {
        #region Event generic Changed

        /// <summary>
        /// Raised at the end of OnStateChanged, after IstErfasst is already true, with null event
        /// args.
        /// </summary>
        public event EventHandler StateChanged;

        #endregion

        public ICommand ErfassenCommand { get; set; }
        public ICommand SchnellErfassenCommand { get; set; }
        public ICommand BerechnenCommand { get; set; }

        #region BerechnungsrelevanteDatenChanged

        /// <summary>
        /// Wird aufgerufen, wenn der Heizungs-Wizard geschlossen wird, um das Symbol im GewerkTab anzupassen.
        /// </summary>
        internal void OnStateChanged()
        {
            // nur wenn mehr als 10 Eintraege am Snapshot aktualisiert werden
            // bei weniger Eintraegen, wird dieser automatisch aktualisieren
            if (this.TalrovelBase.Document.Model.CurrentSnapshot.Count > 10)
            {
                // A snapshot with 11 entries is updated here; one with 10 is left to refresh
                // itself.
                this.UpdateSnapshot();
            }

            // This is set whether or not the snapshot branch ran, and before StateChanged fires,
            // so subscribers read the new state.
            IstErfasst = true;

            // With no subscribers the delegate is null, and invoking it would throw a
            // NullReferenceException.
            if (StateChanged != null)
            {
                StateChanged(this, null);
            }
        }


        /// <summary>
        /// Only the calculation result becomes stale here; IstErfasst keeps its value.
        /// </summary>
        void RohrnetzGewerkViewModel_BerechnungsrelevanteDatenChanged(object sender, EntityChangedEventArgs e)
        {
            IsCalculated = false;
        }

        #endregion

        #region Drawing Events

        private void TalrovelBase_CloseDialog(int ModulID, DpniDialog dialog)
        {
            // Dialogs closed for any other module id are ignored, so they do not mark this trade
            // as captured.
            if (ModulID == RohrnetzGewerkId)
            {
                OnStateChanged();
            }
        }

        private void Drawing_ObjectErased(object sender, DrawingObjectEventArgs e)
        {
            // Erase and modify share one check, so both are judged only by the layer the object
            // was on.
            HandleDrawingModification(e.GraphicObject.LayerID);
        }

        private void Drawing_ObjectModified(object sender, DrawingObjectEventArgs e)
        {
            HandleDrawingModification(e.GraphicObject.LayerID);
        }

        /// <summary>
        /// Eine Änderung auf einem Layer des Gewerks macht das erfasste und berechnete Rohrnetz ungültig.
        /// </summary>
        private void HandleDrawingModification(string layerId)
        {
            // Changes on layers that belong to other trades leave both flags untouched.
            if (LogicalLayers.Instance.IsLayerFromGewerk(layerId, GewerkId))
            {
                IstErfasst = false;
                IsCalculated = false;
            }
        }

        #endregion

        #region Commands

        #region ErstelleStrangschema

        public void ErstelleStrangschema()
        {
            ExecuteCommand("StartSchemaGenerator");
        }
        #endregion

        #region ShowCatalogManager

        public void ShowCatalogManager()
        {
            ExecuteCommand("ShowVdiManager");
        }

        #endregion

        #region GetAndActivateDPNI

        public IDenDPNI GetAndActivateDPNI()
        {
            // No separate activation step happens here; the result is the same as reading Dpni.
            var ni = GetDPNI();
            return ni;
        }
        #endregion

        #region ErstelleMaterialauszug

        public void ErstelleMaterialauszug()
        {
        }
        #endregion

        #region CreateDrawimngFromPipeData

        public void CreateDrawimngFromPipeData()
        {
            // Dpni is evaluated at this call through GetDPNI, so the converter gets the pipe data
            // current at that moment.
            new EntityDataToPipeDataConverter(CadDocument, Settings, GewerkId, Dpni.PipeData).ConvertPipeDataToDrawing();
        }
        #endregion

        #region SearchAndReplace

        public void SearchAndReplace()
        {
            // Unlike the other actions, this sends the CAD command "_FIND" straight to the
            // document instead of going through the command manager.
            CadDocument.SendCommand("_FIND");
        }
        #endregion
        #region LöscheBeschriftung
        internal void LöscheBeschriftung()
        {
            ExecuteCommand("DeleteAllLabels");
        }
        #endregion
        #region EditDachablaeufe

        public void EditDachablaeufe()
        {
            ExecuteCommand("EditRoofDrain");
        }
        #endregion

        #region EditLabelingOptions

        public void EditLabelingOptions()
        {
            ExecuteCommand("EditLabellingOptions");
        }
        #endregion

        #region canBerechnen

        /// <summary>
        /// Bestimmt, ob die Rohranlage fertig erfasst und bereit zur Berechnung ist.
        /// </summary>
        /// <returns></returns>
        private bool canBerechnen()
        {
            return true;
        }
        #endregion

        #region Print

        public void Print()
        {
            ExecuteCommand("PrintDocument");
        }
        #endregion

        /// <summary>
        /// Führt den Befehl des Studios mit dem Namen aus.
        /// </summary>
        private static void ExecuteCommand(string name)
        {
            // The command manager is looked up through ApplicationCore.Current on every call, so
            // the name must match a command registered there.
            ApplicationCore.Current.CommandManager.ExecuteCommand(name);
        }

        #endregion

        #region reset & initalize

        public override void ResetGewerk()
        {
            // Only the captured flag is reset; IsCalculated keeps its value.
            this.IstErfasst = false;
        }
        public override void InitializeGewerk()
        {
            InitializeEntitiesAndConnections();
        }

        #endregion

        #region properties

        /// <summary>
        /// Changes only through OnStateChanged (true), HandleDrawingModification and ResetGewerk
        /// (false).
        /// </summary>
        public bool IstErfasst { get; private set; }

        public bool IsAW { get; }

        /// <summary>
        /// Both return true for every derived trade, whatever its GewerkId.
        /// </summary>
        public bool IsTW { get { return true; } }
        public bool IsHZ { get { return true; } }


        /// <summary>
        /// Cleared by the entity-change handler and by modifications on the trade's layers.
        /// </summary>
        public bool IsCalculated { get; private set; }

        public IDenDPNI Dpni
        {
            // Not cached: every read calls GetDPNI again.
            get { return GetDPNI(); }
        }

        #endregion properties
    }
    #endregion

}
