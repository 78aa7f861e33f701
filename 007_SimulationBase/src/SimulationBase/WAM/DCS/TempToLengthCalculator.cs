/*
 * Computes temperature-along-length curves for pipe sections and stores them in each section's
 * tempLine. The single-section overload steps along the section in 0.1 m increments, taking off
 * heat lost through the pipe wall and insulation. The inliner overload models two coupled flows, a
 * forward TWW run and a return TWZ run, sampled at the same positions. It repeats a forward pass
 * over TWW followed by a backward pass over TWZ until the TWZ temperature at position 0 changes by
 * no more than 0.01 between passes. In each step, the heat exchanged between the two flows is
 * driven by the other side's temperature at the same position from the most recent pass.
 */
using System;
using System.Collections.Generic;

using DCSInterfaces;
using Talrovel.SimulationBase.Symbols;

namespace Talrovel.SimulationBase
{
    #region Klasse InlinerSegment

    internal class InlinerSegment
    {
        public double di;		// in mm
        public double da;		// in mm
        public double dh;		// in mm
        /// <summary>
        /// Flow speed; CalcAlphaTWW and CalcAlphaTWZ multiply it by dh converted to metres and
        /// divide by kinematic viscosity to get the Reynolds number.
        /// </summary>
        public double v;
        public double length;	// in m
        public double t;		// in °C
        public Section section;
    }

    #endregion
    #region Klasse InlinerSegmentList

    /// <summary>
    /// Keyed by position i * step; lookups rebuild the key with the same expression, which is what
    /// makes exact double keys match.
    /// </summary>
    internal class InlinerSegmentList : Dictionary<double, InlinerSegment>
    {
    }

    #endregion
    #region Klasse TemperatureCalculator

	/// <summary>
	/// Die Klasse TemperatureCalculator ist für die Berechnung des Temperatur-Längen-Verlaufs verwendet.
	/// </summary>
	internal class TemperatureCalculator
	{
        /// <summary>
        /// Sampling distance in metres along a section; every position key and every per-step heat
        /// loss uses it.
        /// </summary>
        private const double step = 0.1;

		#region Methoden

        #region Calculate(Section section)
        /// <summary>
        /// Berechnet die Temperatur entlang
        /// und speichert sie im tempLine der Section
        /// </summary>
        /// <param name="section"></param>
        public static void Calculate(Section section)
		{
			KeyValueList kvl = new KeyValueList();

            int i;

            // With practically no flow the line is flat at the ambient temperature Tu. A length of
            // 1.0 gives points at 0, 0.1, ..., 0.9 and a final point at 1.0.
            if(section.Vs_lh <= 0.0001)
            {
                for (i = 0; i < section.Length / step; i++)
                {
                    kvl.Add(i * step, section.Tu);
                }
                kvl.Add(section.Length, section.Tu);
                section.tempLine = kvl;
                return;
            }

            // Starttemperatur am Startpunkt = Section.T
            double currentTemp = section.T;
            kvl.Add(0, currentTemp);

            // Each force-flow branch with nonzero flow replaces the running temperature with its
            // mix temperature. Every branch adds another entry at position 0, so the curve can
            // start with a jump from T.
            foreach (Talrovel.SimulationBase.Symbols.FlowSplitter fs in section.ForceFlowBranches)
            {
                if (fs.Vs_lh != 0)
                {
                    currentTemp = fs.MixTemperature;
                }
                kvl.Add(0, currentTemp);
            }

			double nextpoint = 0;

            // Starts at 1 because position 0 is already recorded. TWZ sections that have an
            // inliner get no insulation loss in this loop, so their curve stays flat across these
            // steps.
            for (i = 1; i < section.Length / step; i++)
            {
                nextpoint = i * step;
                double diffT = 0;
                if (section.Layer != SectionLayer.TWZ || section.Inliner == null)
                {
                    diffT += TemperatureCalculator.CalcDeltaT_Insulation(step, currentTemp, section);
                }
                currentTemp -= diffT;
                kvl.Add(nextpoint, currentTemp);
            }
            // The last partial step covers what the loop left over. For a length of 0.35 the loop
            // ends at 0.3, so 0.05 m remains; for a length of 0.1 or less the loop does not run
            // and the whole length is taken in one step from 0.
            currentTemp -= TemperatureCalculator.CalcDeltaT_Insulation(section.Length - nextpoint, currentTemp, section);
            kvl.Add(section.Length, currentTemp);
            section.tempLine = kvl;
		}
		#endregion

