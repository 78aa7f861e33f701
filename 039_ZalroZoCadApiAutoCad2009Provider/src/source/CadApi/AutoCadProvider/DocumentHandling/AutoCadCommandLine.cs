/*
 * Runs a command in the AutoCAD drawing held by the adapter data, resolving the text to AutoCAD's
 * group-qualified command name and sending that to the drawing's command line.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using ZalroZo.CadApi.DocumentHandling;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ZalroZo.CadApi.AutoCadProvider.DocumentHandling
{
    public class AutoCadCommandLine : CadCommandLine
    {
        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExecuteCommand(string cmdText)
        {
            var doc = AdapterData.Document as Document;
            AcRxApp acrx_app = new AcRxAppClass();
            // Spaces are stripped before the lookup, so 'ZOOM W' is looked up as 'ZOOMW'. An
            // unknown command leaves the name empty and the method returns without sending
            // anything.
            AcRxCommandsIteratorResult acrx_item = acrx_app.LookupCommand(cmdText.Replace(" ", ""), 0);
            string acad_command = string.Empty;
            if (acrx_item != null)
            {
                acad_command = acrx_item.GroupName + '.' + acrx_item.Name;
            }
            if (string.IsNullOrEmpty(acad_command))
            {
                return;
            }
            doc.Invoke(new Action(delegate ()
            {
                // The send is queued as a task on the current synchronization context's scheduler.
                // The trailing newline submits the command; the flags activate the document, leave
                // inactive documents alone and echo the command.
                _ = System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        doc.SendStringToExecute(acad_command + '\n', true, false, true);
                    }
                    catch (System.Exception ex)
                    {
                        Debug.Print(ex.Message);
                    }
                }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext()).TryToHandle("Parameterfenster");
                doc.Editor.SetFocus();
            }));
        }

        #endregion // Methods
    }
}
