/*
 * Models one water pipe section: it holds pipe geometry, flow and temperature along with lists of
 * fittings, valves, branches and consumers, and from them derives velocity, friction factor,
 * friction and single-resistance losses, capacity and flushing volume. The setters for flow,
 * diameter, wall thickness, roughness and temperature call CalcR, so the cached friction value r
 * follows their changes. The temperature setter recomputes density first, because CalcR reads it.
 * Sections are loaded from and saved to XML elements, and they link backwards through PrevSections
 * to form flow paths. They report warnings and errors against limits held in DCSData, the boiler
 * or the force-flow base.
 */
using Talrovel.SimulationBase.Symbols;
using System;
using System.Xml;
using Talrovel.SimulationBase.Properties;
using System.Collections.Generic;
using DCSInterfaces;

namespace Talrovel.SimulationBase
{
	public class Section : IComparable
	{
		/// <summary>
		/// Supplies the zeta percentages, speed limits and calculation mode that Z and GetMessages
		/// read.
		/// </summary>
		private DCSData data;
		public DCSData Data { get { return data; } }

		private Boiler boiler;
		/// <summary>
		/// Assigning a boiler also replaces data with the boiler's DCSData, and the ForceFlowBase
		/// setter does the same with its Data, so whichever was assigned last supplies data.
		/// </summary>
		public Boiler Boiler { get { return boiler; } set { boiler = value; data = value.DCSData; } }

		private ForceFlowBase forceFlowBase;
		public ForceFlowBase ForceFlowBase { get { return forceFlowBase; } set { forceFlowBase = value; this.data = value.Data; } }
		
		/// <summary>
		/// ID der Wärmeverteilung.
		/// </summary>
		private string id = string.Empty;
		public string ID { get { return id; } set { id = value; } }

		/// <summary>
		/// Vorhergehende Elemente im Leitungsverlauf.
		/// </summary>
		internal SectionList PrevSections = new SectionList();

		/// <summary>
		/// When set and no Boiler is attached, GetLambda uses the turbulent formula even below the
		/// laminar limit.
		/// </summary>
		private bool calcOnlyTurbulent;
		internal bool CalcOnlyTurbulent { get { return calcOnlyTurbulent;} set { calcOnlyTurbulent = value;} }

		internal bool IsLastSection;

		/// <summary>
		/// Gibt an aus welcher Schicht das Stück ist.
		/// In Vorlauf- und Zirkulationsschicht ist der Stückfluss nach unten.
		/// </summary>
		private SectionLayer layer = SectionLayer.TWW;
		public SectionLayer Layer { get { return layer; } set { layer = value; } }

		/// <summary>
		/// Holds ids split at ';' from the XML 'inliner' attribute; IsInlinerSection is true
		/// whenever this array is non-null, while WriteXml writes that attribute from
		/// InlinerSections instead.
		/// </summary>
		private string[] inliner;
		public string[] Inliner { get { return inliner; } set { inliner = value; } }
		
		/// <summary>
		/// Alle Wärmeverteilungen, die sich im Verlauf befinden.
		/// </summary>
		private SectionList inlinerSections = new SectionList();
		/// <summary>
		/// Dh and A use only the first entry, and only in the TWW layer, where its outer diameter
		/// is taken out of the flow cross-section.
		/// </summary>
		public SectionList InlinerSections { get { return inlinerSections;} set { inlinerSections = value; } }

		public bool IsInlinerSection { get { return inliner != null; } }

		/// <summary>
		/// Wasseraufbereitungsanlage (Perma clean).
		/// </summary>
		private Pump pump;
		public Pump Pump { get { return pump; } set { pump = value;} }
		
		/// <summary>
		/// Liste aller vorhandenen Apparate.
		/// </summary>
		ApparatList apparats = new ApparatList();
		public ApparatList Apparats { get { return apparats; } set { apparats = value;} }

		/// <summary>
		/// Liste aller vorhandenen Armaturen.
		/// </summary>
		ArmatureList armatures = new ArmatureList();
		public ArmatureList Armatures { get { return armatures; } set { armatures = value;} }

		/// <summary>
		/// Liste aller vorhandenen Druckventile (ZV11).
		/// </summary>
		ValveList valves = new ValveList();
		public ValveList Valves { get { return valves; } set { valves = value;} }

