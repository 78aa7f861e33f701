/*
 * Models one connection point of a CAD entity: its position, height, direction and the names of
 * the layers it may attach to. Almost every method reaches the drawing through
 * ParentEntity.UnderlyingCadDocument, so ParentEntity must be set first. Layer checks work on
 * names. A layer id is first resolved to its name in the document, then compared with
 * AnschliessbareLayer. Connected entities come from the document's entity collection, and the pipe
 * and bounding-box queries build on that list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Rohrnetz.Services;
using Teigha.Geometry;
using System.Windows;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
	[Serializable()]
	public partial class CadEntityConnection
	{
		#region Properties

		[XmlIgnore()]
		public Point3d RelativerVerbindungsPunkt { get; set; }

		[XmlIgnore()]
		public Point3d VerbindungsPunkt { get; set; }

		[Browsable(false)]
		public double[] InternalPosition { get; set; }

		[Category("Technische Daten")]
		public double GeodaetischeHoehe { get; set; }

		[Category("Technische Daten")]
		public Direction Direction { get; set; }

		[Browsable(false)]
		public byte Id { get; set; }

		[Category("Technische Daten")]
		public string[] AnschliessbareLayer
		{
			get { return _anschliessbareLayer; }
			set { _anschliessbareLayer = value; }
		}

		public string LayerID
		{
			get {
				// Walks AnschliessbareLayer in order and returns the id of the first name that
				// exists as a layer in the document. Names with no layer are skipped. If list
				// {"A","B"} has only B in the drawing, the result is B's id; if neither exists,
				// the result is null.
				var cadDoc = ConnectionDocumentHelper.TryGetCadDocument(this.ParentEntity.UnderlyingCadDocument);
				return AnschliessbareLayer
					.Select(p => {
						var layer = cadDoc.Layers.GetElements().FirstOrDefault(l => l.Name == p);
						return layer == null ? null : layer.Id;
					})
					.FirstOrDefault(p => p != null);
			}
		}

		private string[] _anschliessbareLayer;

		[XmlIgnore(), Browsable(false)]
		public CadEntity ParentEntity { get; set; }
		#endregion

		#region Methods
		public bool IsConnected()
		{
			// Connected means any connection in the document carries an InternalId equal to this
			// byte Id.
			var con = this.ParentEntity.UnderlyingCadDocument.AsCadDocument().Connections.FirstOrDefault(c => c.InternalId == this.Id);
			if (con != null)
				return true;

			return false;
		}
		public virtual IEnumerable<RohrsegmentEntity> GetConnectedRohre()
		{
			// Narrows the connected entities to pipe segments; any other entity type is dropped.
			return from e in GetConnectedEntities()
				   where e is RohrsegmentEntity
				   select e as RohrsegmentEntity;
		}

		public virtual IEnumerable<RohrnetzBaseEntity> GetConnectedEntities()
		{
			return this.ParentEntity.UnderlyingCadDocument
				.AsCadDocument()
				.Entities.GetConnectedEntitiesFromCadObject<RohrnetzBaseEntity>(this.ParentEntity);
		}

		public virtual BoundingBox GetBoundingBox()
		{
			var cadDoc = this.ParentEntity.UnderlyingCadDocument.AsCadDocument();
			var c = this;

			// For each entity connected to the parent, asks the parent for the connection points
			// against that entity's graphic object, and keeps only the point parts (Item2). The
			// box is built over the points of all entities together.
			var boundingBox = cadDoc
				.Entities.GetConnectedEntitiesFromCadObject<RohrnetzBaseEntity>(c.ParentEntity)
				.Select(p => new { entity = p, obj = p.UnderlyingCadObject as CadGraphicObject })
				.Select(b => new {
					entity = b.entity, 
					pointsOnEntity = this.ParentEntity.CalculateConnectionPoints(new CadGraphicObject[] { b.obj })
				})
				.SelectMany(p => p.pointsOnEntity.Select(pt => pt.Item2))
				.GetBoundingBox();
			return boundingBox;
		}

		public bool CanConnectTo(RohrsegmentEntity rohr)
		{
			// The pipe is judged by its layer id, which CanConnect turns into a name before
			// matching.
			return CanConnect(rohr.LayerID);
		}

		public bool CanConnect(string cadLayerId)
		{
			var cadDoc = this.ParentEntity.UnderlyingCadDocument.AsCadDocument();
			// Returns false when the document has no layer collection or when no layer has this
			// id, so unknown ids never match.
			if (cadDoc.Layers == null)
				return false;

			var cadLayer = cadDoc
				.Layers
				.GetElements()
				.FirstOrDefault(l => l.Id == cadLayerId);

			if (cadLayer == null)
				return false; 

			return this.CanConnectToOnOfThisLayers(cadLayer.Name);
		}

		public bool CanConnectToOnOfThisLayers(params string[] layer)
		{
			if (this.AnschliessbareLayer == null)
				return false;

			// Exact, case-sensitive name comparison; one shared name is enough. List {"A","B"}
			// against ("B","C") gives true.
			var matchingLayer = from p in this.AnschliessbareLayer
							  from l in layer
							  where p == l
							  select p;

			return matchingLayer.Count() > 0;
		}
		#endregion

		public void SetConnectionTypeFromDpni(string connectionType)
		{
			// Replaces the whole list with the document's available layer names that equal
			// connectionType, ignoring case. Names keep the document's spelling. If nothing
			// matches, the list becomes empty and later layer checks fail.
			this.AnschliessbareLayer = (from t in ConnectionDocumentHelper.GetAvailableCadLayers(this.ParentEntity.UnderlyingCadDocument.AsCadDocument())
										where String.Compare(t.Name, connectionType, StringComparison.InvariantCultureIgnoreCase) == 0
										select t.Name).ToArray();
		}

		public string GetConnectionTypeForDpni()
		{
			// First allowed layer name, or null when the list is empty.
			return this.AnschliessbareLayer.FirstOrDefault();
		}

		public override string ToString()
		{
			// Formats as "(A,B)", or "()" when no list is set.
			if (this.AnschliessbareLayer == null)
				return "()";

			var anschListe = from t in AnschliessbareLayer
							 select t;

			return "(" + String.Join(",", anschListe.ToArray()) + ")";

		}
	}
}
