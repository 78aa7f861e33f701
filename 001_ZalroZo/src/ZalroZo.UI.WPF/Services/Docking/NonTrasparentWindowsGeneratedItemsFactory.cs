/*
 * Docking item factory whose tool windows are created with transparency turned off and the Aero
 * drop shadow turned on, in place of the default ones.
 */
namespace ZalroZo.UI.WPF.Services.Docking
{
    using Telerik.Windows.Controls.Docking;

    public class NonTrasparentWindowsGeneratedItemsFactory : DefaultGeneratedItemsFactory
    {
        public override ToolWindow CreateToolWindow()
        {
            var toolWindow = new ToolWindow();
            toolWindow.SetValue(ToolWindow.AllowTransparencyProperty, false);
            toolWindow.SetValue(ToolWindow.EnableAeroDropShadowProperty, true);

            return toolWindow;
        }
    }
}
