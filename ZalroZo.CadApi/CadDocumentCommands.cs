/*
 * Declares the standard drawing commands a CAD provider carries out in its application as
 * parameterless void methods: editing, clipboard and undo, dimensions, viewpoints, render modes,
 * zoom, blocks and attributes, 2D and 3D drawing, and solid operations. The class holds no state.
 * A provider subclasses it and must override every method. PredefinedCommandsFactory reflects over
 * the public instance methods declared here and reports their names as the predefined command
 * names, so the method names themselves make up that list.
 */
namespace ZalroZo.CadApi
{
    /// <summary>
    /// Die Standardbefehle einer CAD-Anwendung auf einer Zeichnung (Ändern, Bemaßen, Ansichten, Zoom, Zeichnen,
    /// Volumenkörper); ein CAD-Provider führt sie in seiner Anwendung aus.
    /// </summary>
    public abstract class CadDocumentCommands
    {
        /// <summary>
        /// Every member is abstract, so adding one forces every provider to implement it. Its name
        /// also joins the predefined command names with no further registration.
        /// </summary>
        public abstract void ArrayPolar();

        public abstract void ArrayRectangular();

        public abstract void Break();

        public abstract void Explode();

        public abstract void Chamfer();

        public abstract void Fillet();

        public abstract void Offset();

        public abstract void Rotate3D();

        public abstract void Scale();

        public abstract void Slice();

        public abstract void Trim();

        public abstract void Join();

        public abstract void Sketch();

        public abstract void ClipImage();

        public abstract void RevisionCloud();

        public abstract void Divide();

        public abstract void DivideToCurves();

        /// <summary>
        /// The commands take no arguments and return nothing. An implementation must obtain
        /// whatever objects or values it needs itself and cannot hand a result back through this
        /// signature.
        /// </summary>
        public abstract void Redraw();

        public abstract void Regenerate();

        public abstract void ClipboardCopy();

        public abstract void ClipboardCut();

        public abstract void ClipboardPaste();

        public abstract void CopyWithBasePoint();

        /// <summary>
        /// Renaming any method here changes the command name that PredefinedCommandsFactory
        /// reports, because the method name is taken unchanged.
        /// </summary>
        public abstract void Redo();

        public abstract void Undo();

        public abstract void AddAlignedDimension();

        public abstract void AddAngularDimension();

        public abstract void AddDiameterDimension();

        public abstract void AddHorizontalDimension();

        public abstract void AddRadialDimension();

        public abstract void AddVerticalDimension();

        public abstract void AddAutoRotatedDimension();

        public abstract void AddLineDimension();

        public abstract void AddArcDimension();

        public abstract void AddPolyLineDimension();

        /// <summary>
        /// Each viewpoint is its own method and its own command name, because the commands carry no
        /// direction argument.
        /// </summary>
        public abstract void SetViewPointToBack();

        public abstract void SetViewPointToBottom();

        public abstract void SetViewPointToFront();

        public abstract void SetViewPointToLeft();

        public abstract void SetViewPointToNorthEast();

        public abstract void SetViewPointToNorthWest();

        public abstract void SetViewPointToRight();

        public abstract void SetViewPointToSouthEast();

        public abstract void SetViewPointToSouthWest();

        public abstract void SetViewPointToTop();

        public abstract void Start3DRotation();

        /// <summary>
        /// Render modes follow the same pattern, with one parameterless method per mode.
        /// </summary>
        public abstract void SetRenderModeToHide();

        public abstract void SetRenderModeToRender();

        public abstract void SetRenderModeToShade();

        public abstract void SetRenderModeToShadeOn();

        public abstract void SetRenderModeToWire2D();

        public abstract void SetRenderModeToWire();

        /// <summary>
        /// Each zoom variant through ZoomLimits is likewise a separate entry in the reflected
        /// command list.
        /// </summary>
        public abstract void ZoomAll();

        public abstract void ZoomExtend();

        public abstract void ZoomIn();

        public abstract void ZoomOut();

        public abstract void ZoomPrevious();

        public abstract void ZoomWindow();

        public abstract void ZoomToObject();

        public abstract void ZoomToSelection();

        public abstract void BkView();

        public abstract void BkWorld();

        public abstract void ZoomLimits();

        public abstract void AddAttribute();

        public abstract void Bhatch();

        public abstract void CalculateArea();

        public abstract void CalculateDistance();

        public abstract void EditAttribute();

        public abstract void ExportToPdf();

        public abstract void InsertBlock();

        public abstract void MakeBlock();

        public abstract void Purge();

        public abstract void ShowId();

        public abstract void ToBack();

        public abstract void ToFront();

        public abstract void WriteBlock();

        public abstract void SearchText();

        /// <summary>
        /// Variants such as Draw2PCircle, Draw3PCircle and Draw2TanCircle below are separate
        /// methods for the same reason, and each one is a separate name.
        /// </summary>
        public abstract void Draw3DBox();

        public abstract void Draw3DCone();

        public abstract void Draw3DFace();

        public abstract void Draw3DMesh();

        public abstract void Draw3DSphere();

        public abstract void DrawTorus();

        public abstract void DrawArc();

        public abstract void DrawCircle();

        public abstract void DrawEllipse();

        public abstract void DrawImage();

        public abstract void DrawLeader();

        public abstract void DrawLine();

        public abstract void DrawMultilineText();

        public abstract void DrawPoint();

        public abstract void DrawPolyLine();

        public abstract void DrawRay();

        public abstract void DrawRayInfinite();

        public abstract void DrawRectangle();

        public abstract void DrawText();

        public abstract void DrawCircleDiam();

        public abstract void Draw2PCircle();

        public abstract void Draw3PCircle();

        public abstract void Draw2TanCircle();

        public abstract void Draw3TanCircle();

        public abstract void DrawArcText();

        public abstract void DrawMultiLine();

        public abstract void DrawSpline();

        /// <summary>
        /// The final group works on solids and faces. As everywhere in this class, a provider must
        /// supply an override for each of them.
        /// </summary>
        public abstract void CutPolyFace();

        public abstract void AddSectionClip();

        public abstract void Thickness();

        public abstract void HideEdges();

        public abstract void RemoveFaces();

        public abstract void Volume();

        public abstract void Union();

        public abstract void Intersection();

        public abstract void Substraction();

        /// <summary>
        /// Callers that look up commands by name must match these identifiers character for
        /// character.
        /// </summary>
        public abstract void ReverseSubsctraction();
    }
}
