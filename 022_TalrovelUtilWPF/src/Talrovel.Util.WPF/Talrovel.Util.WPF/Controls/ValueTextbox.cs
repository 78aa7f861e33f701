/*
 * Defines a lookless labelled text box control with a title, a value with text and watermark, a
 * unit, and width and alignment settings, all as dependency properties for its template. The
 * template is expected to hold a TextBox named PART_TextBox. When the control gets focus it passes
 * that focus on to the TextBox, so focus set on the control ends up in the editable field. Text
 * binds two-way by default and starts as an empty string.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Talrovel.Util.WPF.Controls
{
    /// <summary>
    /// Declares PART_TextBox for designers and tools; the attribute itself enforces nothing, so
    /// OnGotFocus still checks that the part exists.
    /// </summary>
    [TemplatePart(Name = "PART_TextBox", Type = typeof(TextBox))]
    public class ValueTextbox : Control
    {
        #region Dependency Properties
        /// <summary>
        /// Starts as string.Empty, not null, and binds two-way by default, so edits reach a bound
        /// source without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
          DependencyProperty.Register("Text", typeof(string), typeof(ValueTextbox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        
        public static readonly DependencyProperty TitelProperty =
            DependencyProperty.Register("Titel",
                                        typeof(string),
                                        typeof(ValueTextbox));

        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register("Unit",
                                        typeof(string),
                                        typeof(ValueTextbox));

        public static readonly DependencyProperty ValueMinWidthProperty =
            DependencyProperty.Register("ValueMinWidth",
                                        typeof(double),
                                        typeof(ValueTextbox),
                                        new PropertyMetadata(50.0));

        /// <summary>
        /// PositiveInfinity as the default leaves the value width unbounded until it is set, while
        /// ValueMinWidth still defaults to 50.0.
        /// </summary>
        public static readonly DependencyProperty ValueMaxWidthProperty =
            DependencyProperty.Register("ValueMaxWidth",
                                typeof(double),
                                typeof(ValueTextbox),
                                new PropertyMetadata(Double.PositiveInfinity));

        /// <summary>
        /// Value is separate from Text and typed object; nothing in this class keeps the two in
        /// sync.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value",
                                        typeof(object),
                                        typeof(ValueTextbox));

        public static readonly DependencyProperty ValueTextAlignmentProperty =
            DependencyProperty.Register("ValueTextAlignment",
                                        typeof(HorizontalAlignment),
                                        typeof(ValueTextbox),
                                        new PropertyMetadata(HorizontalAlignment.Left));

        public static readonly DependencyProperty ValueToolTipProperty =
           DependencyProperty.Register("ValueToolTip",
                                       typeof(ToolTip),
                                       typeof(ValueTextbox));

        public static readonly DependencyProperty ValueWatermarkProperty =
           DependencyProperty.Register("ValueWatermark",
                                       typeof(string),
                                       typeof(ValueTextbox));

        /// <summary>
        /// LabelWidth and UnitWidth have no metadata, so both default to 0.0; the double casts in
        /// their getters rely on that default being a double.
        /// </summary>
        public static readonly DependencyProperty LabelWidthProperty =
            DependencyProperty.Register("LabelWidth",
                                        typeof(double),
                                        typeof(ValueTextbox));

        public static readonly DependencyProperty UnitWidthProperty =
            DependencyProperty.Register("UnitWidth",
                                        typeof(double),
                                        typeof(ValueTextbox));
        #endregion

        #region Properties

        /// <summary>
        /// These wrappers only call GetValue and SetValue and bindings skip them, so validation or
        /// side effects belong in property metadata callbacks.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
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

        public double LabelWidth
        {
            get { return (double)GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }

        public double UnitWidth
        {
            get { return (double)GetValue(UnitWidthProperty); }
            set { SetValue(UnitWidthProperty, value); }
        }

        public double ValueMaxWidth
        {
            get { return (double)GetValue(ValueMaxWidthProperty); }
            set { SetValue(ValueMaxWidthProperty, value); }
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

        public string ValueWatermark
        {
            get { return (string)GetValue(ValueWatermarkProperty); }
            set { SetValue(ValueWatermarkProperty, value); }
        }
        #endregion
        #region c-tor

        static ValueTextbox()
        {
            // Points the default style key at ValueTextbox, so the theme style for this type
            // supplies the template that contains PART_TextBox.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueTextbox), new FrameworkPropertyMetadata(typeof(ValueTextbox)));
       }

        #endregion

        /// <summary>
        /// GotFocus is a bubbling routed event, so this also runs when a child inside the template
        /// gains focus.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // GetTemplateChild returns null before the template is applied or when the template
            // has no element of that name, and the as-cast gives null when the part is not a
            // TextBox; in each of these cases focus stays where it is.
            TextBox textBox = GetTemplateChild("PART_TextBox") as TextBox;
            if (textBox != null)
                textBox.Focus();
        }

    } 

}
