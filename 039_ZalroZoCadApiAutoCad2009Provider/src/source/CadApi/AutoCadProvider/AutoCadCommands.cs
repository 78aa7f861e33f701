/*
 * Four provider classes override the command, printer, document-property and filter contracts of
 * the CadApi base types. Every command, print and filter-add method has an empty body, so calling
 * it changes nothing and returns at once. Property getters return fixed literals (null, 0 or
 * true), and setters discard the assigned value. None of the classes hold fields, so they share no
 * state and need no particular call order.
 */
namespace ZalroZo.CadApi.AutoCadProvider
{

    /// <summary>
    /// No access modifier is given, so as a top-level type this class is internal by default and
    /// can only be used inside this assembly. Each override has an empty body: the call returns at
    /// once with no result, no side effect and no prompt.
    /// </summary>
    class AutoCadCommands : CadDocumentCommands
    {
        /// <summary>
        /// Like every other override here, this returns at once without creating any array of
        /// entities.
        /// </summary>
        public override void ArrayPolar()
        {
        }
        
        public override void ArrayRectangular()
        {
        }
        
        public override void Break()
        {
        }
        
        public override void Explode()
        {
        }
        
        public override void Chamfer()
        {
        }
        
        public override void Fillet()
        {
        }
        
        public override void Offset()
        {
        }
        
        public override void Rotate3D()
        {
        }
        
        public override void Scale()
        {
        }
        
        public override void Slice()
        {
        }
        
        public override void Trim()
        {
        }
        
        public override void Join()
        {
        }
        
        public override void Sketch()
        {
        }
        
        public override void ClipImage()
        {
        }
        
        public override void RevisionCloud()
        {
        }
        
        public override void Divide()
        {
        }
        
        public override void DivideToCurves()
        {
        }
        
        public override void Redraw()
        {
        }
        
        public override void Regenerate()
        {
        }
        
        public override void ClipboardCopy()
        {
        }
        
        public override void ClipboardCut()
        {
        }
        
        public override void ClipboardPaste()
        {
        }
        
        public override void CopyWithBasePoint()
        {
        }
        
        /// <summary>
        /// Redo and Undo both have empty bodies, so calling Undo and then Redo leaves the drawing
        /// exactly as it was.
        /// </summary>
        public override void Redo()
        {
        }
        
        public override void Undo()
        {
        }
        
        /// <summary>
        /// None of the AddXxxDimension overrides from here down to AddPolyLineDimension adds a
        /// dimension object, so callers get nothing to read back.
        /// </summary>
        public override void AddAlignedDimension()
        {
        }
        
        public override void AddAngularDimension()
        {
        }
        
        public override void AddDiameterDimension()
        {
        }
        
        public override void AddHorizontalDimension()
        {
        }
        
        public override void AddRadialDimension()
        {
        }
        
        public override void AddVerticalDimension()
        {
        }
        
        public override void AddAutoRotatedDimension()
        {
        }
        
        public override void AddLineDimension()
        {
        }
        
        public override void AddArcDimension()
        {
        }
        
        public override void AddPolyLineDimension()
        {
        }
        
        /// <summary>
        /// The SetViewPointTo overrides all have empty bodies, so the current view direction stays
        /// as it was whichever one is called.
        /// </summary>
        public override void SetViewPointToBack()
        {
        }
        
        public override void SetViewPointToBottom()
        {
        }
        
        public override void SetViewPointToFront()
        {
        }
        
        public override void SetViewPointToLeft()
        {
        }
        
        public override void SetViewPointToNorthEast()
        {
        }
        
        public override void SetViewPointToNorthWest()
        {
        }
        
        public override void SetViewPointToRight()
        {
        }
        
        public override void SetViewPointToSouthEast()
        {
        }
        
        public override void SetViewPointToSouthWest()
        {
        }
        
        public override void SetViewPointToTop()
        {
        }
        
        public override void Start3DRotation()
        {
        }
        
