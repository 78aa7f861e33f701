/*
 * Carries out the CAD API's user actions against the active AutoCAD drawing. Point, distance and
 * selection prompts go through the active document's Editor, and a prompt result whose status is
 * not OK becomes null. Selections are turned into handle collections built from each object's
 * handle string. Block insertion opens a transaction on the working database, appends a reference
 * to model space and commits it. Drawing and text-editing commands are sent as command strings
 * through AutoCadDocument.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Collections;
using Teigha.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Teigha.Geometry;


using ZalroZo.CadApi;
using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider
{
	internal class AutoCadAction : CadUserActions
	{
		#region private methods ++++++++++++++++++++++++++++++++++++
		/// <summary>
		/// The cast gives null when Document is not an AutoCadDocument, so the command-sending
		/// methods below depend on it being one.
		/// </summary>
		AutoCadDocument AutoCadDocument
		{
			get { return Document as AutoCadDocument; }
		}

		/// <summary>
		/// The command line and input of the active drawing in AutoCAD, where the user works.
		/// </summary>
		Editor Editor
		{
			// Read on every access, so each prompt goes to whichever drawing is active at the
			// moment of the call.
			get { return Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor; }
		}

		PromptPointResult GetNextPoint(string prompt, Point3d lastPoint)
		{
			// With the base point set, AutoCAD draws a rubber-band line from the previous point
			// while the user picks the next one.
			return Editor.GetPoint(new PromptPointOptions(prompt) { BasePoint = lastPoint, UseBasePoint = true });
		}

		CadHandleCollection ToHandleCollection(PromptSelectionResult selection)
		{
			// A cancelled or failed selection yields null rather than an empty collection, so
			// callers must check for null.
			if (selection.Status != PromptStatus.OK)
			{
				return null;
			}
			CadHandleCollection handles = Document.CreateHandleCollection();
			foreach (ObjectId id in selection.Value.GetObjectIds())
			{
				// Handles are stored in their string form, the same form InsertExistingBlock
				// returns.
				handles.Add(new CadHandle(id.Handle.ToString()));
			}
			return handles;
		}
		#endregion

		#region public and overridden methods ++++++++++++++++++++++

		public override bool CreateUserBlock()
		{
			return true;
		}

		public override string GetDwgFileNameFromUser(string title, string initialDirectory)
		{
			return null;
		}

		public override string InsertExistingBlock(string existingBlockname)
		{
			// A cancelled pick returns null before the database is touched.
			PromptPointResult position = Editor.GetPoint("Einfügepunkt angeben");
			if (position.Status != PromptStatus.OK)
			{
				return null;
			}
			// Works on the working database rather than on Document, inside one transaction that
			// is committed only after the reference is added.
			Database database = HostApplicationServices.WorkingDatabase;
			using (Transaction transaction = database.TransactionManager.StartTransaction())
			{
				var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
				// The block definition is looked up by name in the block table and placed at the
				// picked point.
				var blockReference = new BlockReference(position.Value, blockTable[existingBlockname]);
				((BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite)).AppendEntity(blockReference);
				// Registers the new entity with the transaction so that it is committed together
				// with the model space change.
				transaction.AddNewlyCreatedDBObject(blockReference, true);
				transaction.Commit();
				return blockReference.Handle.ToString();
			}
		}

		public override void InsertXRef()
		{
			// The "_." prefix calls the built-in command under its global name, and the trailing
			// space acts as Enter to start it.
			AutoCadDocument.SendSynchronCommand("_.XATTACH ");
		}

		#region insertion of blockReferences //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

		public override bool InsertBlockReferenceOrtho(string prompt, CadBlockReference cadBlockReference,
			Point3d orthobasePoint, double rotationStepInDegree = 0.0, bool insert = true)
		{
			return true;
		}

		public override bool InsertBlockReference(string prompt, CadBlockReference cadBlockReference,
			double angleInDegree = 0.0, bool insert = true)
		{
			return true;
		}

		#endregion

		public override CadPolyLine StartPolyLineCreation(string promptFirstPoint, string promptNextPoint)
		{
			var points = new List<Point3d>();
			PromptPointResult point = Editor.GetPoint(promptFirstPoint);
			// Keeps asking until the user cancels or ends input, using each point as the base for
			// the next. Three picks then Enter give three points and a polyline, while a single
			// pick then Esc gives null.
			while (point.Status == PromptStatus.OK)
			{
				points.Add(point.Value);
				point = GetNextPoint(promptNextPoint, point.Value);
			}
			return points.Count > 1 ? new CadPolyLine(points) : null;
		}
		public override double? MeasureLength(string prompt, bool useDocumentScaleFactor = true)
		{
			PromptDoubleResult length = Editor.GetDistance(prompt);
			return length.Status == PromptStatus.OK ? length.Value : (double?)null;
		}

		public override IEnumerable<string> InsertMultiline(string firstPrompt, string nextPrompts, IEnumerable<TrassenItem> multiLineItems)
		{
			return null;
		}

		#region selecting something //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
		public override
		CadLine StartTwoConnectedPointSelection(string prompt, string layerID = null, Point3d? startPointInWorldCoordinates = null)
		{
			// A given start point skips the first prompt, and the same prompt text is used for
			// both points.
			Point3d? startPoint = startPointInWorldCoordinates ?? StartOnePointSelection(prompt);
			if (startPoint == null)
			{
				return null;
			}
			PromptPointResult endPoint = GetNextPoint(prompt, startPoint.Value);
			return endPoint.Status == PromptStatus.OK ? new CadLine(layerID, startPoint.Value, endPoint.Value) : null;
		}

		public override CadHandleCollection StartCrossingBoxSelection(string prompt1, string prompt2)
		{
			BoundingBox frame = StartFrameCreation(prompt1, prompt2);
			// The frame's MinPoint and MaxPoint become the crossing window, so any object touching
			// it is selected.
			return frame == null ? null : ToHandleCollection(Editor.SelectCrossingWindow(frame.MinPoint, frame.MaxPoint));
		}

		public override CadHandleCollection StartMultipleSelection(string prompt)
		{
			return ToHandleCollection(Editor.GetSelection(new PromptSelectionOptions { MessageForAdding = prompt }));
		}

		public override PickBoxSelectionResult StartPickBoxSelection(string prompt)
		{
			// SingleOnly ends the selection after one pick. The picked handles are then marked as
			// selected through the document's SelectObjectCommand.
			CadHandleCollection handles = ToHandleCollection(Editor.GetSelection(new PromptSelectionOptions { MessageForAdding = prompt, SingleOnly = true }));
			if (handles != null)
			{
				Document.SelectObjectCommand.Execute(new SelectObjectsByHandleParam(new Selection { Objects = handles }));
			}
			// The second argument is true exactly when nothing was selected.
			return new PickBoxSelectionResult(new CadCommandContext { CurrentDocument = Document }, handles == null);
		}

		public override BoundingBox StartFrameCreation(string prompt1, string prompt2)
		{
			Point3d? corner = StartOnePointSelection(prompt1);
			if (corner == null)
			{
				return null;
			}
			// GetCorner shows a rectangle from the first corner. Both corners, in whatever order
			// they were picked, go to BoundingBox.FromPoints.
			PromptPointResult otherCorner = Editor.GetCorner(prompt2, corner.Value);
			return otherCorner.Status == PromptStatus.OK ? BoundingBox.FromPoints(new[] { corner.Value, otherCorner.Value }) : null;
		}

		public override Point3d? StartOnePointSelection(string prompt1)
		{
			PromptPointResult point = Editor.GetPoint(prompt1);
			return point.Status == PromptStatus.OK ? point.Value : (Point3d?)null;
		}

		public override Point3d[] StartTwoPointSelection(string prompt1, string prompt2)
		{
			Point3d? firstPoint = StartOnePointSelection(prompt1);
			if (firstPoint == null)
			{
				return null;
			}
			PromptPointResult secondPoint = GetNextPoint(prompt2, firstPoint.Value);
			// Gives both points in pick order, or null if either pick was cancelled.
			return secondPoint.Status == PromptStatus.OK ? new[] { firstPoint.Value, secondPoint.Value } : null;
		}
		#endregion otherCommands //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

		public override void DrawLine()
		{
			// Runs the same way as InsertXRef, handing AutoCAD's own command the rest of the user
			// input.
			AutoCadDocument.SendSynchronCommand("_.LINE ");
		}

		public override void EditMultitext()
		{
			AutoCadDocument.SendSynchronCommand("_.MTEDIT ");
		}

		public override void InsertMultitext()
		{
			AutoCadDocument.SendSynchronCommand("_.MTEXT ");
		}

		#endregion
	}
}
