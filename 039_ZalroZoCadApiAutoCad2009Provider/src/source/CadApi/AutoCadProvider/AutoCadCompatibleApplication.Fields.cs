using System.Threading;
using ZalroZo.CadApi.DocumentHandling;
using System.Threading.Tasks;
using Autodesk.AutoCAD.Interop;
using Window = System.Windows.Window;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// The state of the embedded AutoCAD: its application and menu group, the ARX server's reactor events, the windows
    /// and threads of the drawing and tool views, and the active drawing.
    /// </summary>
    public partial class AutoCadCompatibleApplication
    {
        #region Fields

        /// <summary>
        /// The name of the AutoCAD menu group that holds the studio's commands.
        /// </summary>
        private const string MenuGroupName = "ZALROZO";

        private readonly AcadMenuGroup _acadSuppMenu = new AcadMenuGroup(MenuGroupName);
        private readonly DispatcherThread _thread = new DispatcherThread();
        private AcadApplication _acadApp;
        private AcadApplication _acadappSafe;
        private PaletteSetClass _pm;
        private TelneLix._IArxReactorEvents_Event _cadEvent;
        private CadDocument _activeDocument;
        private bool _hostInstalled;
        private Window _wnd;
        private ToolbarWindow _toolbarWindow;
        private ToolViewTabControl _toolViewTabControl;
        private Thread _toolthread;
        private Task _tokenForRestoreAutoCADMainWindow;

        #endregion

        /// <summary>
        /// The active drawing.
        /// </summary>
        internal new AutoCadDocument ActiveDocument
        {
            get { return _activeDocument as AutoCadDocument; }
        }
    }
}
