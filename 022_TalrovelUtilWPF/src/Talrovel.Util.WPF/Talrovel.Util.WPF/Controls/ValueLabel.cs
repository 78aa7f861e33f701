/*
 * Defines a lookless WPF control that shows a title, a value and a unit through dependency
 * properties its template can bind to. The static constructor points the default style key at the
 * type, so the visuals come from a style keyed by ValueLabel. The class holds no layout logic of
 * its own.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Talrovel.Util.WPF.Controls
{
    public class ValueLabel : Control
    {
        #region Dependency Properties

        /// <summary>
        /// Registered on ValueLabel itself, because Control does not define this property the way
        /// ContentControl does; with no metadata its default is null.
        /// </summary>
        public static readonly DependencyProperty ContentStringFormatProperty =
            DependencyProperty.Register("ContentStringFormat",
                                        typeof(string),
                                        typeof(ValueLabel));

        public static readonly DependencyProperty TitelProperty =
            DependencyProperty.Register("Titel",
                                        typeof(string),
                                        typeof(ValueLabel));

        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register("Unit",
                                        typeof(string),
                                        typeof(ValueLabel));

        /// <summary>
        /// The default must be the double 50.0, not the int 50: WPF rejects a default whose type
        /// differs from the property type when the property is registered.
        /// </summary>
        public static readonly DependencyProperty ValueMinWidthProperty =
            DependencyProperty.Register("ValueMinWidth",
                                        typeof(double),
                                        typeof(ValueLabel),
                                        new PropertyMetadata(50.0));

        /// <summary>
        /// Typed object, so a value of any type, or null, is accepted without conversion.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value",
                                        typeof(object),
                                        typeof(ValueLabel));

        /// <summary>
        /// Defaults to Right, unlike ValueTextbox, which defaults to Left.
        /// </summary>
        public static readonly DependencyProperty ValueTextAlignmentProperty =
            DependencyProperty.Register("ValueTextAlignment",
                                        typeof(HorizontalAlignment),
                                        typeof(ValueLabel),
                                        new PropertyMetadata(HorizontalAlignment.Right));

        public static readonly DependencyProperty ValueToolTipProperty =
           DependencyProperty.Register("ValueToolTip",
                                       typeof(ToolTip),
                                       typeof(ValueLabel));

        #endregion

        #region Properties

        /// <summary>
        /// Each CLR wrapper only forwards to GetValue or SetValue; XAML and bindings go to the
        /// dependency property directly, so logic added here would be skipped.
        /// </summary>
        public string ContentStringFormat
        {
            get { return (String)GetValue(ContentStringFormatProperty); }
            set { SetValue(ContentStringFormatProperty, value); }
        }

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

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double ValueMinWidth
        {
            get { return (double)GetValue(ValueMinWidthProperty); }
            set { SetValue(ValueMinWidthProperty, value); }
        }

        public HorizontalAlignment ValueTextAlignment
        {
            get { return (HorizontalAlignment)GetValue(ValueTextAlignmentProperty); }
            set { SetValue(ValueTextAlignmentProperty, value); }
        }

        public ToolTip ValueToolTip
        {
            get { return (ToolTip)GetValue(ValueToolTipProperty); }
            set { SetValue(ValueToolTipProperty, value); }
        }
        #endregion
        #region c-tor

        static ValueLabel()
        {
            // Without this override the base Control style would be used, and none of these
            // properties would appear on screen.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueLabel), new FrameworkPropertyMetadata(typeof(ValueLabel)));
        }

        #endregion
    }

}
