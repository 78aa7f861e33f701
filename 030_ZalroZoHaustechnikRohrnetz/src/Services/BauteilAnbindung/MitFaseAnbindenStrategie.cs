/*
 * Creates a straight line from a fitting's connection point toward the closest point of the pipe,
 * in the direction GetAnbindungsDirection chooses. The line copies the pipe's layer and extended
 * data, the pipe's elevation is set to the end point's Z, and the line is returned as a
 * RohrsegmentEntity.
 */
using ZalroZo.CadApi;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
	public class MitFaseAnbindenStrategie : BauteilAnbindungsStrategie
	{
		public override RohrsegmentEntity ErstelleAnbindung(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument)
		{
			var point = anzubindenderAnschluss.VerbindungsPunkt;
			var nearestRohrPoint = anzubindendesRohr.GetClosestPoint(point);
			var distance = nearestRohrPoint.DistanceTo(point);
			Vector3d anbindungsDirection = GetAnbindungsDirection(anzubindenderAnschluss, nearestRohrPoint);

			// Stops short of the pipe by the connection diameter: distance 30 and Diameter 2 give
			// an end point 28 along the direction. With no diameter the line runs the full
			// distance.
			var endPoint = point + (anbindungsDirection * (distance - (anzubindenderAnschluss.Diameter ?? 0)));

			var line = CadLineWrapper.NewLine();
			// Only X and Y are taken here, so the points' Z values are dropped.
			line.Points = new[]
			{
				new Point2d(point.X, point.Y), 
				new Point2d(endPoint.X, endPoint.Y),
			};
			line.LayerID = anzubindendesRohr.LayerID;
			line.Id = 0;
			line.MessageId = 0;
			line.DocumentId = 0;
			var extendedData = anzubindendesRohr.CloneExtendedData(cadDocument);
			extendedData.ApplyOn(line);
			line.Update();
			((CadLine)anzubindendesRohr.RohrsegmentCad).Elevation += endPoint.Z - ((CadLine)anzubindendesRohr.RohrsegmentCad).Elevation;
			((CadLine)anzubindendesRohr.RohrsegmentCad).Update();

			var updatedEntity = StudioCadUtilities.CreateEntityFromCad((dynamic)line);

			return updatedEntity as RohrsegmentEntity;
		}
	}
}