		#region Calculate(SectionList Inliner)

        /// <summary>
        /// berechnet dir Temperatureinbrüche im Kernrücklauf wegen abgepumpter zirkulation
        /// </summary>
        /// <param name="Inliner"></param>
        public static void Calculate(SectionList Inliner)
        {
            double lengthTWZ = 0d;
            double lengthTWW = 0d;
            int counterTWW = 0;
            int counterTWZ = 0;

            // Alle TWZ und TWW-Abschnitte zählen, inkl. Länge
            foreach (Section s in Inliner)
            {
                if (s.Layer == SectionLayer.TWZ)
                {
                    lengthTWZ += s.Length;
                    counterTWZ++;
                }
                if (s.Layer == SectionLayer.TWW)
                {
                    lengthTWW += s.Length;
                    counterTWW++;
                }
            }
            // The first section's length is overwritten with the total TWW length, and the TWZ
            // length is taken to equal it, so both runs are sampled over the same distance.
            Inliner[0].Length = lengthTWW;
            lengthTWZ = lengthTWW;

            // Schrittanzahl
            int steps = (int)(lengthTWZ / step);

            // Muss evtl. nach oben auf ganze Zahl gerundet werden?
            if (steps * step < lengthTWZ)
                steps++;

            // Damit es sicher reicht noch ein wenig dazu
            steps++;

            // Liste für die berechneten Temperaturen
            InlinerSegmentList kvlTWW = new InlinerSegmentList();
            InlinerSegmentList kvlTWZ = new InlinerSegmentList();
            
            // Start-Temperatur im Kernrücklauf
            double startTemp = Inliner[Inliner.Count - 1].T;
            double currentTemp = startTemp;

            // Für TWW: Segmente aufrufen, mit Startzustand erstellen und in Liste legen 
            int j = Inliner.Count - 1;
            // TWW samples are assigned walking the sections from last to first. j moves to the
            // previous section once the position passes the accumulated length, and that section's
            // geometry and speed are copied into every segment.
            double index = Inliner[j].Length;
            double di = Inliner[j].Di;
            double da = Inliner[j].Da;
            double dh = Inliner[j].Dh;
            double v = Inliner[j].V;
            for (int i = 0; i < steps; i++)
            {
                if (i * step > index)
                {
                    j--;
                    index += Inliner[j].Length;
                    di = Inliner[j].Di;
                    da = Inliner[j].Da;
                    dh = Inliner[j].Dh;
                    v = Inliner[j].V;
                }
                var start = new InlinerSegment();
                start.length = i * step;
                start.t = currentTemp;
                start.section = Inliner[j];
                start.di = di;
                start.da = da;
                start.dh = dh;
                start.v = v;
                kvlTWW.Add(start.length, start);
            }

            // TWZ samples walk the sections in the opposite direction, first to last, so the same
            // position key refers to a TWW segment and a TWZ segment that face each other.
            j = 0;
            index = Inliner[j].Length;
            di = Inliner[j].Di;
            da = Inliner[j].Da;
            dh = Inliner[j].Dh;
            v = Inliner[j].V;
            // Für TWZ: Segmente aufrufen, mit Startzustand erstellen und in Liste legen
            for (int i = 0; i < steps; i++)
            {
                if (i * step > index)
                {
                    j++;
                    index += Inliner[j].Length;
                    di = Inliner[j].Di;
                    da = Inliner[j].Da;
                    dh = Inliner[j].Dh;
                    v = Inliner[j].V;
                }
                var start = new InlinerSegment();
                start.length = i * step;
                start.t = currentTemp;
                start.section = Inliner[j];
                start.di = di;
                start.da = da;
                start.dh = dh;
                start.v = v;
                kvlTWZ.Add(start.length, start);
            }

            // Starting far from any real temperature forces at least one pass; the loop ends when
            // the TWZ temperature at position 0 moves by no more than 0.01 between passes.
            double previousTemp = -1000;
            
            // Berechnung: iterieren, bis 0,01 °C konvergiert
            while (Math.Abs(previousTemp - kvlTWZ[0].t) > 0.01)
            {
                previousTemp = kvlTWZ[0].t;

                // Zu Beginn des Kernrückl. immer die Endtemp anlegen
                currentTemp = startTemp;

                // Laufvariable für Abschnitt merken, um Temperatur-Abschnittsende zu erkennen
                Section lastsection = null;

                #region 1. Schritt durch den Inliner
                for (int i = 0; i < steps; i++)
                {
                    // Start-Segmente pro Schritt, sind iterativ gelöst durch unterschiedliche flowspeeds nötig!
                    InlinerSegment startSegTWW = kvlTWW[i * step];
                    InlinerSegment startSegTWZ = kvlTWZ[i * step];
                    
                    // Wenn die Section gewechselt wird => die Hilfsvariablen neu initialisieren
                    if (startSegTWW.section != lastsection)
                    {
                        // On entering a new section, its T is set to the temperature arriving
                        // there. Each splitter then mixes its flow with the rest of the section
                        // flow. Example: 100 l/h at 55 °C into 400 l/h at 60 °C gives (55*100 +
                        // 60*300) / 400 = 58.75 °C. Every splitter computes from the same
                        // lastsection.T, so with several splitters the last one with nonzero flow
                        // decides currentTemp.
                        lastsection = startSegTWW.section;
                        lastsection.T = currentTemp;

                        // Folgende Section-Temperatur und Volumenstrom will ich für 
                        // FlowSplitter die an dieser Section liegen
                        foreach (FlowSplitter fs in lastsection.ForceFlowBranches)
                        {
                            fs.AllocateTemp();

                            // Vol.-Strom im Fließrohr und im Kernrücklauf
                            double vFlowRohr = fs.Vs_lh;
                            double tFlowRohr = fs.TWW;
                            double vKernrueckl = lastsection.Vs_lh - fs.Vs_lh;
                            double tKernrueckl = lastsection.T;

                            if (fs.Vs_lh != 0)
                                currentTemp = (tFlowRohr * vFlowRohr + tKernrueckl * vKernrueckl) / (vFlowRohr + vKernrueckl);
                        }
                    }
                    double diffT = 0;
                    // Berechne die Temperaturabnahme durch die Isolierung über 0,1 m (im Rücklauf)
                    double diffTIsol = CalcDeltaT_Insulation(step, currentTemp, startSegTWW.section);
                    // NaN results, for example from a zero divisor, are dropped so they do not
                    // turn the rest of the curve into NaN.
                    if (!Double.IsNaN(diffTIsol))
                        diffT += diffTIsol;
                    // Berechne die Temp.-Abnahme durch den Inliner (im Rücklauf)
                    double diffTInl = CalcInlinerDT_TWW(lengthTWZ, currentTemp, startSegTWW, startSegTWZ);
                    if (!Double.IsNaN(diffTInl))
                        diffT += diffTInl;
                    // Dazuaddieren: Zuweisung auf currentTemp, bzw. in Liste legen
                    currentTemp = currentTemp - diffT;
                    startSegTWW.t = currentTemp;
                }
                #endregion
                #region am Ende: zurück im Rohr
                // So, die segmente müssen meiner Meinung nach immer noch einmal
                // zurück im TWZ berechnet werden! Erst danach soll die Temperatur im Kernrückl. vorliegen

                // Am Ende Richtungswechsel: Temperatur im Rohr ist nach dem 1. Schritt bekannt.
                // jetzt mit der Temperatur im TWZ weiter durch den Abschnitt
                for (int i = steps - 1; i >= 0; i--)
                {
                    InlinerSegment startSegTWW = kvlTWW[i * step];
                    InlinerSegment startSegTWZ = kvlTWZ[i * step];
                    double diffT = 0;
                    // Temp.-Abnahme durch Inliner (im Rohr)
                    double diffTInl = CalcInlinerDT_TWZ(lengthTWZ, currentTemp, startSegTWW, startSegTWZ);
                    if (!Double.IsNaN(diffTInl))
                        diffT += diffTInl;
                    // Zuweisung auf currentTemp, bzw. in Liste legen
                    currentTemp = currentTemp - diffT;

                    startSegTWZ.t = currentTemp;

                }
                #endregion
            }

            #region Temperaturverläufe für Sections erzeugen
            double lastWertTWZ = 0;
            
            foreach (Section s in Inliner)
            {
                KeyValueList kvl = new KeyValueList();
                // -1 marks that no segment of this section has been found yet; the first match
                // fixes the section's local origin.
                double startindex = -1;
                #region TWW
                if (s.Layer == SectionLayer.TWW)
                {
                    for (int i = 0; i < steps; i++)
                    {
                        var start = kvlTWW[i * step];
                        if (start.section == s)
                        {
                            if (startindex == -1)
                                startindex = start.length;

                            kvl.Add(start.length - startindex, start.t);
                        }
                    }
                }
                #endregion
                #region TWZ
                if (s.Layer == SectionLayer.TWZ)
                {
                    for (int i = steps - 1; i >= 0; i--)
                    {
                        var start = kvlTWZ[i * step];
                        if (start.section == s)
                        {
                            if (startindex == -1)
                                startindex = start.length;

                            // TWZ segments are visited from the highest position down, so negating
                            // the offset from that start turns, for example, positions 3.0 down to
                            // 2.0 into keys 0 to 1.0 in ascending order.
                            kvl.Add(-(start.length - startindex), start.t);
                        }
                    }
                }
                #endregion
                #region final
                // Closes the curve at the section's full length with the last value, and sets the
                // section's T to the curve's first value. A section with no matching segments gets
                // an empty curve and keeps its T.
                if (kvl.Count > 0)
                {
                    lastWertTWZ = kvl[kvl.Count - 1].Value;
                    kvl.Add(s.Length, lastWertTWZ);
                    // Setzen der Temperatur im oberen Abschnitt
                    s.T = kvl[0].Value;
                }
                s.tempLine = kvl;
                #endregion
            }
            #endregion

        }
        #endregion

