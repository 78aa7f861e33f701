using System.Collections.Generic;
using Teigha.Geometry;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;

namespace ZalroZo.Haustechnik.Beschriftung.Contracts
{
	public interface IPositionierungsService
	{
		Point3d? PreferredPosition { get; set; }
		CadDocument BitmapDocument { get; }
		bool ShowDebugData { get; set; }

		void LoadCadDocument(CadDocument cadDocument);

		Point3d? ErmittleOptimalePosition(
			BoundingBox zuPositionierendeBox,
			BoundingBox searchRegion,
			Point3d? preferredPosition = null,
			System.Func<Point3d, int, double> KostenFunction = null);


		Point3d? ErmittleOptimalePosition(
			BoundingBox zuPositionierendeBox,
			IEnumerable<Point3d> zuPrüfendePositionen,
			Point3d? preferredPosition = null,
			System.Func<Point3d, int, double> KostenFunction = null);

		Point3d? ErmittleOptimalePosition(
			BoundingBox zuPositionierendeBox,
			IPositionierungsStrategie positionierungsStrategie);
	}

	public interface IPositionierungsStrategie
	{
		IEnumerable<Point3d> GetZuPrüfendePositionen();

		double KostenFunction(Point3d position, int anzahlVerdeckterPixel);
	}
}
