using ZalroZo.Haustechnik.Configuration;
using ZalroZo.Haustechnik.Entities.Building;
using ZalroZo.EntityModel;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Entities.Building
{

    public class ReferencePointSymbol : CadSymbol<ReferencePointEntity>
    {



        #region Overrides

        protected override CadGraphicObject CreateCadObject() {
            return null;
        }

        #endregion

    }
}
