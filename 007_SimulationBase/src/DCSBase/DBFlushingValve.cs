/*
 * Catalog record of a flushing valve: identification fields, scale range, adjustment labels, a
 * fixed volume, a picture and a C# method body kept as text. The IValve property compiles that
 * body on first use into an in-memory assembly and caches the resulting instance. GetP and GetV
 * ask that instance for the characteristic at a given adjustment and look up pressure from flow or
 * flow from pressure on it.
 */
namespace Talrovel.SimulationBase.DBObjects
{
  using System;

  using System.Data.OleDb;
  using System.IO;
  using System.Reflection;
  using System.Drawing;
  using DCSInterfaces;
  using System.Windows.Forms;
  using System.CodeDom.Compiler;
  using Talrovel.SimulationBase.Properties;

  public class DBFlushingValve
  {
	  protected String id = string.Empty;
	  protected String type = string.Empty;
    protected string catalog = string.Empty;
    protected double fixVolume;
    
    public string ID
    {
      get
      {
        return id;
      }
      set
      {
        id = value;
      }
    }

    public string Type
	  {
		  get
		  {
			  return type;
		  }
      set
      {
        type = value;
      }
	  }

	  public string Catalog
	  {
		  get
		  {
			  return catalog;
		  }
		  set
		  {
			  catalog = value;
		  }
	  }

    public Int32 DN
    {
      get; 
      set; 
    }

	  public Int32 DNFlag
	  {
		  get; 
		  set; 
	  }

    public String[] Adjustments
    {
      get;
      set;
    }


    public Int32 MinScale
    {
      get; 
      set; 
    }

    public Int32 MaxScale
    {
      get; 
      set; 
    }


    public double FixVolume
    {
      get
      {
        return fixVolume;
      }
      set
      {
        fixVolume = value;
      }
    }

    public Image Image
    {
      get;
      set;
    }

    /// <summary>
    /// The body of GetCharacteristicLine(double adjustment); it must return a KeyValueList and can
    /// use the adjustment argument.
    /// </summary>
    internal String code = string.Empty;

    protected IValve iValve;
    public IValve IValve
    {
      get
      {
        // wenn noch nicht compiliert wurde, dann compilieren
        if ((code != string.Empty) && (iValve == null))
        { 
          // The doubled braces are literal braces in string.Format; only {0} is replaced by the
          // stored body.
          string source = string.Format("using DCSInterfaces; using System;public class Valve : IValve {{ public KeyValueList GetCharacteristicLine(double adjustment) {{ {0} }} }}", code);
          CompilerParameters parms = new CompilerParameters();
          parms.GenerateExecutable = false;
          parms.GenerateInMemory = true;
          // DCSInterfaces.dll is taken from the folder of the assembly that defines IValve.
          parms.ReferencedAssemblies.Add(Path.Combine(Path.GetDirectoryName(typeof(IValve).Assembly.Location), "DCSInterfaces.dll"));
          parms.ReferencedAssemblies.Add("System.dll");
          CompilerResults res = CodeDomProvider.CreateProvider("C#").CompileAssemblyFromSource(parms, source);
          if (res.Errors.HasErrors)
          {
            foreach (CompilerError error in res.Errors)
            {
              MessageBox.Show(error.ToString(), Resources.DBObjects_ValveCompiler_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
          else
          {
            Assembly assemb = res.CompiledAssembly;
            Type[] types = assemb.GetExportedTypes();
            // The wrapped source defines one public class, Valve, which is taken as the first
            // exported type; an instance is created only if it implements IValve.
            if ((types.Length > 0) && (types[0].GetInterface("IValve") != null))
              iValve = (IValve)assemb.CreateInstance(types[0].FullName);
          }
        }
        return iValve;
      }
    }

    // gibt den Druck für einen bestimmten Durchfluss auf der Charakteristik zurück
    public double GetP(double v, double adjustment )
    {
      // The characteristic is rebuilt by the compiled code on every call; GetValue maps the flow v
      // to a pressure.
      KeyValueList characteristic = IValve.GetCharacteristicLine(adjustment);
      return characteristic.GetValue(v);
    }

    // gibt den Durchfluss für einen bestimmten Druck auf der Charakteristik zurück
    public double GetV(double p, double adjustment)
    {
      // Inverse lookup on the same characteristic: GetKey maps the pressure p to a flow.
      KeyValueList characteristic = IValve.GetCharacteristicLine(adjustment);
      return characteristic.GetKey(p);
    }
  }
}
