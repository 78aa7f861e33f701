using ZalroZo.Engine.CommandModel;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.EntityModel.Commands;
using ZalroZo.Haustechnik.Model;

namespace ZalroZo.Haustechnik.Commands
{
  /// <summary>
  /// Base of the Haustechnik commands: it binds them to the active drawing and reaches shared
  /// services through the container.
  /// </summary>
  public abstract class HaustechnikCommand : CadEntityCommand
  {
    public HaustechnikToolbarViewModel HaustechnikToolbarViewModel
    {
        get
        {
          // This is resolved on every access and not cached.
          return ComponentInterface.Instance.Resolve<HaustechnikToolbarViewModel>();
        }
    }

    /// <summary>
    /// Der Befehl arbeitet an der aktiven Zeichnung.
    /// </summary>
    public override void OnStartingCommand()
    {
        // The document active at start is kept, and input and execution both use it.
        CadDocument = Context.CurrentDocument;
    }

    HaustechnikProvider _HaustechnikProvider;
    /// <summary>
    /// Die Verbindung des Befehls zur Rohrnetzberechnung (DPNI).
    /// </summary>
    public HaustechnikProvider HaustechnikProvider
    {
        // It is created on first access and reused for the lifetime of this command object.
        get { return _HaustechnikProvider ?? (_HaustechnikProvider = new HaustechnikProvider()); }
    }

    /// <summary>
    /// Das Menüband des Studios, in das der Befehl seine Registerkarten legt.
    /// </summary>
    public ToolbarService ToolbarService
    {
        get { return ComponentInterface.Instance.Resolve<ToolbarService>(); }
    }
  }
}
