using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using ZalroZo.EntityModel;
using Talrovel.Services.UserInterface;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
	/// <summary>
	/// Service für das Anbinden vom Bauteilen
	/// </summary>
	public class BauteilAnbindungsService
	{
		private IProgressIndicator _ProgressIndicator;
		private BauteilAnbindungsOptionen _AnbindungsOptionen;
		private MitHyTwinAnbindenStrategie _mitHyTwinAnbindenStrategie;

		public BauteilAnbindungsService(IProgressIndicator progressIndicator)
		{
			_ProgressIndicator = progressIndicator;
		}

		/// <summary>
		/// Erstelle Anbindungen der Bauteile der Zeichnung, die automatisch angebunden werden, an die übergebenen Rohre
		/// </summary>
		public void ErstelleAnbindungen(List<RohrsegmentEntity> anzubindendeRohre, CadDocument cadDocument, BauteilAnbindungsOptionen anbindungsOptionen)
		{
			// Only entities flagged AutomatischAnbinden are passed on; the check for symbol
			// entities follows in the overload.
			ErstelleAnbindungen(cadDocument.Entities.Find<RohrnetzEntity>().Where(bauteil => bauteil.AutomatischAnbinden), anzubindendeRohre, cadDocument, anbindungsOptionen);
		}

		/// <summary>
		/// Erstelle Anbindungen der übergebenen Bauteile an die ebenfalls als Parameter übergebenen Rohre (anzubindendeRohre)
		/// </summary>
		public void ErstelleAnbindungen(IEnumerable<RohrnetzEntity> anzubindendeBauteile, List<RohrsegmentEntity> anzubindendeRohre, CadDocument cadDocument, BauteilAnbindungsOptionen anbindungsOptionen)
		{
			// Kept in a field because each candidate pipe picks its strategy by its own LayerID,
			// both for CanConnect and for ErstelleAnbindung.
			_AnbindungsOptionen = anbindungsOptionen;

			// Alle RohrnetzEntities, die angebunden werden können.
			foreach (var bauteil in anzubindendeBauteile.Where(e => e.IsRohrnetzSymbolEntity))
			{
				// Alle noch offenen Anschlüsse des Bauteils
				var offeneAnschlüsse = bauteil.GetAllConnections()
					.Where(connection => connection.RohrnetzMedium != RohrnetzMedium.Undefined && connection.BeschreiberAnschlusspunkt != null && connection.BeschreiberAnschlusspunkt.RohrnetzConnection == null)
					.ToArray();

				// The open connections are fixed in an array first. The pipe list grows during the
				// loop, so pipes created here become candidates for later connections and later
				// Bauteile. The caller's list is changed.
				foreach (var connection in offeneAnschlüsse)
				{
					// Erstelle für jedes Rohr ein Tupel mit dem Punkt des Rohrsegments, der am nächsten zum Anschluss des Bauteils liegt,
					// und ermittle das nächstliegende Rohr, für das eine Anbindung an diesen Anschluss möglich ist
					var nächstesRohr = anzubindendeRohre
						.Select(rohr => new
						{
							Rohrsegment = rohr,
							RohrPoint = rohr.GetClosestPoint(connection.VerbindungsPunkt)
						})
						.Select(b => new { RohrMitPunkt = b, AbstandsVector = connection.VerbindungsPunkt - b.RohrPoint })
						.Where(b => _AnbindungsOptionen.GetAnbindungsStrategie(b.RohrMitPunkt.Rohrsegment.LayerID).CanConnect(connection, b.RohrMitPunkt.Rohrsegment))
						.OrderBy(b => b.RohrMitPunkt.RohrPoint.DistanceTo(connection.VerbindungsPunkt))
						.Select(b => new { Rohr = b.RohrMitPunkt.Rohrsegment, Punkt = b.RohrMitPunkt.RohrPoint })
						.FirstOrDefault();

					// Reached when the pipe list is empty or no strategy accepts any pipe; the
					// connection then stays open. On equal distances the pipe earlier in the list
					// wins, because OrderBy is stable.
					if (nächstesRohr == null)
						continue;

					// Wähle die passende Anbindungsstrategie aus und erstelle mit dieser die Anbindung
					var angebundenesRohr = _AnbindungsOptionen.GetAnbindungsStrategie(nächstesRohr.Rohr.LayerID).ErstelleAnbindung(connection, nächstesRohr.Rohr, cadDocument);

					// Neu erstellte Leitungen stehen für weitere Anbindungen zur Verfügung
					if (angebundenesRohr != null)
						anzubindendeRohre.Add(angebundenesRohr);
				}
			}
		}

		/// <summary>
		/// Überprüfung ob der Abstandsvektor im Definierten Bereich liegt.
		/// </summary>
		private bool IsWithinLimits(Vector3d abstandsVector)
		{
			return abstandsVector.Length > 0.0 && abstandsVector.Length < 0.3;
		}
	}
}