		/// <summary>
		/// Liste aller vorhandenen Thermventile (ZV11).
		/// </summary>
		ThermValveList thermvalves = new ThermValveList();
		public ThermValveList ThermValves { get { return thermvalves; } set { thermvalves = value;} }

		/// <summary>
		/// Liste aller vorhandenen Zwangdurchflusszweigen.
		/// </summary>
		FlowSplitterList forceflowbranches = new FlowSplitterList();
		public FlowSplitterList ForceFlowBranches { get { return forceflowbranches; } set { forceflowbranches = value;} }

		/// <summary>
		/// Liste aller vorhandenen permanenten Durchspüleinrichtungen.
		/// </summary>
		FlushingValveList flushingvalves = new FlushingValveList();
		public FlushingValveList FlushingValves { get { return flushingvalves; } set { flushingvalves = value;} }

		/// <summary>
		/// Liste aller vorhandenen permanenten Durchspüleinrichtungen.
		/// </summary>
		FlushingSwitchValveList flushingswitchvalves = new FlushingSwitchValveList();
		public FlushingSwitchValveList FlushingSwitchValves { get { return flushingswitchvalves; } set { flushingswitchvalves = value;} }

		/// <summary>
		/// Liste aller vorhandenen Verbraucher.
		/// </summary>
		ConsumerList consumer = new ConsumerList();
		public ConsumerList Consumer { get { return consumer; } set { consumer = value;} }
		
		/// <summary>
		/// Sektionsmenge (Zieleingabe).
		/// </summary>
		private double length;
		public double Length { get { return length;} set { length = value;} }

		/// <summary>
		/// Durchflussmenge (in l/h).
		/// </summary>
		private double vs_lh;
		/// <summary>
		/// The flow is stored in l/h; Vs_ls converts by 3600 in both directions, and setting either
		/// one recomputes r.
		/// </summary>
		public double Vs_lh
		{
			get { return vs_lh; }
			set
			{
				vs_lh = value;
				CalcR();
			}
		}
		
		/// <summary>
		/// Durchflussmenge (in l/s).
		/// </summary>
		public double Vs_ls
		{
			get { return vs_lh/3600.0; }
			set
			{
				vs_lh = value*3600.0;
				CalcR();
			}
		}

		/// <summary>
		/// Aussendurchmesser.
		/// </summary>
		private double da;
		public double Da
		{
			get { return da; }
			set
			{
				da = value;
				CalcR();
			}
		}
		
		/// <summary>
		/// Wandstärke des Rohres.
		/// </summary>
		private double s;
		public double S
		{
			get { return s; }
			set
			{
				s = value;
				CalcR();
			}
		}
		
		int dn;
		public int DN { get { return dn; } set { dn = value; } }
		
		/// <summary>
		/// Rohrrauhigkeit.
		/// </summary>
		private double k;
		public double K
		{
			get { return k; }
			set
			{
				k = value;
				CalcR();
			}
		}

		private double lambda;
		public double Lambda { get { return lambda; } set { lambda = value; } }

		/// <summary>
		/// A value of -1 means no zeta sum is given; Z then derives the single resistances from a
		/// percentage in data instead of from zeta.
		/// </summary>
		double sumZeta = -1.0;
		public double SumZeta { get { return sumZeta; } set { sumZeta = value; } }

		/// <summary>
		/// Isolierungsstärke.
		/// </summary>
		private double insulationWidth;
		public double InsulationWidth { get { return insulationWidth; } set { insulationWidth = value; } }
		
		/// <summary>
		/// Lambda des Isolierungsmaterials.
		/// </summary>
		double lambdaInsulation = 1.0;
		public double LambdaInsulation { get { return lambdaInsulation; } set { lambdaInsulation = value; } }

		/// <summary>
		/// Normtemperatur in °C.
		/// </summary>
		private double t;
		public double T
		{
			get { return t; }
			set
			{
				t = value;
				// Density must be updated before CalcR, since the friction value reads both
				// density and the temperature-dependent viscosity; afterwards each force-flow
				// branch has the new temperature distributed.
				CalcDensity();
				CalcR();
				foreach (FlowSplitter fs in ForceFlowBranches)
					fs.AllocateTemp();
			}
		}

