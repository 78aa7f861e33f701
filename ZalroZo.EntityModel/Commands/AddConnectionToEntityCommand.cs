using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Schließt ein Grafikobjekt (eine Leitung) auf einem Layer an ein Objekt an: die Leitung kommt auf den Layer und
    /// wird, wenn sie noch keiner Objektklasse angehört, unter der Klasse des Objekts geführt.
    /// </summary>
    public class AddConnectionToEntityCommand : IEntityCommand
    {
        public AddConnectionToEntityCommand(CadEntity entity, CadGraphicObject connectedObject, string layerId)
        {
            Entity = entity;
            ConnectedObject = connectedObject;
            LayerId = layerId;
        }

        public CadEntity Entity { get; private set; }

        public CadGraphicObject ConnectedObject { get; private set; }

        public string LayerId { get; private set; }

        public void Execute()
        {
            ConnectedObject.LayerID = LayerId;
            ConnectedObject.EntityClassId = ConnectedObject.EntityClassId ?? Entity.EntityClassId;
        }
    }
}