        #region CalcInlinerDT_TWW
        /// <summary>
        /// Returns the temperature drop of the TWW flow over one step. The per-metre transmission k
        /// sums three resistances in series: the inner film using u at the TWZ inner diameter,
        /// conduction through the wall using Lambda, and the outer film using f at the TWZ outer
        /// diameter, with millimetres converted to metres. The drop is positive when currTemp is
        /// above the TWZ temperature at the same position.
        /// </summary>
        private static double CalcInlinerDT_TWW(double InlinerLength, double currTemp, InlinerSegment TWW, InlinerSegment TWZ)
        {

            // Wärmetransport Inlinerinneres => äußeres
            double f = CalcAlphaTWW(InlinerLength, currTemp, TWW, TWZ);

            // Wärmetransport Inliner => umgebung
            double u = CalcAlphaTWZ(InlinerLength, currTemp, TWW, TWZ);

            // Temp-Gefälle zwischen TWZ und TWW
            // in °C/(m*K)
            double k = Math.PI / ( 1 / (u * TWZ.section.Di / 1000) + 1 / (2 * TWZ.section.Lambda) * Math.Log(TWZ.section.Da / TWZ.section.Di) + 1 / (f * TWZ.section.Da / 1000));

            // Refreshes the section density, which the divisor below reads, so the heat capacity
            // of the flow matches its current state.
            TWZ.section.CalcDensity();

            // TempDiff zwischen TWW und TWZ im Rohr
            double deltaT = k * step  * (currTemp - TWZ.t) / 1000 / (TWZ.section.Vs_ls / 1000 * TWZ.section.density * 4.186);

            // zurückgeben

            return deltaT;
        }
        #endregion

