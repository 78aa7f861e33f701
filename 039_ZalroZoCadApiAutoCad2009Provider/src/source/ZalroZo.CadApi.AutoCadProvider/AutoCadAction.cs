using System.Collections.Generic;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Collections;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;


using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.CadApi.AutoCadProvider
{
	internal class AutoCadAction : CadUserActions
	{
		#region private methods ++++++++++++++++++++++++++++++++++++
		AutoCadDocument AutoCadDocument
		{
			get { return Document as AutoCadDocument; }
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
			return null;
		}

		public override void InsertXRef()
		{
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
			return null;
		}
		public override double? MeasureLength(string prompt, bool useDocumentScaleFactor = true)
		{
			return null;
		}

		public override IEnumerable<string> InsertMultiline(string firstPrompt, string nextPrompts, IEnumerable<TrassenItem> multiLineItems)
		{
			return null;
		}

		#region selecting something //+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++
		public override
		CadLine StartTwoConnectedPointSelection(string prompt, string layerID = null, Point3d? startPointInWorldCoordinates = null)
		{
			return null;
		}

		public override CadHandleCollection StartCrossingBoxSelection(string prompt1, string prompt2)
		{
			return null;
		}

		public override CadHandleCollection StartMultipleSelection(string prompt)
		{
			return null;
		}

		public override PickBoxSelectionResult StartPickBoxSelection(string prompt)
		{
			return null;
		}

		public override BoundingBox StartFrameCreation(string prompt1, string prompt2)
		{
			return null;
		}

		public override Point3d? StartOnePointSelection(string prompt1)
		{
			return null;
		}

		public override Point3d[] StartTwoPointSelection(string prompt1, string prompt2)
		{
			return null;
		}
		#endregion otherCommands //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

		public override void DrawLine()
		{
		}

		public override void EditMultitext()
		{
		}

		public override void InsertMultitext()
		{
		}

		#endregion
	}
}
