using System;
using System.Xml.Serialization;
using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Attributes;
using ZalroZo.EntityModel.Elements;
using ZalroZo.EntityModel.Entities.MarkerEntities;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.Rohrnetz.Services;

namespace ZalroZo.Haustechnik.Rohrnetz.Entities
{
	public partial class CadEntityConnection : ICadEntityConnection
	{
		#region Constructors

		/// <summary>
		/// Parameterless constructor, which XmlSerializer requires.
		/// </summary>
		public CadEntityConnection()
		{
		}

		/// <summary>
		/// Ein Anschluss am Stützpunkt einer Linie.
		/// </summary>
		public CadEntityConnection(Point3d vertex, CadLine cadLine)
		{
			VerbindungsPunkt = vertex;
			CadObject = cadLine;
		}

		/// <summary>
		/// Der Anschluss eines Objekts am Start- oder Endpunkt seiner Linie.
		/// </summary>
		public CadEntityConnection(CadLine cadLine, RohrnetzBaseEntity entity, ConnectionPointEnum connectionPoint)
			: this(connectionPoint == ConnectionPointEnum.StartPoint ? cadLine.StartPoint : cadLine.EndPoint, cadLine)
		{
			// Parent and source are the same entity. Element needs ParentEntity set before its
			// first access, so connections from the other constructors must set it first.
			ParentEntity = entity;
			SourceEntity = entity;
		}

		#endregion

		#region Connected pipe

		/// <summary>
		/// Die Linie, die an den Anschluss angeschlossen ist.
		/// </summary>
		[XmlIgnore]
		public CadLine CadObject { get; set; }

		/// <summary>
		/// Der Handle der angeschlossenen Linie als Text.
		/// </summary>
		[XmlIgnore]
		public string CadObjectId
		{
			// null when there is no line or the line has no handle.
			get { return CadObject == null || CadObject.Handle == null ? null : CadObject.Handle.Value; }
		}

		/// <summary>
		/// Die Id des Layers, auf dem die angeschlossene Leitung liegen muss.
		/// </summary>
		[XmlIgnore]
		public string INeedLayerID
		{
			// Returns the same value as LayerID.
			get { return LayerID; }
		}

		/// <summary>
		/// Der Außendurchmesser des Anschlusses, <c>null</c>, wenn er nicht bekannt ist.
		/// </summary>
		public double? Diameter { get; set; }

		/// <summary>
		/// Das Medium des Rohrnetzes, an das der Anschluss angeschlossen werden kann.
		/// </summary>
		public RohrnetzMedium RohrnetzMedium { get; set; }

		/// <summary>
		/// Die Beschreibung des Anschlusspunkts aus der Symbolbibliothek, mit der Verbindung ins Rohrnetz.
		/// </summary>
		[XmlIgnore]
		public AnschlusspunktBeschreiber BeschreiberAnschlusspunkt { get; set; }

		/// <summary>
		/// Die Verbindung des Anschlusses ins Rohrnetz, <c>null</c>, wenn er offen ist.
		/// </summary>
		[XmlIgnore]
		public RohrnetzConnection RohrnetzConnection
		{
			get { return BeschreiberAnschlusspunkt == null ? null : BeschreiberAnschlusspunkt.RohrnetzConnection; }
		}

		/// <summary>
		/// Die Id des Symbols, zu dem der Anschluss gehört.
		/// </summary>
		public string SymbolId { get; set; }

		/// <summary>
		/// Die Richtung, in der eine Leitung den Anschluss verlässt: vom Einfügepunkt des Symbols zum Anschlusspunkt.
		/// </summary>
		public AnbindungsWinkel GetAnbindungsWinkel()
		{
			// Degrees counterclockwise from the X axis, in (-180, 180]. For example, (0, 1) gives
			// 90, (-1, 0) gives 180, (0, -1) gives -90, and (0, 0) gives 0.
			return new AnbindungsWinkel(Math.Atan2(RelativerVerbindungsPunkt.Y, RelativerVerbindungsPunkt.X) * 180 / Math.PI);
		}

		#endregion

		#region Marker

		private ArrowMarkerEntity _ownerEntity;

		/// <summary>
		/// Die Markierung (ein Pfeil) des Anschlusses in der Zeichnung.
		/// </summary>
		[XmlIgnore]
		public ArrowMarkerEntity OwnerEntity
		{
			// Created on first access from the parent's handle and the connection point at that
			// moment. It is not rebuilt when either changes later. Without a parent, the marker
			// gets a null handle.
			get { return _ownerEntity ?? (_ownerEntity = new ArrowMarkerEntity(ParentEntity == null ? null : ParentEntity.CadObjectId, VerbindungsPunkt)); }
		}

		#endregion

		#region Attribute container of the Norm-Erkenner

		/// <summary>
		/// Das Element des Anschlusses im Attributcontainer seines Objekts: seine Position und seine Attribute (die Position
		/// als die eines Unikats, das Gewerk des Layers seines Objekts).
		/// </summary>
		[XmlIgnore]
		public EntityElement Element
		{
			get
			{
				if (_element == null)
				{
					// The element's position is read through the lambda, so it follows
					// VerbindungsPunkt. The attribute keeps the point as it was at creation.
					_element = new EntityElement(() => VerbindungsPunkt) { Attributes = { new UnikatPositionAttribute(VerbindungsPunkt) } };
					// ParentEntity must not be null here. The Gewerk attribute is added only when
					// the layer is found and has a GewerkId.
					LogicalLayer layer = LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId(ParentEntity.LayerID);
					if (layer != null && layer.GewerkId != null)
					{
						_element.Attributes.Add(new GewerkIdAttribute((int)layer.GewerkId.Value));
					}
				}
				return _element;
			}
		}

		private EntityElement _element;

		#endregion

		#region Model builder

		/// <summary>
		/// Die Geometrie des Anschlusses im Modell: seine Nachbarn und seine Attribute.
		/// </summary>
		[XmlIgnore]
		public ConnectionGeometrie Geometrie
		{
			// Created empty on first access and kept afterwards.
			get { return _geometrie ?? (_geometrie = new ConnectionGeometrie()); }
		}

		private ConnectionGeometrie _geometrie;

		/// <summary>
		/// Die Id der Verbindung im Modell.
		/// </summary>
		public string ConnectionId { get; set; }

		/// <summary>
		/// Die Geometrie, an die angeschlossen ist: die Strecke der angeschlossenen Linie.
		/// </summary>
		[XmlIgnore]
		public object TargetEntityAsGeometrie
		{
			// null when no line is attached.
			get { return CadObject == null ? null : CadObject.LineSegment; }
		}

		/// <summary>
		/// Das Objekt, von dem die Verbindung ausgeht.
		/// </summary>
		[XmlIgnore]
		public RohrnetzBaseEntity SourceEntity { get; set; }

		/// <summary>
		/// Das Symbol, an das die Verbindung angeschlossen ist.
		/// </summary>
		[XmlIgnore]
		public RohrnetzBaseEntity TargetSymbolEntity { get; set; }

		#endregion
	}
}
