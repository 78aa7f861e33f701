using System;
using System.Collections.Generic;
using ZalroZo.Engine.CommandModel.Args;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Führt Zeichnungsbefehle (z.B. "neues Objekt") für eine Zeichnung aus: wer einen Befehl behandelt, meldet
    /// sich mit <see cref="RegisterHandler"/> an.
    /// </summary>
    public class CadCommandMgrService
    {
        private readonly Dictionary<CadCommand, Action<object, CadCommandArgs>> _handlers = new Dictionary<CadCommand, Action<object, CadCommandArgs>>();

        public void RegisterHandler(CadCommand command, Action<object, CadCommandArgs> handler)
        {
            _handlers[command] = handler;
        }

        /// <summary>
        /// Führt den Befehl aus; <c>false</c>, wenn ihn niemand behandelt.
        /// </summary>
        public bool ExecuteCommand(object drawingContext, CadCommand command, CadCommandArgs args)
        {
            Action<object, CadCommandArgs> handler;
            if (!_handlers.TryGetValue(command, out handler))
            {
                return false;
            }
            handler(drawingContext, args);
            return true;
        }
    }
}
