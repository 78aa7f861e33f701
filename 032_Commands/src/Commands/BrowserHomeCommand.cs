/*
 * Registers a parameterless command named HomeBrowser whose non-interactive run asks the injected
 * browser to navigate to its home page.
 */
namespace ZalroZo.WebBrowser.Commands
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.CommandModel;
    using Unity;
    using System;

    [CommandRegistration("HomeBrowser", new Type[0])]
    public class BrowserHomeCommand : BrowserCommand
    {
        public BrowserHomeCommand(IWebBrowser browser) : base(browser)
        {
        }

        public override void ExecuteNonInteractive()
        {
            base.Browser.NavigateHome();
        }
    }
}
