/*
 * Loads a network of sections and flowpaths from XML, derives its topology, and balances the flow
 * volume of each flowpath until pump pressure matches pressure loss. It propagates temperatures
 * downstream by mixing the flows. The constructor has to run in order: read parameters, read
 * sections then flowpaths, derive predecessors, valve hierarchy and inliner links, compute the
 * first temperatures, then bind each flowpath to its single pump. Simulation and Disinfect drive
 * AdjustVolume and AllocateTemp repeatedly, which rewrite the Vs_lh and T values shared by
 * sections and flowpaths. The results are written back to XML, to message and change-log lists,
 * and to a nested print document.
 */
using System;
using Talrovel.PrintServer;
using System.Xml;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using Talrovel.SimulationBase.Properties;
using System.Globalization;

namespace Talrovel.SimulationBase.Symbols
{
	/// <summary>
	/// Boiler
	/// </summary>
	public class Boiler
	{

		#region Constructor

		/// <summary>
		/// The en-US culture makes the decimal point parse the same on any machine. Missing "curr_"
		/// attributes make ReadXml return false, so the working parameters start as a copy of the
		/// base ones.
		/// </summary>
		public Boiler(DCSData dcsdata, XmlNode node)
		{
			this.dcsdata = dcsdata;
			IFormatProvider en = new CultureInfo("en-US");
			id = node.Attributes["id"].Value;
			if (node.Attributes["tww_disinfect"] != null)
				tww_disinfect = double.Parse(node.Attributes["tww_disinfect"].Value, en);	
			
			talrovelParams.ReadXml(node, "");
			if (!currentParams.ReadXml(node, "curr_"))
				currentParams.Assign(talrovelParams);

			// Sections must be read first because flowpaths resolve their section references
			// against this list.
			sections.ReadXml(DCSData, this, null, node);
			flowpathes.ReadXml(DCSData, this, null, node, sections);

			// PrepareSimulation fills PrevSections and IsLastSection, which AllocateTemp relies
			// on. CreatePumpList throws when a flowpath has no pump or several pumps, so
			// construction fails for such a network.
			PrepareSimulation();
			AllocateTemp(false);
			CreatePumpList();
			flowpathes.Sort();
		}

		#endregion

		#region Public Fields

		/// <summary>
		/// IndexOf is used per flowpath, so a flowpath counts once even if the section appears in
		/// it twice.
		/// </summary>
		public int GetSectionFlowpathCount(Section section)
		{
			int count = 0;
			foreach (Flowpath flowpath in flowpathes)
			{
				if (flowpath.Sections.IndexOf(section) != -1)
					count++;
			}
			return count;
		}

		/// <summary>
		/// A flowpath is bound to a pump when one of its sections carries that pump. Example:
		/// sections A (pump P), B, C give count 1, so P.Flowpathes receives the flowpath. A
		/// flowpath touching two pump sections gives count 2 and throws.
		/// </summary>
		private void CreatePumpList()
		{
			pumps.Clear();
			foreach (Section section in sections)
			{
				if (section.Pump != null)
				{
					pumps.Add(section.Pump);
					// Each pump's list is cleared first so rebuilding does not add duplicates.
					section.Pump.Flowpathes.Clear();
				}
			}

			foreach (Flowpath fp in flowpathes)
			{
				int count = 0;
				foreach (Section section in fp.Sections)
				{
					foreach (Pump pump in pumps)
					{
						if (section.Pump == pump)
						{
							pump.Flowpathes.Add(fp);
							count++;
						}
					} 
				}
				if (count == 0)
					throw(new Exception(string.Format(Resources.Boiler_Message_NoPump, fp.ID)));
				if (count > 1)
					throw(new Exception(string.Format(Resources.Boiler_Message_MultiPumps, fp.ID)));
			}
		}

		/// <summary>
		/// A flowpath whose opening pressure reaches its pump pressure starts at 50 l/h, and so
		/// does every flowpath as soon as any single flowpath has no valves. All others start from
		/// their previous target VsSoll.
		/// </summary>
		private void SetStartVolume()
		{
			bool fp_without_valve = FlowpathWithoutValveExists();	
			foreach (Flowpath flowpath in flowpathes)
			{
				double popen = flowpath.pOpen;
				flowpath.Vs_lh = popen >= flowpath.PPump || fp_without_valve ? 50 : flowpath.VsSoll;
			}
			// Section sums, splitters and temperatures are then rebuilt from these flowpath
			// values.
			AllocateVolume(false);
		}

		private bool FlowpathWithoutValveExists()
		{
			bool result = false;	
			foreach (Flowpath fp in flowpathes)
			{
				if (fp.GetValves().Length == 0)
				{
					result = true;
					break;
				}
			}
			return result;
		}	

