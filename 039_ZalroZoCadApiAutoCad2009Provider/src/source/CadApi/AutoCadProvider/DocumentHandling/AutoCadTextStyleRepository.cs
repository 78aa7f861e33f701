using ZalroZo.CadApi.Repositories;
using ZalroZo.CadApi.GraphicPrimitives;
using Autodesk.AutoCAD.ApplicationServices;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace ZalroZo.CadApi.AutoCadProvider.DocumentHandling
{
    public class AutoCadTextStyleRepository : TextStyleRepository
    {
        #region Properties

        internal AutoCadCompatibleApplication Application
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.BaseApplication as AutoCadCompatibleApplication;
            }
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AddOrUpdate(CadTextStyle newTextStyle)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadTextStyle TryGetTextStyle(string styleID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ActivateTextStyle(string styleID)
        {
        }

        #endregion
    }
}
