/*
 * Both classes carry a Flowpath that is set in the constructor and exposed read-only: one is the
 * splitter button item itself, the other is the event data that hands that flowpath to a handler.
 */
using System;
using System.Text;

namespace Talrovel.SimulationBase
{
  /// <summary>
  /// Die Klasse stellt eine Verteilerbutton dar
  /// </summary>
  public class DCSFlowSplitterButton
  {
    private Talrovel.SimulationBase.Flowpath flowpath;

    public Talrovel.SimulationBase.Flowpath Flowpath
    {
      get { return flowpath; }
    }
    
    public DCSFlowSplitterButton(Talrovel.SimulationBase.Flowpath flowpath)
    {
      this.flowpath = flowpath;
    }

    /// <summary>
    /// The display text is the same localized resource string for every button, whichever flowpath
    /// it holds, passed through ResourceStringConverter.
    /// </summary>
    public override string ToString()
    {
      return ResourceStringConverter.Convert(Properties.Resources.DCSNETView_SplitterButton);
    }
  }


  /// <summary>
  /// Klasse für EcentArgs beim Drücken auf die Flowverteilerbuttons
  /// </summary>
  public class FlowSplitterButtonEventArgs : EventArgs
  {
    private Talrovel.SimulationBase.Flowpath flowpath;

    public Talrovel.SimulationBase.Flowpath Flowpath
    {
      get { return flowpath; }
    }

    public FlowSplitterButtonEventArgs(Talrovel.SimulationBase.Flowpath flowpath)
    {
      this.flowpath = flowpath;
    }

  }

}
