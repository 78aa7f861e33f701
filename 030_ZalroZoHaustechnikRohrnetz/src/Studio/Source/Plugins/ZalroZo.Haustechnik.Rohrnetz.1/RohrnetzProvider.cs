using Talrovel.Interface;
using Talrovel.Interface.DPNI;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.CadApi.DocumentHandling;
using Talrovel.Services.UserInterface;
using ZalroZo.Haustechnik.Beschriftung.Contracts;

namespace ZalroZo.Haustechnik.Rohrnetz
{
    /// <summary>
    /// WorkflowObjekt für die Rohrnetzberechnung (TGA).
    /// </summary>
    public partial class RohrnetzProvider
    {
        #region – properties –
        public CadDocument CadDocument
        {
            
            get;
            
        }

        public IDenDPNI DPNI
        {            
            get;
            
        }


        public RohrnetzGewerkViewModel RohrnetzGewerk
        {
            
            get;
            set;
            
        }

        #endregion

        #region – public methodes –
        public void AnalysiereRohrnetz()
        {
            
        }

        public void BerechneRohrnetz()
        {            
        }

        public void CopyRohrnetz2Dpni(IProgressIndicator progressIndicator)
        {                
        }

        public void DefrostDimensions()
        {
            
        }

        public void ErfasseRohrnetz(bool quick = false)
        {             
        }

        public void FreezeDimensions()
        {
            
        }

        public RohrnetzProvider(RohrnetzGewerkViewModel rohrnetzGewerk)
        {  
        }

        public void SimuliereRohrnetz()
        {            
        }

        public void ZeigeEinstellListe()
        {
        }

        #endregion

        #region – private methodes –
        private void ReportMessages()
        {
        }

        private void ReportUnusedObjects()
        {    
        }
        #endregion
    }
}
