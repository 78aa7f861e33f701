using ZalroZo.CadApi;
using ZalroZo.CadApi.GraphicPrimitives;
using ZalroZo.Haustechnik.Contracts;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.EntityModel;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalroZo.Haustechnik.LayerModel {
	/// <summary>
	/// Links a Talrovel layer id to a CAD layer with colour, line type and weight. Every setter
	/// notifies, even when the value is unchanged.
	/// </summary>
	public class LogicalLayer : INotifyPropertyChanged {
		/// <summary>
		/// New layers count for the calculation, are pipe layers and are visible until set
		/// otherwise.
		/// </summary>
		bool _Berechnungsrelevant = true;
		public bool Berechnungsrelevant {
			get { return _Berechnungsrelevant; }
			set { _Berechnungsrelevant = value; OnPropertyChanged("Berechnungsrelevant"); }
		}

		private CadColor _CadColor;
		public CadColor CadColor {
			get { return _CadColor; }
			set { _CadColor = value; OnPropertyChanged("CadColor"); }
		}

		private string _CadLayerID;
		public string CadLayerID {
			get { return this._CadLayerID; }
			set { this._CadLayerID = value; this.OnPropertyChanged("CadLayerID"); }
		}

		/// <summary>
		/// A new CadLayer is built on every read, so one read earlier does not follow later
		/// property changes.
		/// </summary>
		public CadLayer CadLayer => new CadLayer(CadLayerID, CadColor, CadLineType, CadLineWeight);

		private CadLineType _CadLineType;
		public CadLineType CadLineType {
			get { return _CadLineType; }
			set { _CadLineType = value; OnPropertyChanged("CadLineType"); }
		}

		private CadLineWeight _CadLineWeight;
		public CadLineWeight CadLineWeight {
			get { return _CadLineWeight; }
			set { _CadLineWeight = value; OnPropertyChanged("CadLineWeight"); }
		}

		private TalrovelLayerId _TalrovelID;
		public TalrovelLayerId TalrovelID {
			get { return _TalrovelID; }
			set { _TalrovelID = value; OnPropertyChanged("TalrovelID"); }
		}

		private string _Description;
		public string Description {
			get { return _Description; }
			set { _Description = value; OnPropertyChanged("Description"); }
		}

		private string _DisplayName;
		public string DisplayName {
			get { return _DisplayName;}
			set { _DisplayName = value; OnPropertyChanged("DisplayName"); }
		}

		private double _FaseLength;
		public double FaseLength {
			get { return _FaseLength; }
			set { _FaseLength = value; OnPropertyChanged("FaseLength"); }
		}

		private GewerkId? _GewerkId;
		public GewerkId? GewerkId {
			get { return _GewerkId; }
			set { _GewerkId = value; OnPropertyChanged("GewerkId"); }
		}

		bool _IsPipeLayer = true;
		public bool IsPipeLayer {
			get { return _IsPipeLayer; }
			set { _IsPipeLayer = value; OnPropertyChanged("IsPipeLayer"); }
		}

		/// <summary>
		/// Gibt an, ob der Layer der ausgewählte Layer seines Gewerks ist.
		/// </summary>
		public bool IsSelected {
			get {
				var haustechnikService = StudioServices.Instance.HaustechnikService as IHaustechnikService;
				// False when the service is missing, the layer has no Gewerk, or no view model
				// exists for the module id. The selected layer is compared by reference.
				return haustechnikService != null && GewerkId != null && haustechnikService.GetGewerkViewModel(GewerkId.Value.ToTalrovelModulId())?.SelectedLayer == this;
			}
		}

		bool _Visible = true;
		public bool Visible {
			get { return _Visible; }
			set { _Visible = value; OnPropertyChanged("Visible"); }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnPropertyChanged(string propertyName) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Ermittelt, ob der Layer zu einem bestimmten Gewerk gehört.
		/// </summary>
		/// <param name="gewerk">Das Gewerk</param>
		/// <returns>Gibt true zurück, wenn das Gewerk in <paramref name="gewerk"/> und der Layer zu diesem gehört</returns>
		public bool IsLayerFromGewerk(GewerkId gewerk) {
			// A layer without a Gewerk belongs to none, so every query returns false.
			if (this.GewerkId == null) return false;
			return gewerk == this.GewerkId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateBindings() {
			// Lets bindings re-read every value after an outside change. IsSelected is included
			// because nothing else notifies it. Berechnungsrelevant and Visible are not raised
			// here.
			OnPropertyChanged("CadColor");
			OnPropertyChanged("CadLayerID");
			OnPropertyChanged("CadLineType");
			OnPropertyChanged("CadLineWeight");
			OnPropertyChanged("TalrovelID");
			OnPropertyChanged("Description");
			OnPropertyChanged("DisplayName");
			OnPropertyChanged("FaseLength");
			OnPropertyChanged("GewerkId");
			OnPropertyChanged("IsPipeLayer");
			OnPropertyChanged("IsSelected");

		}

		#region Members the pipe-network plug-in calls

		/// <summary>
		/// Die Objekte der Plugins, die in der aktiven Zeichnung auf dem Layer liegen (jedes mit seinem Grafikobjekt).
		/// </summary>
		public List<CadPluginObject> Cadobjects {
			// Builds a new list on each read by scanning every entity of the active document. The
			// layer id must match exactly.
			get { return ZalroZoPlugin.Instance.ActiveDocument.Entities.Find<CadEntity>().Where(entity => entity.LayerID == CadLayerID).Select(entity => new CadPluginObject(entity, entity.UnderlyingCadObject)).ToList(); }
		}

		/// <summary>
		/// Die Messdefinition des Layers mit der Id (wie Objekte auf ihm gemessen werden), <c>null</c>, wenn er keine hat.
		/// Die Layer der Haustechnik haben keine Messdefinitionen.
		/// </summary>
		public object FindMeasurementDefinition(string id) {
			return null;
		}

		#endregion

		#region Members the labelling plug-in calls

		/// <summary>
		/// Der Layer unter seiner Id in der Zeichnung.
		/// </summary>
		public override string ToString() {
			// Null while CadLayerID is unset.
			return CadLayerID;
		}

		#endregion
	}
}
