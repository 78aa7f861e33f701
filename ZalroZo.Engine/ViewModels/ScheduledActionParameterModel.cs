using System;

namespace ZalroZo.Engine.ViewModels
{
    /// <summary>
    /// Eine Änderung, die ein Befehl an der Zeichnung vorgenommen hat: wie sie zurückgenommen wird und der
    /// Fehler, mit dem sie gescheitert ist (leer, wenn sie gelang).
    /// </summary>
    public class ScheduledActionParameterModel
    {
        public Action CancelAction { get; set; }

        public string Error { get; set; }
    }
}
