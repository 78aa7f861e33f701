namespace ZalroZo.CadEditor.XRefWizard
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;

    using ZalroZo.CadApi.GraphicPrimitives;
    using ZalroZo.CadApi.VectorDrawProvider;
    using ZalroZo.CadEditor.XRefWizard.Calculator;
    using ZalroZo.CadEditor.XRefWizard.Enums;
    using ZalroZo.CadEditor.XRefWizard.Resources;
    using Talrovel.Services.UserInterface;

    using Teigha.Geometry;

    using VectorDraw.Professional.Components;
    using VectorDraw.Professional.Constants;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdPrimaries;

    /// <summary>
    /// An Data Model for the Xref Wizard tool.
    /// </summary> 
    public class XRefModel
    {
        /// <summary>
        /// The CAD document.
        /// </summary>
        private ZalroZo.CadApi.DocumentHandling.CadDocument _cadDocument;


        /// <summary>
        /// The arrange type.
        /// </summary>
        private ArrangeTypes _arrangeType;


        /// <summary>
        /// The binding type.
        /// </summary>
        private BindingTypes _bindingType;


        /// <summary>
        /// The selected drawing file names to import.
        /// </summary>
        private ObservableCollection<DrawingItem> _selectedDrawingFileNamesToImport;


        /// <summary>
        /// A value indicating whether the wizard was competed.
        /// </summary>
        private bool _isWizardCompleted;

        /// <summary>
        /// Window that shows progress for long lasting operations
        /// </summary>
        private readonly IProgressIndicator _progressIndicator;

        /// <summary>
        /// Gets or sets the CAD document.
        /// </summary>
        public ZalroZo.CadApi.DocumentHandling.CadDocument CadDocument
        {
            get
            {
                return this._cadDocument;
            }

            set
            {
                this._cadDocument = value;
            }
        }


        public ArrangeTypes ArrangeType
        {
            get
            {
                return this._arrangeType;
            }

            set
            {
                this._arrangeType = value;
            }
        }


        public BindingTypes BindingType
        {
            get
            {
                return this._bindingType;
            }

            set
            {
                this._bindingType = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected drawings, which should be imported.
        /// </summary>
        public ObservableCollection<DrawingItem> SelectedDrawingFileNamesToImport
            {
            get
            {
                return this._selectedDrawingFileNamesToImport;
            }

            set
            {
                this._selectedDrawingFileNamesToImport = value;
            }
        }

        /// <summary>
        /// Sorted by floor number and rebuilt on every read. OrderBy is stable, so drawings on the
        /// same floor keep their list order, and two reads agree while the collection is unchanged.
        /// InsertBlocks relies on this to pair the i-th drawing with the i-th calculated position.
        /// </summary>
        public List<DrawingItem> SortedDrawingFileNamesToImport
        {
            get
            {
                return this.SelectedDrawingFileNamesToImport.OrderBy(drawingItem => drawingItem.Floor.FloorNumber).ToList();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the wizard was competed.
        /// </summary>
        public bool IsWizardCompleted
        {
            get
            {
                return this._isWizardCompleted;
            }

            set
            {
                this._isWizardCompleted = value;
            }
        }


        /// <summary>
        /// Gets the VectorDraw document.
        /// </summary>
        private VectorDrawDocument VectorDrawDocument
        {
            get
            {
                // Null when the active paper space document is not a VectorDrawDocument; members
                // reading through it then throw.
                return this.CadDocument.IntViewer.GetActivePaperSpaceDocument() as VectorDrawDocument;
            }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="XRefModel"/> class.
        /// </summary>
        public XRefModel(IProgressIndicator progressIndicator)
        {
            this._progressIndicator = progressIndicator;
            // Starts empty rather than null, so SortedDrawingFileNamesToImport can be read before
            // any drawing is added.
            this._selectedDrawingFileNamesToImport = new ObservableCollection<DrawingItem>();
        }


        /// <summary>
        /// Arranges the drawings.
        /// </summary>
        public void ArrangeDrawings()
        {
            //// First, build up a list of the bounding boxes of the drawings to insert,
            //// so that the blocks and Xrefs can be inserted after recalculating their insertion points.

            // Walk through the list of Xref drawings, create a temp vdDocument and load the current drawing into it.
            List<BoundingBoxWithBasePoint> boundingBoxes;
            // Each drawing is opened into its own temporary document created from this one, so the
            // measurement of one drawing never includes another.
            ZalroZo.CadApi.VectorDrawProvider.VectorDrawDocument staticVectorDocument = this.CadDocument.IntViewer.GetActivePaperSpaceDocument() as ZalroZo.CadApi.VectorDrawProvider.VectorDrawDocument;

            // The bar is sized to one step per drawing, and the step is taken whether the load
            // succeeds or fails.
            using (new ScopedProgressIndicatorState(this._progressIndicator, this.SortedDrawingFileNamesToImport.Count, () => XRefWizardStrings.FetchingInformation, this))
            {
                boundingBoxes = new List<BoundingBoxWithBasePoint>();
                // This walks a fresh sorted copy, so removing a failed drawing from
                // SelectedDrawingFileNamesToImport below does not disturb the loop.
                foreach (DrawingItem drawingItem in this.SortedDrawingFileNamesToImport)
                {
                    this._progressIndicator.Description = "Loading drawings ...\n" + drawingItem.Name;
                    vdDocumentComponent tempDoc = ZalroZo.CadApi.VectorDrawProvider.VectorDrawDocument.CreateFromDocument(staticVectorDocument);

                    bool loadSuccessfull = TryLoadDrawingIntoTemporaryDocument(drawingItem, tempDoc);

                    if (loadSuccessfull)
                    {
                        this._progressIndicator.Description = "Calculating bounding boxes ...\n" + drawingItem.Name;
                        BoundingBoxWithBasePoint boundingBoxToAdd = this.CadDocument.IntSpaceIndependentViewer.GetCurrentDrawingBoundingBoxAndBasePoint(tempDoc.Document);
                        // This unit factor later becomes the uniform X, Y and Z scale of an
                        // inserted block.
                        boundingBoxToAdd.MeterPerMeasuringUnit = tempDoc.Document.ActiveLayOut.Document.MeasurementConvert();

                        boundingBoxes.Add(boundingBoxToAdd);
                    }
                    else
                    {
                        // Dropping failed drawings keeps the import list and boundingBoxes the
                        // same length and in the same order. InsertBlocks depends on that when it
                        // indexes OrderedPositions.
                        this.SelectedDrawingFileNamesToImport.Remove(drawingItem);
                    }

                    this._progressIndicator.ProgressValue++;
                }
            }

            //// Build up a decision tree which checks for binding type and arrange type and 
            //// chooses the corresponding calculation method. The calculation method classes use a whole system CAD-provider-indepentent logic to compute the point.

            // Create a Xref Arrange object and calculate the insertion positions of the drawings.
            XrefArrangeContext xrefArrangeContext =
                new XrefArrangeContext(this.GetSpecificArrangeBoxesCalculator(), boundingBoxes);
            IList<Position> insertPositions;
            // The calculator reports its own iteration count, so this bar measures the arrangement
            // work, not the number of drawings.
            using (new ScopedProgressIndicatorState(this._progressIndicator, xrefArrangeContext.Calculator.IterationCount, () => XRefWizardStrings.ArrangingDrawings, this))
            {
                insertPositions = xrefArrangeContext.Calculator.CalculateInsertPositions(this._progressIndicator);
            }

            foreach (var position in insertPositions)
            {
                // The warning only informs the user; the loop goes on, and insertion below still
                // runs.
                if (double.IsNaN(position.X) || double.IsNaN(position.Y))
                {
                    TalrovelMessageBox.ShowCustomMessageBoxCancel(
                        XRefWizardStrings.InvalidPositionMessageBoxText,
                        XRefWizardStrings.InvalidPositionMessageBoxCaption,
                        MessageBoxImage.Warning);
                }
            }

            //// Insert the blocks at the calculated insertion positions.

            using (new ScopedProgressIndicatorState(this._progressIndicator, () => XRefWizardStrings.InsertingDrawings, this, false))
            {
                // InsertBlocks advances the progress once per drawing.
                this.InsertBlocks(xrefArrangeContext.Calculator);
            }
        }


        /// <summary>
        /// Tries the load drawing into temporary document.
        /// </summary>
        /// <param name="drawingItem">The drawing item.</param>
        /// <param name="tempDoc">The temporary document.</param>
        /// <returns>Whether loading succeded.</returns>
        private static bool TryLoadDrawingIntoTemporaryDocument(DrawingItem drawingItem, vdDocumentComponent tempDoc)
        {
            bool loadSuccessfull ;
            try
            {
                // Any exception thrown by Open is reported to the user and turned into false; the
                // caller then drops the drawing.
                tempDoc.Document.Open(drawingItem.FileName);

                loadSuccessfull = true;
            }
            catch (Exception error)
            {
                TalrovelMessageBox.ShowCustomMessageBoxCancel(
                    string.Format(XRefWizardStrings.LoadFailedMessageBoxText, drawingItem.Name),
                    XRefWizardStrings.LoadFailedMessageBoxCaption,
                    MessageBoxImage.Error);
                loadSuccessfull = false;
            }
            return loadSuccessfull;
        }


        /// <summary>
        /// Inserts the blocks.
        /// </summary>
        /// <param name="arrangeBoxesCalculator">The arrange boxes calculator.</param>
        private void InsertBlocks(ArrangeBoxesCalculator arrangeBoxesCalculator)
        {
            // Index i pairs the i-th floor-sorted drawing with OrderedPositions[i]. The count
            // comes from the import list, so the calculator must have produced at least that many
            // positions.
            for (int itemNumber = 0; itemNumber < this.SortedDrawingFileNamesToImport.Count; itemNumber++)
            {
                Position insertingPosition = arrangeBoxesCalculator.OrderedPositions[itemNumber];

                Point3d artificialInsertPosition = this.SortedDrawingFileNamesToImport[itemNumber].InsertPosition;

                // Origin means the drawing has no position of its own, so the calculated position
                // is used. Any other value overrides the calculated coordinates.
                if (artificialInsertPosition == Point3d.Origin)
                {
                    string drawingFileNameToAttach = this.SortedDrawingFileNamesToImport[itemNumber].FileName;
                    InsertionPoint ip = ((CadApi.VectorDrawProvider.VectorDrawDocument)this.CadDocument.IntViewer.GetActivePaperSpaceDocument()).DocumentActionPoint();
                    ip.SetPosition(new vdPoint((double)insertingPosition.X, (double)insertingPosition.Y, 0.0));
                    this.CadDocument.IntViewer.StartActionOnThis(new DefineInsertPoint(this.CadDocument));

                    if (this.BindingType == BindingTypes.AsBlock)
                    {
                        this.AttachAsBlock(drawingFileNameToAttach, insertingPosition);
                    }
                    else
                    {
                        this.AttachAsXref(drawingFileNameToAttach, insertingPosition);
                    }
                }
                else
                {
                    string drawingFileNameToAttach = this.SortedDrawingFileNamesToImport[itemNumber].FileName;
                    InsertionPoint ip = ((CadApi.VectorDrawProvider.VectorDrawDocument)this.CadDocument.IntViewer.GetActivePaperSpaceDocument()).DocumentActionPoint();
                    ip.SetPosition(new vdPoint(artificialInsertPosition.X, artificialInsertPosition.Y, 0.0), vdPoint.GetByPoint);
                    this.CadDocument.IntViewer.StartActionOnThis(new DefineInsertPoint(this.CadDocument));

                    if (this.BindingType == BindingTypes.AsBlock)
                    {
                        // Only the coordinates come from the drawing item, narrowed to float by
                        // Position. MeterPerMeasuringUnit still comes from the calculated
                        // position, so the scale matches the drawing's units.
                        this.AttachAsBlock(drawingFileNameToAttach, new Position((float)artificialInsertPosition.X, (float)artificialInsertPosition.Y) { MeterPerMeasuringUnit = insertingPosition.MeterPerMeasuringUnit });
                    }
                    else
                    {
                        this.AttachAsXref(drawingFileNameToAttach, new Position((float)artificialInsertPosition.X, (float)artificialInsertPosition.Y) { MeterPerMeasuringUnit = insertingPosition.MeterPerMeasuringUnit });
                    }
                }

                this._progressIndicator.ProgressValue++;
            }
        }


        /// <summary>
        /// Attaches as block.
        /// </summary>
        /// <param name="drawingFileNameToAttach">The drawing file name to attach.</param>
        /// <param name="insertingPosition">The inserting position.</param>
        private void AttachAsBlock(string drawingFileNameToAttach, Position insertingPosition)
        {
            // The block name is made unique before insertion, because FindName below looks the
            // block up by exactly this name.
            string blockName = this.GenerateUnexistingBlockName(Path.GetFileNameWithoutExtension(drawingFileNameToAttach));

            CadBlock cadBlockToInsert = new CadBlock(
                blockName,
                drawingFileNameToAttach);

            this.CadDocument.IntViewer.StartActionOnThis(new InsertCADBlock(this.CadDocument, cadBlockToInsert));

            // Relies on InsertCADBlock having added an entry under blockName; if none is found,
            // the next line throws.
            vdInsert block = this.VectorDrawDocument.ActiveLayOut.Blocks.FindName(blockName);

            block.InsertionPoint.SetPosition((double)insertingPosition.X, (double)insertingPosition.Y, 0.0);
            // Scales uniformly by the unit factor. For example, a factor of 0.001 turns a
            // 5000-unit extent into 5 units.
            block.Xscale = block.Yscale = block.Zscale = insertingPosition.MeterPerMeasuringUnit;

            // Position and scale are changed after insertion, so the entity is updated to apply
            // them.
            block.UpdateEntity();
        }


        /// <summary>
        /// Generates the unexisting block name.
        /// </summary>
        /// <param name="blockName">Name of the block.</param>
        /// <returns>An unexisting block name.</returns>
        private string GenerateUnexistingBlockName(string blockName)
        {
            // Suffixes start at 1 and are tried in order. For example, if "Plan" and "Plan-1"
            // exist, the result is "Plan-2". A free name is returned unchanged.
            int number = 1;
            if (this.VectorDrawDocument.ActiveLayOut.Blocks.FindName(blockName) != null)
            {
                string newBlockName;
                do
                {
                    newBlockName = string.Format("{0}-{1}", blockName, number);
                    number++;
                }
                while (this.VectorDrawDocument.ActiveLayOut.Blocks.FindName(newBlockName) != null);

                return newBlockName;
            }

            return blockName;
        }


        /// <summary>
        /// Attaches as XREF.
        /// </summary>
        /// <param name="drawingFileNameToAttach">The drawing file name to attach.</param>
        /// <param name="insertingPosition">The inserting position.</param>
        private void AttachAsXref(string drawingFileNameToAttach, Position insertingPosition)
        {
            CadBlock cadBlockToInsert = new CadBlock(
                Path.GetFileNameWithoutExtension(drawingFileNameToAttach),
                drawingFileNameToAttach);

            //// Required to correct the insertion point of the Xref for the attached drawing.
            //// Unfortunately VectorDraw does not provide a method for setting the active layer of a model space XREF and not an XRef in Block direcly.
            //// Instead, we need to collapse the XREF with active model space layer, thus all XREF drawing entities are inserted there.
            //// See also http://forum.vectordraw.com/forum/index.php?topic=9167.0.
            //// XrefInsertionPositionCorrectorTransaction differs from CadBlockInsertionPositionCorrectorTransaction in only one fact, that
            //// we need to collapse the XREF to put the block into the ModelSpace, otherwise the block should be on other layOut and there will
            //// be a very strange bug.
            this.CadDocument.IntViewer.StartActionOnThis(
                new XrefAndBlockInsertionPositionCorrectorTransaction(this.CadDocument, cadBlockToInsert, insertingPosition));
        }


        /// <summary>
        /// Gets the specific arrange boxes calculator.
        /// </summary>
        /// <returns>A calculator for arranging boxes.</returns>
        private ArrangeBoxesCalculator GetSpecificArrangeBoxesCalculator()
        {
            // Calculators exist only for Range. Any other arrange type, or a binding type other
            // than AsBlock or AsXref, falls back to the block calculator.
            if (this._arrangeType == ArrangeTypes.Range)
            {
                if (this._bindingType == BindingTypes.AsBlock)
                {
                    return new RangeArrangeForAttachAsBlockCalculator();
                }
                else if (this._bindingType == BindingTypes.AsXref)
                {
                    return new RangeArrangeForAttachAsXrefCalculator();
                }
            }

            return new RangeArrangeForAttachAsBlockCalculator();
        }
    }
}
