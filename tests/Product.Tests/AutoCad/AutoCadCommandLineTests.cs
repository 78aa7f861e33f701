using System.Linq;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using Xunit;
using ZalroZo.CadApi.AutoCadProvider.DocumentHandling;

namespace Product.Tests.AutoCad
{
    /// <summary>
    /// The command line of the AutoCAD provider (039) over the AutoCAD stand-in. The provider's application
    /// (AutoCadCompatibleApplication: adapters, menu commands) holds WPF windows and overrides a member of a type made
    /// of WPF views, so Mono cannot load it.
    /// </summary>
    public class AutoCadCommandLineTests
    {
        [Fact]
        public void ACommandTypedWithSpacesIsSentToTheDrawingUnderItsGroupAndGlobalName()
        {
            var menuGroup = new AcadMenuGroup("ZALROZO");
            // The command is registered with the global name DRAWPIPE and the local name
            // ROHRZEICHNEN under the menu group ZALROZO.
            menuGroup.Commands.AddXboxCommand("DRAWPIPE", "ROHRZEICHNEN", "DRAWPIPE", "Zeichnet ein Rohr", "\\Content\\Rohr.png", "InOut", true);
            var drawing = new Document();
            var commandLine = new AutoCadCommandLine();
            commandLine.AdapterData.Document = drawing;

            // Typed with a space and in mixed case, the name must still match the local name
            // ROHRZEICHNEN. The drawing then receives the group and global name followed by a
            // newline.
            commandLine.ExecuteCommand("Rohr zeichnen");

            // The command may reach the drawing only after ExecuteCommand returns, so the test
            // waits up to 5 seconds before comparing.
            Assert.True(SpinWait.SpinUntil(() => drawing.SentStrings.Any(), 5000));
            Assert.Equal(new[] { "ZALROZO.DRAWPIPE\n" }, drawing.SentStrings);
        }

        [Fact]
        public void ACommandNoGroupDefinesSendsNothingToTheDrawing()
        {
            var drawing = new Document();
            var commandLine = new AutoCadCommandLine();
            commandLine.AdapterData.Document = drawing;

            commandLine.ExecuteCommand("Gibt es nicht");

            // Waiting a full second means a command sent late would still fail the test.
            Assert.False(SpinWait.SpinUntil(() => drawing.SentStrings.Any(), 1000));
        }
    }
}
