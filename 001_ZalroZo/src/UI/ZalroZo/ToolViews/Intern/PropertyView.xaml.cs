using System;
using System.Windows.Forms;
using WForms = System.Windows.Forms;

namespace ZalroZo.UI.WPF.Views.Intern
{
    /// <summary>
    /// Die Klasse fängt die Änderungesn der Eigenschaften der Bediendialoge auf und überträgt sie davon 
    /// abgeleiteten Klassen
    /// </summary>
    public partial class PropertyView : ToolView
    {
        #region constructors/destructors =========================================================

        /// <summary>
        /// Der Constructor ist wie immer zuständig für die Einbindung von Context, Shell-Container und Settingsfenster. In diesem
        /// Eventhandler werden die Eventhandler für die Anzeige von Änderungen für die Bediendialoge eingehängt.
        /// </summary>
        public PropertyView()
            : base()
        {
            // InitializeComponent creates _propertyGrid, so the subscriptions below must come
            // after it.
            InitializeComponent();

            // The grid's events are re-raised by this view, so consumers can subscribe without
            // reaching into the grid.
            _propertyGrid.SelectedObjectsChanged += new EventHandler(this._propertyGrid_SelectedObjectsChanged);
            _propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this._propertyGrid_PropertyValueChanged);
        }

        #endregion

        #region public properties ================================================================

        /// <summary>
        /// Die Objekte im PropertyGrid des ProperyViews
        /// </summary>
        public object[] SelectedObjects
        {
            get
            {
                return _propertyGrid.SelectedObjects;
            }
            set
            {
                // This compares array references only. A new array holding the same objects is
                // still passed to the grid, and the grid reloads.
                if (value == SelectedObjects)
                {
                    return;
                }
                _propertyGrid.SelectedObjects = value;
            }
        }

        /// <summary>
        /// Das Object im PropertyGrid des Propertyviews
        /// </summary>
        public object SelectedObject
        {
            get
            {
                return _propertyGrid.SelectedObject;
            }
            set
            {
                // This is reference equality on object. Assigning the same instance again does not
                // refresh the grid, while two separately boxed equal values count as different.
                if (value == SelectedObject)
                {
                    return;
                }
                _propertyGrid.SelectedObject = value;
            }
        }

        #endregion

        #region public events ====================================================================

        /// <summary>
        /// Eventhandler für PropertyValueChanged Event
        /// </summary>
        public event PropertyValueChangedEventHandler PropertyValueChanged;

        /// <summary>
        /// Eventhandler für SelectedObjectsChanged Event
        /// </summary>
        public event EventHandler SelectedObjectsChanged;

        #endregion

        #region eventhandlers ====================================================================

        /// <summary>
        /// Dieser Eventhandler wird bei Änderung der Eigenschaften in einem der Bediendialoge aufgerufen. So wird z.Z.
        /// ein Variablen aus dem Bediendialogen in die Property Dialoge angezeigt.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        private void _propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The sender passed on is the grid, not this view. The event args are forwarded
            // unchanged.
            PropertyValueChanged?.Invoke(s, e);
        }

        /// <summary>
        /// Ein neuer Projekte PropertyDialog wurde im PropertyGrid gewählt. Damit ändert sich auch die 
        /// anzeige der Werte im PropertyGrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _propertyGrid_SelectedObjectsChanged(object sender, EventArgs e)
        {
            // As with PropertyValueChanged, subscribers receive the grid as sender.
            SelectedObjectsChanged?.Invoke(sender, e);
        }

        #endregion
    }
}
