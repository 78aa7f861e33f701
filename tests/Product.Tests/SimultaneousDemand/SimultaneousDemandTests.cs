/*
 * Tests SimultaneousDemandCalculator's peak flow, a·Q^b − c with constants chosen by the building
 * type. A given exponent replaces only b. SimultaneousDemandView paints the diagram into a bitmap,
 * which is checked by looking for its colours.
 */
using System;
using System.Drawing;
using Talrovel.TW.Calculation.SimultaneousDemand;
using Xunit;

namespace Product.Tests.SimultaneousDemand
{
    public class SimultaneousDemandTests
    {
        [Fact]
        public void PeakFlowOfABuildingTypeForATotalFlow()
        {
            var wohnhaus = new SimultaneousDemandCalculator();
            // Default type: 10^0.19 ≈ 1.549, 1.48 × 1.549 ≈ 2.292, minus 0.94 gives about 1.352.
            Assert.Equal(1.48 * Math.Pow(10, 0.19) - 0.94, wohnhaus.BerechneSpitzenvolumenstrom(10), 9);
            // The formula would give about 0.092 here, but the expected result is the total flow
            // itself.
            Assert.Equal(0.15, wohnhaus.BerechneSpitzenvolumenstrom(0.15), 9);

            wohnhaus.Type = SimultaneousDemandType.Hotel;
            // Changing Type switches all three constants for the next call.
            Assert.Equal(0.7 * Math.Pow(10, 0.48) - 0.13, wohnhaus.BerechneSpitzenvolumenstrom(10), 9);
        }

        [Fact]
        public void GivenExponentReplacesOnlyFactorBOfTheBuildingType()
        {
            var krankenhaus = new SimultaneousDemandCalculator(SimultaneousDemandType.Krankenhaus, 0.5);
            // 0.75 × √4 − 0.18 = 1.32; a and c still come from the building type.
            Assert.Equal(0.75 * Math.Pow(4, 0.5) - 0.18, krankenhaus.BerechneSpitzenvolumenstrom(4), 9);
            // MinB keeps the building type's value even though an exponent was given.
            Assert.Equal(0.30, krankenhaus.MinB);
        }

        [Fact]
        public void ViewPaintsTheSimultaneityDiagramOntoABitmap()
        {
            using (var view = new SimultaneousDemandView { Calculator = new SimultaneousDemandCalculator(), Size = new Size(400, 300) })
            using (var bitmap = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    view.PaintDiagramm(g, view.Size);
                }
                Assert.True(HasPixel(bitmap, Color.Purple));
                Assert.True(HasPixel(bitmap, Color.Blue));
                Assert.True(HasPixel(bitmap, Color.DarkOrange));
                Assert.True(HasPixel(bitmap, Color.Black));

                // Without a calculator the purple content is gone and Firebrick is drawn instead.
                view.Calculator = null;
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    view.PaintDiagramm(g, view.Size);
                }
                Assert.False(HasPixel(bitmap, Color.Purple));
                Assert.True(HasPixel(bitmap, Color.Firebrick));
            }
        }

        /// <summary>
        /// Linear scan comparing ARGB values; a 400×300 bitmap costs up to 120,000 GetPixel calls.
        /// </summary>
        static bool HasPixel(Bitmap bitmap, Color color)
        {
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
