using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using System;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.CadApi;
using ZalroZo.EntityModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
	public abstract partial class BauteilAnbindungsStrategie : IBauteilAnbindungsStrategie
	{
		/// <summary>
		/// Der Anzahl an cm, um die man von einem ursprünglichen Rohr-Punkt Richtung Kreuzung wandern muss, um
		/// Rohre miteinander auf LuL-Symbole zu verbinden.
		/// </summary>
		protected const double AbstandZwischenDurchgeschleiftenLeitungen = 0.1;

		/// <summary>
		/// Erstellt eine neue Instanz von <see cref="BauteilAnbindungsStrategie"/>.
		/// </summary>
		/// <param name="localizedName">Der lokalisierte Anzeigename.</param>
		public BauteilAnbindungsStrategie(string localizedName)
		{
			LocalizedName = localizedName;
		}

		/// <summary>
		/// Liefert den (lokalisierten) Anzeigename dieser Strategie.
		/// </summary>
		public string LocalizedName { get; private set; }

		/// <summary>
		/// Gibt die globalen Einstellungen für die Anbindung.
		/// </summary>
		public virtual BauteilAnbindungsOptionen BauteilAnbindungsOptionen { get; set; }

		/// <summary>
		/// Bestimmt, ob an diese Anbindungsstrategie der übergebene Anbindungspunkt verbunden werden kann.
		/// </summary>
		public virtual bool CanConnect(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr)
		{
			return true; //Beckenverbindungen an Leitungen haben keinen check auf winkelrechtheit
		}

		/// <summary>
		/// Bestimmt die kürzestmögliche Anbindungsrichtung 
		/// </summary>
		protected Vector3d GetAnbindungsDirection(CadEntityConnection anzubindenderAnschluss, Point3d nearestRohrPoint)
		{
			var connectionDirection = anzubindenderAnschluss.GetAnbindungsWinkel().GetAnbindungsVektorAsVector3d();

			Vector3d betweenPoints = nearestRohrPoint - anzubindenderAnschluss.VerbindungsPunkt;
			double angleBetweenRohrPointAndAnchorToDirection = connectionDirection.GetAngleTo(betweenPoints);
			double angleBetweenRohrPointAndAnchorFromDirection = connectionDirection.TransformBy(Matrix3d.Rotation(Math.PI, connectionDirection, connectionDirection.Equals(Vector3d.ZAxis) ? Point3d.Origin : new Point3d(connectionDirection.X, connectionDirection.Y, 0.0))).GetAngleTo(betweenPoints);
			// The tolerance is in radians: 0.1 rad is about 5.7°.
			double tolerance = 0.1;
			bool isAnbindungsDirection = angleBetweenRohrPointAndAnchorToDirection >= 0 - tolerance && angleBetweenRohrPointAndAnchorToDirection <= Math.PI + tolerance;
			bool isAnbindungsDirectionReversed = angleBetweenRohrPointAndAnchorFromDirection >= 0 - tolerance && angleBetweenRohrPointAndAnchorFromDirection <= Math.PI + tolerance;
			Vector3d toDirection = anzubindenderAnschluss.GetAnbindungsWinkel().GetAnbindungsVektorAsVector3d();
			Vector3d fromDirection = toDirection.TransformBy(Matrix3d.Rotation(Math.PI, toDirection, toDirection.Equals(Vector3d.ZAxis) ? Point3d.Origin : new Point3d(toDirection.X, toDirection.Y, 0.0)));
			// If neither check holds, the candidate with the smaller angle to the pipe point wins.
			// Otherwise the reversed direction wins whenever its check holds.
			Vector3d anbindungsDirection = isAnbindungsDirection == false && isAnbindungsDirectionReversed == false ? (angleBetweenRohrPointAndAnchorToDirection < angleBetweenRohrPointAndAnchorFromDirection ? toDirection : fromDirection) : (isAnbindungsDirectionReversed ? fromDirection : toDirection);

			return anbindungsDirection;
		}

		/// <summary>
		/// Bestimmt den zu einem Anschlusspunkt nähesten Punkt auf einer Leitung .
		/// </summary>
		protected Point3d GetNearestRohrPoint(CadEntityConnection anzubindenderAnschluss, CadLine originalLeitung)
		{
			// Only the two end points of the line are candidates, not the foot of the
			// perpendicular.
			Point3d point = anzubindenderAnschluss.VerbindungsPunkt;

			Point3d originRohrpoint1 = originalLeitung.StartPoint;
			Point3d originRohrPoint2 = originalLeitung.EndPoint;

			// If both end points are equally far away, the start point is returned.
			Point3d nearestRohrPoint = GetClosestPoint(point, originRohrpoint1, originRohrPoint2);

			return nearestRohrPoint;
		}

		/// <summary>
		/// Bestimmt die Richtung zwischen zwei Punkten
		/// </summary>
		protected Vector3d? GetDirection(Point3d startPoint, Point3d endPoint)
		{
			// The result always has a value. It is a zero vector when both points coincide.
			return endPoint - startPoint;
		}

		/// <summary>
		/// Trennt eine Original-Messe-/Aktivleitung an einem Trennpunkt bzw. an zwei Trennpunkten auf.
		/// </summary>
		/// <param name="trennPunkt">Firstpunkt (theortisch) zum Auftrennen.</param>
		/// <param name="trennPunkt2">Optionaler zweiter Punkt der aufgetrennten Leitung</param>
		protected RohrsegmentEntity OriginalLeitungAuftrennen(CadDocument cadDocument, CadLine originalLeitung, Point3d trennPunkt, Point3d? trennPunkt2 = null)
		{
			Point3d point = trennPunkt; //Original-Messeleitung
			var originalLayerID = originalLeitung.LayerID;
			// Rohrtyp, Rohrart and Rohrnennweite are read before the line is split, so the clone
			// can receive them at step (2/2).
			var originalRohrtyp = originalLeitung.GetXDataByTalrovelCadName(DnCADConstants.Rohrtyp).ApplyOn(originalLeitung);//XData für umgeleitete Messeleitung (1/2)
			var originalRohrart = originalLeitung.GetXDataByTalrovelCadName(DnCADConstants.Rohrart).ApplyOn(originalLeitung);//XData für umgeleitete Messeleitung (1/2)
			var originalRohrnennweite = originalLeitung.GetXDataByTalrovelCadName(DnCADConstants.Rohrnennweite).ApplyOn(originalLeitung);//XData für umgeleitete Messeleitung (1/2)

			// The cloneable extension objects are collected before splitting and copied onto every
			// resulting segment.
			var cloneAbleds = originalLeitung.GetExtensionDictionaryWithCloneableObjects(cadDocument);
			var startPoint = originalLeitung.StartPoint;
			var endPoint = originalLeitung.EndPoint;
			var distance = startPoint.DistanceTo(endPoint);
			// This is the straight distance from the start point to trennPunkt. In the
			// single-point case trennPunkt is taken to lie on the line.
			var distance1 = startPoint.DistanceTo(point);

			RohrsegmentEntity updatedEntity = null;

			if (trennPunkt2 != null) //Mittenanbindung (z.B. ZKGs)
			{
				// This is always 50, the length of the Z offset. Example: distance1 = 120 gives
				// startDistance1ToStart = 70.
				var startDistanceToStart = startPoint.DistanceTo(startPoint.Add(new Vector3d(0, 0, -50)));
				var startDistance1ToStart = distance1 - startDistanceToStart;

				CadLine rohrsegment1Line = CadLineWrapper.NewLine(originalLeitung);
				// Segment 1 starts 50 below the start point. It ends distance1 - 50 along the line
				// direction, where segment 2 begins.
				rohrsegment1Line.StartPoint = startPoint.Add(new Vector3d(0, 0, -50));
				rohrsegment1Line.EndPoint = startPoint.Add(startPoint.GetVectorTo(endPoint).GetNormal() * startDistance1ToStart);

				CadLine rohrsegment2Line = CadLineWrapper.NewLine(originalLeitung);
				rohrsegment2Line.StartPoint = startPoint.Add(startPoint.GetVectorTo(endPoint).GetNormal() * startDistance1ToStart);
				// Segments 2 and 3 meet at trennPunkt2 raised by 50. Segment 3 ends 50 above the
				// original end point.
				rohrsegment2Line.EndPoint = ((Point3d)trennPunkt2).Add(new Vector3d(0, 0, 50));

				CadLine rohrsegment3Line = CadLineWrapper.NewLine(originalLeitung);
				rohrsegment3Line.StartPoint = ((Point3d)trennPunkt2).Add(new Vector3d(0, 0, 50));
				rohrsegment3Line.EndPoint = endPoint.Add(new Vector3d(0, 0, 50));

				//OV/RV-Leitung 1
				var original2 = (CadLine)originalLeitung.Create(cadDocument);

				OriginalLeitungIfYouCan(originalLeitung, rohrsegment1Line, false);

				//OV/RV-Leitung 2
				OriginalLeitungIfYouCan(original2, rohrsegment3Line, true);

				//Events-RV/OV des XData kopieren
				foreach (var cloneAbled in cloneAbleds)
				{
					cloneAbled.CloneTo(rohrsegment1Line);
					cloneAbled.CloneTo(rohrsegment2Line);
					cloneAbled.CloneTo(rohrsegment3Line);
				}

				// In the two-point case the middle segment is returned. The outer segments are
				// written back onto the original lines. The result is null if the created entity
				// is not a RohrsegmentEntity.
				updatedEntity = StudioCadUtilities.CreateEntityFromCad((dynamic)rohrsegment2Line) as RohrsegmentEntity;
			}
			else //normale Anbindung (z.B. GKKs)
			{
				//Einfügepunkt zu nah an einem Leitungs-Ende, daher kein Split
				if (Math.Abs(distance1 - distance) <= 5 || distance1 <= 0.15)
					return null;

				//Sicherheitsabstand in Richtung Leitungs-Ende
				var vectorWithSafetyDistance = startPoint.GetVectorTo(endPoint).GetNormal() * (distance1 - 5.0);
				// The first part ends 5 before trennPunkt. Example: distance1 = 40 ends it 35 from
				// the start. On a 100-long line a trennPunkt at 96 is rejected above.
				var endPointWithSafetyDistance = startPoint + vectorWithSafetyDistance;

				//OV/RV-Leitung 1
				OriginalLeitungIfYouCan(originalLeitung, startPoint, endPointWithSafetyDistance);

				//OV/RV-Leitung 2
				OriginalLeitungIfYouCan(originalLeitung, point, endPoint);

				// The clone gets the XData captured before the split and the original layer, so it
				// matches the original pipe.
				var clonedLeitung = (CadLine)originalLeitung.Create(cadDocument);
				clonedLeitung.GetXDataByTalrovelCadName(DnCADConstants.Rohrtyp).ApplyOn(clonedLeitung).CopyFrom(originalRohrtyp);//XData für umgeleitete Messeleitung (2/2)
				clonedLeitung.GetXDataByTalrovelCadName(DnCADConstants.Rohrart).ApplyOn(clonedLeitung).CopyFrom(originalRohrart);//XData für umgeleitete Messeleitung (2/2)
				clonedLeitung.GetXDataByTalrovelCadName(DnCADConstants.Rohrnennweite).ApplyOn(clonedLeitung).CopyFrom(originalRohrnennweite);//XData für umgeleitete Messeleitung (2/2)
				clonedLeitung.LayerID = originalLayerID;
				clonedLeitung.Update();

				//Events-RV/OV des XData kopieren
				foreach (var cloneAbled in cloneAbleds)
				{
					cloneAbled.CloneTo(originalLeitung);
					cloneAbled.CloneTo(clonedLeitung);
				}

				// The clone, not the shortened original, is returned as the updated entity.
				updatedEntity = StudioCadUtilities.CreateEntityFromCad((dynamic)clonedLeitung) as RohrsegmentEntity;
			}

			return updatedEntity;
		}

		/// <summary>
		/// Bestimmt den Punkt der kürzesten Distanz von einem übergebenem Referenzpunkt zu mehreren anderen Punkten.
		/// </summary>
		private Point3d GetClosestPoint(Point3d refPoint, params Point3d[] otherPoints)
		{
			// Throws InvalidOperationException if no points are passed.
			return otherPoints.OrderBy(p => p.DistanceTo(refPoint)).First();
		}

		/// <summary>
		/// Bestimmt den Abstandsvektor für zwei durchgeschleiftete Rohre, wenn es sich bei der Zielentity (Bauteil) um ein LuL-Symbol handelt.
		/// Wenn es sich um ein anderes Symbol handelt oder durch die Suche kein LuL-Symbol gefunden wird, wird der Abstandsvektor auf (0,0,0) gesetzt, um keine Verschiebung vornehmen zu müssen.
		/// </summary>
		/// <param name="bauteil"></param>
		/// <param name="anzuschliessenderAnschluss"></param>
		/// <param name="anzubindendeLeitung"></param>
		/// <param name="anbindungsDirection"></param>
		/// <returns>Der Abstandsvektor.</returns>
		protected Vector3d GetAbstandsVectorZwischenDurchgeschleiftenLeitungen(RohrnetzBaseEntity bauteil, CadEntityConnection anzuschliessenderAnschluss, CadLine anzubindendeLeitung, Vector3d anbindungsDirection)
		{
			CadEntity symbol = bauteil;
			// Child symbols are searched only for symbol entities whose connection has a SymbolId.
			// Otherwise the component itself is checked.
			if (bauteil.IsRohrnetzSymbolEntity && anzuschliessenderAnschluss.SymbolId != null)//LuL und Becken mit hydraulischem Abgleich (und weitere bereits bestehende und neue Symbole)
			{
				var childrenSymbols = bauteil.CalculateChildrenFromAnchorPointAndFacette();
				// An armature-combination child takes precedence. Only if none exists is a child
				// whose content path ends in "_lul.dwg", ignoring case, used.
				var aswSymbol = childrenSymbols.FirstOrDefault(c => c is RohrnetzEntity && c.SymbolId != null && ((RohrnetzEntity)c).IsLuftArmaturenKombination);

				if (aswSymbol == null)             //LuL ist nicht in einer ASW vorhanden 
				{
					aswSymbol = childrenSymbols.FirstOrDefault(c => c is RohrnetzEntity && c.SymbolId != null && ((RohrnetzEntity)c).RohrnetzCad.SymbolContentPath.ToLower().EndsWith("_lul.dwg"));
				}

				if (aswSymbol != null)
					symbol = aswSymbol;
			}

			// This offset applies only to LuL symbols. Every other symbol returns a zero vector.
			var distance = 0.2;

			//Berechnung auf Basis des Durchschnitts-Vektors(mittelliniengleiche Rohre) von der Leitung und der Bauteil-Anbindungsrichtung
			if (symbol.SymbolId != SymbolID.LuL_ResourceId)
			{
				distance = 0.0;
				return new Vector3d(distance, distance, 0);
			}
			else if (symbol is RohrnetzEntity && ((RohrnetzEntity)bauteil).IsLuftArmaturenKombination == false)
			{
				((RohrnetzEntity)bauteil).IsLuftArmaturenKombination = ((int)anzuschliessenderAnschluss.RohrnetzConnection.Subtype > 0); 
			}

			Vector3d endRohrDirection = anzubindendeLeitung.EndPoint - anzubindendeLeitung.StartPoint;
			endRohrDirection = endRohrDirection.GetNormal();

			var angleBetweenVectors = endRohrDirection.GetAngleTo(anbindungsDirection);

			// The correction applies only between 2° and 178° (about 0.0349 to 3.1067 rad), so
			// nearly parallel pipes keep the plain offset.
			if (angleBetweenVectors >= (Math.PI / 180) * 2 && angleBetweenVectors <= (180 - 2) * (Math.PI / 180))
			{
				// Only one axis is corrected, X before Y. Example: direction (0.6, 0.8) gives
				// (0.3, 0.4), so distance = 0.2 - 0.3 = -0.1.
				var begradigungsVector = endRohrDirection * 0.5;
				//Begradigungsvektor der durch die sehr geringe Richtungsabweichung auf der X-und Y-Achse um > 0.5 cm getrennten Rohre?
				if (Math.Abs(begradigungsVector.X) > 0.005)
				{
					distance -= begradigungsVector.X;
				}
				else if (Math.Abs(begradigungsVector.Y) > 0.005)
				{
					distance -= begradigungsVector.Y;
				}
			}

			// X and Y always get the same value, and Z is never shifted.
			var abstandsVector = new Vector3d(distance, distance, 0);
			return abstandsVector;
		}
	}
}