		private double tu;
		public double Tu { get { return tu; } set { tu = value; } }
		
		/// <summary>
		/// Starts at 1000 and is changed only by CalcDensity, which the T setter calls; loading
		/// from XML leaves it at 1000.
		/// </summary>
		internal double density = 1000.0;
		/// <summary>
		/// Innendurchmesser in mm.
		/// </summary>
		public double Di { get { return da - 2*s; } }

		/// <summary>
		/// Hydraulic diameter in mm: in the TWW layer with an inliner, the first inliner's outer
		/// diameter is subtracted, so Di 40 and inliner da 16 give 24; otherwise it equals Di.
		/// </summary>
		public double Dh { get { return inlinerSections.Count > 0 && layer == SectionLayer.TWW ? Di - inlinerSections[0].da : Di; } }

		private double r;

		/// <summary>
		/// Rohrreibungswiderstand.
		/// </summary>
		internal void CalcR()
		{
			// Friction loss per metre is lambda / Dh[m] * V² * density / 2, then divided by 100.
			// Example: lambda 0.02, Dh 20 mm, V 1 m/s and density 1000 give 0.02/0.02*1*500/100 =
			// 5.
			r = GetLambda()*(1.0/(Dh/1000.0))*(V*V)*(density/2.0)/100.0;
		}

		/// <summary>
		/// Rohrreibungswiderstand.
		/// </summary>
		public double R { get { return r; } }
 		
		/// <summary>
		/// Rohrreibungswiderstand.
		/// </summary>
		public double RxL { get { return R*length; } }

		/// <summary>
		/// Querschnittsfläche.
		/// </summary>
		public double A { get {
			// A zero inner diameter yields zero area, which makes V return 0 instead of dividing
			// by zero.
			if (Di == 0.0)
				return 0.0;

			// Annular cross-section: the circle of the first inliner's outer diameter is
			// subtracted from the pipe's inner circle, with both converted from mm to m.
			if (inlinerSections.Count > 0 && layer == SectionLayer.TWW)
			{
				double area1 = Math.Pow(Di/1000.0, 2.0)*Math.PI/4.0;
				double area2 = Math.Pow(inlinerSections[0].da/1000.0, 2.0)*Math.PI/4.0;
				return area1 - area2;
			}

			return Math.Pow(Di/1000.0, 2.0)*Math.PI/4.0;
		} }
		
		/// <summary>
		/// Fließgeschw. (m/s).
		/// </summary>
		public double V
		{
			// Converting l/h to m³/s divides by 3600 and then by 1000; for example, 360 l/h in a
			// 20 mm bore (A ≈ 3.14e-4 m²) gives about 0.32 m/s.
			get
			{
				double A = this.A;
				if (A == 0.0)
					return 0;
				else
					return (vs_lh/3600.0)/1000.0/A;
			}
		}
		
		/// <summary>
		/// Einzelwiderstände.
		/// </summary>
		public double Z
		{
			get {
				// With the -1 marker, the single resistances come from RxL and a percentage in
				// data, using Twza in the TWZ layer and Twwa in every other layer. Otherwise Z is
				// zeta times the dynamic pressure density*V²/2, scaled by the same 1/100 as CalcR
				// so that Z and RxL add up in one unit.
				if (this.sumZeta == -1.0)
				{
					int sumZP;
					if (layer == SectionLayer.TWZ)
						sumZP = data.Twza;
					else
						sumZP = data.Twwa;

					/* Bedingung:
					 * RxL(i) * sumZeta / RxLZ(i) = sumZP/100
					 * => Z(i) = p(i)*sumZP/100 / (1 - sumZP/100) (für pRxL=Sumprohr)
					 **/
					return RxL * sumZP / 100.0 / (1.0 - sumZP/100.0);
				}
				else
					return sumZeta * density * Math.Pow(V, 2.0)/2.0/100.0;
			}
		}
		
		/// <summary>
		/// Druckverlust (Rohrreibung + Einzelwiderstände).
		/// </summary>
		public double RxLZ { get { return RxL + Z; } }
			
