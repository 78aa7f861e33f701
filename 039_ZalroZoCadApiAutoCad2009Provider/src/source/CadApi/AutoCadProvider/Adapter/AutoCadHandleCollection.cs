/*
 * Zooms AutoCAD's view to the objects in this handle collection. It hands the collection, the zoom
 * factor and the minimum factor to the active document of the vault's CAD application.
 */
using Autodesk.AutoCAD.Interop;
using ZalroZo.CadApi.Repositories;
using System.Runtime.CompilerServices;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace ZalroZo.CadApi.AutoCadProvider.Adapter
{
    public class AutoCadHandleCollection : CadHandleCollection
    {
        #region Properties

        internal AutoCadCompatibleApplication Application
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null when the vault's application is not the AutoCAD provider, and Zoom then
                // throws on the null.
                return Vault.CadApplication as AutoCadCompatibleApplication;
            }
        }

        #endregion // Properties

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Zoom(double zoomFactor = 1.0, double minFactor = 1.0)
        {
            Application.ActiveDocument.Zoom(this, zoomFactor, minFactor);
        }

        #endregion // Methods
    }
}
