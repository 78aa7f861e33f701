/*
 * Wraps one AutoCAD drawing, reached through its COM AcadDocument, as a CadDocument. Most editing
 * and view operations become command-line strings sent through SendSynchronCommand, with points
 * written by ToCommandPoint and numbers formatted in the invariant culture. Queries such as
 * bounding boxes, selection, drawing extents and the UCS read the COM object model or system
 * variables directly. No member here assigns _AcadDocument, so it must be set before any member
 * that uses it is called.
 */
using AutoCAD;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.CodeSections;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Util;
using Talrovel.Util.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ZalroZo.CadApi.Repositories;
using Cursor = System.Windows.Input.Cursor;
using Point3d = Teigha.Geometry.Point3d;
using Vector3d = Teigha.Geometry.Vector3d;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadDocument : CadDocument
    {

        /// <summary>
        /// The COM drawing that the commands and queries go through.
        /// </summary>
        internal AcadDocument _AcadDocument;
        internal TelneLix._IArxReactorEvents_Event _cadEvent;



        private IgnoreCadDocumentModificationsSection _eventBlocker;

        /// <summary>
        /// The user's input in the drawing goes to AutoCAD.
        /// </summary>
        public AutoCadDocument()
        {
            Editor = new AutoCadEditor(this);
        }

        #region commands
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// A hard cast: it throws InvalidCastException if the owning application is of another
        /// type.
        /// </summary>
        public AutoCadCompatibleApplication Application => (AutoCadCompatibleApplication)CadApplication;

        #endregion

        #region structure changing commands


        public override ICadUserActions UserActions
        {
            // Each read creates a new AutoCadAction bound to this document.
            get { return new AutoCadAction { Document = this }; }
        }

        #endregion structure changing commands

        #region features

        public override BoundingBox GetBoundingBox(string cadHandle)
        {
            // HandleToObject resolves the handle string. The COM call returns each corner as an
            // object holding a three-element double array, which the Point3d constructor takes. A
            // handle that does not name an entity fails the cast.
            object minPoint, maxPoint;
            ((AcadEntity)_AcadDocument.HandleToObject(cadHandle)).GetBoundingBox(out minPoint, out maxPoint);
            return new BoundingBox(new Point3d((double[])minPoint), new Point3d((double[])maxPoint));
        }

        private BoundingBox GetBoundingBox(IEnumerable<CadHandle> handles)
        {
            // Merges the boxes by handing both corners of every entity's box to
            // BoundingBox.FromPoints.
            return BoundingBox.FromPoints(handles.Select(handle => GetBoundingBox(handle.Value)).SelectMany(box => new[] { box.MinPoint, box.MaxPoint }));
        }
        #endregion features


        public override void Activate()
        {
            _AcadDocument.Activate();
        }




        public override void AddBitmap(string fileName, Point3d insertionPointBottomLeft, double imageWidthInMeter, double rotation)
        {
            // Builds an -IMAGE attach command from the quoted file, the insertion point, the width
            // and the rotation converted from radians to degrees (π/2 gives 90). Invariant
            // formatting keeps a decimal point such as 2.5 in any culture, where a comma would
            // read as a coordinate separator. The trailing space ends the last input.
            SendSynchronCommand(FormattableString.Invariant($"_.-IMAGE _A \"{fileName}\" {ToCommandPoint(insertionPointBottomLeft)} {imageWidthInMeter} {rotation * 180 / Math.PI} "));
        }




        public override bool BeginUndoBlock()
        {
            // Opens an undo group; each call must be paired with EndUndoBlock, which sends UNDO
            // _E.
            SendSynchronCommand("_.UNDO _BE ");
            return true;
        }

        public override void ClearSelectedHandles()
        {
            _AcadDocument.PickfirstSelectionSet.Clear();
        }

        public override bool Close()
        {
            _AcadDocument.Close();
            return true;
        }

        public override void Copy()
        {
            // Like the other bare commands below, this only starts COPY; AutoCAD then prompts the
            // user for objects and points.
            SendSynchronCommand("_.COPY ");
        }

        public override CadFilter CreateFilter()
        {
            return new AutoCadFilter();
        }

        public override CadHandleCollection CreateHandleCollection()
        {
            return new AutoCadHandleCollection { Document = this };
        }




        public override bool EndUndoBlock()
        {
            SendSynchronCommand("_.UNDO _E ");
            return true;
        }

        public override void Erase()
        {
            SendSynchronCommand("_.ERASE ");
        }

        public override bool ExplodeHandle(string handleToExplode)
        {

            return true;
        }

        public override void Extend()
        {
            SendSynchronCommand("_.EXTEND ");
        }

        public override BoundingBox GetDrawingExtends()
        {
            var minPoint = new Point3d((double[])_AcadDocument.GetVariable("EXTMIN"));
            var maxPoint = new Point3d((double[])_AcadDocument.GetVariable("EXTMAX"));
            // When EXTMIN.X exceeds EXTMAX.X, as in a drawing with no extents, null is returned
            // instead of an inverted box.
            return minPoint.X > maxPoint.X ? null : new BoundingBox(minPoint, maxPoint);
        }

        public override IEnumerable<string> GetLastErrorsAndClearList()
        {

            return null;
        }

        public override IEnumerable<string> GetSelectedHandles()
        {
            // ToList copies the handles, so the result does not change along with the pickfirst
            // selection set.
            return _AcadDocument.PickfirstSelectionSet.Cast<AcadEntity>().Select(entity => entity.Handle).ToList();
        }


        public override void HighLight(IEnumerable<CadHandle> handles, bool highLight = true)
        {
            foreach (CadHandle handle in handles)
            {
                HighLight(handle, highLight);
            }
        }

        public override void HighLight(CadHandle handle, bool highLight = true)
        {
            ((AcadEntity)_AcadDocument.HandleToObject(handle.Value)).Highlight(highLight);
        }

        public override void MatchProperties()
        {
            SendSynchronCommand("_.MATCHPROP ");
        }

        public override void Mirror()
        {
            SendSynchronCommand("_.MIRROR ");
        }

        public override void Move()
        {
            SendSynchronCommand("_.MOVE ");
        }

        public override void MultipleCopy()
        {
            // _O _M sets COPY's mode option to multiple, so the user can place several copies.
            SendSynchronCommand("_.COPY _O _M ");
        }

        public override void Prompt(string promptText = null)
        {
            _AcadDocument.Utility.Prompt(promptText);
        }

        public override void RequestRedraw()
        {
            SendSynchronCommand("_.REDRAW ");
        }

        public override void Rotate()
        {
            SendSynchronCommand("_.ROTATE ");
        }

        public override void SaveAsRecoveryFile(string fileName)
        {
            SendSynchronCommand("_.SAVE \"" + fileName + "\" ");
        }


        public override void SendEscape()
        {
        }

        public override void ShowTextStyleEditor()
        {
            SendSynchronCommand("_.STYLE ");
        }

        public override void Stretch()
        {
            SendSynchronCommand("_.STRETCH ");
        }

        public override bool SwitchToModelSpace()
        {

            return true;
        }

        public override Teigha.Geometry.Matrix3d GetUcs()
        {
            // Rebuilds the UCS from UCSORG, UCSXDIR and UCSYDIR, taking Z as X × Y; the matrix
            // maps the world axes onto the UCS. For example, a UCS turned 90° about Z has
            // X=(0,1,0), Y=(-1,0,0) and Z=(0,0,1).
            var origin = new Point3d((double[])_AcadDocument.GetVariable("UCSORG"));
            Vector3d xAxis = new Point3d((double[])_AcadDocument.GetVariable("UCSXDIR")).GetAsVector();
            Vector3d yAxis = new Point3d((double[])_AcadDocument.GetVariable("UCSYDIR")).GetAsVector();
            return Teigha.Geometry.Matrix3d.AlignCoordinateSystem(Point3d.Origin, Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                origin, xAxis, yAxis, xAxis.CrossProduct(yAxis));
        }

        public override void SetUcs(Teigha.Geometry.Matrix3d ucsMatrix)
        {
            // Does the reverse of GetUcs. Transforming the world origin gives the UCS origin.
            // Transformed unit vectors ignore translation, so the origin plus each of them is a
            // point one unit along the new X or Y axis. These three points feed UCS's 3-point
            // option; the identity matrix gives *0,0,0 *1,0,0 *0,1,0.
            Point3d origin = Point3d.Origin.TransformBy(ucsMatrix);
            SendSynchronCommand("_.UCS _3 " + ToCommandPoint(origin) + " " + ToCommandPoint(origin + Vector3d.XAxis.TransformBy(ucsMatrix))
                + " " + ToCommandPoint(origin + Vector3d.YAxis.TransformBy(ucsMatrix)) + " ");
        }

        public override void Regenerate()
        {
            SendSynchronCommand("_.REGEN ");
        }
        public override bool UndoLastOperation()
        {

            return true;
        }

        public override void ViewCenter(CadHandleCollection handles)
        {
            // Centres the view on the middle of the box enclosing the entities of all the handles.
            ViewCenter(GetBoundingBox(handles).Center);
        }

        public override void ViewCenter(Point3d point)
        {
            // The extra space answers ZOOM Center's next prompt with Enter.
            SendSynchronCommand("_.ZOOM _C " + ToCommandPoint(point) + "  ");
        }

        /// <summary>
        /// Zooms to the objects with a margin of <paramref name="zoomFactor"/> times their size on each side, to a
        /// window at least <paramref name="minFactor"/> wide.
        /// </summary>
        public override void Zoom(CadHandleCollection handles, double zoomFactor = 0, double minFactor = 0)
        {
            BoundingBox box = GetBoundingBox(handles);
            // The larger side is widened by zoomFactor on both sides and floored at minFactor. A
            // 10 × 4 box with zoomFactor 0.5 gives 10 × 2 = 20; with zoomFactor 0 and minFactor 15
            // it gives 15.
            Zoom(box.Center, Math.Max(Math.Max(box.Width, box.Height) * (1 + 2 * zoomFactor), minFactor));
        }

        public override void Zoom(Point3d center, double windowWidth)
        {
            SendSynchronCommand(FormattableString.Invariant($"_.ZOOM _C {ToCommandPoint(center)} {windowWidth} "));
        }

        public override void Zoom(CadHandle handle, double zoomFactor = 1, double minFactor = 1)
        {
            // The defaults here are 1, so a single object gets a margin of its own size on each
            // side: a box 10 wide yields 30.
            Zoom(new CadHandleCollection { handle }, zoomFactor, minFactor);
        }

        public override void ZoomAll()
        {
            SendSynchronCommand("_.ZOOM _A ");
        }


        internal IEnumerable<CadGraphicObject> GetExportedCadObjects(bool DoNotUseAdapterScaleFactor = false)
        {

            return null;
        }

        private void DeleteCadDocument()
        {

        }

        private void InitializeDocument()
        {

        }


        protected override void OnDrawingClosed()
        {

        }

        internal void SendSynchronCommand(string command)
        {
            // SendCommand runs the text on the drawing's command line, where each space inside the
            // string acts as Enter and ends one input.
            _AcadDocument.SendCommand(command);
        }

        /// <summary>
        /// The point as typed on AutoCAD's command line, in world coordinates.
        /// </summary>
        private static string ToCommandPoint(Point3d point)
        {
            // The * prefix makes AutoCAD read the point in world rather than UCS coordinates;
            // (1.5, 2, 0) becomes *1.5,2,0 in every culture.
            return FormattableString.Invariant($"*{point.X},{point.Y},{point.Z}");
        }
        internal void _AcadDocument_BeginClose()
        {

        }
        private void _AcadDocument_BeginCommand(string commandName)
        {

        }
        private void _AcadDocument_BeginRightClick(object Point)
        {

        }
        private void _AcadDocument_BeginSave(string fileName)
        {
        }
        private void _AcadDocument_DocumentActivate()
        {

        }
        private void _AcadDocument_EndCommand(string commandName)
        {

        }

        private void _AcadDocument_EndSave(string FileName)
        {
        }

        private void _cadEvent_CommandCancel(string commandName)
        {

        }

        private void _cadEvent_ObjectErased(string handle, string layer)
        {

        }

        private void _cadEvent_ObjectModified(string handle, string layer)
        {

        }

        protected override void InternalSaveAs(string fileName)
        {

        }
    }
}
