using System.Collections.Generic;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Klammert die Änderungen eines Befehls an einer Zeichnung, damit sie einen Rückgängig-Schritt bilden.
    /// </summary>
    public class CadCommandManager
    {
        private int _openCommands;
        private int _undoSteps;

        public CadCommandManager(object drawingContext)
        {
            DrawingContext = drawingContext;
        }

        public object DrawingContext { get; private set; }

        /// <summary>
        /// Gibt an, ob gerade ein Befehl läuft.
        /// </summary>
        public bool IsCommandActive
        {
            get { return _openCommands > 0; }
        }

        /// <summary>
        /// Die Zahl der abgeschlossenen Rückgängig-Schritte.
        /// </summary>
        public int UndoSteps
        {
            get { return _undoSteps; }
        }

        public void StartCommand(CadCommand command)
        {
            _openCommands++;
        }

        /// <summary>
        /// Beendet den Befehl; mit <see cref="CadCommand.Undo"/> werden seine Änderungen ein Rückgängig-Schritt.
        /// </summary>
        public void EndCommand(CadCommand command, CadCommand undo)
        {
            if (_openCommands > 0)
            {
                _openCommands--;
            }
            if (undo == CadCommand.Undo && _openCommands == 0)
            {
                _undoSteps++;
            }
        }
    }
}