        /// <summary>
        /// The SetRenderModeTo overrides leave the display mode unchanged.
        /// </summary>
        public override void SetRenderModeToHide()
        {
        }
        
        public override void SetRenderModeToRender()
        {
        }
        
        public override void SetRenderModeToShade()
        {
        }
        
        public override void SetRenderModeToShadeOn()
        {
        }
        
        public override void SetRenderModeToWire2D()
        {
        }
        
        public override void SetRenderModeToWire()
        {
        }
        
        /// <summary>
        /// The zoom overrides, including ZoomWindow and ZoomToSelection, prompt for no window or
        /// selection and leave the view extents unchanged.
        /// </summary>
        public override void ZoomAll()
        {
        }
        
        public override void ZoomExtend()
        {
        }
        
        public override void ZoomIn()
        {
        }
        
        public override void ZoomOut()
        {
        }
        
        public override void ZoomPrevious()
        {
        }
        
        public override void ZoomWindow()
        {
        }
        
        public override void ZoomToObject()
        {
        }
        
        public override void ZoomToSelection()
        {
        }
        
        public override void BkView()
        {
        }
        
        public override void BkWorld()
        {
        }
        
        public override void ZoomLimits()
        {
        }
        
        public override void AddAttribute()
        {
        }
        
        public override void Bhatch()
        {
        }
        
        /// <summary>
        /// CalculateArea and CalculateDistance return void and have empty bodies, so they produce
        /// no measurement at all.
        /// </summary>
        public override void CalculateArea()
        {
        }
        
        public override void CalculateDistance()
        {
        }
        
        public override void EditAttribute()
        {
        }
        
        /// <summary>
        /// No PDF file is written and no path is asked for.
        /// </summary>
        public override void ExportToPdf()
        {
        }
        
        /// <summary>
        /// InsertBlock, MakeBlock and WriteBlock add or save no block definitions.
        /// </summary>
        public override void InsertBlock()
        {
        }
        
        public override void MakeBlock()
        {
        }
        
        public override void Purge()
        {
        }
        
        public override void ShowId()
        {
        }
        
        public override void ToBack()
        {
        }
        
        public override void ToFront()
        {
        }
        
        public override void WriteBlock()
        {
        }
        
        public override void SearchText()
        {
        }
        
        public override void Draw3DBox()
        {
        }
        
        public override void Draw3DCone()
        {
        }
        
        public override void Draw3DFace()
        {
        }
        
        public override void Draw3DMesh()
        {
        }
        
        public override void Draw3DSphere()
        {
        }
        
        public override void DrawTorus()
        {
        }
        
        public override void DrawArc()
        {
        }
        
        public override void DrawCircle()
        {
        }
        
        public override void DrawEllipse()
        {
        }
        
        public override void DrawImage()
        {
        }
        
        public override void DrawLeader()
        {
        }
        
        public override void DrawLine()
        {
        }
        
        public override void DrawMultilineText()
        {
        }
        
        public override void DrawPoint()
        {
        }
        
        public override void DrawPolyLine()
        {
        }
        
        public override void DrawRay()
        {
        }
        
        public override void DrawRayInfinite()
        {
        }
        
        public override void DrawRectangle()
        {
        }
        
        public override void DrawText()
        {
        }
        
        public override void DrawCircleDiam()
        {
        }
        
        public override void Draw2PCircle()
        {
        }
        
        public override void Draw3PCircle()
        {
        }
        
        public override void Draw2TanCircle()
        {
        }
        
        public override void Draw3TanCircle()
        {
        }
        
        public override void DrawArcText()
        {
        }
        
        public override void DrawMultiLine()
        {
        }
        
        public override void DrawSpline()
        {
        }
        
        public override void CutPolyFace()
        {
        }
        
        public override void AddSectionClip()
        {
        }
        
        public override void Thickness()
        {
        }
        
        public override void HideEdges()
        {
        }
        
        public override void RemoveFaces()
        {
        }
        