		/// <summary>
		/// Marks the final section of every flowpath, rebuilds predecessors, and numbers valves
		/// upstream-first starting from each last section. It then links TWW-layer sections to the
		/// sections named in their Inliner list in both directions, matching IDs case-sensitively.
		/// </summary>
		public void PrepareSimulation()
		{
			foreach (Flowpath fp in flowpathes)
			{
				if (fp.Sections.Count > 0)
					fp.Sections[fp.Sections.Count - 1].IsLastSection = true;
			}
			foreach (Section section in sections)
				SetPrevSections(section);

			maxValveHierachy = 0;
			foreach (Section section in sections)
			{
				if (section.IsLastSection)
					maxValveHierachy = Math.Max(maxValveHierachy, SetValveHierachy(section));
			}

			foreach (Section section in sections)
			{
				if (section.Inliner != null && section.Layer == SectionLayer.TWW)
				{
					foreach (string id in section.Inliner)
					{
						foreach (Section inliner_section in sections)
						{
							if (string.Compare(inliner_section.ID, id, false) == 0)
							{
								section.InlinerSections.Add(inliner_section);
								inliner_section.InlinerSections.Add(section);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The number carries on from the highest value among the predecessors: thermal valves
		/// first, then static valves. Example: predecessors return 2 and 3, and a section with one
		/// thermal valve and one valve numbers them 4 and 5 and returns 5. This relies on
		/// PrevSections containing no cycle.
		/// </summary>
		private int SetValveHierachy(Section section)
		{
			int hierachy = 0;
			foreach(Section prev_sect in section.PrevSections)
				hierachy = Math.Max(hierachy, SetValveHierachy(prev_sect));

			foreach(ThermValve tv in section.ThermValves)
			{
				hierachy += 1;
				tv.Hierarchy = hierachy;
			}
			foreach(Valve v in section.Valves)
			{
				hierachy += 1;
				v.Hierarchy = hierachy;
			}
			return hierachy;
		}

		private void ClearSectionVolume()
		{
			foreach (Section section in sections)
				section.Vs_lh = 0;
		}

		/// <summary>
		/// Each section's volume is the sum over all flowpaths passing through it. Forced-flow
		/// splitters are re-simulated after the sums are complete, then temperatures follow.
		/// </summary>
		private void AllocateVolume(bool SimpleCalculation)
		{
			ClearSectionVolume();
			foreach (Flowpath flowpath in flowpathes)
			{
				foreach (Section section in flowpath.Sections)
				{
					section.Vs_lh += flowpath.Vs_lh;
				}
			}
			foreach (Section section in sections)
			{
				foreach (FlowSplitter fs in section.ForceFlowBranches)
					fs.Simulate(DCSData.Tolerance);
			}
			AllocateTemp(SimpleCalculation);
		}

		public int MaxValveHierachy
		{
			get { return maxValveHierachy; }
		}

		/// <summary>
		/// Applies a delta to one flowpath and to each of its sections instead of rebuilding all
		/// sums. Example: 40 l/h plus 10 gives 50 on the flowpath and adds 10 to each of its
		/// sections.
		/// </summary>
		private void AdjustVolume(Flowpath flowpath, double value, bool SimpleCalculation)
		{
			flowpath.Vs_lh += value;
			foreach (Section section in flowpath.Sections)
			{
				section.Vs_lh += value;
				foreach (FlowSplitter fs in section.ForceFlowBranches)
					fs.Simulate(DCSData.Tolerance);
			}

			AllocateTemp(SimpleCalculation);
		}

		private void ClearSectionTemp()
		{
			foreach (Section section in sections)
				section.T = 0;
		}

		/// <summary>
		/// T equal to 0 marks a section as not yet computed. Each flowpath's last section starts a
		/// recursive upstream walk, and sections already reached from another flowpath are skipped.
		/// </summary>
		private void AllocateTemp(bool SimpleCalculation)
		{
			ClearSectionTemp();
			foreach (Flowpath fp in flowpathes)
			{
				Section section = fp.Sections[fp.Sections.Count - 1];
				if (section.T == 0)
					SetSectionTemp(section, SimpleCalculation);
			}
		}

		/// <summary>
		/// Sections without predecessors take the boiler Tww as inlet. Inliner chains are solved
		/// together unless SimpleCalculation is set. All other sections mix their predecessors' Tww
		/// weighted by volume. A predecessor's Tww is what this section takes as its inlet
		/// temperature.
		/// </summary>
		private void SetSectionTemp(Section section, bool SimpleCalculation)
		{
			double sumtemp   = 0;
			double sumvolume = 0;

			if (section.PrevSections == null || section.PrevSections.Count == 0)
			{
				section.T = Tww;
				TemperatureCalculator.Calculate(section);
				return;
			}

			if (section.Inliner != null && !SimpleCalculation)
			{
				SectionList sl = new SectionList();
				sl.Add(section);
				Section last = section;
				// Walks upstream while the chain has exactly one predecessor that also has an
				// Inliner list. The sections are collected downstream-first.
				while (last.PrevSections.Count == 1 && last.PrevSections[0].Inliner != null)
				{
					last = last.PrevSections[0];
					sl.Add(last);
				}
				if (last.PrevSections.Count > 0)
				{
					// The chain's head gets its inlet from its first predecessor, which is
					// computed first, or from the boiler when nothing lies upstream.
					SetSectionTemp(last.PrevSections[0], SimpleCalculation);
					last.T = last.PrevSections[0].Tww;
				}
				else
				{
					last.T = Tww;
				}
				TemperatureCalculator.Calculate(sl);
				// After the joint calculation, every chain member's inlet is reset to its first
				// predecessor's resulting Tww.
				foreach (Section sr in sl)
				{
					if (sr.PrevSections.Count > 0)
						sr.T = sr.PrevSections[0].Tww;
				}
				return;
			}

			foreach(Section prev_section in section.PrevSections)
			{	
				if (prev_section.T == 0)
					SetSectionTemp(prev_section, SimpleCalculation);
				// With no volume accumulated yet, a zero-flow predecessor gives Tu as a
				// provisional value. Example: predecessors at 60 °C/100 l/h and 50 °C/300 l/h give
				// 60, then (6000+15000)/400 = 52.5.
				if (prev_section.Vs_lh == 0 && sumvolume == 0)
					sumtemp = section.Tu;
				else
				{
					sumtemp   = (sumtemp*sumvolume + prev_section.Tww*prev_section.Vs_lh) / (prev_section.Vs_lh+sumvolume);
					sumvolume += prev_section.Vs_lh;
				}
			}	
			// A non-finite mix falls back to Tu.
			section.T = double.IsInfinity(sumtemp) || double.IsNaN(sumtemp) ? section.Tu : sumtemp;
			TemperatureCalculator.Calculate(section);	
		}

		/// <summary>
		/// The section that precedes this one at any position from 1 onward in a flowpath becomes a
		/// predecessor. Matching is by case-sensitive ID, duplicates are skipped, and the result is
		/// sorted.
		/// </summary>
		private void SetPrevSections(Section section)
		{
			section.PrevSections.Clear();

			foreach (Flowpath flowpath in flowpathes)
			{
				for (int i = 1; i < flowpath.Sections.Count; i++)
				{
					if (string.Compare(flowpath.Sections[i].ID, section.ID, false) == 0 &&
						section.PrevSections.IndexOf(flowpath.Sections[i-1]) == -1)
					{
						section.PrevSections.Add(flowpath.Sections[i-1]);
					}
				}
			}
			section.PrevSections.Sort();
		}

		/// <summary>
		/// The first pass starts from the start volumes and uses the simple temperature
		/// calculation. The second pass continues from the first pass's volumes with inliner chains
		/// included.
		/// </summary>
		public void Simulation()
		{
			Simulation(true);
			Simulation(false);
		}

		/// <summary>
		/// Each round picks the not-excluded flowpath with the largest gap between PPump and DeltaP
		/// that is either open or still flowing. It balances that flowpath and stops once the
		/// relative gap drops below the tolerance, nothing is left to pick, or the run is
		/// cancelled. Example: PPump 200 and DeltaP 180 give a gap of 20, so prozente is 10.
		/// </summary>
		private void Simulation(bool firstRun)
		{
			if (firstRun)
				SetStartVolume();

			maxdiff = DCSData.Tolerance;

			ticks = Environment.TickCount;
			double prozente  = 100;

			FlowPathList exceptlist = new FlowPathList();

			while (prozente >= DCSData.Tolerance && !dcsdata.cancelSimulation)
			{
				maxdiff = 0;
				Flowpath maxflowpath = null;
				foreach (Flowpath flowpath in flowpathes)
				{
					if (Math.Abs(flowpath.PPump - flowpath.DeltaP) > maxdiff)
					{
						if (flowpath.pOpen < flowpath.PPump || flowpath.Vs_lh > 0)
						{
							if (exceptlist.IndexOf(flowpath) == -1)
							{
								maxflowpath = flowpath;
								maxdiff = Math.Abs(flowpath.PPump - flowpath.DeltaP);
								prozente = maxdiff * 100 / flowpath.PPump;
							}
						}
					}
				}
				if (maxflowpath == null)
					break;

				// A failed balance excludes that flowpath until any other flowpath balances, which
				// clears the exclusions again.
				if (BalancingFlowpath(maxflowpath, DCSData.Tolerance, firstRun))
					exceptlist.Clear();
				else
					exceptlist.Add(maxflowpath);
			}
			// Final full temperature pass. The balanced volumes then become the targets that the
			// next SetStartVolume uses.
			AllocateTemp(false);
			foreach (Flowpath flowpath in flowpathes)
				flowpath.VsSoll = flowpath.Vs_lh;
		}

		private bool BalancingFlowpath(Flowpath flowpath, double tolerance, bool SimpleCalculation)
		{
			// max. zulässige Toleranz in Prozent 
			double maxtol    = tolerance / 2.0; 
			// Initalstepwidth Massenstrom in l/h
			double setp      = 10.0;
 
			// statische Voreinstellung, dynamischer Betrieb 
			double popen     = flowpath.pOpen;
			// An opening pressure at or above pump pressure closes the flowpath: its volume goes
			// to 0 and it counts as balanced.
			if (popen >= flowpath.PPump)
			{
				AdjustVolume(flowpath, -flowpath.Vs_lh, SimpleCalculation);
				return true;
			}

			double deltap    = flowpath.PPump;
			double setpv     = flowpath.DeltaP;
			dcsdata.OnProgress(this, maxdiff, flowpath, Environment.TickCount - ticks);

			// Step search: the step is positive while pump pressure exceeds the loss and negative
			// otherwise, and it shrinks tenfold at each reversal. Example: starting with PPump
			// below DeltaP, 10 becomes 1 and then -1. Tolerance 1 gives maxtol 0.5, so at PPump
			// 200 the loop stops within 1.
			while (Math.Abs(setp) > 0.0001 && Math.Abs(deltap - setpv) > deltap / 100 * maxtol)
			{
				if (dcsdata.cancelSimulation)
					break;
				if (deltap < setpv)
				{
					if (setp > 0)
						setp /= 10;
					setp = -Math.Abs(setp);
				}
				else
				{
					if (setp < 0)
						setp /= 10;
					setp = Math.Abs(setp);
				}
				// A step that would make the volume negative shuts the flowpath at 0 and reports
				// failure.
				if (flowpath.Vs_lh + setp < 0)
				{
					AdjustVolume(flowpath, -flowpath.Vs_lh, SimpleCalculation);
					return false;
				}
				else
					AdjustVolume(flowpath, setp, SimpleCalculation);
				deltap = flowpath.PPump;
				setpv  = flowpath.DeltaP;
			}
			// True when the pressure tolerance was met or the run was cancelled. False when the
			// step shrank below 0.0001 first.
			return Math.Abs(setp) > 0.0001;
		}

		#endregion Public Fields

		#region Properties

		private readonly DCSData dcsdata;
		private int maxValveHierachy;
		/// <summary>
		/// Gap of the flowpath currently being balanced, shared between the Simulation loop and the
		/// progress report.
		/// </summary>
		private double maxdiff;
		/// <summary>
		/// TickCount at the start of a pass. OnProgress receives the elapsed milliseconds since
		/// then.
		/// </summary>
		private int ticks;
		private readonly SectionList sections = new SectionList();
		private readonly FlowPathList flowpathes = new FlowPathList();
		private string id = string.Empty;

		public DCSData DCSData
		{
			get { return dcsdata; }
		}

		public SectionList Sections
		{
			get { return sections; }
		}

		public FlowPathList Flowpathes
		{
			get { return flowpathes; }
		}

		/// <summary>
		/// Assigning the same ID (compared case-sensitively) raises no Modified notification.
		/// </summary>
		public string ID
		{
			get { return id; }		
			set
			{
				if (string.Compare(value, id, false) == 0)
					return;
				
				id = value;
				dcsdata.Modified();
			}
		}

		/// <summary>
		/// Filled by CreatePumpList only from pumps attached to sections.
		/// </summary>
		readonly PumpList pumps = new PumpList();

		public PumpList Pumps
		{
			get { return pumps; }
		}

		/// <summary>
		/// Restores the boiler parameters, then resets every pump and every valve and thermal valve
		/// in each section.
		/// </summary>
		public void ResetAll()
		{
			Reset();
			foreach (Pump pump in pumps)
				pump.ResetAll();
			foreach (Section section in sections)
			{
				foreach (Valve valve in section.Valves)
					valve.ResetAll();
				foreach (ThermValve tv in section.ThermValves)
					tv.ResetAll();
			}
		}

		public void Reset()
		{
			currentParams.Assign(talrovelParams);
			dcsdata.Modified();
		}
		#endregion Properties

		#region Properties: Tww and other Boilerparameters
		/// <summary>
		/// Base parameters come from unprefixed attributes and the working copy from "curr_"
		/// attributes. GetChangeLog reports when their tww values differ.
		/// </summary>
		private readonly BoilerParams talrovelParams = new BoilerParams();
		private readonly BoilerParams currentParams = new BoilerParams();
		/// <summary>
		/// 75 applies when the XML has no tww_disinfect attribute.
		/// </summary>
		private double tww_disinfect = 75;

		public double Tww
		{
			// Disinfect mode reads and writes its own temperature, so the normal working tww stays
			// untouched.
			get { return dcsdata.Mode == DCSDataMode.Disinfect ? tww_disinfect : currentParams.tww; }

			// A real change recomputes temperatures with the current volumes but does not
			// rebalance flows.
			set
			{
				if (dcsdata.Mode == DCSDataMode.Disinfect)
				{
					if (value != tww_disinfect)
					{
						tww_disinfect =  value;
						AllocateTemp(false);
						dcsdata.Modified();
					}
				}
				else if (value != currentParams.tww)
				{
					currentParams.tww = value;
					AllocateTemp(false);
					dcsdata.Modified();
				}
			}
		}
		#endregion

		#region Disinfection
		/// <summary>
		/// Starts the boiler 5 above the target and simulates, then raises it by 1 per full
		/// simulation until the coldest section, rounded, reaches the target. Example: target 60
		/// starts at 65, and a minimum rounding to 58 leads to 66. Math.Round rounds halves to
		/// even, so 59.5 counts as 60 and 58.5 as 58.
		/// </summary>
		public void Disinfect(double temp)
		{
			if (dcsdata.cancelSimulation)
				return;

			string ueber   = string.Format(Resources.Boiler_Disinfect_Title, id);
			string unter = string.Empty;
			// The underline gets one "=" per title character so it matches the title's width.
			for (int i = 0; i < ueber.Length; i++)
				unter += "=";
			dcsdata.OnLog(string.Format("\n\n{0}", unter)     , Color.Black);
			dcsdata.OnLog(ueber                               , Color.Black);
			dcsdata.OnLog(string.Format("{0}\n", unter)     , Color.Black);

			dcsdata.OnLog(Resources.Boiler_Disinfect_PumpsHighSpeed, Color.Firebrick);
			Tww = temp + 5;
			dcsdata.OnLog(string.Format(Resources.Boiler_Disinfect_SetTemp, Tww), Color.Firebrick);
			dcsdata.OnLog(Resources.Boiler_Disinfect_SimStart, Color.Gray);
			
			Simulation();
			Section tempSection = GetMinTempSection();
			double minTemp = Math.Round(tempSection.Tww);
			SelectSectionFlowpath(tempSection);
			dcsdata.OnLog(string.Format(Resources.Boiler_Disinfect_MinTemp, minTemp, tempSection.ID), Color.Gray);
			while (minTemp < temp && !dcsdata.cancelSimulation)
			{
				// The check comes before the increment, so the last temperature tried can lie just
				// above 90 when the start value is not a whole number.
				if (Tww >= 90)
				{
					dcsdata.OnLog(Resources.Boiler_Disinfect_NoDisinfection, Color.Firebrick);
					return;
				}
				Tww += 1;
				dcsdata.OnLog(string.Format(Resources.Boiler_Disinfect_SetBoilerTemp, Tww), Color.Firebrick);
				dcsdata.OnLog(Resources.Boiler_Disinfect_SimStart, Color.Gray);
				Simulation();
				tempSection = GetMinTempSection();
				minTemp = Math.Round(tempSection.Tww);
				SelectSectionFlowpath(tempSection);
				dcsdata.OnLog(string.Format(Resources.Boiler_Disinfect_MinTemp, minTemp, tempSection.ID), Color.Gray);
			}
			if (dcsdata.cancelSimulation)
			{
				dcsdata.OnLog(Resources.Boiler_Disinfect_UserCancel, Color.Firebrick);
				return;
			}
			dcsdata.OnLog(string.Format(Resources.Boiler_Disinfect_Done, temp), Color.Green);
			
			foreach (Pump pump in pumps)
			{
				if (pump.PumpMode == PumpMode.CharacteristicLine)
					dcsdata.OnLog(
					string.Format(Resources.Boiler_Disinfect_PumpCurve, pump.Name, pump.Level.ID)
					, Color.Green);
				if (pump.PumpMode == PumpMode.DeltaPConstant)
					dcsdata.OnLog(
					string.Format(Resources.Boiler_Disinfect_PumpPressure, pump.Name, pump.DeltaP)
					, Color.Green);
			}
			dcsdata.OnLog(string.Format(Resources.Boiler_Disinfect_State, Tww, minTemp, GetMaxVSection().V)
				, Color.Green);

			// A boiler temperature more than 8 above the target triggers an extra warning.
			if (Tww - temp > 8)
				dcsdata.OnLog(string.Format(Resources.Boiler_Disinfect_HighTemp, temp), Color.Red);
		}

		/// <summary>
		/// Selects the first flowpath, in list order, that contains the section by reference. If
		/// none does, no event is raised.
		/// </summary>
		private void SelectSectionFlowpath(Section section)
		{
			foreach (Flowpath flowpath in flowpathes)
			{
				foreach (Section s in flowpath.Sections)
				{
					if (s == section)
					{
						dcsdata.OnSelectFlowpath(flowpath);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Strict comparison keeps the first section on ties. The result is null when there are no
		/// sections.
		/// </summary>
		public Section GetMinTempSection()
		{
			Section smin = null;	
			foreach (Section section in sections)
			{
				if (smin == null || section.Tww < smin.Tww)
					smin = section;
			}
			return smin;
		}

		/// <summary>
		/// Same scan as GetMinTempSection, on V, keeping the first maximum on ties.
		/// </summary>
		public Section GetMaxVSection()
		{
			Section smax = null;	
			foreach (Section section in sections)
			{
				if (smax == null || section.V > smax.V)
					smax = section;
			}
			return smax;
		}
		#endregion

		#region Serialization Read/Write
		public override string ToString()
		{
			return string.Format(ResourceStringConverter.Convert(Resources.Boiler_ToString), id, Tww);
		}

		/// <summary>
		/// Every read renders a new bitmap on a white background with selection marks hidden. The
		/// caller owns the bitmap, while the view control is disposed.
		/// </summary>
		public Image Image
		{
			get
			{ 
				using (DCSNETView ctrl = new DCSNETView()) 
				{
					ctrl.Boiler = this;
					Size size = ctrl.GetSize();
					Bitmap bitmap = new Bitmap(size.Width, size.Height);
					using (Graphics g = Graphics.FromImage(bitmap))
					{
						g.FillRectangle(Brushes.White
							, new Rectangle(0, 0, size.Width, size.Height));
						ctrl.ShowSelection = false;
						ctrl.PaintDiagramm(g);
					}
					return bitmap;
				}
			}
		}

		/// <summary>
		/// Messages are collected in this order: flowpaths, pumps, then for each section its
		/// valves, thermal valves, apparats and armatures.
		/// </summary>
		public DCSMessageList GetMessages()
		{
			DCSMessageList l = new DCSMessageList();

			// Flowpathes
			foreach (Flowpath fp in flowpathes)
				l.AddRange(fp.GetMessages());

			// Pumpen
			foreach (Pump pump in pumps)
				l.AddRange(pump.GetMessages());

			// Sections
			foreach (Section section in Sections)
			{
				foreach (Valve valve in section.Valves)
					l.AddRange(valve.GetMessages());
				foreach (ThermValve tv in section.ThermValves)
					l.AddRange(tv.GetMessages());
				foreach (Apparat apparat in section.Apparats)
					l.AddRange(apparat.GetMessages());
				foreach (Armature armature in section.Armatures)
					l.AddRange(armature.GetMessages());
			}
			
			return l;
		}

		/// <summary>
		/// Erstellt Statusübersicht als String-Liste
		/// </summary>
		public void GetChangeLog(StringCollection sc)
		{
			// Boiler
			if (talrovelParams.tww != currentParams.tww)
				sc.Add(string.Format(Resources.Boiler_ChangeLog
					, id
					, talrovelParams.tww, currentParams.tww));

			// Armaturen
			foreach (Section section in sections)
			{
				// Valve and thermal valve entries follow in section order, and pump entries come
				// last.
				foreach (Valve valve in section.Valves)
					valve.GetChangeLog(sc);
				foreach (ThermValve tv in section.ThermValves)
					tv.GetChangeLog(sc);
			}
			// Pumpen
			foreach (Pump pump in pumps)
				pump.GetChangeLog(sc);
		}

		/// <summary>
		/// Uses the same attribute names, prefixes and culture as the constructor, with sections
		/// before flowpaths. Derived data such as predecessors and pump lists is rebuilt on load.
		/// Each call appends another "boiler" element.
		/// </summary>
		public void WriteXml(XmlNode node)
		{
			IFormatProvider en = new CultureInfo("en-US");
			XmlDocument doc = node.OwnerDocument;
			XmlNode boilerNode = doc.CreateElement("boiler");
			XmlAttribute attr = doc.CreateAttribute("id");
			attr.Value = id;
			boilerNode.Attributes.Append(attr);

			attr = doc.CreateAttribute("tww_disinfect");
			attr.Value = tww_disinfect.ToString(en);
			boilerNode.Attributes.Append(attr);

			talrovelParams.WriteXml(boilerNode, "");
			currentParams.WriteXml(boilerNode, "curr_");

			sections.WriteXml(boilerNode);
			flowpathes.WriteXml(boilerNode);

			node.AppendChild(boilerNode);
		}

		public void GlobalValveAdjustment()
		{
			// Collects valves regardless of DisableValves, unlike the Valves and ThermValves
			// properties.
			BaseValveList list = new BaseValveList();
			foreach (Section section in sections)
			{
				foreach (Valve valve in section.Valves)
					list.Add(valve);
				foreach (ThermValve tv in section.ThermValves)
					list.Add(tv);
			}
			using (DlgGlobalValveAdjustment gva = new DlgGlobalValveAdjustment(list))
				gva.ShowDialog();
		}

		/// <summary>
		/// Builds a new list on every read, which is empty while DisableValves is set.
		/// </summary>
		public ThermValveList ThermValves
		{
			get 
			{ 
				ThermValveList thermValveList = new ThermValveList();

				if (!DCSData.DisableValves)
					foreach (Section section in Sections)
						foreach (ThermValve tv in section.ThermValves)
							thermValveList.Add(tv);
				return thermValveList;
			}
		}

		public ValveList Valves
		{
			get 
			{
				ValveList valveList = new ValveList();

				if (!DCSData.DisableValves)
					foreach (Section section in Sections)
					foreach (Valve valve in section.Valves)
						valveList.Add(valve);
				return valveList;
			}
		}
		#endregion

		#region GetPrintData()
		/// <summary>
		/// The property dialog comes first, and cancelling it returns null before anything is
		/// built.
		/// </summary>
		public PrintDocument GetPrintData()
		{
			PrintDocument document = new PrintDocument();

			DCSPrintProps printProps = new DCSPrintProps();

			using (DlgPrintProps dlg = new DlgPrintProps(printProps))
			{
				if (dlg.ShowDialog() != DialogResult.OK)
					return null;
			}

			// DCSCover-Parameter
			document.VariablesList.Add("DCSCover.denotation"        , DCSData.Cover.Denotation);
			document.VariablesList.Add("DCSCover.date"              , DCSData.Cover.Date);
			document.VariablesList.Add("DCSCover.madeby"            , DCSData.Cover.Madeby);
			document.VariablesList.Add("DCSCover.title"             , DCSData.Cover.Title);
			document.VariablesList.Add("DCSCover.name"              , DCSData.Cover.Name);
			document.VariablesList.Add("DCSCover.firstname"         , DCSData.Cover.Firstname);
			document.VariablesList.Add("DCSCover.street"            , DCSData.Cover.Street);
			document.VariablesList.Add("DCSCover.city"              , DCSData.Cover.City);
			document.VariablesList.Add("DCSCover.competentofficial" , DCSData.Cover.Competentofficial);
			document.VariablesList.Add("DCSCover.phone"             , DCSData.Cover.Phone);
			document.VariablesList.Add("DCSCover.fax"               , DCSData.Cover.Fax);
			// DCSData-Parameter
			document.VariablesList.Add("DCSData.MaxTempDiff"        , DCSData.MaxTempDiff);
			document.VariablesList.Add("DCSData.Twwa"               , DCSData.Twwa);
			document.VariablesList.Add("DCSData.Twza"               , DCSData.Twza);
			document.VariablesList.Add("DCSData.VMax"               , DCSData.VMax);
			document.VariablesList.Add("DCSData.HasMessages"        , DCSData.HasMessages);
			// Change log and project state lines are joined, each followed by a newline.
			StringCollection sc = new StringCollection();
			DCSData.GetChangeLog(sc);
			string s = string.Empty;
			foreach (string str in sc)
				s += string.Format("{0}\n", str);
			document.VariablesList.Add("DCSData.ChangeLog"          , s);

			sc.Clear();
			DCSData.GetProjectState(sc);
			s = string.Empty;
			foreach (string str in sc)
				s += string.Format("{0}\n", str);
			document.VariablesList.Add("DCSData.ProjectState"       , s);
			// DCSPrintProps-Parameter
			document.VariablesList.Add("DCSPrintProps.FpFilter"            , printProps.FpFilter);
			document.VariablesList.Add("DCSPrintProps.ListType"            , printProps.ListType);
			document.VariablesList.Add("DCSPrintProps.PrintFlowpathes"     , printProps.PrintFlowpathes);
			document.VariablesList.Add("DCSPrintProps.PrintOverview"       , printProps.PrintOverview);
			document.VariablesList.Add("DCSPrintProps.PrintChangeLog"      , printProps.PrintChangeLog);
			document.VariablesList.Add("DCSPrintProps.PrintProjectState"   , printProps.PrintProjectState);
			document.VariablesList.Add("DCSPrintProps.PrintPumps"          , printProps.PrintPumps);
			document.VariablesList.Add("DCSPrintProps.PrintStaticValveList", printProps.PrintStaticValveList);
			document.VariablesList.Add("DCSPrintProps.PrintThermValveList" , printProps.PrintThermValveList);

			// Boilerdata
			Table boilersTable = document.TableList.Add("Boiler", Resources.Boiler_Print_Boiler);
			Record brecord = boilersTable.RecordSet.Add();
			brecord.Fields.Add("ID", ID);
			// Image renders a new diagram bitmap for this record.
			brecord.Fields.Add("Image", (Bitmap)Image);
			brecord.Fields.Add("Tww", Tww);

			// Pumps
			Table pumpsTable = brecord.TableList.Add("Pump", Resources.Boiler_Print_Pumps);
			foreach (Pump pump in pumps)
			{
				Record precord = pumpsTable.RecordSet.Add();
				precord.Fields.Add("ID"             , pump.ID);
				precord.Fields.Add("Name"           , pump.Name);
				precord.Fields.Add("CharacteristicLine", (Bitmap)pump.CharacteristicLine);
				precord.Fields.Add("Company"        , pump.Company);
				precord.Fields.Add("Model"          , pump.Model);
				precord.Fields.Add("Voltage"        , pump.Voltage);
				precord.Fields.Add("PumpMode"       , pump.PumpMode);
				precord.Fields.Add("LevelID"        , pump.LevelID);
				precord.Fields.Add("P"              , pump.P);
				precord.Fields.Add("V"              , pump.V);

				Table fptable = precord.TableList.Add("Flowpath", Resources.Boiler_Print_FlowPathes);
				// The pump's flowpaths are sorted, then filtered and ordered by the print
				// settings.
				foreach (Flowpath fp in printProps.CreateFlowpathList(pump.Flowpathes.CreateSortedFlowpathList()))
				{
					Record fprecord = fptable.RecordSet.Add();
					fprecord.Fields.Add("ID", fp.ID);
					fprecord.Fields.Add("ThermLine", (Bitmap)fp.ThermLine);
					fprecord.Fields.Add("PressureLine", (Bitmap)fp.PressureLine);
					fprecord.Fields.Add("Inliner", (Bitmap)fp.InlinerLine);
					fprecord.Fields.Add("Vs_lh", fp.Vs_lh);
					fprecord.Fields.Add("LxRZ", fp.LxRZ);
					fprecord.Fields.Add("pApp", fp.pApp);
					fprecord.Fields.Add("pValve", fp.pValve);
					fprecord.Fields.Add("pThermValve", fp.pThermValve);
					fprecord.Fields.Add("DeltaP", fp.DeltaP);

					// Sections
					Table stable = fprecord.TableList.Add("Section", Resources.Boiler_Print_Sections);
					foreach (Section sect in fp.Sections)
					{
						Record srecord = stable.RecordSet.Add();
						srecord.Fields.Add("ID", sect.ID);
						srecord.Fields.Add("Length", sect.Length);
						srecord.Fields.Add("Vs_lh", sect.Vs_lh);
						srecord.Fields.Add("K", sect.K);
						srecord.Fields.Add("Da", sect.Da);
						srecord.Fields.Add("S", sect.S);
						srecord.Fields.Add("Di", sect.Di);
						srecord.Fields.Add("V", sect.V);
						srecord.Fields.Add("R", sect.R);
						srecord.Fields.Add("RxL", sect.RxL);
						srecord.Fields.Add("SumZeta", sect.SumZeta);
						srecord.Fields.Add("Z", sect.Z);
						srecord.Fields.Add("RxLZ", sect.RxLZ);
						srecord.Fields.Add("pApp", sect.pApp);
						srecord.Fields.Add("pThermValve", sect.pThermValve);
						srecord.Fields.Add("pValve", sect.pValve);
						srecord.Fields.Add("DeltaP", sect.DeltaP);
						srecord.Fields.Add("InsulationWidth", sect.InsulationWidth);
						srecord.Fields.Add("LambdaInsulation", sect.LambdaInsulation);
						srecord.Fields.Add("D", sect.D);
						srecord.Fields.Add("T", sect.T);
						srecord.Fields.Add("Tu", sect.Tu);
						srecord.Fields.Add("DeltaT", sect.DeltaT);
						srecord.Fields.Add("LxQw", sect.LxQw);
						srecord.Fields.Add("DeltaTSection", sect.DeltaTSection);
						srecord.Fields.Add("Tww", sect.Tww);

					}
				}
			}

			// ThermValve
			Table tvTable = document.TableList.Add("ThermValve", Resources.Boiler_Print_thermValves);
			// Reading through the properties leaves these tables empty while DisableValves is set.
			foreach (ThermValve tv in ThermValves)
			{
				Record tvrecord = tvTable.RecordSet.Add();
				tvrecord.Fields.Add("ID", tv.ID);
				tvrecord.Fields.Add("UserText", tv.UserText);
				tvrecord.Fields.Add("SectionID", tv.Section.ID);
				tvrecord.Fields.Add("DN", tv.DN);
				tvrecord.Fields.Add("Adjustment", tv.Adjustment);
				tvrecord.Fields.Add("Kv", tv.Kv);
				tvrecord.Fields.Add("P", tv.P);
				tvrecord.Fields.Add("Temp", tv.Temp);
				tvrecord.Fields.Add("Active", tv.Active);
				tvrecord.Fields.Add("Image", (Bitmap)tv.Image);
			}

			// Valve
			Table vTable = document.TableList.Add("Valve", Resources.Boiler_Print_staticValves);
			foreach (Valve valve in Valves)
			{
				Record vrecord = vTable.RecordSet.Add();
				vrecord.Fields.Add("ID", valve.ID);
				vrecord.Fields.Add("UserText", valve.UserText);
				vrecord.Fields.Add("SectionID", valve.Section.ID);
				vrecord.Fields.Add("DN", valve.DN);
				vrecord.Fields.Add("Adjustment", valve.Adjustment);
				vrecord.Fields.Add("KvSoll", valve.KvSoll);
				vrecord.Fields.Add("P", valve.P);
				vrecord.Fields.Add("Temp", valve.Temp);
				vrecord.Fields.Add("Active", valve.Active);
				vrecord.Fields.Add("Image", (Bitmap)valve.Image);
			}

			return document;
		}
		#endregion GetPrintData()

	}
}
