using AutoCAD;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.CodeSections;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using Talrovel.Util;
using Talrovel.Util.Commands;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ZalroZo.CadApi.Repositories;
using Cursor = System.Windows.Input.Cursor;
using Point3d = Teigha.Geometry.Point3d;
using Vector3d = Teigha.Geometry.Vector3d;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public class AutoCadDocument : CadDocument
    {

        internal AcadDocument _AcadDocument;
        internal TelneLix._IArxReactorEvents_Event _cadEvent;



        private IgnoreCadDocumentModificationsSection _eventBlocker;

        #region commands
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        public AutoCadCompatibleApplication Application => (AutoCadCompatibleApplication)CadApplication;

        #endregion

        #region structure changing commands


        public override ICadUserActions UserActions
        {
            get { return null; }
        }

        #endregion structure changing commands

        #region features

        public override BoundingBox GetBoundingBox(string cadHandle)
        {
            return null;
        }
        #endregion features


        public override void Activate()
        {

        }




        public override void AddBitmap(string fileName, Point3d insertionPointBottomLeft, double imageWidthInMeter, double rotation)
        {

        }




        public override bool BeginUndoBlock()
        {
            return true;
        }

        public override void ClearSelectedHandles()
        {
        }

        public override bool Close()
        {


            return true;
        }

        public override void Copy()
        {

        }

        public override CadFilter CreateFilter()
        {
            return null;
        }

        public override CadHandleCollection CreateHandleCollection()
        {
            return null;
        }




        public override bool EndUndoBlock()
        {

            return true;
        }

        public override void Erase()
        {
          
        }

        public override bool ExplodeHandle(string handleToExplode)
        {

            return true;
        }

        public override void Extend()
        {

        }

        public override BoundingBox GetDrawingExtends()
        {

            return null;
        }

        public override IEnumerable<string> GetLastErrorsAndClearList()
        {

            return null;
        }

        public override IEnumerable<string> GetSelectedHandles()
        {
            return null;
        }


        public override void HighLight(IEnumerable<CadHandle> handles, bool highLight = true)
        {

        }

        public override void HighLight(CadHandle handle, bool highLight = true)
        {

        }

        public override void MatchProperties()
        {

        }

        public override void Mirror()
        {

        }

        public override void Move()
        {

        }

        public override void MultipleCopy()
        {

        }

        public override void Prompt(string promptText = null)
        {

        }

        public override void RequestRedraw()
        {
        }

        public override void Rotate()
        {

        }

        public override void SaveAsRecoveryFile(string fileName)
        {

        }


        public override void SendEscape()
        {
        }

        public override void ShowTextStyleEditor()
        {

        }

        public override void Stretch()
        {

        }

        public override bool SwitchToModelSpace()
        {

            return true;
        }

        public override Teigha.Geometry.Matrix3d GetUcs()
        {
            return default;
        }

        public override void SetUcs(Teigha.Geometry.Matrix3d ucsMatrix)
        {
        }

        public override void Regenerate()
        {

        }
        public override bool UndoLastOperation()
        {

            return true;
        }

        public override void ViewCenter(CadHandleCollection handles)
        {
        }

        public override void ViewCenter(Point3d point)
        {
        }

        public override void Zoom(CadHandleCollection handles, double zoomFactor = 0, double minFactor = 0)
        {

        }

        public override void Zoom(Point3d center, double windowWidth)
        {

        }

        public override void Zoom(CadHandle handle, double zoomFactor = 1, double minFactor = 1)
        {

        }

        public override void ZoomAll()
        {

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
