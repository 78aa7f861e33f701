using System;
using Talrovel.DomainTypes;

namespace Talrovel.Physics.WärmetauscherBerechnung
{
    /// <summary>
    /// Holds one side's state. BerechneWärmetauscherLeistung overwrites the Austrittstemperatur of
    /// the instances passed to it.
    /// </summary>
    public class StatusWärmetauscherSeite
    {
        /// <summary>
        /// Eintrittstemperatur des Fluids auf der betrachteten Seite des Wärmetauschers.
        /// </summary>
        public Temperatur Eintrittstemperatur { get; set; }

        /// <summary>
        /// Austrittstemperatur des Fluids auf der betrachteten Seite des Wärmetauschers.
        /// </summary>
        public Temperatur Austrittstemperatur { get; set; }

        /// <summary>
        /// Der Massenstrom des Fluids auf der betrachteten Seite des Wärmetauschers.
        /// </summary>
        public Massenstrom Massenstrom { get; set; }

        /// <summary>
        /// Die Temperaturdifferenz auf der betrachteten Seite des Wärmetauschers.
        /// </summary>
        public TemperaturDifferenz GetTemperaturDifferenz()
        {
            // Absolute value, so the result is positive both for the cooling primary side and for
            // the heating secondary side.
            return new TemperaturDifferenz(Math.Abs(Austrittstemperatur.Value - Eintrittstemperatur.Value));
        }

        internal Temperatur MittlereTemperatur
        {
            // Arithmetic mean of inlet and outlet. For example, 70 and 50 give 60.
            get { return new Temperatur(Eintrittstemperatur.Value + Austrittstemperatur.Value) / 2; }
        }
    }
}
