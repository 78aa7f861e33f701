using VectorDraw.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Commands.Hidden
{
    /// <summary>
    /// Hidden command that creates the CAD layers of all logical layers in one step.
    /// </summary>
    [CommandRegistration("CreateAllStudioLayer", Hidden = true)]
    public class CreateAllStudioLayerCommand : CadApiCommand
    {

        /// <summary>
        /// Legt die Layer aller angemeldeten logischen Layer in der aktiven Zeichnung an.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            LogicalLayers.Instance.CreatAllStudioLayerForCadDocument(Context.CurrentDocument);
        }

        /// <summary>
        /// No input is needed; the command works on the active document.
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
        }
    }
}