        #region CalcInlinerDT_TWZ
        /// <summary>
        /// Uses the same transmission as CalcInlinerDT_TWW, but the driving difference is currTemp
        /// against the TWW temperature at this position. This is the drop the return flow sees
        /// during the backward pass.
        /// </summary>
        private static double CalcInlinerDT_TWZ(double InlinerLength, double currTemp, InlinerSegment TWW, InlinerSegment TWZ)
        {

            // Wärmetransport Inlinerinneres => äußeres
            double f = CalcAlphaTWW(InlinerLength, currTemp, TWW, TWZ);

            // Wärmetransport Inliner => umgebung
            double u = CalcAlphaTWZ(InlinerLength, currTemp, TWW, TWZ);

            // Temp-Gefälle zwischen TWZ und TWW
            // in °C/(m*K)
            double k = Math.PI / ( 1 / (u * TWZ.section.Di / 1000) + 1 / (2 * TWZ.section.Lambda) * Math.Log(TWZ.section.Da / TWZ.section.Di) + 1 / (f * TWZ.section.Da / 1000));

            TWZ.section.CalcDensity();

            // TempDiff zwischen TWW und TWZ im Rohr
            double deltaT = k * step * (currTemp - TWW.t) / 1000 / (TWZ.section.Vs_ls / 1000 * TWZ.section.density * 4.186);

            // zurückgeben

            return deltaT;
        }       
        #endregion

