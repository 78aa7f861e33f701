/*
 * Hidden command that runs the drawing conversion in two stages through the injected converter:
 * pipes are generated first, and only the second stage, generating pipe model entities, sits
 * between UndoBufferStart and UndoBufferEnd.
 */
using System;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;

namespace ZalroZo.Haustechnik.DrawingConverter.Commands.Hidden
{
    [CommandRegistration("ConvertCommand", new Type[] { }, Hidden = true)]
    class ConvertCommand : CadEntityCommand
    {
        readonly Converter _DrawingConverter;

        public ConvertCommand(Converter drawingConverter) : base("Zeichnungsdaten konvertieren")
        {
            _DrawingConverter = drawingConverter;
        }

        public override void ExecuteNonInteractive()
        {
            _DrawingConverter.ConvertGeneratePipes();
            UndoBufferStart();

            _DrawingConverter.ConvertGeneratePipeModelEntities();


            UndoBufferEnd();
        }
    }
}
