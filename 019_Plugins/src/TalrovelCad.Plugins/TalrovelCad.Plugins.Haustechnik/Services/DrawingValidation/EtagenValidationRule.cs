using System;
using System.Collections.Generic;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
    /// <summary>
    /// Regelklasse, um zu testen, ob die Etage Geometrien korrekt aufgenommen wurde, und ob für alle Etagen plausible Werte eingetragen wurden.
    /// </summary>
    [Serializable]
    public class EtagenValidationRule : DrawingValidationRule
    {
        private CadDocument _cadDocument;

        /// <summary>
        /// Alle Etagegeometrien, die geprüft werden sollen. 
        /// Es kann sein, dass von bestimmten Geometrien (z.B. mit mehreren gleichen Nummern) kein Etagobjekt vorhanden ist. 
        /// </summary>
        IEnumerable<EtagenEntity> gp;

        protected IEnumerable<EtagenEntity> ZuPruefendeEtagen { get; private set; }

        public EtagenValidationRule()
            : base("Etagen", "Prüft, ob die Etagen vollständig und mit plausiblen Werten erfasst sind.", GewerkId.ALL)
        {
        }

        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk)
            {   
           
        }

        private void CreateSingleMessages(IEnumerable<EtagenEntity> etagen, string messageTemplate)
        {
            
        }

        private IEnumerable<EtagenEntity> GetEtagenMitDeckendicke0()
        {
            return null;
            
        }

        /// <summary>
        /// Liefert alle Etagen mit Geschosshöhe 0.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<EtagenEntity> GetEtagenMitGeschosshoehe0()
        {
            return null;
            
        }

        private IEnumerable<EtagenEntity> GetEtagenMitGeschosshoeheKleinerDeckendicke()
        {
            return null;
            
        }

        /// <summary>
        /// Liefert alle etagen, die Objekte haben, bei denen wenigstens eine Nummer mehrfach auftaucht.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<EtagenEntity> GetEtagenMitMehrfachVergebenenNummern()
        {
            return null;
        }


        /// <summary>
        /// Reservert die Etagen-Geometrien als komplette Liste sowie nach einzelnen Prüfungen
        /// geprüft werden sollen. Außerdem wird das Dokument geholt.
        /// </summary>
        private void SetZuPruefendeEtagen()
        {

        }

        /// <summary>
        /// Prüft, ob irgendwo die Deckendicke größer ist als die Geschosshöhe.
        /// </summary>
        private void ValidateDeckendickeKleinerGeschosshoehe()
        {
            

        }

        /// <summary>
        /// prüft, ob Etagennummern mehrfach vergeben wurden.
        /// </summary>
        private void ValidateDoppelteEtagennummern()
        {
            
        }

        private void ValidateFortlaufendeNummerierung()
        {
           
        }

        /// <summary>
        /// Prüft, ob Etagen-geschosshöhen auf 0 stehen.
        /// </summary>
        private void ValidateGeschosshoehe()
        {
          

        }

        /// <summary>
        ///  prüft, ob es Etagen in der ersten Hälfte der Tabelle gibt, wo die Bezugsetage nicht angegeben wurde
        /// </summary>
        private void ValidiereBezugsetage()
        {

        }
        
        private void ValidiereReferenzpunkte()
        {
            
        }
    }
}
