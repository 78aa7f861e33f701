/*
 * View models for a two-level check tree: a root node holds one GewerkTreeNode per LayersByGewerk
 * group, and each of those holds LayerTreeNodes for its CadLayers. Check state flows both ways.
 * Checking a Gewerk node pushes its value down to its layer nodes without calling back up. Setting
 * a layer node's IsChecked makes its parent recompute a three-state value from all of its layers.
 * LayerIdEqualityComparer compares layers by Id, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalroZo.Engine.ViewModels;
using ZalroZo.Engine.Services;
using ZalroZo.CadApi.GraphicPrimitives;
using System.Collections.ObjectModel;
using System.ComponentModel;
using ZalroZo.Haustechnik.ViewModels;
using Talrovel.Util.Graphics;
using ZalroZo.Haustechnik.Services;
using ZalroZo.EntityModel;
using ZalroZo.Haustechnik.Settings;

namespace ZalroZo.Haustechnik.ViewModels.LayerTree {
  public class LayerIdEqualityComparer : IEqualityComparer<CadLayer> {

    /// <summary>
    /// Two layers are equal when their Ids match ignoring case. GetHashCode uses the same comparer,
    /// so equal layers hash alike in sets and dictionaries.
    /// </summary>
    public bool Equals(CadLayer x, CadLayer y) {
      return string.Equals(x.Id, y.Id, StringComparison.OrdinalIgnoreCase);
    }

    public int GetHashCode(CadLayer obj) {
      return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Id);
    }
  }

  public class LayersByGewerk {
    public LayersByGewerk(GewerkSetting gewerk, IEnumerable<LayerSetting> layers) {
      Gewerk = gewerk.Bezeichnung;
      // The CadLayer of each setting is copied into a list once, at construction. Image is not set
      // here and stays null until it is assigned.
      CadLayers = layers.Select(layer => layer.CadLayer).ToList();
    }

    public string Gewerk { get; set; }
    public IEnumerable<CadLayer> CadLayers { get; set; }
    public LazyLoadedImage Image { get; set; }

  }

  public class GewerkTreeNode : INotifyPropertyChanged {

    private bool _isExpanded;
    private bool _isSelected;
    /// <summary>
    /// A Gewerk node starts unchecked, while a LayerTreeNode starts with null until
    /// SetUpLayerChildNodes assigns it.
    /// </summary>
    private Nullable<bool> _isChecked = false;
    private ObservableCollection<GewerkTreeNode> _gewerkChildNodes;
    private ObservableCollection<LayerTreeNode> _layerChildNodes;
    private string _gewerk;
    private string _displayName;
    private LazyLoadedImage _image;

    public bool IsExpanded {
      get { return _isExpanded; }
      set { _isExpanded = value; OnPropertyChanged("IsExpanded"); }
    }
    public bool IsSelected {
      get { return _isSelected; }
      set { _isSelected = value; OnPropertyChanged("IsSelected"); }
    }
    public Nullable<bool> IsChecked {
      get { return _isChecked; }
      set { SetIsChecked(value, true); }
    }
    public ObservableCollection<GewerkTreeNode> GewerkChildNodes {
      get { return _gewerkChildNodes; }
      set { _gewerkChildNodes = value; OnPropertyChanged("ChildNodes"); }
    }
    public ObservableCollection<LayerTreeNode> LayerChildNodes {
      get { return _layerChildNodes; }
      set { _layerChildNodes = value; OnPropertyChanged("ChildNodes"); }
    }
    public string Gewerk {
      get { return _gewerk; }
      set { _gewerk = value; OnPropertyChanged("Gewerk"); }
    }
   
    public string DisplayName {
      get { return _displayName; }
      set { _displayName = value; OnPropertyChanged("DisplayName"); }
    }
    public LazyLoadedImage Image {
      get { return this._image; }
      set { _image = value; OnPropertyChanged("Image"); }
    }

    /// <summary>
    /// The root node gets no name. Its LayerChildNodes is an empty collection so that SetIsChecked
    /// can iterate it without a null check.
    /// </summary>
    public GewerkTreeNode(IEnumerable<LayersByGewerk> layersByGewerke) {
      GewerkChildNodes = new ObservableCollection<GewerkTreeNode>(layersByGewerke.Select(layersByGewerk => new GewerkTreeNode(layersByGewerk)));
      LayerChildNodes = new ObservableCollection<LayerTreeNode>();
    }
    public GewerkTreeNode(LayersByGewerk layersByGewerk) {
      Gewerk = DisplayName = layersByGewerk.Gewerk;
      Image = layersByGewerk.Image;
      GewerkChildNodes = new ObservableCollection<GewerkTreeNode>();
      SetUpLayerChildNodes(layersByGewerk);
    }

    private void SetUpLayerChildNodes(LayersByGewerk layersByGewerk) {
      // ParentNode is set in the initializer before IsChecked is assigned in the loop, because the
      // IsChecked setter calls ParentNode.VerifyCheckState. After the loop the parent reflects all
      // its layers; for example, layers with Visible true and false leave it null.
      LayerChildNodes = new ObservableCollection<LayerTreeNode>(layersByGewerk.CadLayers.Select(layer => new LayerTreeNode { ParentNode = this, CadLayer = layer, DisplayName = layer.Name }));
      foreach (LayerTreeNode layerNode in LayerChildNodes)
        layerNode.IsChecked = layerNode.CadLayer.Visible;
    }

    /// <summary>
    /// PropertyChanged is raised only when the value changes, but the value is pushed to every
    /// layer child either way. A null value makes every child null.
    /// </summary>
    private void SetIsChecked(Nullable<bool> value, bool updateChildren) {
      if (_isChecked != value) {
        _isChecked = value;
        OnPropertyChanged("IsChecked");
      }
      if (updateChildren) {
        foreach ( LayerTreeNode c in this.LayerChildNodes )
          updateChild(c);
      }
    }
    /// <summary>
    /// Setzt den Haken des Gewerks nach seinen Layern: gesetzt, wenn alle, leer, wenn keiner, sonst unbestimmt.
    /// </summary>
    public void VerifyCheckState() {
      // With no layer children, All is true for an empty sequence, so the node becomes checked.
      // The false passed here keeps this call from pushing the result back down to the layers.
      SetIsChecked(LayerChildNodes.All(c => c.IsChecked == true) ? true : LayerChildNodes.All(c => c.IsChecked == false) ? false : (bool?)null, false);
    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged(string propertyName) {
      if (this.PropertyChanged != null) {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion


    private void updateChild(LayerTreeNode c) {
      // Passing updateParent false keeps each child from calling VerifyCheckState on this node
      // while the node is pushing its own value down.
      c.SetIsChecked(_isChecked, false, false);
    }
  }
  public class LayerTreeNode : INotifyPropertyChanged {

    private GewerkTreeNode _parentNode;
    private CadLayer _cadLayer;
    private Nullable<bool> _isChecked;
    private string _displayName;

    public GewerkTreeNode ParentNode {
      get { return _parentNode; }
      set { _parentNode = value; OnPropertyChanged("ParentNode"); }
    }
    public CadLayer CadLayer {
      get { return _cadLayer; }
      set { _cadLayer = value; OnPropertyChanged("CadLayer"); }
    }
    public Nullable<bool> IsChecked {
      get { return _isChecked; }
      set { SetIsChecked(value, false, true);}
    }
    public string DisplayName {
      get { return _displayName; }
      set { _displayName = value; OnPropertyChanged("DisplayName"); }
    }
    public void SetIsChecked(Nullable<bool> value, bool updateChildren, bool updateParent) {
      if (_isChecked != value) {
        _isChecked = value;
        OnPropertyChanged("IsChecked");
      }

      // ParentNode must already be set before IsChecked goes through its setter; otherwise this
      // line throws a NullReferenceException.
      if (updateParent) { ParentNode.VerifyCheckState(); }
    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged(string propertyName) {
      if (this.PropertyChanged != null) {
        this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion

  }
}
