/*
 * Registers an attached string property, DocumentXaml, that binds two-way by default, so a binding
 * on it writes changes back to its source without Mode=TwoWay. GetDocumentXaml and SetDocumentXaml
 * are the static accessor pair XAML needs to set it on any DependencyObject.
 */
using System.Windows;
using System.Windows.Markup;

namespace Talrovel.Util.WPF.Controls
{
    /// <summary>
    /// Helper to add Xaml Binding property to RichTextbox
    /// </summary>
    public class RichTextBoxHelper : DependencyObject
    {
        public static readonly DependencyProperty DocumentXamlProperty =
            DependencyProperty.RegisterAttached("DocumentXaml", typeof(string), typeof(RichTextBoxHelper),
            new FrameworkPropertyMetadata()
            {
                BindsTwoWayByDefault = true,
                PropertyChangedCallback = (obj, e) =>
                {
                }
            });

        public static string GetDocumentXaml(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentXamlProperty);
        }

        public static void SetDocumentXaml(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentXamlProperty, value);
        }
    }
}
