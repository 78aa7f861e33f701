/*
 * Catalog record of a forced-flow branch: identification, two pairs of quadratic coefficients
 * (DPG/VN and DPG_A/VN_A), the DN of two branches, a picture and optional characteristic code
 * compiled lazily as for valves. GetP interpolates linearly on the compiled characteristic at
 * adjustment 0, or uses DPG_A·v²/VN_A² when there is none. GetDP uses DPG·v²/VN² without compiled
 * code and otherwise delegates to GetP. Both keep the sign of the flow.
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

  public class DBForceFlowBranch
  {
   
    protected String id = string.Empty;
	  protected String type = string.Empty;
    protected string catalog = string.Empty;
    /// <summary>
    /// Coefficients of the fallback formulas: dpg/vn in GetDP, dpg_a/vn_a in GetP.
    /// </summary>
    protected double maxScale;
    protected double dpg;
    protected double vn;
    protected double dpg_a;
    protected double vn_a;
    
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

    public double MaxScale 
    {
      get
      {
        return maxScale;
      }
      set
      {
        maxScale = value;
      }
    }

    public double DPG
    {
      get
      {
        return dpg;
      }
      set
      {
        dpg = value;
      }
    }

    public double VN
    {
      get
      {
        return vn;
      }
      set
      {
        vn = value;
      }
    }

    public double DPG_A
    {
      get
      {
        return dpg_a;
      }
      set
      {
        dpg_a = value;
      }
    }

    public double VN_A
    {
      get
      {
        return vn_a;
      }
      set
      {
        vn_a = value;
      }
    }

    public Int32 DNBranch1
    {
      get;
      set;
    }

    public Int32 DNFlagBranch1
    {
      get;
      set;
    }

    public Int32 DNBranch2
    {
      get;
      set;
    }

    public Int32 DNFlagBranch2
    {
      get;
      set;
    }

    public Image Image
    {
      get;
      set;
    }

    /// <summary>
    /// Characteristic body text, compiled by IValve exactly as in DBFlushingValve.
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
          string source = string.Format("using DCSInterfaces; using System;public class Valve : IValve {{ public KeyValueList GetCharacteristicLine(double adjustment) {{ {0} }} }}", code);
          CompilerParameters parms = new CompilerParameters();
          parms.GenerateExecutable = false;
          parms.GenerateInMemory = true;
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
            if ((types.Length > 0) && (types[0].GetInterface("IValve") != null))
              iValve = (IValve)assemb.CreateInstance(types[0].FullName);
          }
        }
        return iValve;
      }
    }

    /// <summary>
    /// Takes the absolute flow for the lookup and restores the sign at the end, so the result is
    /// odd in v.
    /// </summary>
    public double GetP(double v)
    {
      bool neg = v < 0.0;
      v = Math.Abs(v);
      // Fallback example: DPG_A 2, VN_A 10, v = -5 gives -1 · 2 · 25 / 100 = -0.5.
      if (IValve == null) // compilieren des Formals *.ctl fehlgeschlagen --> berechne den P nach Formel
        return (neg ? -1.0 : 1.0) * DPG_A * ((v * v) / (VN_A*VN_A));
      else
      {
        
        // The characteristic is always requested at adjustment 0; its keys are treated as flows
        // and its values as pressures.
        KeyValueList characteristic = IValve.GetCharacteristicLine(0);
        // Walks adjacent key pairs and assumes the keys ascend; a flow outside every interval, or
        // a list with fewer than two points, falls through to 0.
        for (int i = 0; i < characteristic.Count-1; i++)
        {
          if (v >= characteristic[i].Key && v <= characteristic[i + 1].Key)
          {
            // Example: points (0, 0) and (10, 4) with v = 5 give slope 0.4 and p3 = 5 · 0.4 + 0 =
            // 2.
            double slope = (characteristic[i + 1].Value - characteristic[i].Value) / (characteristic[i + 1].Key - characteristic[i].Key);
            double p3 = ((v - characteristic[i].Key) * slope) + characteristic[i].Value;
            
            if (neg)
              return -p3;
            else
              return p3;
          }
        }
        return 0.0;
      }
    }

    public double GetDP(double v)
    {
      // Example without code: DPG 1, VN 2, v = 3 gives 9 / 4 = 2.25. With compiled code the result
      // is GetP, so DPG and VN are then unused.
      if (IValve == null) // compilieren des Formals *.ctl fehlgeschlagen --> berechne den P nach Formel
        return (v < 0.0 ? -1.0 : 1.0) * DPG * ((v * v) / (VN * VN));
      else
        return GetP(v);
    }
  }
}
