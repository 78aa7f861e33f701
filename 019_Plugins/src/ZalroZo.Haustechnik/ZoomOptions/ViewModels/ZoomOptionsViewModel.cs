using System;
using System.Collections.Generic;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Engine.ViewModels;

namespace ZalroZo.Haustechnik.ViewModels
{
    /// <summary>
    /// View Model for the ZoomOptions dialog.
    /// </summary>
    public class ZoomOptionsViewModel : ViewModelBase, IZoomOptionsViewModel
    {

        /// <summary>
        /// Dropdown item that displays a description String <see cref="ZoomModeItem.Description">Description</see>
        /// for a given ZoomOption <see cref="ZoomModeItem.ZoomMode">ZoomOption</see>
        /// </summary>
        public class ZoomModeItem
        {
            /// <summary>
            /// Text shown in the dropdown.
            /// </summary>
            public string Description{get; set;}

            /// <summary>
            /// Returns the ZoomMode that relates to this instance.
            /// </summary>
            public ZoomMode ZoomMode{get; set;}
        }


        /// <summary>
        /// Defines how a Zoomation should be performed
        /// </summary>
        public enum ZoomMode
        {
            /// <summary>
            /// Do not apply zoom
            /// </summary>
            NoAction,
            /// <summary>
            /// Only Center
            /// </summary>
            Center,
            /// <summary>
            /// Zoom and Center
            /// </summary>
            ZoomAndCenter
        }

        private ZoomModeItem _selectedZoomModeItem;
        private List<ZoomModeItem> _availableZoomModeItems;

        
        /// <summary>
        /// Currently selected Zoom mode
        /// </summary>
        public ZoomMode SelectedZoomMode {
            get
            {
              // Throws NullReferenceException while no item is selected.
              return SelectedZoomModeItem.ZoomMode;
            }
        }

        /// <summary>
        /// Currently selected Dropdown item
        /// </summary>
        public ZoomModeItem SelectedZoomModeItem 
        {
            get{return _selectedZoomModeItem;}
            // Raises the notification on every set, even when the same item is assigned again.
            set { _selectedZoomModeItem = value; OnPropertyChanged("SelectedZoomModeItem"); }
        }

        /// <summary>
        /// Dropdown items
        /// </summary>
        public List<ZoomModeItem> AvailableZoomModeItems 
        {
            get {return _availableZoomModeItems;}
            private set {_availableZoomModeItems=value;} 
        }

        /// <summary>
        /// Das Fenster, in dem gezoomt wird (ohne CAD-Oberfläche keines).
        /// </summary>
        public object ZoomWindow { get; set; }
    }
}