		/// <summary>
		/// Aussendurchmesser nach der Isolierung.
		/// </summary>
		public double D { get { return da + 2*insulationWidth; } }

		/// <summary>
		/// Temperaturdifferenz zur Umgebungstemperatur.
		/// </summary>
		public double DeltaT { get { return forceFlowBase != null ? t : t - tu; } }
		
		/// <summary>
		/// Eingangstemperatur.
		/// </summary>
		public double Tww { get { return tempLine.Count == 0 ? tu : ((KeyValue)tempLine[tempLine.Count-1]).Value; } }
		
		/// <summary>
		/// Temperaturdifferenz zwischen Anfang und Ende dieser Sektion.
		/// </summary>
		public double DeltaTSection { get { return t - Tww; } }
		
		/// <summary>
		/// Multiplies DeltaTSection (t minus the entry temperature Tww) by the fixed factor 1.2 and
		/// by the flow in l/h.
		/// </summary>
		public double LxQw { get { return DeltaTSection*1.2*vs_lh; } }

		/// <summary>
		/// The Value of its last entry is read as Tww; when the list is empty, Tww falls back to
		/// Tu.
		/// </summary>
		internal KeyValueList tempLine = new KeyValueList();
		public KeyValueList TempLine { get { return tempLine; } }

		/// <summary>
		/// Sektionsdruckverlust der Apparate.
		/// </summary>
		public double pApp
		{
			get
			{
				// Adds apparatus and armature losses plus each force-flow branch's DP; valves and
				// thermostatic valves are summed separately in pValve and pThermValve, so DeltaP
				// counts each group once.
				double delta = 0.0;
				foreach (Apparat app in apparats)
					delta += app.P;

				foreach (Armature arm in armatures)
					delta += arm.P;

				foreach (FlowSplitter flow in forceflowbranches)
					delta += flow.DP;

				return delta;
			}
		}
		

		/// <summary>
		/// Sektionsdruckverlust der Armaturen.
		/// </summary>
		public double pOpen { get { double delta = 0.0; foreach (Armature arm in armatures) delta += arm.P; return delta; } }

		/// <summary>
		/// Flushing valves and flushing switch valves are not part of any pressure sum in this
		/// class.
		/// </summary>
		public double pValve { get { double delta = 0.0; foreach (Valve valve in valves) delta += valve.P; return delta; } }

		public double pThermValve { get { double delta = 0.0; foreach (ThermValve valve in thermvalves) delta += valve.P; return delta; } }

		/// <summary>
		/// Sektionsdruckverlust einer Zirkulationssektion (ohne Verbraucher).
		/// </summary>
		public double DeltaP { get { return RxLZ + pApp + pValve + pThermValve; } }

		/// <summary>
		/// Reynolds Zahl für die Strömung.
		/// </summary>
		public double Reynolds
		{
			get
			{
				// Re = Dh[m] * V / kinematic viscosity; FlowType and GetLambda both use 2320 as
				// the limit between laminar and turbulent flow.
				double diMeter = Dh/1000.0;
				return diMeter*V/GetViscosity();
			}
		}
		
		/// <summary>
		/// Strömungsart.
		/// </summary>
		public FlowType FlowType
		{
			get
			{
				if (Reynolds > 2320) return SimulationBase.FlowType.turbulent;
				else return SimulationBase.FlowType.laminar;
			}
		}

		/// <summary>
		/// Lambda des Rohres.
		/// </summary>
		/// <returns></returns>
		private double GetLambda()
		{
			double diMeter = Dh/1000.0;
			double Re = diMeter*V/GetViscosity();
			
			// A zero or negative Re, as with no flow, returns a tiny positive lambda rather than
			// dividing 64 by zero.
			if (Re <= 0.0) return 0.000000001;
			
			// Laminar flow uses 64/Re, except when CalcOnlyTurbulent is set and no Boiler is
			// attached; in that case the turbulent branch runs for every positive Re.
			if (Re < 2320 && (!calcOnlyTurbulent || Boiler != null)) return 64 / Re;
			else
			{
				// Solves the Colebrook-White equation by fixed-point iteration, starting from
				// lambda 0.01 and stopping once successive values differ by at most 0.01 %; k is
				// given in mm and is converted to m to match diMeter.
				double lambda = 0.01;
				double lambdaOld;
				do
				{
					lambdaOld = lambda;
					lambda = 1/(-2*Math.Log10(2.51/Re/Math.Sqrt(lambdaOld) + k/1000/3.71/diMeter));
					lambda = lambda*lambda;

				}
				while (Math.Abs(lambda/lambdaOld - 1.0) > 0.0001);
				
				return lambda;
			}
		}

