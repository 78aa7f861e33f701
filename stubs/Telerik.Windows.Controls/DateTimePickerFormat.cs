// Stand-in for Telerik's DateTimePickerFormat (Telerik UI for WPF, not served by any registry).
namespace Telerik.Windows.Controls
{
    /// <summary>
    /// How a date/time picker shows its value.
    /// </summary>
    public enum DateTimePickerFormat
    {
        Long,
        Short,
    }
}
