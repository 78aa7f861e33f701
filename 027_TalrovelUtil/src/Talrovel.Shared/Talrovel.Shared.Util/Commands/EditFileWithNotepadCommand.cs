/*
 * Starts Notepad with the parameter's text, such as a file path, as its argument, and does not
 * wait for it to close.
 */
using System.Diagnostics;

namespace Talrovel.Util.Commands
{
    public class EditFileWithNotepadCommand : Command
    {
        public override void Execute(object parameter)
        {
            using (Process proc = new Process() { EnableRaisingEvents = false })
            {
                proc.StartInfo.FileName = "Notepad";
                // A null parameter throws here, before any process starts.
                proc.StartInfo.Arguments = parameter.ToString();
                proc.Start();
            }
        }
    }
}