		public void CalcDensity()
		{
			// Resets to 1000 first, so NaN, infinite values and temperatures at or below 4 °C keep
			// that value; the guard also keeps Math.Pow away from a negative base, which would
			// give NaN.
			density = 1000;
			
			if (!double.IsNaN(t) &&
				!double.IsInfinity(t) &&
				t > 4.0)
			{
				// Example: t = 60 gives 1000 - 5.6^1.65 ≈ 1000 - 17.2 = 982.8.
				density = 1000.0 - Math.Pow((t-4.0)/10.0, 1.65);
			}
		}
		
		/// <summary>
		/// Kinematische Viskosität von Wasser an der Grenze gesättigte Flüssigkeit = f(Temperatur).
		/// </summary>
		/// <returns></returns>
		public double GetViscosity()
		{
			// A NaN temperature falls back to a fixed value; otherwise, for example, t = 60 gives
			// (0.073 + 1.581^-2)/1e6 ≈ 4.73e-7 m²/s.
			if (double.IsNaN(t)) return 0.00000131;
			else return (0.073 + Math.Pow(0.7625 + t/73.3, -2.0))/1000000.0;
		}

		/// <summary>
		/// Kapazität der Sektion in l.
		/// </summary>
		/// <returns></returns>
		public double GetCapacity()
		{
			// Dividing Di in mm by 100 gives dm, so the area is in dm²; multiplying by the length
			// in metres and by 10 dm per metre gives litres. Example: Di 20 mm and length 10 m
			// give 0.0314 dm² * 10 * 10 ≈ 3.14 l.
			double area = Math.Pow(Di/100.0, 2.0)*Math.PI/4.0;
			return area * length * 10;
		}
		
		public Section()
		{
			id = "0";
		}

		public override string ToString()
		{
			// Fills the localized format string with id, flow, the loss values and both
			// temperatures, so the argument order must match the placeholders in the resource.
			return string.Format(ResourceStringConverter.Convert(Resources.Section_ToString), id, vs_lh, RxLZ, pApp, pValve, pThermValve, DeltaP, t, Tww);
		}
		
		public System.Drawing.Bitmap Bitmap
		{
			get
			{
				System.Drawing.Bitmap b = null;
				// Picks the image by layer, using an inliner variant for TWW and TWZ when
				// InlinerSections is not empty.
				switch (layer)
				{
					case SectionLayer.TWK:
						b = Resources.TWK;
						break;
					case SectionLayer.TWW:
						if (inlinerSections.Count > 0)
							b = Resources.TWW_Inliner;
						else
							b = Resources.TWW;
						break;
					case SectionLayer.TWZ:
						if (inlinerSections.Count > 0)
							b = Resources.TWZ_Inliner;
						else
							b = Resources.TWZ;
						break;
				}
				b.MakeTransparent();
				return b;
			}
		}
		
		public Section(string ID)
		{
			id = ID;
		}

