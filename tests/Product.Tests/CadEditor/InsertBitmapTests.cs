using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Xunit;
using ZalroZo.Engine.CoordinateSystems;

namespace Product.Tests.CadEditor
{
    /// <summary>
    /// The pixel counts that "Insert bitmap" (018) computes while the mouse spans the bitmap's rectangle in the drawing:
    /// the size of a pixel from the length measured on the bitmap, and the raster of those pixels from the start
    /// point to the mouse (the plug-in passes the scale 2 when the rectangle is not turned). The plug-in's own
    /// handler takes WPF mouse arguments, so the computation is run here as it calls it.
    /// </summary>
    public class InsertBitmapTests
    {
        /// <summary>
        /// Runs the computation for one mouse point with the scale 2.
        /// </summary>
        private static List<PixelLine> PixelLines(Point3d startPoint, Point3d mousePoint, PointStep pixelStep, double angle)
        {
            return PixelMatrix.GetInstance(new List<Point3d> { mousePoint }, pixelStep, startPoint, 2.0, angle).GetResultPixelsList();
        }

        [Fact]
        public void TheRasterHasARowPerStartedPixelAndCountsThePixelsTheRectangleCoversOnlyInPart()
        {
            PointStep pixelStep = GeometryCalculator.GetPointSteps(new Point3d(10, 20, 0), 10.0, 100.0, 5.0, 50.0);

            // With the scale 2 a pixel spans 0.2. The mouse is 1.05 / 0.2 = 5.25 pixels right,
            // started as 6, and 0.5 / 0.2 = 2.5 rows down, started as 3.
            List<PixelLine> lines = PixelLines(new Point3d(10, 20, 0), new Point3d(11.05, 19.5, 0), pixelStep, 0.0);

            Assert.Equal(new[] { 0.1, 0.1 }, new[] { pixelStep.DStepX, pixelStep.DStepY });
            Assert.Equal(new[] { 6, 6, 6 }, lines.Select(line => line.XLinePixelCount));
            Assert.Equal(new[] { 1, 1, 6 }, lines.Select(line => line.Error));
        }

        [Fact]
        public void ARectangleTurnedByAQuarterHasItsWidthAndHeightSwapped()
        {
            var pixelStep = new PointStep { DStepX = 0.1, DStepY = 0.1 };
            double angle = GeometryCalculator.CalculateAngleRadians(new Vector3d(1, 0, 0), new Vector3d(0, 1, 0));

            // Turned by a quarter, the 1.0 in y gives 1.0 / 0.2 = 5 pixels per row and the 0.4 in
            // x gives 2 rows. Both divide evenly, so no row has an error.
            List<PixelLine> lines = PixelLines(Point3d.Origin, new Point3d(0.4, 1.0, 0), pixelStep, angle);

            Assert.Equal(new[] { 5, 5 }, lines.Select(line => line.XLinePixelCount));
            Assert.All(lines, line => Assert.Equal(0, line.Error));
        }

        [Fact]
        public void BeforeALengthIsMeasuredOnTheBitmapThereAreNoPixels()
        {
            // With nothing measured, all four lengths are 0, and the raster must come out empty
            // rather than fail.
            PointStep pixelStep = GeometryCalculator.GetPointSteps(Point3d.Origin, 0.0, 0.0, 0.0, 0.0);

            Assert.Empty(PixelLines(Point3d.Origin, new Point3d(3, 2, 0), pixelStep, 0.0));
        }
    }
}
