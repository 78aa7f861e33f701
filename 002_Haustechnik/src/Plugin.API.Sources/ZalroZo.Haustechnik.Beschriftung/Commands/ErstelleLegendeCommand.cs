namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.Engine;
    using ZalroZo.Engine.CommandModel;
    using ZalroZo.EntityModel;
    using ZalroZo.EntityModel.Beschriftung;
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
            var legende = Context.CurrentDocument.Entities.Find<ZalroZo.Haustechnik.Beschriftung.Entities.LegendeEntity>();
         }
    }
}
