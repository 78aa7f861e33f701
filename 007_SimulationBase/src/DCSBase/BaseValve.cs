/*
 * Valve symbol inside a section that keeps two parameter sets: talrovelParams read from unprefixed
 * XML attributes as the baseline, and currentParams read from "curr_" attributes as the working
 * values. The XML constructor binds the symbol to a matching DBValve catalog record and throws if
 * there is none. The property setters change only currentParams and flag the boiler's DCS data as
 * modified, and only when the value actually changes. Reset copies the baseline back into the
 * working set, and GetChangeLog reports where the two sets differ.
 */
namespace Talrovel.SimulationBase.Symbols
{
  using System;
  using System.Linq;
  using System.Xml;
  using Talrovel.SimulationBase.DBObjects;
  using Talrovel.SimulationBase.Properties;
using System.Collections.Specialized;
  using System.Drawing;

  public class BaseValve : Symbol
  {
    protected DBValve dbvalve;
    /// <summary>
    /// Baseline values, read and written under unprefixed attribute names; the property setters
    /// never change them.
    /// </summary>
    internal BaseValveParams talrovelParams = new BaseValveParams();
    /// <summary>
    /// Working values, read and written with the "curr_" prefix; all the editable properties below
    /// go through this set.
    /// </summary>
    internal BaseValveParams currentParams = new BaseValveParams();

    /// <summary>
    /// Does the same as Reset; the set has no further parts to clear.
    /// </summary>
    public void ResetAll()
    {
      Reset();
    }

    public void Reset()
    {
      // Copies the baseline over the working set, then marks the data modified even if nothing
      // differed.
      currentParams.Assign(talrovelParams);
      section.Boiler.DCSData.Modified();
    }

    public int GetFlowpathCount()
    {
      // Counts the boiler's flowpaths whose section list contains this valve's section, so it is 0
      // when no flowpath passes through it.
      return Section.Boiler.Flowpathes.Count(f => f.Sections.Contains(this.Section));
    }

    public virtual double KvSoll
    {
      get
      {
        return currentParams.kvSoll;
      }
      set
      {
        // Returns early on an equal value so that writing the same number does not mark the data
        // as modified.
        if(currentParams.kvSoll == value) return;
        currentParams.kvSoll = value;
        section.Boiler.DCSData.Modified();
      }
    }

    public virtual Int32 PMax
    {
      get
      {
        return currentParams.pMax;
      }
      set
      {
        if (currentParams.pMax == value) return;
        currentParams.pMax = value;
        section.Boiler.DCSData.Modified();
      }
    }
    
    /// <summary>
    /// Not written by WriteAttributes or read by the XML constructor; it survives only through
    /// Assign.
    /// </summary>
    public Int32 Hierarchy
    {
      get;
      set;
    }

    public DBValve DBValve
    {
      get
      {
        return dbvalve;
      }
    }

    public double Temp
    {
      get
      {
        // Returns 0 instead of failing when the valve has no section.
        if (section == null) return 0;
        return section.T;
      }
    }

    public double Adjustment
    {
      get
      {
        return currentParams.adjustment;
      }
      set
      {
        if (value == currentParams.adjustment) return;
        currentParams.adjustment = value;
        section.Boiler.DCSData.Modified();
        // The hook runs only after a real change and after the data has been marked modified.
        OnAdjustmentChange();
      }
    }

    protected virtual void OnAdjustmentChange()
    {
    }

    /// <summary>
    /// Gibt zurück, ob die Armatur active oder non active ist.
    /// </summary>
    public bool Active
    {
      get
      {
        return currentParams.active;
      }
      set
      {
        if(value == currentParams.active) return;
        currentParams.active = value;        
        section.Boiler.DCSData.Modified();
      }
    }

    /// <summary>
    /// Gibt den Code Namen der Armatur plus Nennweite zurück.
    /// </summary>
    public string Name
    {
      get
      {
        // For id "V1" and DN 50, DNFlag 0 gives "V1 - DN 50" and any other flag gives "V1 - DN
        // (50)".
        if (DNFlag == 0)
          return string.Format("{0} - DN {1:0}", id, DN);
        else
          return string.Format("{0} - DN ({1:0})", id, DN);
      }
    }

