using System.Collections.Generic;
using System.Data;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.EntityModel.Beschriftung;

namespace ZalroZo.Haustechnik.Beschriftung.Contracts
{
	/// <summary>
	/// Positions are searched in the drawing given to LoadCadDocument. Each result is nullable, so
	/// callers must handle the case where no position is returned.
	/// </summary>
	public interface IPositionierungsService
	{
		Point3d? PreferredPosition { get; set; }
		CadDocument BitmapDocument { get; }
		bool ShowDebugData { get; set; }

		void LoadCadDocument(CadDocument cadDocument);

		/// <summary>
		/// Candidates come from searchRegion. KostenFunction receives a candidate point and, as in
		/// IPositionierungsStrategie, the number of covered pixels there.
		/// </summary>
		Point3d? ErmittleOptimalePosition(
			BoundingBox zuPositionierendeBox,
			BoundingBox searchRegion,
			Point3d? preferredPosition = null,
			System.Func<Point3d, int, double> KostenFunction = null);


		/// <summary>
		/// Only the given positions are tested, rather than a whole region.
		/// </summary>
		Point3d? ErmittleOptimalePosition(
			BoundingBox zuPositionierendeBox,
			IEnumerable<Point3d> zuPrüfendePositionen,
			Point3d? preferredPosition = null,
			System.Func<Point3d, int, double> KostenFunction = null);

		/// <summary>
		/// The strategy supplies both the candidate positions and the cost function.
		/// </summary>
		Point3d? ErmittleOptimalePosition(
			BoundingBox zuPositionierendeBox,
			IPositionierungsStrategie positionierungsStrategie);

		#region Members the labelling plug-in calls

		/// <summary>
		/// Der Bereich der Zeichnung, in dem Beschriftungen positioniert werden.
		/// </summary>
		BoundingBox BeschriftungsBereich { get; set; }

		/// <summary>
		/// Positioniert die Beschriftungen nach der Einstellung einer Beschriftungsvorlage (eine Zeile ihrer
		/// Einstellungen je Bauteiltyp) und liefert je Beschriftung die Strategie, nach der sie positioniert wurde.
		/// </summary>
		IEnumerable<IPositionierungsStrategie> Positioniere(IEnumerable<object> beschriftungen, DataRow beschriftungsSetting,
			bool beschriftungAnpassen, object kollisionsDaten);

		#endregion
	}

	public interface IPositionierungsStrategie
	{
		IEnumerable<Point3d> GetZuPrüfendePositionen();

		double KostenFunction(Point3d position, int anzahlVerdeckterPixel);

		#region Members the labelling plug-in calls

		/// <summary>
		/// Das Objekt, dessen Beschriftung die Strategie positioniert.
		/// </summary>
		IBeschriftbareEntity ZuBeschriftendeEntity { get; }

		/// <summary>
		/// Die Einstellungen der Beschriftung des Objekts: die der Vorlage (eine Zeile ihrer Einstellungen), vereinigt
		/// mit dem, was die Strategie festlegt.
		/// </summary>
		BeschriftungsSetting GetVereinigtesSettings(DataRow beschriftungsSetting, IBeschriftbareEntity zuBeschriftendeEntity);

		#endregion
	}
}
