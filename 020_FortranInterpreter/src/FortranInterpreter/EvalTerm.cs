using System;

namespace Talrovel.FortranInterpreter
    {
    /// <summary>
    /// Ein Ausdruck, den der Interpreter mit fnETUEvaluator auswertet.
    /// Der Interpreter übersetzt den Ausdruck beim ersten Auswerten und legt das Übersetzte in
    /// <see cref="TermCodeRec"/> ab; freigegeben wird es mit fnETUXFreeTermParams.
    /// </summary>
    public class EvalTerm
        {
        private string term;
        private double result;
        private int erNr;
        private IntPtr termCodeRec = IntPtr.Zero;

        /// <summary>
        /// Der auszuwertende Ausdruck.
        /// </summary>
        public string Term
            {
            get { return this.term; }
            set { this.term = value; }
            }

        /// <summary>
        /// Das Ergebnis der Auswertung.
        /// </summary>
        public double Result
            {
            get { return this.result; }
            set { this.result = value; }
            }

        /// <summary>
        /// Die Fehlernummer des Interpreters (0: kein Fehler).
        /// </summary>
        public int ErNr
            {
            get { return this.erNr; }
            set { this.erNr = value; }
            }

        /// <summary>
        /// Der vom Interpreter übersetzte Ausdruck.
        /// </summary>
        public IntPtr TermCodeRec
            {
            get { return this.termCodeRec; }
            set { this.termCodeRec = value; }
            }
        }
    }