		public Section(DCSData data, Boiler boiler, ForceFlowBase forceFlowBase, XmlNode node)
		{
			// The fields are assigned directly rather than through the Boiler and ForceFlowBase
			// setters, so data is not overwritten from either object.
			this.data = data;
			this.boiler = boiler;
			this.forceFlowBase = forceFlowBase;
			// Numbers are parsed and written with en-US culture, so the decimal point is '.'
			// whatever the machine's locale.
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
			// The attributes id, length, da, s, zeta, insulationwidth, lambdainsulation, k and tu
			// are required, and a missing one throws when .Value is read. The attributes layer,
			// inliner, dn and lambda are optional and keep their defaults when absent.
			id = node.Attributes["id"].Value;
			// The layer name matches case-insensitively, and an unknown name makes Enum.Parse
			// throw.
			if (node.Attributes["layer"] != null) this.layer = (SectionLayer)Enum.Parse(typeof(SectionLayer), node.Attributes["layer"].Value, true);
			if (node.Attributes["inliner"] != null) this.inliner = node.Attributes["inliner"].Value.Split(";".ToCharArray());
			
			this.length = double.Parse(node.Attributes["length"].Value, ci);
			// A zero length is replaced by 0.1 through the property.
			if (this.Length == 0.0) this.Length = 0.1;
			this.da = double.Parse(node.Attributes["da"].Value, ci);
			if (node.Attributes["dn"] != null) dn = int.Parse(node.Attributes["dn"].Value, ci);
			this.s = double.Parse(node.Attributes["s"].Value, ci);
			// A zeta of -1 in the file keeps Z in percentage mode.
			this.sumZeta = double.Parse(node.Attributes["zeta"].Value, ci);
			this.insulationWidth = double.Parse(node.Attributes["insulationwidth"].Value, ci);
			this.lambdaInsulation = double.Parse(node.Attributes["lambdainsulation"].Value, ci);
			if (node.Attributes["lambda"] != null) this.lambda = double.Parse(node.Attributes["lambda"].Value, ci);
			this.k = double.Parse(node.Attributes["k"].Value, ci);
			this.tu = double.Parse(node.Attributes["tu"].Value, ci);

			// Child elements are read by name, so their order in the file does not matter; each
			// child object receives this section as its owner, and force-flow branches also
			// receive forceFlowBase and boiler.
			XmlNode pumpNode = node.SelectSingleNode("pump");

			if (pumpNode != null)
				pump = new Pump(this, pumpNode);

			foreach (XmlNode appNode in node.SelectNodes("apparat"))
				this.apparats.Add(new Apparat(this, appNode));

			foreach (XmlNode fbNode in node.SelectNodes("forceflowbranch"))
				this.forceflowbranches.Add(new FlowSplitter(this, fbNode, forceFlowBase, boiler));

			foreach (XmlNode fvNode in node.SelectNodes("flushingvalve"))
				this.flushingvalves.Add(new FlushingValve(this, fvNode));

			foreach (XmlNode fsvNode in node.SelectNodes("flushingswitchvalve"))
				this.flushingswitchvalves.Add(new FlushingSwitchValve(this, fsvNode));

			foreach (XmlNode conNode in node.SelectNodes("consumer"))
				this.consumer.Add(new Consumer(this, conNode));

			foreach (XmlNode armNode in node.SelectNodes("armature"))
				this.armatures.Add(new Armature(this, armNode));

			foreach (XmlNode valveNode in node.SelectNodes("valve"))
				this.valves.Add(new Valve(this, valveNode));

			foreach (XmlNode thermValveNode in node.SelectNodes("thermvalve"))
				this.thermvalves.Add(new ThermValve(this, thermValveNode));

			// Runs after da, s and k are set; t is still 0 here, so density stays 1000 and
			// viscosity uses t = 0 until T is assigned.
			CalcR();
		}

