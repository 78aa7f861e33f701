using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.EntityModel.Commands;
using ZalroZo.CadEditor.XRefWizard.Calculator;
using Teigha.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using Talrovel.Util.WPF.Wizards;
using VectorDraw.Render;

namespace ZalroZo.CadEditor.XRefWizard.Commands
{
    #region Using Directives

    #endregion

    [CommandRegistration("SetXRef")]
    internal class SetXRefCommand : CadEntityCommand
    {
        #region Methods

        public override void ExecuteNonInteractive()
        {
           
        }
       
        public override void GetUserInput(ref bool Cancel)
        {
        }

        #endregion

        #region Properties

        private XRefViewModel XRefViewModel { get; set; }

        #endregion

        private readonly Wizard _wizard;

        #region Constructors

        public SetXRefCommand(Wizard wizard, XRefViewModel xRefViewModel)
        {
        }

        #endregion
    }
}
