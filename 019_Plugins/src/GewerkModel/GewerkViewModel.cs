using ZalroZo.CadApi.Commands;
using ZalroZo.CadApi.DocumentHandling;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Commands;
using ZalroZo.Haustechnik.LayerModel;
using ZalroZo.Haustechnik.LayerModel.Data;
using ZalroZo.Haustechnik.ViewModels;
using Talrovel.Util.Graphics;
using Talrovel.Util.Patterns.MVVM;
using Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace ZalroZo.Haustechnik.GewerkModel {
	public abstract class GewerkViewModel : INotifyPropertyChanged {
		LogicalLayer _selectedLayer;
		bool _IsActive;

		/// <summary>
		/// Der Standard-Layer für neue Objekte (Bauteile/Leitungen) in diesem Gewerk.
		/// </summary>
		public abstract LogicalLayer DefaultBauteilLayer { get; }
		

		ICommand _CommandSelectLayer;
		public ICommand CommandSelectLayer {
			// The command is created on first read and then reused. Its parameter must be a
			// LogicalLayer or null; any other type makes the cast throw.
			get { return _CommandSelectLayer ?? (_CommandSelectLayer = new DelegateCommand((x) => this.SelectLayer((LogicalLayer)x))); }
			private set {; }

		}

		GewerkId _GewerkId;
		public GewerkId GewerkId {
			get { return _GewerkId; }
			set { _GewerkId = value; }
		}

		HaustechnikToolbarViewModel _HaustechnikToolbarViewModel;
		public HaustechnikToolbarViewModel HaustechnikToolbarViewModel {
			get { return _HaustechnikToolbarViewModel; }
			set { _HaustechnikToolbarViewModel = value; }
		}

		LazyLoadedImage _Image;
		public LazyLoadedImage Image {
			get { return _Image; }
			protected set { _Image = value; }
		}

		public bool IsActive {
			get { return _IsActive; }
			set {
				// Notifies only on a real change, so setting the current value again does not
				// refresh the toolbar.
				if (_IsActive != value) {
					_IsActive = value;
					OnIsActiveChanged();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnIsActiveChanged() {
			// UserControlVisibility is derived from IsActive and has no notification of its own,
			// so overrides must call base to keep the toolbar in step.
			OnPropertyChanged("UserControlVisibility");
		}

		public virtual bool IsAvailable => true;

		

		/// <summary>
		/// Queried anew on every enumeration. The cast throws if the service is not a
		/// GewerkEntityBase. Layers without a GewerkId never match.
		/// </summary>
		public IEnumerable<LogicalLayer> Layers => ((GewerkEntityBase)StudioServices.Instance.HaustechnikService).Layers.Where(layer => layer.IsLayerFromGewerk(GewerkId));

		string _Name;
		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		public LogicalLayer SelectedLayer {
			get { return _selectedLayer; }
			set {
				_selectedLayer = value;
				// Both notifications fire on every assignment, even for the same layer.
				// SelectedLayerChanged is raised before PropertyChanged.
				if (SelectedLayerChanged != null) SelectedLayerChanged(this, new EventArgs());
				OnPropertyChanged("SelectedLayer");
			}
		}

		int _SortOrder;
		public int SortOrder {
			get { return _SortOrder; }
			private set { _SortOrder = value; }
		}

		IUnityContainer _UnityContainer;
		public IUnityContainer UnityContainer {
			get { return _UnityContainer; }
			set { _UnityContainer = value; }
		}

		/// <summary>
		/// Re-filters Layers on each enumeration, so a layer hidden later drops out without a
		/// notification.
		/// </summary>
		public IEnumerable<LogicalLayer> VisibleLayers => this.Layers.Where(x => x.Visible);

		/// <summary>
		/// Die Sichtbarkeit der Bedienelemente des Gewerks in der Werkzeugleiste: nur das aktive Gewerk ist sichtbar.
		/// </summary>
		public Visibility UserControlVisibility {
			get { return IsActive ? Visibility.Visible : Visibility.Collapsed; }
		}

		/// <summary>
		/// Die Zeichnungseinstellungen des Gewerks.
		/// </summary>
		public DrawingSettings Settings { get; set; } = DrawingSettings.Default;

		/// <summary>
		/// Gibt an, ob das Gewerk die Punkte seiner Symbole automatisch erkennt.
		/// </summary>
		public bool UseAutomatedPointDetection { get; set; }

		/// <summary>
		/// Gibt an, ob die Symbole des Explorers zum Hersteller der Zeichnung passen.
		/// </summary>
		public bool IsExplorerSymbolValid { get; set; }

		/// <summary>
		/// Die Zeichnung, für die das Gewerk eingerichtet ist.
		/// </summary>
		public ZalroZo.CadApi.DocumentHandling.CadDocument CadDocument { get; private set; }

		/// <summary>
		/// Richtet das Gewerk für die Zeichnung ein.
		/// </summary>
		public virtual void Initialize(ZalroZo.CadApi.DocumentHandling.CadDocument cadDocument) {
			// Overrides must call base, or CadDocument stays null.
			CadDocument = cadDocument;
		}

		public GewerkViewModel(GewerkId gewerkId, string name, int sortOrder) {
			this.GewerkId = gewerkId;
			this._Name = name;
			this.SortOrder = sortOrder;
		}

		/// <summary>
		/// Gibt die Objekte des Gewerkes zurück, die in StudioPlan gezeigt werden sollen.
		/// </summary>
		/// <param name="cadDocument"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual IEnumerable<CadEntity> GetAllEntitiesFromGewerk(ZalroZo.CadApi.DocumentHandling.CadDocument cadDocument) { 
			// Matches by layer id through LogicalLayers.Instance rather than this.Layers, and
			// searches the document passed in, which need not be CadDocument.
			return cadDocument.Entities.Find<CadEntity>().Where(entity => LogicalLayers.Instance.IsLayerFromGewerk(entity.LayerID, GewerkId));
		}

		public virtual void InitializeGewerk() {

		}

		public virtual void ResetGewerk() {

		}

        public virtual void SelectLayer(LogicalLayer layer)
        {
                // An override that skips base raises neither SelectedLayerChanged nor the property
                // notification.
                this.SelectedLayer = layer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected void OnPropertyChanged(string propertyName) {
			// The handler is copied first, so an unsubscribe between the check and the call cannot
			// cause a null reference.
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler SelectedLayerChanged;



		#region Members the plug-ins of the trades call

		ValidationMessagesViewModel _ValidationMessagesViewModel;
		/// <summary>
		/// Die Meldungen der Zeichnungsprüfung des Gewerks.
		/// </summary>
		public ValidationMessagesViewModel ValidationMessagesViewModel {
			// Created on first access and kept for the life of the view model, so every caller
			// shares one message list.
			get { return _ValidationMessagesViewModel ?? (_ValidationMessagesViewModel = new ValidationMessagesViewModel()); }
		}

		/// <summary>
		/// Die Befehle, an die die Symbole des Gewerks ihre Aktivierung weitergeben.
		/// </summary>
		public object CommandForwarders { get; set; }

		#endregion
	}
}
