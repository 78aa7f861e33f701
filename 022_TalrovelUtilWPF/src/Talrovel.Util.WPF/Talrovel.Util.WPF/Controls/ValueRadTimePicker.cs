/*
 * Defines a lookless control that pairs a title and a unit with a time value, and exposes Telerik
 * picker settings as its own dependency properties for the template to bind. ValueSelectedTime
 * holds the time as a nullable TimeSpan and binds two-way by default, so a bound source is updated
 * when the time changes. As in the other Value controls, the static constructor sends the default
 * style lookup to a style keyed by this type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Talrovel.Util.WPF.Controls
{
    public class ValueRadTimePicker : Control
    {
        #region Dependency Properties

        public static readonly DependencyProperty TitelProperty =
            DependencyProperty.Register("Titel",
                                        typeof(string),
                                        typeof(ValueRadTimePicker));

        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register("Unit",
                                        typeof(string),
                                        typeof(ValueRadTimePicker));

        /// <summary>
        /// ValueMinWidth and ValueMaxWidth both default to 50.0, so unless one of them is set the
        /// two limits are equal.
        /// </summary>
        public static readonly DependencyProperty ValueMinWidthProperty =
            DependencyProperty.Register("ValueMinWidth",
                                        typeof(double),
                                        typeof(ValueRadTimePicker),
                                        new PropertyMetadata(50.0));

        public static readonly DependencyProperty ValueMaxWidthProperty =
            DependencyProperty.Register("ValueMaxWidth",
                                typeof(double),
                                typeof(ValueRadTimePicker),
                                new PropertyMetadata(50.0));

        public static readonly DependencyProperty ValueToolTipProperty =
           DependencyProperty.Register("ValueToolTip",
                                       typeof(ToolTip),
                                       typeof(ValueRadTimePicker));

        /// <summary>
        /// The default of null means no time is selected; the getter's cast to TimeSpan? turns that
        /// null into an empty nullable rather than throwing.
        /// </summary>
        public static readonly DependencyProperty ValueSelectedTimeProperty =
           DependencyProperty.Register("ValueSelectedTime",
                                       typeof(TimeSpan?),
                                       typeof(ValueRadTimePicker),
                                       new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Registered without metadata, so its default is the enum's zero value, which is what WPF
        /// gives a value type that has no stated default.
        /// </summary>
        public static readonly DependencyProperty ValueDisplayFormatProperty =
            DependencyProperty.Register("ValueDisplayFormat",
                                        typeof(DateTimePickerFormat),
                                        typeof(ValueRadTimePicker));


        /// <summary>
        /// Like ValueDisplayFormat, this falls back to the zero value of the Telerik
        /// SelectionOnFocus enum until it is set.
        /// </summary>
        public static readonly DependencyProperty ValueSelectionOnFocusProperty =
         DependencyProperty.Register("ValueSelectionOnFocus",
               typeof(Telerik.Windows.Controls.SelectionOnFocus),
               typeof(ValueRadTimePicker));

        #endregion

        #region Properties

        public string Titel
        {
            get { return (String)GetValue(TitelProperty); }
            set { SetValue(TitelProperty, value); }
        }

        public string Unit
        {
            get { return (String)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }

        public double ValueMinWidth
        {
            get { return (double)GetValue(ValueMinWidthProperty); }
            set { SetValue(ValueMinWidthProperty, value); }
        }

        public double ValueMaxWidth
        {
            get { return (double)GetValue(ValueMaxWidthProperty); }
            set { SetValue(ValueMaxWidthProperty, value); }
        }

        public ToolTip ValueToolTip
        {
            get { return (ToolTip)GetValue(ValueToolTipProperty); }
            set { SetValue(ValueToolTipProperty, value); }
        }

        /// <summary>
        /// Setting null clears the time, and through the two-way default a binding pushes that null
        /// back to its source.
        /// </summary>
        public TimeSpan? ValueSelectedTime
        {
            get { return (TimeSpan?)GetValue(ValueSelectedTimeProperty); }
            set { SetValue(ValueSelectedTimeProperty, value); }
        }

        public DateTimePickerFormat ValueDisplayFormat
        {
            get { return (DateTimePickerFormat)GetValue(ValueDisplayFormatProperty); }
            set { SetValue(ValueDisplayFormatProperty, value); }
        }

        public Telerik.Windows.Controls.SelectionOnFocus ValueSelectionOnFocus
        {
            get { return (Telerik.Windows.Controls.SelectionOnFocus)this.GetValue(ValueSelectionOnFocusProperty); }
            set { this.SetValue(ValueSelectionOnFocusProperty, value); }
        }
        #endregion

        #region c-tor

        /// <summary>
        /// Runs once per type before first use and makes the theme style keyed by
        /// ValueRadTimePicker the default instead of the one for Control.
        /// </summary>
        static ValueRadTimePicker()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueRadTimePicker), new FrameworkPropertyMetadata(typeof(ValueRadTimePicker)));
        }

        #endregion

    }
}