        #region CalcAlphaTWW
        /// <summary>
        /// Berechnung wie CalcWueber
        /// </summary>
        /// <param name="InlinerLength"></param>
        /// <param name="currTemp"></param>
        /// <param name="TWW"></param>
        /// <param name="TWZ"></param>
        /// <returns></returns>
        private static double CalcAlphaTWW(double InlinerLength, double currTemp, InlinerSegment TWW, InlinerSegment TWZ)
        {
            double di = TWW.di;
            double da = TWZ.da;
            double dh = TWW.dh;
            double v = TWW.v;

            double lambda = 0.165 * Math.Pow(di / da, 0.32);
            double nub = 5.385 * Math.Pow(di / da, lambda);
            double Pr = 13.47 * Math.Exp(-1 / (26 / currTemp + 0.23));
            double a = 1.1 - 1 / (3.4 + 0.0667 * Pr);
            double b = 0.35 + 1 / (7.825 + 2.6 * Math.Pow(Pr, 0.5));
            // kin Viskosität
            double viscous = (0.0730 + Math.Pow(0.7625 + currTemp / 73.3, -2)) / 1000000;
            double re = v * dh / 1000 / viscous;
            double Gr = re * Pr * (dh / 1000 / InlinerLength);
            double nualpha = Math.Pow(Math.Pow(nub, 3) + Math.Pow((a / (1 - b)) * Math.Pow(Gr, b), 3), 1d / 3);
            double c1 = 0.684 - Math.Pow(Math.Abs((currTemp - 132) / 327.6), 2.3);
            double alpha = nualpha * (c1 / (dh / 1000));

            double g = Math.Pow(2300 / re, 1.6);
            double lambdak = 0.125 * Math.Pow(1.8 * Math.Log10(re / 7), -2);
            double Nut = (lambdak * re * Pr) / (1 + 12.7 * Math.Pow(lambdak, 0.5) * (Math.Pow(Pr, 2d / 3) - 1));
            double c2 = 0.86 * Math.Pow(di / da, 0.16);
            double Nuw = Nut * c2;

            double Nu = g * nualpha + (1 - g) * Nuw;
            double alphaw = Nu * (c1 / (dh / 1000));


            if (re > 2320)
            {
                return alphaw;
            }

            else
            {
                return alpha;
            }
        }
        #endregion

