// Stand-in for Telerik UI for WPF (not served by any registry): the XAML namespace its controls are used under.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
