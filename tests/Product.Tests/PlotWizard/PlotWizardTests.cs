using System;
using System.IO;
using System.Windows;
using Talrovel.Services.Persistence;
using Xunit;
using ZalroZo.CadEditor.PlotWizard.Calculators;
using ZalroZo.CadEditor.PlotWizard.Configuration;

namespace Product.Tests.PlotWizard
{
    /// <summary>
    /// The plot wizard (037) without its WPF pages: splitting a drawing over sheets, the plot configuration.
    /// </summary>
    public class PlotWizardTests
    {
        [Fact]
        public void ADrawingLargerThanOneSheetIsSplitOverAsManySheetsAsItNeedsAcrossAndDown()
        {
            var calculator = new SplittingCalculator { RectAvailable = new Rect(0, 0, 420, 297), RectNeeded = new Rect(0, 0, 1000, 600) };

            calculator.CalculateSplittings();

            Assert.Equal(new[] { 3, 3 }, new[] { calculator.CountWidth, calculator.CountHeight });
        }

        [Fact]
        public void ThePlotConfigurationIsSavedInTheUserRepositoryAndReadBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "PlotWizard" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                new UserRepository(Path.Combine(folder, "user.storage")).SaveObject(new PlotConfiguration { IsAlreadyPrintedByWizard = true });

                IUserRepository reopened = new UserRepository(Path.Combine(folder, "user.storage"));
                Assert.True(reopened.LoadObject<PlotConfiguration>().IsAlreadyPrintedByWizard);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
