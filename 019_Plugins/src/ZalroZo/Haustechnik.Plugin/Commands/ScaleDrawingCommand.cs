using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.Vector;
using Talrovel.Services.UserInterface.StandardDialogs;
using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Commands
{
    [CommandRegistration("ScaleDrawing")]
    public class SkaliereZeichnungCommand : HaustechnikCommand
    {
        private ScaleSelectionViewModel _ScaleSelection;

        /// <summary>
        /// Lässt den Benutzer im Eigenschaftsdialog des Studios den Faktor wählen: einen der Maßstäbe oder einen freien
        /// (aus der Länge einer Strecke und ihrem Abstand in der Zeichnung).
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            _ScaleSelection = new ScaleSelectionViewModel();
            // Factors multiply coordinates: 0.001 turns 2500 (mm) into 2.5 (m), and 1000 turns 2.5
            // back into 2500.
            _ScaleSelection.AvailableItems = new ObservableCollection<ScaleItem>
            {
                new ScaleItem(_ScaleSelection, 0.001, "Millimeter in Meter"),
                new ScaleItem(_ScaleSelection, 0.01, "Zentimeter in Meter"),
                new ScaleItem(_ScaleSelection, 1000, "Meter in Millimeter"),
            };
            // The free factor starts at 1, which leaves the drawing unchanged until another value
            // is entered.
            _ScaleSelection.ManualScaleItem = new ScaleItem(_ScaleSelection, 1, "Freier Faktor");
            ComponentInterface.Instance.Resolve<IPropertyDialog>().EditObject(_ScaleSelection, "Zeichnung skalieren");
            // The command also cancels when the dialog is confirmed with no factor selected.
            Cancel = _ScaleSelection.DialogResult != true || _ScaleSelection.SelectedItem == null;
        }

        /// <summary>
        /// Skaliert alle Objekte der Zeichnung um den Ursprung mit dem gewählten Faktor, in einem Rückgängig-Schritt.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // Scaling about the origin also moves objects: with 0.001 a point at (10, 0) ends at
            // (0.01, 0).
            Teigha.Geometry.Matrix3d skalierung = Teigha.Geometry.Matrix3d.Scaling(_ScaleSelection.SelectedItem.Scale, Teigha.Geometry.Point3d.Origin);
            UndoBufferStart();
            // ToList takes a snapshot, so transforming objects does not change the collection
            // being enumerated.
            foreach (CadGraphicObject graphicObject in CadDocument.ModelSpace.GetGraphicObjects().ToList())
            {
                graphicObject.TransformBy(skalierung);
            }
            UndoBufferEnd();
        }
    }
}
