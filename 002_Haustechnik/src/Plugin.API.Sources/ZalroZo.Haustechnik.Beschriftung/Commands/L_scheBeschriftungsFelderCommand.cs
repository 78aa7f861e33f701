/*
 * Removes label fields from objects. Before running it shows the smart erase option window. Then,
 * for each shown entity, it deletes the child text entities that implement IBeschriftungsEntity,
 * leaving all other children in place.
 */
namespace ZalroZo.Haustechnik.Beschriftung.Commands
{
    using ZalroZo.EntityModel;
    using System.Linq;
    using ZalroZo.EntityModel.Commands;
    using ZalroZo.Engine.CommandModel;

    [CommandRegistration("DeleteLabel")]
    public class LöscheBeschriftungsFelderCommand : CadEntityCommand
    {
        public override void GetUserInput(ref bool Cancel)
        {
            SmartEraseOptions CommandOptions = new SmartEraseOptions();
            // Whether to cancel is decided by this call through the Cancel reference.
            if (!this.ShowCommandParameterWindow<SmartEraseOptionsVisualizer>(ref CommandOptions, ref Cancel))
            {
                return;
            }
        }

        public override void ExecuteNonInteractive()
        {
            this.ShownEntities.ForEach(entity =>
            {
                // ToList takes a snapshot of the matching children, so deleting them does not
                // change the sequence being iterated.
                var beschriftungsFelder = entity.GetChildren<TextEntity>().Where(t => t is IBeschriftungsEntity).ToList();
                beschriftungsFelder.ForEach(t => this.DeleteEntity(t));
            }); 
        } 
    }
}
