/*
 * Models one force-flow flushing network read from a "forceflow" XML element: sections, the
 * flowpaths running through them, and flushing objects that each group flowpaths flushed together.
 * Simulation balances each flushing object's flowpath volumes until every adjustable flowpath's
 * outlet pressure lies within the data tolerance of its dpverf, then derives that object's
 * flushing volumes and times. Optimize first lowers flushing valve settings until no section's V
 * exceeds data.vMaxFlushingSystem, and it ends with a Simulate. The resulting times drive a
 * background animation thread that plays the objects one after another and raises DataChange, and
 * GetPrintData turns the same results into a print document. Section and splitter volumes are
 * shared state that AllocateVolume, AdjustVolume and SetFlowpathData keep overwriting, so results
 * depend on which of them ran last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Talrovel.SimulationBase.Symbols;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Windows.Forms;
using Talrovel.PrintServer;

namespace Talrovel.SimulationBase
{
  public class ForceFlowBase
  {
    #region Attribute
    /// <summary>
    /// Project data supplying tolerance, maximum flushing value, animation time and the simulation
    /// cancel flag; stays null when the parameterless constructor is used.
    /// </summary>
    private DCSData data = null;
    private int pminv;
    private SectionList sections = new SectionList();
    /// <summary>
    /// Holds the sorted flowpaths in reverse order; the network-wide loops and SetStartVolume walk
    /// this list.
    /// </summary>
    private FlowPathList flowpathes = new FlowPathList();
    /// <summary>
    /// Created in both constructors with this instance as owner; in the XML constructor each
    /// flowpath gets its own flushing object.
    /// </summary>
    private FlushingObjectList flushingObjects = null;
    /// <summary>
    /// Simulation messages; cleared at the start of Simulate and merged with the flushing objects'
    /// messages by GetMessages.
    /// </summary>
    internal DCSMessageList messages = new DCSMessageList();
    /// <summary>
    /// Set only by the animation thread when it ends (true unless cancelled) and reset by
    /// StopAnimation while an animation runs.
    /// </summary>
    private bool isSimulated = false;
    internal bool IsNewProject = false;

    #endregion Attribute

    /// <summary>
    /// Leaves data null and all lists empty; only the flushing object list is created, so that it
    /// can refer back to this instance.
    /// </summary>
    public ForceFlowBase()
    {
      flushingObjects = new FlushingObjectList(this);
    }
    #region Optimize
    
    /// <summary>
    /// Same as Optimize, which itself finishes with a full Simulate.
    /// </summary>
    public void ResetAll()
    {
      Optimize();
    }

    public DCSData Data
    {
      get { return data; }
    }

    public int PminV
    {
      get { return pminv; }
      set { pminv = value; }
    }

    public SectionList Sections
    {
      get { return sections; }
    }

    public FlowPathList Flowpathes
    {
      get { return flowpathes; }
    }

    public FlushingObjectList FlushingObjects
    {
      get { return flushingObjects; }
    }

    public bool IsSimulated
    {
      get { return isSimulated; }
    }
   
    #endregion Optimize

    #region DataChanged
    DataChangeEventHandler dataChangeEventHandler;

    /// <summary>
    /// Explicit accessors over a private delegate; the animation thread raises it, so handlers run
    /// on that background thread.
    /// </summary>
    public event DataChangeEventHandler DataChange
    {
      add { this.dataChangeEventHandler += value; }
      remove { this.dataChangeEventHandler -= value; }
    }

    /// <summary>
    /// The null check avoids invoking an empty delegate when nobody subscribed; a fresh EventArgs
    /// is passed each time.
    /// </summary>
    internal void OnDataChange()
    {
      if (this.dataChangeEventHandler != null)
      {
        this.dataChangeEventHandler(this, new EventArgs());
      }
    }
    #endregion DataChanged

    /// <summary>
    /// True as soon as any section of any flowpath has at least one force-flow branch; false when
    /// there are no flowpaths.
    /// </summary>
    public bool HasSingleFushFlowpath
    {
      get
      {
        foreach (Flowpath flowpath in flowpathes)
        {
          foreach (Section section in flowpath.Sections)
          {
            if (section.ForceFlowBranches.Count > 0)
            {
              return true;
            }
          }
        }
        return false;
      }
    }

    /// <summary>
    /// True if at least one flowpath has no section with a force-flow branch; false with no
    /// flowpaths. E.g. flowpath A with one branched section and flowpath B with none make both this
    /// and HasSingleFushFlowpath true.
    /// </summary>
    public bool HasFullFushFlowpath
    {
      get
      {
        foreach (Flowpath flowpath in flowpathes)
        {
          bool hasBranch = false;
          foreach (Section section in flowpath.Sections)
          {
            if (section.ForceFlowBranches.Count > 0)
            {
              hasBranch = true;
            }
          }
          if (!hasBranch)
          {
            return true;
          }
        }
        return false;
      }
    }

    #region Konstruktoren
    /// <summary>
    /// The order matters: flowpaths are read against the sections already loaded, and flushing
    /// objects are built from the sorted flowpath list.
    /// </summary>
    public ForceFlowBase(DCSData data, XmlNode node)
    {
      flushingObjects = new FlushingObjectList(this);

      this.data = data;
      CultureInfo myCI = new CultureInfo("en-US");
      // A missing attribute leaves pminv at 0; a present but non-numeric value makes int.Parse
      // throw and aborts construction.
      if (node.Attributes["pminv"] != null) pminv = int.Parse(node.Attributes["pminv"].Value, myCI);
      
      
      sections.ReadXml(data, null, this, node);
      FlowPathList fpl = new FlowPathList();
      fpl.ReadXml(data, null, this, node, sections);
      fpl.Sort();
      // Die Liste in umgekehrter Reihenfolge addieren. 
      // Dann wird die sortierte Liste bei den FlushingObjects nicht umsortiert
      for (int i = fpl.Count - 1; i >= 0; i--)
      {
        this.flowpathes.Add(fpl[i]);
      }

      // Runs before any simulation, so an invalid layout throws out of the constructor instead of
      // producing results.
      CheckConsumerBehindSplitter();

      FlowPathList handledFlowpathes = new FlowPathList();
      // Walks fpl in ascending sorted order and creates one flushing object per flowpath, so the
      // object list follows the sorted order even though flowpathes holds it reversed.
      for (int i = 0; i < fpl.Count; i++)
      {
        if (handledFlowpathes.IndexOf(fpl[i]) < 0)
        {
          FlushingObject fo = flushingObjects.CreateObject();
          fo.Flowpathes.Add(fpl[i]);
        }
      }

      // Either adjusts valves first (Optimize, which ends in Simulate) or simulates with the
      // settings read from XML.
      if (IsNewProject)
      {
        Optimize();
      }
      else
      {
        Simulate();
      }
    }
    #endregion Konstruktoren

    /// <summary>
    /// Rejects any flowpath ending in a consumer if one of its sections, compared by ID, is also
    /// listed in a splitter of any section in the network; the exception message carries the
    /// flowpath ID. Flowpaths whose last section has no consumer are not checked.
    /// </summary>
    private void CheckConsumerBehindSplitter()
    {
      foreach(Flowpath flowpath in flowpathes)
      {
        // Assumes every flowpath has at least one section; the last section decides whether the
        // path ends in a consumer.
        Section lastSection = flowpath.Sections[flowpath.Sections.Count-1];
        if (lastSection.Consumer.Count>0)
        {
          foreach(Section section in flowpath.Sections)
          {
            foreach (Section section2 in sections)
            {
              foreach (FlowSplitter ffb in section2.ForceFlowBranches)
              {
                foreach (Section section3 in ffb.Sections)
                {
                  if (section3.ID == section.ID)
                  {
                    throw new Exception(String.Format(Properties.Resources.ForceFlowBase_ConsumerSplitterBehindSplitter,
                      flowpath.ID));
                  }
                }
              }
            }
          }
        }
      }
    }
    #region XML Format
    /// <summary>
    /// Counterpart of the XML constructor: writes pminv with the same en-US culture, then sections
    /// and flowpaths, into a new "forceflow" child appended to node, which ForceFlowList.ReadXml
    /// selects again.
    /// </summary>
    public void WriteXml(XmlNode node)
    {
      CultureInfo myCI = new CultureInfo("en-US");
      XmlDocument doc = node.OwnerDocument;
      XmlNode forceflowNode = doc.CreateElement("forceflow");
      XmlAttribute attr = doc.CreateAttribute("pminv");
      attr.Value = pminv.ToString(myCI);
      forceflowNode.Attributes.Append(attr);

      sections.WriteXml(forceflowNode);
      flowpathes.WriteXml(forceflowNode);
      node.AppendChild(forceflowNode);
    }
    #endregion XML Format

    #region Simulation

    /// <summary>
    /// Counts the flowpaths whose section list contains this section; 0 if none, e.g. a section
    /// shared by three paths returns 3.
    /// </summary>
    public int GetSectionFlowpathCount(Section section)
    {
      int ret = 0;
      foreach (Flowpath flowpath in flowpathes)
      {
        if (flowpath.Sections.IndexOf(section) != -1) ret++;
      }
      return ret;
    }

    /// <summary>
    /// Largest number of force-flow branches on a single flowpath; 0 with no flowpaths.
    /// </summary>
    public int GetMaxForceFlowCycleCount()
    {
      int fc = 0;
      foreach (Flowpath flowpath in flowpathes)
      {
        int count = flowpath.ForceFlowBranches.Count;
        if (count > fc)
        {
          fc = count;
        }
      }
      return fc;
    }

    /// <summary>
    /// Highest capacity among all flowpaths' branches; since it starts at 0, no branches or only
    /// negative capacities yield 0.
    /// </summary>
    public double GetMaxForceFlowCycleCapacity()
    {
      double maxCycle = 0;
      foreach (Flowpath flowpath in flowpathes)
      {
        int count = flowpath.ForceFlowBranches.Count;
        for (int i = 0; i < count; i++)
        {
          double fc = flowpath.ForceFlowBranches[i].Capacity;
          if (fc > maxCycle)
          {
            maxCycle = fc;
          }
        }
      }
      return maxCycle;
    }


    /// <summary>
    /// Zeros section totals and every splitter volume before AllocateVolume rebuilds them.
    /// </summary>
    private void ClearSectionVolume()
    {
      foreach (Section section in sections)
      {
        section.Vs_lh = 0;
        foreach (FlowSplitter forceFlowBranch in section.ForceFlowBranches)
        {
          forceFlowBranch.Vs_lh = 0;
        }
      }
    }

    /// <summary>
    /// Each section's Vs_lh becomes the sum of the Vs_lh of all flowpaths passing through it; e.g.
    /// paths with 10 and 20 sharing a section give it 30.
    /// </summary>
    private void AllocateVolume()
    {
      ClearSectionVolume();
      foreach (Flowpath flowpath in flowpathes)
      {
        foreach (Section section in flowpath.Sections)
        {
            section.Vs_lh += flowpath.Vs_lh;
        }
      }

    }

    /// <summary>
    /// Recomputes every flushing object from its flowpaths' current target volumes and gathers
    /// their messages; markers are cleared first so SimulateFlowpath sets them afresh.
    /// </summary>
    public void Simulate()
    {
      sections.ClearMarker();

      messages.Clear();
      foreach (FlushingObject flushingObject in flushingObjects)
      {
        SimulateFlowpath(flushingObject);
        foreach (Flowpath flowpath in flushingObject.Flowpathes)
        {
          messages.AddRange(flowpath.GetMessages());
        }
      }
      // A flowpath whose target volume is still 0 after its object's simulation is simulated again
      // on its own in a temporary flushing object, after clearing markers, so it gets its own
      // balanced volume.
      foreach (Flowpath flowpath in this.flowpathes)
      {
        if (flowpath.VsSoll == 0)
        {
          sections.ClearMarker();
          SimulateFlowpath(new FlushingObject(flowpath));
          messages.AddRange(flowpath.GetMessages());
        }
      }
      // Lets the project data pick up the rebuilt message list.
      data.RefreshMessages();
    }

   
    /// <summary>
    /// Searches valve settings per flushing object: starts each end valve at its last adjustment,
    /// lowers valves until velocity limits hold, and finally runs Simulate for all objects.
    /// </summary>
    public void Optimize()
    {
      //  alle verbraucher auf den max Wert stellen
      foreach (Flowpath flowpath in flowpathes)
      {
        // Only the first flushing valve of a flowpath's last section is adjusted; paths without
        // one keep their settings.
        if (flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves.Count>0)
        {
          FlushingValve fv = flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves[0];
          fv.adjustment = fv.DBValve.Adjustments[fv.DBValve.Adjustments.Length - 1];
        }
      }


      
      foreach (FlushingObject flushingObject in flushingObjects)
      {
        bool flushingSmall;
        bool found;
        // Repeats while some flowpath exceeded the limit and at least one valve was lowered; ends
        // when nothing exceeds or no offending valve can go lower. E.g. a valve at index 3 that
        // still exceeds moves to index 2 and the object is simulated again.
        do
        {
          sections.ClearMarker();
          SimulateFlowpath(flushingObject);
          flushingSmall = false;
          found = true;
          foreach (Flowpath flowpath in flushingObject.Flowpathes)
          {
            bool changed = false;
            foreach (Section lastSection in flowpath.Sections)
            {
              // Every section of the flowpath is checked, not just the last one.
              if (lastSection.V > data.vMaxFlushingSystem)
              {
                changed = true;
              }
            }

            if (changed)
            {
              flushingSmall = true;
              if (flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves.Count>0)
              {
                FlushingValve fv = flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves[0];
                int index = 0;
                // Finds the index of the current adjustment; if it is not in the list the index
                // stays 0 and the valve is left unchanged.
                for (int ii = 0; ii < fv.DBValve.Adjustments.Length; ii++)
                {
                  if (fv.Adjustment == fv.DBValve.Adjustments[ii])
                  {
                    index = ii;
                  }
                }
                // At index 0 there is no lower setting, so this path leaves found true and cannot
                // keep the loop running on its own.
                if (index > 0)
                {
                  fv.adjustment = fv.DBValve.Adjustments[index - 1];
                  found = false;
                }
              }
            }
          }
        } while (flushingSmall && !found);
        foreach (Flowpath flowpath in flushingObject.Flowpathes)
        {
          messages.AddRange(flowpath.GetMessages());
        }
      }
      Simulate();
    }

    /// <summary>
    /// Balances one flushing object: only its flowpaths carry volume, consumer and fixed-volume
    /// paths keep their flow, and the others are adjusted by BalancingFlowpath until their outlet
    /// pressures match dpverf. Then it stores targets, simulates splitters and derives flushing
    /// volumes and times.
    /// </summary>
    public void SimulateFlowpath(FlushingObject flushingObject)
    {
      // Zeros all other flowpaths so shared sections only count this object's flows.
      this.SetStartVolume(flushingObject);
      double tol = this.Data.Tolerance;
      double xmax = 100;
      FlowPathList balancedList = new FlowPathList();

      foreach (Flowpath flowpath in flushingObject.Flowpathes)
      {
        // Consumer paths take the first consumer's VR; a fixed-volume valve is applied afterwards
        // and so wins when both exist.
        if (flowpath.Sections.Count>0 && flowpath.Sections[flowpath.Sections.Count - 1].Consumer.Count > 0)
        {
          flowpath.Vs_ls = flowpath.Sections[flowpath.Sections.Count - 1].Consumer[0].VR;
        }
        if (flowpath.Sections.Count>0 && flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves.Count>0 &&
          flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves[0].DBValve.FixVolume>0)
        {
          flowpath.Vs_ls = flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves[0].DBValve.FixVolume;
        }
      }

      this.AllocateVolume();
      // Ends when the largest remaining percentage deviation drops below the tolerance, when every
      // adjustable flowpath is in balancedList, or when the simulation is cancelled.
      while (xmax >= this.Data.Tolerance && !data.cancelSimulation)
      {
        tol = 0;
        Flowpath searchedFlowpath = null;
        xmax = 0;
        // Picks the adjustable flowpath with the largest percentage deviation that is not yet in
        // balancedList; e.g. dpverf 200 and outlet pressure 190 give 5%.
        foreach (Flowpath flowpath in flushingObject.Flowpathes)
        {
          //  Beim Verbraucherweg nicht abgleichen
          if ((flowpath.Sections.Count > 0 &&
            flowpath.Sections[flowpath.Sections.Count - 1].Consumer.Count > 0))
          {
            continue;
          }
          //  Bei fixed Volume nicht abgleichen
          if ((flowpath.Sections.Count > 0 &&
            flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves.Count > 0 &&
            (flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves[0].DBValve.FixVolume > 0)))
          {
            continue;
          }

          double press = flowpath.CalcOutletPressure();
          double xval = Math.Abs(flowpath.dpverf - press);
          double percentx = xval * 100 / flowpath.dpverf;
          if (xmax < percentx && balancedList.IndexOf(flowpath) == -1)
          {
            searchedFlowpath = flowpath;
            press = flowpath.CalcOutletPressure();
            tol = Math.Abs(flowpath.dpverf - press);
            xmax = tol * 100 / flowpath.dpverf;
          }
        }
        if (searchedFlowpath != null)
        {
          // A successful balance changes volumes in sections shared with other paths, so earlier
          // failures get another chance and the list is emptied; a failure excludes the path until
          // the next success.
          if (BalancingFlowpath(searchedFlowpath, this.Data.Tolerance))
          {
            balancedList.Clear();
          }
          else
          {
            balancedList.Add(searchedFlowpath);
          }
        }

        // Recomputes the deviation over the non-excluded paths after the adjustment to decide
        // whether another round is needed.
        xmax = 0;
        foreach (Flowpath flowpath in flushingObject.Flowpathes)
        {
          if (balancedList.IndexOf(flowpath) == -1)
          {
            //  Beim Verbraucherweg nicht abgleichen
            if ((flowpath.Sections.Count > 0 &&
              flowpath.Sections[flowpath.Sections.Count - 1].Consumer.Count > 0))
            {
              continue;
            }
            //  Bei fixed Volume nicht abgleichen
            if ((flowpath.Sections.Count > 0 &&
              flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves.Count > 0 &&
              (flowpath.Sections[flowpath.Sections.Count - 1].FlushingValves[0].DBValve.FixVolume > 0)))
            {
              continue;
            }
            double press = flowpath.CalcOutletPressure();
            double xval = Math.Abs(flowpath.dpverf - press);
            double percentx = xval * 100 / flowpath.dpverf;
            if (xmax < percentx)
            {
              xval = Math.Abs(flowpath.dpverf - press);
              xmax = xval * 100 / flowpath.dpverf;
            }
          }

        }
      }
      // The balanced volumes become the targets used as start volumes next time and by the
      // animation.
      foreach (Flowpath flowpath in flushingObject.Flowpathes)
      {
        flowpath.VsSoll = flowpath.Vs_lh;
      }

      // Splitters are simulated only after the flowpath volumes are final.
      foreach (Flowpath flowpath in flushingObject.Flowpathes)
      {
        foreach (Section section in flowpath.Sections)
        {
          foreach (FlowSplitter splitter in section.ForceFlowBranches)
          {
            splitter.Simulate(this.Data.Tolerance);
          }
        }
      }


      double AV = 0.0;
      double SinglAV = 0.0;
      double FuelAV = 0.0;

      // AV and SinglAV take the largest flowpath volume of each kind, while FuelAV sums the flows.
      foreach (Flowpath flowpath in flushingObject.Flowpathes)
      {
        AV = Math.Max((double)flowpath.GetFlushingVolume(true, true), AV);
        SinglAV = Math.Max((double)flowpath.GetFlushingVolume(false, true), SinglAV);
        FuelAV += flowpath.Vs_ls;
      }

      flushingObject.Vs = FuelAV;
      // E.g. AV 60 and FuelAV 0.5 give 120; a FuelAV of 0 makes these double divisions give
      // infinity or NaN instead of throwing.
      flushingObject.FullFlushingTime = AV / FuelAV;
      flushingObject.SingleFlushingTime = SinglAV / FuelAV;
      flushingObject.FullVolume = AV;
      flushingObject.SingleVolume = SinglAV;
      foreach (Flowpath flowpath in flushingObject.Flowpathes)
      {
        flowpath.SetSectionMarker();
      }
    }

    /// <summary>
    /// Step search on the flowpath volume: starts with step 100, adding it while outlet pressure is
    /// below dpverf and reversing direction with a tenth of the step each time the pressure crosses
    /// the target. Stops inside the band dpverf/100*tolerance (e.g. 2 for dpverf 200 and tolerance
    /// 1) or once the step has shrunk to about 0.0001; returns whether the band was reached.
    /// </summary>
    internal bool BalancingFlowpath(Flowpath flowpath, double tolerance)
    {
      double vold = 100;
      double enough = 0.0001;
      double press = flowpath.CalcOutletPressure();
      while (Math.Abs(vold) > enough && Math.Abs(flowpath.dpverf - press) > (flowpath.dpverf / 100 * tolerance))
      {
        // Below target the step must be positive; a negative step is flipped and divided by 10,
        // e.g. -10 becomes 1.
        if (press < flowpath.dpverf)
        {
          if (vold < 0)
          {
            // Volumen verkleinern
            vold = Math.Abs(vold) / 10;
          }
        }
        else
        {
          // At or above target the step must be negative; on the first pass 100 becomes -10.
          if (vold > 0)
          {
            // Volumen vergrössern
            vold = -Math.Abs(vold) / 10;
          }
        }
        AdjustVolume(flowpath, vold);
        press = flowpath.CalcOutletPressure();
      }

      // Strict less-than, so ending exactly on the band edge returns false.
      return (Math.Abs(flowpath.dpverf - press) < (flowpath.dpverf / 100 * tolerance));
    }

    /// <summary>
    /// Shifts the flowpath and each of its sections by the same amount, keeping section totals
    /// equal to what AllocateVolume would give without recomputing all paths.
    /// </summary>
    private void AdjustVolume(Flowpath flowpath, double value)
    {
      flowpath.Vs_lh += value;
      foreach (Section section in flowpath.Sections)
      {
        section.Vs_lh += value;
      }
    }

    /// <summary>
    /// Flowpaths outside the object get 0; inside it they restart from their last target, or from
    /// 10 when none was set, and then section totals are rebuilt.
    /// </summary>
    private void SetStartVolume(FlushingObject flushingObject)
    {
      foreach (Flowpath flowpath in flowpathes)
      {
        if (flushingObject.Flowpathes.IndexOf(flowpath) == -1)
        {
          flowpath.Vs_lh = 0;
          continue;
        }
        if (flowpath.VsSoll != 0) flowpath.Vs_lh = flowpath.VsSoll;
        else flowpath.Vs_lh = 10;
      }
      this.AllocateVolume();
    }
    #endregion Simulation


    #region DCSMessages
    /// <summary>
    /// Returns a new list holding simulation messages followed by the flushing objects' messages,
    /// so adding to it leaves the stored lists untouched.
    /// </summary>
    public DCSMessageList GetMessages()
    {
      DCSMessageList ret = new DCSMessageList();
      ret.AddRange(messages);
      ret.AddRange(flushingObjects.Messages);

      return ret;
    }
    #endregion DCSMessages

    #region Animation
    /// <summary>
    /// Sum of GetCapacity over all sections, recomputed on each read.
    /// </summary>
    public double Capacity
    {
      get 
      {
      double capacity=0;
      foreach(Section section in sections)
      {
        capacity+=section.GetCapacity();
      }
      return capacity;
      }
    }

    bool animationRunning = false;
    public bool AnimationRunning
    {
      get { return animationRunning; }
    }

    FlushingType flushingType;
    public FlushingType FlushingType
    {
      get { return flushingType; }
    }

    /// <summary>
    /// Ignored while an animation runs; otherwise the type is stored and internalAnimate starts on
    /// a background thread at lowest priority, which does not keep the process alive.
    /// </summary>
    public void StartAnimation(FlushingType flushingType)
    {
      if (this.animationRunning == false)
      {
        this.flushingType = flushingType;
        this.data.RefreshMessages();
        AnimationThread = new Thread(new ThreadStart(this.internalAnimate));
        AnimationThread.IsBackground = true;
        AnimationThread.Priority = ThreadPriority.Lowest;

        AnimationThread.Start();
      }
    }

    /// <summary>
    /// Only requests cancellation: the thread sees cancelAnimation on its next loop pass and then
    /// leaves isSimulated false. The thread is not joined; the reference is just dropped.
    /// </summary>
    public void StopAnimation()
    {
      this.cancelAnimation = true;
      if (this.animationRunning == true)
      {
        this.isSimulated = false;
        this.flushingType = FlushingType.None;
      }
      AnimationThread = null;
    }

    /// <summary>
    /// Prepares animation flows for one flushing object: clears flows of all flowpaths, sections
    /// and splitters, then gives the object's paths their target volume and adds VsSoll/3600 to
    /// each section they cross, e.g. 7200 adds 2; a section shared by two active paths gets both
    /// shares.
    /// </summary>
    public void SetFlowpathData(FlushingObject flushingObject)
    {

      //  Animationswerte löschen
      foreach (Flowpath flowpath in flowpathes)  
      {
        flowpath.Vs_ls = 0;
      }

      foreach(Section section in sections)
      {
        section.Vs_ls = 0;
      }

      foreach (Flowpath flowpath in flowpathes)
      {
        foreach (Section section2 in flowpath.Sections)
        {
          foreach(FlowSplitter splitter in section2.ForceFlowBranches)
          {
            splitter.Vs_lh = 0;
          }
        }
      }

      foreach (Flowpath flowpath in flushingObject.Flowpathes)
      {
        flowpath.Vs_lh = flowpath.VsSoll;
        foreach (Section section in flowpath.Sections)
        {
          section.Vs_ls += flowpath.VsSoll / 3600;
        }
      }
      //  FCZweige vernünftig berechnen
      foreach (Flowpath flowpath in flushingObject.Flowpathes)
      {
        foreach (Section section in flowpath.Sections)
        {
          foreach (FlowSplitter splitter in section.ForceFlowBranches)
          {
            // Only splitters still at 0 are simulated, so a splitter already reached through
            // another path in this call is not simulated twice.
            if (splitter.Vs_lh==0)
            {
              splitter.Simulate(this.Data.Tolerance);
            }
          }
        }
      }
    }
    /// <summary>
    /// Animation thread body: scales elapsed wall-clock time and gives each flushing object with Vs
    /// above 0 a consecutive time window, as long as its single or full flushing time, in list
    /// order.
    /// </summary>
    private void internalAnimate()
    {
      animationRunning = true;
      cancelAnimation = false;
      int tickStart = System.Environment.TickCount;
      double forceZeitUsed = 0;
      bool isFinished = false;

      foreach (Section section in sections)
      {
        section.Mark = false;
        section.AnimationFullVolume = 0;
      }
      // Compresses long flushing into Data.AnimationTime of real time: e.g. flushing time 600 and
      // animation time 60 give 10, so each real second advances 10 time units; shorter flushing
      // keeps factor 1.
      double aniChange = 1;
        double tempFlushtime = flushingObjects.FlushingTime;
        if (tempFlushtime > Data.AnimationTime)
        {
          aniChange = tempFlushtime / Data.AnimationTime;
        }

      while (!isFinished && !cancelAnimation)
      {
        double currentTime = (Environment.TickCount - tickStart) / 1000.0;
        currentTime = currentTime * aniChange;
        double forceZeitNewUsed = 0;
        // Stays true only when no object is before or inside its window, that is, once all windows
        // have passed.
        isFinished = true;
        foreach (FlushingObject flushingObject in flushingObjects)
        {
          if (flushingObject.Vs > 0)
          {
            double forceZeitNew = 0;
            if (flushingType == FlushingType.Single)
            {
              forceZeitNew = forceZeitNewUsed + flushingObject.SingleFlushingTime;
            }
            if (flushingType == FlushingType.Full)
            {
              forceZeitNew = forceZeitNewUsed + flushingObject.FlushingTime;
            }
            // An object whose window has not started yet is reset and keeps the animation going.
            if (currentTime < forceZeitNewUsed)
            {
              flushingObject.AnimationState = AnimationState.None;
              flushingObject.CurrentTime = 0;
              isFinished = false;
            }
            // Completion is applied once per run, setting the object's section markers when its
            // window is left.
            if (currentTime > forceZeitNew && flushingObject.AnimationState != AnimationState.Complete)
            {
              flushingObject.AnimationState = AnimationState.Complete;
              foreach(Flowpath forceFlowpath in flushingObject.Flowpathes)
              {
                forceFlowpath.SetSectionMarker();
              }
            }
            if (currentTime >= forceZeitNewUsed && currentTime <= forceZeitNew)
            {
              // The first tick inside the window loads this object's flows via SetFlowpathData.
              if (flushingObject.AnimationState != AnimationState.Running)
              {
                flushingObject.AnimationState = AnimationState.Running;
                SetFlowpathData(flushingObject);
              }
              flushingObject.CurrentTime = (currentTime - forceZeitNewUsed);
              isFinished = false;
              double currentVolume = flushingObject.CurrentTime * flushingObject.Vs;

              foreach(Flowpath flowpath in flushingObject.Flowpathes)
              {
                double currentFullVolume = currentVolume;
                bool isFlushed = false;
                // Sections before the first unmarked one need nothing; from the first unmarked
                // section on, all need their RequiredFlushingVolume. Full volume is handed down
                // the path: current volume 5 with sections needing 3 and 4 gives full volumes 3
                // and 2, while AnimationVolume is 3 and 4.
                foreach (Section section in flowpath.Sections)
                {
                  double requiredVolume = 0;
                  if (!section.Mark || isFlushed)
                  {
                    requiredVolume = section.RequiredFlushingVolume;
                    isFlushed = true;
                  }
                  section.AnimationVolume = Math.Min(currentVolume, requiredVolume);
                  section.AnimationFullVolume = Math.Min(currentFullVolume, requiredVolume);
                  currentFullVolume -= section.AnimationFullVolume;
                }
              }
            }
            // The next object's window starts where this one ends; objects with Vs of 0 take no
            // time.
            forceZeitNewUsed = forceZeitNew;
          }
        }
        // Raises DataChange about once per unit of scaled time: at 2.4 after a last mark of 1 it
        // fires and the mark becomes 2.
        if (forceZeitUsed + 1 < currentTime)
        {
          OnDataChange();
          forceZeitUsed = (int)currentTime;
        }
      }
      // Cleared before the final DataChange so handlers see the finished state; isSimulated is
      // true only when not cancelled.
      animationRunning = false;
      isSimulated = !cancelAnimation;
      OnDataChange();
    }
    #endregion Animation

    /// <summary>
    /// Written only by StartAnimation and StopAnimation; StopAnimation drops the reference without
    /// waiting.
    /// </summary>
    private Thread AnimationThread=null;
    /// <summary>
    /// Set by StopAnimation and reset when the thread starts; checked once per animation loop pass.
    /// </summary>
    private bool cancelAnimation = false;
    #region Print

    /// <summary>
    /// Fills cover variables, total flushing volume and time, and the flushing type label, then one
    /// interval record per flushing object numbered from 1, each with a nested table of its
    /// flowpaths' end devices.
    /// </summary>
    public PrintDocument GetPrintData()
    {
      PrintDocument ret = new PrintDocument();
      ret.VariablesList.Add("DCSCover.denotation", data.Cover.Denotation);
      ret.VariablesList.Add("DCSCover.date", data.Cover.Date);
      ret.VariablesList.Add("DCSCover.madeby", data.Cover.Madeby);
      ret.VariablesList.Add("DCSCover.title", data.Cover.Title);
      ret.VariablesList.Add("DCSCover.name", data.Cover.Name);
      ret.VariablesList.Add("DCSCover.firstname", data.Cover.Firstname);
      ret.VariablesList.Add("DCSCover.street", data.Cover.Street);
      ret.VariablesList.Add("DCSCover.city", data.Cover.City);
      ret.VariablesList.Add("DCSCover.competentofficial", data.Cover.Competentofficial);
      ret.VariablesList.Add("DCSCover.phone", data.Cover.Phone);
      ret.VariablesList.Add("DCSCover.fax", data.Cover.Fax);

      ret.VariablesList.Add("flushingvolume", flushingObjects.Volume.ToString());
      ret.VariablesList.Add("flushingtime", TimeConverter.ConvertToString(flushingObjects.FlushingTime));
      // Reads the type through the flushing object list's owner; values other than Single and Full
      // print "-".
      switch (flushingObjects.forceflowbase.FlushingType)
      {
        case FlushingType.Single:
          {
            ret.VariablesList.Add("flushingtype", Talrovel.SimulationBase.Properties.Resources.ForceFlowBase_Print_single);
            break;
          }
        case FlushingType.Full:
          {
            ret.VariablesList.Add("flushingtype", Talrovel.SimulationBase.Properties.Resources.ForceFlowBase_Print_completely);
            break;
          }
        default:
          {
            ret.VariablesList.Add("flushingtype", "-");
            break;
          }
      }

      PrintServer.Table t = ret.TableList.Add("flushinginterval", Talrovel.SimulationBase.Properties.Resources.ForceFlowBase_Print_Flushinginterval); 
      for (int i = 0; i < flushingObjects.Count; i++)
      {
        FlushingObject f = flushingObjects[i];
        Record r = t.RecordSet.Add();
        r.Fields.Add("number", (i + 1).ToString());
        r.Fields.Add("time", TimeConverter.ConvertToString(f.FlushingTime));
        r.Fields.Add("vs", f.Vs.ToString("0.00"));
        r.Fields.Add("v", f.Volume.ToString("0.0"));

        PrintServer.Table tFV = r.TableList.Add("flushingvalves", Talrovel.SimulationBase.Properties.Resources.ForceFlowBase_Print_Flushingvalves);
        for (int j = 0; j < f.Flowpathes.Count; j++)
        {
          Flowpath ff = f.Flowpathes[j];
          Symbol s = null;
          // A flushing valve on the last section takes precedence over a consumer; a flowpath with
          // neither gets no row.
          if (ff.Sections[ff.Sections.Count - 1].FlushingValves.Count>0)
          {
            s = ff.Sections[ff.Sections.Count - 1].FlushingValves[0];
          }
          else if (ff.Sections[ff.Sections.Count - 1].Consumer.Count>0)
          {
            s = ff.Sections[ff.Sections.Count - 1].Consumer[0];
          }
          if (s!=null)
          {
            Record rFV = tFV.RecordSet.Add();
            rFV.Fields.Add("flowpathid", ff.ID);
            rFV.Fields.Add("sectionid", s.Section.ID);
            rFV.Fields.Add("name", s.ID);
            rFV.Fields.Add("text", s.UserText);
            // Exact type comparison: an instance of a derived type gets neither an image nor an
            // adjustment field.
            if (typeof(FlushingValve) == s.GetType())
            {
              FlushingValve fv = (FlushingValve)s;
              if (fv.DBValve != null && fv.DBValve.Image != null)
              {
                rFV.Fields.Add("image", (System.Drawing.Bitmap)fv.DBValve.Image, System.Drawing.Color.White);
              }
              else
              {
                rFV.Fields.Add("image", "");
              }
              rFV.Fields.Add("adjustment", fv.adjustment.ToString());
            }
            if (typeof(Consumer) == s.GetType())
            {
              Consumer c = (Consumer)s;
              if (c.DBCosumer != null && c.DBCosumer.Image != null)
              {
                rFV.Fields.Add("image", (System.Drawing.Bitmap)(((Consumer)s).DBCosumer.Image), System.Drawing.Color.White);
              }
              else
              {
                rFV.Fields.Add("image", "");
              }
              rFV.Fields.Add("adjustment", "");
            }
          }
        }
      }
      
      return ret;
    }

    #endregion Print
  }
 
  /// <summary>
  /// List of force-flow networks written and read as sibling "forceflow" elements.
  /// </summary>
  public class ForceFlowList : System.Collections.Generic.List<ForceFlowBase>
  {
    public void WriteXml(XmlNode parent)
    {
      foreach (ForceFlowBase ff in this)
      {
        ff.WriteXml(parent);
      }
    }

    /// <summary>
    /// Clears first, then builds one network per "forceflow" child in document order; each
    /// constructor runs its simulation, and an exception from one leaves the earlier networks in
    /// the list.
    /// </summary>
    public void ReadXml(DCSData data, XmlNode parent)
    {
      Clear();
      foreach (XmlNode node in parent.SelectNodes("forceflow"))
      {
        Add(new ForceFlowBase(data, node));
      }
    }
  }
}
