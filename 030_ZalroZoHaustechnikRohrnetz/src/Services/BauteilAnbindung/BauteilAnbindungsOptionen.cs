/*
 * Holds the pipe-connection settings and hands out the connection strategy for a layer. The
 * constructor and the deserialization hook both run InitValues, so the two strategy arrays exist
 * even though they carry no DataMember and are never read from the stream. The selected indices,
 * distances and flags are the serialized part. GetAnbindungsStrategie picks an array by the
 * layer's Gewerk, indexes it with the matching selected index and gives the strategy a back
 * reference to these options.
 */
using ZalroZo.Haustechnik.Rohrnetz.Entities;
using System.Runtime.Serialization;
using ZalroZo.Haustechnik.GewerkModel;
using ZalroZo.Haustechnik.LayerModel;

namespace ZalroZo.Haustechnik.Rohrnetz.Services.BauteilAnbindung
{
	[DataContract]
	public class BauteilAnbindungsOptionen
	{
		private BauteilAnbindungsStrategie[] _availableStrategiesTW;
		private BauteilAnbindungsStrategie[] _availableStrategiesSW;
		private bool _isHytwinEnabled;
		private bool _isVolumenstromRegulierventil;
		private int _selectedIndexTW;
		private int _selectedIndexSW;
		private double _maxDistanceSchemaVertikalInCm;
		private double _maxDistanceSchemaHorizontalInCm;
		private double _maxDistanceGrundriss;
		private bool _isSchema;

		public BauteilAnbindungsStrategie[] AvailableStrategiesTW
		{
			get { return _availableStrategiesTW; }
			set { _availableStrategiesTW = value; }
		}

		public BauteilAnbindungsStrategie[] AvailableStrategiesSW
		{
			get { return _availableStrategiesSW; }
			set { _availableStrategiesSW = value; }
		}

		[DataMember]
		public bool IsHytwinEnabled
		{
			get { return _isHytwinEnabled; }
			set { _isHytwinEnabled = value; }
		}

		[DataMember]
		public bool IsVolumenstromRegulierventil
		{
			get { return _isVolumenstromRegulierventil; }
			set { _isVolumenstromRegulierventil = value; }
		}

		[DataMember]
		public int SelectedIndexTW
		{
			get { return _selectedIndexTW; }
			set { _selectedIndexTW = value; }
		}

		[DataMember]
		public int SelectedIndexSW
		{
			get { return _selectedIndexSW; }
			set { _selectedIndexSW = value; }
		}

		[DataMember]
		public double MaxDistanceSchemaVerticalInCm
		{
			get { return _maxDistanceSchemaVertikalInCm; }
			set { _maxDistanceSchemaVertikalInCm = value; }
		}

		[DataMember]
		public double MaxDistanceSchemaHorizontalInCm
		{
			get { return _maxDistanceSchemaHorizontalInCm; }
			set { _maxDistanceSchemaHorizontalInCm = value; }
		}

		[DataMember]
		public double MaxDistanceGrundriss
		{
			get { return _maxDistanceGrundriss; }
			set { _maxDistanceGrundriss = value; }
		}

		public bool IsSchema
		{
			get { return _isSchema; }
			set { _isSchema = value; }
		}

		public BauteilAnbindungsOptionen()
		{
			InitValues();
		}

		// Gibt Default-Werte bei Erstellung/Deserialisierung des Objekts an
		[OnDeserializing]
		private void OnDeserializing(StreamingContext c)
		{
			// DataContractSerializer builds the object without running its constructor, so without
			// this call both strategy arrays would stay null after loading.
			InitValues();
		}

		/// <summary>
		/// The order here fixes what a stored index means: TW 0 Stichleitung, 1 Hygienesystem, 2
		/// Doppeldosen, 3 Nicht anbinden; SW 0 Fase, 1 Stichleitung, 2 Nicht anbinden. Reordering
		/// changes what saved settings select, and each call replaces the arrays with new
		/// instances.
		/// </summary>
		protected virtual void InitValues()
		{
			_availableStrategiesTW = new BauteilAnbindungsStrategie[]
			{
				new MitStichleitungAnbindenStrategie(), new MitHygienesystemAnbindenStrategie("Mit Hygienesystem", 0.1),
				new MitDoppeldosenAnbindenStrategie("Mit Doppeldosen", 0.1, RohrnetzSymbols.RohrnetzDoppeldoseSymbolId), new NichtAnbindenStrategie(),
			};
			_availableStrategiesSW = new BauteilAnbindungsStrategie[] { new MitFaseAnbindenStrategie(), new MitStichleitungAnbindenStrategie(), new NichtAnbindenStrategie() };
		}

		/// <summary>
		/// Liefert die passende Anbindungsstrategie für die im Anbindungsdialog ausgewählte Strategie und den aktuellen Layer
		/// </summary>
		public IBauteilAnbindungsStrategie GetAnbindungsStrategie(string layerID)
		{
			// Layers of Gewerk AW use the SW list, every other layer the TW list. An index outside
			// its array, e.g. SelectedIndexSW 3, throws IndexOutOfRangeException. Example:
			// SelectedIndexTW 2 on a non-AW layer yields the Doppeldosen strategy.
			var strategie = LogicalLayers.Instance.IsLayerFromGewerk(layerID, GewerkId.AW) ? _availableStrategiesSW[_selectedIndexSW] : _availableStrategiesTW[_selectedIndexTW];
			// The same strategy instance is returned on every call, so this assignment overwrites
			// the options reference that any earlier caller set.
			strategie.BauteilAnbindungsOptionen = this;
			return strategie;
		}

		public double GetMaxDistanceHorizontalInCm()
		{
			return _maxDistanceSchemaHorizontalInCm;
		}

		public double GetMaxDistanceVerticalInCm()
		{
			return _maxDistanceSchemaVertikalInCm;
		}
	}
}
