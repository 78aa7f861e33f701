/*
 * Draws a pipe route as parallel lines, one run per layer of the layout open in the route editor.
 * GetUserInput must run first, because it sets the editor's view model and the clicked points that
 * ExecuteNonInteractive and GetVersetztePunkte read. For each layer, the points are shifted left
 * by the layer's index times Leitungsabstand and then joined by lines. Layers that were frozen
 * beforehand are thawed for the drawing and frozen again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.Engine.CommandModel;
using System.Windows;
using ZalroZo.CadApi.TalrovelCad.Commands;
using ZalroZo.Haustechnik.Rohrnetz.GewerkModel;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using Teigha.DatabaseServices;
using Talrovel.Services.Persistence;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.Haustechnik.Rohrnetz.Commands
{
    [CommandRegistration("CreateTrace", CommandAdapterType = typeof(IsTalrovelCadActive))]
    public class AddTrasseCommand : HaustechnikCommand
    {
        private readonly IUserRepository _userRepository;
        private CadLayer _activeLayer;
        private readonly IHaustechnikContext _haustechnikContext;
        private TrassenLayoutEditorViewModel _viewModel;
        /// <summary>
        /// Holds the layout layers that were frozen before drawing, so that only these are frozen
        /// again at the end.
        /// </summary>
        private List<CadLayer> _frozenCadLayersList;
        /// <summary>
        /// Holds the route points in click order; with fewer than two, GetUserInput cancels.
        /// </summary>
        private List<Point3d> _trassenPunkte;

        /// <summary>
        /// Der Abstand zwischen den Leitungen einer Trasse (in m).
        /// </summary>
        private const double Leitungsabstand = 0.1;

        #region Props

        public RohrnetzGewerkViewModel RohrnetzGewerkViewModel { get; }

        #endregion

        public AddTrasseCommand(IUserRepository userRepository, IHaustechnikContext haustechnikContext)
        {
            _userRepository = userRepository;
            _haustechnikContext = haustechnikContext;
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Zeichnet je Layer des Trassenlayouts eine Leitung entlang der Trasse, jede um den Leitungsabstand weiter links.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // The frozen layers are captured before thawing, otherwise the list would be empty and
            // nothing would be refrozen.
            _frozenCadLayersList = GetFrozenTrassenLayers();
            SwitchFrozenTrassenLayers(false);
            // The offset grows with the layer's position in the layout: layer 0 lies on the route,
            // layer 1 lies 0.1 to the left, and layer 2 lies 0.2 to the left.
            foreach (TrassenItem item in _viewModel.TrassenLayout.Layers.Select((layer, index) => new TrassenItem { LayerName = layer.CadLayerID, Offset = index * Leitungsabstand }))
            {
                Point3d[] punkte = GetVersetztePunkte(item.Offset);
                // n points give n-1 lines, each running from the previous point to the current
                // one.
                for (int i = 1; i < punkte.Length; i++)
                {
                    var leitung = new CadLine(ConvertItemToCadLayer(item).Id, punkte[i - 1], punkte[i]);
                    CadDocument.ModelSpace.AddGraphicObject(leitung);
                    StudioCadUtilities.CreateEntityFromCad(leitung);
                }
            }
            SwitchFrozenTrassenLayers(true);
        }

        /// <summary>
        /// Nimmt das Layout des offenen Trasseneditors und lässt die Punkte der Trasse wählen (bis keiner mehr gewählt wird).
        /// </summary>
        public override void GetUserInput(ref bool Cancel)
        {
            _viewModel = _haustechnikContext.TrassenLayoutEditorViewModel;
            _trassenPunkte = new List<Point3d>();
            // Picking continues from the last point until GetNextPoint returns null.
            for (var cursor = GetPoint("Startpunkt der Trasse wählen:"); cursor != null; cursor = GetNextPoint(cursor.CachedPoint, "Nächsten Punkt der Trasse wählen:"))
            {
                _trassenPunkte.Add(cursor.CachedPoint);
            }
            Cancel = _viewModel == null || _trassenPunkte.Count < 2;
        }

        /// <summary>
        /// Die Punkte der Trasse, um den Abstand nach links versetzt (an den Ecken auf der Winkelhalbierenden).
        /// </summary>
        private Point3d[] GetVersetztePunkte(double abstand)
        {
            // Gives the unit normal to the left of the segment ending at point k, by turning its
            // direction 90° anticlockwise about Z; a segment along +X gives +Y.
            Func<int, Vector3d> linksVonStrecke = k => (_trassenPunkte[k] - _trassenPunkte[k - 1]).GetNormal().TransformBy(Matrix3d.Rotation(Math.PI / 2, Vector3d.ZAxis, Point3d.Origin));
            return _trassenPunkte.Select((punkt, i) =>
            {
                // The first and last points have only one segment, so the index is clamped and
                // both normals are the same, which gives a plain perpendicular shift.
                Vector3d davor = linksVonStrecke(Math.Max(i, 1)), danach = linksVonStrecke(Math.Min(i + 1, _trassenPunkte.Count - 1));
                Vector3d mitte = new Vector3d(davor.X + danach.X, davor.Y + danach.Y, 0).GetNormal();
                // Dividing by the cosine of half the corner angle keeps both offset segments at
                // the distance abstand. For a left turn from +X to +Y, mitte is (-0.707, 0.707)
                // and the dot product is 0.707, so an abstand of 0.1 moves the corner by (-0.1,
                // 0.1).
                return punkt + mitte * (abstand / (mitte.X * davor.X + mitte.Y * davor.Y));
            }).ToArray();
        }

        #region Frozen-Layers

        private List<CadLayer> GetFrozenTrassenLayers()
        {
            // Each layout layer is resolved to its CAD layer by name and kept only if it is
            // frozen.
            return _viewModel.TrassenLayout.Layers.Select(layer => ConvertItemToCadLayer(new TrassenItem { LayerName = layer.CadLayerID })).Where(layer => layer.Frozen).ToList();
        }

        private void SwitchFrozenTrassenLayers(bool isFrozen)
        {
            _frozenCadLayersList.ForEach(layer => layer.Frozen = isFrozen);
        }

        private CadLayer ConvertItemToCadLayer(TrassenItem item)
        {
            return CadDocument.AddOrGetStudioLayerForLayerName(item.LayerName);
        }

        #endregion
    }
}
