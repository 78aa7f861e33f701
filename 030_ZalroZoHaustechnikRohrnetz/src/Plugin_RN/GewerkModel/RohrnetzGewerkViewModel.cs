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
                this.UpdateSnapshot();
            }

            IstErfasst = true;

            if (StateChanged != null)
            {
                StateChanged(this, null);
            }
        }


        void RohrnetzGewerkViewModel_BerechnungsrelevanteDatenChanged(object sender, EntityChangedEventArgs e)
        {
            IsCalculated = false;
        }

        #endregion

        #region Drawing Events

        private void TalrovelBase_CloseDialog(int ModulID, DpniDialog dialog)
        {
        }

        private void Drawing_ObjectErased(object sender, DrawingObjectEventArgs e)
        {
        }

        private void Drawing_ObjectModified(object sender, DrawingObjectEventArgs e)
        {
        }

        private void HandleDrawingModification(string layerId)
        {
        }

        #endregion

        #region Commands

        #region ErstelleStrangschema

        public void ErstelleStrangschema()
        {
        }
        #endregion

        #region ShowCatalogManager

        public void ShowCatalogManager()
        {
        }

        #endregion

        #region GetAndActivateDPNI

        public IDenDPNI GetAndActivateDPNI()
        {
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
        }
        #endregion

        #region SearchAndReplace

        public void SearchAndReplace()
        {
        }
        #endregion
        #region LöscheBeschriftung
        internal void LöscheBeschriftung()
        {
        }
        #endregion
        #region EditDachablaeufe

        public void EditDachablaeufe()
        {
        }
        #endregion

        #region EditLabelingOptions

        public void EditLabelingOptions()
        {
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
        }
        #endregion

        #endregion

        #region reset & initalize

        public override void ResetGewerk()
        {
            this.IstErfasst = false;
        }
        public override void InitializeGewerk()
        {
            InitializeEntitiesAndConnections();
        }

        #endregion

        #region properties

        public bool IstErfasst { get; private set; }

        public bool IsAW { get; }

        public bool IsTW { get { return true; } }
        public bool IsHZ { get { return true; } }


        public bool IsCalculated { get; private set; }

        public IDenDPNI Dpni
        {
            get { return GetDPNI(); }
        }

        #endregion properties
    }
    #endregion

}
