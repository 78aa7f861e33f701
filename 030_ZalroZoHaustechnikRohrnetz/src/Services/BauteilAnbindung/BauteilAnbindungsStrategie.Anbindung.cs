using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using Teigha.Geometry;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
	public abstract partial class BauteilAnbindungsStrategie
	{
		/// <summary>
		/// Erstellt eine Strategie ohne eigenen Anzeigenamen.
		/// </summary>
		protected BauteilAnbindungsStrategie()
			: this(null)
		{
		}

		/// <summary>
		/// Bindet den Anschluss eines Bauteils an das Rohr an.
		/// </summary>
		/// <param name="anzubindenderAnschluss">Der Anschluss des Bauteils.</param>
		/// <param name="anzubindendesRohr">Das Rohr, an das angebunden wird.</param>
		/// <param name="cadDocument">Die Zeichnung, in der die Anbindung erstellt wird.</param>
		/// <returns>Das Rohr der Anbindung, <c>null</c>, wenn keines erstellt wurde.</returns>
		public abstract RohrsegmentEntity ErstelleAnbindung(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument);

		/// <summary>
		/// Zeichnet eine Leitung vom Anschluss zum Punkt auf den Layer des Rohrs; der Anschluss ist damit angebunden.
		/// </summary>
		/// <returns>Das Rohr der Leitung.</returns>
		protected RohrsegmentEntity ZeichneAnbindungsleitung(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument, Point3d endPunkt)
		{
			var leitung = new CadLine(anzubindendesRohr.LayerID, anzubindenderAnschluss.VerbindungsPunkt, endPunkt);
			cadDocument.ModelSpace.AddGraphicObject(leitung);
			anzubindenderAnschluss.BeschreiberAnschlusspunkt.RohrnetzConnection = new RohrnetzConnection();
			return (RohrsegmentEntity)StudioCadUtilities.CreateEntityFromCad(leitung);
		}

		/// <summary>
		/// Legt die Originalleitung auf die Punkte, wenn dabei eine Leitung mit Länge bleibt.
		/// </summary>
		private void OriginalLeitungIfYouCan(CadLine originalLeitung, Point3d startPoint, Point3d endPoint)
		{
			if (startPoint.DistanceTo(endPoint) <= 0)
				return;

			originalLeitung.StartPoint = startPoint;
			originalLeitung.EndPoint = endPoint;
			originalLeitung.Update();
		}

		/// <summary>
		/// Legt die Originalleitung auf die neue Leitung; ist sie das Ende der aufgetrennten Leitung, wird sie der Zeichnung
		/// der Originalleitung hinzugefügt.
		/// </summary>
		private void OriginalLeitungIfYouCan(CadLine originalLeitung, CadLine neueLeitung, bool istEndLeitung)
		{
			OriginalLeitungIfYouCan(originalLeitung, neueLeitung.StartPoint, neueLeitung.EndPoint);
			if (istEndLeitung && originalLeitung.Handle == null && neueLeitung.CadDocument != null)
				neueLeitung.CadDocument.ModelSpace.AddGraphicObject(originalLeitung);
		}
	}
}
