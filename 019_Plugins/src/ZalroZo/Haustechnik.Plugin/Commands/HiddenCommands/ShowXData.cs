using System.Collections.Generic;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    [CommandRegistration("ShowXData", Hidden=true)]
    public class ShowXDataCommand : HaustechnikCommand
    {
        private string _Handle;

        public ShowXDataCommand()
        {
        }

        /// <summary>
        /// Schreibt die erweiterten Daten des Grafikobjekts mit dem Handle in die Meldungen des Befehls.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // Each key/value pair of XData becomes one message line, and an object without entries
            // writes nothing.
            foreach (KeyValuePair<string, string> xData in CadDocument.ModelSpace.GetEntity<CadGraphicObject>(_Handle).XData)
            {
                Context.WriteMessage("{0}: {1}", xData.Key, xData.Value);
            }
        }

        /// <summary>
        /// Fragt den Handle des Grafikobjekts in der Befehlszeile ab.
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            // The handle stays a string and is passed to GetEntity exactly as entered.
            _Handle = CadDocument.Editor.GetTextString("Handle");
            Cancel = string.IsNullOrEmpty(_Handle);
        }
    }
}