    public BaseValve(Section section) : base(section)
    {
    }

    public BaseValve(Section section, XmlNode node)
      : base(section, node)
    {
      // Suche in der Datenbank nach dem VLV
      foreach (DBValve vlv in Section.Boiler.DCSData.DBValves)
      {
        // Compares only the leading part of the catalog ID, so a record matches when its ID starts
        // with this id: id "V10" matches "V10A", while "V1" (shorter, so s = "V1") does not equal
        // "V10".
        string s = vlv.ID.Substring(0, Math.Min(vlv.ID.Length, id.Length));
        // Type is compared case-sensitively and catalog case-insensitively through ToLower; DN and
        // DNFlag must be equal too.
        if ((string.Compare(s, id, false) == 0) &&
            (string.Compare(vlv.Type, type, false) == 0) &&
            (string.Compare(vlv.Catalog.ToLower(), catalog.ToLower(), false) == 0) &&
            (vlv.DN == DN) &&
            (vlv.DNFlag == DNFlag))
        {
          // The first match in DBValves order wins.
          dbvalve = vlv;
          break;
        }
      }

      // falls der VLV nicht gefunden werden konnte, werfen wir eine Exception
      if (dbvalve == null)
        throw new Exception(string.Format(Resources.ValveBase_Message_ValveNotFound, ID, section.ID));

      // lade talrovel params
      talrovelParams.ReadXml(node, "");

      // lade currentsettings
      if (currentParams.ReadXml(node, "curr_")) return;      
      
      // wenn alles fehlschlägt kommt eine automatische Einstellung rein
      currentParams.Assign(talrovelParams);
      // Reached only when no "curr_" settings could be read; the working set then starts as the
      // baseline with the catalog's DefaultAdjustment.
      currentParams.adjustment = DBValve.DefaultAdjustment;
    }

    public override void WriteAttributes(XmlNode node)
    {
      // Common symbol attributes come first, then both parameter sets under the same prefixes the
      // constructor reads, so a written node loads back with the same values.
      base.WriteAttributes(node);

      talrovelParams.WriteXml(node, "");
      currentParams.WriteXml(node, "curr_");
    }

    public virtual void Assign(BaseValve valve)
    {
      base.Assign(valve);
      talrovelParams.Assign(valve.talrovelParams);
      currentParams.Assign(valve.currentParams);
      Hierarchy = valve.Hierarchy;
      // The catalog record reference is shared with the source valve, not copied.
      dbvalve = valve.dbvalve;
    }

    public Image CharacteristicLine
    {
      get
      {
        // Every access builds a new 450 x 300 bitmap.
        DCSValvePictureCreator vpc = new DCSValvePictureCreator(this);
        return vpc.CreateBitmap(new Size(450, 300));
      }
    }

    public Image Image
    {
      get
      {
        if (DBValve == null) return null;
        // Returns null when there is no catalog record; otherwise the catalog picture is drawn on
        // a new bitmap of the same size with a white background.
        Size s = DBValve.Image.Size;
        
        Bitmap temp = new Bitmap(s.Width, DBValve.Image.Size.Height);
        Graphics g = Graphics.FromImage(temp);
        g.FillRectangle(Brushes.White, new Rectangle(0, 0, temp.Size.Width, temp.Size.Height));
        if (DBValve != null)
        {                
          g.DrawImage(DBValve.Image, 0, 0);
        }

        return temp;
      }
    }

    public void GetChangeLog(StringCollection sc)
    {
      // Adds one line for each of adjustment, active and pMax where baseline and working value
      // differ; for active it always uses the ValveNotActive message, whichever way the flag
      // changed.
      if (talrovelParams.adjustment != currentParams.adjustment) sc.Add(string.Format(Resources.ValveBase_Setting_AdjustmentChange, new object[] { id, section.ID, talrovelParams.adjustment, currentParams.adjustment}));
      if (talrovelParams.active != currentParams.active)         sc.Add(string.Format(Resources.ValveBase_Setting_ValveNotActive, id, section.ID));
      if (talrovelParams.pMax != currentParams.pMax)             sc.Add(string.Format(Resources.ValveBase_Setting_PMAX, new object[] { id, section.ID, talrovelParams.pMax, currentParams.pMax }));              
    }
  }
}
