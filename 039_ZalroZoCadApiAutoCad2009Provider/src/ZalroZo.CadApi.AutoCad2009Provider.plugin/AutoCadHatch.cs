/*
 * Extends the polyline adapter for hatches; Hatch returns null, and GetCadObjectType returns the
 * enum's default value.
 */
using AutoCAD;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadHatch : AutoCadPolyLine
    {
        public CadHatch Hatch => null;

        public override CadObjectType GetCadObjectType()
        {
            return default(CadObjectType);
        }

    }
}
