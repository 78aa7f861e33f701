/*
 * Converts a boolean binding value to Visibility and back: true gives Visible and false gives
 * Collapsed, and the mapping is swapped when the parameter reads invert in any letter case. A null
 * value gives null.
 */
using System;
using System.Windows.Data;

namespace Talrovel.Util.ToolBars.Converter
{
    public class BooleanToVisibility:IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            // Here the lowercased parameter must equal invert exactly, so "Invert" swaps but
            // "invert2" does not.
            bool inverted = parameter != null && parameter.ToString().ToLower() == "invert";
            bool val = System.Convert.ToBoolean(value);
            if (inverted)
                return (val) ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            else
                return (val) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Here any parameter that contains invert swaps the result, "noinvert" included.
            bool inverted = parameter != null && parameter.ToString().ToLower().Contains("invert");
            // Hidden, Collapsed and any value that is not a Visibility all read as false.
            bool val = value is System.Windows.Visibility && (System.Windows.Visibility)value == System.Windows.Visibility.Visible;
            if (inverted)
                return !val;
            else
                return val;
        }
    }
}
