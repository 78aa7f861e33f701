using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.DocumentHandling
{
    /// <summary>
    /// Was ein CAD-Provider (z.B. AutoCAD) an der Zeichnung überschreibt: Bearbeitungsbefehle, Zoom, Hervorheben,
    /// Rückgängig-Blöcke, Koordinatensystem, Speichern. Die Zeichnung im Speicher hat kein Fenster und keinen
    /// Benutzer, der Objekte wählt; sie gibt ihre Auswahl und die Ausdehnung ihrer Objekte heraus.
    /// </summary>
    public partial class CadDocument
    {
        /// <summary>
        /// Die Eingaben des Benutzers in der Zeichnung.
        /// </summary>
        public virtual ICadUserActions UserActions
        {
            get { return null; }
        }

        /// <summary>
        /// Die Ausdehnung des Objekts mit dem Handle, <c>null</c>, wenn es das Objekt nicht gibt.
        /// </summary>
        public virtual BoundingBox GetBoundingBox(string cadHandle)
        {
            CadGraphicObject graphicObject = ModelSpace.GetGraphicObject(new CadHandle(cadHandle));
            return graphicObject == null ? null : graphicObject.GetBoundingBox();
        }

        /// <summary>
        /// Die Ausdehnung aller Objekte des Modellbereichs, <c>null</c>, wenn er leer ist.
        /// </summary>
        public virtual BoundingBox GetDrawingExtends()
        {
            List<BoundingBox> boxes = ModelSpace.GetGraphicObjects().Select(graphicObject => graphicObject.GetBoundingBox()).ToList();
            return boxes.Any() ? BoundingBox.FromPoints(boxes.SelectMany(box => new[] { box.MinPoint, box.MaxPoint })) : null;
        }

        /// <summary>
        /// Die Handles der ausgewählten Objekte.
        /// </summary>
        public virtual IEnumerable<string> GetSelectedHandles()
        {
            return _selection.Select(handle => handle.Value).ToList();
        }

        public virtual void ClearSelectedHandles()
        {
            _selection.Clear();
        }

        public virtual CadHandleCollection CreateHandleCollection()
        {
            return new CadHandleCollection { Document = this };
        }

        public virtual CadFilter CreateFilter()
        {
            return null;
        }

        /// <summary>
        /// Die Fehler, die die CAD-Anwendung seit dem letzten Aufruf gemeldet hat.
        /// </summary>
        public virtual IEnumerable<string> GetLastErrorsAndClearList()
        {
            return Enumerable.Empty<string>();
        }

        public virtual void Activate()
        {
        }

        public virtual void AddBitmap(string fileName, Point3d insertionPointBottomLeft, double imageWidthInMeter, double rotation)
        {
        }

        /// <summary>
        /// Beginnt einen Rückgängig-Schritt.
        /// </summary>
        public virtual bool BeginUndoBlock()
        {
            return true;
        }

        /// <summary>
        /// Schließt den Rückgängig-Schritt ab.
        /// </summary>
        public virtual bool EndUndoBlock()
        {
            return true;
        }

        /// <summary>
        /// Macht den letzten Schritt rückgängig; <c>false</c>, wenn es keinen gibt.
        /// </summary>
        public virtual bool UndoLastOperation()
        {
            return false;
        }

        public virtual bool Close()
        {
            return true;
        }

        /// <summary>
        /// Zerlegt das Objekt mit dem Handle in seine Teile; <c>false</c>, wenn es nicht zerlegt wurde.
        /// </summary>
        public virtual bool ExplodeHandle(string handleToExplode)
        {
            return false;
        }

        public virtual bool SwitchToModelSpace()
        {
            return true;
        }

        public virtual void Copy()
        {
        }

        public virtual void Erase()
        {
        }

        public virtual void Extend()
        {
        }

        public virtual void MatchProperties()
        {
        }

        public virtual void Mirror()
        {
        }

        public virtual void Move()
        {
        }

        public virtual void MultipleCopy()
        {
        }

        public virtual void Rotate()
        {
        }

        public virtual void Stretch()
        {
        }

        public virtual void HighLight(IEnumerable<CadHandle> handles, bool highLight = true)
        {
        }

        public virtual void HighLight(CadHandle handle, bool highLight = true)
        {
        }

        /// <summary>
        /// Zeigt den Text als Aufforderung in der Befehlszeile.
        /// </summary>
        public virtual void Prompt(string promptText = null)
        {
        }

        public virtual void RequestRedraw()
        {
        }

        public virtual void Regenerate()
        {
        }

        public virtual void SaveAsRecoveryFile(string fileName)
        {
        }

        /// <summary>
        /// Bricht den laufenden Befehl der CAD-Anwendung ab.
        /// </summary>
        public virtual void SendEscape()
        {
        }

        public virtual void ShowTextStyleEditor()
        {
        }

        private Matrix3d _ucs = Matrix3d.Identity;

        /// <summary>
        /// Das Benutzerkoordinatensystem: die Abbildung des Weltkoordinatensystems auf es (anfangs das Weltkoordinatensystem).
        /// </summary>
        public virtual Matrix3d GetUcs()
        {
            return _ucs;
        }

        public virtual void SetUcs(Matrix3d ucsMatrix)
        {
            _ucs = ucsMatrix;
        }

        public virtual void ViewCenter(CadHandleCollection handles)
        {
        }

        public virtual void ViewCenter(Point3d point)
        {
        }

        public virtual void Zoom(CadHandleCollection handles, double zoomFactor = 0, double minFactor = 0)
        {
        }

        public virtual void Zoom(Point3d center, double windowWidth)
        {
        }

        public virtual void Zoom(CadHandle handle, double zoomFactor = 1, double minFactor = 1)
        {
        }

        public virtual void ZoomAll()
        {
        }

        /// <summary>
        /// Speichert die Zeichnung unter dem Namen.
        /// </summary>
        protected virtual void InternalSaveAs(string fileName)
        {
        }
    }
}