        #region CalcAlphaTWZ
        /// <summary>
        /// Repeats the CalcAlphaTWW calculation using only the TWZ segment's geometry and speed.
        /// The turbulent correction c2 depends on the hydraulic diameter over the length rather
        /// than on the diameter ratio.
        /// </summary>
        private static double CalcAlphaTWZ(double InlinerLength, double currTemp, InlinerSegment TWW, InlinerSegment TWZ)
        {
            double di = TWZ.di;
            double da = TWZ.da;
            double dh = TWZ.dh;
            double v = TWZ.v;

            double lambda = 0.165 * Math.Pow(di / da, 0.32);
            double nub = 5.385 * Math.Pow(di / da, lambda);
            double Pr = 13.47 * Math.Exp(-1 / (26 / currTemp + 0.23));
            double a = 1.1 - 1 / (3.4 + 0.0667 * Pr);
            double b = 0.35 + 1 / (7.825 + 2.6 * Math.Pow(Pr, 0.5));
            // kin Viskosität
            double viscous = (0.0730 + Math.Pow(0.7625 + currTemp / 73.3, -2)) / 1000000;
            double re = v * dh / 1000 / viscous;
            double Gr = re * Pr * (dh / 1000 / InlinerLength);
            double nualpha = Math.Pow(Math.Pow(nub, 3) + Math.Pow((a / (1 - b)) * Math.Pow(Gr, b), 3), 1d / 3);
            double c1 = 0.684 - Math.Pow(Math.Abs((currTemp - 132) / 327.6), 2.3);
            double alpha = nualpha * (c1 / (dh / 1000));

            double g = Math.Pow(2300 / re, 1.6);
            double lambdak = 0.125 * Math.Pow(1.8 * Math.Log10(re / 7), -2);
            double Nut = (lambdak * re * Pr) / (1 + 12.7 * Math.Pow(lambdak, 0.5) * (Math.Pow(Pr, 2d / 3) - 1));
            double c2 = 1 + Math.Pow(dh / 1000 / InlinerLength, 2d / 3);
            double Nuw = Nut * c2;

            double Nu = g * nualpha + (1 - g) * Nuw;
            double alphaw = Nu * (c1 / (dh / 1000));


            if (re > 2320)
            {
                return alphaw;
            }
            else
            {
                return alpha;
            }
        }
        #endregion

        #region CalcDeltaT_Insulation
        /// <summary>
        /// Berechnet Temp-Diff pro 1000 m sekündlicher Durchfluss durch Isolierte Schicht
        /// </summary>
        /// <param name="length"></param>
        /// <param name="currentTemp"></param>
        /// <param name="section"></param>
        /// <returns>delta_TIns</returns>
        private static double CalcDeltaT_Insulation(double length, double currentTemp, Section section)
        {
            double alphaa = 4700;	// Wärmeübergangszahl innen => außen
            double alphau = 10;		// Wärmeübergangszahl außen => Luft

            double mx = 1 / (alphaa * section.Da / 1000);

            double mr = 0;
            if (section.Lambda != 0)
                mr = 1 / (2 * section.Lambda) * Math.Log(section.Da / section.Di);

            double mi = 0;
            if (section.LambdaInsulation != 0)
                mi = 1 / (2 * section.LambdaInsulation) * Math.Log(section.D / section.Da);

            double mu = 1 / (alphau * section.D / 1000);

            double kl = Math.PI / (mx + mr + mi + mu);
            
            double tdiff = kl * (currentTemp - section.Tu); // K/(m)

            return tdiff * length / 1.2 / section.Vs_lh;
        }
        #endregion
		#endregion
	}

	#endregion
}
