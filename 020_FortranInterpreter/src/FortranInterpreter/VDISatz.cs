namespace Talrovel.FortranInterpreter
    {
    /// <summary>
    /// Ein Satz einer VDI 3805 Datei, wie ihn der Interpreter anfragt: die Satznummer und der Index
    /// des Satzes unter den Sätzen gleicher Nummer.
    /// </summary>
    public class VDISatz
        {
        private string sNr;
        private int index;

        public VDISatz(string sNr, int index)
            {
            this.sNr = sNr;
            this.index = index;
            }

        /// <summary>
        /// Die Satznummer (z.B. "100").
        /// </summary>
        public string SNr
            {
            get { return this.sNr; }
            }

        /// <summary>
        /// Der Index des Satzes unter den Sätzen mit dieser Satznummer.
        /// </summary>
        public int Index
            {
            get { return this.index; }
            }
        }
    }
