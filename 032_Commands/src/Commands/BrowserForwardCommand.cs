/*
 * Registers a parameterless command named ForwardBrowser that, when run non-interactively, asks
 * the injected browser to move forward in its history.
 */
namespace ZalroZo.WebBrowser.Commands
{
    using Talrovel.Services.UserInterface.WebBrowser;
    using ZalroZo.Engine.CommandModel;
    using Unity;
    using System;

    [CommandRegistration("ForwardBrowser", new Type[0])]
    public class BrowserForwardCommand : BrowserCommand
    {
        public BrowserForwardCommand(IWebBrowser browser) : base(browser)
        {
        }

        public override void ExecuteNonInteractive()
        {
            base.Browser.NavigateForward();
        }
    }
}
