using System;

namespace Talrovel.FortranInterpreter
    {
    /// <summary>
    /// Ein Lauf eines ETU-Programms, den der Interpreter mit fnETUInterpreter ausführt.
    /// Der Interpreter übersetzt das Programm beim ersten Lauf und legt das Übersetzte in
    /// <see cref="ProgCodeRec"/> ab; freigegeben wird es mit fnETUxFreeParams.
    /// </summary>
    public class InterpreterRun
        {
        private int programID;
        private string programm;
        private int erNr;
        private IntPtr progCodeRec = IntPtr.Zero;

        /// <summary>
        /// Die Nummer des Programms, unter der Haltepunkte (fnETUBreakpoint) und Beobachtungen (fnETUWatch) gesetzt werden.
        /// </summary>
        public int ProgramID
            {
            get { return this.programID; }
            set { this.programID = value; }
            }

        /// <summary>
        /// Der Text des ETU-Programms.
        /// </summary>
        public string Programm
            {
            get { return this.programm; }
            set { this.programm = value; }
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
        /// Das vom Interpreter übersetzte Programm.
        /// </summary>
        public IntPtr ProgCodeRec
            {
            get { return this.progCodeRec; }
            set { this.progCodeRec = value; }
            }
        }
    }
