/*
 * Finds by bisection the power a plate heat exchanger transfers between two water streams.
 * BerechneWärmetauscherLeistung stores the exchanger and both side states in fields and guesses a
 * power. From that guess it sets both outlet temperatures, then derives each side's mean fluid
 * temperature and heat transfer coefficient into the two result objects. The theoretical heat flow
 * at those temperatures then narrows the bracket. The private helpers read these fields, so they
 * work only after the public method has set them, and one instance should run one calculation at a
 * time.
 */
using System;
using Talrovel.DomainTypes;
using Talrovel.Physics.Hydraulics;
using Talrovel.Physics.Stoffwerte;

namespace Talrovel.Physics.WärmetauscherBerechnung
{
    /// <summary>
    /// Serializable exception with a message and an optional inner exception; the protected
    /// constructor rebuilds it from serialized data.
    /// </summary>
    [Serializable]
    public class WärmetauscherBerechnungsException : Exception
    {
        public WärmetauscherBerechnungsException()
        {
        }

        public WärmetauscherBerechnungsException(string message)
            : base(message)
        {
        }

        public WärmetauscherBerechnungsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected WärmetauscherBerechnungsException(System.Runtime.Serialization.SerializationInfo info,
                                                    System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class WärmetauscherBerechnungsService : IWärmetauscherBerechnungsService
    {
        #region Variablen
        /// <summary>
        /// Set on each call of BerechneWärmetauscherLeistung and read by the area, cross-section
        /// and plate-resistance steps.
        /// </summary>
        private IWärmetauscher _wärmetauscher;

        /// <summary>
        /// Holds the caller's own object, not a copy: the bisection loop writes its
        /// Austrittstemperatur on every pass.
        /// </summary>
        private StatusWärmetauscherSeite _primärStatus;

        private StatusWärmetauscherSeite _sekundärStatus;

        /// <summary>
        /// Created once and overwritten on every iteration and every call, so values left over from
        /// an earlier call never survive a full pass.
        /// </summary>
        private WärmetauscherSeitenBerechnungsErgebnis _primärErgebnis = new WärmetauscherSeitenBerechnungsErgebnis();

        private WärmetauscherSeitenBerechnungsErgebnis _sekundärErgebnis = new WärmetauscherSeitenBerechnungsErgebnis();

        /// <summary>
        /// Genauigkeit der Iteration bezogen auf die übertragene Wärmemeng
        /// </summary>
        private const double IterationsGenauigkeit = 0.001;
        #endregion

        /// <summary>
        /// Effektive Plattenoberfläche (minus Ein- und Ausgangsplatten)
        /// </summary>
        /// <returns>Effektive Plattenoberfläche</returns>
        private Fläche GetEffektivePlattenOberfläche()
        {
            // The two end plates are left out, e.g. 0.1 m² per plate and 20 plates give 0.1 × 18 =
            // 1.8 m²; two or fewer plates give zero or negative area.
            return _wärmetauscher.PlattenOberfläche * (_wärmetauscher.PlattenAnzahl - 2);
        }

        /// <summary>
        /// Berechnet die logarithmische Temperaturdifferenz
        /// </summary>
        /// <returns>Logarithmische Temperaturdifferenz</returns>
        private TemperaturDifferenz GetLogarithmischeTemperaturDifferenz()
        {
            // Counterflow pairing: the primary inlet faces the secondary outlet, and the primary
            // outlet faces the secondary inlet.
            TemperaturDifferenz tempDiffEinlass = _primärStatus.Eintrittstemperatur - _sekundärStatus.Austrittstemperatur;
            TemperaturDifferenz tempDiffAuslass = _primärStatus.Austrittstemperatur - _sekundärStatus.Eintrittstemperatur;

            // Equal end differences are returned directly, because the general formula would be 0
            // / ln(1). Example: 70−50 = 20 and 40−30 = 10 give (20−10)/ln 2 ≈ 14.43 K; a zero or
            // sign-changing difference makes the log NaN or infinite.
            return new TemperaturDifferenz(tempDiffEinlass == tempDiffAuslass
                                               ? tempDiffEinlass.Value
                                               : (tempDiffEinlass.Value - tempDiffAuslass.Value)
                                                 /
                                                 Math.Log(tempDiffEinlass.Value / tempDiffAuslass.Value));
        }

        /// <summary>
        /// Berechnet die maximale Temperaturdifferenz
        /// </summary>
        /// <returns>Maximale Temperaturdifferenz</returns>
        private TemperaturDifferenz GetMaximaleTemperaturDifferenz()
        {
            // Never negative after the inlet check in BerechneWärmetauscherLeistung; equal inlets
            // are rejected there before this is used as a divisor.
            return _primärStatus.Eintrittstemperatur - _sekundärStatus.Eintrittstemperatur;
        }

        /// <summary>
        /// Die Gegenseite sofern eine Gegenseite vorhanden ist.
        /// </summary>
        /// <param name="seite">Betrachtete Seite.</param>
        /// <returns>Primär betrachtet => Sekundär, Sekundär betrachtet => Primär</returns>
        private StatusWärmetauscherSeite GetGegenSeite(StatusWärmetauscherSeite seite)
        {
            // Compares by reference: the primary object yields the secondary one, and any other
            // object, including an unrelated one, yields the primary.
            return seite != _primärStatus ? _primärStatus : _sekundärStatus;
        }

        /// <summary>
        /// Mittlere Fluidtemperatur
        /// </summary>
        private void BerechneMittlereFluidtemperatur(WärmetauscherSeitenBerechnungsErgebnis wärmetauscherSeitenBerechnungsErgebnis,
                                                     StatusWärmetauscherSeite wärmetauscherSeite)
        {
            // The arithmetic mean of inlet and outlet is the default; it stays in place when the
            // correction below is skipped.
            wärmetauscherSeitenBerechnungsErgebnis.MittlereFluidTemperatur = wärmetauscherSeite.MittlereTemperatur;

            // NTU is this side's temperature change over the LMTD, e.g. primary 70→40 gives 30 /
            // 14.43 ≈ 2.08.
            wärmetauscherSeitenBerechnungsErgebnis.ÜbertragungsEinheiten = wärmetauscherSeite.GetTemperaturDifferenz().Value
                                                                           /
                                                                           GetLogarithmischeTemperaturDifferenz().Value;
            // Ratio of the other side's change to this side's. With secondary 30→50 this gives
            // 20/30 ≈ 0.667 for the primary side and 30/20 = 1.5 for the secondary side.
            wärmetauscherSeitenBerechnungsErgebnis.KapazitätsstromVerhältnis = GetGegenSeite(wärmetauscherSeite).
                                                                                   GetTemperaturDifferenz().Value / wärmetauscherSeite.GetTemperaturDifferenz().Value;

            // Skipped at a ratio of exactly 1, where domänengröße is 0 and (e^x−1)/x would be 0/0,
            // and for non-positive or NaN NTU.
            if (wärmetauscherSeitenBerechnungsErgebnis.ÜbertragungsEinheiten > 0
                && wärmetauscherSeitenBerechnungsErgebnis.KapazitätsstromVerhältnis != 1)
            {
                // Berechnung der aktuellen Parallel- bzw. Gegenstromanwendung nach VDI 4632
                // Wärmeübertragungsverfahren Effizienz

                var domänengröße = -(1 - wärmetauscherSeitenBerechnungsErgebnis.KapazitätsstromVerhältnis)
                                   * wärmetauscherSeitenBerechnungsErgebnis.ÜbertragungsEinheiten;

                // Primary trace: x = −(1−0.667)·2.08 ≈ −0.693 and e^x = 0.5, so this is 1 −
                // 0.667·0.5 ≈ 0.667. The next line gives (1 − 0.721)/0.667 ≈ 0.418.
                var temperaturZusammenhang = 1 - wärmetauscherSeitenBerechnungsErgebnis.KapazitätsstromVerhältnis
                                             * Math.Exp(domänengröße);

                // Kehrwert
                temperaturZusammenhang = (1 - (Math.Exp(domänengröße) - 1) / domänengröße) / temperaturZusammenhang;

                if (wärmetauscherSeite == _primärStatus)
                {
                    // The primary fluid cools, so its mean lies below the inlet: 70 − 40 × 0.418 ≈
                    // 53.3 °C against the arithmetic 55 °C.
                    wärmetauscherSeitenBerechnungsErgebnis.MittlereFluidTemperatur = wärmetauscherSeite.Eintrittstemperatur
                                                                                     -
                                                                                     GetMaximaleTemperaturDifferenz()
                                                                                     * temperaturZusammenhang;
                }
                else
                {
                    // The secondary fluid warms, so its mean lies above the inlet. With ratio 1.5
                    // and NTU ≈ 1.39 the factor is ≈ 0.221, giving 30 + 40 × 0.221 ≈ 38.8 °C.
                    wärmetauscherSeitenBerechnungsErgebnis.MittlereFluidTemperatur = wärmetauscherSeite.Eintrittstemperatur
                                                                                     +
                                                                                     GetMaximaleTemperaturDifferenz()
                                                                                     * temperaturZusammenhang;
                }
            }
        }

        /// <summary>
        /// Berechnet den Wärmeübergangskoeffizienten
        /// Zu sehen VDI-Wärmeatlas Kapitel V.2 "Wärmeübergang"
        /// </summary>
        private void BerechneWärmeübergangsKoeffizient(
            WärmetauscherSeitenBerechnungsErgebnis wärmetauscherSeitenBerechnungsErgebnis,
            StatusWärmetauscherSeite statusWärmetauscherSeite, WärmetauscherSeite wärmetauscherSeite)
        {
            // Own temperature change over the inlet-to-inlet difference, e.g. 30 / 40 = 0.75.
            wärmetauscherSeitenBerechnungsErgebnis.TemperaturÄnderungsGrad = statusWärmetauscherSeite.GetTemperaturDifferenz()
                                                                             / GetMaximaleTemperaturDifferenz();

            // Uses the mean temperature from BerechneMittlereFluidtemperatur, so that step must
            // already have run for this side.
            Volumenstrom volumenstrom = statusWärmetauscherSeite.Massenstrom
                                        / Wasser.GetDichte(wärmetauscherSeitenBerechnungsErgebnis.MittlereFluidTemperatur);

            // Dividing the l/min value by 60000 gives m³/s; that is divided by the effective
            // cross-section of this side and by the kinematic viscosity at the mean temperature.
            wärmetauscherSeitenBerechnungsErgebnis.ReynoldsZahl = volumenstrom.InLtrProMin * 0.01 /
                                                                  (Wasser.GetKinematischeViskosität(
                                                                      wärmetauscherSeitenBerechnungsErgebnis.
                                                                          MittlereFluidTemperatur).Value *
                                                                   _wärmetauscher.GetEffektiverStrömungsquerschnitt (
                                                                       wärmetauscherSeite).Value
                                                                   *
                                                                   60000.0);

            wärmetauscherSeitenBerechnungsErgebnis.PrandtlZahl = Wasser.GetPrandtlZahl(
                wärmetauscherSeitenBerechnungsErgebnis.MittlereFluidTemperatur);

            wärmetauscherSeitenBerechnungsErgebnis.WärmeleitfähigkeitFluid = Wasser.GetWärmeleitfähigkeit(
                wärmetauscherSeitenBerechnungsErgebnis.MittlereFluidTemperatur);

            // Scaling by 4000 makes the base value Re'^(0.6·Re'^−0.34), which is computed on the
            // next two lines.
            double reynoldszahlDurch4000 = wärmetauscherSeitenBerechnungsErgebnis.ReynoldsZahl / 4000.0;

            double wärmeübergangsZahl = 0.6 * Math.Pow(reynoldszahlDurch4000, -0.34);
            wärmeübergangsZahl = Math.Pow(reynoldszahlDurch4000, wärmeübergangsZahl);

            // For 0 < Re' < 0.25 the larger of the two forms wins. At Re = 400, Re' = 0.1: the
            // base form gives 0.1^1.313 ≈ 0.049, the alternative 0.02 + 0.1^1.25 ≈ 0.076, so 0.076
            // is used.
            if (reynoldszahlDurch4000 > 0 && reynoldszahlDurch4000 < 0.25)
            {
                double alternativeWärmeübergangsZahl = 0.02
                                                       + Math.Pow(reynoldszahlDurch4000, 1.25);

                if (alternativeWärmeübergangsZahl > wärmeübergangsZahl)
                {
                    wärmeübergangsZahl = alternativeWärmeübergangsZahl;
                }
            }

            double prandtlzahlBeiWandtemperaturKorrekturwert = Math.Pow(
                wärmetauscherSeitenBerechnungsErgebnis.PrandtlZahl / 4.0, 0.34);

            // Scales the fluid conductivity, e.g. 0.65 W/(m·K) gives 220 × 0.65 / 0.01 = 14300.
            double druckverlustKorrekturwert = 220.0 * wärmetauscherSeitenBerechnungsErgebnis.
                                                           WärmeleitfähigkeitFluid.Value /
                                               0.01;

            // The coefficient is the product of the Prandtl factor, the Reynolds-based number and
            // the conductivity factor.
            wärmetauscherSeitenBerechnungsErgebnis.Wärmeübergangskoeffizient = new Wärmeübertragungskoeffizient(
                prandtlzahlBeiWandtemperaturKorrekturwert
                * wärmeübergangsZahl *
                druckverlustKorrekturwert);
        }

        /// <summary>
        /// Mittlere Fluidtemperaturen berechnen
        /// </summary>
        private void BerechneMittlereFluidtemperaturen()
        {
            // Each side reads both status objects but neither result object, so the order of these
            // two calls does not matter.
            BerechneMittlereFluidtemperatur(_primärErgebnis, _primärStatus);
            BerechneMittlereFluidtemperatur(_sekundärErgebnis, _sekundärStatus);
        }

        /// <summary>
        /// Wärmeübergangskoeffizient berechnen
        /// </summary>
        private void BerechneWärmeübergangsKoeffizienten()
        {
            // Must follow BerechneMittlereFluidtemperaturen, since density, viscosity, Prandtl
            // number and conductivity are all read at MittlereFluidTemperatur.
            BerechneWärmeübergangsKoeffizient(_primärErgebnis, _primärStatus, WärmetauscherSeite.Primär);

            BerechneWärmeübergangsKoeffizient(_sekundärErgebnis, _sekundärStatus, WärmetauscherSeite.Sekundär);
        }

        /// <summary>
        /// Ermittelt den Wärmeübergangskoeffizienten und berechnet die logarithmische Temperaturdifferenz für den aktuellen Status.
        /// </summary>
        private void BerechneFuerGegebenenStatus()
        {
            // This order is required, because the coefficients depend on the mean temperatures set
            // first.
            BerechneMittlereFluidtemperaturen();

            BerechneWärmeübergangsKoeffizienten();
        }

        /// <summary>
        /// Berechnung der theoretischen Wärmemenge gemäß den Schritten 3.1 bis 3.12
        /// </summary>
        /// <returns>Theoretische Wärmemenge</returns>
        private Leistung GetWärmestrom()
        {
            // Theoretische Überetragungsleistung Nach VDI 4632 Schritt 3.9

            double wärmestrom = GetEffektivePlattenOberfläche().Value
                                / (_wärmetauscher.PlattenWandstärke / _wärmetauscher.PlattenWärmeleitfähigkeit
                                   + 1.0 / _primärErgebnis.Wärmeübergangskoeffizient
                                   + 1.0 / _sekundärErgebnis.Wärmeübergangskoeffizient).Value;

            // Effective area over the sum of plate wall resistance and both inverse coefficients
            // gives U·A; multiplied by the LMTD from the current outlet temperatures.
            return new Leistung(wärmestrom * GetLogarithmischeTemperaturDifferenz().Value); // Schritt 3.8
        }

        /// <summary>
        /// Berechnen des Wärmestromes im Bereich des Schrittes 3.2 gemäß VDI 4632 bis einer der Eingangstemperaturen gleich T4 ist.
        /// Zu sehen in Kapitel "Verifizierung/Detaillierte Beschreibung" des VDI 4632
        /// </summary>
        /// <returns>aufgenommene Wärmeleistung</returns>
        public Leistung BerechneWärmetauscherLeistung(IWärmetauscher wärmetauscher,
                                                      StatusWärmetauscherSeite primärStatus,
                                                      StatusWärmetauscherSeite sekundärStatus)
        {
            // The status objects are written by the loop; on return they hold the outlet
            // temperatures of the last guess, not of the returned midpoint.
            _wärmetauscher = wärmetauscher;
            _primärStatus = primärStatus;
            _sekundärStatus = sekundärStatus;

            // Equal inlet temperatures pass this check but make the upper bound calculation throw,
            // because the spread must be positive.
            if (sekundärStatus.Eintrittstemperatur > primärStatus.Eintrittstemperatur)
            {
                throw new ArgumentOutOfRangeException("Die primärseitige Eintrittstemperatur muss größer sein als die sekundärseitige Eintrittstemperatur");
            }

            // The upper bound is the power that heats the secondary flow up to the primary inlet
            // temperature, e.g. 1 kg/s × 4190 J/(kg·K) × 40 K = 167600 W.
            var unterSchwelle = Leistung.Zero;

            // Hinweis: Die Temperaturen der Eintriitswassers müssen bekannt sein

            // Der Auslässen auf der Primärseite bzw. Sekundärseite besitzen jeweils 
            // eine unterschiedliche Temperatur.

            // Spez. Massenstrom der Primärseite - höchste Energiedifferenz - auf maximal mögliche
            // Energie, wenn der Volumenstrom der Sekundärseite maximal ist

            var obereSchwelle = Wasser.ConvertMassenstromToLeistung(sekundärStatus.Massenstrom, sekundärStatus.Eintrittstemperatur, primärStatus.Eintrittstemperatur);

            // Iterations-Schleife
            do
            {
                // The first guess is the midpoint, e.g. 83800 W, which raises a 1 kg/s secondary
                // stream by 83800 / 4190 = 20 K.
                Leistung leistung = (unterSchwelle + obereSchwelle) / 2;

                // Neue Austrittstemperaturen

                // Energie wird 1 zu 1 auf Primär- und Sekundärmedium übertragen.

                _sekundärStatus.Austrittstemperatur = _sekundärStatus.Eintrittstemperatur
                                                      + Wasser.GetTemperaturErhöhung(new Wasserstrom(_sekundärStatus.Massenstrom, _sekundärStatus.Eintrittstemperatur), leistung);


                // The same power is taken from the primary flow using its own mass flow, so the
                // two sides stay in energy balance.
                _primärStatus.Austrittstemperatur = _primärStatus.Eintrittstemperatur
                                                    - Wasser.GetTemperaturErhöhung (new Wasserstrom(_primärStatus.Massenstrom, _primärStatus.Eintrittstemperatur), leistung);

                BerechneFuerGegebenenStatus();

                // If the exchanger can move more than guessed, the answer lies higher, so the
                // lower bound rises. The loop stops once the bracket width is below 0.1 % of the
                // upper bound.
                if (GetWärmestrom() > leistung)
                    unterSchwelle = leistung;
                else
                    obereSchwelle = leistung;

            } while (Math.Abs(unterSchwelle.Value - obereSchwelle.Value) / obereSchwelle.Value >= IterationsGenauigkeit);

            // The midpoint of the final bracket, so within 0.1 % of either bound.
            return (unterSchwelle + obereSchwelle) / 2;
        }
    }
}
