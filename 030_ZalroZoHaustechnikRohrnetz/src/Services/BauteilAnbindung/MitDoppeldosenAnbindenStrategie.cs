/*
 * Connects a fitting the way the Hygienesystem strategy does, then places a Doppeldose symbol
 * block at the connection point. The line returned by the base call decides the block's rotation.
 * The block goes onto the connected pipe's layer before it is added to model space, and the caller
 * gets the base line back.
 */
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
	public class MitDoppeldosenAnbindenStrategie : MitHygienesystemAnbindenStrategie
	{
		/// <summary>
		/// Block id placed at every connection; the parameterless constructor uses
		/// RohrnetzDoppeldoseSymbolId.
		/// </summary>
		private readonly string _anbindungsSymbolId;

		public MitDoppeldosenAnbindenStrategie() : base()
		{
			_anbindungsSymbolId = RohrnetzSymbols.RohrnetzDoppeldoseSymbolId;
		}

		public MitDoppeldosenAnbindenStrategie(string localizedName, double mindestAbstandFürDurchschleifen, string symbolId) :
			base(localizedName, mindestAbstandFürDurchschleifen)
		{
			_anbindungsSymbolId = symbolId;
		}

		/// <summary>
		/// Bindet an wie das Hygienesystem und setzt die Doppeldose an den Anschluss, gedreht zur Verlegerichtung der Leitung.
		/// </summary>
		public override RohrsegmentEntity ErstelleAnbindung(CadEntityConnection anzubindenderAnschluss, RohrsegmentEntity anzubindendesRohr, CadDocument cadDocument)
		{
			RohrsegmentEntity leitung = base.ErstelleAnbindung(anzubindenderAnschluss, anzubindendesRohr, cadDocument);
			CadBlockReference doppeldose = SymbolLibrary.Instance.GetCadBlockReference(_anbindungsSymbolId, anzubindendesRohr.LayerID, cadDocument);
			doppeldose.Position = anzubindenderAnschluss.VerbindungsPunkt;
			// GetRotation answers in degrees, converted to radians here. A line with Y 0 and X
			// nonzero gives 0; any other direction gives 90 degrees, about 1.5708.
			doppeldose.Rotation = GetRotation(leitung.EndPoint - leitung.StartPoint) * System.Math.PI / 180;
			cadDocument.ModelSpace.AddGraphicObject(doppeldose);
			return leitung;
		}

		/// <summary>
		/// Bestimmt den Rotationswinkel des Symbols zur Verlegerichtung der Verbindungsleitung.
		/// </summary>
		private double GetRotation(Vector3d verbindungsLeitung)
		{
			// Each quadrant branch sets 90 and lowers it to 0 only when Y is 0 and X is not. For
			// example, (-3, 0) misses the first two branches and lands in the third with 0, while
			// (0, 0) stays 90.
			double rotation = 0.0;

			if (verbindungsLeitung.X >= 0 && verbindungsLeitung.Y >= 0)//Verlegerichtung: Bottom-Left
			{
				rotation = 90;
				if (verbindungsLeitung.X == 0)
					rotation = 90;
				else if (verbindungsLeitung.Y == 0)
					rotation = 0;
			}
			else if (verbindungsLeitung.X >= 0 && verbindungsLeitung.Y <= 0)//Verlegerichtung: Top-Right
			{
				rotation = 90;
				if (verbindungsLeitung.X == 0)
					rotation = 90;
				else if (verbindungsLeitung.Y == 0)
					rotation = 0;
			}
			else if (verbindungsLeitung.X <= 0 && verbindungsLeitung.Y <= 0)//Verlegerichtung: Bottom-Right
			{
				rotation = 90;
				if (verbindungsLeitung.X == 0)
					rotation = 90;
				else if (verbindungsLeitung.Y == 0)
					rotation = 0;
			}
			else if (verbindungsLeitung.X <= 0 && verbindungsLeitung.Y >= 0)//Verlegerichtung: Top-Left
			{
				rotation = 90;
				if (verbindungsLeitung.X == 0)
					rotation = 90;
				else if (verbindungsLeitung.Y == 0)
					rotation = 0;
			}

			return rotation;
		}
	}
}