		public void WriteXml(XmlNode parent)
		{
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
			XmlDocument document = parent.OwnerDocument;

			// Writes every scalar as an attribute, always including layer, dn, zeta and lambda, so
			// that the XML constructor can read the element back.
			XmlElement section = document.CreateElement("section");
			{
				XmlAttribute idAtt = document.CreateAttribute("id");
				idAtt.Value = id;
				section.Attributes.Append(idAtt);
			}
			
			XmlAttribute layerAtt = document.CreateAttribute("layer");
			layerAtt.Value = layer.ToString();
			section.Attributes.Append(layerAtt);

			// Inliner ids are joined with ';' and the trailing ';' is trimmed, so sections 'A' and
			// 'B' give 'A;B'; the attribute is left out when there are no inliners.
			if (this.InlinerSections.Count > 0)
			{
				XmlAttribute inlAtt = document.CreateAttribute("inliner");
				foreach (Section inlSection in this.InlinerSections)
					inlAtt.Value += inlSection.id + ";";

				inlAtt.Value = inlAtt.Value.Trim(";".ToCharArray());

				section.Attributes.Append(inlAtt);
			}
			
			{
				XmlAttribute lengthAtt = document.CreateAttribute("length");
				lengthAtt.Value = this.length.ToString(ci);
				section.Attributes.Append(lengthAtt);
			}

			{
				XmlAttribute daAtt = document.CreateAttribute("da");
				daAtt.Value = this.da.ToString(ci);
				section.Attributes.Append(daAtt);
			}

			{
				XmlAttribute sAtt = document.CreateAttribute("s");
				sAtt.Value = this.s.ToString(ci);
				section.Attributes.Append(sAtt);
			}
			
			{
				XmlAttribute dnAtt = document.CreateAttribute("dn");
				dnAtt.Value = this.dn.ToString(ci);
				section.Attributes.Append(dnAtt);
			}

			{
				XmlAttribute sumZetaAtt = document.CreateAttribute("zeta");
				sumZetaAtt.Value = this.sumZeta.ToString(ci);
				section.Attributes.Append(sumZetaAtt);
			}

			{
				XmlAttribute insulationWidthAtt = document.CreateAttribute("insulationwidth");
				insulationWidthAtt.Value = this.insulationWidth.ToString(ci);
				section.Attributes.Append(insulationWidthAtt);
			}

			{
				XmlAttribute lambdaInsulationAtt = document.CreateAttribute("lambdainsulation");
				lambdaInsulationAtt.Value = this.lambdaInsulation.ToString(ci);
				section.Attributes.Append(lambdaInsulationAtt);
			}

			{
				XmlAttribute lAtt = document.CreateAttribute("lambda");
				lAtt.Value = this.lambda.ToString(ci);
				section.Attributes.Append(lAtt);
			}

			{
				XmlAttribute kAtt = document.CreateAttribute("k");
				kAtt.Value = this.k.ToString(ci);
				section.Attributes.Append(kAtt);
			}

			{
				XmlAttribute tuAtt = document.CreateAttribute("tu");
				tuAtt.Value = this.tu.ToString(ci);
				section.Attributes.Append(tuAtt);
			}

			// Children are appended in a fixed order: pump, apparats, branches, flushing valves,
			// flushing switch valves, consumers, armatures, valves and thermostatic valves.
			if (this.pump != null)
				this.pump.WriteXml(section);

			foreach (Apparat app in this.apparats)
				app.WriteXml(section);

			foreach (FlowSplitter fb in this.forceflowbranches)
				fb.WriteXml(section);

			foreach (FlushingValve fv in this.flushingvalves)
				fv.WriteXml(section);

			foreach (FlushingSwitchValve fsv in this.flushingswitchvalves)
				fsv.WriteXml(section);

			foreach (Consumer cons in this.consumer)
				cons.WriteXml(section);

			foreach (Armature arm in this.armatures)
				arm.WriteXml(section);

			foreach (Valve valve in this.valves)
				valve.WriteXml(section);

			foreach (ThermValve thermValve in this.thermvalves)
				thermValve.WriteXml(section);

			// The element is attached to the parent only after it is complete.
			parent.AppendChild(section);
		}

		/// <summary>
		/// SectionList.ClearMarker resets this flag on every section in a list.
		/// </summary>
		bool mark;
		public bool Mark { get { return mark; } set { mark = value; } }

		/// <summary>
		/// A value of -1 means the length has not been computed yet.
		/// </summary>
		double MaxFlowpathLength = -1;

		/// <summary>
		/// Returns the longest summed length along any chain of PrevSections ending here, computed
		/// once and then cached. Example: this section at 5 m, with predecessors B (3 m) and C (4
		/// m, which itself follows D at 2 m), gives max(3, 6) + 5 = 11.
		/// </summary>
		internal double GetMaxFlowpathLength()
		{
			if (MaxFlowpathLength == -1)
			{
				double max = 0.0;
				if (PrevSections != null)
					foreach (Section section in PrevSections)
					{
						var val = section.GetMaxFlowpathLength();
						if (section.GetMaxFlowpathLength() > max)
							max = val;
					}

				MaxFlowpathLength = max + this.length;
			}

			return MaxFlowpathLength;
		}
 		
