/*
 * Turns a bound bool into a preview picture loaded by pack URI from the application assembly's
 * resources; ConvertBack always returns null, so the conversion only runs from source to target.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ZalroZo.CadEditor.PlotWizard.WpfConverter
{
    public class PlotPreViewConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // true gives the full-view image and false the split-area image; null or any value
            // that is not a bool falls through to null.
            if (value is bool)
            {
                if ((bool)value)
                {
                    Uri url = new Uri("pack://application:,,,/Images/FullView.PNG", UriKind.RelativeOrAbsolute);
                    return new BitmapImage(url);
                }
                else
                {
                    Uri url = new Uri("pack://application:,,,/Images/SplitAreaView.PNG", UriKind.RelativeOrAbsolute);
                    return new BitmapImage(url);
                }
            }
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
