/*
 * Hosts an embedded AutoCAD session as the studio's CadApplication. InitializeARXServer loads an
 * ARX module through Kernel and builds the hosting window _wnd plus a toolbar window that lives on
 * its own STA thread. It embeds both into AutoCAD with kernel calls and lays out the drawing
 * window by sending dsi_table messages through the vault's message sender. Start resets the
 * dialog-bar state and then InitializeApplication fetches the AutoCAD COM application and hooks
 * its events, which needs _wnd to exist already. The drawing the provider works on is kept in
 * _activeDocument and is set again whenever a drawing is opened, activated or closed.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Interop;
using ZalroZo.CadApi.AutoCadProvider.Adapter;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Engine.CommandModel;
using ZalroZo.Engine.PluginModel;
using ZalroZo.Engine.ViewModels;
using ZalroZo.UI.WPF.Views;
using Talrovel.Util;
using Talrovel.Util.Communication;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using Window = System.Windows.Window;
using System.Threading;
using System.Xml.Schema;
using System.Windows.Input;
using System.ComponentModel;
using ZalroZo.CadApi.AutoCadProvider.DocumentHandling;
using ZalroZo.EntityModel;
using System.Runtime.CompilerServices;
using Unity;

namespace ZalroZo.CadApi.AutoCadProvider
{
    public partial class AutoCadCompatibleApplication : CadApplication
    {
        #region Properties

        /// <summary>
        /// Full path of the ARX module, built from the folder of the executing assembly. Any
        /// failure is shown as an error message, logged, and yields null. InitializeARXServer reads
        /// it twice: once to load the kernel and once as the argument of the factory's Create.
        /// </summary>
        private string ArxFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    string proxy_file = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    string proxy_folder = System.IO.Path.GetDirectoryName(proxy_file);
                    return proxy_folder + @"\Dendrit.Buro.AcadEmbedded.arx";
                }
                catch (Exception ex)
                {
                    Vault.MessageSender.ShowError(GetType(), "Fehler bei der Initialisierung des AutoCAD-Predsenters");
                    Logger.LogError(ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// Each read asks the vault again through CreateEntityFromInstance; no factory is cached in
        /// this class.
        /// </summary>
        public override StudioDialogFactory Dialogs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Vault.CreateEntityFromInstance<AutoCadDialogFactory>(); }
        }

        public override string DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "Embedded AutoCAD"; }
        }

        public override bool IsExternalApplication
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// The manager is looked up per vault through ToolViewManager.GetFor; nothing is kept here.
        /// </summary>
        public override ToolViewManager ToolViews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ToolViewManager.GetFor(Vault);
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Arranges the drawing window and the tool view window on the screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ArrangeWindows(int? toolBarWidth = null)
        {
            // Change the documents output window to the left 
            // border of the avirual screen canvas.
            // Resolution Virtual Screen is 1600 x 1200.
            // Change the documents output window to the upper 
            // border of the avirual screen canvas.
            // Sets the width of the parameter window
            const int differenceToBorders = 8;
            // Without an explicit width the drawing window is laid out as if the toolbar were -1
            // pixels wide. That gives left border -1 + 8 = 7, width 1600 + 1 - 16 = 1585 and
            // height 992 - 32 = 960.
            if (!toolBarWidth.HasValue)
                toolBarWidth = -1;
            {
                Vault.MessageSender.SendMessage("set ZOOM off", MessageType.GeneralMessage);
                int dwgWindowLeftBorder = toolBarWidth.Value + 8;
                int dwgWindowTopBorder = 0;
                int dwgWindowWidth = 1600 - toolBarWidth.Value - 2 * differenceToBorders;
                int dwgWindowHeight = 992 - 4 * differenceToBorders;
                // Each dsi_table value is preceded by its own 'set dsi_table' message, in the
                // order left, top, width, height. MSCLOSEDISPLAY and MDIRESTORE 1 follow, and the
                // whole sequence is bracketed by ZOOM off and ZOOM on.
                Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage($"dsi_table left {dwgWindowLeftBorder}\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage($"dsi_table top {dwgWindowTopBorder}\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage($"dsi_table width {dwgWindowWidth}\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage($"dsi_table height {dwgWindowHeight}\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage("set MSCLOSEDISPLAY\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage("MDIRESTORE 1\n", MessageType.GeneralMessage);
                Vault.MessageSender.SendMessage("set ZOOM on\n", MessageType.GeneralMessage);
                // The tab control is moved 8 pixels past the left edge, the same amount as
                // differenceToBorders.
                _toolViewTabControl.SetLeft(-8);
            }

            // Arrange the parameter window to the right side of the avirtual screen canvas.
            int parameterWindowWidth = 232 + differenceToBorders;
            // Target size of the parameter window: 232 + 8 = 240 wide and 992 - 16 = 976 high.
            int parameterWindowHeigth = 992 - 2 * differenceToBorders;
            // Width, height and top are reset only when both width and height differ from the
            // targets. If either one already matches, none of the three is changed.
            if (_toolViewTabControl.Width != parameterWindowWidth && _toolViewTabControl.Height != parameterWindowHeigth)
            {
                _toolViewTabControl.Width = parameterWindowWidth;
                _toolViewTabControl.Height = parameterWindowHeigth;
                _toolViewTabControl.SetTop(0);
            }
        }

        /// <summary>
        /// Maps an AutoCAD entity type to a new adapter created through the vault, passing this
        /// application. AcDbAttribute maps to null, so callers must cope with a missing adapter,
        /// while AcDbAttdef gets an AutoCadAttribute. Any type not listed throws ArgumentException
        /// naming the type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal AutoCadGraphicObjectAdapter CreateAdapterFromIdentifier(CadObjectType cadObjectIdentifier)
        {
            switch (cadObjectIdentifier)
            {
                case CadObjectType.AcDbArc:
                    return Vault.CreateAdapterInstance<AutoCadArcObjectAdapter>(this);
                case CadObjectType.AcDbAttdef:
                    return Vault.CreateAdapterInstance<AutoCadAttribute>(this);
                case CadObjectType.AcDbAttribute:
                    return null;
                case CadObjectType.AcDbBlockReference:
                    return Vault.CreateAdapterInstance<AutoCadBlockObjectAdapter>(this); ;
                case CadObjectType.AcDbCircle:
                    return Vault.CreateAdapterInstance<AutoCadCircleObjectAdapter>(this);
                case CadObjectType.AcDbEllipse:
                    return Vault.CreateAdapterInstance<AutoCadEllipseGraphicObjectAdapter>(this);
                case CadObjectType.AcDbLine:
                    return Vault.CreateAdapterInstance<AutoCadLineObjectAdapter>(this);
                case CadObjectType.AcDbMline:
                    return Vault.CreateAdapterInstance<AutoCadMLineGraphicObjectAdapter>(this);
                case CadObjectType.AcDbMText:
                    return Vault.CreateAdapterInstance<AutoCadMTextObjectAdapter>(this);
                case CadObjectType.AcDbPoint:
                    return Vault.CreateAdapterInstance<AutoCadPoint>(this);
                case CadObjectType.AcDbPolyline:
                    return Vault.CreateAdapterInstance<AutoCadPolyLine>(this);
                case CadObjectType.AcDbRegion:
                    return Vault.CreateAdapterInstance<AutoCadRegionObjectAdapter>(this);
                case CadObjectType.AcDbSolid:
                    return Vault.CreateAdapterInstance<AutoCadSolidGraphicObjectAdapter>(this);
                case CadObjectType.AcDbSpline:
                    return Vault.CreateAdapterInstance<AutoCadSplineObjectAdapter>(this);
                case CadObjectType.AcDbText:
                    return Vault.CreateAdapterInstance<AutoCadTextObjectAdapter>(this);
                default:
                    throw new ArgumentException("Der Cad-Typ" + cadObjectIdentifier + " kann nicht auf ein BDE-TypidG abgebildet werden.");
            }
        }

        /// <summary>
        /// Counterpart of InitializeARXServer: asks Kernel to destroy its kernel factory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DestroyARXServer()
        {
            Kernel.DestroyKernelFactory();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DestroyApplication()
        {
            // The toolbar window belongs to _toolthread, so it is closed through its own
            // dispatcher. This happens before the current WPF application is shut down.
            _toolbarWindow.Dispatcher.Invoke(new Action(_toolbarWindow.Close));
            System.Windows.Application application = System.Windows.Application.Current;
            application.Shutdown();
        }

        /// <summary>
        /// Destroys the dialog bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DestroyDialogBar()
        {
            // The tags are cleared only while a host is installed. Calling this a second time, or
            // before InitializeARXServer set _hostInstalled, does nothing.
            if (_hostInstalled)
            {
                _toolViewTabControl.TabControl.Tag = null;
                _toolViewTabControl.Tag = null;
                _hostInstalled = false;
            }
        }

        /// <summary>
        /// Initializes the ARX Server.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeARXServer()
        {
            // Failures outside the inner window-embedding block are logged and rethrown to the
            // caller.
            try
            {
                // The kernel interface type is resolved by its assembly-qualified name. If it
                // cannot be found, Type.GetType returns null and the method ends without creating
                // windows and without setting _hostInstalled.
                Kernel.LoadKernel(ArxFile);
                var type = Type.GetType(
                        "ZalroZo.CadApi.Server.AcadEmbeddded.IKernelFactory, ZalroZo.CadApi.Server.AcadEmbeddded, Version =1.0.0.0, Culture=neutral, PublicKeyToken=null");
                if (type != null)
                {
                    // Factory and kernel are reached only by reflection. The factory's Create
                    // method is invoked with the ARX path, and the command window rectangle is
                    // read from the kernel's CmdWindowRect property for the layout below.
                    object kernelFactory = Kernel.CreateEntity(type);
                    object kernel = kernelFactory.GetType().GetMethod("Create").Invoke(kernelFactory, new object[] { ArxFile });
                    var cmdWindowRect = kernel.GetType().GetProperty("CmdWindowRect").GetValue(kernel, null);

                    //This Window is used as an antecessor pointer.
                    _wnd = Vault.CreateEntityFromInstance<Window>();
                    // Signalled by the toolbar thread once _toolbarWindow exists and is shown.
                    // Waiting on it keeps the code below from reading _toolbarWindow before it is
                    // assigned.
                    var toolbarReady = new System.Threading.ManualResetEventSlim(false);

                    // This is thread contains the Toolbar Window
                    _toolthread = new System.Threading.Thread(
                       new System.Threading.ThreadStart(delegate () { System.Threading.Thread.CurrentThread.Name = nameof(_toolthread); _toolbarWindow = Vault.CreateEntityFromInstance<ToolbarWindow>(); _toolbarWindow.Closing += _toolbarWindow_Closing; _toolbarWindow.MouseEnter += _toolbarWindow_MouseEnter; _toolbarWindow.MouseLeave += _toolbarWindow_MouseLeave; _toolbarWindow.Show(); _toolbarWindow.Height = 400; _toolbarWindow.Width = 80; _toolbarWindow.Left = 0; _toolbarWindow.Top = 200; toolbarReady.Set(); System.Windows.Threading.Dispatcher.Run(); }));
                    // The thread creates the toolbar window, wires its Closing, MouseEnter and
                    // MouseLeave handlers and shows it at 80 x 400 at (0, 200). It then signals
                    // toolbarReady and runs its own dispatcher loop. WPF windows need an STA
                    // thread, and IsBackground lets the process exit while that loop still runs.
                    _toolthread.SetApartmentState(System.Threading.ApartmentState.STA);
                    _toolthread.IsBackground = true;

                    //We use our Thread to display the DrawingWindow
                    //And therefore, balance out the resources and workload.
                    _thread.Start();
                    // _thread is started first but named only after the toolbar is ready; the tab
                    // control is later laid out through _thread's dispatcher.
                    _toolthread.Start();
                    // Blocks until the toolbar thread has created, shown and positioned its
                    // window.
                    toolbarReady.Wait();
                    _thread.Name = nameof(_thread);

                    try
                    {
                        // Example: a rectangle with left 0, top 800, right 1600 and bottom 1000
                        // gives width 1600 and height 200. top becomes 800 + 200 = 1000, which is
                        // the rectangle's bottom.
                        RECT screenSize = (RECT)cmdWindowRect;
                        int width = screenSize.right - screenSize.left;
                        int height = screenSize.bottom - screenSize.top;
                        int top = screenSize.top + height;
                        WindowInteropHelper windowsHandler = new WindowInteropHelper((Window)_toolbarWindow);
                        // The handle is read on the toolbar window's own dispatcher because that
                        // window belongs to _toolthread.
                        IntPtr toolbarwindow = (IntPtr)_toolbarWindow.Dispatcher.Invoke(new Func<IntPtr>(() => windowsHandler.Handle));
                        // The toolbar handle is embedded first; the hosting window _wnd follows
                        // inside the dispatcher call below.
                        Kernel.CallKernelMethod("EmbedWindow", toolbarwindow.ToInt32());
                        windowsHandler = new WindowInteropHelper(_wnd);
                        IntPtr mainwindow = windowsHandler.Handle;
                        // The remaining kernel calls and layout messages run on the toolbar
                        // thread. The toolbar handle is passed to SetPointer, and the MDI restore
                        // box is placed at x = width + 10 with size width - 200 by height. The
                        // zoom window widens the rectangle by 10 on each side and trims 30 from
                        // its bottom.
                        _toolbarWindow.Dispatcher.Invoke(new Action(delegate ()
                        {
                            Kernel.CallKernelMethod("EmbedWindow", mainwindow.ToInt32());
                            Kernel.CallKernelMethod("InitializeWindowsPinvoke");
                            Kernel.CallKernelMethod("SetPointer", toolbarwindow.ToInt32());
                            Kernel.CallKernelMethod("changeMDIRestorePosition", width + 10, 0);
                            Kernel.CallKernelMethod("changeMDIRestoreSize", width - 200, height);
                            Kernel.CallKernelMethod("ZoomWindow", screenSize.left - 10, screenSize.top, screenSize.right + 10, screenSize.bottom - 30);
                            const int differenceToBorders = 8;
                            const int dwgWindowLeftBorder = differenceToBorders;
                            const int dwgWindowTopBorder = 0;
                            // Same layout as ArrangeWindows but derived from the command window:
                            // left 8, top 0, width minus 16, height minus 32. For a 1600 x 200
                            // rectangle that gives 1584 x 168.
                            var dwgWindowWidth = width - 2 * differenceToBorders;
                            var dwgWindowHeight = height - 4 * differenceToBorders;
                            Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage($"dsi_table left {dwgWindowLeftBorder}\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage($"dsi_table top {dwgWindowTopBorder}\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage($"dsi_table width {dwgWindowWidth}\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage("set dsi_table\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage($"dsi_table height {dwgWindowHeight}\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage("set MSCLOSEDISPLAY\n", MessageType.GeneralMessage);
                            Vault.MessageSender.SendMessage("MDIRESTORE 1\n", MessageType.GeneralMessage);

                        }));
                        // The tab control is sized through _thread's dispatcher. Its width is the
                        // rectangle width and top - height is the rectangle's own top, so the
                        // example gives 1600 x 800 placed at left 0 and top 200.
                        _thread.Dispatcher.Invoke(new Action(delegate ()
                        {
                            _toolViewTabControl.Width = width;
                            _toolViewTabControl.Height = top - height;
                            _toolViewTabControl.SetLeft(0);
                            _toolViewTabControl.SetTop(height);
                        }));

                        Kernel.CallKernelMethod("SetBusaccIcon");

                    }
                    catch (Exception ex)
                    {
                        // Embedding and layout errors are only logged. _hostInstalled is still set
                        // below, so DestroyDialogBar will treat the host as installed.
                        Logger.LogError(ex);
                    }
                    _hostInstalled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                throw;
            }
        }

        /// <summary>
        /// Initializes the application.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeApplication()
        {
            // Any failure here is logged and swallowed, so Start goes on with InitializeDialogBar.
            try
            {
                // The as-cast leaves _acadApp null if the kernel returns something other than an
                // AcadApplication. RegisterEvents then logs the failed subscription.
                _acadApp = Kernel.GetKernelMethod("GetAcadApp") as AcadApplication;
                // _wnd must already exist: its dispatcher creates the replacement window, which
                // therefore belongs to the same thread as the previous one.
                _wnd = (Window)_wnd.Dispatcher.Invoke(new Func<Window>(() =>
                {
                    return Vault.CreateEntityFromInstance<Window>();
                }
                ));

                RegisterEvents();
                _pm = new PaletteSetClass();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Initializes the dialog bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDialogBar()
        {
            if (_hostInstalled)
                return;
            //We do nothing...since we have no toolbar...
        }

        /// <summary>
        /// Registers the events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterEvents()
        {
            try
            {
                // CommandInput is hooked before the AutoCAD events. If subscribing to _acadApp
                // throws, the exception is logged and the command hook stays in place.
                _cadEvent.CommandInput += _cadEvent_CommandInput;

                _acadApp.AppActivate += _AcadApp_AppActivate;
                _acadApp.BeginQuit += _AcadApp_BeginQuit;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the active document.
        /// </summary>
        /// <param name="cadDocument">The cad documents.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RemoveActiveDocument(CadDocument cadDocument)
        {
            // Only removes the document from the list; _activeDocument is left as it is.
            ActiveDocuments.Remove(cadDocument);
        }

        /// <summary>
        /// Removes the active engine document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveActiveEngineDocument()
        {
            // Clears both the engine document and _activeDocument, but only while at least one
            // document is listed; with an empty list nothing changes.
            if (ActiveDocuments.Count > 0)
            {
                ActiveEngineDocument = null;
                _activeDocument = null;
            }
        }

        /// <summary>
        /// Sets the active document.
        /// </summary>
        /// <param name="cadDocument">The CAD documents.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetActiveDocument(CadDocument cadDocument)
        {
            _activeDocument = cadDocument;
        }

        /// <summary>
        /// Sets the active engine document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetActiveEngineDocument()
        {
            // The as-cast yields null when the repository's active document is not a CadDocument,
            // which clears _activeDocument.
            _activeDocument = DocumentRepository.ActiveDocument as CadDocument;
        }

        /// <summary>
        /// Handles the AppActivate event of the _AcadApp control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void _AcadApp_AppActivate()
        {
        }

        /// <summary>
        /// Handles the BeginQuit event of the _AcadApp control.
        /// </summary>
        /// <param name="Cancel">if set to <see langword="true"/> [cancel].</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _AcadApp_BeginQuit(ref bool Cancel)
        {
            //Well, me must close the Window as we close AutoCAD
            //Otherwise, we may fall back on cross threads and memory problems
            try
            {
                // Owned child windows are closed before AutoCAD quits. Cancel is never set, so the
                // quit goes ahead, and any exception in this sequence is swallowed.
                foreach (Window item in _wnd.OwnedWindows)//We get the  child windows and close them all
                {
                    item.Close();
                }
                // The second COM reference _acadappSafe is quit, released and cleared before _wnd
                // itself is closed; _acadApp is left to Close.
                _acadappSafe.Quit();
                //Still...we must force AutoCAD to close...
                Marshal.ReleaseComObject(_acadappSafe);
                _acadappSafe = null;
                _wnd.Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Handles the CommandInput event of the _cadEvent control.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _cadEvent_CommandInput(string commandName)
        {
            try
            {
                // The matching runs on a separate task so the event handler returns at once. The
                // task is stored in _tokenForRestoreAutoCADMainWindow and handed to TryToHandle
                // with the label Parameterfenster.
                _tokenForRestoreAutoCADMainWindow = System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        Regex regex = new Regex("COMMAND: ^(\\s*(?'command'.*))$");
                        if (regex.IsMatch(commandName))
                        {
                            //We test all commands
                            foreach (string item in PredefinedCommandsFactory.PredefinedCommands)
                            {
                                // Command names are compared case-insensitively by lower-casing
                                // both sides.
                                if (commandName.ToLower().Equals(item.ToLower()))
                                    _wnd.Dispatcher.Invoke(new Action(delegate ()
                                    {

                                        _wnd.Dispatcher.Invoke(new Action(delegate ()
                                        {
                                        }));
                                    }));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors inside the task are logged and rethrown into the task, whereas
                        // errors while starting it are only logged by the outer catch.
                        Logger.LogError(ex);
                        throw;
                    }
                }).TryToHandle("Parameterfenster");
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Occurs when ArrangeWindowsControl gets clicked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event parameters.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _toolViewTabControl_ArrangeWindowsClick(object sender, EventArgs e)
        {
            // Called without a width, so ArrangeWindows uses its -1 toolbar layout.
            ArrangeWindows();
        }

        private void _toolbarWindow_Closing(object sender, CancelEventArgs e)
        {
        }

        private void _toolbarWindow_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // When the tab control's parent is a Window, that window is made active first. Then
            // _wnd is embedded again, _wnd becomes owner of both that window and the toolbar, and
            // the tab window is made active once more. Both blocks test the same condition, so
            // either both run or neither does.
            if (_toolViewTabControl.Parent is Window)
            {
                var window = _toolViewTabControl.Parent as Window;
                WindowInteropHelper windowIntPtr = new WindowInteropHelper(window);
                Kernel.CallKernelMethod("SwapActiveWindow", windowIntPtr.Handle.ToInt32()); // to make cad active.
            }
            if (_toolViewTabControl.Parent is Window)
            {
                var window = _toolViewTabControl.Parent as Window;
                WindowInteropHelper kernelMain = new WindowInteropHelper(_wnd);
                WindowInteropHelper widowInteropHelper = new WindowInteropHelper(window);
                Kernel.CallKernelMethod("EmbedWindow", kernelMain.Handle.ToInt32());
                window.SetOwner(_wnd);
                _toolbarWindow.SetOwner(_wnd);
                Kernel.CallKernelMethod("SwapActiveWindow", widowInteropHelper.Handle.ToInt32()); // to make cad active.
            }
        }


        private void _toolbarWindow_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Leaving the toolbar makes the tab control's window active again; nothing happens
            // when its parent is not a Window.
            if (_toolViewTabControl.Parent is Window)
            {
                var window = _toolViewTabControl.Parent as Window;
                WindowInteropHelper windowIntPtr = new WindowInteropHelper(window);
                Kernel.CallKernelMethod("SwapActiveWindow", windowIntPtr.Handle.ToInt32()); // to make cad active.
            }
        }
        #endregion

        public override void Close()
        {
            // The COM wrapper is released before the reference is dropped and a garbage collection
            // is forced; _acadApp must not be used after this.
            Marshal.ReleaseComObject(_acadApp);
            _acadApp = null;
            GC.Collect();
        }

        public override void CloseAllDocuments()
        {
            System.Diagnostics.Debugger.Launch();
        }

        public override void Focus()
        {
            // Needs an open drawing: focus goes to the editor of AutoCAD's MDI active document,
            // not to _activeDocument.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.SetFocus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IntPtr GetCadWindowHandle()
        {
            return IntPtr.Zero;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideDialogBar()
        {
            // The visibility change runs on _thread's dispatcher, and Invoke waits until it is
            // done. Collapsed also removes the control from layout, unlike Hidden.
            _thread.Dispatcher.Invoke(new Action(() => _toolViewTabControl.Visibility = Visibility.Collapsed));
        }

        /// <summary>
        /// Opens the drawing of the studio's document (its name is the drawing's file) in AutoCAD and makes it the
        /// active one; a drawing that has no file yet (a new one) is created in AutoCAD.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override CadDocument OpenFile(IDwgDocument engineDocument)
        {
            DocumentCollection drawings = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            // An existing file is opened writable, since the false is the read-only flag. A name
            // with no file on disk creates a new drawing from the acadiso.dwt template, and that
            // drawing still carries the engine document's name.
            Document drawing = File.Exists(engineDocument.CadDocument.Name)
                ? drawings.Open(engineDocument.CadDocument.Name, false)
                : drawings.Add("acadiso.dwt");
            // The adapter wraps AutoCAD's COM document and shares this application's _cadEvent.
            var document = new AutoCadDocument { Name = engineDocument.CadDocument.Name, _AcadDocument = (AutoCAD.AcadDocument)drawing.AcadDocument, _cadEvent = _cadEvent };
            // The document is first listed, then made the base and provider active document, then
            // tied to the engine document, all before it is returned.
            AddDocument(document);
            base.ActiveDocument = document;
            SetActiveDocument(document);
            ActiveEngineDocument = engineDocument;
            return document;
        }

        /// <summary>
        /// The drawing the studio made active is also the one the provider works on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDrawingActivated()
        {
            SetActiveDocument(base.ActiveDocument);
            base.OnDrawingActivated();
        }

        /// <summary>
        /// After a drawing is closed the provider works on the application's active drawing (none after the last).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDrawingClosed()
        {
            SetActiveDocument(base.ActiveDocument);
            base.OnDrawingClosed();
        }

        /// <summary>
        /// Registers the application in the studio's container: the provider's repositories work on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RegisterAdapters()
        {
            ApplicationCore.Current.Container.RegisterInstance<CadApplication>(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterCommands()
        {
            // Each command is added with its upper-cased command text as both first arguments, its
            // upper-cased name, its tip and an icon path under \Content\. It also gets the message
            // sender's in/out channel. The menu is saved once, after all commands are added.
            foreach (CommandRegistrationAttribute commandRegistrationAttr in Vault.CommandRepository.Commands)
            {
                _acadSuppMenu.Commands.AddXboxCommand(commandRegistrationAttr.Command.ToUpper(),
                    commandRegistrationAttr.Command.ToUpper(),
                    commandRegistrationAttr.Name.ToUpper(),
                    commandRegistrationAttr.Tip,
                    "\\Content\\" + commandRegistrationAttr.IconPath,
                    Vault.MsgSenderLocator.MsgSender.ChannelInOut,
                    true);
            }
            _acadSuppMenu.Save();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetCommandLineText(string commandLineText)
        {
            // Needs an active document; the text goes to the command line through its Prompt.
            ActiveDocument.Prompt(commandLineText);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowDialogBar()
        {
            // Counterpart of HideDialogBar, also run synchronously on _thread's dispatcher.
            _thread.Dispatcher.Invoke(new Action(() => _toolViewTabControl.Visibility = Visibility.Visible));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Start()
        {
            // DestroyDialogBar runs first, so host state from an earlier start is cleared before
            // the application is initialized.
            DestroyDialogBar();

            // We must create the DrawingWindow
            InitializeApplication();

            InitializeDialogBar();
        }
    }
}
