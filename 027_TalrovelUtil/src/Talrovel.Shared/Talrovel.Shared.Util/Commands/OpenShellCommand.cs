/*
 * Starts the file or program named by the parameter's text as a new process and returns without
 * waiting; a null parameter throws before anything starts.
 */
using System.Diagnostics;

namespace Talrovel.Util.Commands
{
    public class OpenShellCommand : Command
    {
        public override void Execute(object fileName)
        {
            using (Process proc = new Process() { EnableRaisingEvents = false })
            {
                proc.StartInfo.FileName = fileName.ToString();
                proc.Start();
            }
        }
    }
}
