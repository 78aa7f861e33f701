/*
 * Acts as a WPF IValueConverter whose Convert and ConvertBack both return null for every value,
 * target type, parameter and culture, so any binding that goes through it receives null in either
 * direction.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Data;

namespace ZalroZo.CadEditor.PlotWizard.WpfConverter
{
    public class BorderPreViewConverter : IValueConverter
    {
        private PlotModel _plotModel;
        private Bitmap _decoratedBitmap;
        private string _activeInstallationBitmap;

        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        private void ConvertLandscapePlotModel()
        {
        }

        private void ConvertLandscapePlotModelBig()
        {
        }

        private void ConvertLandscapePlotModelSmall()
        {
        }

        private void ConvertPortraitPlotModel()
        {
        }

        private void ConvertPortraitPlotModelBig()
        {
        }

        private void ConvertPortraitPlotModelSmall()
        {
        }

        private void AddBitmap(string bitmapToAddName)
        {
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
