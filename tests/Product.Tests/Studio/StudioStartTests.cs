/*
 * Tests start the engine with the test assembly's ApplicationInfo, so the plug-ins beside the test
 * output load, along with this assembly's own CancelledCommand. They cover the studio commands:
 * ClearMessages emptying the message log, every visible WPF command being creatable as an
 * IResourceBasedCommand, and how ExecuteCommand handles a cancelled command and an unknown name.
 */
using System;
using System.Linq;
using Unity;
using Xunit;
using ZalroZo;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.Infos;
using ZalroZo.Engine.Services.MessageLogger;

namespace Product.Tests.Studio
{
    /// <summary>
    /// Cancels in its input step, so the test can see whether the engine still runs the execution
    /// step; Executed is static because the engine creates the instance.
    /// </summary>
    [CommandRegistration("Abbrechen")]
    public class CancelledCommand : StudioCommand
    {
        public static bool Executed;

        public override void GetUserInput(ref bool cancel)
        {
            cancel = true;
        }

        public override void ExecuteNonInteractive()
        {
            Executed = true;
        }
    }

    /// <summary>
    /// The studio's start without its window: the engine with the plug-ins beside the application
    /// (ZalroZo.UI.WPF among them), as StudioApplication.InitializeApplication starts it.
    /// </summary>
    [Collection("ApplicationCore")]
    public class StudioStartTests
    {
        private static ApplicationCore StartStudioEngine()
        {
            // A new container per call keeps registrations from leaking between tests.
            var core = new ApplicationCore(new UnityContainer(), new ApplicationInfo(typeof(StudioStartTests).Assembly));
            core.LoadPlugins();
            return core;
        }

        [Fact]
        public void TheStartRegistersTheStudioCommandsAndClearMessagesEmptiesTheMessageLog()
        {
            ApplicationCore core = StartStudioEngine();
            // One message is logged first, so the later Empty check proves ClearMessages removed
            // something.
            IMessageLoggerService messageLog = core.ApplicationController.FirstOrDefault<IMessageLoggerService>();
            messageLog.AddInfo("Test", "Eine Meldung");

            Assert.True(core.CommandManager.ExecuteCommand("ClearMessages"));

            Assert.Empty(messageLog.Messages);
            Assert.Subset(core.CommandManager.Commands.Select(command => command.Name).ToHashSet(),
                new[] { "ClearMessages", "CloseApplication", "ShowHelp", "ShowProperties", "ShowDocumentProperties" }.ToHashSet());
        }

        [Fact]
        public void EveryVisibleStudioCommandIsMadeAsToolbarCommandThoughItAsksForServices()
        {
            ApplicationCore core = StartStudioEngine();
            // Only visible commands whose type lives in ZalroZo.UI.WPF are checked.
            var visible = core.CommandManager.Commands
                .Where(command => command.Visible && command.CommandType.Assembly.GetName().Name == "ZalroZo.UI.WPF").ToList();

            Assert.Contains(visible, command => command.Name == "ShowHelp");
            // Created through ClrActivator, not the container, so each must still build without
            // the services it asks for.
            Assert.All(visible, command => Assert.IsAssignableFrom<IResourceBasedCommand>(ClrActivator.CreateInstance(command.CommandType)));
        }

        [Fact]
        public void ACommandCancelledInItsInputIsNotExecutedAndAnUnknownNameIsRefused()
        {
            ApplicationCore core = StartStudioEngine();
            // Reset because the flag is static and would keep a value from an earlier run.
            CancelledCommand.Executed = false;

            // The lower-case name still finds the command registered as "Abbrechen", and a
            // cancelled input makes ExecuteCommand return false.
            Assert.False(core.CommandManager.ExecuteCommand("abbrechen"));
            Assert.False(CancelledCommand.Executed);
            // An unknown name throws instead of returning false.
            Assert.Throws<ArgumentException>(() => core.CommandManager.ExecuteCommand("GibtEsNicht"));
        }
    }
}
