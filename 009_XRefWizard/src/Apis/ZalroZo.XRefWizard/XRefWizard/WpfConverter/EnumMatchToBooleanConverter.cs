/*
 * WPF value converter that turns an enum-valued property into a boolean and back, using a
 * converter parameter that names one member.
 */
using System;
using System.Windows.Data;

namespace ZalroZo.CadEditor.XRefWizard.WpfConverter
{
    #region Using Directives

    #endregion

    public class EnumMatchToBooleanConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Compares string forms, so a value Foo matches the parameter "Foo"; a null value or
            // parameter gives false.
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A false value returns Binding.DoNothing, so the source keeps its value; true parses
            // the parameter into the target enum type.
            return (bool)value ? Enum.Parse(targetType, parameter.ToString()) : Binding.DoNothing;
        }

        #endregion
    }
}
