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

        public override void GetUserInput(ref bool Cancel)
        {
        }


        [PublicAPI]
        public override void ExecuteNonInteractive()
        {
        }

        #endregion
    }
}