		public DCSMessageList GetMessages(Flowpath flowpath)
		{
			// Messages from the sections inside force-flow branches are gathered first,
			// recursively.
			DCSMessageList msgList = new DCSMessageList();

			foreach (FlowSplitter fs in this.forceflowbranches)
				foreach (Section sec in fs.Sections)
					msgList.AddRange(sec.GetMessages(flowpath));

			// With a force-flow base, only the flushing speed limit and DN mismatches between a
			// splitter and its branch are checked; otherwise only non-TWK layers are checked,
			// against the limits in data and the boiler.
			if (ForceFlowBase != null)
			{
				if (V > ForceFlowBase.Data.vMaxFlushingSystem)
					msgList.Add(new DCSMessage(flowpath, DCSMsgType.Warning, string.Format(Resources.Section_Message_FlowSpeed, ForceFlowBase.Data.vMaxFlushingSystem, ID, V), @"ForceFlow/Messages/maxSpeed.htm"));

				foreach (FlowSplitter btw in this.forceflowbranches)
					if (btw.DN != btw.DBBranch.DN)
						msgList.Add(new DCSMessage(btw, DCSMsgType.Warning, string.Format(Resources.Section_Message_SplitterDN, btw.DN, btw.DBBranch.DN), ""));

			}
			else
			{
				if (this.layer != SectionLayer.TWK)
				{
					double tWWRL = this.Tww;
					// This is the lowest allowed entry temperature: for example, boiler Tww 60 and
					// MaxTempDiff 5 give 54.9, so an entry temperature of 54.8 raises an error.
					double tWWRLmin = boiler.Tww - boiler.DCSData.MaxTempDiff - 0.1;

					// The speed and minimum-temperature checks are skipped in disinfection mode,
					// where the rounded entry temperature must instead reach 70; for example, 69.6
					// passes and 69.4 fails.
					if (V > this.data.VMax && this.data.Mode != DCSDataMode.Disinfect)
						msgList.Add(new DCSMessage(flowpath, DCSMsgType.Warning, string.Format(Resources.Section_Message_TWW_FlowSpeed,  this.data.VMax, this.ID, this.V), @"Circulation/Messages/maxSpeed.htm"));

					if (tWWRL < tWWRLmin && this.data.Mode != DCSDataMode.Disinfect)
						msgList.Add(new DCSMessage(flowpath, DCSMsgType.Error, string.Format(Resources.Section_Message_TWW_MinTemp, tWWRLmin, this.ID, tWWRL), @"Circulation/Messages/minTemp.htm"));

					if (Math.Round(tWWRL) < 70.0 && this.data.Mode == DCSDataMode.Disinfect)
						msgList.Add(new DCSMessage(flowpath, DCSMsgType.Error, string.Format(Resources.Section_Message_TWW_Disinfect, this.ID, tWWRL), @"Circulation/Messages/disinfektTemp.htm"));
				}
			}

			return msgList;
		}

		#region IComparable Member

		public int CompareTo(object obj)
		{
			// Any object that is not a Section, or a section without a boiler, compares as less.
			if (obj.GetType() != typeof(Section) || boiler == null)
				return -1;

			// Ordering uses the boiler's flowpath counts first and then the longest flowpath
			// length. A section with more flowpaths, or on a tie a longer one, compares as smaller
			// and so sorts first in ascending order.
			int count1 = boiler.GetSectionFlowpathCount((Section)obj);
			int count2 = boiler.GetSectionFlowpathCount(this);

			if (count1 > count2)
				return 1;
			else if (count1 < count2)
				return -1;

			double max1 = ((Section)obj).GetMaxFlowpathLength();
			double max2 = this.GetMaxFlowpathLength();

			if (max1 > max2)
				return 1;
			else if (max1 < max2)
				return -1;
			return 0;
		}
		#endregion

		private double animationFullVolume;
		public double AnimationFullVolume { get { return animationFullVolume; } set { animationFullVolume = value; } }

		private double animationVolume;
		public double AnimationVolume { get { return animationVolume; } set { animationVolume = value; } }

		public double RequiredFlushingVolume
		{
			get
			{
				// Adds the pipe capacity in litres to each force-flow branch's own flushing
				// volume.
				double fs = GetCapacity();

				foreach (FlowSplitter fsp in ForceFlowBranches)
					fs += fsp.FlushingVolume;

				return fs;
			}
		}
	}
}
