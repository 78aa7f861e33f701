using System;
using System.ComponentModel;

namespace Talrovel.Physics.Kennlinien
{
    /// <summary>
    /// Basisklasse für eine Kennlinie
    /// </summary>
    public abstract class Kennlinie
    {

        /// <summary>
        /// Die untere Erstreckung auf der X-Achse der Kennlinie (bspw. Temperatur)
        /// </summary>
        public virtual double XMin { get; set; }

        /// <summary>
        /// Die obere Erstreckung auf der X-Achse der Kennlinie (bspw. Temperatur)
        /// </summary>
        public virtual double XMax { get; set; }
        
        /// <summary>
        /// Erzeugende Funktion
        /// </summary>
        /// <remarks> Wird in der UI nicht angezeigt .Muss innerhalb der Kennlinie instanziiiert werden.</remarks>
        [Browsable(false)]
        public Func<double, double> ErzeugendeFunktion { get; set; }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Kennlinie"/>-Klasse.
        /// </summary>
        public Kennlinie()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="Kennlinie"/>-Klasse. 
        /// </summary>
        /// <param name="xMinValue">Kleinster X-Wert der Kennlinie.</param>
        /// <param name="xMaxValue">Oberer X-Wert der Kennlinie.</param>
        public Kennlinie(double xMinValue, double xMaxValue)
        {
            // XMax is assigned before XMin. Both are virtual, so overrides in derived classes run
            // here before the derived constructor body. ErzeugendeFunktion stays null until the
            // subclass sets it.
            XMax = xMaxValue;
            XMin = xMinValue;
        }
    }
}