        public override void Volume()
        {
        }
        
        /// <summary>
        /// Union, Intersection, Substraction and ReverseSubsctraction use the spellings declared by
        /// the base class and leave all solids unchanged.
        /// </summary>
        public override void Union()
        {
        }
        
        public override void Intersection()
        {
        }
        
        public override void Substraction()
        {
        }
        
        public override void ReverseSubsctraction()
        {
        }
    }

    /// <summary>
    /// Both print overrides have empty bodies, so neither a dialog nor a print job results.
    /// </summary>
    internal class AutoCadPrinter : CadPrinter
    {
        /// <summary>
        /// This private getter always returns null, so any member access through it would throw
        /// NullReferenceException.
        /// </summary>
        private AutoCadDocument AutoCadDocument
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// ShowPrintDialog opens nothing and returns at once.
        /// </summary>
        public override void ShowPrintDialog()
        {
        }

        /// <summary>
        /// PrintWithoutDialog sends nothing to a printer.
        /// </summary>
        public override void PrintWithoutDialog()
        {
        }
    }

    /// <summary>
    /// Each getter returns a literal and each setter drops its value, so values do not round-trip.
    /// For example, after setting GridSpaceX to 10, reading it still gives 0.
    /// </summary>
    internal class AutoCadProperties : CadDocumentProperties
    {
        /// <summary>
        /// This getter returns null, like the one in AutoCadPrinter.
        /// </summary>
        private AutoCadDocument AutoCadDocument
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The getter yields null rather than a BoundingBox, so callers must check for null before
        /// reading the box.
        /// </summary>
        public override ZalroZo.CadApi.GraphicPrimitives.BoundingBox Limits
        {
            get
            {
                return null;
            }

            // The assigned BoundingBox is discarded, and the next read of Limits still returns
            // null.
            set
            {
            }
        }

        /// <summary>
        /// Both grid spacings read as 0 whatever value was last assigned.
        /// </summary>
        public override double GridSpaceX
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        public override double GridSpaceY
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// Both snap spacings also read as 0, so any division by them would hit a zero divisor.
        /// </summary>
        public override double SnapSpaceX
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        public override double SnapSpaceY
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// SnapMode reads true even after it is set to false.
        /// </summary>
        public override bool SnapMode
        {
            get
            {
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        /// LineTypeScale reads as 0 whatever scale was assigned.
        /// </summary>
        public override double LineTypeScale
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        /// This property is read-only and always reports true, so code that waits for it to turn
        /// false would never see the change.
        /// </summary>
        public override bool IsCommandActive
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// DrawHatchBoundary reads true regardless of assignment.
        /// </summary>
        public override bool DrawHatchBoundary
        {
            get
            {
                return true;
            }

            set
            {
            }
        }
    }

    /// <summary>
    /// Unlike the other classes here, this one is public and so can be used outside the assembly.
    /// Its add methods keep no criteria, so filters added before GetResults have no effect.
    /// </summary>
    public class AutoCadFilter : ZalroZo.CadApi.CadFilter
    {
        /// <summary>
        /// The layer name is ignored, and null or empty names are accepted without error.
        /// </summary>
        public override void AddLayerFilter(string layerName)
        {
        }

        /// <summary>
        /// Because this override is protected, it can only be called from CadFilter or its
        /// subclasses. The given type filter is not stored.
        /// </summary>
        protected override void AddObjectTypeFilter(ZalroZo.CadApi.CadObjectTypeFilter cadObjectFilter)
        {
        }

        /// <summary>
        /// The xData type string is ignored in the same way as the layer name.
        /// </summary>
        public override void AddXDataTypeFilter(string xDataType)
        {
        }

        /// <summary>
        /// This returns null rather than an empty collection, so callers that enumerate the result
        /// without a null check would throw.
        /// </summary>
        protected override ZalroZo.CadApi.GraphicPrimitives.CadGraphicObjectCollection GetResults()
        {
            return null;
        }
    }
}
