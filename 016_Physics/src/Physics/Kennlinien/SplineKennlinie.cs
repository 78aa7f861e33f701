using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Physics.Kennlinien
{
    /// <summary>
    /// Kennlinie als natürlicher kubischer Spline durch die gegebenen Stützpunkte.
    /// </summary>
    public class SplineKennlinie : Kennlinie
    {
        #region Variablen
        private readonly double[] _x;

        private readonly double[] _y;

        /// <summary>
        /// Zweite Ableitungen des Splines an den Stützpunkten (an den Enden 0).
        /// </summary>
        private readonly double[] _krümmung;
        #endregion

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="SplineKennlinie"/>-Klasse.
        /// </summary>
        /// <param name="stützPunkte">Stützpunkte der Kennlinie (mindestens zwei).</param>
        public SplineKennlinie(List<SplineStützPunkt> stützPunkte)
        {
            List<SplineStützPunkt> punkte = stützPunkte.OrderBy(p => p.X).ToList();
            _x = punkte.Select(p => p.X).ToArray();
            _y = punkte.Select(p => p.Y).ToArray();
            _krümmung = BerechneKrümmungen(_x, _y);

            XMin = _x[0];
            XMax = _x[_x.Length - 1];
            ErzeugendeFunktion = GetWert;
        }

        /// <summary>
        /// Löst das tridiagonale Gleichungssystem des natürlichen Splines (Thomas-Algorithmus).
        /// </summary>
        private static double[] BerechneKrümmungen(double[] x, double[] y)
        {
            int n = x.Length;
            double[] m = new double[n];
            double[] diagonale = new double[n];
            double[] rechteSeite = new double[n];

            for (int i = 1; i < n - 1; i++)
            {
                double hLinks = x[i] - x[i - 1];
                double hRechts = x[i + 1] - x[i];
                diagonale[i] = 2 * (hLinks + hRechts);
                rechteSeite[i] = 6 * ((y[i + 1] - y[i]) / hRechts - (y[i] - y[i - 1]) / hLinks);

                if (i > 1)
                {
                    double faktor = hLinks / diagonale[i - 1];
                    diagonale[i] -= faktor * hLinks;
                    rechteSeite[i] -= faktor * rechteSeite[i - 1];
                }
            }

            for (int i = n - 2; i >= 1; i--)
            {
                m[i] = (rechteSeite[i] - (x[i + 1] - x[i]) * m[i + 1]) / diagonale[i];
            }

            return m;
        }

        /// <summary>
        /// Wert der Kennlinie an der Stelle <paramref name="x"/>; außerhalb der Stützpunkte wird das Randstück fortgesetzt.
        /// </summary>
        private double GetWert(double x)
        {
            int i = 0;
            while (i < _x.Length - 2 && x > _x[i + 1])
            {
                i++;
            }

            double h = _x[i + 1] - _x[i];
            double a = _x[i + 1] - x;
            double b = x - _x[i];

            return _krümmung[i] * a * a * a / (6 * h) + _krümmung[i + 1] * b * b * b / (6 * h)
                   + (_y[i] / h - _krümmung[i] * h / 6) * a
                   + (_y[i + 1] / h - _krümmung[i + 1] * h / 6) * b;
        }
    }
}
