using Teigha.Geometry;
using ZalroZo.Engine.Interfaces;

namespace ZalroZo.Engine.Services
{
    /// <summary>
    /// Was eine Aktion von <see cref="Dialog.ExecuteModalNonCancelableCommand"/> bekommt: die Stelle der Maus in
    /// der offenen Zeichnung und den Besitzer der vorläufigen Grafik, die sie zeigt.
    /// </summary>
    public class ModalCommandDialog
    {
        /// <summary>
        /// Der Besitzer der vorläufigen Grafik der Aktion (<see cref="CadServiceAdapter.SetTemporaryGraphicsOnView"/>).
        /// </summary>
        public object TemporaryGraphicsHandler
        {
            get { return this; }
        }

        /// <summary>
        /// Der Punkt der offenen Zeichnung unter der Maus.
        /// </summary>
        public Point3d GetMousePoint3D()
        {
            IDocumentWorkspace workspace = ApplicationCore.Current.DocumentWorkspace;
            return workspace != null ? workspace.MousePoint : Point3d.Origin;
        }
    }
}
