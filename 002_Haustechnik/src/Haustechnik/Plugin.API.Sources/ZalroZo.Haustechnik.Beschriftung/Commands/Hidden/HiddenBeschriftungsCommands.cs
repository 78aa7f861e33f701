/*
 * Hidden and helper commands for labels and geometry. They delete all label fields, draw the
 * bounding boxes of picked entities, visualise up to 101 bounding box edges, and move one entity
 * to a position chosen by a positioning service inside a user-drawn box. Each command keeps its
 * selection in GetUserInput, either in ObjectStore or in a field, and ExecuteNonInteractive reads
 * it from there. The positioning command scores candidate positions with its own cost function,
 * which uses the search region.
 */
using System;
using System.Linq;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.EntityModel.Elements;
using ZalroZo.CadApi.DatabaseHandling;
using ZalroZo.CadApi;
using ZalroZo.Haustechnik.Beschriftung.Contracts;
using ZalroZo.CadApi.Debugging;
using MoreLinq;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine;
using ZalroZo.CadApi.DocumentHandling.PickBoxQueries;
using ZalroZo.Haustechnik.Rohrnetz.Commands.CommandAdapter;
using ZalroZo.EntityModel.Settings;
using Talrovel.Util;
using ZalroZo.Haustechnik.Beschriftung.Entities;
using ZalroZo.EntityModel.Beschriftung;

namespace ZalroZo.Haustechnik.Beschriftung.Commands.Hidden
{
    [CommandRegistration("DeleteAllLabels")]
    internal class LöscheAlleBeschriftungsFelderCommand : CadEntityCommand
    {
        readonly IBeschriftungsService _beschriftungsService;
        public LöscheAlleBeschriftungsFelderCommand(IBeschriftungsService beschriftungsService)
        {
            this._beschriftungsService = beschriftungsService;
        }

        public override void ExecuteNonInteractive()
        {
            TransactionManager.Execute(()=>
            {
                // Called without an entity list, as in the create-mode delete path, so all fields
                // go.
                this._beschriftungsService.LöscheBeschriftungsfelder();
            });
        }
    }

    [CommandRegistration("ShowBoundingBox", Hidden=true)]
    public class ShowBoundingBoxCommand : CadEntityCommand 
    {
        /// <summary>
        /// Kept from GetUserInput so ExecuteNonInteractive can walk the same query result.
        /// </summary>
        private PickBoxSelectionResult _selection;

        public override void ExecuteNonInteractive()
        {
            this._selection.QueryResult.ForEach(e =>
            {
                // A failure on one entity is reported and the loop goes on with the next.
                try
                {
                    e.Zeichne_BoundingBox(true);
                    e.Zeichne_BoundingBox();
                }
                catch (Exception ex)
                {
                    this.Context.WriteMessage("Fehler: {0}", ex.Message);
                }
            });
            Context.CurrentDocument.Redraw();
        }

        public override void GetUserInput(ref bool Cancel)
        {
            this._selection = new PickBoxSelectionResult(this.Context, Cancel);
            Cancel = this._selection.IsAbort;
            // ObjectStore gets the same result that execution reads back from _selection.
            this.ObjectStore = this._selection.QueryResult;
        }
    }

    [CommandRegistration("ShowBoundingLine", Hidden=true)]
    public class ShowBoundingLineCommand : CadEntityCommand 
    {
        public override void ExecuteNonInteractive()
        {
            var kanten = this.ObjectStore.SelectMany(e => (e as CadEntity).BoundingBox.Kanten);
            int count = 0;
            foreach (var kante in kanten)
            {
                SimpleDebug.VisualizeGeometry(kante.GetEdge(), false,0);
                ++count;
                // count is raised after each edge is drawn and the loop stops once it passes 100,
                // so at most 101 edges are shown.
                if (count > 100){ break; }
            }

            Context.CurrentDocument.Redraw();
        }

        public override void GetUserInput(ref bool Cancel)
        {
            var selection = new PickBoxSelectionResult(this.Context, Cancel);
            Cancel = selection.IsAbort;
            this.ObjectStore = selection.QueryDrawings();
        }
    }

    [CommandRegistration("OptiPos", Hidden = true)]
    public class OptimiereEntityPositionCommand : CadEntityCommand
    {
        IPositionierungsService _PositionierungsService;
        private BoundingBox _SearchRegion;
        /// <summary>
        /// Filled by GetUserInput from the user's box and read by the cost function.
        /// </summary>
        public BoundingBox SearchRegion
        {
            get { return this._SearchRegion; }
            set { this._SearchRegion = value; }
        }
        public override void ExecuteNonInteractive()
        {
            // Only the first CadEntity in the selection is moved.
            var entity = this.ObjectStore.OfType<CadEntity>().First();
            var box = entity.BoundingBox;
            this._PositionierungsService.LoadCadDocument(Context.CurrentDocument);
            // If the service finds no position, the box centre is used, which gives a zero
            // displacement.
            var position = this._PositionierungsService.ErmittleOptimalePosition(box, this._SearchRegion, null, this.MitteBevorzugtKostenFunction) ?? box.Center;
            // The displacement moves the bounding box centre onto the chosen position.
            entity.UnderlyingCadObject.TransformBy(Teigha.Geometry.Matrix3d.Displacement(position - box.Center));
        }

        public override void GetUserInput(ref bool Cancel)
        {
            var selection = new PickBoxSelectionResult(this.Context, Cancel);
            this.ObjectStore = selection.QueryDrawings();
            this._SearchRegion = this.MessageService.SelectBox();
            // Cancelled when picking was aborted or no search box was drawn.
            Cancel = selection.IsAbort || this._SearchRegion == null;
        }

        public OptimiereEntityPositionCommand(IPositionierungsService positionierungsService)
        {
            this._PositionierungsService = positionierungsService;
        }

        private double MitteBevorzugtKostenFunction(Teigha.Geometry.Point3d position, int anzahlVerdeckterPixel)
        {
            // Lower cost wins, and each covered pixel weighs as much as one unit of distance. For
            // 12 covered pixels at distance 3.5 from the region centre the cost is 15.5.
            return anzahlVerdeckterPixel + position.DistanceTo(this._SearchRegion.Center);
        }
    }
}
