/*
 * Turns a bound bool into a status image from the application's resources, done.png for true and
 * close.png for false; ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace ZalroZo.CadEditor.PlotWizard.WpfConverter
{
    public class PlotSuccessImageConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            Uri url;

            // The unboxing cast throws for null or for any value that is not a bool.
            if ((bool)value)
            {
                url = new Uri("pack://application:,,,/Images/done.png", UriKind.RelativeOrAbsolute);
            }
            else
            {
                url = new Uri("pack://application:,,,/Images/close.png", UriKind.RelativeOrAbsolute);
            }
            return new BitmapImage(url);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
