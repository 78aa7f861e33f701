/*
 * Registers a parameterless command named BackBrowser that, when run non-interactively, asks the
 * injected browser to step back in its history.
 */
namespace ZalroZo.WebBrowser.Commands
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.CommandModel;
    using Unity;
    using System;

    [CommandRegistration("BackBrowser", new Type[0])]
    public class BrowserBackCommand : BrowserCommand
    {
        public BrowserBackCommand(IWebBrowser browser) : base(browser)
        {
        }

        public override void ExecuteNonInteractive()
        {
            base.Browser.NavigateBack();
        }
    }
}
