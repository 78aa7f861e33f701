using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.Haustechnik.GebaeudeModel;
using ZalroZo.Haustechnik.GewerkModel;

namespace ZalroZo.Haustechnik.Services.DrawingValidation
{
    /// <summary>
    /// Regelklasse, um zu testen, ob die Etage Geometrien korrekt aufgenommen wurde, und ob für alle Etagen plausible Werte eingetragen wurden.
    /// </summary>
    [Serializable]
    public class EtagenValidationRule : DrawingValidationRule
    {
        /// <summary>
        /// Set anew on every ValidateEntities call, before any check reads it.
        /// </summary>
        private CadDocument _cadDocument;

        /// <summary>
        /// Alle Etagegeometrien, die geprüft werden sollen. 
        /// Es kann sein, dass von bestimmten Geometrien (z.B. mit mehreren gleichen Nummern) kein Etagobjekt vorhanden ist. 
        /// </summary>
        IEnumerable<EtagenEntity> gp;

        /// <summary>
        /// One entity per floor number, the first found in the document, sorted ascending by
        /// FloorNr.
        /// </summary>
        protected IEnumerable<EtagenEntity> ZuPruefendeEtagen { get; private set; }

        public EtagenValidationRule()
            : base("Etagen", "Prüft, ob die Etagen vollständig und mit plausiblen Werten erfasst sind.", GewerkId.ALL)
        {
        }

        /// <summary>
        /// The order matters: messages are cleared first so repeated runs do not pile up, and the
        /// floor lists must be filled before any check reads them.
        /// </summary>
        public override void ValidateEntities(IEnumerable<CadEntity> zuPrüfendeEntities, GewerkViewModel zuPrüfendesGewerk)
            {   
            validationMessages.Clear();
            _cadDocument = zuPrüfendesGewerk.CadDocument;
            // Every following check reads gp or ZuPruefendeEtagen, so this call has to come first.
            SetZuPruefendeEtagen();
            ValidateDoppelteEtagennummern();
            ValidateFortlaufendeNummerierung();
            ValidateGeschosshoehe();
            ValidateDeckendickeKleinerGeschosshoehe();
            ValidiereBezugsetage();
            ValidiereReferenzpunkte();
        }

        /// <summary>
        /// Adds one error per floor, with FloorNr filled into {0} and the floor entity and its
        /// ReferencePoint attached.
        /// </summary>
        private void CreateSingleMessages(IEnumerable<EtagenEntity> etagen, string messageTemplate)
        {
            foreach (EtagenEntity etage in etagen)
            {
                validationMessages.Add(new DrawingValidationErrorMessage(string.Format(messageTemplate, etage.FloorNr), MessageTypeEnum.Error, etage, etage.ReferencePoint));
            }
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
            // This runs over gp, so two floors numbered 2 that both have height 0 give two
            // messages for floor 2.
            return gp.Where(etage => etage.Hoehe == 0);
        }

        private IEnumerable<EtagenEntity> GetEtagenMitGeschosshoeheKleinerDeckendicke()
        {
            // Only a strictly smaller height counts. Hoehe 0.25 with DeckenStaerke 0.30 gives a
            // message; equal values do not.
            return gp.Where(etage => etage.Hoehe < etage.DeckenStaerke);
        }

        /// <summary>
        /// Liefert alle etagen, die Objekte haben, bei denen wenigstens eine Nummer mehrfach auftaucht.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<EtagenEntity> GetEtagenMitMehrfachVergebenenNummern()
        {
            // Counts against all geometries but walks the deduplicated list, so each repeated
            // number is reported once. Numbers 0, 1, 1, 2 give one message, for 1.
            return ZuPruefendeEtagen.Where(etage => gp.Count(geometrie => geometrie.FloorNr == etage.FloorNr) > 1);
        }


        /// <summary>
        /// Reservert die Etagen-Geometrien als komplette Liste sowie nach einzelnen Prüfungen
        /// geprüft werden sollen. Außerdem wird das Dokument geholt.
        /// </summary>
        private void SetZuPruefendeEtagen()
        {
            // ToList keeps the later Where filters from searching the document again.
            gp = _cadDocument.Entities.Find<EtagenEntity>().ToList();
            // GroupBy keeps document order, so First is the floor found first for each number.
            ZuPruefendeEtagen = gp.GroupBy(etage => etage.FloorNr).Select(etagen => etagen.First()).OrderBy(etage => etage.FloorNr).ToList();
        }

        /// <summary>
        /// Prüft, ob irgendwo die Deckendicke größer ist als die Geschosshöhe.
        /// </summary>
        private void ValidateDeckendickeKleinerGeschosshoehe()
        {
            CreateSingleMessages(GetEtagenMitGeschosshoeheKleinerDeckendicke(), "Die Deckendicke der Etage {0} ist größer als ihre Geschosshöhe.");
        }

        /// <summary>
        /// prüft, ob Etagennummern mehrfach vergeben wurden.
        /// </summary>
        private void ValidateDoppelteEtagennummern()
        {
            CreateSingleMessages(GetEtagenMitMehrfachVergebenenNummern(), "Die Etagennummer {0} ist mehrfach vergeben.");
        }

        /// <summary>
        /// Prüft, ob die Etagen ohne Lücke nummeriert sind: unter jeder Etage außer der untersten liegt die Etage mit der nächstkleineren Nummer.
        /// </summary>
        private void ValidateFortlaufendeNummerierung()
        {
            // The list is sorted, so Skip(1) leaves out the lowest floor. Numbers 0, 1, 3 give one
            // message, for 3. Numbers 0 and 3 also give only one message, although 1 and 2 are
            // both missing. Negative numbers such as -1, 0, 1 pass.
            CreateSingleMessages(ZuPruefendeEtagen.Skip(1).Where(etage => !ZuPruefendeEtagen.Any(darunter => darunter.FloorNr == etage.FloorNr - 1)),
                "Unter der Etage {0} fehlt eine Etage: die Nummerierung ist nicht fortlaufend.");
        }

        /// <summary>
        /// Prüft, ob Etagen-geschosshöhen auf 0 stehen.
        /// </summary>
        private void ValidateGeschosshoehe()
        {
            CreateSingleMessages(GetEtagenMitGeschosshoehe0(), "Die Geschosshöhe der Etage {0} ist 0.");
        }

        /// <summary>
        ///  prüft, ob es Etagen in der ersten Hälfte der Tabelle gibt, wo die Bezugsetage nicht angegeben wurde
        /// </summary>
        private void ValidiereBezugsetage()
        {
            var gebaeude = new Gebaeude(_cadDocument);
            // If no floor is recorded, no reference-floor message is added.
            if (ZuPruefendeEtagen.Any() && !ZuPruefendeEtagen.Any(etage => etage.FloorNr == gebaeude.BezugsGeschossnummer))
            {
                // No floor entity can be attached because the reference floor does not exist.
                validationMessages.Add(new DrawingValidationErrorMessage(string.Format("Die Bezugsetage {0} ist nicht erfasst.", gebaeude.BezugsGeschossnummer), MessageTypeEnum.Error, Enumerable.Empty<CadEntity>()));
            }
        }

        /// <summary>
        /// Prüft, ob in einer Etage mehr als ein Referenzpunkt liegt.
        /// </summary>
        private void ValidiereReferenzpunkte()
        {
            // Only the first geometry for each floor number is checked, so a duplicate's reference
            // points are not counted here.
            CreateSingleMessages(ZuPruefendeEtagen.Where(etage => etage.GetReferencePoints().Count() > 1), "In der Etage {0} liegt mehr als ein Referenzpunkt.");
        }
    }
}
