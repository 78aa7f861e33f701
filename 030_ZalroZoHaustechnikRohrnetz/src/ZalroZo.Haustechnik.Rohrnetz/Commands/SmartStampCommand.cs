using ZalroZo.Engine.CommandModel;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands.Adapter;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using ZalroZo.Haustechnik.Rohrnetz.Services;
using ZalroZo.Haustechnik.Rohrnetz.Services.SmartCopyServices;
using JetBrains.Annotations;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Talrovel.Symbols;
using XmlDocument = System.Xml.XmlDocument;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("SmartStamp", CommandAdapterType = typeof(IsInternalCadActive))]
    public class SmartStampCommand : CadEntityCommand
    {
        private CadWipeOutKopierService _cadWipeOutKopierService;

        public SmartStampCommand()
        {
        }


        #region Overrides of CommandBase

        /// <summary>
        /// Der Benutzer wählt die Box, die kopiert wird, und die Punkte, an denen die Kopien eingefügt werden: jede Kopie
        /// wird beim Klicken eingefügt (die Leitungen unter ihrer Box werden abgeschnitten).
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            // A new service is built for every input pass, bound to the current document and its
            // entity repository.
            _cadWipeOutKopierService = new CadWipeOutKopierService(CadDocument, TalrovelCadProvider.GetCadEntityRepository(CadDocument));
            // The copies are already placed during this input step, so a false result only ends
            // the command.
            Cancel = !_cadWipeOutKopierService.TryGetUserInput();
        }


        /// <summary>
        /// The work is done in GetUserInput, so nothing is left to do here.
        /// </summary>
        [PublicAPI]
        public override void ExecuteNonInteractive()
        {
        }

        #endregion
    }
}
