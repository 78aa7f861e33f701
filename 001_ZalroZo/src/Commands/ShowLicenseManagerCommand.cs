/*
 * Creates a new license manager dialog on each ShowLicenseManager run and shows it modally,
 * without setting an owner.
 */
using ZalroZo.Engine.CommandModel;

namespace ZalroZo.UI.WPF.Commands
{
    [CommandRegistration("ShowLicenseManager")]
    class ShowLicenseManagerCommand : StudioCommand
    {
        public override void ExecuteNonInteractive()
        {
            ZalroZo.UI.WPF.Dialogs.LicenseManagerDialog dialog = new ZalroZo.UI.WPF.Dialogs.LicenseManagerDialog();
            dialog.ShowDialog();
        }
    }
}
