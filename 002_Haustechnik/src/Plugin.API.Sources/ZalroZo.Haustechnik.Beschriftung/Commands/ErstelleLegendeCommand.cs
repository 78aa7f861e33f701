namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.CadApi.Offset;
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.Engine.CommandModel.ValueRequests;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
    using ZalroZo.EntityModel.Beschriftung.Styles;
    using ZalroZo.EntityModel.Commands;
    using ZalroZo.EntityModel.Markierung;
    
    [CommandRegistration("CreateLegend")]
    class ErstelleLegendeCommand : CadEntityCommand
    {
        ZalroZo.CadApi.GraphicPrimitives.BoundingBox _Frame;
        
        public override void ExecuteNonInteractive()
        {
        }

        public override void GetUserInput(ref bool Cancel)
        {
        }

        void DeleteLegendIfExists()
        {
            var legende = Studio.Application.Commands.GetEntities(typeof(ZalroZo.Haustechnik.Beschriftung.Entities.LegendeEntity));
         }
    }
}
